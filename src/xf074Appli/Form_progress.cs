/*
 * A progress dialog whose caller writes the message and percentage and polls Cancel. The Cancel
 * button only raises the flag and does not close the form, so the caller must notice it and close.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using xf074Appli.Properties;

namespace xf074Appli
{
    /// <summary>
    /// 進捗表示画面（ダウンロード中など）
    /// </summary>
    public partial class Form_progress : Form
    {
        private bool cancel = false;

        public Form_progress()
        {
            CultureInfo ci = CultureInfo.GetCultureInfo(Settings.Default.Language);
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = ci;

            InitializeComponent();
        }

        public string Label
        {
            set { Msg_Lbl.Text = value; }
        }

        // 0-100 [%]
        public int Value
        {
            // ProgressBar throws for values outside its Minimum..Maximum.
            set { Prog_Bar.Value = value; }
        }

        public bool Cancel
        {
            get { return cancel; }
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            cancel = true;
        }
    }
}
