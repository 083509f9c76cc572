namespace xf074Appli
{
    partial class User_General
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User_General));
            this.Verup_Button = new System.Windows.Forms.Button();
            this.Port_Lbl = new System.Windows.Forms.Label();
            this.Port_Combo = new System.Windows.Forms.ComboBox();
            this.Reset_Button = new System.Windows.Forms.Button();
            this.toolTip_General = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // Verup_Button
            // 
            resources.ApplyResources(this.Verup_Button, "Verup_Button");
            this.Verup_Button.Name = "Verup_Button";
            this.Verup_Button.UseVisualStyleBackColor = true;
            this.Verup_Button.Click += new System.EventHandler(this.Verup_Button_Click);
            // 
            // Port_Lbl
            // 
            resources.ApplyResources(this.Port_Lbl, "Port_Lbl");
            this.Port_Lbl.Name = "Port_Lbl";
            // 
            // Port_Combo
            // 
            this.Port_Combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.Port_Combo, "Port_Combo");
            this.Port_Combo.FormattingEnabled = true;
            this.Port_Combo.Name = "Port_Combo";
            this.Port_Combo.SelectedIndexChanged += new System.EventHandler(this.Port_Combo_SelectedIndexChanged);
            // 
            // Reset_Button
            // 
            resources.ApplyResources(this.Reset_Button, "Reset_Button");
            this.Reset_Button.Name = "Reset_Button";
            this.Reset_Button.UseVisualStyleBackColor = true;
            this.Reset_Button.Click += new System.EventHandler(this.Reset_Button_Click);
            // 
            // User_General
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Reset_Button);
            this.Controls.Add(this.Port_Lbl);
            this.Controls.Add(this.Port_Combo);
            this.Controls.Add(this.Verup_Button);
            this.Name = "User_General";
            this.Load += new System.EventHandler(this.User_General_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button Verup_Button;
        private System.Windows.Forms.Label Port_Lbl;
        internal System.Windows.Forms.ComboBox Port_Combo;
        private System.Windows.Forms.Button Reset_Button;
        private System.Windows.Forms.ToolTip toolTip_General;
    }
}
