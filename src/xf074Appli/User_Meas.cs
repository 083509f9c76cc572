/*
 * Provides the measurement settings page: mode, speed, contact check and threshold, auto start and
 * its wait, error removal and its threshold, display unit and completion notice. The constructor
 * fixes the thread culture, builds the controls, then copies the saved Set_Cnt values into them
 * and sets tooltips and fonts. Each of the three text boxes filters keystrokes through
 * Tools.EnableKey and, on Leave, clamps its value through Tools.SetRangeAdj. If that returns null,
 * the box gets the saved value back. Choosing the calculation-only mode clears and disables auto
 * start. UCtrl_SetMeas_Update copies the controls back into Set_Cnt, refreshes the main form and
 * saves.
 */
using System;
using System.Windows.Forms;

using CommonTools;

namespace xf074Appli
{
    /// <summary>
    /// 計測の設定画面
    /// </summary>
    public partial class User_Meas : UserControl
    {
        #region フィールド

        /// <summary>
        /// Main form, used only when settings are applied, to refresh its mode, file output,
        /// calculation and unit displays.
        /// </summary>
        private Form_main f_main;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 計測設定の初期化
        /// </summary>
        /// <param name="main">メインフォーム</param>
        public User_Meas(Form_main main)
        {
            //カルチャを明示的に指定し、Main Formに依存しないようにする
            System.Globalization.CultureInfo ci;
            // The culture is set before InitializeComponent so the resources load in the saved
            // language. It stays set for the current thread afterwards.
            ci = System.Globalization.CultureInfo.GetCultureInfo(Properties.Settings.Default.Language);
            //.NET Framework 2.0以降
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            //親フォーム情報
            f_main = main;
            // Handlers are wired here, so the checks made by InitControl below already fire them.
            InitializeComponent();

            // The mode is applied first inside InitControl, so its CheckedChanged handler decides
            // whether AutoStart_Chk is enabled. The checkbox's checked state is then taken from
            // the saved value.
            InitControl();
            SetPopup_meas();
            SetFont_meas();
        }

        #endregion

        #region コントロールの初期化（計測の設定）

        /// <summary>
        /// 計測設定の各種コントロールの初期化
        /// </summary>
        private void InitControl()
        {
            //Mode (all, meas, ana)
            switch (Properties.Set_Cnt.Default.Meas_Mode)
            {
                // Saved mode codes are 0 all, 1 measure and 2 calculate. Any other value checks no
                // radio button, and GetMeasMode then reports 2.
                case 0:
                    All_Rd.Checked = true;
                    break;
                case 1:
                    Meas_Rd.Checked = true;
                    break;
                case 2:
                    Ana_Rd.Checked = true;
                    break;
            }

            //設定スピードコンボボックス
            Speed_Combo.SelectedIndex = Properties.Set_Cnt.Default.Meas_Speed;
            //コンタクトチェック
            ContChk_Chk.Checked = Properties.Set_Cnt.Default.Meas_Contact;
            //コンタクト閾値
            ContThr_Text.Text
                = Properties.Set_Cnt.Default.Meas_ContVal.ValueToString("0.000E+00");
            //オートスタート
            AutoStart_Chk.Checked = Properties.Set_Cnt.Default.Meas_AStart;
            //待ち時間
            Wait_Text.Text = (Properties.Set_Cnt.Default.Meas_Wait).ToString();
            //エラー素子除外
            ErrRemove_Chk.Checked = Properties.Set_Cnt.Default.Meas_Err;
            //除外判定閾値
            ErrThr_Text.Text
                = Properties.Set_Cnt.Default.Meas_AllowErr.ValueToString("F1");
            //シート抵抗は選択されていない場合
            if (Properties.Set_Cnt.Default.Meas_Unit == false)
                Vol_Rd.Checked = true;
            else
                Sheet_Rd.Checked = true;

            //完了ブザー
            Notice_Chk.Checked = Properties.Set_Cnt.Default.General_Notice;
        }

