namespace xf074Appli
{
    partial class Form_mainte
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

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_mainte));
            this.Air_Lbl = new System.Windows.Forms.Label();
            this.OK_button = new System.Windows.Forms.Button();
            this.Film_Lbl = new System.Windows.Forms.Label();
            this.blower_pict = new System.Windows.Forms.PictureBox();
            this.duster_pict = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.blower_pict)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.duster_pict)).BeginInit();
            this.SuspendLayout();
            // 
            // Air_Lbl
            // 
            resources.ApplyResources(this.Air_Lbl, "Air_Lbl");
            this.Air_Lbl.Name = "Air_Lbl";
            // 
            // OK_button
            // 
            resources.ApplyResources(this.OK_button, "OK_button");
            this.OK_button.Name = "OK_button";
            this.OK_button.UseVisualStyleBackColor = true;
            this.OK_button.Click += new System.EventHandler(this.OK_button_Click);
            // 
            // Film_Lbl
            // 
            resources.ApplyResources(this.Film_Lbl, "Film_Lbl");
            this.Film_Lbl.Name = "Film_Lbl";
            // 
            // blower_pict
            // 
            this.blower_pict.Image = global::xf074Appli.Properties.Resources.air_blower;
            resources.ApplyResources(this.blower_pict, "blower_pict");
            this.blower_pict.Name = "blower_pict";
            this.blower_pict.TabStop = false;
            // 
            // duster_pict
            // 
            this.duster_pict.Image = global::xf074Appli.Properties.Resources.air_duster;
            resources.ApplyResources(this.duster_pict, "duster_pict");
            this.duster_pict.Name = "duster_pict";
            this.duster_pict.TabStop = false;
            // 
            // Form_mainte
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Air_Lbl);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.duster_pict);
            this.Controls.Add(this.blower_pict);
            this.Controls.Add(this.Film_Lbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_mainte";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.blower_pict)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.duster_pict)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label Air_Lbl;
        private System.Windows.Forms.PictureBox blower_pict;
        private System.Windows.Forms.Button OK_button;
        private System.Windows.Forms.Label Film_Lbl;
        private System.Windows.Forms.PictureBox duster_pict;
    }
}
