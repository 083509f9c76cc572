namespace xf074Appli
{
	partial class Form_pinerr
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components ;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose() ;
			}
			base.Dispose(disposing) ;
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_pinerr)) ;
			this.pictprobe = new System.Windows.Forms.PictureBox() ;
			this.errpin_pict = new System.Windows.Forms.PictureBox() ;
			this.Shorterr_Lbl = new System.Windows.Forms.Label() ;
			this.Plan1_Lbl = new System.Windows.Forms.Label() ;
			this.Plan3_Lbl = new System.Windows.Forms.Label() ;
			this.Sup_Lbl = new System.Windows.Forms.Label() ;
			this.Status_lbl = new System.Windows.Forms.Label() ;
			this.judg_pict = new System.Windows.Forms.PictureBox() ;
			this.OK_button = new System.Windows.Forms.Button() ;
			this.Openerr_Lbl = new System.Windows.Forms.Label() ;
			this.Plan2_linkLbl = new System.Windows.Forms.LinkLabel() ;
			this.Plan4_linkLbl = new System.Windows.Forms.LinkLabel() ;
			((System.ComponentModel.ISupportInitialize)(this.pictprobe)).BeginInit() ;
			((System.ComponentModel.ISupportInitialize)(this.errpin_pict)).BeginInit() ;
			((System.ComponentModel.ISupportInitialize)(this.judg_pict)).BeginInit() ;
			this.SuspendLayout() ;
			// 
			// pictprobe
			// 
			this.pictprobe.Image = global::xf074Appli.Properties.Resources.probe ;
			resources.ApplyResources(this.pictprobe, "pictprobe") ;
			this.pictprobe.Name = "pictprobe" ;
			this.pictprobe.TabStop = false ;
			// 
			// errpin_pict
			// 
			this.errpin_pict.Image = global::xf074Appli.Properties.Resources.pin ;
			resources.ApplyResources(this.errpin_pict, "errpin_pict") ;
			this.errpin_pict.Name = "errpin_pict" ;
			this.errpin_pict.TabStop = false ;
			// 
			// Shorterr_Lbl
			// 
			resources.ApplyResources(this.Shorterr_Lbl, "Shorterr_Lbl") ;
			this.Shorterr_Lbl.ForeColor = System.Drawing.Color.FromArgb(255, 100, 0) ;
			this.Shorterr_Lbl.Name = "Shorterr_Lbl" ;
			// 
			// Plan1_Lbl
			// 
			resources.ApplyResources(this.Plan1_Lbl, "Plan1_Lbl") ;
			this.Plan1_Lbl.Name = "Plan1_Lbl" ;
			// 
			// Plan3_Lbl
			// 
			resources.ApplyResources(this.Plan3_Lbl, "Plan3_Lbl") ;
			this.Plan3_Lbl.Name = "Plan3_Lbl" ;
			// 
			// Sup_Lbl
			// 
			resources.ApplyResources(this.Sup_Lbl, "Sup_Lbl") ;
			this.Sup_Lbl.Name = "Sup_Lbl" ;
			// 
			// Status_lbl
			// 
			resources.ApplyResources(this.Status_lbl, "Status_lbl") ;
			this.Status_lbl.Name = "Status_lbl" ;
			// 
			// judg_pict
			// 
			resources.ApplyResources(this.judg_pict, "judg_pict") ;
			this.judg_pict.Name = "judg_pict" ;
			this.judg_pict.TabStop = false ;
			// 
			// OK_button
			// 
			this.OK_button.DialogResult = System.Windows.Forms.DialogResult.Abort ;
			resources.ApplyResources(this.OK_button, "OK_button") ;
			this.OK_button.Name = "OK_button" ;
			this.OK_button.UseVisualStyleBackColor = true ;
			this.OK_button.Click += new System.EventHandler(this.OK_button_Click) ;
			// 
			// Openerr_Lbl
			// 
			resources.ApplyResources(this.Openerr_Lbl, "Openerr_Lbl") ;
			this.Openerr_Lbl.ForeColor = System.Drawing.Color.FromArgb(255, 100, 0) ;
			this.Openerr_Lbl.Name = "Openerr_Lbl" ;
			// 
			// Plan2_linkLbl
			// 
			resources.ApplyResources(this.Plan2_linkLbl, "Plan2_linkLbl") ;
			this.Plan2_linkLbl.Name = "Plan2_linkLbl" ;
			this.Plan2_linkLbl.TabStop = true ;
			this.Plan2_linkLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Plan2_linkLbl_LinkClicked) ;
			// 
			// Plan4_linkLbl
			// 
			resources.ApplyResources(this.Plan4_linkLbl, "Plan4_linkLbl") ;
			this.Plan4_linkLbl.Name = "Plan4_linkLbl" ;
			this.Plan4_linkLbl.TabStop = true ;
			this.Plan4_linkLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Plan4_linkLbl_LinkClicked) ;
			// 
			// Form_pinerr
			// 
			resources.ApplyResources(this, "$this") ;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font ;
			this.Controls.Add(this.Plan4_linkLbl) ;
			this.Controls.Add(this.Plan2_linkLbl) ;
			this.Controls.Add(this.Openerr_Lbl) ;
			this.Controls.Add(this.judg_pict) ;
			this.Controls.Add(this.Status_lbl) ;
			this.Controls.Add(this.Sup_Lbl) ;
			this.Controls.Add(this.OK_button) ;
			this.Controls.Add(this.Plan3_Lbl) ;
			this.Controls.Add(this.Plan1_Lbl) ;
			this.Controls.Add(this.Shorterr_Lbl) ;
			this.Controls.Add(this.errpin_pict) ;
			this.Controls.Add(this.pictprobe) ;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle ;
			this.MaximizeBox = false ;
			this.MinimizeBox = false ;
			this.Name = "Form_pinerr" ;
			this.ShowInTaskbar = false ;
			this.Load += new System.EventHandler(this.Form_pinerr_Load) ;
			((System.ComponentModel.ISupportInitialize)(this.pictprobe)).EndInit() ;
			((System.ComponentModel.ISupportInitialize)(this.errpin_pict)).EndInit() ;
			((System.ComponentModel.ISupportInitialize)(this.judg_pict)).EndInit() ;
			this.ResumeLayout(false) ;
			this.PerformLayout() ;
		}
		private System.Windows.Forms.PictureBox pictprobe ;
		private System.Windows.Forms.PictureBox errpin_pict ;
		private System.Windows.Forms.Label Shorterr_Lbl ;
		private System.Windows.Forms.Label Plan1_Lbl ;
		private System.Windows.Forms.Label Plan3_Lbl ;
		private System.Windows.Forms.Label Sup_Lbl ;
		private System.Windows.Forms.Label Status_lbl ;
		private System.Windows.Forms.PictureBox judg_pict ;
		private System.Windows.Forms.Button OK_button ;
		private System.Windows.Forms.Label Openerr_Lbl ;
		private System.Windows.Forms.LinkLabel Plan2_linkLbl ;
		private System.Windows.Forms.LinkLabel Plan4_linkLbl ;
	}
}
