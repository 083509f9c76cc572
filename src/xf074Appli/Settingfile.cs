/*
 * Checks text values for settings and stores the accepted ones in Properties.Set_Cnt.Default, or,
 * for window placement, on the main form and in Properties.Settings.Default. Each static checker
 * takes one string, parses it or matches it against fixed words or a list, and returns whether it
 * was accepted. Most checkers write their setting only on acceptance. The two path checkers always
 * store a path, either the given one or a desktop default. MeasTables and ChangeTables gather the
 * checkers as delegate arrays so a caller can run them by position. FormatDecimal and
 * FormatSeparator also change each other's setting, so the order in which they run decides the
 * final state.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace xf074Appli
{
    /// <summary>
    /// 設定ファイル更新用クラス
    /// </summary>
    public class Settingfile
    {
        /// <summary>
        /// The signature every checker shares: one string in, acceptance out.
        /// </summary>
        public delegate bool FuncDelegate(string str);

        /// <summary>
        /// 測定条件データチェック用関数テーブル
        /// </summary>
        public FuncDelegate[] MeasTables = { Autorange, Range, Compositelayer, Collectorlayer, Resistivity, Comment };

        /// <summary>
        /// 基本項目設定データチェック用関数テーブル
        /// </summary>
        public FuncDelegate[] ChangeTables = { PotentialFile, ResultsPath, PotentialFilePath, Speed, Contact, ContThreshold, Delaytime, ErrorRejection, ErrorTolerance, Beep,
            AnalysisInit, AInitComposite, AInitInterfaceRes, ModelArea, ElementSize, IterationNum, ReductionFactor, ContResult, PotFile, FormatDecimal, FormatSeparator };

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Settingfile()
        {
            // 設定言語のカルチャを適用する
            CultureInfo culture = CultureInfo.GetCultureInfo(Properties.Settings.Default.Language);
            // Only the calling thread's cultures change; culture-sensitive formatting and parsing
            // on that thread then follow the configured language. GetCultureInfo throws for an
            // unknown name, which makes the constructor fail.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = culture;
        }

        /// <summary>
        /// 自動測定判定値
        /// </summary>
        /// <param name="str">string 自動レンジ</param>
        /// <returns>bool 判定結果</returns>
        public static bool Autorange(string str)
        {
            // Matching is exact and case-sensitive, so "on" or " ON" is rejected, and a null
            // string throws instead of returning false. The other ON/OFF checkers follow the same
            // rule.
            if (str.Equals("ON"))
            {
                Properties.Set_Cnt.Default.Meas_ARange = true;
            }
            else if (str.Equals("OFF"))
            {
                Properties.Set_Cnt.Default.Meas_ARange = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 探査深度判定値
        /// </summary>
        /// <param name="str">string 測定レンジ</param>
        /// <returns>bool 判定結果</returns>
        public static bool Range(string str)
        {
            // 文字列を数値に変換
            double dvalue = CommonTools.Parse.StringToValue_Double(str);
            // Negative values and values at or above the top boundary are rejected before any index
            // is computed, so the stored range index stays within the loop's bounds.
            if (dvalue < 0.0 || dvalue >= 1.2e7)
            {
                return false;
            }

            // レンジ境界値
            Double[] arr = { 1.2, 12.0, 120.0, 1200.0, 12000.0,
                120000.0, 1.2e6, 1.2e7 };

            // 設定値チェック
            int i;
            // Finds the first boundary above the value with a strict comparison: 0.5 gives 0, 1.2
            // exactly gives 1, and 150.0 gives 3 (it is not below 1.2, 12 or 120, but is below
            // 1200), provided the loop reaches that index.
            for (i = 0; i < Define.RANGE_NUM; i++ )
            {
                if (dvalue < arr[i])
                {
                    break;
                }
            }
            // If no boundary is passed within Define.RANGE_NUM steps, the stored index equals
            // Define.RANGE_NUM.
            Properties.Set_Cnt.Default.Meas_Range = i;
            
            return true;
        }

        /// <summary>
        /// 覆土層厚さ判定値
        /// </summary>
        /// <param name="str">string 複合層</param>
        /// <returns>bool 判定結果</returns>
        public static bool Compositelayer(string str)
        {
            double fmaterial = CommonTools.Parse.StringToValue_Double(str);

            // Both limits are inclusive: a value equal to Define.MIN_COMP_THIC or
            // Define.MAX_COMP_THIC is accepted.
            if (fmaterial < Define.MIN_COMP_THIC || fmaterial > Define.MAX_COMP_THIC)
            {
                return false;
            }

            // The parsed double is stored as it is, with no rounding.
            Properties.Set_Cnt.Default.Ana_Materal = fmaterial;

            return true;
        }

        /// <summary>
        /// 防護殻厚さ判定値
        /// </summary>
        /// <param name="str">string 集電体層</param>
        /// <returns>bool 判定結果</returns>
        public static bool Collectorlayer(string str)
        {
            double fcurrent = CommonTools.Parse.StringToValue_Double(str);

            // Inclusive limits, as in Compositelayer; a rejected value leaves Ana_Current as it
            // was.
            if (fcurrent < Define.MIN_CURR_THIC || fcurrent > Define.MAX_CURR_THIC)
            {
                return false;
            }

            Properties.Set_Cnt.Default.Ana_Current = fcurrent;

            return true;
        }

        /// <summary>
        /// 比抵抗率判定値
        /// </summary>
        /// <param name="str">string 比抵抗率</param>
        /// <returns>bool 判定結果</returns>
        public static bool Resistivity(string str)
        {
            double fvolume = CommonTools.Parse.StringToValue_Double(str);

            // Inclusive limits; the stored Ana_Volume changes only when the value falls inside
            // them.
            if (fvolume < Define.MIN_VOL_RES || fvolume > Define.MAX_VOL_RES)
            {
                return false;
            }

            Properties.Set_Cnt.Default.Ana_Volume = fvolume;

            return true;
        }

        /// <summary>
        /// 測定条件コメント
        /// </summary>
        /// <param name="str">string コメント</param>
        /// <returns>bool 判定結果</returns>
        public static bool Comment(string str)
        {
            // Any string is accepted, including an empty one, and stored unchanged.
            Properties.Set_Cnt.Default.File_ResultComm = str;
            return true;
        }

        /// <summary>
        /// 物理探査データ作成
        /// </summary>
        /// <param name="str">string データ作成可否</param>
        /// <returns>bool 判定結果</returns>
        public static bool PotentialFile(string str)
        {
            // Same exact ON/OFF rule as Autorange, applied to File_BasicAll.
            if (str.Equals("ON"))
            {
                Properties.Set_Cnt.Default.File_BasicAll = true;
            }
            else if (str.Equals("OFF"))
            {
                Properties.Set_Cnt.Default.File_BasicAll = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 物理探査データ保存先フォルダ
        /// </summary>
        /// <param name="str">string 保存先フォルダ</param>
        /// <returns>bool 判定結果</returns>
        public static bool ResultsPath(string str)
        {
            // use_default is true while the default path is in use; the method returns !use_default,
            // so it reports false when it falls back to the default even though a path was still
            // stored.
            bool use_default = true;
            // 文字列(空)の場合、デフォルトの文字列を設定
            if (str == "")
            {
                // The default is meas.csv in the current user's desktop folder, joined with a
                // backslash.
                Properties.Set_Cnt.Default.File_Path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\meas.csv";
            }
            // 登録できない文字パターンの場合、デフォルトの文字列を設定
            else if (CommonTools.Tools.CheckPathEnable(str))
            {
                // When CheckPathEnable returns true, the given string is discarded and the same
                // desktop default is stored.
                Properties.Set_Cnt.Default.File_Path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\meas.csv";
            }
            else
            {
                Properties.Set_Cnt.Default.File_Path = str;
                use_default = false;
            }

            return !use_default;
        }

        /// <summary>
        /// 探査データファイル
        /// </summary>
        /// <param name="str">string データファイル名</param>
        /// <returns>bool 判定結果</returns>
        public static bool PotentialFilePath(string str)
        {
            // Same scheme as ResultsPath: true only when str itself is stored; otherwise
            // calcdata.csv on the desktop is stored and false returned.
            bool use_default = true;
            // 文字列(空)の場合、デフォルトの文字列を設定
            if (str == "")
            {
                Properties.Set_Cnt.Default.File_Basicpath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\calcdata.csv";
            }
            // 登録できない文字パターンの場合、デフォルトの文字列を設定
            else if (CommonTools.Tools.CheckPathEnable(str))
            {
                Properties.Set_Cnt.Default.File_Basicpath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\calcdata.csv";
            }
            else
            {
                Properties.Set_Cnt.Default.File_Basicpath = str;
                use_default = false;
            }

            return !use_default;
        }

        /// <summary>
        /// 測定スピード
        /// </summary>
        /// <param name="str">string 測定スピード</param>
        /// <returns>bool 判定結果</returns>
        public static bool Speed(string str)
        {
            // Pairs each entry of Define.SPEED with its position; the match is exact and
            // case-sensitive.
            foreach (var item in Define.SPEED.Select((item, index) => new { item, index }))
            {
                if (item.item.Equals(str))
                {
                    // The position in Define.SPEED is stored, not the text.
                    Properties.Set_Cnt.Default.Meas_Speed = item.index;
                    break;
                }
                else if (item.index == Define.SPEED_MAX)
                {
                    // Reaching the entry at position Define.SPEED_MAX without a match ends the
                    // search with false and leaves Meas_Speed unchanged.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 電極接触良否状態保存
        /// </summary>
        /// <param name="str">string 電極接触良否</param>
        /// <returns>bool 判定結果</returns>
        public static bool Contact(string str)
        {
            if (str.Equals("ON"))
            {
                Properties.Set_Cnt.Default.Meas_Contact = true;
            }
            else if (str.Equals("OFF"))
            {
                Properties.Set_Cnt.Default.Meas_Contact = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 電極接触良否判定基準値
        /// </summary>
        /// <param name="str">string 電極接触良否基準値</param>
        /// <returns>bool 判定結果</returns>
        public static bool ContThreshold(string str)
        {
            // Inclusive limits between Define.MIN_CONTACT and Define.MAX_CONTACT.
            double fcontact = CommonTools.Parse.StringToValue_Double(str);

            if (fcontact < Define.MIN_CONTACT || fcontact > Define.MAX_CONTACT)
            {
                return false;
            }

            Properties.Set_Cnt.Default.Meas_ContVal = fcontact;

            return true;
        }

        /// <summary>
        /// 探査データ取得インターバル
        /// </summary>
        /// <param name="str">string 取得インターバル</param>
        /// <returns>bool 判定結果</returns>
        public static bool Delaytime(string str)
        {
            // Parsed as a 32-bit integer, not a double, and then checked against inclusive limits.
            int dtime = CommonTools.Parse.StringToValue_Int32(str);

            if (dtime < Define.MIN_WAIT || dtime > Define.MAX_WAIT)
            {
                return false;
            }

            Properties.Set_Cnt.Default.Meas_Wait = dtime;

            return true;
        }

        /// <summary>
        /// 誤差除去有無
        /// </summary>
        /// <param name="str">string 誤差除去有無</param>
        /// <returns>bool 判定結果</returns>
        public static bool ErrorRejection(string str)
        {
            if (str.Equals("ON"))
            {
                Properties.Set_Cnt.Default.Meas_Err = true;
            }
            else if (str.Equals("OFF"))
            {
                Properties.Set_Cnt.Default.Meas_Err = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 誤差除去判定基準値
        /// </summary>
        /// <param name="str">string 誤差除去判定基準値</param>
        /// <returns>bool 判定結果</returns>
        public static bool ErrorTolerance(string str)
        {
            double ftolerance = CommonTools.Parse.StringToValue_Double(str);

            // Inclusive limits; Meas_AllowErr keeps its old value on rejection.
            if (ftolerance < Define.MIN_REMOVE || ftolerance > Define.MAX_REMOVE)
            {
                return false;
            }

            Properties.Set_Cnt.Default.Meas_AllowErr = ftolerance;

            return true;
        }

        /// <summary>
        /// ビープ状態保存
        /// </summary>
        /// <param name="str">string ビープ状態</param>
        /// <returns>bool 判定結果</returns>
        public static bool Beep(string str)
        {
            if (str.Equals("ON"))
            {
                Properties.Set_Cnt.Default.General_Notice = true;
            }
            else if (str.Equals("OFF"))
            {
                Properties.Set_Cnt.Default.General_Notice = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 解析条件初期配置方法
        /// </summary>
        /// <param name="str">string 初期配置方法</param>
        /// <returns>bool 判定結果</returns>
        public static bool AnalysisInit(string str)
        {
            // Same position lookup as Speed, over Define.AINIT with Define.AINIT_MAX as the
            // stopping position.
            foreach (var item in Define.AINIT.Select((item, index) => new { item, index }))
            {
                if (item.item.Equals(str))
                {
                    Properties.Set_Cnt.Default.Ana_ResInit = item.index;
                    break;
                }
                else if (item.index == Define.AINIT_MAX)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 解析条件初期値(複合層測定)
        /// </summary>
        /// <param name="str">string 複合層の抵抗率</param>
        /// <returns>bool 判定結果</returns>
        public static bool AInitComposite(string str)
        {
            double fcomposit = CommonTools.Parse.StringToValue_Double(str);

            // Inclusive limits between Define.MIN_COMP_RES and Define.MAX_COMP_RES.
            if (fcomposit < Define.MIN_COMP_RES || fcomposit > Define.MAX_COMP_RES)
            {
                return false;
            }

            Properties.Set_Cnt.Default.Ana_CompR = fcomposit;
            return true;
        }

        /// <summary>
        /// 解析条件初期値(接地抵抗測定)
        /// </summary>
        /// <param name="str">string 接地抵抗率</param>
        /// <returns>bool 判定結果</returns>
        public static bool AInitInterfaceRes(string str)
        {
            double fresist = CommonTools.Parse.StringToValue_Double(str);

            // Inclusive limits between Define.MIN_INTER_RES and Define.MAX_INTER_RES.
            if (fresist < Define.MIN_INTER_RES || fresist > Define.MAX_INTER_RES)
            {
                return false;
            }

            Properties.Set_Cnt.Default.Ana_InterR = fresist;
            return true;
        }

        /// <summary>
        /// 解析条件表示エリア
        /// </summary>
        /// <param name="str">string 表示エリア</param>
        /// <returns>bool 判定結果</returns>
        public static bool ModelArea(string str)
        {
            // Position lookup over Define.AREA, stopping at Define.AREA_MAX; the index goes to
            // Ana_Area.
            foreach (var item in Define.AREA.Select((item, index) => new { item, index }))
            {
                if (item.item.Equals(str))
                {
                    Properties.Set_Cnt.Default.Ana_Area = item.index;
                    break;
                }
                else if (item.index == Define.AREA_MAX)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// データ分割数
        /// </summary>
        /// <param name="str">string データ分割数</param>
        /// <returns>bool 判定結果</returns>
        public static bool ElementSize(string str)
        {
            // Position lookup over Define.RESOLUTION, stopping at Define.RESOLUTION_MAX; the index
            // goes to Ana_Resolution.
            foreach (var item in Define.RESOLUTION.Select((item, index) => new { item, index }))
            {
                if (item.item.Equals(str))
                {
                    Properties.Set_Cnt.Default.Ana_Resolution = item.index;
                    break;
                }
                else if (item.index == Define.RESOLUTION_MAX)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 解析繰り返し回数
        /// </summary>
        /// <param name="str">string 繰り返し回数</param>
        /// <returns>bool 判定結果</returns>
        public static bool IterationNum(string str)
        {
            int repeat = CommonTools.Parse.StringToValue_Int32(str);

            // Integer with inclusive limits; a rejected value keeps the previous Ana_Repeat.
            if (repeat < Define.MIN_REPEAT || repeat > Define.MAX_REPEAT)
            {
                return false;
            }

            Properties.Set_Cnt.Default.Ana_Repeat = repeat;

            return true;
        }

        /// <summary>
        /// 修正係数
        /// </summary>
        /// <param name="str">string 修正係数</param>
        /// <returns>bool 判定結果</returns>
        public static bool ReductionFactor(string str)
        {
            double reduction = CommonTools.Parse.StringToValue_Double(str);

            // Inclusive limits between Define.MIN_RED and Define.MAX_RED.
            if (reduction < Define.MIN_RED || reduction > Define.MAX_RED)
            {
                return false;
            }

            Properties.Set_Cnt.Default.Ana_Reduction = reduction;

            return true;
        }

        /// <summary>
        /// 探査データに電極接触良否の結果を出力するか
        /// </summary>
        /// <param name="str">string 電極接触結果出力</param>
        /// <returns>bool 判定結果</returns>
        public static bool ContResult(string str)
        {
            // Same exact ON/OFF rule as Autorange, applied to File_Contact.
            if (str.Equals("ON"))
            {
                Properties.Set_Cnt.Default.File_Contact = true;
            }
            else if (str.Equals("OFF"))
            {
                Properties.Set_Cnt.Default.File_Contact = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 電位データファイルを出力するか
        /// </summary>
        /// <param name="str">string 電位データ出力</param>
        /// <returns>bool 判定結果</returns>
        public static bool PotFile(string str)
        {
            // Same exact ON/OFF rule as Autorange, applied to File_Pot.
            if (str.Equals("ON"))
            {
                Properties.Set_Cnt.Default.File_Pot = true;
            }
            else if (str.Equals("OFF"))
            {
                Properties.Set_Cnt.Default.File_Pot = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 探査データの小数点コンマ
        /// </summary>
        /// <param name="str">string 判定文字列</param>
        /// <returns>bool 判定結果</returns>
        public static bool FormatDecimal(string str)
        {
            // Choosing a decimal comma also forces the semicolon separator, so this method never
            // leaves a decimal comma with comma separators. "PERIOD" leaves the separator as it
            // is.
            if (str.Equals("COMMA"))
            {
                Properties.Set_Cnt.Default.File_Decimal = true;
                // 区切り文字をセミコロンにする
                if (!Properties.Set_Cnt.Default.File_Separator)
                {
                    Properties.Set_Cnt.Default.File_Separator = true;
                }
            }
            else if (str.Equals("PERIOD"))
            {
                Properties.Set_Cnt.Default.File_Decimal = false;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 探査データのコンマ区切り
        /// </summary>
        /// <param name="str">string 判定文字列</param>
        /// <returns>bool 判定結果</returns>
        public static bool FormatSeparator(string str)
        {
            if (str.Equals("SEMICOLON"))
            {
                Properties.Set_Cnt.Default.File_Separator = true;
            }
            else if (str.Equals("COMMA"))
            {
                // A comma separator switches the decimal mark back to a period. Starting from both
                // settings true, FormatSeparator("COMMA") leaves both false. "SEMICOLON" does not
                // touch the decimal setting.
                Properties.Set_Cnt.Default.File_Separator = false;
                // 小数点をピリオドにする
                if (Properties.Set_Cnt.Default.File_Decimal)
                {
                    Properties.Set_Cnt.Default.File_Decimal = false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 起動時に最小化されているかを取得して判定結果を返す
        /// </summary>
        /// <param name="form">メインフォーム</param>
        /// <param name="str">string 最小化状態</param>
        /// <returns>bool 判定結果</returns>
        public bool FormMinimized(Form_main form, string str)
        {
            // An instance method outside both tables that takes upper-case "TRUE" or "FALSE"
            // exactly. It sets the form's WindowState directly and persists nothing.
            if (str.Equals("TRUE"))
            {
                form.WindowState = FormWindowState.Minimized;
            }
            else if (str.Equals("FALSE"))
            {
                form.WindowState = FormWindowState.Normal;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 起動時に表示する座標を取得して判定結果を返す
        /// </summary>
        /// <param name="form">メインフォーム</param>
        /// <param name="x">mainウインドウの位置 x</param>
        /// <param name="y">mainウインドウの位置 y</param>
        /// <returns>true：座標チェック正常</returns>
        public bool FormLocation(Form_main form, string x, string y)
        {
            // Only the top-left point is tested, so a window starting at an on-screen point may
            // still extend past the screen.
            bool on_screen = false;

            // 文字列を数値に変換
            int val_x = CommonTools.Parse.StringToValue_Int32(x);
            // Both strings are parsed as 32-bit integers before any screen is examined.
            int val_y = CommonTools.Parse.StringToValue_Int32(y);

            // 座標チェック
            foreach (var screen in Screen.AllScreens)
            {
                int screen_left = screen.Bounds.X;
                // Right and bottom are computed as origin plus size and compared with <=, so one
                // pixel past the edge still counts. On a single 1920x1080 screen at (0,0), x=1920
                // is accepted and 1921 rejected.
                int screen_right = screen_left + screen.Bounds.Width;
                int screen_top = screen.Bounds.Y;
                int screen_bottom = screen_top + screen.Bounds.Height;

                if (screen_left <= val_x && val_x <= screen_right && screen_top <= val_y && val_y <= screen_bottom)
                {
                    on_screen = true;
                    break;
                }
            }

            // 画面外の場合は位置を変更しない
            if (!on_screen)
            {
                // Off-screen: neither the stored location nor the form is changed.
                return false;
            }

            // 座標の格納
            Properties.Settings.Default.Location = new Point(val_x, val_y);
            // Saves the settings file immediately, so the next start reads this position even if
            // the program ends without saving again.
            Properties.Settings.Default.Save();

            // ウインドウの位置に設定する
            form.Location = Properties.Settings.Default.Location;

            return true;
        }

    }
}
