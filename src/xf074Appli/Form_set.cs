using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using xf074Appli.Properties;

namespace xf074Appli
{
    /// <summary>
    /// オペレーション条件設定画面（計測・解析・ファイル・一般・管理者の各タブ）
    /// </summary>
    public partial class Form_set : Form
    {
        private Form_main f_main;
        private User_Meas u_meas;
        private User_Analysis u_ana;
        private User_File u_file;
        private User_General u_general;
        private User_Admini u_admini;

        /// <summary>
        /// The Analysis tab's Set button carries DialogResult.OK; it sets this flag after Form_diff
        /// closes so that this form stays open instead of applying and closing.
        /// </summary>
        public bool close_cancelflg = false;

        public Form_set(Form_main main)
        {
            // 言語設定（InitializeComponentより前）
            CultureInfo ci = CultureInfo.GetCultureInfo(Settings.Default.Language);
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = ci;

            f_main = main;
            InitializeComponent();

            // 各タブにユーザーコントロールを配置
            u_meas = new User_Meas(main);
            u_ana = new User_Analysis(main, this);
            u_file = new User_File(main);
            u_general = new User_General(main, this);
            u_admini = new User_Admini(this);
            Meas_Tab.Controls.Add(u_meas);
            Ana_Tab.Controls.Add(u_ana);
            File_Tab.Controls.Add(u_file);
            General_Tab.Controls.Add(u_general);
            Admini_Tab.Controls.Add(u_admini);

            // 解析タブのシングル/マルチは計測タブのモードに従う
            u_ana.SetMultiCondition(u_meas.GetMeasMode(), true);

            // Mono closes a modal form as soon as a button with a DialogResult is clicked, before
            // the button's Click handlers run. The Set button, which must keep this form open while
            // Form_diff is shown, gets none here, and the flag it sets is cleared after its handler.
            Button set_button = (Button)u_ana.Controls.Find("Set_Button", true)[0];
            set_button.DialogResult = DialogResult.None;
            set_button.Click += (s, e) => close_cancelflg = false;
        }

        // タブ切替時：計測タブで選んだモードを解析タブに反映
        private void Set_Tab_SelectedIndexChanged(object sender, EventArgs e)
        {
            u_ana.SetMultiCondition(u_meas.GetMeasMode(), false);
        }

        /// <summary>
        /// 全タブの設定を反映する。管理者タブではパスワードが一致した場合のみ反映する。
        /// </summary>
        public void MainSetControl()
        {
            if (Set_Tab.SelectedTab == Admini_Tab && u_admini.UCtrl_SetAdmini_Update(f_main) == false)
            {
                return;
            }
            u_ana.SetMultiCondition(u_meas.GetMeasMode(), false);
            u_meas.UCtrl_SetMeas_Update();
            u_ana.UCtrl_SetAna_Update();
            u_file.UCtrl_SetFile_Update();
            // The General tab fills its port list at Load, once shown; unshown, the saved port stays.
            if (u_general.Created)
            {
                u_general.UCtrl_SetGeneral_Update();
            }
            Set_Cnt.Default.Save();
            f_main.Settings.InitControl();
        }

        private void Form_set_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form_diff から戻った場合は閉じない
            if (close_cancelflg)
            {
                close_cancelflg = false;
                e.Cancel = true;
                return;
            }
            if (DialogResult == DialogResult.OK)
            {
                MainSetControl();
            }
        }
    }
}