        /// <summary>
        /// 計測設定コントロールのポップアップの初期化
        /// </summary>
        private void SetPopup_meas()
        {
            //Mode
            toolTip_Meas.SetToolTip(Mode_Grp, Properties.Resources.TTMM_mode);
            toolTip_Meas.SetToolTip(All_Rd, Properties.Resources.TTMM_Mnorm);
            toolTip_Meas.SetToolTip(Meas_Rd, Properties.Resources.TTMM_Mpot);
            toolTip_Meas.SetToolTip(Ana_Rd, Properties.Resources.TTMM_Mcalc);

            //測定スピード設定
            toolTip_Meas.SetToolTip(Range_Grp, Properties.Resources.TTSM_RM);
            toolTip_Meas.SetToolTip(Speed_Lbl, Properties.Resources.TTSM_speed);
            toolTip_Meas.SetToolTip(Speed_Combo, Properties.Resources.TTSM_Ssel);

            //接触判定
            toolTip_Meas.SetToolTip(Meas_Grp, Properties.Resources.TTSM_meas);
            toolTip_Meas.SetToolTip(ContChk_Chk, Properties.Resources.TTSM_cont);
            // The label and its text box share one tooltip, so hovering over either shows the same
            // help. The same holds for the wait and error threshold pairs below.
            toolTip_Meas.SetToolTip(ContThr_Lbl, Properties.Resources.TTSM_Cthre);
            toolTip_Meas.SetToolTip(ContThr_Text, Properties.Resources.TTSM_Cthre);

            //オートスタート
            toolTip_Meas.SetToolTip(AutoStart_Chk, Properties.Resources.TTSM_Astart);
            toolTip_Meas.SetToolTip(Wait_Lbl, Properties.Resources.TTSM_ASwait);
            toolTip_Meas.SetToolTip(Wait_Text, Properties.Resources.TTSM_ASwait);

            //エラー素子の除外
            toolTip_Meas.SetToolTip(ErrRemove_Chk, Properties.Resources.TTSM_Eremove);
            toolTip_Meas.SetToolTip(ErrThr_Lbl, Properties.Resources.TTSM_ERtole);
            toolTip_Meas.SetToolTip(ErrThr_Text, Properties.Resources.TTSM_ERtole);

            //測定値の単位
            toolTip_Meas.SetToolTip(Unit_Grp, Properties.Resources.TTSM_unit);
            toolTip_Meas.SetToolTip(Vol_Rd, Properties.Resources.TTM_vol);
            toolTip_Meas.SetToolTip(Sheet_Rd, Properties.Resources.TTM_sheet);

            //測定完了ブザー
            toolTip_Meas.SetToolTip(Notice_Chk, Properties.Resources.TTSM_beep);
        }

        /// <summary>
        /// 計測設定コントロールのフォントを設定する
        /// </summary>
        private void SetFont_meas()
        {
            // One IsFontLanguage call supplies the same size 10 font to every control in the
            // chain. The mode group and its radio buttons get size 9.
            Range_Grp.Font = Speed_Lbl.Font = Meas_Grp.Font = ContChk_Chk.Font
                = ContThr_Lbl.Font = AutoStart_Chk.Font = Wait_Lbl.Font
                = ErrRemove_Chk.Font = ErrThr_Lbl.Font = Unit_Grp.Font = Vol_Rd.Font
                = Sheet_Rd.Font = Notice_Chk.Font
                = ContThr_Text.Font = Wait_Text.Font = ErrThr_Text.Font
                = Tools.IsFontLanguage(10);
            //Mode
            Mode_Grp.Font = All_Rd.Font = Meas_Rd.Font = Ana_Rd.Font
                = Tools.IsFontLanguage(9);
        }

        #endregion

        #region コントロールのイベント処理

        /// <summary>
        /// KeyPressイベント処理：入力制限
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void ContThr_Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Tools.EnableKey decides which keystrokes reach the box. The wait and error threshold
            // boxes use the same filter.
            Tools.EnableKey(e);
        }

