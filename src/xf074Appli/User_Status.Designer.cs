namespace xf074Appli
{
	partial class User_Status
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

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User_Status));
			this.Meas_Progress = new System.Windows.Forms.ProgressBar();
			this.MeasProg_Lbl = new System.Windows.Forms.Label();
			this.AnaProg_Lbl = new System.Windows.Forms.Label();
			this.Ana_Progress = new System.Windows.Forms.ProgressBar();
			this.Status_Lbl = new System.Windows.Forms.Label();
			this.Status_Text = new System.Windows.Forms.TextBox();
			this.Message_Lbl = new System.Windows.Forms.Label();
			this.toolTip_State = new System.Windows.Forms.ToolTip(this.components);
			this.File_TblPanel = new System.Windows.Forms.TableLayoutPanel();
			this.Fileno_Lbl = new System.Windows.Forms.Label();
			this.FCnt_Lbl = new System.Windows.Forms.Label();
			this.Multi_Lbl = new System.Windows.Forms.Label();
			this.MCnt_Lbl = new System.Windows.Forms.Label();
			this.File_TblPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// Meas_Progress
			// 
			this.Meas_Progress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
			resources.ApplyResources(this.Meas_Progress, "Meas_Progress");
			this.Meas_Progress.Name = "Meas_Progress";
			this.Meas_Progress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// MeasProg_Lbl
			// 
			resources.ApplyResources(this.MeasProg_Lbl, "MeasProg_Lbl");
			this.MeasProg_Lbl.Name = "MeasProg_Lbl";
			// 
			// AnaProg_Lbl
			// 
			resources.ApplyResources(this.AnaProg_Lbl, "AnaProg_Lbl");
			this.AnaProg_Lbl.Name = "AnaProg_Lbl";
			// 
			// Ana_Progress
			// 
			this.Ana_Progress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
			resources.ApplyResources(this.Ana_Progress, "Ana_Progress");
			this.Ana_Progress.Name = "Ana_Progress";
			this.Ana_Progress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// Status_Lbl
			// 
			resources.ApplyResources(this.Status_Lbl, "Status_Lbl");
			this.Status_Lbl.Name = "Status_Lbl";
			// 
			// Status_Text
			// 
			this.Status_Text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
			resources.ApplyResources(this.Status_Text, "Status_Text");
			this.Status_Text.ForeColor = System.Drawing.SystemColors.Window;
			this.Status_Text.Name = "Status_Text";
			this.Status_Text.ReadOnly = true;
			this.Status_Text.TabStop = false;
			// 
			// Message_Lbl
			// 
			resources.ApplyResources(this.Message_Lbl, "Message_Lbl");
			this.Message_Lbl.Name = "Message_Lbl";
			// 
			// File_TblPanel
			// 
			resources.ApplyResources(this.File_TblPanel, "File_TblPanel");
			this.File_TblPanel.Controls.Add(this.Fileno_Lbl, 0, 0);
			this.File_TblPanel.Controls.Add(this.FCnt_Lbl, 1, 0);
			this.File_TblPanel.Controls.Add(this.Multi_Lbl, 2, 0);
			this.File_TblPanel.Controls.Add(this.MCnt_Lbl, 3, 0);
			this.File_TblPanel.Name = "File_TblPanel";
			// 
			// Fileno_Lbl
			// 
			resources.ApplyResources(this.Fileno_Lbl, "Fileno_Lbl");
			this.Fileno_Lbl.Name = "Fileno_Lbl";
			// 
			// FCnt_Lbl
			// 
			resources.ApplyResources(this.FCnt_Lbl, "FCnt_Lbl");
			this.FCnt_Lbl.Name = "FCnt_Lbl";
			// 
			// Multi_Lbl
			// 
			resources.ApplyResources(this.Multi_Lbl, "Multi_Lbl");
			this.Multi_Lbl.Name = "Multi_Lbl";
			// 
			// MCnt_Lbl
			// 
			resources.ApplyResources(this.MCnt_Lbl, "MCnt_Lbl");
			this.MCnt_Lbl.Name = "MCnt_Lbl";
			// 
			// User_Status
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.File_TblPanel);
			this.Controls.Add(this.Message_Lbl);
			this.Controls.Add(this.Status_Lbl);
			this.Controls.Add(this.Status_Text);
			this.Controls.Add(this.Ana_Progress);
			this.Controls.Add(this.AnaProg_Lbl);
			this.Controls.Add(this.MeasProg_Lbl);
			this.Controls.Add(this.Meas_Progress);
			this.Name = "User_Status";
			this.File_TblPanel.ResumeLayout(false);
			this.File_TblPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ProgressBar Meas_Progress;
		private System.Windows.Forms.Label MeasProg_Lbl;
		private System.Windows.Forms.Label AnaProg_Lbl;
		private System.Windows.Forms.ProgressBar Ana_Progress;
		private System.Windows.Forms.Label Status_Lbl;
		public System.Windows.Forms.Label Message_Lbl;
		private System.Windows.Forms.ToolTip toolTip_State;
		public System.Windows.Forms.TextBox Status_Text;
		private System.Windows.Forms.TableLayoutPanel File_TblPanel;
		private System.Windows.Forms.Label Fileno_Lbl;
		private System.Windows.Forms.Label FCnt_Lbl;
		private System.Windows.Forms.Label Multi_Lbl;
		private System.Windows.Forms.Label MCnt_Lbl;
	}
}
