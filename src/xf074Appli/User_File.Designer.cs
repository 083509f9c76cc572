namespace xf074Appli
{
    partial class User_File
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
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User_File));
            this.CSV_Grp = new System.Windows.Forms.GroupBox();
            this.Decimal_Grp = new System.Windows.Forms.GroupBox();
            this.DSPeriod_Rd = new System.Windows.Forms.RadioButton();
            this.DSComma_Rd = new System.Windows.Forms.RadioButton();
            this.Separator_Grp = new System.Windows.Forms.GroupBox();
            this.LSComma_Rd = new System.Windows.Forms.RadioButton();
            this.LSSemicolon_Rd = new System.Windows.Forms.RadioButton();
            this.Pot_Chk = new System.Windows.Forms.CheckBox();
            this.Save_Button = new System.Windows.Forms.Button();
            this.Load_Button = new System.Windows.Forms.Button();
            this.Contact_Chk = new System.Windows.Forms.CheckBox();
            this.toolTip_File = new System.Windows.Forms.ToolTip(this.components);
            this.CSV_Grp.SuspendLayout();
            this.Decimal_Grp.SuspendLayout();
            this.Separator_Grp.SuspendLayout();
            this.SuspendLayout();
            // 
            // CSV_Grp
            // 
            this.CSV_Grp.Controls.Add(this.Decimal_Grp);
            this.CSV_Grp.Controls.Add(this.Separator_Grp);
            resources.ApplyResources(this.CSV_Grp, "CSV_Grp");
            this.CSV_Grp.Name = "CSV_Grp";
            this.CSV_Grp.TabStop = false;
            // 
            // Decimal_Grp
            // 
            this.Decimal_Grp.Controls.Add(this.DSPeriod_Rd);
            this.Decimal_Grp.Controls.Add(this.DSComma_Rd);
            resources.ApplyResources(this.Decimal_Grp, "Decimal_Grp");
            this.Decimal_Grp.Name = "Decimal_Grp";
            this.Decimal_Grp.TabStop = false;
            // 
            // DSPeriod_Rd
            // 
            resources.ApplyResources(this.DSPeriod_Rd, "DSPeriod_Rd");
            this.DSPeriod_Rd.Checked = true;
            this.DSPeriod_Rd.Name = "DSPeriod_Rd";
            this.DSPeriod_Rd.TabStop = true;
            this.DSPeriod_Rd.UseVisualStyleBackColor = true;
            this.DSPeriod_Rd.CheckedChanged += new System.EventHandler(this.DSPeriod_Rd_CheckedChanged);
            // 
            // DSComma_Rd
            // 
            resources.ApplyResources(this.DSComma_Rd, "DSComma_Rd");
            this.DSComma_Rd.Name = "DSComma_Rd";
            this.DSComma_Rd.TabStop = true;
            this.DSComma_Rd.UseVisualStyleBackColor = true;
            // 
            // Separator_Grp
            // 
            this.Separator_Grp.Controls.Add(this.LSComma_Rd);
            this.Separator_Grp.Controls.Add(this.LSSemicolon_Rd);
            resources.ApplyResources(this.Separator_Grp, "Separator_Grp");
            this.Separator_Grp.Name = "Separator_Grp";
            this.Separator_Grp.TabStop = false;
            // 
            // LSComma_Rd
            // 
            resources.ApplyResources(this.LSComma_Rd, "LSComma_Rd");
            this.LSComma_Rd.Checked = true;
            this.LSComma_Rd.Name = "LSComma_Rd";
            this.LSComma_Rd.TabStop = true;
            this.LSComma_Rd.UseVisualStyleBackColor = true;
            this.LSComma_Rd.CheckedChanged += new System.EventHandler(this.LSComma_Rd_CheckedChanged);
            // 
            // LSSemicolon_Rd
            // 
            resources.ApplyResources(this.LSSemicolon_Rd, "LSSemicolon_Rd");
            this.LSSemicolon_Rd.Name = "LSSemicolon_Rd";
            this.LSSemicolon_Rd.TabStop = true;
            this.LSSemicolon_Rd.UseVisualStyleBackColor = true;
            // 
            // Pot_Chk
            // 
            resources.ApplyResources(this.Pot_Chk, "Pot_Chk");
            this.Pot_Chk.Name = "Pot_Chk";
            this.Pot_Chk.UseVisualStyleBackColor = true;
            // 
            // Save_Button
            // 
            resources.ApplyResources(this.Save_Button, "Save_Button");
            this.Save_Button.Name = "Save_Button";
            this.Save_Button.UseVisualStyleBackColor = true;
            this.Save_Button.Click += new System.EventHandler(this.Save_Button_Click);
            // 
            // Load_Button
            // 
            resources.ApplyResources(this.Load_Button, "Load_Button");
            this.Load_Button.Name = "Load_Button";
            this.Load_Button.UseVisualStyleBackColor = true;
            this.Load_Button.Click += new System.EventHandler(this.Load_Button_Click);
            // 
            // Contact_Chk
            // 
            resources.ApplyResources(this.Contact_Chk, "Contact_Chk");
            this.Contact_Chk.Name = "Contact_Chk";
            this.Contact_Chk.UseVisualStyleBackColor = true;
            // 
            // User_File
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Contact_Chk);
            this.Controls.Add(this.Load_Button);
            this.Controls.Add(this.Save_Button);
            this.Controls.Add(this.Pot_Chk);
            this.Controls.Add(this.CSV_Grp);
            this.Name = "User_File";
            this.CSV_Grp.ResumeLayout(false);
            this.Decimal_Grp.ResumeLayout(false);
            this.Decimal_Grp.PerformLayout();
            this.Separator_Grp.ResumeLayout(false);
            this.Separator_Grp.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox CSV_Grp;
        private System.Windows.Forms.GroupBox Decimal_Grp;
        private System.Windows.Forms.RadioButton DSPeriod_Rd;
        private System.Windows.Forms.RadioButton DSComma_Rd;
        private System.Windows.Forms.GroupBox Separator_Grp;
        private System.Windows.Forms.RadioButton LSComma_Rd;
        private System.Windows.Forms.RadioButton LSSemicolon_Rd;
        public System.Windows.Forms.CheckBox Pot_Chk;
        private System.Windows.Forms.Button Save_Button;
        private System.Windows.Forms.Button Load_Button;
        private System.Windows.Forms.CheckBox Contact_Chk;
        private System.Windows.Forms.ToolTip toolTip_File;
    }
}
