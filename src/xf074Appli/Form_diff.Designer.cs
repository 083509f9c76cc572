namespace xf074Appli
{
    partial class Form_diff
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_diff));
            this.Cond_Grid = new System.Windows.Forms.DataGridView();
            this.Init_Col = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CompR_Col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InterR_Col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Area_Col = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Reso_Col = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Repeat_Col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Red_Col = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OK_Button = new System.Windows.Forms.Button();
            this.Cancel_Button = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Cond_Grid)).BeginInit();
            this.SuspendLayout();
            // 
            // Cond_Grid
            // 
            this.Cond_Grid.AutoGenerateColumns = false;
            this.Cond_Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Init_Col,
            this.CompR_Col,
            this.InterR_Col,
            this.Area_Col,
            this.Reso_Col,
            this.Repeat_Col,
            this.Red_Col});
            resources.ApplyResources(this.Cond_Grid, "Cond_Grid");
            this.Cond_Grid.Name = "Cond_Grid";
            this.Cond_Grid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.Cond_Grid_RowsChanged);
            this.Cond_Grid.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.Cond_Grid_RowsChanged);
            // 
            // Init_Col
            // 
            this.Init_Col.DataPropertyName = "AnalysisInit";
            resources.ApplyResources(this.Init_Col, "Init_Col");
            this.Init_Col.Name = "Init_Col";
            // 
            // CompR_Col
            // 
            this.CompR_Col.DataPropertyName = "AInitComposite";
            resources.ApplyResources(this.CompR_Col, "CompR_Col");
            this.CompR_Col.Name = "CompR_Col";
            // 
            // InterR_Col
            // 
            this.InterR_Col.DataPropertyName = "AInitInterfaceRes";
            resources.ApplyResources(this.InterR_Col, "InterR_Col");
            this.InterR_Col.Name = "InterR_Col";
            // 
            // Area_Col
            // 
            this.Area_Col.DataPropertyName = "ModelArea";
            resources.ApplyResources(this.Area_Col, "Area_Col");
            this.Area_Col.Name = "Area_Col";
            // 
            // Reso_Col
            // 
            this.Reso_Col.DataPropertyName = "ElementSize";
            resources.ApplyResources(this.Reso_Col, "Reso_Col");
            this.Reso_Col.Name = "Reso_Col";
            // 
            // Repeat_Col
            // 
            this.Repeat_Col.DataPropertyName = "IterationNum";
            resources.ApplyResources(this.Repeat_Col, "Repeat_Col");
            this.Repeat_Col.Name = "Repeat_Col";
            // 
            // Red_Col
            // 
            this.Red_Col.DataPropertyName = "ReductionFactor";
            resources.ApplyResources(this.Red_Col, "Red_Col");
            this.Red_Col.Name = "Red_Col";
            // 
            // OK_Button
            // 
            resources.ApplyResources(this.OK_Button, "OK_Button");
            this.OK_Button.Name = "OK_Button";
            this.OK_Button.Click += new System.EventHandler(this.OK_Button_Click);
            // 
            // Cancel_Button
            // 
            resources.ApplyResources(this.Cancel_Button, "Cancel_Button");
            this.Cancel_Button.Name = "Cancel_Button";
            this.Cancel_Button.Click += new System.EventHandler(this.Cancel_Button_Click);
            // 
            // Form_diff
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Cond_Grid);
            this.Controls.Add(this.OK_Button);
            this.Controls.Add(this.Cancel_Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_diff";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.Cond_Grid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView Cond_Grid;
        private System.Windows.Forms.DataGridViewComboBoxColumn Init_Col;
        private System.Windows.Forms.DataGridViewTextBoxColumn CompR_Col;
        private System.Windows.Forms.DataGridViewTextBoxColumn InterR_Col;
        private System.Windows.Forms.DataGridViewComboBoxColumn Area_Col;
        private System.Windows.Forms.DataGridViewComboBoxColumn Reso_Col;
        private System.Windows.Forms.DataGridViewTextBoxColumn Repeat_Col;
        private System.Windows.Forms.DataGridViewTextBoxColumn Red_Col;
        private System.Windows.Forms.Button OK_Button;
        private System.Windows.Forms.Button Cancel_Button;
    }
}
