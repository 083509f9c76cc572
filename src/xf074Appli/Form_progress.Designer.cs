namespace xf074Appli
{
    partial class Form_progress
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_progress));
            this.Msg_Lbl = new System.Windows.Forms.Label();
            this.Prog_Bar = new System.Windows.Forms.ProgressBar();
            this.Cancel_Button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Msg_Lbl
            // 
            resources.ApplyResources(this.Msg_Lbl, "Msg_Lbl");
            this.Msg_Lbl.Name = "Msg_Lbl";
            // 
            // Prog_Bar
            // 
            resources.ApplyResources(this.Prog_Bar, "Prog_Bar");
            this.Prog_Bar.Name = "Prog_Bar";
            // 
            // Cancel_Button
            // 
            resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);
            // 
            // Form_progress
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.Msg_Lbl);
            this.Controls.Add(this.Prog_Bar);
            this.Controls.Add(this.Cancel_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form_progress";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label Msg_Lbl;
        private System.Windows.Forms.ProgressBar Prog_Bar;
        private System.Windows.Forms.Button Cancel_Button;
    }
}
