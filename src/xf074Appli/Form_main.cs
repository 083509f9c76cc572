/*
 * Main window of a resistance measurement tool. The constructor migrates and checks both settings
 * stores, applies the saved culture and reads the dongle level into usbkey_id before the controls
 * exist; Form_main_Load then finds the serial port and places the window. Start, Restart and the
 * check menu items run instrument and analysis calls through Task.Run, bracketed by
 * MeasBeforeAfter or DXBeforeAfter, which open and close the interface and lock the controls; all
 * share cancelTokenSource, which Stop cancels. At level 1, fileSystemWatcher1 watches one status
 * file in the work folder: renames of it press buttons, and the form renames it to report
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using CommonTools;
using xf074Appli.Properties;


namespace xf074Appli
{
    /// <summary>
    /// 画面 メイン
    /// </summary>
    public partial class Form_main : Form
    {
        /// <summary>
        /// Stages handed to MeasBeforeAfter and InitDisplay as a char. The order matters:
        /// MeasBeforeAfter treats every value above RECALC (NORM_END, RECALC_END, ABNORM_END) as
        /// the end of an operation, and START or RECALC as its beginning. Instrument results are
        /// compared against Measurement.Meas_Cond instead, which is a separate type.
        /// </summary>
        public enum Meas_Cond
        {
            START = 0,      // 測定開始
            RECALC,         // 再計算
            NORM_END,       // 測定正常終了
            RECALC_END,     // 再計算終了
            ABNORM_END      // 測定異常終了
        }
        /// <summary>
        /// Progress of one pass of Start_Button_Click, kept in its meas_flg: MEAS until resistance
        /// data is in hand, ANALYSIS once it is, END when the pass completes, and CONT when a
        /// contact error has been followed by the open wait. The final value picks the
        /// MeasBeforeAfter end mode and whether the loop goes on.
        /// </summary>
        public enum OPE_STAT
        {
            END = 0,    // オペレーション停止中
            ANALYSIS,   // 解析実行中
            MEAS,       // 計測実行中
            CONT        // コンタクト検査中
        }

        /// <summary>
        /// インスタンス
        /// </summary>
        public Measurement.Conf_Query instrument = new Measurement.Conf_Query();
        public Measurement.Analysis scan = new Measurement.Analysis();
        /// <summary>
        /// CSV and status-file helper: every export, the level 1 instruction file reads, the file
        /// lock check and the recreation of a deleted status file go through it.
        /// </summary>
        public Measurement.Csv_File text = new Measurement.Csv_File();
        /// <summary>
        /// Recovered data filled by Read_back; its back member supplies Spec_mode, the reference
        /// values for the standard-sample judgement, the measurement count and the maintenance
        /// interval.
        /// </summary>
        public Measurement.XmlFile xmlf = new Measurement.XmlFile();
        /// <summary>
        /// Level 1 instruction data: Work_path names the watched status folder and Check_2611 can
        /// show a check menu. SetCntReset replaces it with a fresh VariableData.
        /// </summary>
        public VariableData subset = new VariableData();
        /// <summary>
        /// Created with the form and kept for its lifetime: Settings_Err checks its rows, and the
        /// auxiliary mode in Start_Button_Click loads them as analysis conditions. It is disposed
        /// in Form_main_FormClosed.
        /// </summary>
        public Form_diff f_diff = new Form_diff();
        /// <summary>
        /// Check returns the level stored in usbkey_id (0, 1 and 2 are the values branched on
        /// here); Release_Dongle is called when the form closes.
        /// </summary>
        public Dongle usb_k = new Dongle();
        /// <summary>
        /// Held only so that SetFormDispose can close the settings dialog when an operation starts.
        /// </summary>
        private Form_set f_set;

        /// <summary>
        /// メンバ変数定義
        /// </summary>
        public int usbkey_id = 0;
        /// <summary>
        /// Replaced at the start of each operation and of each pass of the Start loop;
        /// Stop_Button_Click cancels whichever source is current, and the worker calls see it
        /// through its token or, for MainCalcProcess, through the source itself.
        /// </summary>
        public CancellationTokenSource cancelTokenSource = null;
        /// <summary>
        /// Armed by a logo double-click with the first code in Settings.Comm_Text; the next
        /// double-click is read as a password and always disarms it.
        /// </summary>
        private bool secret_flg = false;

        /// <summary>
        /// Write-only switch for a save menu item; MeasBeforeAfter and DXBeforeAfter clear both
        /// switches when an operation starts, and MeasBeforeAfter sets them again by end mode.
        /// </summary>
        public bool Menu_SaveMeas
        {
            set { Meas_ToolStripMenuItem.Enabled = value; }
        }

        public bool Menu_SaveBasic
        {
            set { Basic_ToolStripMenuItem.Enabled = value; }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public Form_main()
        {
            // Any exception during migration is shown and construction continues with the values
            // loaded so far; Settings_Err below still catches out-of-range values.
            try
            {
                // プロパティ設定書き込み
                // バージョンアップ
                if (Properties.Settings.Default.IsUpgrade == false)
                {
                    // バージョンアップからアップグレード
                    Properties.Settings.Default.Upgrade();
                    // 言語書き込み
                    {
                        // Runs only on the first start with this settings store: Upgrade copies
                        // user settings from a previous version, and the language is then taken
                        // from Languages\lang.txt beside the executable.
                        string lang_file = System.Windows.Forms.Application.StartupPath + "\\Languages\\lang.txt";
                        if (File.Exists(lang_file))
                        {
                            {
                                CsvReader csv_reader = new CsvReader();
                                string lang = csv_reader.ReadLineRandom(lang_file, null, 1);
                                // The value returned by ReadLineRandom is matched as a language
                                // name; an unknown name, like a missing file, gives en-US.
                                // Example: Korean stores ko-KR.
                                switch (lang)
                                {
                                    case "English":
                                        Properties.Settings.Default.Language = "en-US";
                                        break;
                                    case "Japanese":
                                        Properties.Settings.Default.Language = "ja-JP";
                                        break;
                                    case "Chinese":
                                        Properties.Settings.Default.Language = "zh-CN";
                                        break;
                                    case "Korean":
                                        Properties.Settings.Default.Language = "ko-KR";
                                        break;
                                    default:
                                        Properties.Settings.Default.Language = "en-US";
                                        break;
                                }
                            }
                        }
                        else
                        {
                            Properties.Settings.Default.Language = "en-US";
                        }
                    }
                    // Saved at once, so this migration and the language import never run again for
                    // this store.
                    Properties.Settings.Default.IsUpgrade = true;
                    Properties.Settings.Default.Save();
                    // 解析条件設定アップグレード
                    Set_Cnt.Default.Upgrade();
                    // Set_Cnt is a second settings store and needs its own Upgrade and Save.
                    Set_Cnt.Default.Save();
                }
                // 旧バージョン機能デフォルト設定
                // 測定結果csv保存場所、測定結果csv名称
                if (Set_Cnt.Default.File_Path == "")
                {
                    // Example: the desktop folder D gives D\meas.csv; Main_Click and
                    // Std_2611_Click later take everything up to the last backslash of this value
                    // as the folder for their check files.
                    Set_Cnt.Default.File_Path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\meas.csv";
                    Set_Cnt.Default.Save();  // stored, so that a later SetCntReload keeps it
                }
                // 演算結果csv保存場所、演算結果csv名称
                if (Set_Cnt.Default.File_Basicpath == "")
                {
                    // Start_Button_Click splits this path at its last backslash into the folder
                    // and the file name it searches in auxiliary mode, so the default carries a
                    // folder part.
                    Set_Cnt.Default.File_Basicpath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\calcdata.csv";
                    Set_Cnt.Default.Save();  // stored, so that a later SetCntReload keeps it
                }
                // DLLバージョン情報設定
                Properties.Settings.Default.DllVersion = RM2612Analysis.VersionInfo.VerInfo;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // 言語設定
            CultureInfo ci;
            try
            {
                ci = CultureInfo.GetCultureInfo(Properties.Settings.Default.Language);
            }
            catch (CultureNotFoundException)
            {
                // A damaged language name: Settings_Err below resets the settings to en-US.
                ci = CultureInfo.GetCultureInfo("en-US");
            }
            // Both cultures are set on the UI thread before InitializeComponent, so ApplyResources
            // in the designer code loads the texts and layout of the chosen language; changing the
            // language later needs a restart, as ChangeLanguage does.
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            // USBDongleライセンスレベル情報取得
            usbkey_id = usb_k.Check();
            // Level 1 reads the startup instruction CSV into subset, then reads it again through
            // ForAMReadCsv with false. If the first read fails the form cannot close yet, so
            // closing is deferred to Load.
            if (usbkey_id == 1)
            {
                if (text.ForAMStartupReadCsv(ref subset) == true)
                {
                    text.ForAMReadCsv(subset, false);
                }
                else
                {
                    // 読み込み失敗時は表示時に閉じる
                    Load += (sender, e) =>
                    {
                        // Subscribed before InitializeComponent attaches Form_main_Load, so this
                        // handler is invoked first when Load is raised.
                        Close();
                    };
                }
            }
            // 設定ファイルエラーチェック
            bool readbackmode = Settings_Err();
            // 設定ファイルエラー処理
            if (readbackmode == true)
            {
                // Both stores go back to their defaults; Properties is saved here, Set_Cnt later
                // in SetCntReset, which also needs the controls created below.
                MessageBox.Show(Resources.MsgSetFileError, Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Set_Cnt.Default.Reset();
                Properties.Settings.Default.Reset();
                Properties.Settings.Default.Save();
            }
            InitializeComponent();
            // 設定ファイルエラー時は復元
            if (readbackmode == true)
            {
                // Read back recover files
                xmlf.Read_back();
                // Read_back runs first so SetCntReset sees the recovered Spec_mode when choosing
                // its range defaults; SetCntReset then saves the reset Set_Cnt.
                SetCntReset();
            }
        }

        // フォーム表示位置設定
        private void Form_DispPos()
        {
            // The stored position counts as off every screen until one screen proves otherwise.
            bool off_screen = true;
            int screen_count = Screen.AllScreens.Length;
            // 記録時画面数と現在画面数が一致した場合
            if (Properties.Settings.Default.Screens == screen_count)
            {
                // A screen accepts the position when its right edge lies beyond the stored X and
                // its bottom edge beyond the stored Y; only these two edges are tested. Example:
                // one 1920x1080 screen at the origin and a stored (2500, 100) gives 1920 > 2500
                // false, so the window goes to (0, 0).
                foreach (Screen s in Screen.AllScreens)
                {
                    int right = s.Bounds.X + s.Bounds.Width;        // 画面の右端
                    int bottom = s.Bounds.Y + s.Bounds.Height;      // 画面の下端
                    if (right > Properties.Settings.Default.Location.X)
                    {
                        if (bottom > Properties.Settings.Default.Location.Y)
                        {
                            Location = Properties.Settings.Default.Location;
                            off_screen = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                // With a changed screen count the stored position is not used; the new count is
                // kept so the next start compares against it.
                Properties.Settings.Default.Screens = screen_count;
                Properties.Settings.Default.Save();
            }
            // どれにも当てはまらない場合
            if (off_screen == true)
            {
                Location = new Point(0, 0);
            }
        }
        // メインフォーム表示のときの処理
        private void Form_main_Load(object sender, EventArgs e)
        {
            // Level 2 hands the form to Program.CloseForm and skips the rest of Load.
            if (usbkey_id == 2)
            {
                Program.CloseForm(this);
                return;
            }
            // Sets CommPort_Lbl and the stored port itself, showing an error box when no device is
            // found.
            SearchComportforAConn();

            // フォーム表示位置設定
            Form_DispPos();
            // サブスペックはファイルを読み込み
            if (usbkey_id == 1)
            {
                // アクティベート情報表示
                text.ForAMReadCsv_Disp(this);
                // ステータスファイル削除
                StatusFileDelete();

                // ステータスファイル生成
                text.ChangeStatusFile(subset.Work_path + "\\Idle");
                // Level 1: stale status files are deleted and a single Idle file created before
                // the watcher is pointed at the work folder. From here on Filter names the current
                // status file, and the StatusFileRename overloads move it along.
                fileSystemWatcher1.Path = subset.Work_path;
                fileSystemWatcher1.Filter = "Idle";
                fileSystemWatcher1.EnableRaisingEvents = true;
            }
            // The continuous-measurement box is hidden; Start_Button_Click still reads its Checked
            // value to decide whether to loop.
            Cont_Check.Visible = false;

            // 設定ファイル言語表示
            if (Properties.Settings.Default.Language == "ja-JP")
            {
                // Ticks the menu entry of the stored culture; only the four names accepted by
                // Settings_Err can match.
                JA_ToolStripMenuItem.CheckState = CheckState.Checked;
            }
            else if (Properties.Settings.Default.Language == "en-US")
            {
                EN_ToolStripMenuItem.CheckState = CheckState.Checked;
            }
            else if (Properties.Settings.Default.Language == "zh-CN")
            {
                ZH_ToolStripMenuItem.CheckState = CheckState.Checked;
            }
            else if (Properties.Settings.Default.Language == "ko-KR")
            {
                KO_ToolStripMenuItem.CheckState = CheckState.Checked;
            }
            State.SetStatus(Resources.StrEnd);
            // テキストボックスのAutoSizeをfalseに
            MatLayer_Text.AutoSize = Inter_Text.AutoSize = false;
            // 複数行入力を不許可
            MatLayer_Text.Multiline = Inter_Text.Multiline = false;
            // 頒布者権限選択処理
            Form_main_Init();

            // Read back recover files
            xmlf.Read_back();
            // スペックモード表示
            Setdisp_specmode(xmlf.back.Spec_mode, usbkey_id);
            // ポップアップ生成
            SetPopup_main();
            // フォント設定
            SetFont_main();
        }
        // 設定初期化処理
        public void SetCntReset()
        {
            // Returns every Set_Cnt value to its default, then reapplies what depends on recovered
            // state: in Spec_mode 1 auto range stays off and the range is fixed, as the logo
            // toggle in HIOKILOGO_pictureBox_MouseDoubleClick also sets.
            Set_Cnt.Default.Reset();

            if (xmlf.back.Spec_mode == 1)
            {
                Set_Cnt.Default.Meas_ARange = false;
                Set_Cnt.Default.Meas_Range = Define.RANGE_100K;
            }
            // Reset clears the file paths too, so the desktop defaults of the constructor are
            // written again.
            Set_Cnt.Default.File_Path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\meas.csv";    // 測定結果csv保存場所、測定結果csv名称
            Set_Cnt.Default.File_Basicpath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\calcdata.csv"; // 演算結果csv保存場所、演算結果csv名称
            // The level 1 instruction data is dropped as well; the controls are refreshed from the
            // reset values, and Set_Cnt is saved only after all changes, so a later Reload keeps
            // them.
            subset = new VariableData();
            Settings.InitControl();
            Form_main_Init();
            State.InitControl();
            Set_Cnt.Default.Save();
        }

        // 設定再読み込み処理
        public void SetCntReload()
        {
            // Reload reads Set_Cnt back from its saved store and discards every unsaved change:
            // Std_2611_Click and the auxiliary mode of Start_Button_Click overwrite analysis
            // conditions without saving and rely on this call to restore them. The settings
            // controls are then redrawn from the restored values.
            Set_Cnt.Default.Reload();
            Settings.InitControl();
        }

        // ポップアップ表示メッセージ生成
        private void SetPopup_main()
        {
            // 界面
            toolTip_Main.SetToolTip(Inter_Lbl, Resources.TTM_if);
            // Each value carries the same tip on its label, text box and unit label, so hovering
            // any of them shows it.
            toolTip_Main.SetToolTip(Inter_Text, Resources.TTM_if);
            toolTip_Main.SetToolTip(InterUnit_Lbl, Resources.TTM_if);

            // 温度
            toolTip_Main.SetToolTip(Temp_Lbl, Resources.TTM_temp);
            toolTip_Main.SetToolTip(Temp_Text, Resources.TTM_temp);
            toolTip_Main.SetToolTip(TempUnit_Lbl, Resources.TTM_c);

            // コンタクト
            toolTip_Main.SetToolTip(Cont_Group, Resources.TTM_cont);
            toolTip_Main.SetToolTip(Cont_Lbl, Resources.TTM_Cresult);
            toolTip_Main.SetToolTip(Cont_Text, Resources.TTM_Cresult);
            toolTip_Main.SetToolTip(ContNum_Lbl, Resources.TTM_Cerr);
            toolTip_Main.SetToolTip(ContNum_Text, Resources.TTM_Cerr);

            // ポテストレベル
            toolTip_Main.SetToolTip(MeasReli_Group, Resources.TTM_pot);
            toolTip_Main.SetToolTip(MeasReli_Lbl, Resources.TTM_Pcons);
            toolTip_Main.SetToolTip(MeasReli_Text, Resources.TTM_Pcons);
            toolTip_Main.SetToolTip(ErrRate_Lbl, Resources.TTM_Perrate);
            toolTip_Main.SetToolTip(ErrRate_Text, Resources.TTM_Perrate);
            toolTip_Main.SetToolTip(Var_Lbl, Resources.TTM_Pvar);
            toolTip_Main.SetToolTip(Var_Text, Resources.TTM_Pvar);

            // 演算結果
            toolTip_Main.SetToolTip(AnaReli_Group, Resources.TTM_calc);
            toolTip_Main.SetToolTip(Rep_Lbl, Resources.TTM_Citar);
            toolTip_Main.SetToolTip(Rep_Text, Resources.TTM_Citar);
            toolTip_Main.SetToolTip(Match_Lbl, Resources.TTM_Ccoin);
            toolTip_Main.SetToolTip(Match_Text, Resources.TTM_Ccoin);

            // 演算履歴
            toolTip_Main.SetToolTip(Rec_Lbl, Resources.TTM_history);
            toolTip_Main.SetToolTip(Rec_List, Resources.TTM_history);
            toolTip_Main.SetToolTip(Copy_Button, Resources.TTM_Hcopy);
            toolTip_Main.SetToolTip(ListClr_Button, Resources.TTM_Hclear);

            // 通信状態
            toolTip_Main.SetToolTip(CommPort_Lbl, Resources.TTMI_Disconn);

            // 再演算状態
            toolTip_Main.SetToolTip(Restart_Button, Resources.TTMI_recalc);

            // 測定開始
            toolTip_Main.SetToolTip(Start_Button, Resources.TTMI_trig);

            // 測定中断
            toolTip_Main.SetToolTip(Stop_Button, Resources.TTMI_abort);

        }
        // フォント設定
        private void SetFont_main()
        {
            // ベースフォント選択
            Font base_font = Tools.IsFontLanguage(10, false);

            // フォント設定
            File_ToolStripMenuItem.Font = base_font;                    //　ファイル
            // One Font from Tools.IsFontLanguage is shared by every menu item and the labels
            // below; MatLayer_Text and Inter_Text get their own font in InitElectrodePara.
            SaveFile_ToolStripMenuItem.Font = base_font;                // 測定データ出力
            Meas_ToolStripMenuItem.Font = base_font;                    // 測定データ
            Basic_ToolStripMenuItem.Font = base_font;                   // 演算結果
            Exit_ToolStripMenuItem.Font = base_font;                    // 閉じる
            Setup_ToolStripMenuItem.Font = base_font;                   // 設定
            SettingsToolStripMenuItem.Font = base_font;                 // オペレーション条件設定ファイル...
            CheckToolStripMenuItem.Font = base_font;                    // チェック
            RM9004ToolStripMenuItem.Font = base_font;                   // RM9004
            Short_9004.Font = base_font;                                // ショート
            Open_9004.Font = base_font;                                 // オープン
            RM2611ToolStripMenuItem.Font = base_font;                   // RM2611
            Short_2611.Font = base_font;                                // ショート
            Open_2611.Font = base_font;                                 // オープン
            Std_2611.Font = base_font;                                  // 標準試料
            Lang_ToolStripMenuItem.Font = base_font;                    // 言語
            JA_ToolStripMenuItem.Font = base_font;                      // 日本語
            EN_ToolStripMenuItem.Font = base_font;                      // English
            ZH_ToolStripMenuItem.Font = base_font;                      // 中文
            KO_ToolStripMenuItem.Font = base_font;                      // Korean
            Help_ToolStripMenuItem.Font = base_font;                    // ヘルプ
            Version_ToolStripMenuItem.Font = base_font;                 // バージョン情報
            Start_Button.Font = Stop_Button.Font = Restart_Button.Font = base_font;                  // 開始ボタン文字
            // Font is an ambient property, so a group box font also reaches those of its child
            // text boxes whose own Font was not set.
            Inter_Lbl.Font =
            InterUnit_Lbl.Font = CmpR_Lbl.Font = MatUnit_Lbl.Font =
            Temp_Lbl.Font = TempUnit_Lbl.Font =
            Cont_Group.Font = Cont_Lbl.Font =
            ContNum_Lbl.Font =
            MeasReli_Group.Font = MeasReli_Lbl.Font =
            Var_Lbl.Font =
            ErrRate_Lbl.Font =
            AnaReli_Group.Font = Rep_Lbl.Font =
            Match_Lbl.Font =
            Rec_Lbl.Font =
            Copy_Button.Font = ListClr_Button.Font = base_font;                    // 結果表示部
        }

        // make sure that existing setting file don't have invalid parameter
        private bool Settings_Err()
        {
            // 設定ファイル言語情報判定
            if ((Properties.Settings.Default.Language != "ja-JP") && (Properties.Settings.Default.Language != "en-US") && (Properties.Settings.Default.Language != "ko-KR") && (Properties.Settings.Default.Language != "zh-CN"))
            {
                // Returns true at the first setting out of range, checking in this order; each
                // range is inclusive, so a value equal to its MIN or MAX passes. A true result
                // makes the constructor reset both stores and restore from the recovered files.
                return true;
            }
            // 試料厚さ比較値判定
            if ((Define.MIN_COMP_THIC > Set_Cnt.Default.Ana_Materal) || (Define.MAX_COMP_THIC < Set_Cnt.Default.Ana_Materal))
            {
                return true;
            }
            // 試料厚さ解析値判定
            if ((Define.MIN_CURR_THIC > Set_Cnt.Default.Ana_Current) || (Define.MAX_CURR_THIC < Set_Cnt.Default.Ana_Current))
            {
                return true;
            }
            // 測定面積判定
            if ((0 > Set_Cnt.Default.Ana_Area) || (Define.AREA_MAX < Set_Cnt.Default.Ana_Area))
            {
                // Area, resolution, initial-value method, measurement speed and range use 0 as
                // their lower bound instead of a named minimum.
                return true;
            }
            // 調整観点判定
            if ((0 > Set_Cnt.Default.Ana_Resolution) || (Define.RESOLUTION_MAX < Set_Cnt.Default.Ana_Resolution))
            {
                return true;
            }
            // 繰返回数判定
            if ((Define.MIN_REPEAT > Set_Cnt.Default.Ana_Repeat) || (Define.MAX_REPEAT < Set_Cnt.Default.Ana_Repeat))
            {
                return true;
            }
            // 緩和係数判定
            if ((Define.MIN_RED > Set_Cnt.Default.Ana_Reduction) || (Define.MAX_RED < Set_Cnt.Default.Ana_Reduction))
            {
                return true;
            }
            // 初期値方法判定
            if ((0 > Set_Cnt.Default.Ana_ResInit) || (Define.AINIT_MAX < Set_Cnt.Default.Ana_ResInit))
            {
                return true;
            }
            // 比較抵抗値判定
            if (((Define.MIN_COMP_RES > Set_Cnt.Default.Ana_CompR) || (Define.MAX_COMP_RES < Set_Cnt.Default.Ana_CompR)))
            {
                return true;
            }
            // 界面抵抗値判定
            if (((Define.MIN_INTER_RES > Set_Cnt.Default.Ana_InterR) || (Define.MAX_INTER_RES < Set_Cnt.Default.Ana_InterR)))
            {
                return true;
            }
            // ショート短絡部抵抗値判定
            if (((Define.MIN_9004_SHORT > Set_Cnt.Default.Dev_9004Short) || (Define.MAX_9004_SHORT < Set_Cnt.Default.Dev_9004Short)))
            {
                return true;
            }
            // ショート読み値判定
            if (((Define.MIN_9004_RDG > Set_Cnt.Default.Dev_9004rdg) || (Define.MAX_9004_RDG < Set_Cnt.Default.Dev_9004rdg)))
            {
                return true;
            }
            // ショート測定レンジ判定
            if (((Define.MIN_9004_FS > Set_Cnt.Default.Dev_9004fs) || (Define.MAX_9004_FS < Set_Cnt.Default.Dev_9004fs)))
            {
                return true;
            }
            // オープン開放部抵抗値判定
            if (((Define.MIN_9004_OPEN > Set_Cnt.Default.Dev_9004Open) || (Define.MAX_9004_OPEN < Set_Cnt.Default.Dev_9004Open)))
            {
                return true;
            }
            // 標準試料読み値判定
            if (((Define.MIN_2611_RDG > Set_Cnt.Default.Dev_2611Stdrdg) || (Define.MAX_2611_RDG < Set_Cnt.Default.Dev_2611Stdrdg)))
            {
                return true;
            }
            // 標準試料測定レンジ判定
            if (((Define.MIN_2611_FS > Set_Cnt.Default.Dev_2611Stdfs) || (Define.MAX_2611_FS < Set_Cnt.Default.Dev_2611Stdfs)))
            {
                return true;
            }
            // 比較抵抗値許容差判定
            if (((Define.MIN_2611_COMPRDG > Set_Cnt.Default.Dev_2611Comprdg) || (Define.MAX_2611_COMPRDG < Set_Cnt.Default.Dev_2611Comprdg)))
            {
                return true;
            }
            // 界面抵抗値許容差判定
            if (((Define.MIN_2611_INTERRDG > Set_Cnt.Default.Dev_2611Interrdg) || (Define.MAX_2611_INTERRDG < Set_Cnt.Default.Dev_2611Interrdg)))
            {
                return true;
            }
            // ショート判定
            if (((Define.MIN_2611_SHORT > Set_Cnt.Default.Dev_2611Short) || (Define.MAX_2611_SHORT < Set_Cnt.Default.Dev_2611Short)))
            {
                return true;
            }
            // オープン開放部抵抗値判定
            if (((Define.MIN_2611_OPEN > Set_Cnt.Default.Dev_2611Open) || (Define.MAX_2611_OPEN < Set_Cnt.Default.Dev_2611Open)))
            {
                return true;
            }
            // 接触状態測定繰返回数判定
            if (((1 > Set_Cnt.Default.Dev_Contact) || (Define.PIN_NUM < Set_Cnt.Default.Dev_Contact)))
            {
                // Both repeat counts must lie between 1 and PIN_NUM.
                return true;
            }
            // 開放状態測定繰返回数判定
            if (((1 > Set_Cnt.Default.Dev_Open) || (Define.PIN_NUM < Set_Cnt.Default.Dev_Open)))
            {
                return true;
            }
            // 測定モード判定
            if ((0 > Set_Cnt.Default.Meas_Mode) || (2 < Set_Cnt.Default.Meas_Mode))
            {
                // Measurement mode is limited to 0, 1 or 2; elsewhere 0 is the analysis mode and 2
                // the auxiliary mode, and 1 takes the remaining path in Start_Button_Click.
                return true;
            }
            // 測定速度判定
            if ((0 > Set_Cnt.Default.Meas_Speed) || (Define.SPEED_MAX < Set_Cnt.Default.Meas_Speed))
            {
                return true;
            }
            // 測定レンジ
            if ((0 > Set_Cnt.Default.Meas_Range) || (Define.RANGE_MAX < Set_Cnt.Default.Meas_Range))
            {
                return true;
            }
            // コンタクト判定値判定
            if ((Define.MIN_CONTACT > Set_Cnt.Default.Meas_ContVal) || (Define.MAX_CONTACT < Set_Cnt.Default.Meas_ContVal))
            {
                return true;
            }
            // 待機時間
            if ((Define.MIN_WAIT > Set_Cnt.Default.Meas_Wait) || (Define.MAX_WAIT < Set_Cnt.Default.Meas_Wait))
            {
                return true;
            }
            // 除外個数
            if ((Define.MIN_REMOVE > Set_Cnt.Default.Meas_AllowErr) || (Define.MAX_REMOVE < Set_Cnt.Default.Meas_AllowErr))
            {
                return true;
            }
            // The saved difference-analysis table is checked row by row through ReadCondition with
            // false; the first failing row deletes the file, clears the f_diff grid and reports an
            // error, so the full reset also runs. A missing file needs no check.
            string path = Application.UserAppDataPath + "\\cont_settings.xml";
            if (File.Exists(path) == true)
            {
                int cnt = f_diff.RetRowNum();
                for (int i = 0; i < cnt; i++)
                {
                    if (f_diff.ReadCondition(this, i, false) == false)
                    {
                        File.Delete(path);
                        f_diff.dataGridView_Reset();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the serial port of the measuring device, stores its name in SetCommUsbPort and
        /// shows the serial number in CommPort_Lbl; returns false, with the disconnected label and
        /// its error box, when no port can be chosen.
        /// </summary>
        private bool SearchComportforAConn()
        {
            Communication.Comport commport = new Communication.Comport();
            List<string> usb_devicename;
            string comport_no = "";
            string comport_sn = "";

            // COMポートを全て取得
            commport.GetComportNames();
            
            // HIOKI製のデバイス名とCOMポート名を取得
            usb_devicename = commport.GetComportNamesBRILAVEL();

            // デバイスが接続されていない状態か、見つかっていない場合
            if (usb_devicename.Count == 0)
            {

                // 接続ポートをセット
                SetCommPortLbl(false, "");

                // 失敗
                return false;

            }

            // 検出したデバイスが一台の場合
            int socket_index = 0;
            // A single device is used whatever port was stored before; with several, only the one
            // whose port equals the stored SetCommUsbPort is accepted, so with two devices
            // attached and no matching stored port the search fails.
            if (usb_devicename.Count == 1)
            {

                // ポート番号取得
                comport_no = commport.GetComportNo(usb_devicename[0]);

            }
            else
            {

                // 検出したデバイスが複数 
                // ポートを見つける
                foreach (var device in usb_devicename.Select((item, index) => new { item, index }))
                {
                    // ポート番号取得
                    string portNo = commport.GetComportNo(device.item);

                    // 直前に設定していたポート番号と比較
                    if (Properties.Settings.Default.SetCommUsbPort.Equals(portNo))
                    {
                        // 一致している場合はそのポート番号
                        comport_no = portNo;

                        // 接続位置取得
                        socket_index = device.index;

                        // socket_index keeps the position of the matching device; GetIDN() is read
                        // at the same position below.
                        break;
                    }

                }

                // ポートが見つからなかったら
                if (comport_no == "")
                {

                    // 接続ポートをセット
                    SetCommPortLbl(false, "");

                    // 失敗
                    return false;

                }
            }

            // COMポートからシリアル番号を取得
            string[] model_serial_ver = commport.GetIDN()[socket_index].Split(',');
            // The reply is split at commas and its third field taken as the serial number; a reply
            // with fewer than three fields leaves it empty. Example: A,B,C,D gives C.
            if (model_serial_ver.Length > 2) comport_sn = model_serial_ver[2];

            // 設定ファイルに保存
            Properties.Settings.Default.SetCommUsbPort = comport_no;
            // Stored so that the next start prefers this port and the interface calls in
            // DXBeforeAfter and MeasBeforeAfter open it.
            Properties.Settings.Default.Save();

            // 接続ポートをセット
            SetCommPortLbl(true, comport_sn);
            return true;

        }

        // 通信状態セットコマンド処理
        public void SetCommPortLbl(bool connected = true,string serial = "")
        {
            // ポート接続済みの場合
            if ((connected == true) && (Properties.Settings.Default.SetCommUsbPort.Contains("COM")))
            {
                // 通信接続ポート情報
                CommPort_Lbl.Text = "Connected S/N:" + serial;
                // Connected only when the caller says so and the stored port name contains COM;
                // every other call shows the connection error box, so each failure path that calls
                // this with false stops on a dialog.
                toolTip_Main.SetToolTip(CommPort_Lbl, Resources.TTMI_conn);
            }
            else
            {
                MessageBox.Show(Resources.MsgConnErr, Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // 通信接続ポート情報
                CommPort_Lbl.Text = "RM2611 Disconnected";
                toolTip_Main.SetToolTip(CommPort_Lbl, Resources.TTMI_Disconn);
            }
        }
        // 試料厚さ単位ラベル表示変更コマンド処理
        public void SetMatUnitLbl()
        {
            // Switches the material value between volume resistivity (Meas_Unit false, from
            // Mat_res, Ω cm) and the sheet value (true, from Sheet_res, Ω cm^2), with matching
            // label and tips.
            double val;
            // 試料厚さ単位切替
            if (Set_Cnt.Default.Meas_Unit == false)
            {
                // The box is rewritten only when it already holds a number, so a cleared result
                // stays empty. Format 0.000E+00 turns 12345.6 into 1.235E+04.
                if (MatLayer_Text.Text != "" && double.TryParse(MatLayer_Text.Text, out val))
                {
                    MatLayer_Text.Text = instrument.meas_data.Mat_res.ToString("0.000E+00");
                }
                CmpR_Lbl.Text = Resources.StrVolRes;
                MatUnit_Lbl.Text = "[Ω cm]";
                toolTip_Main.SetToolTip(CmpR_Lbl, Resources.TTM_vol);
                toolTip_Main.SetToolTip(MatLayer_Text, Resources.TTM_vol);
                toolTip_Main.SetToolTip(MatUnit_Lbl, Resources.TTM_vol);
            }
            else
            {
                if (MatLayer_Text.Text != "" && double.TryParse(MatLayer_Text.Text, out val))
                {
                    MatLayer_Text.Text = instrument.meas_data.Sheet_res.ToString("0.000E+00");
                }
                CmpR_Lbl.Text = Resources.StrSurRes;
                MatUnit_Lbl.Text = "[Ω cm^2]";
                toolTip_Main.SetToolTip(CmpR_Lbl, Resources.TTM_sheet);
                toolTip_Main.SetToolTip(MatLayer_Text, Resources.TTM_sheet);
                toolTip_Main.SetToolTip(MatUnit_Lbl, Resources.TTM_sheet);
            }
        }

        // 測定結果csv保存処理
        private void Meas_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SettingsSave runs first, so the window position and the values from the settings
            // controls are written before the export.
            SettingsSave();
            text.ForMeasWriteCsv(this);
        }
        // 演算結果csv保存処理　
        private void Basic_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SettingsSave();
            text.ForBasicWriteCsv(this);
        }
        // オペレーション条件設定ファイル
        private void SettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Kept in f_set while open so SetFormDispose can dispose it if an operation starts
            // meanwhile; ShowDialog blocks here until it closes.
            f_set = new Form_set(this);
            // 設定保存
            SettingsSave();
            f_set.StartPosition = FormStartPosition.CenterParent;
            f_set.ShowDialog();
            f_set.Dispose();

        }
        // 設定ファイル画面処理
        private bool SetFormDispose()
        {
            // Removes the Ctrl+S shortcut of the settings dialog while an operation runs; the end
            // paths of MeasBeforeAfter and DXBeforeAfter set it back. Returns true only when an
            // open dialog had to be disposed.
            SettingsToolStripMenuItem.ShortcutKeys = Keys.None;

            // 開いてたら閉じる
            if (f_set != null && f_set.IsDisposed != true)
            {
                f_set.Dispose();
                return true;
            }
            return false;
        }
        
        // スペック画面表示処理
        private void Setdisp_specmode(int mode, int usb_id)
        {
            // スペック通常モード
            if (mode == 0)
            {
                // サブ
                if (usb_id == 1)
                {
                    // Mode 0 shows the label only for level 1; any other mode always shows the
                    // range text, prefixed for level 1.
                    Spec_Lbl.Text = "Auto-act";
                    Spec_Lbl.Visible = true;
                }
                else
                {
                    Spec_Lbl.Visible = false;
                }
            }
            // スペック1005モード
            else
            {
                // サブ
                if (usb_id == 1)
                {
                    Spec_Lbl.Text = "Auto-act | 100μA/5V range";
                }
                else
                {
                    Spec_Lbl.Text = "100μA/5V range";
                }
                Spec_Lbl.Visible = true;
            }
        }

        // HIOKIロゴ部シークレットモード画面処理
        private void HIOKILOGO_pictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // シークレットモード未設定の場合
            if (secret_flg == false)
            {
                // Double-clicks on the logo act on the text in Settings.Comm_Text. While not
                // armed, one fixed code arms the next double-click and masks the field, and the
                // text 1005 toggles Spec_mode; any other text does nothing.
                if (Settings.Comm_Text.Text == "DEV_MODE_CODE")
                {
                    if (MessageBox.Show(Resources.MsgDevMode, Resources.StrAppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                    {
                        Settings.Comm_Text.PasswordChar = '*';
                        secret_flg = true;
                    }
                }
                else if (Settings.Comm_Text.Text == "1005")
                {
                    int spec_md;
                    // Going from 0 to 1 turns auto range off and fixes the range, saved at once;
                    // going back to 0 leaves the range settings as they are. The new mode is
                    // written to the recovery XML and the label and controls are refreshed.
                    if (xmlf.back.Spec_mode == 0)
                    {
                        spec_md = 1;
                        Set_Cnt.Default.Meas_ARange = false;
                        Set_Cnt.Default.Meas_Range = Define.RANGE_100K;
                        Set_Cnt.Default.Save();
                    }
                    else
                    {
                        spec_md = 0;
                    }
                    // 画面にモード反映
                    Setdisp_specmode(spec_md, usbkey_id);
                    // xmlにモード反映
                    xmlf.Write_Spec(spec_md);
                    Settings.InitControl();
                }
            }
            else
            {
                // Armed: the text is taken as a password. Either way the field is unmasked and the
                // flag cleared, so each try needs a new arming.
                if (Settings.Comm_Text.Text == "DEV_FORM_PASSWORD")
                {
                    // File_ResultComm is emptied before the developer form opens and copied into
                    // Comm_Text after it closes, so the field ends with whatever that form stored
                    // there, or empty.
                    Set_Cnt.Default.File_ResultComm = "";
                    Set_Cnt.Default.Save();
                    Form_developer f_dev = new Form_developer(this);
                    f_dev.StartPosition = FormStartPosition.CenterParent;
                    f_dev.ShowDialog();
                    f_dev.Dispose();

                    Settings.Comm_Text.Text = Set_Cnt.Default.File_ResultComm;
                }
                else
                {
                    MessageBox.Show(Resources.MsgPassError, Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                Settings.Comm_Text.PasswordChar = '\0';
                secret_flg = false;
            }
        }
        // チェック実行処理
        private async void Main_Click(char mode)
        {
            // Runs one check chosen by mode, a Define.DX_Cond value passed as char. Level 0
            // confirms with a message chosen by mode; level 1 starts without asking, since ret
            // stays OK; level 2 hands the form to Program.CloseForm.
            DialogResult ret = DialogResult.OK;
            if (usbkey_id == 0)
            {
                // 確認メッセージ
                if (mode == (int)Define.DX_Cond.START_2611SHORT)
                {
                    ret = MessageBox.Show(Resources.MsgChk2611Short, Resources.StrAppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }
                else if (mode == (int)Define.DX_Cond.START_2611OPEN)
                {
                    ret = MessageBox.Show(Resources.MsgChk2611Open, Resources.StrAppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }
                else
                {
                    ret = MessageBox.Show(Resources.MsgChk9004, Resources.StrAppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                }
            }
            else if (usbkey_id == 2)
            {
                // ドングル異常時は終了
                Program.CloseForm(this);
                return;
            }
            // ユーザがOKを押した場合
            if (ret == DialogResult.OK)
            {
                // A new source for this check, so Stop_Button_Click cancels this run and not an
                // earlier one.
                cancelTokenSource = new CancellationTokenSource();
                CancellationToken cToken = cancelTokenSource.Token;

                // パス取得
                int loc = Set_Cnt.Default.File_Path.LastIndexOf("\\") + 1;
                string file_path = Set_Cnt.Default.File_Path.Substring(0, loc);
                // パス作成
                switch (mode)
                {
                    case (char)Define.DX_Cond.START_9004SHORT:
                        file_path += "CHECK_RM9004_SHORT.csv";
                        break;
                    case (char)Define.DX_Cond.START_2611SHORT:
                        file_path += "CHECK_RM2611_SHORT.csv";
                        break;
                    case (char)Define.DX_Cond.START_9004OPEN:
                        file_path += "CHECK_RM9004_OPEN.csv";
                        break;
                    case (char)Define.DX_Cond.START_2611OPEN:
                        file_path += "CHECK_RM2611_OPEN.csv";
                        break;
                }
                // 操作前情報セット
                if (DXBeforeAfter(cToken,mode))
                {
                    // 日時取得
                    instrument.meas_data.dnow = DateTime.Now;
                    // 抵抗測定開始
                    int result = await Task.Run(() => { return instrument.Check2W(this, cToken, mode); });
                    switch (result)
                    {
                        // 正常終了
                        case (int)Measurement.Meas_Cond.NORM_END:
                            // CSV書き出し
                            text.ForContWriteCsv(instrument.meas_data, file_path, true);

                            // 抵抗測定2端子判定　RM9004ショート
                            if (mode == (int)Define.DX_Cond.START_9004SHORT)
                            {
                                // Short check: the four-terminal potential check follows only when
                                // no two-terminal error was found; the contact results have
                                // already been written above.
                                if (instrument.meas_data.check2term_err == false)
                                {
                                    // 日時取得
                                    instrument.meas_data.dnow = DateTime.Now;
                                    // ポテンシャルチェック開始
                                    result = await Task.Run(() => { return instrument.PotCheck(this, cToken, true); });
                                    switch (result)
                                    {
                                        // 正常終了　NGありのとき
                                        case (int)Measurement.Meas_Cond.NORM_END:
                                        // Both ends write the potential results; only level 0
                                        // shows the error form, since level 1 is driven through
                                        // status files.
                                        case (int)Measurement.Meas_Cond.ABNORM_END:
                                            // ポテンシャルチェックエラー時
                                            if ((instrument.meas_data.check4term_err == true) && (usbkey_id == 0))
                                            {
                                                // エラーフォーム出力　
                                                Form_poterr f_poterr = new Form_poterr();
                                                ret = f_poterr.ShowDialog();
                                                f_poterr.Dispose();
                                            }
                                            // CSV書き出し
                                            text.ForResWriteCsv(instrument.meas_data, file_path);
                                            break;
                                        // CHアレイコントローラ通信失敗
                                        case (int)Measurement.Meas_Cond.RECALC_END:
                                            SetCommPortLbl(false, "");
                                            break;
                                    }
                                }
                                // 接触状態エラー
                                else
                                {
                                    // 進捗状況設定
                                    State.SetProgressMeas(Define.PIN_NUM + Define.ALL_NUM);

                                    // エラーフォーム出力（ピン抜き）
                                    if (usbkey_id == 0)
                                    {
                                        // Before this form, the progress bar is set to PIN_NUM +
                                        // ALL_NUM, the maximum DXBeforeAfter chose for the short
                                        // check, so it reads complete although the potential check
                                        // was skipped.
                                        Form_pinerr f_pinerr = new Form_pinerr(this, true);
                                        ret = f_pinerr.ShowDialog();
                                        f_pinerr.Dispose();
                                    }
                                }
                            }
                            else if (mode == (int)Define.DX_Cond.START_9004OPEN)
                            {
                                // Open check: a two-terminal error only brings the pin error form,
                                // with false as its second argument; no potential check follows.
                                if (instrument.meas_data.check2term_err == true)
                                {
                                    // エラーフォーム出力（接触状態）
                                    if (usbkey_id == 0)
                                    {
                                        Form_pinerr f_pinerr = new Form_pinerr(this, false);
                                        ret = f_pinerr.ShowDialog();
                                        f_pinerr.Dispose();
                                    }
                                }
                            }
                            break;
                        // 通信失敗
                        case (int)Measurement.Meas_Cond.RECALC_END:
                            SetCommPortLbl(false, "");
                            break;
                    }
                }
                // 関数操作後情報セット
                DXBeforeAfter(cToken, (char)Define.DX_Cond.END);

                // ステータスファイルをIdleに戻す
                if (usbkey_id == 1)
                {
                    // The status file returns to Idle from Open after the open check and from
                    // Short after every other mode, matching the two names the watcher turns into
                    // checks.
                    if (mode == (int)Define.DX_Cond.START_9004OPEN)
                    {
                        var fi = new FileInfo(subset.Work_path + "\\Open");
                        StatusFileRename(ref fi, "Idle");
                    }
                    else
                    {
                        var fi = new FileInfo(subset.Work_path + "\\Short");
                        StatusFileRename(ref fi, "Idle");
                    }
                }
            }
        }

        // RM9004　確認ファイル出力（2端子短絡）
        private void Short_9004_Click(object sender, EventArgs e)
        {
            // Each menu item passes its DX_Cond value as a char; Main_Click derives the file name
            // and progress range from it.
            Main_Click((char)Define.DX_Cond.START_9004SHORT);
        }
        private void Open_9004_Click(object sender, EventArgs e)
        {
            Main_Click((char)Define.DX_Cond.START_9004OPEN);
        }

        // RM2611　確認ファイル出力（2端子短絡）
        private void Short_2611_Click(object sender, EventArgs e)
        {
            Main_Click((char)Define.DX_Cond.START_2611SHORT);
        }
        private void Open_2611_Click(object sender, EventArgs e)
        {
            Main_Click((char)Define.DX_Cond.START_2611OPEN);
        }
        // RM2611　確認ファイル出力（標準試料）
        private async void Std_2611_Click(object sender, EventArgs e)
        {
            // 標準試料実行確認メッセージ
            if (MessageBox.Show(Resources.MsgChk2611, Resources.StrAppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {
                // Standard-sample check: a potential check, then a full analysis under fixed
                // conditions, then a pass or fail against the recovered reference values.
                cancelTokenSource = new CancellationTokenSource();
                CancellationToken cToken = cancelTokenSource.Token;

                // パス取得
                int loc = Set_Cnt.Default.File_Path.LastIndexOf("\\") + 1;
                string file_path = Set_Cnt.Default.File_Path.Substring(0, loc); 
                // パス作成
                file_path = file_path + "CHECK_RM2611.csv";
                // 操作前情報セット（標準試料）
                if (DXBeforeAfter(cToken, (char)Define.DX_Cond.START_2611STD))
                {
                    // 日時取得
                    instrument.meas_data.dnow = DateTime.Now;
                    // ポテンシャルチェック開始
                    int result = await Task.Run(() => { return instrument.PotCheck(this, cToken, false); });
                    switch (result)
                    {
                        // 正常終了　NGありのとき
                        case (int)Measurement.Meas_Cond.NORM_END:
                        // Both ends write the potential results; the analysis runs only when
                        // check4term_err is false.
                        case (int)Measurement.Meas_Cond.ABNORM_END:
                            // CSV書き出し
                            text.ForResWriteCsv(instrument.meas_data, file_path);
                            // ポテンシャルチェック判定がGood判定
                            if (instrument.meas_data.check4term_err == false)
                            {
                                // 抵抗値条件を標準試料の値に設定
                                // 標準試料出荷時条件セット
                                Set_Cnt.Default.Ana_Materal   = 50.00;       // サンプル平板の厚さ解析値
                                // These conditions are written into Set_Cnt without saving;
                                // SetCntReload after the switch restores the saved ones whatever
                                // the check returned.
                                Set_Cnt.Default.Ana_Current = 20.00;         // サンプル平面の厚さ比較値
                                Set_Cnt.Default.Ana_Volume = 2.7E-6;         // 固有抵抗値（整合）
                                Set_Cnt.Default.Ana_Area = 0;           // 測定面積
                                Set_Cnt.Default.Ana_Resolution = 0;     // 調整観点
                                Set_Cnt.Default.Ana_Repeat = 30;         // 繰返し回数
                                Set_Cnt.Default.Ana_Reduction = 1.0;         // 緩和係数
                                Set_Cnt.Default.Ana_ResInit = 0;        // 解析初期値方法
                                // The analysis bar and the settings controls show the temporary
                                // conditions while the calculation runs.
                                State.SetAnaBarMax(Set_Cnt.Default.Ana_Repeat);
                                Settings.InitControl();
                                // 日時取得
                                instrument.meas_data.dnow = DateTime.Now;
                                // 演算をする
                                if (await Task.Run(() => { return instrument.MainCalcProcess(this, cancelTokenSource, false, true); }) == true)
                                {
                                    // 体積固有抵抗値を結果一覧に記録
                                    instrument.ShowResistance(this, 3);
                                }
                                // 中断されていなければ良否判定
                                if (!cancelTokenSource.IsCancellationRequested)
                                {
                                    // 良否判定を行う
                                    {
                                        // Pass band: each reference plus or minus its tolerance
                                        // percentage. Example: comp_ref 100 with Dev_2611Comprdg 5
                                        // gives a tolerance of 5 and a band of 95 to 105; Mat_res
                                        // must lie in it, and Int_res in the band built from
                                        // inter_ref the same way. Values equal to a bound pass.
                                        double comp_tol = xmlf.back.comp_ref * Set_Cnt.Default.Dev_2611Comprdg * 0.01;
                                        double comp_min = xmlf.back.comp_ref - comp_tol;
                                        double comp_max = xmlf.back.comp_ref + comp_tol;
                                        double inter_tol = xmlf.back.inter_ref * Set_Cnt.Default.Dev_2611Interrdg * 0.01;
                                        double inter_min = xmlf.back.inter_ref - inter_tol;
                                        double inter_max = xmlf.back.inter_ref + inter_tol;
                                        // 良否判定
                                        if ((comp_min > instrument.meas_data.Mat_res) || (comp_max < instrument.meas_data.Mat_res) 
                                            || (inter_min > instrument.meas_data.Int_res) || (inter_max < instrument.meas_data.Int_res))
                                        {
                                            // 解析値不良フラグ
                                            instrument.meas_data.checkana_err = true;
                                            // 結果を表示
                                            this.Invoke(new System.Action(() =>
                                            {
                                                // Invoke shows the box on the form's thread; after
                                                // the await this code already runs there, so the
                                                // call executes in place.
                                                MessageBox.Show(Resources.MsgChkAnaError, Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }));
                                        }
                                        else
                                        {
                                            // csv吐き出し
                                            text.ForChk2611StdWriteCsv(instrument.meas_data, file_path);
                                            // The check file is written only on a pass; a failure
                                            // leaves checkana_err set and writes nothing more.
                                            this.Invoke(new System.Action(() =>
                                            {
                                                MessageBox.Show(Resources.MsgChkOK, Resources.StrAppName, MessageBoxButtons.OK);
                                            }));
                                        }
                                    }
                                }
                            }
                            break;
                        // 通信失敗
                        case (int)Measurement.Meas_Cond.RECALC_END:
                            SetCommPortLbl(false, "");
                            break;
                    }
                }
                // 解析条件セット
                SetCntReload();

                // 関数操作後情報セット
                DXBeforeAfter(cToken, (char)Define.DX_Cond.END);
            }
        }
        /// <summary>
        /// Brackets a check: END restores the form, closes the interface and always returns true;
        /// any other mode opens the interface on the stored port, returning false with the
        /// disconnected label if that fails, then locks the controls and sets the progress range
        /// for the mode.
        /// </summary>
        public bool DXBeforeAfter(System.Threading.CancellationToken cToken, char mode)
        {
            // 処理後戻り値
            bool ret_val = false;

            // 操作終了後設定
            if (mode == (char)Define.DX_Cond.END)
            {
                // A cancelled run clears both bars; a completed one beeps when notices are on.
                // Restart_Button is not re-enabled here.
                if (cToken.IsCancellationRequested == true)
                {
                    State.SetProgressMeas(0);
                    State.SetProgressAna(0);
                }
                // 測定通知音有効なら
                else if (Set_Cnt.Default.General_Notice == true)
                {
                    // 通知音[ポー]
                    Tools.Beep();
                }
                // ボタン表示設定
                Start_Button.Enabled = menuStrip1.Enabled = Settings.Enabled = HIOKILOGO_pictureBox.Enabled = true;
                SettingsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
                Stop_Button.Enabled = false;

                // 状態情報設定
                State.SetStatus(Resources.StrEnd);

                // RM3545を閉じる
                instrument.CloseInterface();
            }
            else
            {
                // RM3545を開く
                if (instrument.OpenInterface(Properties.Settings.Default.SetCommUsbPort) == false)
                {
                    SetCommPortLbl(false, "");
                    return ret_val;
                }
                // The label is filled from a serial number kept in the settings rather than the
                // one SearchComportforAConn read.
                this.SetCommPortLbl(true, Properties.Settings.Default.RM3545Serial);

                // 測定値未表示設定
                instrument.InitShowResistance();

                // ボタン表示設定
                Start_Button.Enabled = Restart_Button.Enabled = menuStrip1.Enabled = Settings.Enabled = HIOKILOGO_pictureBox.Enabled = false;
                // An open settings dialog is closed and Ctrl+S removed before the check runs.
                SetFormDispose();
                Menu_SaveBasic = Menu_SaveMeas = false;
                Stop_Button.Enabled = true;

                // 結果表示変数を初期化
                InitDisplay((char)Meas_Cond.START);
                // 状態情報設定
                State.SetStatus(Resources.StrDX);
                // 進捗表示設定
                if (mode == (char)Define.DX_Cond.START_9004SHORT)
                {
                    // The short check's bar spans PIN_NUM + ALL_NUM, since it runs the
                    // two-terminal and the potential check; the standard sample spans ALL_NUM, the
                    // open checks PIN_NUM.
                    State.SetMeasBarMax(Define.PIN_NUM + Define.ALL_NUM);
                }
                // 標準試料
                else if (mode == (char)Define.DX_Cond.START_2611STD)
                {
                    State.SetMeasBarMax(Define.ALL_NUM);
                }
                else
                {
                    State.SetMeasBarMax(Define.PIN_NUM);
                }
            }
            ret_val = true;

            return ret_val;
        }
        private void ChangeLanguage(string lang)
        {
            // Nothing happens for the language already stored; otherwise it is saved and the
            // application restarted, since the culture is applied only in the constructor.
            if (Properties.Settings.Default.Language != lang)
            {
                Properties.Settings.Default.Language = lang;
                Properties.Settings.Default.Save();

                MessageBox.Show(Resources.MsgChange, Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.RestartApplication();
            }
        }
        private void JA_Click(object sender, EventArgs e)
        {
            this.ChangeLanguage("ja-JP");
        }

        private void EN_Click(object sender, EventArgs e)
        {
            this.ChangeLanguage("en-US");
        }
        private void ZH_Click(object sender, EventArgs e)
        {
            this.ChangeLanguage("zh-CN");
        }
        private void KO_Click(object sender, EventArgs e)
        {
            this.ChangeLanguage("ko-KR");
        }

        private void Version_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_version f_v = new Form_version();
            f_v.StartPosition = FormStartPosition.CenterParent;
            f_v.ShowDialog();
            f_v.Dispose();
        }

        // 終了処理
        private void Exit_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing and FormClosed, which save the settings and, at level 1,
            // remove the status files.
            Close();
        }

        // 測定開始処理
        private async void Start_Button_Click(object sender, EventArgs e)
        {
            // fi names the status file the later renames start from. The default, Waiting for
            // contact, fits a watcher-triggered start with the open wait on, because the Renamed
            // handler renames Start to that name right after this method first awaits.
            FileInfo fi = new FileInfo(subset.Work_path + "\\Waiting for contact");
            bool rename_event = true;
            // The dongle is read again on every start, so a level change takes effect here; level
            // 2 hands the form to Program.CloseForm.
            usbkey_id = usb_k.Check();
            // サブスペックの場合
            if (usbkey_id == 1)
            {
                // An existing Idle file means a direct click: with the open wait on, Idle becomes
                // Waiting for contact now; without it, fi points at Idle. rename_event false marks
                // that no Start rename led here, so the instruction CSV is not re-read.
                if (File.Exists(subset.Work_path + "\\Idle"))
                {
                    if (Set_Cnt.Default.Meas_AStart == true)
                    {
                        StatusFileRename("Waiting for contact");
                    }
                    else
                    {
                        fi = new FileInfo(subset.Work_path + "\\Idle");
                    }
                    rename_event = false;
                }
                else if (Set_Cnt.Default.Meas_AStart == false)
                {
                    // A watcher-triggered start without the open wait keeps the Start file, which
                    // later becomes Measurement.
                    fi = new FileInfo(subset.Work_path + "\\Start");
                }
            }
            else if (usbkey_id == 2)
            {
                // ドングル異常時は終了
                Program.CloseForm(this);
                return;
            }
            // Each pass waits for contact, measures and analyses; the end of the loop decides
            // whether another pass follows.
            for (; ; )
            {

                // A fresh source per pass; Stop cancels only the pass that is running.
                cancelTokenSource = new CancellationTokenSource();
                CancellationToken cToken = cancelTokenSource.Token;

                // 測定終了形態
                char meas_flg = (char)OPE_STAT.MEAS;

                // 操作前情報セット
                if (MeasBeforeAfter(cToken, (char)Meas_Cond.START) == false)
                {
                    // サブスペックの場合
                    if (usbkey_id == 1)
                    {
                        // MeasBeforeAfter fails only when the interface cannot be opened; the
                        // status returns to Idle and the method ends without the end handling, as
                        // nothing was started.
                        StatusFileRename("Idle");
                    }
                    return;
                }

                // 自動開始接触判定処理
                int state_flg = await Task.Run(() => { return instrument.AutoStart(this, cToken, true); });
                // AutoStart with true waits for the contact on a worker thread; NORM_END
                // continues, and any other result runs the abnormal end in the default branch and
                // returns.
                switch (state_flg)
                {
                    // 正常終了
                    case (int)Measurement.Meas_Cond.NORM_END:
                        // サブスペックの場合
                        if (usbkey_id == 1)
                        {
                            if (rename_event == true)
                            {
                                // A start requested through the Start file re-reads the
                                // instruction CSV with true before measuring; if that fails the
                                // pass is cancelled, so the later steps stop at their cancellation
                                // checks.
                                if (text.ForAMReadCsv(subset, true) == false)
                                {
                                    cancelTokenSource.Cancel();
                                }
                                Settings.InitControl();
                            }
                            // The status moves to Measurement from the file fi names, and fi
                            // follows the new name.
                            StatusFileRename(ref fi, "Measurement");
                        }

                        // 状態情報設定
                        State.Message_Lbl.Text = String.Empty;

                        // 設定ファイル表示設定
                        menuStrip1.Enabled = Settings.Enabled = HIOKILOGO_pictureBox.Enabled = false;
                        // Contact reached: settings and menus are locked and an open settings
                        // dialog is closed.
                        SetFormDispose();

                        // 補助モードの場合
                        if (Set_Cnt.Default.Meas_Mode == 2)
                        {
                            // オペ条件リストを取得する
                            List<string> lst_ana = text.GetOpenFilePathList(Set_Cnt.Default.File_Basicpath.Substring(0, Set_Cnt.Default.File_Basicpath.LastIndexOf("\\")), Set_Cnt.Default.File_Basicpath.Substring(Set_Cnt.Default.File_Basicpath.LastIndexOf("\\") + 1), true);
                            // Auxiliary mode (Meas_Mode 2) measures nothing: it reloads stored
                            // files matched in the folder and by the name of File_Basicpath and
                            // analyses each. Example: X\calcdata.csv splits into X and
                            // calcdata.csv. A null list leaves meas_flg at MEAS, so the pass ends
                            // abnormally.
                            if (lst_ana != null)
                            {
                                // 演算回数横棒表示
                                State.SetAnaLbl();
                                // リストの数分、処理を行う
                                foreach (var s in lst_ana.Select((item, index) => new { item, index }))
                                {
                                    // 体積固有抵抗値と界面抵抗値を初期化
                                    instrument.InitShowResistance();
                                    // ステータス表示（ファイル数）
                                    State.SetAnaFileCnt(s.index + 1 + "/" + lst_ana.Count().ToString());
                                    // オペ条件ファイル読み込み
                                    if (text.ForAnalysisReadCsv(ref instrument.meas_data, s.item) == true)
                                    {
                                        // 繰返し数設定
                                        int loopcnt = 1;
                                        // With Ana_Single off every row of f_diff is run; with it
                                        // on, only the current Set_Cnt conditions, once.
                                        if (Set_Cnt.Default.Ana_Single == false)
                                        {
                                            loopcnt = f_diff.RetRowNum();
                                        }
                                        for (int i = 0; i < loopcnt; i++)
                                        {
                                            // ステータス表示（条件数） 
                                            State.SetMultiCnt((i + 1) + "/" + loopcnt.ToString());

                                            if (Set_Cnt.Default.Ana_Single == false)
                                            {
                                                // 差分解析条件を読み込み
                                                if (f_diff.ReadCondition(this, i, true) == false)
                                                {
                                                    // ReadCondition with true writes the row into
                                                    // Set_Cnt; a bad row ends the rows for this file.
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                State.SetAnaBarMax(Set_Cnt.Default.Ana_Repeat);
                                            }

                                            // 条件反映
                                            Settings.InitControl();
                                            // A failed or cancelled calculation ends the rows for
                                            // this file; the cancellation check after the row loop
                                            // then ends the file loop as well.
                                            if (await Task.Run(() => { return instrument.MainCalcProcess(this, cancelTokenSource, false, false); }) == false)
                                            {
                                                break;
                                            }
                                            // 体積固有抵抗値を結果一覧に記録
                                            InitElectrodePara();
                                            instrument.ShowResistance(this, Set_Cnt.Default.Meas_Mode);
                                            // One successful calculation is enough for the pass to
                                            // count as finished.
                                            meas_flg = (char)OPE_STAT.END;
                                        }
                                        // 中断時
                                        if (cancelTokenSource.IsCancellationRequested == true)
                                        {
                                            break;
                                        }
                                    }
                                }
                                // 解析条件再読み込み
                                SetCntReload();
                            }
                        }
                        // 他オペ
                        else
                        {
                            // 開放電位測定実施回数加算
                            xmlf.Up_MCnt();
                            // ストップウォッチ作成
                            Stopwatch sw = new Stopwatch();
                            // Every other mode counts one measurement in the recovery data, which
                            // drives the maintenance form below, and times the run from here until
                            // the resistance data is in.
                            sw.Restart();
                            // do ... while (false) runs once; each break jumps straight to the
                            // status handling after it, with state_flg and meas_flg telling how
                            // far the pass got.
                            do
                            {
                                // マルチプレクサ確認
                                state_flg = instrument.CheckMux();
                                // CheckMux runs on the form's thread; any result other than
                                // NORM_END skips the block and leaves meas_flg at MEAS.
                                if (state_flg == (int)Measurement.Meas_Cond.NORM_END)
                                {
                                    // 日時取得
                                    instrument.meas_data.dnow = DateTime.Now;
                                    // 開放電位測定開始前に接触状態検査実施
                                    if (Set_Cnt.Default.Meas_Contact == true)
                                    {
                                        State.SetStatus(Resources.StrContact);
                                        state_flg = await Task.Run(() => { return instrument.ContactCheck(this, cToken); });
                                        // 正常終了
                                        if (state_flg == (int)Measurement.Meas_Cond.NORM_END)
                                        {
                                            // CSVにコンタクト結果保存処理
                                            if (Set_Cnt.Default.File_Contact == true)
                                            {
                                                // Contact results go next to File_Path with CC_
                                                // inserted before the file name. Example: X\meas.csv
                                                // becomes X\CC_meas.csv.
                                                text.ForContWriteCsv(instrument.meas_data, Set_Cnt.Default.File_Path.Insert(Set_Cnt.Default.File_Path.LastIndexOf("\\") + 1, "CC_"), false);
                                            }
                                            if (instrument.ShowContactError(this) == false)
                                            {
                                                // コンタクトエラー時は異常終了
                                                state_flg = (int)Measurement.Meas_Cond.ABNORM_END;
                                                // A contact error becomes ABNORM_END, which the
                                                // handling after the block treats as a contact
                                                // error.
                                                break;
                                            }
                                        }
                                        // 失敗　接続エラー
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    // 適切レンジ判定
                                    if (Set_Cnt.Default.Meas_ARange == true)
                                    {
                                        // With auto range the data comes from AutoRange; otherwise
                                        // GetRData measures in the set range. Either failing ends
                                        // the pass with meas_flg at MEAS.
                                        state_flg = await Task.Run(() => { return instrument.AutoRange(this, cToken); });
                                        if (state_flg != (int)Measurement.Meas_Cond.NORM_END)
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // 抵抗データ取得
                                        state_flg = await Task.Run(() => { return instrument.GetRData(this, cToken, (int)Measurement.Conf_Query.RD_Mode.NORMAL); });
                                        if (state_flg != (int)Measurement.Meas_Cond.NORM_END)
                                        {
                                            break;
                                        }
                                    }
                                    sw.Stop();
                                    // Elapsed covers the mux check, the optional contact check and
                                    // the data acquisition.
                                    instrument.meas_data.meas_time = sw.Elapsed;
                                    // 測定で正常終了
                                    meas_flg = (char)OPE_STAT.ANALYSIS;

                                    // 解析モードの場合
                                    if (Set_Cnt.Default.Meas_Mode == 0)
                                    {
                                        // 進捗表示設定
                                        State.SetAnaBarMax(Set_Cnt.Default.Ana_Repeat);
                                        // Open電位待ち時間有
                                        if (Set_Cnt.Default.Meas_AStart == true)
                                        {
                                            // 進捗表示設定
                                            State.Message_Lbl.Text = Resources.MsgMeasEnUpTF;
                                            // サブスペックの場合
                                            if (usbkey_id == 1)
                                            {
                                                // The status reports Waiting for open while the
                                                // open-potential wait, started as its own task, and
                                                // the calculation run at the same time; the wait is
                                                // awaited only after the result is shown.
                                                StatusFileRename(ref fi, "Waiting for open");
                                            }
                                            // Open電位移着電圧測定
                                            Task<int> open_task = Task.Run(() => { return instrument.AutoStart(this, cancelTokenSource.Token, false); });

                                            // 界面抵抗値算出処理
                                            if (await Task.Run(() => { return instrument.MainCalcProcess(this, cancelTokenSource, true, true); }))
                                            {
                                                // 体積固有抵抗値を結果一覧に記録
                                                instrument.ShowResistance(this, Set_Cnt.Default.Meas_Mode);

                                            }
                                            // 演算失敗時は測定データ保存
                                            else if (cancelTokenSource.IsCancellationRequested == false)
                                            {
                                                // A calculation that failed without a cancel still
                                                // saves the raw measurement when the save box is
                                                // ticked.
                                                if (Settings.Meas_Check.Checked == true)
                                                {
                                                    text.ForMeasWriteCsv(this);
                                                }
                                            }
                                            // 進捗表示設定
                                            State.Message_Lbl.Text = Resources.MsgMeasUpTF;
                                            State.SetStatus(Resources.StrOpen);

                                            // The open wait must end normally; otherwise the pass
                                            // stops with meas_flg at ANALYSIS.
                                            state_flg = await open_task;
                                            if (state_flg != (int)Measurement.Meas_Cond.NORM_END)
                                            {
                                                break;
                                            }
                                        }
                                        // 開放電位待ちなし
                                        else
                                        {
                                            // 界面抵抗値算出処理
                                            if (await Task.Run(() => { return instrument.MainCalcProcess(this, cancelTokenSource, true, true); }) == false)
                                            {
                                                if (cancelTokenSource.IsCancellationRequested == false)
                                                {
                                                    // 測定結果保存ONの場合
                                                    if (Settings.Meas_Check.Checked == true)
                                                    {
                                                        text.ForMeasWriteCsv(this);
                                                    }
                                                }
                                                // Without the open wait, a failed calculation ends
                                                // the pass at ANALYSIS.
                                                break;
                                            }
                                            // 体積固有抵抗値を結果一覧に記録
                                            instrument.ShowResistance(this, Set_Cnt.Default.Meas_Mode);
                                        }
                                    }
                                    // その他
                                    else
                                    {
                                        // 電位データ処理
                                        if (instrument.MainTrimPotData(this, true, true))
                                        {
                                            // 測定結果を表示
                                            instrument.ShowResistance(this, Set_Cnt.Default.Meas_Mode);
                                        }
                                        // Open電位待ち時間有
                                        if (Set_Cnt.Default.Meas_AStart == true)
                                        {
                                            // 進捗表示設定
                                            State.Message_Lbl.Text = Resources.MsgMeasUpTF;
                                            // サブスペックの場合
                                            if (usbkey_id == 1)
                                            {
                                                // Mode 1 calls MainTrimPotData on the form's thread
                                                // instead of MainCalcProcess, then waits for the
                                                // open potential as mode 0 does.
                                                StatusFileRename(ref fi, "Waiting for open");
                                            }
                                            State.SetStatus(Resources.StrOpen);
                                            // Open電位移着電圧測定
                                            state_flg = await Task.Run(() => { return instrument.AutoStart(this, cancelTokenSource.Token, false); });
                                            if (state_flg != (int)Measurement.Meas_Cond.NORM_END)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    // 測定正常終了
                                    meas_flg = (char)OPE_STAT.END;
                                }
                            } while (false);
                            // ステータス表示設定
                            if (meas_flg != (char)OPE_STAT.END && !cancelTokenSource.IsCancellationRequested)
                            {
                                // 通信エラー
                                if (state_flg == (int)Measurement.Meas_Cond.RECALC_END)
                                {
                                    // Handles a pass that neither finished nor was cancelled: the
                                    // port label for a lost link, the raw data, the open wait and
                                    // CONT for a contact or measurement error.
                                    SetCommPortLbl(false, "");
                                }
                                // コンタクトエラー
                                else if (state_flg == (int)Measurement.Meas_Cond.ABNORM_END)
                                {
                                    // 測定データ保存
                                    if (Set_Cnt.Default.Meas_Mode == 0 && Settings.Meas_Check.Checked == true)
                                    {
                                        // Only analysis mode saves the raw data on this path.
                                        text.ForMeasWriteCsv(this);
                                    }
                                    // Open前電位待ち時間有の場合
                                    if (Set_Cnt.Default.Meas_AStart == true)
                                    {
                                        // 測定前に中断した場合OPEN計測処理実行
                                        if (meas_flg == (char)OPE_STAT.MEAS)
                                        {
                                            // 進捗表示設定
                                            State.Message_Lbl.Text = Resources.MsgMeasUpTF;
                                            // サブスペックの場合
                                            if (usbkey_id == 1)
                                            {
                                                // A pass that failed before any data still runs the
                                                // open wait, as the normal path does after its data;
                                                // unless that is cancelled, CONT keeps the loop
                                                // going without an abnormal end.
                                                StatusFileRename(ref fi, "Waiting for open");
                                            }
                                            State.SetStatus(Resources.StrOpen);
                                            // Open電位移着電圧測定
                                            state_flg = await Task.Run(() => { return instrument.AutoStart(this, cancelTokenSource.Token, false); });
                                            // CHアレイコントローラ通信失敗
                                            if (state_flg == (int)Measurement.Meas_Cond.RECALC_END)
                                            {
                                                SetCommPortLbl(false, "");
                                            }
                                            else
                                            {
                                                if (!cancelTokenSource.IsCancellationRequested)
                                                {
                                                    meas_flg = (char)OPE_STAT.CONT;
                                                }
                                            }
                                        }
                                        else if (meas_flg == (char)OPE_STAT.ANALYSIS)
                                        {
                                            // A failure after the data was in (ANALYSIS) also
                                            // becomes CONT here.
                                            meas_flg = (char)OPE_STAT.CONT;
                                        }
                                    }
                                }
                            }
                            if (usbkey_id == 0)
                            {
                                // Level 0 shows the maintenance form whenever the count is a
                                // multiple of Admin_Mainte. Example: with 100 it appears at counts
                                // 100, 200 and so on.
                                if (xmlf.back.MeasCnt%xmlf.back.Admin_Mainte==0)
                                {
                                    {
                                        Form_mainte f_mainte = new Form_mainte(true);
                                        f_mainte.ShowDialog();
                                        f_mainte.Dispose();
                                    }
                                }
                            }
                        }
                        break;
                    // 自動開始失敗
                    default:
                        // Contact never reached: the abnormal end restores the controls, the
                        // interface is closed and level 1 returns to Idle before the method
                        // leaves.
                        if (state_flg == (int)Measurement.Meas_Cond.RECALC_END)
                        {
                            SetCommPortLbl(false, "");
                        }
                        MeasBeforeAfter(cToken, (char)Meas_Cond.ABNORM_END);
                        instrument.CloseInterface();
                        if (usbkey_id == 1)
                        {
                            StatusFileRename(ref fi, "Idle");
                        }
                        return;
                }
                // 測定後情報セット
                if (meas_flg == (char)OPE_STAT.END)
                {
                    // END ends normally, CONT skips the end handling because the loop goes on, and
                    // MEAS or ANALYSIS end abnormally.
                    MeasBeforeAfter(cToken, (char)Meas_Cond.NORM_END);
                }
                else if (meas_flg != (char)OPE_STAT.CONT)
                {
                    MeasBeforeAfter(cToken, (char)Meas_Cond.ABNORM_END);
                }
                // RM3545を閉じる
                instrument.CloseInterface();
                // 開放電位待ちありの場合
                if (Set_Cnt.Default.Meas_AStart == true)
                {
                    // 測定中断された場合、測定未完了の場合、ループ終了
                    if (cancelTokenSource.IsCancellationRequested || meas_flg == (char)OPE_STAT.MEAS
                        || meas_flg == (char)OPE_STAT.ANALYSIS)
                    {
                        // With the open wait the loop repeats until a cancel or an unfinished
                        // pass, sending the status back to Waiting for contact; without it, only a
                        // ticked Cont_Check repeats it.
                        break;
                    }
                    // コンタクト待ちに戻す
                    if (usbkey_id == 1)
                    {
                        StatusFileRename(ref fi, "Waiting for contact");
                    }
                }
                // 連続測定チェックが入っていない場合、ループ終了
                else if (Cont_Check.Checked == false)
                {
                    break;
                }
            }
            // サブスペックの場合
            if (usbkey_id == 1)
            {
                // Every way out of the loop ends at Idle for level 1.
                StatusFileRename(ref fi, "Idle");
            }
        }

        private void Form_main_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 starts a measurement only while the Start button is enabled; the form receives
            // keys first because KeyPreview is on.
            if ((e.KeyCode == Keys.F5) && (Start_Button.Enabled == true))
            {
                Start_Button.PerformClick();
            }
        }

        // 再演算処理
        private async void Restart_Button_Click(object sender, EventArgs e)
        {
            // Recalculation reuses the data already held by instrument; no interface is opened,
            // because MeasBeforeAfter opens it only for START.
            cancelTokenSource = new CancellationTokenSource();
            CancellationToken cToken = cancelTokenSource.Token;
            // 操作前情報セット
            MeasBeforeAfter(cToken, (char)Meas_Cond.RECALC);

            // 設定ファイル表示設定
            Settings.Enabled = menuStrip1.Enabled = HIOKILOGO_pictureBox.Enabled = false;
            // Locked after MeasBeforeAfter, which may have enabled Settings for the open wait.
            SetFormDispose();

            // 進捗表示設定
            State.SetAnaBarMax(Set_Cnt.Default.Ana_Repeat);
            // 体積固有抵抗値測定処理
            if (await Task.Run(() =>
            {
                // A true result records the values with mode 2; in either case RECALC_END then
                // restores the controls.
                return instrument.MainCalcProcess(this, cancelTokenSource, false, false);
            }))
            {
                // 体積固有抵抗値を結果一覧に記録
                instrument.ShowResistance(this, 2);
            }
            // 操作後情報セット
            MeasBeforeAfter(cToken, (char)Meas_Cond.RECALC_END);
        }

        // 測定操作前後情報セット
        public bool MeasBeforeAfter(System.Threading.CancellationToken cToken,char mode)
        {
            // 処理後戻り値
            bool ret_val = false;

            // 操作終了後設定
            if (mode > (char)Meas_Cond.RECALC)
            {
                // 中断時または異常終了時
                if ((cToken.IsCancellationRequested ==  true) || (mode == (char)Meas_Cond.ABNORM_END))
                {
                    // ボタン表示設定
                    Start_Button.Enabled = menuStrip1.Enabled = Settings.Enabled = HIOKILOGO_pictureBox.Enabled = true;
                    // Cancelled or abnormal end: all controls return except Restart, which comes
                    // back only after a recalculation without the open wait; both bars are cleared
                    // and, without the open wait, a non-cancelled abnormal end beeps.
                    SettingsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
                    Stop_Button.Enabled = false;

                    // 状態情報設定
                    State.SetStatus(Resources.StrEnd);

                    // 進捗表示設定
                    State.SetProgressMeas(0);
                    State.SetProgressAna(0);
                    // 開放電位待ちなしの場合
                    if (Set_Cnt.Default.Meas_AStart == false)
                    {
                        // 再演算終了時
                        if (mode == (char)Meas_Cond.RECALC_END)
                        {
                            Restart_Button.Enabled = true;
                        }

                        // キャンセルされてなく測定通知音有効なら
                        if ((cToken.IsCancellationRequested == false) && (mode == (char)Meas_Cond.ABNORM_END) && (Set_Cnt.Default.General_Notice == true))
                        {
                            // 通知音[ポー]
                            Tools.Beep();
                        }
                    }
                    else
                    {
                        State.Message_Lbl.Text = String.Empty;
                    }
                }
                else
                {
                    // 開放電位待ちなしの場合 (a recalculation does not wait for the open potential)
                    if (Set_Cnt.Default.Meas_AStart == false || mode == (char)Meas_Cond.RECALC_END)
                    {
                        // ボタン表示設定
                        Start_Button.Enabled = Restart_Button.Enabled = menuStrip1.Enabled = Settings.Enabled = HIOKILOGO_pictureBox.Enabled = true;
                        // A normal end restores the controls only without the open wait or after a
                        // recalculation; with the open wait and NORM_END they stay locked because
                        // the Start loop goes straight to the next contact wait.
                        SettingsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
                        Stop_Button.Enabled = false;

                        // 状態情報設定
                        State.SetStatus(Resources.StrEnd);

                        // 測定通知音有効なら
                        if (Set_Cnt.Default.General_Notice == true)
                        {
                            // 通知音[ポー]
                            Tools.Beep();
                        }
                    }
                    // 測定正常終了
                    if (mode == (char)Meas_Cond.NORM_END)
                    {
                        // 解析モード
                        if (Set_Cnt.Default.Meas_Mode == 0)
                        {
                            // Mode 0 enables both save menus, mode 2 and recalculations only the
                            // measurement one; mode 1 enables neither.
                            Menu_SaveMeas = Menu_SaveBasic = true;
                        }
                        // 補助モード
                        else if (Set_Cnt.Default.Meas_Mode == 2)
                        {
                            Menu_SaveMeas = true;
                        }
                    }
                    // 再演算終了
                    else if (mode == (char)Meas_Cond.RECALC_END)
                    {
                        Menu_SaveMeas = true;
                    }
                }
            }
            else
            {
                // 測定開始時
                if (mode == (char)Meas_Cond.START)
                {
                    // 補助は状態制御対象外
                    if (Set_Cnt.Default.Meas_Mode != 2)
                    {
                        // RM3545を開く
                        if (instrument.OpenInterface(Properties.Settings.Default.SetCommUsbPort) == false)
                        {
                            // START opens the interface except in auxiliary mode; a failure
                            // returns false before any control has changed.
                            this.SetCommPortLbl(false, "");
                            return ret_val;
                        }
                        this.SetCommPortLbl(true, Properties.Settings.Default.RM3545Serial);
                    }

                    // 測定値未表示設定
                    instrument.InitShowResistance();

                    // 進捗表示設定
                    State.SetMeasBarMax(Define.ALL_NUM);
                }
                // 補助は状態制御対象外
                else if (Set_Cnt.Default.Meas_Mode == 2)
                {
                    // A recalculation in auxiliary mode hides the count label of State.
                    State.SetCntLblVisible(false);
                }

                // ボタン表示設定
                Start_Button.Enabled = Restart_Button.Enabled = false;
                // Start and Restart both stay disabled until an end mode re-enables them.
                Stop_Button.Enabled = true;
                Menu_SaveBasic = Menu_SaveMeas = false;
                // 結果表示変数を初期化
                InitDisplay(mode);

                // コンタクト開始前はボタンを有効に
                if (Set_Cnt.Default.Meas_AStart == true)
                {
                    // With the open wait, settings stay editable while waiting for contact;
                    // Start_Button_Click locks them once contact is reached, and
                    // Restart_Button_Click locks them right after this call.
                    Settings.Enabled = true;
                    SettingsToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
                    // 状態情報設定
                    State.SetStatus(Resources.StrContWait);

                    // 状態情報設定
                    State.Message_Lbl.Text = Resources.MsgMeasDownTF;
                }
            }
            // 処理終了
            ret_val = true;
            return ret_val;
        }

        // プロパティの設定画面の初期化
        public void Form_main_Init()
        {
            // 演算条件状態変数を初期化
            State.SetAnaLbl();

            // 頒布者権限有効化
            if (subset.Check_2611 == true || Set_Cnt.Default.Dev_2611Enable == true)
            {
                // The second check menu shows when either the instruction data or the
                // Dev_2611Enable setting allows it; this runs on load and after every settings
                // reset.
                RM2611ToolStripMenuItem.Visible = true;
            }
            else
            {
                RM2611ToolStripMenuItem.Visible = false;
            }
            // 試料厚さ単位表示
            SetMatUnitLbl();
        }
        // 測定値結果表示処理
        public void InitElectrodePara()
        {
            // A new bold 20.25-point font for the two analysis result boxes on every call.
            Font titleF = new Font("MS UI Gothic", 20.25f, FontStyle.Bold);
            // 解析結果表示フォントを強調
            MatLayer_Text.Font = titleF;
            Inter_Text.Font = titleF;
        }
        // 測定値結果表示処理
        public void InitDisplay(char mode)
        {
            InitElectrodePara();
            // 解析結果表示色
            MatLayer_Text.ForeColor = Inter_Text.ForeColor = System.Drawing.Color.Yellow;
            // Contact results are cleared only for START, so a recalculation keeps them; the other
            // results and both bars are cleared every time.
            if (mode == (char)Meas_Cond.START)
            {
                // コンタクト検査結果・エラー件数
                Cont_Text.Text = ContNum_Text.Text = String.Empty;
            }
            // 解析結果・温度
            MatLayer_Text.Text = Inter_Text.Text = Temp_Text.Text = String.Empty;
            // 繰り返し測定安定性・良品率・分散状態
            MeasReli_Text.Text = ErrRate_Text.Text = Var_Text.Text = String.Empty;
            // 解析値再現性・評価空間一致整合性
            Rep_Text.Text = Match_Text.Text = String.Empty;
            // 進捗状況初期化
            State.SetProgressMeas(0);
            State.SetProgressAna(0);
        }
        // 中断要求イベント
        private void Stop_Button_Click(object sender, EventArgs e)
        {
            // Cancels the source of the running operation; the calls started with it stop at their
            // own checks.
            cancelTokenSource.Cancel();
        }
        // 結果一覧コピーイベント
        private void Copy_Button_Click(object sender, EventArgs e)
        {
            // リストが空の場合、処理中止
            if (Rec_List.Items.Count == 0)
                return;

            // Lines are joined with CRLF, one after each item including the last; an empty list
            // returns early because Clipboard.SetText rejects an empty string.
            string sText = "";
            for (int i = 0; i < Rec_List.Items.Count; i++)
            {
                sText += Rec_List.Items[i] + "\r\n";
            }
            // テキストをクリップボードにコピー
            Clipboard.SetText(sText);
        }
        // 結果一覧クリアイベント
        private void ListClr_Button_Click(object sender, EventArgs e)
        {
            Rec_List.Items.Clear();
        }

        // プロパティ設定書き込み
        public void SettingsSave()
        {
            // 最小化されていない場合のみ書き込む
            if (this.WindowState == FormWindowState.Normal)
            {
                // 位置書き込み
                Properties.Settings.Default.Location = this.Location;
                // The position is stored only in the normal window state, so a minimized or
                // maximized position is never restored by Form_DispPos.
                Properties.Settings.Default.Save();
            }

            // 念のための書き込み　設定ファイル
            Settings.SettingsUnloadControl();
        }

        // フォーム開放書き込み
        private void Form_main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // プロパティ設定書き込み
            SettingsSave();
        }
        // フォーム閉じた後、サブスペック指示書き込みCSV削除及びドングル閉じる。
        private void Form_main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // サブスペックはステータスファイル削除
            if (usbkey_id == 1)
            {
                // Status files are removed on exit, so the external program finds no status while
                // the tool is closed. The watcher is stopped first: under Mono its events arrive
                // after StatusFileDelete has put the Deleted handler back, which would restore Idle.
                fileSystemWatcher1.EnableRaisingEvents = false;
                StatusFileDelete();
            }

            // プロパティ設定書き込み
            SettingsSave();
            // ドングル閉じる
            usb_k.Release_Dongle();
            // 差分解析条件画面破棄
            f_diff.Dispose();
        }

        // ステータスファイルリネーム
        // Status files are renamed with Directory.Move, which renames a file as well. Under Mono,
        // File.Move and FileInfo.MoveTo link the new name and then delete the old one, which the
        // watcher reports as a deletion that fileSystemWatcher1_Deleted would undo; Directory.Move
        // is one rename there, as File.Move is on Windows.
        private void StatusFileRename(ref FileInfo r_fi, string str)
        {
            // 操作中はイベントをハンドリングしない
            fileSystemWatcher1.Renamed -= new RenamedEventHandler(fileSystemWatcher1_Renamed);
            // Moves the status file named by r_fi to str and points r_fi and the watcher's Filter
            // at the result. The Renamed handler is detached meanwhile so the form's own move does
            // not act as an instruction.
            try
            {
                string path = r_fi.DirectoryName + "\\";
                // Abortステータスがある場合
                if (File.Exists(path + "Abort"))
                {
                    // 強制的終了通知受信後、Idleはリネーム可能　それ以外は却下
                    if (str.Equals("Idle"))
                    {
                        // Abort wins: while it exists only a move to Idle is accepted, and that
                        // renames Abort rather than r_fi, which keeps its old name. Example: fi at
                        // Measurement with an Abort file present and str Idle turns Abort into
                        // Idle.
                        Directory.Move(path + "Abort", path + str);
                        fileSystemWatcher1.Filter = str;
                    }
                }
                // 変更先のステータスがない場合
                else if (!(File.Exists(path + str)))
                {
                    // Without Abort, the move happens only when no file has the target name yet;
                    // otherwise nothing changes.
                    Directory.Move(r_fi.FullName, path + str);
                    r_fi = new FileInfo(path + str);
                    fileSystemWatcher1.Filter = str;
                }
            }
            catch
            {
                // リネーム失敗
                MessageBox.Show("Rename status File error", Resources.StrAppName , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reattached after a failure as well; an exception from the move leaves r_fi and
            // Filter as they were.
            fileSystemWatcher1.Renamed += new RenamedEventHandler(fileSystemWatcher1_Renamed);
        }

        // ステータスファイルリネーム　既存ステータスファイルを検索
        private void StatusFileRename(string str)
        {
            // Renames the first status file found, in this list order, to str; used where the
            // current name is not known. Unlike the FileInfo overload it neither checks for Abort
            // nor catches errors.
            string path = subset.Work_path + "\\";
            List<string> status = new List<string>();
            status.Add("Idle");
            status.Add("Start");
            status.Add("Waiting for contact");
            status.Add("Measurement");
            status.Add("Waiting for open");
            status.Add("Abort");
            status.Add("Short");
            status.Add("Open");
            status.Add("Change");

            // 操作中はイベントをハンドリングしない
            fileSystemWatcher1.Renamed -= new RenamedEventHandler(fileSystemWatcher1_Renamed);
            foreach (var s in status)
            {
                if (File.Exists(path + s))
                {
                    Directory.Move(path + s, path + str);
                    fileSystemWatcher1.Filter = str;
                    break;
                }
            }
            fileSystemWatcher1.Renamed += new RenamedEventHandler(fileSystemWatcher1_Renamed);
        }
        // ステータスファイル削除
        private void StatusFileDelete()
        {
            string path = subset.Work_path + "\\";
            string[] file = { "Idle", "Start", "Waiting for contact",
                "Measurement", "Waiting for open", "Abort", "Short", "Open",
            "Change" };

            // 削除中はイベントをハンドリングしない
            fileSystemWatcher1.Deleted -= new FileSystemEventHandler(fileSystemWatcher1_Deleted);
            // The Deleted handler is detached so the form's own deletions are not restored by
            // fileSystemWatcher1_Deleted; each known status name is then deleted if present, after
            // a short pause.
            System.Threading.Thread.Sleep(100);
            foreach (var s in file)
            {
                FileInfo file_info = new FileInfo(path + s);
                if (file_info.Exists)
                {
                    file_info.Delete();
                }
            }
            fileSystemWatcher1.Deleted += new FileSystemEventHandler(fileSystemWatcher1_Deleted);
        }
        // エラー
        private void FileExecError(string str)
        {
            // Callers pass the previous name, so the status file present is renamed back to it
            // after the error box.
            MessageBox.Show(Resources.MsgEventExecError, Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            StatusFileRename(str);
        }

        // ステータスファイル変更受信処理
        private void fileSystemWatcher1_Renamed(object sender, System.IO.RenamedEventArgs e)
        {
            // Mono applies a new Filter only when the watcher starts, which here is before the
            // first one is set, so it reports every file: what Windows filters out is left alone.
            if (Type.GetType("Mono.Runtime") != null && e.OldName != fileSystemWatcher1.Filter && e.Name != fileSystemWatcher1.Filter) return;
            // Runs on the form's thread because SynchronizingObject is the form; e.Name is the new
            // status name and e.OldName the one before.
            string path = subset.Work_path + "\\" + e.Name;
            var fi = new FileInfo(path);
            // 言語設定
            CultureInfo ci = CultureInfo.GetCultureInfo(Properties.Settings.Default.Language);
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            switch (e.Name)
            {
                // Start, Change, Short and Open are accepted only from Idle, Abort only from a
                // running status; each then checks the file lock, waits 100 ms and confirms the
                // file still exists before acting. A failed lock check does nothing; a vanished
                // file or a wrong previous name runs FileExecError.
                case "Start":
                    // アイドル状態のみ
                    if (e.OldName == "Idle")
                    {
                        // ロックを確認
                        if (text.FileAccessCheck(path, true) == true)
                        {
                            System.Threading.Thread.Sleep(100);
                            if (File.Exists(subset.Work_path + "\\" + e.Name))
                            {
                                fileSystemWatcher1.Filter = "Start";
                                // PerformClick runs Start_Button_Click until its first await and
                                // then returns here; if Start still exists and the open wait is
                                // on, it becomes Waiting for contact, the name Start_Button_Click
                                // expects in fi.
                                Start_Button.PerformClick();
                                if (File.Exists(subset.Work_path + "\\Start"))
                                {
                                    // 開放電位待ちありならコンタクト待ちへ
                                    if (Set_Cnt.Default.Meas_AStart == true)
                                    {
                                        StatusFileRename(ref fi, "Waiting for contact");
                                    }
                                }
                            }
                            else
                            {
                                FileExecError(e.OldName);
                            }
                        }
                    }
                    // エラー
                    else
                    {
                        FileExecError(e.OldName);
                    }
                    break;
                case "Abort":
                    // 実行中のステータスからの中止
                    if (e.OldName.Equals("Start") || e.OldName.Equals("Waiting for contact")
                        || e.OldName.Equals("Measurement") || e.OldName.Equals("Waiting for open")
                        || e.OldName.Equals("Short") || e.OldName.Equals("Open"))
                    {
                        // ロックを確認
                        if (text.FileAccessCheck(path, true) == true)
                        {
                            System.Threading.Thread.Sleep(100);
                            if (File.Exists(subset.Work_path + "\\" + e.Name))
                            {
                                fileSystemWatcher1.Filter = "Abort";
                                // Stop cancels the running operation; the Abort file stays until a
                                // move to Idle renames it.
                                Stop_Button.PerformClick();
                            }
                            else
                            {
                                FileExecError(e.OldName);
                            }
                        }
                    }
                    // エラー
                    else if (e.OldName.Equals("Idle"))
                    {
                        // Abort from Idle is an error; from any other name it is ignored.
                        FileExecError(e.OldName);
                    }
                    break;
                case "Change":
                    // アイドル状態のみ
                    if (e.OldName == "Idle")
                    {
                        // ロックを確認
                        if (text.FileAccessCheck(path, true) == true)
                        {
                            System.Threading.Thread.Sleep(100);
                            if (File.Exists(subset.Work_path + "\\" + e.Name))
                            {
                                fileSystemWatcher1.Filter = "Change";
                                // Change re-reads the instruction CSV, shows it, redraws the
                                // settings and returns the status to Idle.
                                text.ForAMReadCsv(subset, false);
                                // アクティベート情報表示
                                text.ForAMReadCsv_Disp(this);
                                // 設定ファイル表示設定
                                Settings.InitControl();
                                StatusFileRename(ref fi, "Idle");
                            }
                            else
                            {
                                FileExecError(e.OldName);
                            }
                        }
                    }
                    // エラー
                    else
                    {
                        FileExecError(e.OldName);
                    }
                    break;
                case "Short":
                    // アイドル状態のみ　RM9004ショートチェック
                    if (e.OldName == "Idle")
                    {
                        // ロックを確認
                        if (text.FileAccessCheck(path, true) == true)
                        {
                            System.Threading.Thread.Sleep(100);
                            if (File.Exists(subset.Work_path + "\\" + e.Name))
                            {
                                fileSystemWatcher1.Filter = "Short";
                                // Short and Open press the matching check items; Main_Click
                                // returns the status to Idle when the check ends.
                                Short_9004.PerformClick();
                            }
                            else
                            {
                                FileExecError(e.OldName);
                            }
                        }
                    }
                    // エラー
                    else
                    {
                        FileExecError(e.OldName);
                    }
                    break;
                case "Open":
                    // アイドル状態のみ　RM9004オープンチェック
                    if (e.OldName == "Idle")
                    {
                        // ロックを確認
                        if (text.FileAccessCheck(path, true) == true)
                        {
                            System.Threading.Thread.Sleep(100);
                            if (File.Exists(subset.Work_path + "\\" + e.Name))
                            {
                                fileSystemWatcher1.Filter = "Open";
                                Open_9004.PerformClick();
                            }
                            else
                            {
                                FileExecError(e.OldName);
                            }
                        }
                    }
                    // エラー
                    else
                    {
                        FileExecError(e.OldName);
                    }
                    break;
                case "Idle":
                case "Waiting for contact":
                case "Measurement":
                case "Waiting for open":
                    // These names come from the form's own moves and need no action.
                    break;
                default:
                    // キャンセル
                    MessageBox.Show(Resources.MsgEventSynError, Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Threading.Thread.Sleep(100);
                    {
                        string str = subset.Work_path + "\\";
                        // An unknown name is moved back to the previous one after the error box.
                        Directory.Move(str + e.Name, str + e.OldName);
                    }
                    break;
            }
        }

        // ステータスファイル削除受信処理
        private void fileSystemWatcher1_Deleted(object sender, FileSystemEventArgs e)
        {
            // As in fileSystemWatcher1_Renamed: under Mono a file outside the filter is left alone.
            if (Type.GetType("Mono.Runtime") != null && e.Name != fileSystemWatcher1.Filter) return;
            // 言語設定
            CultureInfo ci = CultureInfo.GetCultureInfo(Properties.Settings.Default.Language);
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            //ステータスファイル復帰処理
            text.ChangeStatusFile(subset.Work_path + "\\" + e.Name);
            // A deleted status file is recreated under the same name by ChangeStatusFile before
            // the error box; StatusFileDelete detaches this handler first, so the form's own
            // deletions stay deleted.
            MessageBox.Show(Resources.MsgDelFileError, Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
