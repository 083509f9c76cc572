namespace xf074Appli
{
    partial class Form_version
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_version));
            this.Name_Lbl = new System.Windows.Forms.Label();
            this.AppVer_Lbl = new System.Windows.Forms.Label();
            this.DllVer_Lbl = new System.Windows.Forms.Label();
            this.OK_Button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Name_Lbl
            // 
            resources.ApplyResources(this.Name_Lbl, "Name_Lbl");
            this.Name_Lbl.Name = "Name_Lbl";
            // 
            // AppVer_Lbl
            // 
            resources.ApplyResources(this.AppVer_Lbl, "AppVer_Lbl");
            this.AppVer_Lbl.Name = "AppVer_Lbl";
            // 
            // DllVer_Lbl
            // 
            resources.ApplyResources(this.DllVer_Lbl, "DllVer_Lbl");
            this.DllVer_Lbl.Name = "DllVer_Lbl";
            // 
            // OK_Button
            // 
            this.OK_Button.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.OK_Button, "OK_Button");
            this.OK_Button.Name = "OK_Button";
            // 
            // Form_version
            // 
            this.AcceptButton = this.OK_Button;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Name_Lbl);
            this.Controls.Add(this.AppVer_Lbl);
            this.Controls.Add(this.DllVer_Lbl);
            this.Controls.Add(this.OK_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_version";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label Name_Lbl;
        private System.Windows.Forms.Label AppVer_Lbl;
        private System.Windows.Forms.Label DllVer_Lbl;
        private System.Windows.Forms.Button OK_Button;
    }
}
