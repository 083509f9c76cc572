namespace xf074Appli
{
    partial class User_Admini
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User_Admini));
            this.Pw_Text = new System.Windows.Forms.TextBox();
            this.Pw_Lbl = new System.Windows.Forms.Label();
            this.toolTip_Admini = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // Pw_Text
            // 
            resources.ApplyResources(this.Pw_Text, "Pw_Text");
            this.Pw_Text.Name = "Pw_Text";
            this.Pw_Text.ShortcutsEnabled = false;
            this.Pw_Text.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Pw_Text_KeyDown);
            // 
            // Pw_Lbl
            // 
            resources.ApplyResources(this.Pw_Lbl, "Pw_Lbl");
            this.Pw_Lbl.Name = "Pw_Lbl";
            // 
            // User_Admini
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Pw_Lbl);
            this.Controls.Add(this.Pw_Text);
            this.Name = "User_Admini";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox Pw_Text;
        private System.Windows.Forms.Label Pw_Lbl;
        private System.Windows.Forms.ToolTip toolTip_Admini;
    }
}
