/*
 * A settings panel that loads analysis options from Set_Cnt.Default, lets the user edit them, and
 * writes them back. The constructor first fixes the thread culture, then builds the controls,
 * fills them through InitControl, and sets tooltips and fonts. Each text box screens key presses
 * through Tools.EnableKey. When a text box loses focus, its text is checked against Define bounds
 * by Tools.SetRangeAdj and reformatted; a null result restores the stored setting instead. Radio
 * handlers switch related inputs on and off, and UCtrl_SetAna_Update copies every choice back into
 * Set_Cnt.Default, refreshes the main form's state and saves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Globalization;
using System.Threading;

using xf074Appli.Properties;
using CommonTools;

namespace xf074Appli
{
    public partial class User_Analysis : UserControl
    {
        /// <summary>
        /// Main form reference, used for the f_diff dialog, its State display and its
        /// Settings.Analysis_Control call.
        /// </summary>
        Form_main f_main;
        /// <summary>
        /// Settings form reference; only its close_cancelflg is touched, from Set_Button_Click.
        /// </summary>
        Form_set f_set;

        public User_Analysis(Form_main main, Form_set set)
        {
            // 言語対応
            CultureInfo culture = CultureInfo.GetCultureInfo(Settings.Default.Language);
            // The culture must be set before InitializeComponent, because ApplyResources picks
            // localized texts and layouts by CurrentUICulture.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;

            f_main = main;     // メインフォームオブジェクトを参照
            f_set = set;        // 設定フォームオブジェクトを参照

            // Controls and their CheckedChanged handlers exist only after this call, so setting
            // Checked in InitControl already runs those handlers.
            this.InitializeComponent();
            this.InitControl();
            this.SetPopup_analysis();
            this.SetFont_analysis();
        }


        //---- コントロール初期化 ---
        public void InitControl()
        {
            // 解析画面の初期値
            //---------------------------
            switch (Set_Cnt.Default.Ana_ResInit)
            {
                // Ana_ResInit maps 0 to Auto_Rd, 1 to Result_Rd and 2 to Input_Rd; any other value
                // checks none, and UCtrl_SetAna_Update would then save 2.
                case 0:     // 自動α
                    this.Auto_Rd.Checked = true;
                    break;
                case 1:     // 結果αを継承
                    this.Result_Rd.Checked = true;
                    break;
                case 2:     // 手入力α
                    this.Input_Rd.Checked = true;
                    break;
                default:
                    break;
            }

            // The same "0.000E+00" pattern is used by the Leave handlers and their fallbacks, so
            // the text looks alike however it was set.
            this.CompR_Text.Text = Set_Cnt.Default.Ana_CompR.ValueToString("0.000E+00");
            this.InterR_Text.Text = Set_Cnt.Default.Ana_InterR.ValueToString("0.000E+00");

            //---------------------------

            // 測定条件
            //---------------------------
            this.InterR_Text.Enabled = this.CompR_Text.Enabled = false;
            // The line above overrides whatever Input_Rd_CheckedChanged set while the radio was
            // being checked, so manual-input mode has to be enabled again here.
            if (this.Input_Rd.Checked)
            {
                this.CompR_Text.Enabled = this.InterR_Text.Enabled = true;
            }

            // マルチコンディション：起動時
            this.SetMultiCondition(Set_Cnt.Default.Meas_Mode, true);
            
            // 測定範囲
            switch (Set_Cnt.Default.Ana_Area)
            {
                // Ana_Area maps 0 to normal, 1 to medium and 2 to wide; an out-of-range value
                // checks nothing and is later saved as 2.
                case 0:     // 標準
                    this.AreaNorm_Rd.Checked = true;
                    break;
                case 1:     // 中域
                    this.AreaMed_Rd.Checked = true;
                    break;
                case 2:     // 広域
                    this.AreaWide_Rd.Checked = true;
                    break;
                default:
                    break;
            }

            // 繰り返し測定
            this.Repeat_Text.Text = Set_Cnt.Default.Ana_Repeat.ToString();
            //---------------------------
            
            // 内挿点数
            switch (Set_Cnt.Default.Ana_Resolution)
            {
                // Same 0/1/2 scheme for Ana_Resolution; unknown values check nothing and are
                // written back as 2.
                case 0:     // 標準点数
                    this.ResNorm_Rd.Checked = true;
                    break;
                case 1:     // 倍増
                    this.ResFine_Rd.Checked = true;
                    break;
                case 2:     // 超高解像
                    this.ResSFine_Rd.Checked = true;
                    break;
                default:
                    break;
            }

            // 減衰率
            this.Red_Text.Text = Set_Cnt.Default.Ana_Reduction.ValueToString("F4");
        }

        // 画面コメント設定
        private void SetPopup_analysis()
        {
            // Both value labels and text boxes share TTSC_Ivalue, so one tip covers the whole
            // manual-input area.
            this.toolTip_Analysis.SetToolTip(this.ResInit_Grp, Resources.TTMC_init);
            this.toolTip_Analysis.SetToolTip(this.Auto_Rd, Resources.TTMC_Iauto);
            this.toolTip_Analysis.SetToolTip(this.Result_Rd, Resources.TTMC_Iresult);
            this.toolTip_Analysis.SetToolTip(this.Input_Rd, Resources.TTMC_Iinput);
            this.toolTip_Analysis.SetToolTip(this.CompR_Lbl, Resources.TTSC_Ivalue);
            this.toolTip_Analysis.SetToolTip(this.CompR_Text, Resources.TTSC_Ivalue);
            this.toolTip_Analysis.SetToolTip(this.InterR_Lbl, Resources.TTSC_Ivalue);
            this.toolTip_Analysis.SetToolTip(this.InterR_Text, Resources.TTSC_Ivalue);

            this.toolTip_Analysis.SetToolTip(this.Cond_Grp, Resources.TTSC_cond);
            this.toolTip_Analysis.SetToolTip(this.Single_Rd, Resources.TTSC_single);
            this.toolTip_Analysis.SetToolTip(this.Multi_Rd, Resources.TTSC_multi);
            this.toolTip_Analysis.SetToolTip(this.Set_Button, Resources.TTSC_Mset);

            this.toolTip_Analysis.SetToolTip(this.Area_Grp, Resources.TTMC_area);
            this.toolTip_Analysis.SetToolTip(this.AreaNorm_Rd, Resources.TTMC_Anorm);
            this.toolTip_Analysis.SetToolTip(this.AreaMed_Rd, Resources.TTMC_Amed);
            this.toolTip_Analysis.SetToolTip(this.AreaWide_Rd, Resources.TTMC_Awide);

            this.toolTip_Analysis.SetToolTip(this.Resolution_Grp, Resources.TTMC_size);
            this.toolTip_Analysis.SetToolTip(this.ResNorm_Rd, Resources.TTMC_Snorm);
            this.toolTip_Analysis.SetToolTip(this.ResFine_Rd, Resources.TTMC_Sfine);
            this.toolTip_Analysis.SetToolTip(this.ResSFine_Rd, Resources.TTMC_Ssuper);

            this.toolTip_Analysis.SetToolTip(this.Repeat_Lbl, Resources.TTMC_repeat);
            this.toolTip_Analysis.SetToolTip(this.Repeat_Text, Resources.TTMC_repeat);
            this.toolTip_Analysis.SetToolTip(this.Red_Lbl, Resources.TTMC_red);
            this.toolTip_Analysis.SetToolTip(this.Red_Text, Resources.TTMC_red);
        }
        // フォント設定
        private void SetFont_analysis()
        {
            // One font from Tools.IsFontLanguage is made per statement and shared by every control
            // in the chained assignment.
            this.ResInit_Grp.Font = this.Auto_Rd.Font = this.Result_Rd.Font = this.Input_Rd.Font = this.CompR_Lbl.Font = Tools.IsFontLanguage(10, false);

            this.Cond_Grp.Font = this.Single_Rd.Font = this.Multi_Rd.Font = this.Area_Grp.Font = this.Resolution_Grp.Font = this.Repeat_Lbl.Font = this.Red_Lbl.Font = Tools.IsFontLanguage(10, false);

            this.CompR_Text.Font = this.InterR_Text.Font = this.Repeat_Text.Font = this.Red_Text.Font = Tools.IsFontLanguage(10, false);

            // The button and the inner area and resolution radios get size 9; the group frames and
            // other controls use size 10.
            this.Set_Button.Font = this.AreaNorm_Rd.Font = this.AreaMed_Rd.Font = this.AreaWide_Rd.Font = this.ResNorm_Rd.Font = this.ResFine_Rd.Font = Tools.IsFontLanguage(9, false);
            this.ResSFine_Rd.Font = Tools.IsFontLanguage(9, false);
        }
        //--- 


        //------------------------------------------------------------
        // 測定条件：マルチコンディション設定
        // Ref. 2023/11/1 Gitea #1
        //
        public void SetMultiCondition(int mode, bool init)
        {
            // Only mode 2 allows choosing between single and multi; every other mode forces
            // Single_Rd.
            if (mode == 2)
            {
                // With init false, the current choice is kept and only the enabled state is
                // refreshed.
                if (init)
                {
                    // 起動時は設定ファイルの値に従う
                    if (Set_Cnt.Default.Ana_Single)
                    {
                        this.Single_Rd.Checked = true;
                    }
                    else
                    {
                        this.Multi_Rd.Checked = true;
                    }
                }
                // 両方を有効にする
                this.Single_Rd.Enabled = this.Single_Rd.AutoCheck = this.Multi_Rd.Enabled = true;
            }
            else
            {
                // SINGLEのRBを選択固定にする
                this.Single_Rd.Enabled = this.Single_Rd.Checked = true;
                // With AutoCheck off and Multi_Rd disabled, the user cannot leave the single
                // setting.
                this.Multi_Rd.Enabled = this.Single_Rd.AutoCheck = false;
            }

        }


        #region KeyPress処理
        // 測定条件タブ
        //----------------------------
        private void Repeat_Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            // All four text boxes share Tools.EnableKey, so key screening is the same for each.
            Tools.EnableKey(e);
        }
        private void Red_Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            Tools.EnableKey(e);
        }
        // 解析画面タブ
        private void CompR_Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            Tools.EnableKey(e);
        }
        private void InterR_Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            Tools.EnableKey(e);
        }
        #endregion
        #region Leave処理
        // 測定条件タブ

        private void Repeat_Text_Leave(object sender, EventArgs e)
        {
            // Worked example: a value of 2.5 within bounds is rounded away from zero to 3 and
            // shown as "3".
            double? value = Tools.SetRangeAdj(this.Repeat_Text.Text, Define.MIN_REPEAT, Define.MAX_REPEAT);
            if (!value.HasValue)
            {
                // An unusable entry shows the stored count again rather than keeping bad text.
                this.Repeat_Text.Text = Set_Cnt.Default.Ana_Repeat.ToString();
                return;
            }
            else
            {
                this.Repeat_Text.Text = ((int)Math.Round(value.Value, 0, MidpointRounding.AwayFromZero)).ToString();
            }
        }
        private void Red_Text_Leave(object sender, EventArgs e)
        {
            // The reduction is rounded to four decimals and shown with F4, matching how
            // UCtrl_SetAna_Update stores it.
            double? value = Tools.SetRangeAdj(this.Red_Text.Text, Define.MIN_RED, Define.MAX_RED);
            if (!value.HasValue)
            {
                this.Red_Text.Text = Set_Cnt.Default.Ana_Reduction.ValueToString("F4");
                return;
            }
            this.Red_Text.Text = Math.Round(value.Value, 4, MidpointRounding.AwayFromZero).ValueToString("F4");
        }
        // 解析条件タブ
        private void CompR_Text_Leave(object sender, EventArgs e)
        {
            // Unlike the repeat count, the value is only reformatted here and not rounded.
            double? value = Tools.SetRangeAdj(this.CompR_Text.Text, Define.MIN_COMP_RES, Define.MAX_COMP_RES);
            if (!value.HasValue)
            {
                this.CompR_Text.Text = Set_Cnt.Default.Ana_CompR.ValueToString("0.000E+00");
                return;
            }
            this.CompR_Text.Text = value.Value.ValueToString("0.000E+00");
        }
        private void InterR_Text_Leave(object sender, EventArgs e)
        {
            // Same as CompR_Text_Leave, but bounded by the INTER_RES limits.
            double? value = Tools.SetRangeAdj(this.InterR_Text.Text, Define.MIN_INTER_RES, Define.MAX_INTER_RES);
            if (!value.HasValue)
            {
                this.InterR_Text.Text = Set_Cnt.Default.Ana_InterR.ValueToString("0.000E+00");
                return;
            }
            this.InterR_Text.Text = value.Value.ValueToString("0.000E+00");
        }
        #endregion
        //
        // チェック処理
        //-----------------------------
        // 解析条件：自動α設定
        private void Auto_Rd_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when this radio becomes checked; unchecking leaves the enabled state to
            // whichever radio got checked.
            if (this.Auto_Rd.Checked)
            {
                this.InterR_Text.Enabled = this.CompR_Text.Enabled = false;
            }
        }
        // 解析条件：手入力α設定
        private void Input_Rd_CheckedChanged(object sender, EventArgs e)
        {
            // Only manual-input mode lets the user edit the two α values.
            if (this.Input_Rd.Checked)
            {
                this.InterR_Text.Enabled = this.CompR_Text.Enabled = true;
            }
        }
        // 解析条件：結果αを継承設定
        private void Result_Rd_CheckedChanged(object sender, EventArgs e)
        {
            // Same as Auto_Rd: inherited α needs no typed values.
            if (this.Result_Rd.Checked)
            {
                this.InterR_Text.Enabled = this.CompR_Text.Enabled = false;
            }
        }

        // 解析条件有効・無効
        private void Analysis_Cond_Enable(bool enable)
        {
            // Covers the repeat count, the reduction and the area and resolution radios; the α
            // group is not affected.
            this.Repeat_Text.Enabled = this.Red_Text.Enabled = this.ResSFine_Rd.Enabled = this.ResFine_Rd.Enabled = this.ResNorm_Rd.Enabled = this.AreaWide_Rd.Enabled = 
                this.AreaMed_Rd.Enabled = this.AreaNorm_Rd.Enabled = enable;
        }

        // 測定条件
        // ***** 測定条件変更：シングル ******
        private void Single_Rd_CheckedChanged(object sender, EventArgs e)
        {
            // In single mode the conditions are edited on this panel directly, so the dialog
            // button is off.
            this.Set_Button.Enabled = false;
            this.Analysis_Cond_Enable(true);
        }
        // ***** 測定条件変更：マルチ ******
        private void Multi_Rd_CheckedChanged(object sender, EventArgs e)
        {
            // In multi mode the panel's own condition inputs are disabled, and Set_Button gives
            // access to f_diff instead.
            this.Set_Button.Enabled = true;

            this.Analysis_Cond_Enable(false);
        }
        private void Set_Button_Click(object sender, EventArgs e)
        {
            // Opens f_diff modally, centered on its parent; the code below runs only after that
            // dialog closes. The button also carries DialogResult.OK from the designer.
            f_main.f_diff.StartPosition = FormStartPosition.CenterParent;
            f_main.f_diff.ShowDialog();

            f_set.close_cancelflg = true;                // 処理を保留
        }

        //---------------------------------

        //------- 各ユーザーコントロールの設定値 -------
        //---------------------------------
        public void UCtrl_SetAna_Update()
        {
            // The reverse of the InitControl mapping; when neither Auto_Rd nor Result_Rd is
            // checked, the value saved is 2.
            if (this.Auto_Rd.Checked) { Set_Cnt.Default.Ana_ResInit = 0; }
            else if (this.Result_Rd.Checked) { Set_Cnt.Default.Ana_ResInit = 1; }
            else { Set_Cnt.Default.Ana_ResInit = 2; }

            double val;
            // If parsing fails, the previous setting is kept; val is reused for each parse below.
            if (TryParse.StringToValue(this.CompR_Text.Text, out val)) { Set_Cnt.Default.Ana_CompR = val; }
            if (TryParse.StringToValue(this.InterR_Text.Text, out val)) { Set_Cnt.Default.Ana_InterR = val; }

            if (this.Single_Rd.Checked)
            {
                Set_Cnt.Default.Ana_Single = true;
            }
            else
            {
                Set_Cnt.Default.Ana_Single = false;
            }
            // Pushes the single/multi choice to the main form's State display.
            f_main.State.SetLblSingle(Set_Cnt.Default.Ana_Single);

            // With no radio checked, the else branches store 2.
            if (this.AreaNorm_Rd.Checked) { Set_Cnt.Default.Ana_Area = 0; }
            else if (this.AreaMed_Rd.Checked) { Set_Cnt.Default.Ana_Area = 1; }
            else { Set_Cnt.Default.Ana_Area = 2; }

            if (this.ResNorm_Rd.Checked) { Set_Cnt.Default.Ana_Resolution = 0; }
            else if (this.ResFine_Rd.Checked) { Set_Cnt.Default.Ana_Resolution = 1; }
            else { Set_Cnt.Default.Ana_Resolution = 2; }

            // Rounds the same way as Repeat_Text_Leave; State.InitControl runs only when the count
            // parsed.
            if (TryParse.StringToValue(this.Repeat_Text.Text, out val))
            {
                Set_Cnt.Default.Ana_Repeat = (int)Math.Round(val, 0, MidpointRounding.AwayFromZero);
                f_main.State.InitControl();
            }
            if (TryParse.StringToValue(this.Red_Text.Text, out val))
            {
                // Rounded to four places so the stored value equals what Red_Text shows.
                val = Math.Round(val, 4, MidpointRounding.AwayFromZero);
                Set_Cnt.Default.Ana_Reduction = val;
            }

            // コントロール設置および測定条件・計算条件(2022/04/29)
            f_main.Settings.Analysis_Control();

            // Saved last, after Analysis_Control, so every value written above is persisted
            // together.
            Set_Cnt.Default.Save();
        }
        //---------------------------------
    }
}
