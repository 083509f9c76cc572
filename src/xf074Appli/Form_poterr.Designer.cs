namespace xf074Appli
{
    partial class Form_poterr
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_poterr));
            this.Plan3_Lbl = new System.Windows.Forms.Label();
            this.Poterr_Lbl = new System.Windows.Forms.Label();
            this.Sup_Lbl = new System.Windows.Forms.Label();
            this.OK_button = new System.Windows.Forms.Button();
            this.Plan1_Lbl = new System.Windows.Forms.Label();
            this.Plan2_linkLbl = new System.Windows.Forms.LinkLabel();
            this.Plan4_linkLbl = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // Plan3_Lbl
            // 
            resources.ApplyResources(this.Plan3_Lbl, "Plan3_Lbl");
            this.Plan3_Lbl.Name = "Plan3_Lbl";
            // 
            // Poterr_Lbl
            // 
            resources.ApplyResources(this.Poterr_Lbl, "Poterr_Lbl");
            this.Poterr_Lbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(0)))));
            this.Poterr_Lbl.Name = "Poterr_Lbl";
            // 
            // Sup_Lbl
            // 
            resources.ApplyResources(this.Sup_Lbl, "Sup_Lbl");
            this.Sup_Lbl.Name = "Sup_Lbl";
            // 
            // OK_button
            // 
            this.OK_button.DialogResult = System.Windows.Forms.DialogResult.Abort;
            resources.ApplyResources(this.OK_button, "OK_button");
            this.OK_button.Name = "OK_button";
            this.OK_button.UseVisualStyleBackColor = true;
            this.OK_button.Click += new System.EventHandler(this.OK_button_Click);
            // 
            // Plan1_Lbl
            // 
            resources.ApplyResources(this.Plan1_Lbl, "Plan1_Lbl");
            this.Plan1_Lbl.Name = "Plan1_Lbl";
            // 
            // Plan2_linkLbl
            // 
            resources.ApplyResources(this.Plan2_linkLbl, "Plan2_linkLbl");
            this.Plan2_linkLbl.Name = "Plan2_linkLbl";
            this.Plan2_linkLbl.TabStop = true;
            this.Plan2_linkLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Plan2_linkLbl_LinkClicked);
            // 
            // Plan4_linkLbl
            // 
            resources.ApplyResources(this.Plan4_linkLbl, "Plan4_linkLbl");
            this.Plan4_linkLbl.Name = "Plan4_linkLbl";
            this.Plan4_linkLbl.TabStop = true;
            this.Plan4_linkLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Plan4_linkLbl_LinkClicked);
            // 
            // Form_poterr
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Plan4_linkLbl);
            this.Controls.Add(this.Plan2_linkLbl);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.Sup_Lbl);
            this.Controls.Add(this.Poterr_Lbl);
            this.Controls.Add(this.Plan3_Lbl);
            this.Controls.Add(this.Plan1_Lbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_poterr";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label Plan3_Lbl;
        private System.Windows.Forms.Label Poterr_Lbl;
        private System.Windows.Forms.Label Sup_Lbl;
        private System.Windows.Forms.Button OK_button;
        private System.Windows.Forms.Label Plan1_Lbl;
        private System.Windows.Forms.LinkLabel Plan2_linkLbl;
        private System.Windows.Forms.LinkLabel Plan4_linkLbl;

    }
}
