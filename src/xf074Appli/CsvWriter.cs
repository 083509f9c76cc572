/*
 * Writes delimited lines to a text file through one StreamWriter, opened in the constructor and
 * held until Close. Write joins a list of fields with the configured separator. When the
 * decimal-comma setting is on, it first rewrites periods in the fields. WriteLine calls Write and
 * then adds CRLF, while the string overload writes a preformatted line as it is. The write methods
 * report failure by returning false instead of throwing, whereas Flush retries and eventually
 * rethrows. The expected order is construct, write lines, Flush, then Close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;

namespace xf074Appli
{
    /// <summary>
    /// CSVファイル書込みクラス
    /// </summary>
    class CsvWriter
    {
        /// <summary>
        /// Pause in milliseconds between Flush attempts.
        /// </summary>
        public const int DEF_RETRY_INTERVAL_ms = 100;
        public const int DEF_TIMEOUT_ms = 10000;

        /// <summary>
        /// Created once in the constructor and shared by every write method; it is never reopened,
        /// so after Close the object cannot write again.
        /// </summary>
        private System.IO.StreamWriter sw;

        /// <summary>
        /// ファイルストリームを生成する
        /// </summary>
        /// <param name="path">csvファイルのパス</param>
        /// <param name="append">追記の場合true</param>
        /// <param name="encoding">エンコード(nullの場合は言語設定から決定)</param>
        public CsvWriter(string path, bool append, Encoding encoding = null)
        {
            // エンコード設定がない場合は自動で設定する
            if (encoding == null)
            {
                // Exact, case-sensitive match; every other language value gets UTF-8.
                if (Properties.Settings.Default.Language == "ja-JP")
                {
                    encoding = Encoding.GetEncoding("SHIFT-JIS");
                }
                else
                {
                    encoding = Encoding.GetEncoding("UTF-8");
                }
            }

            // With append false, an existing file is overwritten. Exceptions from opening the file
            // (bad path, file in use) propagate out of the constructor.
            sw = new System.IO.StreamWriter(path, append, encoding);
        }
        
        /// <summary>
        /// csvファイルに対して1行分書き込む
        /// </summary>
        /// <param name="data">追記する情報のリスト</param>
        public bool Write(List<string> data)
        {
            // 書き込む処理
            try
            {
                // 小数点チェック
                if (Properties.Set_Cnt.Default.File_Decimal)
                {
                    // Converts the caller's list in place, so after the call the list itself holds
                    // the rewritten strings.
                    for (int icount = 0; icount < data.Count; icount++)
                    {
                        if (!string.IsNullOrEmpty(data[icount]))
                        {
                            // Only fields for which IsDoubleQuotation returns false are converted,
                            // and every period is replaced: "1.5" becomes "1,5" and "1.2.3"
                            // becomes "1,2,3".
                            if (!CommonTools.Tools.IsDoubleQuotation(data[icount]))
                            {
                                data[icount] = data[icount].Replace(".", ",");
                            }
                        }
                    }
                }

                // 区切り文字の設定
                string separator;

                // File_Separator false selects a comma and true selects a semicolon. With both
                // settings on, the fields "1.5" and "2.25" are written as "1,5;2,25".
                if (!Properties.Set_Cnt.Default.File_Separator)
                {
                    separator = ",";
                }
                else
                {
                    separator = ";";
                }

                // 出力
                sw.Write(string.Join(separator, data));
            }
            catch(Exception)
            {
                // Any exception is swallowed and reported as false; by then the list may already
                // have been changed by the decimal conversion.
                return false;
            }

            return true;
        }

        /// <summary>
        /// csvファイルに対して1行分書き込む
        /// </summary>
        /// <param name="data">追記する情報のリスト</param>
        public bool WriteLine(List<string> data)
        {
            // The line end is written only when the fields were written, so a failed Write leaves
            // no CRLF.
            if (Write(data))
            {
                try
                {
                    // CRLF is written explicitly, whatever the platform's newline.
                    sw.Write("\r\n");
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// csvファイルに対して1行分書き込む
        /// </summary>
        /// <param name="data">追記する情報の文字列</param>
        /// <returns>書き込み成功の場合true</returns>
        public bool WriteLine(string data)
        {
            // 書き込む処理
            try
            {
                // No separator or decimal conversion is applied to this text. If the second Write
                // fails, the data stays in the stream without a line end.
                sw.Write(data);
                sw.Write("\r\n");
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ファイルストリームの書き込みバッファを吐き出す
        /// </summary>
        public void Flush()
        {
            // Counts consecutive failed flush attempts; a success leaves the loop at once.
            int failures = 0;

            while (true)
            {
                try
                {
                    // Pushes buffered text to the file; an exception here, such as the file being
                    // briefly in use, triggers a pause and another attempt.
                    sw.Flush();
                }
                catch
                {
                    Thread.Sleep(DEF_RETRY_INTERVAL_ms);

                    failures++;

                    // The count is compared with the retry interval, not the timeout: the loop
                    // stops after 101 failures, about 10 seconds of sleeping, and the last failure
                    // goes to the caller, which reports it.
                    if (failures > DEF_RETRY_INTERVAL_ms)
                    {
                        // A bare throw rethrows the latest exception with its original stack
                        // trace.
                        throw;
                    }

                    continue;
                }

                // Reached only after a successful flush.
                break;
            }
        }

        /// <summary>
        /// ファイルストリームを終了する
        /// </summary>
        public void Close()
        {
            try
            {
                // Closing flushes any remaining buffered text. An exception from that final flush
                // is swallowed, so a failure only becomes visible to callers through an earlier
                // Flush.
                sw.Close();
            }
            catch (Exception)
            {
                // なにもしない
            }
        }
    }
}
