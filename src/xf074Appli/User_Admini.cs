using System.Windows.Forms;

namespace xf074Appli
{
    public partial class User_Admini : UserControl
    {
        //Primary form
        private Form_set f_set;

        //Constructor
        public User_Admini(Form_set set)
        {
            // The culture is set before InitializeComponent so that the resources it applies, and
            // the resource strings below, load in the configured language.
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.GetCultureInfo(xf074Appli.Properties.Settings.Default.Language);
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            f_set = set;
            InitializeComponent();

            toolTip_Admini.SetToolTip(Pw_Lbl, Properties.Resources.TTSA_pass);
            toolTip_Admini.SetToolTip(Pw_Text, Properties.Resources.TTSA_pass);

            //Setting up the character string written in the text box (large on the Japanese environment)
            Pw_Lbl.Font = Pw_Text.Font = CommonTools.Tools.IsFontLanguage(10, false);
        }

        //Password check
        //Return value: True if Pw_Text holds the password, otherwise False.
        public bool UCtrl_SetAdmini_Update(Form_main form)
        {
            // The comparison is exact and case-sensitive, with no trimming, so stray spaces or a
            // different case fail.
            if (Pw_Text.Text == form.xmlf.back.Password) return true;
            else
            {
                MessageBox.Show(Properties.Resources.MsgPassError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        //When Enter is pressed in the password box, close the form.
        private void Pw_Text_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifier keys, so only a plain Enter matches; Shift+Enter or
            // Ctrl+Enter do nothing.
            if (e.KeyData == Keys.Return)
            {
                f_set.MainSetControl();
                f_set.Close();
            }
        }
    }
}