        /// <summary>
        /// KeyPressイベント処理：入力制限
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void Wait_Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            Tools.EnableKey(e);
        }

        /// <summary>
        /// KeyPressイベント処理：入力制限
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void ErrThr_Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            Tools.EnableKey(e);
        }

        /// <summary>
        /// Leaveイベント処理：入力制限の調整
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void ContThr_Text_Leave(object sender, EventArgs e)
        {
            // SetRangeAdj checks the typed text against the contact limits from Define and returns
            // the adjusted value or null.
            double? val = Tools.SetRangeAdj(ContThr_Text.Text,
                Define.MIN_CONTACT, Define.MAX_CONTACT);
            // Null discards the edit and shows the saved threshold again, in the same exponent
            // format used by InitControl.
            if (val == null)
                ContThr_Text.Text
                    = Properties.Set_Cnt.Default.Meas_ContVal.ValueToString("0.000E+00");
            else
                ContThr_Text.Text = ((double)val).ValueToString("0.000E+00");
        }

        /// <summary>
        /// Leaveイベント処理：入力制限の調整
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void Wait_Text_Leave(object sender, EventArgs e)
        {
            // The same pattern applies, using the wait limits.
            double? val = Tools.SetRangeAdj(Wait_Text.Text,
                Define.MIN_WAIT, Define.MAX_WAIT);
            if (val == null)
                Wait_Text.Text = Properties.Set_Cnt.Default.Meas_Wait.ToString();
            else
            {
                // The wait is shown as a whole number. AwayFromZero turns 2.5 into 3, where
                // default rounding would give 2.
                int wait = (int)Math.Round((double)val, 0,
                    MidpointRounding.AwayFromZero);
                Wait_Text.Text = wait.ToString();
            }
        }

        /// <summary>
        /// Leaveイベント処理：入力制限の調整
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void ErrThr_Text_Leave(object sender, EventArgs e)
        {
            // The same pattern applies, using the error removal limits.
            double? val = Tools.SetRangeAdj(ErrThr_Text.Text,
                Define.MIN_REMOVE, Define.MAX_REMOVE);
            if (val == null)
                ErrThr_Text.Text
                    = Properties.Set_Cnt.Default.Meas_AllowErr.ValueToString("F1");
            else
            {
                //小数点第2位で四捨五入
                double thre = Math.Round((double)val, 1,
                    MidpointRounding.AwayFromZero);
                // Example: 1.25 rounds to 1.3 and is shown with one decimal, matching the F1
                // format of the saved value.
                ErrThr_Text.Text = thre.ValueToString("F1");
            }
        }

        /// <summary>
        /// チェック変更イベント処理
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void All_Rd_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the radio button being checked and the one being
            // unchecked, so the if acts only for the newly checked one. Auto start is enabled
            // again but not rechecked.
            if (All_Rd.Checked == true)
                AutoStart_Chk.Enabled = true;
        }

        /// <summary>
        /// チェック変更イベント処理
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void Meas_Rd_CheckedChanged(object sender, EventArgs e)
        {
            // This behaves like All_Rd: auto start becomes available again and keeps whatever
            // checked state it had.
            if (Meas_Rd.Checked == true)
                AutoStart_Chk.Enabled = true;
        }

        /// <summary>
        /// チェック変更イベント処理
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void Ana_Rd_CheckedChanged(object sender, EventArgs e)
        {
            if (Ana_Rd.Checked == true)
            {
                // The box is unchecked before it is disabled, so UCtrl_SetMeas_Update saves auto
                // start as off in this mode.
                AutoStart_Chk.Checked = false;
                AutoStart_Chk.Enabled = false;
            }
        }

        #endregion

        #region　結果計算に渡すパラメータ

        /// <summary>
        /// 設定を反映する
        /// </summary>
        public void UCtrl_SetMeas_Update()
        {
            //オートスタート
            Properties.Set_Cnt.Default.Meas_AStart = AutoStart_Chk.Checked;
            //Mode
            if (Ana_Rd.Checked)
                Properties.Set_Cnt.Default.Meas_Mode = 2;
            else if (All_Rd.Checked)
                Properties.Set_Cnt.Default.Meas_Mode = 0;
            else if (Meas_Rd.Checked)
                Properties.Set_Cnt.Default.Meas_Mode = 1;

            //設定変更を反映する
            f_main.Settings.Mode_Control();
            //ファイルの出力設定を設定画面に表示する
            f_main.Settings.FileOutput_Controls();
            //計算モードの時の表示を更新
            f_main.State.SetAnaLbl();

            //測定スピード
            Properties.Set_Cnt.Default.Meas_Speed = Speed_Combo.SelectedIndex;
            //コンタクトチェック
            Properties.Set_Cnt.Default.Meas_Contact = ContChk_Chk.Checked;

            //コンタクト閾値
            if (TryParse.StringToValue(ContThr_Text.Text, out double val))
                Properties.Set_Cnt.Default.Meas_ContVal = val;

            //待ち時間
            if (TryParse.StringToValue(Wait_Text.Text, out val))
            {
                // This is reached only when the text parses, so an unparsable wait leaves
                // Meas_Wait unchanged. The value is rounded with the same midpoint rule as
                // Wait_Text_Leave before the cast, so 2.5 is stored as 3.
                int wait = (int)Math.Round(val, 0, MidpointRounding.AwayFromZero);
                Properties.Set_Cnt.Default.Meas_Wait = wait;
            }

            //エラー素子除外
            Properties.Set_Cnt.Default.Meas_Err = ErrRemove_Chk.Checked;
            //除外判定閾値
            if (TryParse.StringToValue(ErrThr_Text.Text, out val))
                Properties.Set_Cnt.Default.Meas_AllowErr = val;

            //測定値の単位
            Properties.Set_Cnt.Default.Meas_Unit = Sheet_Rd.Checked;

            //測定完了ブザー
            Properties.Set_Cnt.Default.General_Notice = Notice_Chk.Checked;

            //設定を反映する
            Properties.Set_Cnt.Default.Save();
            //測定値の単位を反映
            f_main.SetMatUnitLbl();
        }

        /// <summary>
        /// 現在選択されているモードを取得する
        /// </summary>
        /// <returns>1:meas 2:calc 0:all</returns>
        public int GetMeasMode()
        {
            // The mode is read from the radio buttons now, not from the saved setting. The codes
            // match those written by UCtrl_SetMeas_Update.
            int state;
            if (All_Rd.Checked)
                state = 0;
            else if (Meas_Rd.Checked)
                state = 1;
            else
                state = 2;

            // Any state other than All_Rd or Meas_Rd checked gives 2, including no radio button
            // checked.
            return state;
        }

        #endregion
    }
}
