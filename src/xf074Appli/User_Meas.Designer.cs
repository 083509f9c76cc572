namespace xf074Appli
{
    partial class User_Meas
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User_Meas));
            this.Mode_Grp = new System.Windows.Forms.GroupBox();
            this.Ana_Rd = new System.Windows.Forms.RadioButton();
            this.Meas_Rd = new System.Windows.Forms.RadioButton();
            this.All_Rd = new System.Windows.Forms.RadioButton();
            this.Range_Grp = new System.Windows.Forms.GroupBox();
            this.Speed_Combo = new System.Windows.Forms.ComboBox();
            this.Speed_Lbl = new System.Windows.Forms.Label();
            this.Meas_Grp = new System.Windows.Forms.GroupBox();
            this.Unit_Grp = new System.Windows.Forms.GroupBox();
            this.Vol_Rd = new System.Windows.Forms.RadioButton();
            this.Sheet_Rd = new System.Windows.Forms.RadioButton();
            this.Wait_Text = new System.Windows.Forms.TextBox();
            this.ErrThr_Text = new System.Windows.Forms.TextBox();
            this.ContThr_Text = new System.Windows.Forms.TextBox();
            this.Wait_Lbl = new System.Windows.Forms.Label();
            this.ErrThr_Lbl = new System.Windows.Forms.Label();
            this.ContThr_Lbl = new System.Windows.Forms.Label();
            this.ErrRemove_Chk = new System.Windows.Forms.CheckBox();
            this.AutoStart_Chk = new System.Windows.Forms.CheckBox();
            this.ContChk_Chk = new System.Windows.Forms.CheckBox();
            this.Notice_Chk = new System.Windows.Forms.CheckBox();
            this.toolTip_Meas = new System.Windows.Forms.ToolTip(this.components);
            this.Mode_Grp.SuspendLayout();
            this.Range_Grp.SuspendLayout();
            this.Meas_Grp.SuspendLayout();
            this.Unit_Grp.SuspendLayout();
            this.SuspendLayout();
            // 
            // Mode_Grp
            // 
            this.Mode_Grp.Controls.Add(this.Ana_Rd);
            this.Mode_Grp.Controls.Add(this.Meas_Rd);
            this.Mode_Grp.Controls.Add(this.All_Rd);
            resources.ApplyResources(this.Mode_Grp, "Mode_Grp");
            this.Mode_Grp.Name = "Mode_Grp";
            this.Mode_Grp.TabStop = false;
            // 
            // Ana_Rd
            // 
            resources.ApplyResources(this.Ana_Rd, "Ana_Rd");
            this.Ana_Rd.Name = "Ana_Rd";
            this.Ana_Rd.UseVisualStyleBackColor = true;
            this.Ana_Rd.CheckedChanged += new System.EventHandler(this.Ana_Rd_CheckedChanged);
            // 
            // Meas_Rd
            // 
            resources.ApplyResources(this.Meas_Rd, "Meas_Rd");
            this.Meas_Rd.Name = "Meas_Rd";
            this.Meas_Rd.UseVisualStyleBackColor = true;
            this.Meas_Rd.CheckedChanged += new System.EventHandler(this.Meas_Rd_CheckedChanged);
            // 
            // All_Rd
            // 
            resources.ApplyResources(this.All_Rd, "All_Rd");
            this.All_Rd.Name = "All_Rd";
            this.All_Rd.UseVisualStyleBackColor = true;
            this.All_Rd.CheckedChanged += new System.EventHandler(this.All_Rd_CheckedChanged);
            // 
            // Range_Grp
            // 
            this.Range_Grp.Controls.Add(this.Speed_Combo);
            this.Range_Grp.Controls.Add(this.Speed_Lbl);
            resources.ApplyResources(this.Range_Grp, "Range_Grp");
            this.Range_Grp.Name = "Range_Grp";
            this.Range_Grp.TabStop = false;
            // 
            // Speed_Combo
            // 
            this.Speed_Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.Speed_Combo, "Speed_Combo");
            this.Speed_Combo.FormattingEnabled = true;
            this.Speed_Combo.Items.AddRange(new object[] {
            resources.GetString("Speed_Combo.Items"),
            resources.GetString("Speed_Combo.Items1"),
            resources.GetString("Speed_Combo.Items2"),
            resources.GetString("Speed_Combo.Items3")});
            this.Speed_Combo.Name = "Speed_Combo";
            // 
            // Speed_Lbl
            // 
            resources.ApplyResources(this.Speed_Lbl, "Speed_Lbl");
            this.Speed_Lbl.Name = "Speed_Lbl";
            // 
            // Meas_Grp
            // 
            this.Meas_Grp.Controls.Add(this.Unit_Grp);
            this.Meas_Grp.Controls.Add(this.Wait_Text);
            this.Meas_Grp.Controls.Add(this.ErrThr_Text);
            this.Meas_Grp.Controls.Add(this.ContThr_Text);
            this.Meas_Grp.Controls.Add(this.Wait_Lbl);
            this.Meas_Grp.Controls.Add(this.ErrThr_Lbl);
            this.Meas_Grp.Controls.Add(this.ContThr_Lbl);
            this.Meas_Grp.Controls.Add(this.ErrRemove_Chk);
            this.Meas_Grp.Controls.Add(this.AutoStart_Chk);
            this.Meas_Grp.Controls.Add(this.ContChk_Chk);
            resources.ApplyResources(this.Meas_Grp, "Meas_Grp");
            this.Meas_Grp.Name = "Meas_Grp";
            this.Meas_Grp.TabStop = false;
            // 
            // Unit_Grp
            // 
            this.Unit_Grp.Controls.Add(this.Vol_Rd);
            this.Unit_Grp.Controls.Add(this.Sheet_Rd);
            resources.ApplyResources(this.Unit_Grp, "Unit_Grp");
            this.Unit_Grp.Name = "Unit_Grp";
            this.Unit_Grp.TabStop = false;
            // 
            // Vol_Rd
            // 
            resources.ApplyResources(this.Vol_Rd, "Vol_Rd");
            this.Vol_Rd.Name = "Vol_Rd";
            this.Vol_Rd.TabStop = true;
            this.Vol_Rd.UseVisualStyleBackColor = true;
            // 
            // Sheet_Rd
            // 
            resources.ApplyResources(this.Sheet_Rd, "Sheet_Rd");
            this.Sheet_Rd.Name = "Sheet_Rd";
            this.Sheet_Rd.TabStop = true;
            this.Sheet_Rd.UseVisualStyleBackColor = true;
            // 
            // Wait_Text
            // 
            resources.ApplyResources(this.Wait_Text, "Wait_Text");
            this.Wait_Text.Name = "Wait_Text";
            this.Wait_Text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Wait_Text_KeyPress);
            this.Wait_Text.Leave += new System.EventHandler(this.Wait_Text_Leave);
            // 
            // ErrThr_Text
            // 
            resources.ApplyResources(this.ErrThr_Text, "ErrThr_Text");
            this.ErrThr_Text.Name = "ErrThr_Text";
            this.ErrThr_Text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ErrThr_Text_KeyPress);
            this.ErrThr_Text.Leave += new System.EventHandler(this.ErrThr_Text_Leave);
            // 
            // ContThr_Text
            // 
            resources.ApplyResources(this.ContThr_Text, "ContThr_Text");
            this.ContThr_Text.Name = "ContThr_Text";
            this.ContThr_Text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ContThr_Text_KeyPress);
            this.ContThr_Text.Leave += new System.EventHandler(this.ContThr_Text_Leave);
            // 
            // Wait_Lbl
            // 
            resources.ApplyResources(this.Wait_Lbl, "Wait_Lbl");
            this.Wait_Lbl.Name = "Wait_Lbl";
            // 
            // ErrThr_Lbl
            // 
            resources.ApplyResources(this.ErrThr_Lbl, "ErrThr_Lbl");
            this.ErrThr_Lbl.Name = "ErrThr_Lbl";
            // 
            // ContThr_Lbl
            // 
            resources.ApplyResources(this.ContThr_Lbl, "ContThr_Lbl");
            this.ContThr_Lbl.Name = "ContThr_Lbl";
            // 
            // ErrRemove_Chk
            // 
            resources.ApplyResources(this.ErrRemove_Chk, "ErrRemove_Chk");
            this.ErrRemove_Chk.Name = "ErrRemove_Chk";
            this.ErrRemove_Chk.UseVisualStyleBackColor = true;
            // 
            // AutoStart_Chk
            // 
            resources.ApplyResources(this.AutoStart_Chk, "AutoStart_Chk");
            this.AutoStart_Chk.Name = "AutoStart_Chk";
            this.AutoStart_Chk.UseVisualStyleBackColor = true;
            // 
            // ContChk_Chk
            // 
            resources.ApplyResources(this.ContChk_Chk, "ContChk_Chk");
            this.ContChk_Chk.Name = "ContChk_Chk";
            this.ContChk_Chk.UseVisualStyleBackColor = true;
            // 
            // Notice_Chk
            // 
            resources.ApplyResources(this.Notice_Chk, "Notice_Chk");
            this.Notice_Chk.Checked = true;
            this.Notice_Chk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Notice_Chk.Name = "Notice_Chk";
            this.Notice_Chk.UseVisualStyleBackColor = true;
            // 
            // User_Meas
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Notice_Chk);
            this.Controls.Add(this.Meas_Grp);
            this.Controls.Add(this.Range_Grp);
            this.Controls.Add(this.Mode_Grp);
            this.Name = "User_Meas";
            this.Mode_Grp.ResumeLayout(false);
            this.Mode_Grp.PerformLayout();
            this.Range_Grp.ResumeLayout(false);
            this.Range_Grp.PerformLayout();
            this.Meas_Grp.ResumeLayout(false);
            this.Meas_Grp.PerformLayout();
            this.Unit_Grp.ResumeLayout(false);
            this.Unit_Grp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox Mode_Grp;
        private System.Windows.Forms.RadioButton All_Rd;
        private System.Windows.Forms.RadioButton Ana_Rd;
        private System.Windows.Forms.RadioButton Meas_Rd;
        private System.Windows.Forms.GroupBox Range_Grp;
        public System.Windows.Forms.ComboBox Speed_Combo;
        private System.Windows.Forms.GroupBox Meas_Grp;
        private System.Windows.Forms.CheckBox ErrRemove_Chk;
        public System.Windows.Forms.CheckBox ContChk_Chk;
        private System.Windows.Forms.RadioButton Sheet_Rd;
        private System.Windows.Forms.RadioButton Vol_Rd;
        private System.Windows.Forms.Label ContThr_Lbl;
        private System.Windows.Forms.TextBox ContThr_Text;
        private System.Windows.Forms.GroupBox Unit_Grp;
        public System.Windows.Forms.CheckBox AutoStart_Chk;
        private System.Windows.Forms.TextBox Wait_Text;
        private System.Windows.Forms.Label Wait_Lbl;
        private System.Windows.Forms.TextBox ErrThr_Text;
        private System.Windows.Forms.Label ErrThr_Lbl;
        public System.Windows.Forms.CheckBox Notice_Chk;
        private System.Windows.Forms.ToolTip toolTip_Meas;
        private System.Windows.Forms.Label Speed_Lbl;
    }
}
