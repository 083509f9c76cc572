/*
 * Builds a settings panel that shows the stored measurement and analysis settings and writes each
 * user change straight back to Set_Cnt.Default, calling Save after it. The constructor sets the
 * thread culture and builds the controls. InitControl then copies the stored values into them with
 * the change handlers detached, so filling the controls stores nothing. After that, check-box and
 * combo handlers save when their value changes (subject to the measurement mode for the output
 * boxes), while the text boxes and the clamp-value combo are parsed, range-checked and saved on
 * Leave; SettingsUnloadControl runs the same setters so an edit still in progress is saved. The
 * clamp-value combo lists two resource items plus up to four earlier values kept in a four-slot
 * ring in the settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using CommonTools;
using RM2612Analysis;
using Measurement;
using IfDefine;
using xf074Appli.Properties;


namespace xf074Appli
{
    /// <summary>
    /// A UserControl whose public members let the hosting form read it and refresh it; the values
    /// it edits live in Set_Cnt.Default rather than in fields of this class.
    /// </summary>
    public class User_Settings : UserControl
    {
        #region "宣言・コンストラクタ宣言部"
        /* 抵抗値レンジ設定 */
        private GroupBox Range_Group;
        /// <summary>
        /// In spec mode 0 its Checked state mirrors Set_Cnt.Default.Meas_ARange, and while it is
        /// checked Combo_Range is disabled; in any other spec mode it is unchecked and disabled.
        /// </summary>
        public CheckBox Auto_Check;                     /* オートレンジ選択チェックボックス */
        /// <summary>
        /// A drop-down list of eight resource-loaded ranges whose SelectedIndex is stored as
        /// Set_Cnt.Default.Meas_Range; InitControl relabels the item at Define.RANGE_100K according
        /// to the spec mode read from the XML file.
        /// </summary>
        public ComboBox Combo_Range;                    /* R2636のレンジ選択コンボボックス */
        private Label Refval_Lbl;
        /* 測定モード */
        private GroupBox Mode_Group;
        private Label SetMode_Lbl;
        /* 解析処理設定 */
        private GroupBox Ana_Group;
        public Label Comp_Lbl;
        /// <summary>
        /// Its text is parsed, rounded and stored as Ana_Materal when focus leaves it or when
        /// SettingsUnloadControl runs.
        /// </summary>
        public TextBox Comp_Text;                       /* 化合物膜厚の設定 */
        private Label Curr_Lbl;
        private TextBox Curr_Text;                      /* コレクタ膜厚の設定 */
        private Label Vol_Lbl;
        /// <summary>
        /// An editable combo: the first two items come from the resources, the items after them are
        /// rebuilt from the stored clamp-value history, and typed text is parsed when focus leaves
        /// it.
        /// </summary>
        private ComboBox Vol_Combo;
        private Label Comm_Lbl;
        /// <summary>
        /// Its text is stored in Set_Cnt.Default.File_ResultComm on Leave; comma and semicolon key
        /// presses are discarded.
        /// </summary>
        public TextBox Comm_Text;                       /* 解析結果のコメント */
        /* 解析条件表示 */
        private GroupBox Anaset_Group;
        private Label Area_Lbl;
        private Label SetArea_Lbl;
        private Label Resolution_Lbl;
        private Label SetRes_Lbl;
        private Label Repeat_Lbl;
        private Label SetRepeat_Lbl;
        private Label Red_Lbl;
        private Label SetRed_Lbl;
        private Label ResInit_Lbl;
        private Label SetResInit_Lbl;
        /* ファイル出力設定 */
        private GroupBox File_Group;
        /// <summary>
        /// Its state is stored in File_MeasAll in NORMAL mode and in File_MeasAna in CALC mode; in
        /// POT mode it is forced off and disabled.
        /// </summary>
        public CheckBox Meas_Check;                     /* 測定ファイル出力無しチェックボックス */
        /// <summary>
        /// Its state is stored in File_BasicAll only in NORMAL mode; POT mode forces it on with
        /// AutoCheck off, and CALC mode forces it off and disables it.
        /// </summary>
        public CheckBox Basic_Check;                    /* 解析結果ファイル出力無しチェックボックス */
        private Label Meas_Lbl;
        private TextBox Meas_Text;
        private Button MeasBrowse_Button;
        private Label Basic_Lbl;
        private TextBox Basic_Text;
        private Button BasicBrowse_Button;
        /// <summary>
        /// Shared tooltip component; several methods rewrite the tooltips of the same controls, so
        /// the last SetToolTip call for a control is the one shown.
        /// </summary>
        private ToolTip toolTip_Settings;
        /* リソース */
        private System.ComponentModel.IContainer components;


        /*  モジュール名：フォーム画面生成
         *       機能説明：フォーム生成起動
         *           備考：n/a
         */
        public User_Settings()
        {
            /* カルチャ初期化 */
            CultureInfo ci = CultureInfo.GetCultureInfo(Properties.Settings.Default.Language);
            // The culture must be set before InitializeComponent, because
            // ComponentResourceManager.ApplyResources and the Resources strings take their
            // localized values from the current UI culture.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = ci;

            /* コントロールの初期化 */
            InitializeComponent();
            // InitControl runs before SetPopup_settings, so the path tooltips that InitControl
            // puts on Meas_Text and Basic_Text are replaced by the resource tooltips; a later call
            // to InitControl puts the paths back.
            InitControl();
            SetPopup_settings();
            // Fonts are set last, so they override the fonts that InitializeComponent applied from
            // the resources.
            SetFont_settings();
        }
        #endregion


        #region "各ツールイベント"
        /*  モジュール名：設定コントロール初期化
         *       機能説明：xml設定に基づいて設定コントロールを初期化する
         *           備考：n/a
         */
        public void InitControl()
        {
            // Can be called again after construction to reload the controls. Each handler that
            // writes settings is detached first and reattached at the end, because the assignments
            // to Checked, SelectedIndex and Text below would otherwise fire it and save values
            // while the controls are only being filled. Detaching before adding also keeps the
            // designer's subscription from being doubled.
            XmlFile xml = new XmlFile();


            /* オートレンジの設定とチェック状態の取得 */
            Auto_Check.CheckedChanged  -= new EventHandler(Auto_Check_CheckedChanged);

            /* レンジ設定の初期化 */
            Combo_Range.SelectedIndexChanged    -= new EventHandler(Combo_Range_SelectedIndexChanged);

            /* アナリシス用の設定初期化／
               ボルテージのクランプ値選択コンボの初期化 */
            Vol_Combo.SelectedIndexChanged      -= new EventHandler(Vol_Combo_SelectedIndexChanged);

            /* 解析ファイル出力のチェックボックス設定 */
            Meas_Check.CheckedChanged           -= new EventHandler(Meas_Check_CheckedChanged);
            Basic_Check.CheckedChanged          -= new EventHandler(Basic_Check_CheckedChanged);


            /* xmlファイルから設定を汲み取る */
            xml.Read_back();


            /* オートレンジの設定とチェック状態の取得 */
            if (xml.back.Spec_mode == 0)
            {
                // Spec mode 0 is the normal case: the auto-range box is usable and restored from
                // Meas_ARange, and the range combo is disabled while auto range is on.
                Auto_Check.Enabled = true;                                          /* チェックボックスを有効にする */
                Auto_Check.Checked = Set_Cnt.Default.Meas_ARange;

                // The label at Define.RANGE_100K is written back here because an earlier call in
                // the other spec mode may have replaced it.
                Combo_Range.Items[Define.RANGE_100K] = "100kΩ(100μA)";              /* 100kΩのレンジがあるので戻す */
                if (Auto_Check.Checked == true)                                     /* チェック有の場合 */
                {
                    Combo_Range.Enabled = false;                                    /* レンジ選択は操作不能にする */
                }
                else                                                                /* チェック無の場合 */
                {
                    Combo_Range.Enabled = true;                                     /* レンジ選択は操作可能にする */
                }
                // The saved index is restored after Enabled is set. With the handler detached this
                // neither saves nor refreshes the warning label, which is why DispRefval is called
                // explicitly below.
                Combo_Range.SelectedIndex = Set_Cnt.Default.Meas_Range;
            }
            else
            {
                // In any other spec mode the range is fixed to Define.RANGE_100K with both
                // controls disabled; the index is set while its handler is detached, so Meas_Range
                // in the settings keeps its stored value.
                Auto_Check.Enabled = false;                                         /* チェックボックスを無効にする */
                Auto_Check.Checked = false;

                Combo_Range.Items[Define.RANGE_100K] = "100μA/5V";                  /* 100kΩのレンジが無いので変える */
                Combo_Range.Enabled = false;                                        /* 特殊仕様時はレンジを変更不能にする */
                Combo_Range.SelectedIndex = Define.RANGE_100K;
            }

            /* 参照値注意メッセージを表示させる */
            DispRefval();


            /* モード状態変更によるコントロールの初期化 */
            Mode_Control();


            /* 電極形状の現在設定値を表示 */
            Comp_Text.Text = Set_Cnt.Default.Ana_Materal.ValueToString("G");
            // Both thicknesses are shown in the same G format that SetCompText and SetCurrText
            // compare against, so an untouched box counts as unchanged on Leave.
            Curr_Text.Text = Set_Cnt.Default.Ana_Current.ValueToString("G");


            /* ボルテージのクランプ値選択コンボの初期化 */
            AnyVol_ComboAdd();                                                      /* 特定クランプ値の登録（vol_comboはクランプ値選択コンボ） */
            // The history must be loaded before the current value is added. Vol_ComboAdd adds a
            // value and writes it into a history slot only when no listed item formats the same,
            // so a current value that is already in the history is shown without using another
            // slot.
            Vol_ComboAdd(Set_Cnt.Default.Ana_Volume);                               /* 現在のクランプ値の登録（vol_comboはクランプ値選択コンボ） */


            /* 解析結果処理設定の現在設定値を表示 */
            Analysis_Control();


            /* ファイル出力設定の現在設定値を表示 */
            Comm_Text.Text = Set_Cnt.Default.File_ResultComm;
            // The output paths are shown as stored; they are checked only when edited or when
            // SettingsUnloadControl runs.
            Meas_Text.Text = Set_Cnt.Default.File_Path;
            Basic_Text.Text = Set_Cnt.Default.File_Basicpath;
            // Each path box's tooltip shows its full path text.
            toolTip_Settings.SetToolTip(Meas_Text, Meas_Text.Text);
            toolTip_Settings.SetToolTip(Basic_Text, Basic_Text.Text);
            /* チェックボックスによるファイル出力設定 */
            FileOutput_Controls();


            /* イベントハンドラの再登録 */
            Auto_Check.CheckedChanged           += new EventHandler(Auto_Check_CheckedChanged);

            // Handlers are reattached only after every control holds its stored value, so the next
            // change the user makes is the first one saved.
            Combo_Range.SelectedIndexChanged    += new EventHandler(Combo_Range_SelectedIndexChanged);

            Vol_Combo.SelectedIndexChanged      += new EventHandler(Vol_Combo_SelectedIndexChanged);

            Meas_Check.CheckedChanged           += new EventHandler(Meas_Check_CheckedChanged);
            Basic_Check.CheckedChanged          += new EventHandler(Basic_Check_CheckedChanged);
        }


        /*  モジュール名：ポップアップメニュー
         *       機能説明：ポップアップメニュー情報の定義
         *           備考：n/a
         */
        private void SetPopup_settings()
        {
            // Static tooltips from the resources. Mode_Control and Analysis_Control set the
            // tooltips of SetMode_Lbl, SetArea_Lbl, SetRes_Lbl and SetResInit_Lbl, because those
            // depend on the current setting.
            toolTip_Settings.SetToolTip(Range_Group, Resources.TTMM_range);

            toolTip_Settings.SetToolTip(Auto_Check, Resources.TTMM_Rauto);
            toolTip_Settings.SetToolTip(Combo_Range, Resources.TTMM_Rhold);
            toolTip_Settings.SetToolTip(Refval_Lbl, Resources.TTMM_Refval);

            toolTip_Settings.SetToolTip(Mode_Group, Resources.TTMM_mode);

            toolTip_Settings.SetToolTip(Ana_Group, Resources.TTMC_elec);
            toolTip_Settings.SetToolTip(Comp_Lbl, Resources.TTME_compthick);
            toolTip_Settings.SetToolTip(Comp_Text, Resources.TTME_compthick);
            toolTip_Settings.SetToolTip(Curr_Lbl, Resources.TTME_collthick);
            toolTip_Settings.SetToolTip(Curr_Text, Resources.TTME_collthick);
            toolTip_Settings.SetToolTip(Vol_Lbl, Resources.TTME_coll);
            toolTip_Settings.SetToolTip(Vol_Combo, Resources.TTME_coll);
            toolTip_Settings.SetToolTip(Comm_Lbl, Resources.TTME_comm);
            toolTip_Settings.SetToolTip(Comm_Text, Resources.TTME_comm);

            toolTip_Settings.SetToolTip(Anaset_Group, Resources.TTMC_calc);
            toolTip_Settings.SetToolTip(Area_Lbl, Resources.TTMC_area);
            toolTip_Settings.SetToolTip(Resolution_Lbl, Resources.TTMC_size);
            toolTip_Settings.SetToolTip(Repeat_Lbl, Resources.TTMC_repeat);
            toolTip_Settings.SetToolTip(SetRepeat_Lbl, Resources.TTMC_repeat);
            toolTip_Settings.SetToolTip(Red_Lbl, Resources.TTMC_red);
            toolTip_Settings.SetToolTip(SetRed_Lbl, Resources.TTMC_red);
            toolTip_Settings.SetToolTip(ResInit_Lbl, Resources.TTMC_init);

            toolTip_Settings.SetToolTip(File_Group, Resources.TTMF_file);
            toolTip_Settings.SetToolTip(Meas_Check, Resources.TTMF_calc);
            toolTip_Settings.SetToolTip(Basic_Check, Resources.TTMF_pot);

            /* ファイル出力パス */
            toolTip_Settings.SetToolTip(Meas_Lbl, Resources.TTMF_Cpath);
            toolTip_Settings.SetToolTip(Meas_Text, Resources.TTMF_Cpath);
            toolTip_Settings.SetToolTip(MeasBrowse_Button, Resources.TTMF_ref);

            toolTip_Settings.SetToolTip(Basic_Lbl, Resources.TTMF_Ppath);
            toolTip_Settings.SetToolTip(Basic_Text, Resources.TTMF_Ppath);
            toolTip_Settings.SetToolTip(BasicBrowse_Button, Resources.TTMF_ref);
        }


        /*  モジュール名：フォント設定
         *       機能説明：各コントロールのフォントを言語に合わせて設定する
         *           備考：n/a
         */
        private void SetFont_settings()
        {
            // Most controls use the size-10 font for the current language, the range warning label
            // a size-14 font, and the analysis-condition labels and browse buttons a size-9 font;
            // each font object comes from CommonTools.Tools.IsFontLanguage.
            Font font = CommonTools.Tools.IsFontLanguage(FontSizeType.SIZE10, false);
            Refval_Lbl.Font = CommonTools.Tools.IsFontLanguage(FontSizeType.SIZE14, false);

            Range_Group.Font = Auto_Check.Font = font;

            Ana_Group.Font = Comp_Lbl.Font = Curr_Lbl.Font = Vol_Lbl.Font = Comm_Lbl.Font = font;
            Vol_Combo.Font = Comm_Text.Font = Curr_Text.Font = Comp_Text.Font = font;
            Vol_Combo.SelectionLength = 0;                                  /* オート選択を解除する */

            File_Group.Font = Meas_Check.Font = Basic_Check.Font = Meas_Lbl.Font = Basic_Lbl.Font = font;
            // For en-US the two path boxes get a fixed Segoe UI 10 font in place of the shared
            // one.
            if (Properties.Settings.Default.Language == "en-US")            /* 英語用 */
            {
                Basic_Text.Font = Meas_Text.Font = new Font("Segoe UI", 10f); /* 個別設定 */
            }
            else
            {
                Basic_Text.Font = Meas_Text.Font = font;
            }

            Combo_Range.Font = font;

            // The font variable is reused: from here on it holds the size-9 font.
            font = CommonTools.Tools.IsFontLanguage(FontSizeType.SIZE9, false);
            Mode_Group.Font = SetMode_Lbl.Font = font;

            Anaset_Group.Font = Area_Lbl.Font = SetArea_Lbl.Font = Resolution_Lbl.Font = SetRes_Lbl.Font = Repeat_Lbl.Font = Red_Lbl.Font = ResInit_Lbl.Font = SetResInit_Lbl.Font = font;

            MeasBrowse_Button.Font = BasicBrowse_Button.Font = font;
        }


        /*  モジュール名：測定モード設定
         *       機能説明：測定モードの表示とツールチップを設定する
         *           備考：
         */
        public void Mode_Control()
        {
            // Shows the stored measurement mode as text and sets the label's tooltip to match; a
            // Meas_Mode value outside the three cases leaves both as they were.
            // FileOutput_Controls and the output check-box handlers switch on the same setting.
            switch (Set_Cnt.Default.Meas_Mode)                              /* 測定モードの設定状態 */
            {
                case (int)ModeType.NORMAL:                                  /* 標準の測定状態 */
                    SetMode_Lbl.Text = Resources.StrModeNorm;
                    toolTip_Settings.SetToolTip(SetMode_Lbl, Resources.TTMM_Mnorm);
                    break;
                case (int)ModeType.POT:                                     /* ポテンシャル測定 */
                    SetMode_Lbl.Text = Resources.StrModePot;
                    toolTip_Settings.SetToolTip(SetMode_Lbl, Resources.TTMM_Mpot);
                    break;
                case (int)ModeType.CALC:                                    /* 特定抵抗を解析 */
                    SetMode_Lbl.Text = Resources.StrModeCalc;
                    toolTip_Settings.SetToolTip(SetMode_Lbl, Resources.TTMM_Mcalc);
                    break;
            }
        }


        /*  モジュール名：解析結果設定
         *       機能説明：表示項目を変更する
         *           備考：
         */
        public void Analysis_Control()
        {
            // Ana_Area is used directly as an index into Define.AREA, so it must lie within that
            // array; the switch only chooses the tooltip and leaves it unchanged for a value it
            // does not list.
            SetArea_Lbl.Text = Define.AREA[Set_Cnt.Default.Ana_Area];
            switch (Set_Cnt.Default.Ana_Area)
            {
                case (int)AreaType.NORMAL:
                    toolTip_Settings.SetToolTip(SetArea_Lbl, Resources.TTMC_Anorm);
                    break;
                case (int)AreaType.MEDIUM:
                    toolTip_Settings.SetToolTip(SetArea_Lbl, Resources.TTMC_Amed);
                    break;
                case (int)AreaType.WIDE:
                    toolTip_Settings.SetToolTip(SetArea_Lbl, Resources.TTMC_Awide);
                    break;
            }

            // Same pattern for the resolution: Ana_Resolution indexes Define.RESOLUTION and
            // selects the tooltip.
            SetRes_Lbl.Text = Define.RESOLUTION[Set_Cnt.Default.Ana_Resolution];
            switch (Set_Cnt.Default.Ana_Resolution)
            {
                case (int)ResoType.NORMAL:
                    toolTip_Settings.SetToolTip(SetRes_Lbl, Resources.TTMC_Snorm);
                    break;
                case (int)ResoType.FINE:
                    toolTip_Settings.SetToolTip(SetRes_Lbl, Resources.TTMC_Sfine);
                    break;
                case (int)ResoType.SUPER:
                    toolTip_Settings.SetToolTip(SetRes_Lbl, Resources.TTMC_Ssuper);
                    break;
            }

            // Repeat count and reduction are shown as text only; their labels keep the static
            // tooltips from SetPopup_settings.
            SetRepeat_Lbl.Text = Set_Cnt.Default.Ana_Repeat.ToString();
            SetRed_Lbl.Text = Set_Cnt.Default.Ana_Reduction.ValueToString("F4");

            // The iteration-start setting is shown as one of three texts with a matching tooltip;
            // an unlisted value leaves the label unchanged.
            switch (Set_Cnt.Default.Ana_ResInit)
            {
                case (int)InitType.AUTO:
                    SetResInit_Lbl.Text = Resources.StrItrAuto;
                    toolTip_Settings.SetToolTip(SetResInit_Lbl, Resources.TTMC_Iauto);
                    break;
                case (int)InitType.RESULT:
                    SetResInit_Lbl.Text = Resources.StrItrPrev;
                    toolTip_Settings.SetToolTip(SetResInit_Lbl, Resources.TTMC_Iresult);
                    break;
                case (int)InitType.INPUT:
                    SetResInit_Lbl.Text = Resources.StrItrInput;
                    toolTip_Settings.SetToolTip(SetResInit_Lbl, Resources.TTMC_Iinput);
                    break;
            }
        }
        #endregion


        #region "コントロールイベント"
        /*  モジュール名：オートレンジチェック
         *       機能説明：Auto_Check.CheckedChangedイベントを使用
         *           備考：設定保存
         */
        private void Auto_Check_CheckedChanged(object sender, EventArgs e)
        {
            // Saves every toggle immediately. Checking auto range disables manual range selection
            // and unchecking enables it again, so the combo is usable only while auto range is
            // off.
            if (Auto_Check.Checked == true)                                     /* チェック有り */
            {
                Combo_Range.Enabled = false;                                    /* 範囲選択不能とする */
            }
            else                                                                /* チェック無し */
            {
                Combo_Range.Enabled = true;                                     /* 範囲選択可能とする */
            }

            Set_Cnt.Default.Meas_ARange = Auto_Check.Checked;                   /* 設定保存 */
            Set_Cnt.Default.Save();
        }

        /*  モジュール名：参照値注意／
         *       機能説明：測定参照値を注意表示させるON/OFF
         *           備考：
         */
        private void DispRefval()
        {
            // Shows the red warning label only for a range index above Define.RANGE_HIGH; an index
            // equal to RANGE_HIGH still hides it.
            if (Combo_Range.SelectedIndex > Define.RANGE_HIGH)                          /* 選択が高インピーダンスよりも大きい時 */
            {
                Refval_Lbl.Visible = true;                                          /* 参照値注意表示 */
            }
            else
            {
                Refval_Lbl.Visible = false;                                         /* 参照値注意非表示 */
            }
        }

        /*  モジュール名：レンジ選択
         *       機能説明：Combo_Range.SelectedIndexChangedイベントを使用
         *           備考：設定保存
         */
        private void Combo_Range_SelectedIndexChanged(object sender, EventArgs e)
        {
            /* 参照値注意メッセージを表示させる */
            DispRefval();


            // The warning is refreshed before the index is saved as Meas_Range. Both steps run for
            // every selection change while the handler is attached, including one made by
            // UCtrl_DispRangeChanged.
            Set_Cnt.Default.Meas_Range = Combo_Range.SelectedIndex;             /* 設定変更 */
            Set_Cnt.Default.Save();
        }

        /*  モジュール名：参照値表示
         *       機能説明：親フォームから参照値表示
         *           備考：
         */
        public void UCtrl_DispRefval()
        {
            /* UIスレッドで参照値注意表示を更新する */
            Combo_Range.Invoke((MethodInvoker)(() =>
            {
                // Control.Invoke runs the delegate on the thread that owns Combo_Range and blocks
                // the caller until it finishes, so this can be called from another thread; it
                // needs the control's handle to exist.
                DispRefval();
            }));
        }

        /*  モジュール名：レンジ変更
         *       機能説明：親フォームからレンジ変更
         *           備考：
         */
        public void UCtrl_DispRangeChanged()
        {
            /* UIスレッドでレンジ選択を更新する */
            Combo_Range.Invoke((MethodInvoker)(() =>
            {
                // If the stored index differs from the shown one, this fires
                // Combo_Range_SelectedIndexChanged, which refreshes the warning and saves the same
                // value again; if they are equal, no event fires and the warning is not refreshed.
                Combo_Range.SelectedIndex = Set_Cnt.Default.Meas_Range;         /* 保存されたレンジに設定 */
            }));
        }




        /*  モジュール名：化合物膜厚の入力制限
         *       機能説明：Comp_Text.KeyPressイベントを使用
         *           備考：キー入力後のデータチェック
         */
        private void Comp_Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            /* キー操作確認 */
            Tools.EnableKey(e);
        }


        /*  モジュール名：コレクタ膜厚の入力制限
         *       機能説明：Curr_Text.KeyPressイベントを使用
         *           備考：キー入力後のデータチェック
         */
        private void Curr_Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            /* キー操作確認 */
            Tools.EnableKey(e);
        }


        /*  モジュール名：クランプ値選択の入力制限
         *       機能説明：Vol_Combo.KeyPressイベントを使用
         *           備考：キー入力後のデータチェック
         */
        private void Vol_Combo_KeyPress(object sender, KeyPressEventArgs e)
        {
            /* キー操作確認 */
            Tools.EnableKey(e);
        }


        /*  モジュール名：化合物膜厚のコントロールからのデータ処理
         *       機能説明：化合物膜厚設定
         *           備考：Comp_Textから読込
         */
        private void SetCompText()
        {
            // Nothing happens while the text still equals the stored value in G format, so leaving
            // an untouched box does not save. Otherwise the text goes through Tools.SetRangeAdj
            // with the MIN_COMP_THIC and MAX_COMP_THIC limits from Define.
            if (Comp_Text.Text != Set_Cnt.Default.Ana_Materal.ValueToString("G"))
            {
                double? conv_data;

                /* 化合物膜厚の切り替えに関する処理 */
                conv_data = Tools.SetRangeAdj(Comp_Text.Text, Define.MIN_COMP_THIC, Define.MAX_COMP_THIC);
                // A null result puts the stored value back in the box and leaves the setting
                // unchanged.
                if (conv_data == null)                                          /* 設定域外アクセスか、入力エラー */
                {
                    Comp_Text.Text = Set_Cnt.Default.Ana_Materal.ValueToString("G");
                    return;
                }

                int adjust;
                // Fewer decimals are kept as the value grows: four below 10, three below 100, two
                // below 1000, one otherwise. For example, 12.34567 keeps three and becomes 12.346,
                // and 0.123456 keeps four and becomes 0.1235.
                if (conv_data < 10d)
                {
                    adjust = 4;
                }
                else if (conv_data < 100d)
                {
                    adjust = 3;
                }
                else if (conv_data < 1000d)
                {
                    adjust = 2;
                }
                else
                {
                    adjust = 1;
                }
                // AwayFromZero rounds a midpoint up in magnitude, not to the even digit that
                // Math.Round uses by default.
                conv_data = Math.Round(conv_data.Value, adjust, MidpointRounding.AwayFromZero);

                Comp_Text.Text = conv_data.Value.ValueToString("G");

                // The box is rewritten with the rounded value before saving, so what the user sees
                // matches what is stored.
                Set_Cnt.Default.Ana_Materal = conv_data.Value;
                Set_Cnt.Default.Save();
            }
        }


        /*  モジュール名：化合物膜厚のコントロールからのデータ処理
         *       機能説明：Comp_Text.Leaveイベントを使用
         *           備考：フォーカスが離れた時に書き込む
         */
        private void Comp_Text_Leave(object sender, EventArgs e)
        {
            SetCompText();
        }


        /*  モジュール名：コレクタ膜厚のコントロールからのデータ処理
         *       機能説明：コレクタ膜厚設定
         *           備考：Curr_Textから読込
         */
        private void SetCurrText()
        {
            // Works like SetCompText, using the MIN_CURR_THIC and MAX_CURR_THIC limits and
            // Ana_Current: the same skip on unchanged text, the same restore on a null result and
            // the same rounding by magnitude.
            if (Curr_Text.Text != Set_Cnt.Default.Ana_Current.ValueToString("G"))
            {
                double? conv_data;

                /* コレクタ膜厚の切り替えに関する処理 */
                conv_data = Tools.SetRangeAdj(Curr_Text.Text, Define.MIN_CURR_THIC, Define.MAX_CURR_THIC);
                if (conv_data == null)                                          /* 設定域外アクセスか、入力エラー */
                {
                    Curr_Text.Text = Set_Cnt.Default.Ana_Current.ValueToString("G");
                    return;
                }

                int adjust;
                if (conv_data < 10d)
                {
                    adjust = 4;
                }
                else if (conv_data < 100d)
                {
                    adjust = 3;
                }
                else if (conv_data < 1000d)
                {
                    adjust = 2;
                }
                else
                {
                    adjust = 1;
                }
                // For example, 250.123456 is below 1000, keeps two decimals and is saved as
                // 250.12.
                conv_data = Math.Round(conv_data.Value, adjust, MidpointRounding.AwayFromZero);

                Curr_Text.Text = conv_data.Value.ValueToString("G");

                Set_Cnt.Default.Ana_Current = conv_data.Value;
                Set_Cnt.Default.Save();
            }
        }

        /*  モジュール名：コレクタ膜厚のコントロールからのデータ処理
         *       機能説明：Curr_Text.Leaveイベントを使用
         *           備考：フォーカスが離れた時に書き込む
         */
        private void Curr_Text_Leave(object sender, EventArgs e)
        {
            SetCurrText();
        }


        /*  モジュール名：クランプ値コンボボックス処理（クランプ値選択コンボの初期化の関数）
         *       機能説明：クランプ値切り替え
         *           備考：ボルテージのクランプ値切り替え
         */
        private void Vol_Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires when an item is picked; the item string is parsed back to a number and stored
            // as Ana_Volume. Typed text is handled separately by SetVolText on Leave.
            TryParse.StringToValue((string)Vol_Combo.SelectedItem, out double value);


            Set_Cnt.Default.Ana_Volume = value;                                 /* 設定値を選択クランプ値にしておく */
            Set_Cnt.Default.Save();
        }


        /*  モジュール名：クランプ値コンボボックス処理
         *       機能説明：クランプ値チェック
         *           備考：クランプ値選択の入力チェック
         */
        private bool CheckVol_Combo(double value)
        {
            int i;

            // Returns true when the value is not yet listed and false when it is. The value and
            // each parsed item are formatted with the same 0.0000E+00 pattern and compared as
            // strings, so two numbers that differ only beyond that precision count as the same
            // item.
            string str = value.ValueToString("0.0000E+00");

            for (i = 0; i < Vol_Combo.Items.Count; i++)                     /* 指定値と入力されている値をチェック */
            {
                TryParse.StringToValue((string)Vol_Combo.Items[i], out double conv_data);
                if (str == conv_data.ValueToString("0.0000E+00"))           /* 値が一致したのでデータ取得 */
                {
                    break;
                }
            }

            // The loop ends with i equal to Items.Count only when no item matched.
            if (i != Vol_Combo.Items.Count)                                 /* If(0 <= 配列値 <= item最大値) 入力が等しい */
            {
                return false;
            }
            return true;                                                    /* If(配列値 >=  item最大値)     一致なし */
        }


        /*  モジュール名：クランプ値コンボボックス処理（クランプ値選択コンボの初期化の関数）
         *       機能説明：特定のクランプ値（任意0～3）をアイテムに設定
         *           備考：
         */
        private void AnyVol_ComboAdd()
        {
            int i;
            // The four stored values are read in ring order starting at Ana_Vol_WNo. That is the
            // slot Vol_ComboAdd writes next, which holds the oldest entry once the ring is full,
            // so the values are appended oldest first. Example: with WNo 2 the slots are read in
            // the order 2, 3, 0, 1.
            double[] AnyVol = new double[] { Set_Cnt.Default.Ana_Vol_Any1, Set_Cnt.Default.Ana_Vol_Any2, Set_Cnt.Default.Ana_Vol_Any3, Set_Cnt.Default.Ana_Vol_Any4 };
            int slot = Set_Cnt.Default.Ana_Vol_WNo;


            // Every item after the first two is removed, so the two resource items stay and a
            // history listed by an earlier call is rebuilt, not appended a second time.
            if (Vol_Combo.Items.Count > 2)                                  /* If(Item > 2) 特定クランプ値全消去 */
            {
                // The loop runs Count - 2 times and always removes index 2. With six items, j
                // takes 4, 3, 2, 1 and four items go, leaving two.
                for (int j = Vol_Combo.Items.Count - 2; j != 0; j--)        /* Item 一括削除 */
                {
                    Vol_Combo.Items.RemoveAt(2);
                }
            }


            /* 保存済みクランプ値をアイテムに登録 */
            for (i = 0; i < 4; i++)                                         /* 特定クランプ値を最後の4箇所に登録 */
            {
                // A stored 0 marks an empty slot and is skipped. A value that is already listed,
                // such as one matching a resource item, is skipped too, so no duplicate item is
                // added.
                if (AnyVol[slot] != 0)                                      /* If(任意クランプ値) exist】クランプ値の０は、無いとする */
                {
                    if (CheckVol_Combo(AnyVol[slot]) == true)               /* If(未登録) クランプ値チェック */
                    {
                        Vol_Combo.Items.Add(AnyVol[slot].ValueToString("0.0000E+00")); /* 最後に読込値登録 */
                    }
                }
                // The slot index wraps from 3 back to 0, so each of the four slots is visited
                // once.
                if (slot < 3)                                               /* FiFo形 */
                {
                    slot++;
                }
                else
                {
                    slot = 0;
                }
            }
        }


        /*  モジュール名：クランプ値コンボボックス処理（クランプ値選択コンボの初期化の関数）
         *       機能説明：クランプ値をアイテムに設定
         *           備考：
         */
        private void Vol_ComboAdd(double value)
        {
            /* 指定値を表示する */
            Vol_Combo.Text = value.ValueToString("0.0000E+00");         /* 中途半端値を文字列にして選択アイテムへ指定 */

            // The value is always shown as the combo text, but it is added to the list and
            // recorded in the history only when no item formats the same.
            if (CheckVol_Combo(value) == true)                          /* If(新規) 指定値と入力されている値をチェック */
            {
                // Adds the text just formatted, so the new item has the format that CheckVol_Combo
                // compares against.
                Vol_Combo.Items.Add(Vol_Combo.Text);                    /* 表示アイテムに中途半端の値を追加 */

                /* 最新クランプ値の保存 */
                switch (Set_Cnt.Default.Ana_Vol_WNo)
                {
                    // The new value overwrites slot Ana_Vol_WNo and the write index moves on
                    // through 0, 1, 2, 3 and back to 0, so the oldest of the four entries is
                    // replaced. Nothing is saved here; these settings are stored by the next Save
                    // call.
                    case 0:
                        Set_Cnt.Default.Ana_Vol_Any1 = value;
                        Set_Cnt.Default.Ana_Vol_WNo = 1;
                        break;
                    case 1:
                        Set_Cnt.Default.Ana_Vol_Any2 = value;
                        Set_Cnt.Default.Ana_Vol_WNo = 2;
                        break;
                    case 2:
                        Set_Cnt.Default.Ana_Vol_Any3 = value;
                        Set_Cnt.Default.Ana_Vol_WNo = 3;
                        break;
                    case 3:
                        Set_Cnt.Default.Ana_Vol_Any4 = value;
                        Set_Cnt.Default.Ana_Vol_WNo = 0;
                        break;
                }
            }
        }


        /*  モジュール名：クランプ値コンボボックスのコントロールからのデータ処理
         *       機能説明：クランプ値設定
         *           備考：Vol_Comboから読込
         */
        private void SetVolText()
        {
            // The combo text is compared with the stored value in the 0.0000E+00 format used for
            // the items, so a combo that still shows the stored value is skipped. Other text goes
            // through Tools.SetRangeAdj with the MIN_VOL_RES and MAX_VOL_RES limits from Define,
            // and a null result puts the stored value back.
            if (Vol_Combo.Text != Set_Cnt.Default.Ana_Volume.ValueToString("0.0000E+00"))
            {
                double? conv_data;

                /* クランプ値の切り替えに関する処理 */
                conv_data = Tools.SetRangeAdj(Vol_Combo.Text, Define.MIN_VOL_RES, Define.MAX_VOL_RES);
                if (conv_data == null)                                      /* 設定域外アクセスか、入力エラー */
                {
                    Vol_Combo.Text = Set_Cnt.Default.Ana_Volume.ValueToString("0.0000E+00");
                    return;
                }

                // A valid value first goes through Vol_ComboAdd, which shows it and records it in
                // the history if it is new, and only then becomes Ana_Volume; the Save that
                // follows comes after those history writes.
                Vol_ComboAdd((double)conv_data);


                Set_Cnt.Default.Ana_Volume = (double)conv_data;
                Set_Cnt.Default.Save();
            }
        }

        /*  モジュール名：クランプ値コンボボックスのコントロールからのデータ処理
         *       機能説明：Vol_Combo.Leaveイベントを使用
         *           備考：フォーカスが離れた時に書き込む
         */
        private void Vol_Combo_Leave(object sender, EventArgs e)
        {
            SetVolText();
        }


        /*  モジュール名：解析結果コメントの入力制限
         *       機能説明：Comm_Text.KeyPressイベントを使用
         *           備考：キー入力後のデータチェック
         */
        private void Comm_Text_KeyPress(object sender, KeyPressEventArgs e)
        {
            /* キー操作確認 */
            if (e.KeyChar == ',' || e.KeyChar == ';')                     /* コメントにカンマやセミコロンが入れば無効入力 */
            {
                // Marking the key press as handled discards the character, so these two characters
                // cannot be typed into the comment.
                e.Handled = true;
            }
        }


        /*  モジュール名：解析結果のコメントのコントロールからのデータ処理
         *       機能説明：解析結果のコメント設定
         *           備考：Comm_Textから読込
         */
        private void SetCommText()
        {
            /* 解析結果コメント入力 */
            if (Comm_Text.Text != Set_Cnt.Default.File_ResultComm)
            {
                // The comment is stored exactly as typed, with no trimming; an empty box stores an
                // empty comment.
                Set_Cnt.Default.File_ResultComm = Comm_Text.Text;
                Set_Cnt.Default.Save();
            }
        }


        /*  モジュール名：解析結果のコメント入力テキストのイベント処理
         *       機能説明：フォーカスが離れた時に書き込む
         *           備考：Comm_Text.Leaveイベントを使用
         */
        private void Comm_Text_Leave(object sender, EventArgs e)
        {
            SetCommText();
        }




        /*  モジュール名：チェックボックスによるファイルコントロール
         *       機能説明：各種ファイル出力のチェック／無し
         *           備考：操作モード時の出力に関する動作
         */
        public void FileOutput_Controls()
        {
            // Sets the two output check boxes from the measurement mode. In NORMAL both show their
            // stored choices and are usable. In POT the measurement box is forced off and
            // disabled, and the other is forced on and, with AutoCheck off, cannot be toggled by
            // clicking. In CALC the measurement box shows File_MeasAna and the other is forced off
            // and disabled. Any other mode value changes nothing.
            switch (Set_Cnt.Default.Meas_Mode)
            {
                case (int)ModeType.NORMAL:                                  /* 標準の測定状態 */
                    Meas_Check.Checked  = Set_Cnt.Default.File_MeasAll;     /* 操作ファイル有 */
                    Basic_Check.Checked = Set_Cnt.Default.File_BasicAll;    /* 可変容量ファイル有 */
                    Meas_Check.Enabled  = true;                             /* 操作ファイル有効 */
                    Basic_Check.Enabled = true;                             /* 可変容量ファイル有効 */
                    // AutoCheck is set back to true here and in CALC because an earlier call in
                    // POT mode may have turned it off.
                    Basic_Check.AutoCheck = true;
                    break;
                case (int)ModeType.POT:                                     /* ポテンシャル測定 */
                    Meas_Check.Checked  = false;                            /* 操作ファイル無 */
                    Basic_Check.Checked = true;                             /* 可変容量ファイル有 */
                    Meas_Check.Enabled  = false;                            /* 操作ファイル無効 */
                    Basic_Check.Enabled = true;                             /* 可変容量ファイル有効 */
                    Basic_Check.AutoCheck = false;
                    break;
                case (int)ModeType.CALC:                                    /* 特定抵抗を解析 */
                    Meas_Check.Checked  = Set_Cnt.Default.File_MeasAna;     /* 操作ファイル有 */
                    Basic_Check.Checked = false;                            /* 可変容量ファイル無 */
                    Meas_Check.Enabled  = true;                             /* 操作ファイル有効 */
                    Basic_Check.Enabled = false;                            /* 可変容量ファイル無効 */
                    Basic_Check.AutoCheck = true;
                    break;
            }
        }

        /*  モジュール名：ファイル出力入力制限
         *       機能説明：Meas_Check.CheckedChangedイベントを使用
         *           備考：設定保存
         */
        private void Meas_Check_CheckedChanged(object sender, EventArgs e)
        {
            // NORMAL and CALC keep separate stored choices, File_MeasAll and File_MeasAna, so each
            // mode shows its own setting. POT returns before Save because FileOutput_Controls
            // forces its state.
            switch (Set_Cnt.Default.Meas_Mode)
            {
                case (int)ModeType.NORMAL:                              /* 標準の測定状態 */
                    Set_Cnt.Default.File_MeasAll = Meas_Check.Checked;  /* 測定ファイル登録 */
                    break;
                case (int)ModeType.POT:                                 /* ポテンシャル測定 */
                    return;                                             /* 設定保存しない */
                case (int)ModeType.CALC:                                /* 特定抵抗から算出 */
                    Set_Cnt.Default.File_MeasAna = Meas_Check.Checked;  /* 測定ファイル登録 */
                    break;
            }
            Set_Cnt.Default.Save();
        }

        /*  モジュール名：ファイル出力入力制限
         *       機能説明：Basic_Check.CheckedChangedイベントを使用
         *           備考：設定保存
         */
        private void Basic_Check_CheckedChanged(object sender, EventArgs e)
        {
            // Only NORMAL mode stores this box, so the states forced in POT and CALC are not
            // written to the settings.
            if (Set_Cnt.Default.Meas_Mode == (int)ModeType.NORMAL)          /* 標準の測定状態 */
            {
                Set_Cnt.Default.File_BasicAll = Basic_Check.Checked;        /* 解析ファイル登録 */
                Set_Cnt.Default.Save();
            }
        }


        /*  モジュール名：測定ファイルのコントロールからのデータ処理
         *       機能説明：測定ファイル設定
         *           備考：Meas_Textから読込
         */
        private void SetMeasText()
        {
            // Runs only when the text differs from File_Path. An empty box, or a path for which
            // Tools.CheckPathEnable returns true, is replaced by meas.csv in the user's desktop
            // folder, and the resulting text is saved, so an empty path is not stored.
            if (Meas_Text.Text != Set_Cnt.Default.File_Path)
            {
                if (Meas_Text.Text == "")                                   /* もしもファイル名が無い */
                {
                    Meas_Text.Text = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\meas.csv"; /* デスクトップに保存 */
                }
                else
                {
                    if (Tools.CheckPathEnable(Meas_Text.Text) == true)      /* パスチェック「Err」 */
                    {
                        Meas_Text.Text = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\meas.csv"; /* デスクトップに保存 */
                    }
                }
                Set_Cnt.Default.File_Path = Meas_Text.Text;
                Set_Cnt.Default.Save();
            }
        }

        /*  モジュール名：測定ファイル名入力テキストのイベント処理
         *       機能説明：フォーカスが離れた時に書き込む
         *           備考：Meas_Text.Leaveイベントを使用
         */
        private void Meas_Text_Leave(object sender, EventArgs e)
        {
            /* 測定ファイル入力 */
            SetMeasText();
        }


        /*  モジュール名：可変容量ファイルのコントロールからのデータ処理
         *       機能説明：可変容量ファイル設定
         *           備考：Basic_Textから読込
         */
        private void SetBasicText()
        {
            // Same rules as SetMeasText, applied to File_Basicpath with calcdata.csv on the
            // desktop as the fallback.
            if (Basic_Text.Text != Set_Cnt.Default.File_Basicpath)
            {
                if (Basic_Text.Text == "")                                   /* もしもファイル名が無い */
                {
                    Basic_Text.Text = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\calcdata.csv"; /* デスクトップに保存 */
                }
                else
                {
                    if (Tools.CheckPathEnable(Basic_Text.Text) == true)      /* パスチェック */
                    {
                        Basic_Text.Text = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\calcdata.csv"; /* デスクトップに保存 */
                    }
                }
                Set_Cnt.Default.File_Basicpath = Basic_Text.Text;
                Set_Cnt.Default.Save();
            }
        }

        /*  モジュール名：可変容量ファイル名入力テキストのイベント処理
         *       機能説明：フォーカスが離れた時に書き込む
         *           備考：Basic_Text.Leaveイベントを使用
         */
        private void Basic_Text_Leave(object sender, EventArgs e)
        {
            /* 可変抵抗ファイル入力 */
            SetBasicText();
        }


        /*  モジュール名：測定ファイル参照ボタン
         *       機能説明：ファイルブラウザにて測定回路用ファイルを指定
         *           備考：MeasBrowse_Button.Clickイベントを使用
         */
        private void MeasBrowse_Button_Click(object sender, EventArgs e)
        {
            // The stored path is split at its last backslash to seed the dialog: for
            // C:\data\meas.csv the file name is meas.csv and the starting folder is C:\data.
            string path = Set_Cnt.Default.File_Path;
            int pos = path.LastIndexOf("\\");

            // The dialog is used only to pick a name; nothing is opened here, and with
            // CheckFileExists off the user can name a file that does not exist yet.
            OpenFileDialog ofd = new OpenFileDialog
            {
                //初期ファイル名の指定
                FileName = path.Substring(pos + 1),

                //カレントディレクトリの指定
                InitialDirectory = path.Substring(0, pos),

                //[ファイルの種類] に表示される選択肢を指定する
                Filter = "CSV Files(*.csv)|*.csv",
                FilterIndex = 1,

                //タイトルを設定する
                Title = xf074Appli.Properties.Resources.MsgFilePathSet,

                //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                RestoreDirectory = true,

                //存在しないファイルの名前が指定されたとき警告を表示する
                //デフォルトでTrueなので指定する必要はない
                //存在するファイルを指定させようにFalseにする
                CheckFileExists = false
            };

            //ダイアログを表示する
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Mono's dialog gives '/' only: the program's '\' goes before the file name (the
                // same path on Windows).
                int sep = ofd.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                ofd.FileName = ofd.FileName.Remove(sep, 1).Insert(sep, "\\");
                /* パスの確認 */
                if (Tools.CheckPathEnable(ofd.FileName) == true)                /* パスの確認(入力文字に関する不正文字のチェック) */
                {
                    // A chosen path for which Tools.CheckPathEnable returns true is not used; the
                    // desktop default is stored instead, as in SetMeasText.
                    Meas_Text.Text = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\meas.csv"; /* デスクトップに保存 */
                }
                else
                {
                    Meas_Text.Text = ofd.FileName;
                }
                // The path is saved straight away, so the next Leave of Meas_Text finds text equal
                // to File_Path and does nothing.
                Set_Cnt.Default.File_Path = Meas_Text.Text;
                Set_Cnt.Default.Save();
            }
        }


        /*  モジュール名：解析結果ファイル参照ボタン
         *       機能説明：ファイルブラウザにて解析結果用ファイルを指定
         *           備考：BasicBrowse_Button.Clickイベントを使用
         */
        private void BasicBrowse_Button_Click(object sender, EventArgs e)
        {
            // Same dialog flow as MeasBrowse_Button_Click, working on File_Basicpath, Basic_Text
            // and the calcdata.csv default.
            string path = Set_Cnt.Default.File_Basicpath;
            int pos = path.LastIndexOf("\\");

            OpenFileDialog ofd = new OpenFileDialog
            {
                //初期ファイル名の指定
                FileName = path.Substring(pos + 1),

                //カレントディレクトリの指定
                InitialDirectory = path.Substring(0, pos),

                //[ファイルの種類] に表示される選択肢を指定する
                Filter = "CSV Files(*.csv)|*.csv",
                FilterIndex = 1,

                //タイトルを設定する
                Title = xf074Appli.Properties.Resources.MsgFilePathSet,

                //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                RestoreDirectory = true,

                //存在しないファイルの名前が指定されたとき警告を表示する
                //デフォルトでTrueなので指定する必要はない
                //存在するファイルを指定させようにFalseにする
                CheckFileExists = false
            };

            //ダイアログを表示する
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Mono's dialog gives '/' only: the program's '\' goes before the file name (the
                // same path on Windows).
                int sep = ofd.FileName.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                ofd.FileName = ofd.FileName.Remove(sep, 1).Insert(sep, "\\");
                /* パスの確認 */
                if (Tools.CheckPathEnable(ofd.FileName) == true)                /* パスの確認(入力文字に関する不正文字のチェック) */
                {
                    Basic_Text.Text = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\calcdata.csv"; /* デスクトップに保存 */
                }
                else
                {
                    Basic_Text.Text = ofd.FileName;
                }
                Set_Cnt.Default.File_Basicpath = Basic_Text.Text;
                Set_Cnt.Default.Save();
            }
        }
        #endregion


        #region "設定コントロールの終了処理"
        /*  モジュール名：設定に関する終了処理
         *       機能説明：設定用テキストボックスを元に、xmlファイルを更新する
         *           備考：各TextBoxからのデータ処理ができていたかのデータ処理
         */
        public void SettingsUnloadControl()
        {
            /* 解析結果の処理設定 */
            SetCompText();

            // Together with the SetCompText call above, runs each Leave-time setter once, so an
            // edit whose Leave has not run yet is still checked and saved. Each setter skips a
            // field whose text already matches the stored value, so calling this when nothing
            // changed saves nothing.
            SetCurrText();

            SetVolText();

            SetCommText();

            /* ファイル出力設定 */
            SetMeasText();                                      /* 測定ファイルパス設定 */

            SetBasicText();                                     /* 解析ファイルパス設定 */
        }


        /*  モジュール名：リソース解放
         *       機能説明：使用中のリソースをすべてクリーンアップする
         *           備考：
         */
        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip created with it in InitializeComponent, so disposing it
            // releases the tooltip; the child controls are disposed by the base Control.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region "コンポーネント デザイナーで生成されたコード"
        /// <summary>
        /// Designer layout: creates the controls, loads their localized text and layout from the
        /// resources, and subscribes the handlers that InitControl later detaches and reattaches.
        /// Combo_Range is a DropDownList with eight resource items, so only listed ranges can be
        /// chosen. Vol_Combo keeps the default DropDown style with two resource items, so values
        /// can also be typed. AutoScaleMode is None, so the control is not rescaled for font or
        /// DPI.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(User_Settings));
            this.File_Group = new System.Windows.Forms.GroupBox();
            this.BasicBrowse_Button = new System.Windows.Forms.Button();
            this.Meas_Text = new System.Windows.Forms.TextBox();
            this.MeasBrowse_Button = new System.Windows.Forms.Button();
            this.Basic_Text = new System.Windows.Forms.TextBox();
            this.Basic_Lbl = new System.Windows.Forms.Label();
            this.Meas_Lbl = new System.Windows.Forms.Label();
            this.Basic_Check = new System.Windows.Forms.CheckBox();
            this.Meas_Check = new System.Windows.Forms.CheckBox();
            this.Combo_Range = new System.Windows.Forms.ComboBox();
            this.Auto_Check = new System.Windows.Forms.CheckBox();
            this.SetMode_Lbl = new System.Windows.Forms.Label();
            this.Ana_Group = new System.Windows.Forms.GroupBox();
            this.Vol_Combo = new System.Windows.Forms.ComboBox();
            this.Comm_Text = new System.Windows.Forms.TextBox();
            this.Curr_Text = new System.Windows.Forms.TextBox();
            this.Comp_Text = new System.Windows.Forms.TextBox();
            this.Comm_Lbl = new System.Windows.Forms.Label();
            this.Vol_Lbl = new System.Windows.Forms.Label();
            this.Curr_Lbl = new System.Windows.Forms.Label();
            this.Comp_Lbl = new System.Windows.Forms.Label();
            this.SetRes_Lbl = new System.Windows.Forms.Label();
            this.SetArea_Lbl = new System.Windows.Forms.Label();
            this.Resolution_Lbl = new System.Windows.Forms.Label();
            this.Area_Lbl = new System.Windows.Forms.Label();
            this.toolTip_Settings = new System.Windows.Forms.ToolTip(this.components);
            this.Range_Group = new System.Windows.Forms.GroupBox();
            this.Refval_Lbl = new System.Windows.Forms.Label();
            this.Mode_Group = new System.Windows.Forms.GroupBox();
            this.Anaset_Group = new System.Windows.Forms.GroupBox();
            this.SetResInit_Lbl = new System.Windows.Forms.Label();
            this.ResInit_Lbl = new System.Windows.Forms.Label();
            this.SetRed_Lbl = new System.Windows.Forms.Label();
            this.Red_Lbl = new System.Windows.Forms.Label();
            this.SetRepeat_Lbl = new System.Windows.Forms.Label();
            this.Repeat_Lbl = new System.Windows.Forms.Label();
            this.File_Group.SuspendLayout();
            this.Ana_Group.SuspendLayout();
            this.Range_Group.SuspendLayout();
            this.Mode_Group.SuspendLayout();
            this.Anaset_Group.SuspendLayout();
            this.SuspendLayout();
            // 
            // File_Group
            // 
            this.File_Group.Controls.Add(this.BasicBrowse_Button);
            this.File_Group.Controls.Add(this.Meas_Text);
            this.File_Group.Controls.Add(this.MeasBrowse_Button);
            this.File_Group.Controls.Add(this.Basic_Text);
            this.File_Group.Controls.Add(this.Basic_Lbl);
            this.File_Group.Controls.Add(this.Meas_Lbl);
            this.File_Group.Controls.Add(this.Basic_Check);
            this.File_Group.Controls.Add(this.Meas_Check);
            resources.ApplyResources(this.File_Group, "File_Group");
            this.File_Group.Name = "File_Group";
            this.File_Group.TabStop = false;
            // 
            // BasicBrowse_Button
            // 
            resources.ApplyResources(this.BasicBrowse_Button, "BasicBrowse_Button");
            this.BasicBrowse_Button.Name = "BasicBrowse_Button";
            this.BasicBrowse_Button.UseVisualStyleBackColor = true;
            this.BasicBrowse_Button.Click += new System.EventHandler(this.BasicBrowse_Button_Click);
            // 
            // Meas_Text
            // 
            resources.ApplyResources(this.Meas_Text, "Meas_Text");
            this.Meas_Text.Name = "Meas_Text";
            this.Meas_Text.Leave += new System.EventHandler(this.Meas_Text_Leave);
            // 
            // MeasBrowse_Button
            // 
            resources.ApplyResources(this.MeasBrowse_Button, "MeasBrowse_Button");
            this.MeasBrowse_Button.Name = "MeasBrowse_Button";
            this.MeasBrowse_Button.UseVisualStyleBackColor = true;
            this.MeasBrowse_Button.Click += new System.EventHandler(this.MeasBrowse_Button_Click);
            // 
            // Basic_Text
            // 
            resources.ApplyResources(this.Basic_Text, "Basic_Text");
            this.Basic_Text.Name = "Basic_Text";
            this.Basic_Text.Leave += new System.EventHandler(this.Basic_Text_Leave);
            // 
            // Basic_Lbl
            // 
            resources.ApplyResources(this.Basic_Lbl, "Basic_Lbl");
            this.Basic_Lbl.Name = "Basic_Lbl";
            // 
            // Meas_Lbl
            // 
            resources.ApplyResources(this.Meas_Lbl, "Meas_Lbl");
            this.Meas_Lbl.Name = "Meas_Lbl";
            // 
            // Basic_Check
            // 
            resources.ApplyResources(this.Basic_Check, "Basic_Check");
            this.Basic_Check.Name = "Basic_Check";
            this.Basic_Check.UseVisualStyleBackColor = true;
            this.Basic_Check.CheckedChanged += new System.EventHandler(this.Basic_Check_CheckedChanged);
            // 
            // Meas_Check
            // 
            resources.ApplyResources(this.Meas_Check, "Meas_Check");
            this.Meas_Check.Name = "Meas_Check";
            this.Meas_Check.UseVisualStyleBackColor = true;
            this.Meas_Check.CheckedChanged += new System.EventHandler(this.Meas_Check_CheckedChanged);
            // 
            // Combo_Range
            // 
            this.Combo_Range.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.Combo_Range, "Combo_Range");
            this.Combo_Range.FormattingEnabled = true;
            this.Combo_Range.Items.AddRange(new object[] {
            resources.GetString("Combo_Range.Items"),
            resources.GetString("Combo_Range.Items1"),
            resources.GetString("Combo_Range.Items2"),
            resources.GetString("Combo_Range.Items3"),
            resources.GetString("Combo_Range.Items4"),
            resources.GetString("Combo_Range.Items5"),
            resources.GetString("Combo_Range.Items6"),
            resources.GetString("Combo_Range.Items7")});
            this.Combo_Range.Name = "Combo_Range";
            this.Combo_Range.SelectedIndexChanged += new System.EventHandler(this.Combo_Range_SelectedIndexChanged);
            // 
            // Auto_Check
            // 
            resources.ApplyResources(this.Auto_Check, "Auto_Check");
            this.Auto_Check.Name = "Auto_Check";
            this.Auto_Check.UseVisualStyleBackColor = true;
            this.Auto_Check.CheckedChanged += new System.EventHandler(this.Auto_Check_CheckedChanged);
            // 
            // SetMode_Lbl
            // 
            resources.ApplyResources(this.SetMode_Lbl, "SetMode_Lbl");
            this.SetMode_Lbl.Name = "SetMode_Lbl";
            // 
            // Ana_Group
            // 
            this.Ana_Group.Controls.Add(this.Vol_Combo);
            this.Ana_Group.Controls.Add(this.Comm_Text);
            this.Ana_Group.Controls.Add(this.Curr_Text);
            this.Ana_Group.Controls.Add(this.Comp_Text);
            this.Ana_Group.Controls.Add(this.Comm_Lbl);
            this.Ana_Group.Controls.Add(this.Vol_Lbl);
            this.Ana_Group.Controls.Add(this.Curr_Lbl);
            this.Ana_Group.Controls.Add(this.Comp_Lbl);
            resources.ApplyResources(this.Ana_Group, "Ana_Group");
            this.Ana_Group.Name = "Ana_Group";
            this.Ana_Group.TabStop = false;
            // 
            // Vol_Combo
            // 
            this.Vol_Combo.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.Vol_Combo, "Vol_Combo");
            this.Vol_Combo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Vol_Combo.FormattingEnabled = true;
            this.Vol_Combo.Items.AddRange(new object[] {
            resources.GetString("Vol_Combo.Items"),
            resources.GetString("Vol_Combo.Items1")});
            this.Vol_Combo.Name = "Vol_Combo";
            this.Vol_Combo.SelectedIndexChanged += new System.EventHandler(this.Vol_Combo_SelectedIndexChanged);
            this.Vol_Combo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Vol_Combo_KeyPress);
            this.Vol_Combo.Leave += new System.EventHandler(this.Vol_Combo_Leave);
            // 
            // Comm_Text
            // 
            resources.ApplyResources(this.Comm_Text, "Comm_Text");
            this.Comm_Text.Name = "Comm_Text";
            this.Comm_Text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Comm_Text_KeyPress);
            this.Comm_Text.Leave += new System.EventHandler(this.Comm_Text_Leave);
            // 
            // Curr_Text
            // 
            resources.ApplyResources(this.Curr_Text, "Curr_Text");
            this.Curr_Text.Name = "Curr_Text";
            this.Curr_Text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Curr_Text_KeyPress);
            this.Curr_Text.Leave += new System.EventHandler(this.Curr_Text_Leave);
            // 
            // Comp_Text
            // 
            resources.ApplyResources(this.Comp_Text, "Comp_Text");
            this.Comp_Text.Name = "Comp_Text";
            this.Comp_Text.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Comp_Text_KeyPress);
            this.Comp_Text.Leave += new System.EventHandler(this.Comp_Text_Leave);
            // 
            // Comm_Lbl
            // 
            resources.ApplyResources(this.Comm_Lbl, "Comm_Lbl");
            this.Comm_Lbl.Name = "Comm_Lbl";
            // 
            // Vol_Lbl
            // 
            resources.ApplyResources(this.Vol_Lbl, "Vol_Lbl");
            this.Vol_Lbl.Name = "Vol_Lbl";
            // 
            // Curr_Lbl
            // 
            resources.ApplyResources(this.Curr_Lbl, "Curr_Lbl");
            this.Curr_Lbl.Name = "Curr_Lbl";
            // 
            // Comp_Lbl
            // 
            resources.ApplyResources(this.Comp_Lbl, "Comp_Lbl");
            this.Comp_Lbl.Name = "Comp_Lbl";
            // 
            // SetRes_Lbl
            // 
            resources.ApplyResources(this.SetRes_Lbl, "SetRes_Lbl");
            this.SetRes_Lbl.Name = "SetRes_Lbl";
            // 
            // SetArea_Lbl
            // 
            resources.ApplyResources(this.SetArea_Lbl, "SetArea_Lbl");
            this.SetArea_Lbl.Name = "SetArea_Lbl";
            // 
            // Resolution_Lbl
            // 
            resources.ApplyResources(this.Resolution_Lbl, "Resolution_Lbl");
            this.Resolution_Lbl.Name = "Resolution_Lbl";
            // 
            // Area_Lbl
            // 
            resources.ApplyResources(this.Area_Lbl, "Area_Lbl");
            this.Area_Lbl.Name = "Area_Lbl";
            // 
            // Range_Group
            // 
            this.Range_Group.Controls.Add(this.Refval_Lbl);
            this.Range_Group.Controls.Add(this.Combo_Range);
            this.Range_Group.Controls.Add(this.Auto_Check);
            resources.ApplyResources(this.Range_Group, "Range_Group");
            this.Range_Group.Name = "Range_Group";
            this.Range_Group.TabStop = false;
            // 
            // Refval_Lbl
            // 
            resources.ApplyResources(this.Refval_Lbl, "Refval_Lbl");
            this.Refval_Lbl.ForeColor = System.Drawing.Color.Red;
            this.Refval_Lbl.Name = "Refval_Lbl";
            // 
            // Mode_Group
            // 
            this.Mode_Group.Controls.Add(this.SetMode_Lbl);
            resources.ApplyResources(this.Mode_Group, "Mode_Group");
            this.Mode_Group.Name = "Mode_Group";
            this.Mode_Group.TabStop = false;
            // 
            // Anaset_Group
            // 
            this.Anaset_Group.Controls.Add(this.SetResInit_Lbl);
            this.Anaset_Group.Controls.Add(this.ResInit_Lbl);
            this.Anaset_Group.Controls.Add(this.SetRed_Lbl);
            this.Anaset_Group.Controls.Add(this.Red_Lbl);
            this.Anaset_Group.Controls.Add(this.SetRepeat_Lbl);
            this.Anaset_Group.Controls.Add(this.Repeat_Lbl);
            this.Anaset_Group.Controls.Add(this.Area_Lbl);
            this.Anaset_Group.Controls.Add(this.Resolution_Lbl);
            this.Anaset_Group.Controls.Add(this.SetRes_Lbl);
            this.Anaset_Group.Controls.Add(this.SetArea_Lbl);
            resources.ApplyResources(this.Anaset_Group, "Anaset_Group");
            this.Anaset_Group.Name = "Anaset_Group";
            this.Anaset_Group.TabStop = false;
            // 
            // SetResInit_Lbl
            // 
            resources.ApplyResources(this.SetResInit_Lbl, "SetResInit_Lbl");
            this.SetResInit_Lbl.Name = "SetResInit_Lbl";
            // 
            // ResInit_Lbl
            // 
            resources.ApplyResources(this.ResInit_Lbl, "ResInit_Lbl");
            this.ResInit_Lbl.Name = "ResInit_Lbl";
            // 
            // SetRed_Lbl
            // 
            resources.ApplyResources(this.SetRed_Lbl, "SetRed_Lbl");
            this.SetRed_Lbl.Name = "SetRed_Lbl";
            // 
            // Red_Lbl
            // 
            resources.ApplyResources(this.Red_Lbl, "Red_Lbl");
            this.Red_Lbl.Name = "Red_Lbl";
            // 
            // SetRepeat_Lbl
            // 
            resources.ApplyResources(this.SetRepeat_Lbl, "SetRepeat_Lbl");
            this.SetRepeat_Lbl.Name = "SetRepeat_Lbl";
            // 
            // Repeat_Lbl
            // 
            resources.ApplyResources(this.Repeat_Lbl, "Repeat_Lbl");
            this.Repeat_Lbl.Name = "Repeat_Lbl";
            // 
            // User_Settings
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.Anaset_Group);
            this.Controls.Add(this.Mode_Group);
            this.Controls.Add(this.Range_Group);
            this.Controls.Add(this.Ana_Group);
            this.Controls.Add(this.File_Group);
            this.Name = "User_Settings";
            resources.ApplyResources(this, "$this");
            this.File_Group.ResumeLayout(false);
            this.File_Group.PerformLayout();
            this.Ana_Group.ResumeLayout(false);
            this.Ana_Group.PerformLayout();
            this.Range_Group.ResumeLayout(false);
            this.Range_Group.PerformLayout();
            this.Mode_Group.ResumeLayout(false);
            this.Mode_Group.PerformLayout();
            this.Anaset_Group.ResumeLayout(false);
            this.Anaset_Group.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
