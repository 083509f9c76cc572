namespace xf074Appli
{
    partial class Form_main
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースは破棄する場合 true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.File_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveFile_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Meas_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Basic_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Exit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Setup_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RM9004ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Short_9004 = new System.Windows.Forms.ToolStripMenuItem();
            this.Open_9004 = new System.Windows.Forms.ToolStripMenuItem();
            this.RM2611ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Short_2611 = new System.Windows.Forms.ToolStripMenuItem();
            this.Open_2611 = new System.Windows.Forms.ToolStripMenuItem();
            this.Std_2611 = new System.Windows.Forms.ToolStripMenuItem();
            this.Lang_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.JA_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EN_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ZH_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.KO_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Help_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Version_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HIOKILOGO_pictureBox = new System.Windows.Forms.PictureBox();
            this.Rec_List = new System.Windows.Forms.ListBox();
            this.Temp_Text = new System.Windows.Forms.TextBox();
            this.Rec_Lbl = new System.Windows.Forms.Label();
            this.Copy_Button = new System.Windows.Forms.Button();
            this.ListClr_Button = new System.Windows.Forms.Button();
            this.TempUnit_Lbl = new System.Windows.Forms.Label();
            this.InterUnit_Lbl = new System.Windows.Forms.Label();
            this.Cont_Text = new System.Windows.Forms.TextBox();
            this.MatUnit_Lbl = new System.Windows.Forms.Label();
            this.MeasReli_Text = new System.Windows.Forms.TextBox();
            this.Temp_Lbl = new System.Windows.Forms.Label();
            this.Inter_Lbl = new System.Windows.Forms.Label();
            this.CmpR_Lbl = new System.Windows.Forms.Label();
            this.Inter_Text = new System.Windows.Forms.TextBox();
            this.MatLayer_Text = new System.Windows.Forms.TextBox();
            this.Start_Button = new System.Windows.Forms.Button();
            this.Stop_Button = new System.Windows.Forms.Button();
            this.Restart_Button = new System.Windows.Forms.Button();
            this.Cont_Check = new System.Windows.Forms.CheckBox();
            this.Result_Panel = new System.Windows.Forms.Panel();
            this.AnaReli_Group = new System.Windows.Forms.GroupBox();
            this.Rep_Lbl = new System.Windows.Forms.Label();
            this.Match_Lbl = new System.Windows.Forms.Label();
            this.Rep_Text = new System.Windows.Forms.TextBox();
            this.Match_Text = new System.Windows.Forms.TextBox();
            this.Cont_Group = new System.Windows.Forms.GroupBox();
            this.ContNum_Text = new System.Windows.Forms.TextBox();
            this.ContNum_Lbl = new System.Windows.Forms.Label();
            this.Cont_Lbl = new System.Windows.Forms.Label();
            this.MeasReli_Group = new System.Windows.Forms.GroupBox();
            this.Var_Lbl = new System.Windows.Forms.Label();
            this.ErrRate_Lbl = new System.Windows.Forms.Label();
            this.MeasReli_Lbl = new System.Windows.Forms.Label();
            this.Var_Text = new System.Windows.Forms.TextBox();
            this.ErrRate_Text = new System.Windows.Forms.TextBox();
            this.State_Panel = new System.Windows.Forms.Panel();
            this.State = new xf074Appli.User_Status();
            this.Settings_Panel = new System.Windows.Forms.Panel();
            this.Settings = new xf074Appli.User_Settings();
            this.CommPort_Lbl = new System.Windows.Forms.Label();
            this.toolTip_Main = new System.Windows.Forms.ToolTip(this.components);
            this.Spec_Lbl = new System.Windows.Forms.Label();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HIOKILOGO_pictureBox)).BeginInit();
            this.Result_Panel.SuspendLayout();
            this.AnaReli_Group.SuspendLayout();
            this.Cont_Group.SuspendLayout();
            this.MeasReli_Group.SuspendLayout();
            this.State_Panel.SuspendLayout();
            this.Settings_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.File_ToolStripMenuItem,
            this.Setup_ToolStripMenuItem,
            this.CheckToolStripMenuItem,
            this.Lang_ToolStripMenuItem,
            this.Help_ToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // File_ToolStripMenuItem
            // 
            this.File_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveFile_ToolStripMenuItem,
            this.Exit_ToolStripMenuItem});
            resources.ApplyResources(this.File_ToolStripMenuItem, "File_ToolStripMenuItem");
            this.File_ToolStripMenuItem.Name = "File_ToolStripMenuItem";
            // 
            // SaveFile_ToolStripMenuItem
            // 
            this.SaveFile_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Meas_ToolStripMenuItem,
            this.Basic_ToolStripMenuItem});
            this.SaveFile_ToolStripMenuItem.Name = "SaveFile_ToolStripMenuItem";
            resources.ApplyResources(this.SaveFile_ToolStripMenuItem, "SaveFile_ToolStripMenuItem");
            // 
            // Meas_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Meas_ToolStripMenuItem, "Meas_ToolStripMenuItem");
            this.Meas_ToolStripMenuItem.Name = "Meas_ToolStripMenuItem";
            this.Meas_ToolStripMenuItem.Click += new System.EventHandler(this.Meas_ToolStripMenuItem_Click);
            // 
            // Basic_ToolStripMenuItem
            // 
            resources.ApplyResources(this.Basic_ToolStripMenuItem, "Basic_ToolStripMenuItem");
            this.Basic_ToolStripMenuItem.Name = "Basic_ToolStripMenuItem";
            this.Basic_ToolStripMenuItem.Click += new System.EventHandler(this.Basic_ToolStripMenuItem_Click);
            // 
            // Exit_ToolStripMenuItem
            // 
            this.Exit_ToolStripMenuItem.Name = "Exit_ToolStripMenuItem";
            resources.ApplyResources(this.Exit_ToolStripMenuItem, "Exit_ToolStripMenuItem");
            this.Exit_ToolStripMenuItem.Click += new System.EventHandler(this.Exit_ToolStripMenuItem_Click);
            // 
            // Setup_ToolStripMenuItem
            // 
            this.Setup_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingsToolStripMenuItem});
            resources.ApplyResources(this.Setup_ToolStripMenuItem, "Setup_ToolStripMenuItem");
            this.Setup_ToolStripMenuItem.Name = "Setup_ToolStripMenuItem";
            // 
            // SettingsToolStripMenuItem
            // 
            this.SettingsToolStripMenuItem.Name = "SettingsToolStripMenuItem";
            resources.ApplyResources(this.SettingsToolStripMenuItem, "SettingsToolStripMenuItem");
            this.SettingsToolStripMenuItem.Click += new System.EventHandler(this.SettingsToolStripMenuItem_Click);
            // 
            // CheckToolStripMenuItem
            // 
            this.CheckToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RM9004ToolStripMenuItem,
            this.RM2611ToolStripMenuItem});
            resources.ApplyResources(this.CheckToolStripMenuItem, "CheckToolStripMenuItem");
            this.CheckToolStripMenuItem.Name = "CheckToolStripMenuItem";
            // 
            // RM9004ToolStripMenuItem
            // 
            this.RM9004ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Short_9004,
            this.Open_9004});
            this.RM9004ToolStripMenuItem.Name = "RM9004ToolStripMenuItem";
            resources.ApplyResources(this.RM9004ToolStripMenuItem, "RM9004ToolStripMenuItem");
            // 
            // Short_9004
            // 
            this.Short_9004.Name = "Short_9004";
            resources.ApplyResources(this.Short_9004, "Short_9004");
            this.Short_9004.Click += new System.EventHandler(this.Short_9004_Click);
            // 
            // Open_9004
            // 
            this.Open_9004.Name = "Open_9004";
            resources.ApplyResources(this.Open_9004, "Open_9004");
            this.Open_9004.Click += new System.EventHandler(this.Open_9004_Click);
            // 
            // RM2611ToolStripMenuItem
            // 
            this.RM2611ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Short_2611,
            this.Open_2611,
            this.Std_2611});
            this.RM2611ToolStripMenuItem.Name = "RM2611ToolStripMenuItem";
            resources.ApplyResources(this.RM2611ToolStripMenuItem, "RM2611ToolStripMenuItem");
            // 
            // Short_2611
            // 
            this.Short_2611.Name = "Short_2611";
            resources.ApplyResources(this.Short_2611, "Short_2611");
            this.Short_2611.Click += new System.EventHandler(this.Short_2611_Click);
            // 
            // Open_2611
            // 
            this.Open_2611.Name = "Open_2611";
            resources.ApplyResources(this.Open_2611, "Open_2611");
            this.Open_2611.Click += new System.EventHandler(this.Open_2611_Click);
            // 
            // Std_2611
            // 
            this.Std_2611.Name = "Std_2611";
            resources.ApplyResources(this.Std_2611, "Std_2611");
            this.Std_2611.Click += new System.EventHandler(this.Std_2611_Click);
            // 
            // Lang_ToolStripMenuItem
            // 
            this.Lang_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.JA_ToolStripMenuItem,
            this.EN_ToolStripMenuItem,
            this.ZH_ToolStripMenuItem,
            this.KO_ToolStripMenuItem});
            resources.ApplyResources(this.Lang_ToolStripMenuItem, "Lang_ToolStripMenuItem");
            this.Lang_ToolStripMenuItem.Name = "Lang_ToolStripMenuItem";
            // 
            // JA_ToolStripMenuItem
            // 
            this.JA_ToolStripMenuItem.Name = "JA_ToolStripMenuItem";
            resources.ApplyResources(this.JA_ToolStripMenuItem, "JA_ToolStripMenuItem");
            this.JA_ToolStripMenuItem.Click += new System.EventHandler(this.JA_Click);
            // 
            // EN_ToolStripMenuItem
            // 
            this.EN_ToolStripMenuItem.Name = "EN_ToolStripMenuItem";
            resources.ApplyResources(this.EN_ToolStripMenuItem, "EN_ToolStripMenuItem");
            this.EN_ToolStripMenuItem.Click += new System.EventHandler(this.EN_Click);
            // 
            // ZH_ToolStripMenuItem
            // 
            this.ZH_ToolStripMenuItem.Name = "ZH_ToolStripMenuItem";
            resources.ApplyResources(this.ZH_ToolStripMenuItem, "ZH_ToolStripMenuItem");
            this.ZH_ToolStripMenuItem.Click += new System.EventHandler(this.ZH_Click);
            // 
            // KO_ToolStripMenuItem
            // 
            this.KO_ToolStripMenuItem.Name = "KO_ToolStripMenuItem";
            resources.ApplyResources(this.KO_ToolStripMenuItem, "KO_ToolStripMenuItem");
            this.KO_ToolStripMenuItem.Click += new System.EventHandler(this.KO_Click);
            // 
            // Help_ToolStripMenuItem
            // 
            this.Help_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Version_ToolStripMenuItem});
            resources.ApplyResources(this.Help_ToolStripMenuItem, "Help_ToolStripMenuItem");
            this.Help_ToolStripMenuItem.Name = "Help_ToolStripMenuItem";
            // 
            // Version_ToolStripMenuItem
            // 
            this.Version_ToolStripMenuItem.Name = "Version_ToolStripMenuItem";
            resources.ApplyResources(this.Version_ToolStripMenuItem, "Version_ToolStripMenuItem");
            this.Version_ToolStripMenuItem.Click += new System.EventHandler(this.Version_ToolStripMenuItem_Click);
            // 
            // HIOKILOGO_pictureBox
            // 
            this.HIOKILOGO_pictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.HIOKILOGO_pictureBox.Image = global::xf074Appli.Properties.Resources.BRILAVEL;
            resources.ApplyResources(this.HIOKILOGO_pictureBox, "HIOKILOGO_pictureBox");
            this.HIOKILOGO_pictureBox.Name = "HIOKILOGO_pictureBox";
            this.HIOKILOGO_pictureBox.TabStop = false;
            this.HIOKILOGO_pictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HIOKILOGO_pictureBox_MouseDoubleClick);
            // 
            // Rec_List
            // 
            this.Rec_List.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            resources.ApplyResources(this.Rec_List, "Rec_List");
            this.Rec_List.ForeColor = System.Drawing.Color.Yellow;
            this.Rec_List.FormattingEnabled = true;
            this.Rec_List.Name = "Rec_List";
            this.Rec_List.TabStop = false;
            // 
            // Temp_Text
            // 
            this.Temp_Text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            resources.ApplyResources(this.Temp_Text, "Temp_Text");
            this.Temp_Text.ForeColor = System.Drawing.SystemColors.Window;
            this.Temp_Text.Name = "Temp_Text";
            this.Temp_Text.ReadOnly = true;
            this.Temp_Text.TabStop = false;
            // 
            // Rec_Lbl
            // 
            resources.ApplyResources(this.Rec_Lbl, "Rec_Lbl");
            this.Rec_Lbl.Name = "Rec_Lbl";
            // 
            // Copy_Button
            // 
            resources.ApplyResources(this.Copy_Button, "Copy_Button");
            this.Copy_Button.Name = "Copy_Button";
            this.Copy_Button.UseVisualStyleBackColor = true;
            this.Copy_Button.Click += new System.EventHandler(this.Copy_Button_Click);
            // 
            // ListClr_Button
            // 
            resources.ApplyResources(this.ListClr_Button, "ListClr_Button");
            this.ListClr_Button.Name = "ListClr_Button";
            this.ListClr_Button.UseVisualStyleBackColor = true;
            this.ListClr_Button.Click += new System.EventHandler(this.ListClr_Button_Click);
            // 
            // TempUnit_Lbl
            // 
            resources.ApplyResources(this.TempUnit_Lbl, "TempUnit_Lbl");
            this.TempUnit_Lbl.Name = "TempUnit_Lbl";
            // 
            // InterUnit_Lbl
            // 
            resources.ApplyResources(this.InterUnit_Lbl, "InterUnit_Lbl");
            this.InterUnit_Lbl.Name = "InterUnit_Lbl";
            // 
            // Cont_Text
            // 
            this.Cont_Text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            resources.ApplyResources(this.Cont_Text, "Cont_Text");
            this.Cont_Text.ForeColor = System.Drawing.SystemColors.Window;
            this.Cont_Text.Name = "Cont_Text";
            this.Cont_Text.ReadOnly = true;
            this.Cont_Text.TabStop = false;
            // 
            // MatUnit_Lbl
            // 
            resources.ApplyResources(this.MatUnit_Lbl, "MatUnit_Lbl");
            this.MatUnit_Lbl.Name = "MatUnit_Lbl";
            // 
            // MeasReli_Text
            // 
            this.MeasReli_Text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            resources.ApplyResources(this.MeasReli_Text, "MeasReli_Text");
            this.MeasReli_Text.ForeColor = System.Drawing.SystemColors.Window;
            this.MeasReli_Text.Name = "MeasReli_Text";
            this.MeasReli_Text.ReadOnly = true;
            this.MeasReli_Text.TabStop = false;
            // 
            // Temp_Lbl
            // 
            resources.ApplyResources(this.Temp_Lbl, "Temp_Lbl");
            this.Temp_Lbl.Name = "Temp_Lbl";
            // 
            // Inter_Lbl
            // 
            resources.ApplyResources(this.Inter_Lbl, "Inter_Lbl");
            this.Inter_Lbl.Name = "Inter_Lbl";
            // 
            // CmpR_Lbl
            // 
            resources.ApplyResources(this.CmpR_Lbl, "CmpR_Lbl");
            this.CmpR_Lbl.Name = "CmpR_Lbl";
            // 
            // Inter_Text
            // 
            this.Inter_Text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            resources.ApplyResources(this.Inter_Text, "Inter_Text");
            this.Inter_Text.ForeColor = System.Drawing.Color.Yellow;
            this.Inter_Text.Name = "Inter_Text";
            this.Inter_Text.ReadOnly = true;
            this.Inter_Text.TabStop = false;
            // 
            // MatLayer_Text
            // 
            this.MatLayer_Text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            resources.ApplyResources(this.MatLayer_Text, "MatLayer_Text");
            this.MatLayer_Text.ForeColor = System.Drawing.Color.Yellow;
            this.MatLayer_Text.Name = "MatLayer_Text";
            this.MatLayer_Text.ReadOnly = true;
            this.MatLayer_Text.TabStop = false;
            // 
            // Start_Button
            // 
            this.Start_Button.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.Start_Button, "Start_Button");
            this.Start_Button.Name = "Start_Button";
            this.Start_Button.UseVisualStyleBackColor = false;
            this.Start_Button.Click += new System.EventHandler(this.Start_Button_Click);
            // 
            // Stop_Button
            // 
            this.Stop_Button.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.Stop_Button, "Stop_Button");
            this.Stop_Button.Name = "Stop_Button";
            this.Stop_Button.UseVisualStyleBackColor = false;
            this.Stop_Button.Click += new System.EventHandler(this.Stop_Button_Click);
            // 
            // Restart_Button
            // 
            this.Restart_Button.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.Restart_Button, "Restart_Button");
            this.Restart_Button.Name = "Restart_Button";
            this.Restart_Button.UseVisualStyleBackColor = false;
            this.Restart_Button.Click += new System.EventHandler(this.Restart_Button_Click);
            // 
            // Cont_Check
            // 
            resources.ApplyResources(this.Cont_Check, "Cont_Check");
            this.Cont_Check.ForeColor = System.Drawing.SystemColors.Control;
            this.Cont_Check.Name = "Cont_Check";
            this.Cont_Check.TabStop = false;
            this.Cont_Check.UseVisualStyleBackColor = true;
            // 
            // Result_Panel
            // 
            this.Result_Panel.BackColor = System.Drawing.SystemColors.Control;
            this.Result_Panel.Controls.Add(this.AnaReli_Group);
            this.Result_Panel.Controls.Add(this.Cont_Group);
            this.Result_Panel.Controls.Add(this.Rec_List);
            this.Result_Panel.Controls.Add(this.MeasReli_Group);
            this.Result_Panel.Controls.Add(this.ListClr_Button);
            this.Result_Panel.Controls.Add(this.Temp_Text);
            this.Result_Panel.Controls.Add(this.MatLayer_Text);
            this.Result_Panel.Controls.Add(this.Rec_Lbl);
            this.Result_Panel.Controls.Add(this.Inter_Text);
            this.Result_Panel.Controls.Add(this.CmpR_Lbl);
            this.Result_Panel.Controls.Add(this.Inter_Lbl);
            this.Result_Panel.Controls.Add(this.Copy_Button);
            this.Result_Panel.Controls.Add(this.Temp_Lbl);
            this.Result_Panel.Controls.Add(this.TempUnit_Lbl);
            this.Result_Panel.Controls.Add(this.MatUnit_Lbl);
            this.Result_Panel.Controls.Add(this.InterUnit_Lbl);
            resources.ApplyResources(this.Result_Panel, "Result_Panel");
            this.Result_Panel.Name = "Result_Panel";
            // 
            // AnaReli_Group
            // 
            this.AnaReli_Group.Controls.Add(this.Rep_Lbl);
            this.AnaReli_Group.Controls.Add(this.Match_Lbl);
            this.AnaReli_Group.Controls.Add(this.Rep_Text);
            this.AnaReli_Group.Controls.Add(this.Match_Text);
            resources.ApplyResources(this.AnaReli_Group, "AnaReli_Group");
            this.AnaReli_Group.Name = "AnaReli_Group";
            this.AnaReli_Group.TabStop = false;
            // 
            // Rep_Lbl
            // 
            resources.ApplyResources(this.Rep_Lbl, "Rep_Lbl");
            this.Rep_Lbl.Name = "Rep_Lbl";
            // 
            // Match_Lbl
            // 
            resources.ApplyResources(this.Match_Lbl, "Match_Lbl");
            this.Match_Lbl.Name = "Match_Lbl";
            // 
            // Rep_Text
            // 
            this.Rep_Text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            resources.ApplyResources(this.Rep_Text, "Rep_Text");
            this.Rep_Text.ForeColor = System.Drawing.SystemColors.Window;
            this.Rep_Text.Name = "Rep_Text";
            this.Rep_Text.ReadOnly = true;
            this.Rep_Text.TabStop = false;
            // 
            // Match_Text
            // 
            this.Match_Text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            resources.ApplyResources(this.Match_Text, "Match_Text");
            this.Match_Text.ForeColor = System.Drawing.SystemColors.Window;
            this.Match_Text.Name = "Match_Text";
            this.Match_Text.ReadOnly = true;
            this.Match_Text.TabStop = false;
            // 
            // Cont_Group
            // 
            this.Cont_Group.Controls.Add(this.ContNum_Text);
            this.Cont_Group.Controls.Add(this.Cont_Text);
            this.Cont_Group.Controls.Add(this.ContNum_Lbl);
            this.Cont_Group.Controls.Add(this.Cont_Lbl);
            resources.ApplyResources(this.Cont_Group, "Cont_Group");
            this.Cont_Group.Name = "Cont_Group";
            this.Cont_Group.TabStop = false;
            // 
            // ContNum_Text
            // 
            this.ContNum_Text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            resources.ApplyResources(this.ContNum_Text, "ContNum_Text");
            this.ContNum_Text.ForeColor = System.Drawing.SystemColors.Window;
            this.ContNum_Text.Name = "ContNum_Text";
            this.ContNum_Text.ReadOnly = true;
            this.ContNum_Text.TabStop = false;
            // 
            // ContNum_Lbl
            // 
            resources.ApplyResources(this.ContNum_Lbl, "ContNum_Lbl");
            this.ContNum_Lbl.Name = "ContNum_Lbl";
            // 
            // Cont_Lbl
            // 
            resources.ApplyResources(this.Cont_Lbl, "Cont_Lbl");
            this.Cont_Lbl.Name = "Cont_Lbl";
            // 
            // MeasReli_Group
            // 
            this.MeasReli_Group.Controls.Add(this.MeasReli_Text);
            this.MeasReli_Group.Controls.Add(this.Var_Lbl);
            this.MeasReli_Group.Controls.Add(this.ErrRate_Lbl);
            this.MeasReli_Group.Controls.Add(this.MeasReli_Lbl);
            this.MeasReli_Group.Controls.Add(this.Var_Text);
            this.MeasReli_Group.Controls.Add(this.ErrRate_Text);
            resources.ApplyResources(this.MeasReli_Group, "MeasReli_Group");
            this.MeasReli_Group.Name = "MeasReli_Group";
            this.MeasReli_Group.TabStop = false;
            // 
            // Var_Lbl
            // 
            resources.ApplyResources(this.Var_Lbl, "Var_Lbl");
            this.Var_Lbl.Name = "Var_Lbl";
            // 
            // ErrRate_Lbl
            // 
            resources.ApplyResources(this.ErrRate_Lbl, "ErrRate_Lbl");
            this.ErrRate_Lbl.Name = "ErrRate_Lbl";
            // 
            // MeasReli_Lbl
            // 
            resources.ApplyResources(this.MeasReli_Lbl, "MeasReli_Lbl");
            this.MeasReli_Lbl.Name = "MeasReli_Lbl";
            // 
            // Var_Text
            // 
            this.Var_Text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            resources.ApplyResources(this.Var_Text, "Var_Text");
            this.Var_Text.ForeColor = System.Drawing.SystemColors.Window;
            this.Var_Text.Name = "Var_Text";
            this.Var_Text.ReadOnly = true;
            this.Var_Text.TabStop = false;
            // 
            // ErrRate_Text
            // 
            this.ErrRate_Text.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(50)))), ((int)(((byte)(90)))));
            resources.ApplyResources(this.ErrRate_Text, "ErrRate_Text");
            this.ErrRate_Text.ForeColor = System.Drawing.SystemColors.Window;
            this.ErrRate_Text.Name = "ErrRate_Text";
            this.ErrRate_Text.ReadOnly = true;
            this.ErrRate_Text.TabStop = false;
            // 
            // State_Panel
            // 
            this.State_Panel.BackColor = System.Drawing.SystemColors.Control;
            this.State_Panel.Controls.Add(this.State);
            resources.ApplyResources(this.State_Panel, "State_Panel");
            this.State_Panel.Name = "State_Panel";
            // 
            // State
            // 
            resources.ApplyResources(this.State, "State");
            this.State.Name = "State";
            this.State.TabStop = false;
            // 
            // Settings_Panel
            // 
            this.Settings_Panel.BackColor = System.Drawing.SystemColors.Control;
            this.Settings_Panel.Controls.Add(this.Settings);
            resources.ApplyResources(this.Settings_Panel, "Settings_Panel");
            this.Settings_Panel.Name = "Settings_Panel";
            // 
            // Settings
            // 
            resources.ApplyResources(this.Settings, "Settings");
            this.Settings.Name = "Settings";
            // 
            // CommPort_Lbl
            // 
            this.CommPort_Lbl.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.CommPort_Lbl, "CommPort_Lbl");
            this.CommPort_Lbl.Name = "CommPort_Lbl";
            // 
            // Spec_Lbl
            // 
            this.Spec_Lbl.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.Spec_Lbl, "Spec_Lbl");
            this.Spec_Lbl.ForeColor = System.Drawing.Color.Red;
            this.Spec_Lbl.Name = "Spec_Lbl";
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.NotifyFilter = System.IO.NotifyFilters.FileName;
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Deleted += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_Deleted);
            this.fileSystemWatcher1.Renamed += new System.IO.RenamedEventHandler(this.fileSystemWatcher1_Renamed);
            // 
            // Form_main
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(65)))), ((int)(((byte)(75)))));
            this.Controls.Add(this.Spec_Lbl);
            this.Controls.Add(this.CommPort_Lbl);
            this.Controls.Add(this.Settings_Panel);
            this.Controls.Add(this.Restart_Button);
            this.Controls.Add(this.State_Panel);
            this.Controls.Add(this.Result_Panel);
            this.Controls.Add(this.Cont_Check);
            this.Controls.Add(this.Stop_Button);
            this.Controls.Add(this.Start_Button);
            this.Controls.Add(this.HIOKILOGO_pictureBox);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form_main";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_main_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_main_FormClosed);
            this.Load += new System.EventHandler(this.Form_main_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_main_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HIOKILOGO_pictureBox)).EndInit();
            this.Result_Panel.ResumeLayout(false);
            this.Result_Panel.PerformLayout();
            this.AnaReli_Group.ResumeLayout(false);
            this.AnaReli_Group.PerformLayout();
            this.Cont_Group.ResumeLayout(false);
            this.Cont_Group.PerformLayout();
            this.MeasReli_Group.ResumeLayout(false);
            this.MeasReli_Group.PerformLayout();
            this.State_Panel.ResumeLayout(false);
            this.State_Panel.PerformLayout();
            this.Settings_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion

        private System.Windows.Forms.ToolStripMenuItem Setup_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Help_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Exit_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Version_ToolStripMenuItem;
        private System.Windows.Forms.PictureBox HIOKILOGO_pictureBox;
        private System.Windows.Forms.Label Inter_Lbl;
        private System.Windows.Forms.Label CmpR_Lbl;
        private System.Windows.Forms.Label InterUnit_Lbl;
        private System.Windows.Forms.ToolStripMenuItem Lang_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem JA_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EN_ToolStripMenuItem;
        public System.Windows.Forms.TextBox Inter_Text;
        public System.Windows.Forms.TextBox MatLayer_Text;
        public System.Windows.Forms.Button Start_Button;
        public System.Windows.Forms.Button Stop_Button;
        private System.Windows.Forms.ToolStripMenuItem SettingsToolStripMenuItem;
        public System.Windows.Forms.TextBox Temp_Text;
        private System.Windows.Forms.Label TempUnit_Lbl;
        private System.Windows.Forms.Label Temp_Lbl;
        public System.Windows.Forms.Label MatUnit_Lbl;
        public System.Windows.Forms.TextBox MeasReli_Text;
        public System.Windows.Forms.TextBox Cont_Text;
        public System.Windows.Forms.ListBox Rec_List;
        private System.Windows.Forms.Button ListClr_Button;
        private System.Windows.Forms.Button Copy_Button;
        private System.Windows.Forms.Label Rec_Lbl;
        public User_Settings Settings;
        public System.Windows.Forms.MenuStrip menuStrip1;
        public System.Windows.Forms.Button Restart_Button;
        public User_Status State;
        public System.Windows.Forms.CheckBox Cont_Check;
        private System.Windows.Forms.Panel Result_Panel;
        private System.Windows.Forms.Panel State_Panel;
        private System.Windows.Forms.Panel Settings_Panel;
        private System.Windows.Forms.ToolStripMenuItem CheckToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RM9004ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Short_9004;
        private System.Windows.Forms.ToolStripMenuItem Open_9004;
        public System.Windows.Forms.TextBox Match_Text;
        public System.Windows.Forms.TextBox Rep_Text;
        public System.Windows.Forms.TextBox ErrRate_Text;
        public System.Windows.Forms.TextBox Var_Text;
        public System.Windows.Forms.TextBox ContNum_Text;
        private System.Windows.Forms.GroupBox Cont_Group;
        private System.Windows.Forms.GroupBox MeasReli_Group;
        private System.Windows.Forms.GroupBox AnaReli_Group;
        private System.Windows.Forms.Label MeasReli_Lbl;
        private System.Windows.Forms.Label Match_Lbl;
        public System.Windows.Forms.Label CommPort_Lbl;
        public System.Windows.Forms.ToolStripMenuItem File_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Meas_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Basic_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveFile_ToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem RM2611ToolStripMenuItem;
        public System.Windows.Forms.ToolTip toolTip_Main;
        private System.Windows.Forms.ToolStripMenuItem Short_2611;
        private System.Windows.Forms.ToolStripMenuItem Open_2611;
        private System.Windows.Forms.ToolStripMenuItem Std_2611;
        private System.Windows.Forms.ToolStripMenuItem KO_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ZH_ToolStripMenuItem;
        private System.Windows.Forms.Label Var_Lbl;
        private System.Windows.Forms.Label ErrRate_Lbl;
        private System.Windows.Forms.Label Rep_Lbl;
        private System.Windows.Forms.Label ContNum_Lbl;
        private System.Windows.Forms.Label Cont_Lbl;
        private System.Windows.Forms.Label Spec_Lbl;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
    }
}
