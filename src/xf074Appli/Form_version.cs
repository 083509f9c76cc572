/*
 * About dialog: the culture is set before InitializeComponent so resources load in the chosen
 * language, then the application and DLL versions are appended to the localized labels.
 */
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using xf074Appli.Properties;

namespace xf074Appli
{
    /// <summary>
    /// バージョン情報画面（本体と解析ライブラリ）
    /// </summary>
    public partial class Form_version : Form
    {
        public Form_version()
        {
            CultureInfo ci = CultureInfo.GetCultureInfo(Settings.Default.Language);
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = ci;

            InitializeComponent();
            AppVer_Lbl.Text += " " + Application.ProductVersion;
            DllVer_Lbl.Text += " " + Settings.Default.DllVersion;
        }
    }
}
