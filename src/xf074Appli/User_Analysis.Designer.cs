namespace xf074Appli
{
    partial class User_Analysis
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User_Analysis));
            this.Repeat_Lbl = new System.Windows.Forms.Label();
            this.Repeat_Text = new System.Windows.Forms.TextBox();
            this.Red_Lbl = new System.Windows.Forms.Label();
            this.Red_Text = new System.Windows.Forms.TextBox();
            this.ResInit_Grp = new System.Windows.Forms.GroupBox();
            this.InterR_Lbl = new System.Windows.Forms.Label();
            this.CompR_Lbl = new System.Windows.Forms.Label();
            this.Result_Rd = new System.Windows.Forms.RadioButton();
            this.Input_Rd = new System.Windows.Forms.RadioButton();
            this.Auto_Rd = new System.Windows.Forms.RadioButton();
            this.InterR_Text = new System.Windows.Forms.TextBox();
            this.CompR_Text = new System.Windows.Forms.TextBox();
            this.Resolution_Grp = new System.Windows.Forms.GroupBox();
            this.ResSFine_Rd = new System.Windows.Forms.RadioButton();
            this.ResFine_Rd = new System.Windows.Forms.RadioButton();
            this.ResNorm_Rd = new System.Windows.Forms.RadioButton();
            this.Area_Grp = new System.Windows.Forms.GroupBox();
            this.AreaMed_Rd = new System.Windows.Forms.RadioButton();
            this.AreaWide_Rd = new System.Windows.Forms.RadioButton();
            this.AreaNorm_Rd = new System.Windows.Forms.RadioButton();
            this.Cond_Grp = new System.Windows.Forms.GroupBox();
            this.Set_Button = new System.Windows.Forms.Button();
            this.Multi_Rd = new System.Windows.Forms.RadioButton();
            this.Single_Rd = new System.Windows.Forms.RadioButton();
            this.toolTip_Analysis = new System.Windows.Forms.ToolTip(this.components);
            this.ResInit_Grp.SuspendLayout();
            this.Resolution_Grp.SuspendLayout();
            this.Area_Grp.SuspendLayout();
            this.Cond_Grp.SuspendLayout();
            this.SuspendLayout();
            // 
            // Repeat_Lbl
            // 
            resources.ApplyResources(this.Repeat_Lbl, "Repeat_Lbl");
            this.Repeat_Lbl.Name = "Repeat_Lbl";
            // 
            // Repeat_Text
            // 
            resources.ApplyResources(this.Repeat_Text, "Repeat_Text");
            this.Repeat_Text.Name = "Repeat_Text";
            this.Repeat_Text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Repeat_Text_KeyPress);
            this.Repeat_Text.Leave += new System.EventHandler(this.Repeat_Text_Leave);
            // 
            // Red_Lbl
            // 
            resources.ApplyResources(this.Red_Lbl, "Red_Lbl");
            this.Red_Lbl.Name = "Red_Lbl";
            // 
            // Red_Text
            // 
            resources.ApplyResources(this.Red_Text, "Red_Text");
            this.Red_Text.Name = "Red_Text";
            this.Red_Text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Red_Text_KeyPress);
            this.Red_Text.Leave += new System.EventHandler(this.Red_Text_Leave);
            // 
            // ResInit_Grp
            // 
            this.ResInit_Grp.Controls.Add(this.InterR_Lbl);
            this.ResInit_Grp.Controls.Add(this.CompR_Lbl);
            this.ResInit_Grp.Controls.Add(this.Result_Rd);
            this.ResInit_Grp.Controls.Add(this.Input_Rd);
            this.ResInit_Grp.Controls.Add(this.Auto_Rd);
            this.ResInit_Grp.Controls.Add(this.InterR_Text);
            this.ResInit_Grp.Controls.Add(this.CompR_Text);
            resources.ApplyResources(this.ResInit_Grp, "ResInit_Grp");
            this.ResInit_Grp.Name = "ResInit_Grp";
            this.ResInit_Grp.TabStop = false;
            // 
            // InterR_Lbl
            // 
            resources.ApplyResources(this.InterR_Lbl, "InterR_Lbl");
            this.InterR_Lbl.Name = "InterR_Lbl";
            // 
            // CompR_Lbl
            // 
            resources.ApplyResources(this.CompR_Lbl, "CompR_Lbl");
            this.CompR_Lbl.Name = "CompR_Lbl";
            // 
            // Result_Rd
            // 
            resources.ApplyResources(this.Result_Rd, "Result_Rd");
            this.Result_Rd.Name = "Result_Rd";
            this.Result_Rd.TabStop = true;
            this.Result_Rd.UseVisualStyleBackColor = true;
            this.Result_Rd.CheckedChanged += new System.EventHandler(this.Result_Rd_CheckedChanged);
            // 
            // Input_Rd
            // 
            resources.ApplyResources(this.Input_Rd, "Input_Rd");
            this.Input_Rd.Name = "Input_Rd";
            this.Input_Rd.TabStop = true;
            this.Input_Rd.UseVisualStyleBackColor = true;
            this.Input_Rd.CheckedChanged += new System.EventHandler(this.Input_Rd_CheckedChanged);
            // 
            // Auto_Rd
            // 
            resources.ApplyResources(this.Auto_Rd, "Auto_Rd");
            this.Auto_Rd.Name = "Auto_Rd";
            this.Auto_Rd.TabStop = true;
            this.Auto_Rd.UseVisualStyleBackColor = true;
            this.Auto_Rd.CheckedChanged += new System.EventHandler(this.Auto_Rd_CheckedChanged);
            // 
            // InterR_Text
            // 
            resources.ApplyResources(this.InterR_Text, "InterR_Text");
            this.InterR_Text.Name = "InterR_Text";
            this.InterR_Text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InterR_Text_KeyPress);
            this.InterR_Text.Leave += new System.EventHandler(this.InterR_Text_Leave);
            // 
            // CompR_Text
            // 
            resources.ApplyResources(this.CompR_Text, "CompR_Text");
            this.CompR_Text.Name = "CompR_Text";
            this.CompR_Text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CompR_Text_KeyPress);
            this.CompR_Text.Leave += new System.EventHandler(this.CompR_Text_Leave);
            // 
            // Resolution_Grp
            // 
            this.Resolution_Grp.Controls.Add(this.ResSFine_Rd);
            this.Resolution_Grp.Controls.Add(this.ResFine_Rd);
            this.Resolution_Grp.Controls.Add(this.ResNorm_Rd);
            resources.ApplyResources(this.Resolution_Grp, "Resolution_Grp");
            this.Resolution_Grp.Name = "Resolution_Grp";
            this.Resolution_Grp.TabStop = false;
            // 
            // ResSFine_Rd
            // 
            resources.ApplyResources(this.ResSFine_Rd, "ResSFine_Rd");
            this.ResSFine_Rd.Name = "ResSFine_Rd";
            this.ResSFine_Rd.TabStop = true;
            this.ResSFine_Rd.UseVisualStyleBackColor = true;
            // 
            // ResFine_Rd
            // 
            resources.ApplyResources(this.ResFine_Rd, "ResFine_Rd");
            this.ResFine_Rd.Name = "ResFine_Rd";
            this.ResFine_Rd.TabStop = true;
            this.ResFine_Rd.UseVisualStyleBackColor = true;
            // 
            // ResNorm_Rd
            // 
            resources.ApplyResources(this.ResNorm_Rd, "ResNorm_Rd");
            this.ResNorm_Rd.Name = "ResNorm_Rd";
            this.ResNorm_Rd.TabStop = true;
            this.ResNorm_Rd.UseVisualStyleBackColor = true;
            // 
            // Area_Grp
            // 
            this.Area_Grp.Controls.Add(this.AreaMed_Rd);
            this.Area_Grp.Controls.Add(this.AreaWide_Rd);
            this.Area_Grp.Controls.Add(this.AreaNorm_Rd);
            resources.ApplyResources(this.Area_Grp, "Area_Grp");
            this.Area_Grp.Name = "Area_Grp";
            this.Area_Grp.TabStop = false;
            // 
            // AreaMed_Rd
            // 
            resources.ApplyResources(this.AreaMed_Rd, "AreaMed_Rd");
            this.AreaMed_Rd.Name = "AreaMed_Rd";
            this.AreaMed_Rd.TabStop = true;
            this.AreaMed_Rd.UseVisualStyleBackColor = true;
            // 
            // AreaWide_Rd
            // 
            resources.ApplyResources(this.AreaWide_Rd, "AreaWide_Rd");
            this.AreaWide_Rd.Name = "AreaWide_Rd";
            this.AreaWide_Rd.TabStop = true;
            this.AreaWide_Rd.UseVisualStyleBackColor = true;
            // 
            // AreaNorm_Rd
            // 
            resources.ApplyResources(this.AreaNorm_Rd, "AreaNorm_Rd");
            this.AreaNorm_Rd.Name = "AreaNorm_Rd";
            this.AreaNorm_Rd.TabStop = true;
            this.AreaNorm_Rd.UseVisualStyleBackColor = true;
            // 
            // Cond_Grp
            // 
            this.Cond_Grp.Controls.Add(this.Resolution_Grp);
            this.Cond_Grp.Controls.Add(this.Set_Button);
            this.Cond_Grp.Controls.Add(this.Multi_Rd);
            this.Cond_Grp.Controls.Add(this.Area_Grp);
            this.Cond_Grp.Controls.Add(this.Single_Rd);
            this.Cond_Grp.Controls.Add(this.Red_Lbl);
            this.Cond_Grp.Controls.Add(this.Repeat_Lbl);
            this.Cond_Grp.Controls.Add(this.Red_Text);
            this.Cond_Grp.Controls.Add(this.Repeat_Text);
            resources.ApplyResources(this.Cond_Grp, "Cond_Grp");
            this.Cond_Grp.Name = "Cond_Grp";
            this.Cond_Grp.TabStop = false;
            // 
            // Set_Button
            // 
            this.Set_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.Set_Button, "Set_Button");
            this.Set_Button.Name = "Set_Button";
            this.Set_Button.UseVisualStyleBackColor = true;
            this.Set_Button.Click += new System.EventHandler(this.Set_Button_Click);
            // 
            // Multi_Rd
            // 
            resources.ApplyResources(this.Multi_Rd, "Multi_Rd");
            this.Multi_Rd.Name = "Multi_Rd";
            this.Multi_Rd.TabStop = true;
            this.Multi_Rd.UseVisualStyleBackColor = true;
            this.Multi_Rd.CheckedChanged += new System.EventHandler(this.Multi_Rd_CheckedChanged);
            // 
            // Single_Rd
            // 
            resources.ApplyResources(this.Single_Rd, "Single_Rd");
            this.Single_Rd.Name = "Single_Rd";
            this.Single_Rd.TabStop = true;
            this.Single_Rd.UseVisualStyleBackColor = true;
            this.Single_Rd.CheckedChanged += new System.EventHandler(this.Single_Rd_CheckedChanged);
            // 
            // User_Analysis
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Cond_Grp);
            this.Controls.Add(this.ResInit_Grp);
            this.Name = "User_Analysis";
            this.ResInit_Grp.ResumeLayout(false);
            this.ResInit_Grp.PerformLayout();
            this.Resolution_Grp.ResumeLayout(false);
            this.Resolution_Grp.PerformLayout();
            this.Area_Grp.ResumeLayout(false);
            this.Area_Grp.PerformLayout();
            this.Cond_Grp.ResumeLayout(false);
            this.Cond_Grp.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label Repeat_Lbl;
        public System.Windows.Forms.TextBox Repeat_Text;
        private System.Windows.Forms.Label Red_Lbl;
        public System.Windows.Forms.TextBox Red_Text;
        private System.Windows.Forms.GroupBox ResInit_Grp;
        private System.Windows.Forms.RadioButton Result_Rd;
        private System.Windows.Forms.RadioButton Input_Rd;
        private System.Windows.Forms.RadioButton Auto_Rd;
        public System.Windows.Forms.TextBox CompR_Text;
        private System.Windows.Forms.GroupBox Area_Grp;
        private System.Windows.Forms.RadioButton AreaWide_Rd;
        private System.Windows.Forms.RadioButton AreaNorm_Rd;
        private System.Windows.Forms.GroupBox Resolution_Grp;
        private System.Windows.Forms.RadioButton ResSFine_Rd;
        private System.Windows.Forms.RadioButton ResFine_Rd;
        private System.Windows.Forms.RadioButton ResNorm_Rd;
        private System.Windows.Forms.RadioButton AreaMed_Rd;
        public System.Windows.Forms.TextBox InterR_Text;
        private System.Windows.Forms.GroupBox Cond_Grp;
        private System.Windows.Forms.RadioButton Multi_Rd;
        private System.Windows.Forms.RadioButton Single_Rd;
        private System.Windows.Forms.Button Set_Button;
        private System.Windows.Forms.ToolTip toolTip_Analysis;
        private System.Windows.Forms.Label InterR_Lbl;
        private System.Windows.Forms.Label CompR_Lbl;
    }
}
