/*
 * Shows a fixed message dialog whose two link labels each open Form_mainte modally, one with true
 * and one with false. The culture is set before the designer applies localized resources, and the
 * fonts are set after.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Globalization;
using CommonTools;
using xf074Appli.Properties;


namespace xf074Appli
{
    public partial class Form_poterr : Form
    {
        public Form_poterr()
        {
            // デザイナでのフォント指定の影響を排除するため、コンストラクタの先頭でCultureInfoを強制指定する
            CultureInfo language = CultureInfo.GetCultureInfo(Settings.Default.Language);
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = language;

            InitializeComponent();
            SetFont_poterr();
        }

        void SetFont_poterr()
        {
            Plan1_Lbl.Font = Plan2_linkLbl.Font = Plan3_Lbl.Font = Plan4_linkLbl.Font = Sup_Lbl.Font = Tools.IsFontLanguage(9);
            OK_button.Font = Tools.IsFontLanguage(10);
            Poterr_Lbl.Font = Tools.IsFontLanguage(14, true);

        }

        /// <summary>
        /// The designer gives this button DialogResult.Abort, so a caller using ShowDialog gets
        /// Abort when it is clicked.
        /// </summary>
        private void OK_button_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Plan2_linkLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link shows as visited only while the modal form is open, because ShowDialog
            // blocks until that form closes. The form is disposed afterwards because closing a
            // modal form does not dispose it.
            Plan2_linkLbl.LinkVisited = true;
            Form_mainte frm_mainte = new Form_mainte(true);
            frm_mainte.ShowDialog();
            frm_mainte.Dispose();
            Plan2_linkLbl.LinkVisited = false;

        }

        private void Plan4_linkLbl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Plan4_linkLbl.LinkVisited = true;
            Form_mainte frm_mainte = new Form_mainte(false);
            frm_mainte.ShowDialog();
            frm_mainte.Dispose();
            Plan4_linkLbl.LinkVisited = false;
        }
    }
}
