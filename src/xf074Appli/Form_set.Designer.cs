namespace xf074Appli
{
    partial class Form_set
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_set));
            this.Set_Tab = new System.Windows.Forms.TabControl();
            this.Meas_Tab = new System.Windows.Forms.TabPage();
            this.Ana_Tab = new System.Windows.Forms.TabPage();
            this.File_Tab = new System.Windows.Forms.TabPage();
            this.General_Tab = new System.Windows.Forms.TabPage();
            this.Admini_Tab = new System.Windows.Forms.TabPage();
            this.OK_Button = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.Set_Tab.SuspendLayout();
            this.SuspendLayout();
            // 
            // Set_Tab
            // 
            this.Set_Tab.Controls.Add(this.Meas_Tab);
            this.Set_Tab.Controls.Add(this.Ana_Tab);
            this.Set_Tab.Controls.Add(this.File_Tab);
            this.Set_Tab.Controls.Add(this.General_Tab);
            this.Set_Tab.Controls.Add(this.Admini_Tab);
            resources.ApplyResources(this.Set_Tab, "Set_Tab");
            this.Set_Tab.Name = "Set_Tab";
            this.Set_Tab.SelectedIndex = 0;
            this.Set_Tab.SelectedIndexChanged += new System.EventHandler(this.Set_Tab_SelectedIndexChanged);
            // 
            // Meas_Tab
            // 
            resources.ApplyResources(this.Meas_Tab, "Meas_Tab");
            this.Meas_Tab.Name = "Meas_Tab";
            // 
            // Ana_Tab
            // 
            resources.ApplyResources(this.Ana_Tab, "Ana_Tab");
            this.Ana_Tab.Name = "Ana_Tab";
            // 
            // File_Tab
            // 
            resources.ApplyResources(this.File_Tab, "File_Tab");
            this.File_Tab.Name = "File_Tab";
            // 
            // General_Tab
            // 
            resources.ApplyResources(this.General_Tab, "General_Tab");
            this.General_Tab.Name = "General_Tab";
            // 
            // Admini_Tab
            // 
            resources.ApplyResources(this.Admini_Tab, "Admini_Tab");
            this.Admini_Tab.Name = "Admini_Tab";
            // 
            // OK_Button
            // 
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.OK_Button, "OK_Button");
            this.OK_Button.Name = "OK_Button";
            // 
            // Cancel_Button
            // 
            this.Cancel_Button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
            this.Cancel_Button.Name = "Cancel_Button";
            // 
            // Form_set
            // 
            this.CancelButton = this.Cancel_Button;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Set_Tab);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.Cancel_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_set";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_set_FormClosing);
            this.Set_Tab.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl Set_Tab;
        private System.Windows.Forms.TabPage Meas_Tab;
        private System.Windows.Forms.TabPage Ana_Tab;
        private System.Windows.Forms.TabPage File_Tab;
        private System.Windows.Forms.TabPage General_Tab;
        private System.Windows.Forms.TabPage Admini_Tab;
        private System.Windows.Forms.Button OK_Button;
        private System.Windows.Forms.Button Cancel_Button;
    }
}
