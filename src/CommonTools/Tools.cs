/*
 * Static helpers for a WinForms app. They filter numeric key presses, clamp typed values to a
 * range, check a ".csv" save path, find the newest version folder that holds a file, round half
 * away from zero, count bits, make "(n)" copy names, pick a UI font for the configured language
 * and compare dotted version strings. Several helpers show the same error box on bad input. Number
 * parsing and formatting go through the TryParse, Parse and StringExtensions classes below, which
 * all use the invariant culture, so '.' is always the decimal separator.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using xf074Appli.Properties;

namespace CommonTools
{
    public static class Tools
    {
        /// <summary>
        /// The notice sound. Under Mono a system sound plays on a thread that never ends, at full
        /// load, when there is no sound device (as under Xvfb), so Mono gets the console bell.
        /// </summary>
        public static void Beep()
        {
            // Type.GetType("Mono.Runtime") finds a type only when running under Mono, so on .NET
            // Framework it returns null and the system sound plays.
            if (Type.GetType("Mono.Runtime") == null)
            {
                System.Media.SystemSounds.Beep.Play();
            }
            else
            {
                Console.Beep();
            }
        }

        public static void EnableKey(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Each character is checked on its own, with no check of their order, so text such as
            // "1-e" can still be typed; values are validated again when parsed, for example by
            // SetRangeAdj. Setting Handled to true drops the key before the control inserts it.
            // The control codes let Backspace and Ctrl+X/C/V/A through.
            if ((e.KeyChar < '0' || '9' < e.KeyChar)
                && 
                (e.KeyChar != '.' && 
                e.KeyChar != ' ' && 
                e.KeyChar != '+' && 
                e.KeyChar != '-' && 
                e.KeyChar != 'e' && 
                e.KeyChar != 'E' && 
                e.KeyChar != (char)0x08 & //e.KeyChar != VK_BACK
                e.KeyChar != (char)0x18 & //e.KeyChar != CTRL + X
                e.KeyChar != (char)0x03 & //e.KeyChar != CTRL + C
                e.KeyChar != (char)0x16 & //e.KeyChar != CTRL + V
                e.KeyChar != (char)0x01  //e.KeyChar != CTRL + A
                ))
            {
                e.Handled = true;
            }
        }

        public static double? SetRangeAdj(string text, double min, double max)
        {
            double? ret = null;

            // Parsing uses the invariant culture with NumberStyles.Any. With min 0 and max 10,
            // "12" returns 10 and "-3" returns 0, both after the error box. "5" returns 5 with no
            // box, and "abc" returns null after the box.
            if (TryParse.StringToValue(text, out double val) == true)
            {
                if (val < min)
                {
                    ret = min;
                }
                else if (val > max)
                {
                    ret = max;
                }
                else
                {
                    ret = val;
                    // The early return is the only path that skips the error message below.
                    return ret;
                }
            }
            MessageBox.Show(Resources.MsgSetRangeError, Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return ret;
        }

        /// <summary>
        /// ファイルへのpath入力用
        /// </summary>
        /// <param name="req_str"></param>
        /// <returns></returns>
        //20200609
        public static bool CheckPathEnable(string req_str)
        {
            int last_pos;
            int last_yen;
            bool err, dir_exists;
            char[] charArray_inv;
            string file_name;

            var file_ext = ".csv";
            // Both searches use LastIndexOf. The string search is case-sensitive, so ".CSV" is not
            // found and the path is rejected.
            last_pos = req_str.LastIndexOf(file_ext);
            last_yen = req_str.LastIndexOf(@"\");

            err = false;
            if (last_pos == -1
               || last_yen == -1
               || last_pos < last_yen)
            {
                //ファイル名と拡張子の間がない or path と(ファイル名と拡張子の間)との設定区切りがない
                // (".csv" only in a folder name counts as no extension)
                err = true;
            }
            else
            {
                // For "C:\data\log.csv", last_yen is 7 and last_pos is 11, so "C:\data" must exist
                // as a folder.
                dir_exists = Directory.Exists(req_str.Substring(0, last_yen));
                if (dir_exists == false)
                {
                    //pathが存在しない
                    err = true;
                }
                else
                {
                    charArray_inv = Path.GetInvalidFileNameChars();
                    last_yen += 1;
                    // last_yen now points just past the backslash, so Substring(8, 3) gives "log"
                    // in the example above.
                    file_name = req_str.Substring(last_yen, last_pos - last_yen);

                    if (file_name == ""
                       || file_name.IndexOfAny(charArray_inv) >= 0)
                    {
                        //ファイル名が"" or 禁止文字有り
                        err = true;
                    }
                }
            }

            if (err == true)
            {
                MessageBox.Show(Resources.MsgSetRangeError, Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The result is inverted: true means the path was rejected and the message was shown,
            // false means it is usable.
            return err;
        }

        public static string RetSaveFilePath(string file_name)
        {
            Version max_version;
            string InitialDirectory;
            string[] directories;

            InitialDirectory = Application.UserAppDataPath ?? "";
            // The last path segment of UserAppDataPath is removed, so the search below covers
            // every sibling folder under the parent.
            InitialDirectory = InitialDirectory.Substring(0, InitialDirectory.LastIndexOf(@"\"));

            //サブフォルダ 含め 全検索
            directories = Directory.GetDirectories(InitialDirectory, "*", SearchOption.AllDirectories);

            string out_path = "";
            max_version = new Version(0, 0, 0, 0);

            foreach (var item in directories.Select((item, index) => new { item, index }))
            {
                // file_name is appended with no separator, so it must start with its own
                // backslash. Each folder that holds the file must have a path, relative to
                // InitialDirectory, that parses as a Version; otherwise the Version constructor
                // throws.
                if (File.Exists(item.item + file_name) == true)
                {
                    // Compared part by part as versions, so 1.1.0.0 is newer than 1.0.10.0.
                    Version ver_num = new Version(item.item.Replace(InitialDirectory + @"\", ""));
                    // Only versions above 0.0.0.0 count, so a folder named 0.0.0.0 is never chosen.
                    if (ver_num > max_version)
                    {
                        out_path = item.item;
                        max_version = ver_num;
                    }
                }
            }

            // An empty string means no folder held the file.
            if (out_path != "")
            {
                out_path += file_name;
                return out_path;
            }

            return "";
        }

        /// <summary>
        /// digit is the number of decimal places kept, and ties round away from zero. For example,
        /// 1.25 with digit 1 gives Floor(12.5 + 0.5) / 10 = 1.3, and -1.25 gives Ceiling(-12.5 -
        /// 0.5) / 10 = -1.3.
        /// </summary>
        public static double ToHalfAdjust(double val, int digit)
        {
            double Calval;

            //最小分解能指定
            Calval = Math.Pow(10, digit);

            // 四捨五入
            if (val > 0) Calval = Math.Floor((val * Calval) + 0.5) / Calval;
            else Calval = Math.Ceiling((val * Calval) - 0.5) / Calval;

            return Calval;
        }

        //20190329 追加     
        public static bool IsNearlyZero(double val)
        {
            // The threshold is absolute, not relative to any other value, so 1e-38 counts as zero
            // but 1e-30 does not. NaN fails the comparison and returns false.
            if(Math.Abs(val) < 1e-37)
            {
                return true;
            }
            return false;
        }

        public static uint bitcount32(uint dw32)
        {
            // Each step adds neighbouring fields of 1, 2, 4, 8 and then 16 bits in parallel, so
            // the word ends up holding its count of set bits. For 0xF0 the steps give 0xA0, then
            // 0x40, then 4, and it stays 4.
            dw32 = (dw32 >> 1 & 0x55555555) + (dw32 & 0x55555555);
            dw32 = (dw32 >> 2 & 0x33333333) + (dw32 & 0x33333333);
            dw32 = (dw32 >> 4 & 0x0f0f0f0f) + (dw32 & 0x0f0f0f0f);
            dw32 = (dw32 >> 8 & 0x00ff00ff) + (dw32 & 0x00ff00ff);
            dw32 = (dw32 >> 16 & 0x0000ffff) + (dw32 & 0x0000ffff);

            return dw32;
        }

        /// <summary>
        /// "(数字)"がついているかチェックし、copyがついた FileNameを返す
        /// </summary>
        /// <param name="oldFileName"></param>
        /// <param name="newFileName"></param>
        public static void ConvFileName4CopyWithBrackets(string oldFileName, out string newFileName)
        {
            bool ret = false;
            int num;
            string ext = Path.GetExtension(oldFileName);
            string str_start = "(";

            num = 0;
            // Only the last "(" counts. Its digits are accepted only if ")" plus the extension
            // also occurs in the name.
            int left_bracket = oldFileName.LastIndexOf(str_start);

            // "("がついているかチェック
            if (left_bracket != -1)
            {
                // "("があれば ")"を調査
                str_start = ")" + ext;

                // ")" が存在している
                if (oldFileName.LastIndexOf(str_start) != -1)
                {
                    //数値部分
                    int length = oldFileName.LastIndexOf(str_start) - 1 - left_bracket;

                    //数値STR→int
                    ret = TryParse.StringToValue(oldFileName.Substring(left_bracket + 1, length), out num);
                    // NumberStyles.Any accepts a sign, so a negative number such as "(-2)" is
                    // treated as having no number.
                    if (num < 0)
                    {
                        ret = false;
                    }
                }
            }

            if (ret == true)
            {
                // "("(数字)"(が存在している場合は、copy名を新しくする処理追加
                num++;
                // For "C:\d\a(2).csv" the number 2 is parsed and the result is "C:\d\a(3).csv".
                // Everything from the "(" onward is rebuilt.
                newFileName = oldFileName.Substring(0, left_bracket) + "(" + num.ToString() + ")" + ext;
            }
            else
            {
                // "("(数字)"(が存在しない場合は、"copy"をつける
                newFileName = Path.GetDirectoryName(oldFileName) + @"\" + Path.GetFileNameWithoutExtension(oldFileName) + "(1)" + ext;
            }
        }

        public static bool IsDoubleQuotation(string str)
        {
            // Requires a non-empty string; an empty string throws when indexed. A single '"'
            // returns true because the first and last characters are the same one.
            char top = str[0];          //先頭文字
            char last = str[str.Length - 1];    //最後尾文字

            if (top == last && top == '"')
            {
                return true;
            }

            return false;
        }

        public static Font IsFontLanguage(int size, bool emp = false)
        {
            Font font;

            // An unlisted language falls through to the en-US font. Each call creates a new Font,
            // so the caller owns it and must dispose it.
            switch (Settings.Default.Language)
            {
                case "ja-JP":
                    // emp adds both bold and underline, in the same way in every case below.
                    if (emp == true)
                    {
                        font = new Font("Yu Gothic UI", size, FontStyle.Bold | FontStyle.Underline);
                    }
                    else
                    {
                        font = new Font("Yu Gothic UI", size);
                    }
                    break;
                case "zh-CN":
                    if (emp == true)
                    {
                        font = new Font("Microsoft YaHei UI", size, FontStyle.Bold | FontStyle.Underline);
                    }
                    else
                    {
                        font = new Font("Microsoft YaHei UI", size);
                    }
                    break;
                case "ko-KR":
                    if (emp == true)
                    {
                        font = new Font("Malgun Gothic", size, FontStyle.Bold | FontStyle.Underline);
                    }
                    else
                    {
                        font = new Font("Malgun Gothic", size);
                    }
                    break;
                case "en-US":
                default:
                    if (emp == true)
                    {
                        font = new Font("MS UI Gothic", size, FontStyle.Bold | FontStyle.Underline);
                    }
                    else
                    { 
                        font = new Font("MS UI Gothic", size);
                    }
                    break;
            }

            return font;
        }

        /// <summary>
        /// CompareVersion returns one of these. ERROR is returned only when a string has more than
        /// four parts.
        /// </summary>
        public enum COMP_VER
        {
            EQUAL,
            NEW,
            OLD,
            ERROR
        }

        public static COMP_VER CompareVersion(string strChkVer, string strBaseVer)
        {
            COMP_VER result = COMP_VER.EQUAL;

            string[] chkVer = new string[4];
            string[] baseVer = new string[4];

            string[] arrChkVer = strChkVer.Split('.');
            string[] arrBaseVer = strBaseVer.Split('.');

            try
            {
                // Array.Copy throws ArgumentException when a string has more than four
                // dot-separated parts. Fewer parts leave null entries.
                Array.Copy(arrChkVer, chkVer, arrChkVer.Length);
                Array.Copy(arrBaseVer, baseVer, arrBaseVer.Length);
            }
            catch (ArgumentException)
            {
                return COMP_VER.ERROR;
            }

            for (int i = 0; i < 4; i++)
            {
                TryParse.StringToValue(chkVer[i], out int chkVerNum);
                TryParse.StringToValue(baseVer[i], out int baseVerNum);

                if (chkVerNum < baseVerNum)
                {
                    // The first differing part decides the result. For example, "1.3" against
                    // "1.2.5" returns NEW at the second part.
                    result = COMP_VER.OLD;
                    break;
                }

                if (chkVerNum > baseVerNum)
                {
                    result = COMP_VER.NEW;
                    break;
                }
            }

            return result;
        }
    }

    public static class TryParse
    {
        /// <summary>
        /// Each overload uses NumberStyles.Any with the invariant culture. For integer types this
        /// accepts "2.0" as 2 but rejects "2.5". On failure, val is 0.
        /// </summary>
        public static bool StringToValue(string str, out byte val)
        {
            val = 0;
            return byte.TryParse(str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out val);
        }
        public static bool StringToValue(string str, out short val)
        {
            val = 0;
            return short.TryParse(str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out val);
        }
        public static bool StringToValue(string str, out int val)
        {
            val = 0;
            return int.TryParse(str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out val);
        }
        public static bool StringToValue(string str, out long val)
        {
            val = 0;
            return long.TryParse(str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out val);
        }
        public static bool StringToValue(string str, out double val)
        {
            val = 0;
            return double.TryParse(str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out val);
        }
        public static bool StringToValue(string str, out decimal val)
        {
            val = 0;
            return decimal.TryParse(str, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out val);
        }
    }

    /// <summary>
    /// Unlike TryParse, these methods throw on bad or out-of-range input. The Int32 and Double
    /// versions are extension methods on string.
    /// </summary>
    public static class Parse
    {
        public static byte StringToValue_Byte(string str, System.Globalization.NumberStyles style = System.Globalization.NumberStyles.Any)
        {
            return byte.Parse(str, style, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static short StringToValue_Int16(string str, System.Globalization.NumberStyles style = System.Globalization.NumberStyles.Any)
        {
            return short.Parse(str, style, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static int StringToValue_Int32(this string str, System.Globalization.NumberStyles style = System.Globalization.NumberStyles.Any)
        {
            return int.Parse(str, style, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static double StringToValue_Double(this string str, System.Globalization.NumberStyles style = System.Globalization.NumberStyles.Any)
        {
            return double.Parse(str, style, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public static class StringExtensions
    {
        /// <summary>
        /// The "G" format with the invariant culture gives text that the TryParse and Parse helpers
        /// read back.
        /// </summary>
        public static string ValueToString(this byte val, string format = "G")
        {
            return val.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static string ValueToString(this DateTime val, string format = "G")
        {
            return val.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static string ValueToString(this short val, string format = "G")
        {
            return val.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static string ValueToString(this int val, string format = "G")
        {
            return val.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static string ValueToString(this long val, string format = "G")
        {
            return val.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static string ValueToString(this double val, string format = "G")
        {
            return val.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }
        public static string ValueToString(this decimal val, string format = "G")
        {
            return val.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
