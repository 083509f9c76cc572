/*
 * Reads text lines from a CSV file, either through one StreamReader held open between Open and
 * Close, or through one-shot helpers that take a path. Open creates the reader and sets flagOpen.
 * ReadLineOnce moves that shared reader forward, and Close closes it, so calls must run in the
 * order Open, reads, Close. ReadLineRandom wraps that sequence for a single lookup.
 * ReadLinesSearch scans the file by itself and never touches the held reader. IsFileLocked and
 * IsFileReadOnly are standalone checks on a path.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace xf074Appli
{
    class CsvReader
    {
        //ファイルストリーム
        private System.IO.StreamReader sr;
        //オープンしているか
        private bool flagOpen;

        public CsvReader()
        {
            // 現在開いているかを判定
            flagOpen = false;
        }

        /// <summary>
        /// ファイルロック確認
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>ロックされている場合true</returns>
        public bool IsFileLocked(string path)
        {
            // Starts as null so the finally block can tell whether the open succeeded before it
            // tries to close anything.
            FileStream stream = null;
            try
            {
                // FileShare.None asks for exclusive access, so the open fails whenever any other
                // handle has the file open, even a read-only one.
                stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch
            {
                // Any exception counts as locked, including a missing file, a bad path or denied
                // access; callers cannot tell these cases apart.
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            // Reached only when the exclusive open succeeded; the test stream has already been
            // closed in finally.
            return false;
        }

        /// <summary>
        /// 読み取り専用ファイル確認
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>読み取り専用の場合true</returns>
        public bool IsFileReadOnly(string path)
        {
            System.IO.FileInfo info = new System.IO.FileInfo(path);
            // Reflects the file system's read-only attribute, not whether this process is allowed
            // to write the file.
            return info.IsReadOnly;
        }

        /// <summary>
        /// CSVファイルを開く
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="encoding">エンコード(nullの場合は言語設定から決定)</param>
        public void Open(string path, Encoding encoding)
        {
            // 現在開いていたら、何もしない
            if (flagOpen)
            {
                // When a stream is already open, the new path and encoding are ignored and the
                // existing stream stays; call Close first to switch files.
                return;
            }

            // エンコード設定がない場合は自動で設定する
            if (encoding == null)
            {
                // The comparison is exact and case-sensitive, so any other language value,
                // including "ja-jp", selects UTF-8.
                if (Properties.Settings.Default.Language == "ja-JP")
                {
                    encoding = Encoding.GetEncoding("SHIFT-JIS");
                }
                else
                {
                    encoding = Encoding.GetEncoding("UTF-8");
                }
            }

            // ファイルストリームを作成する
            sr = new System.IO.StreamReader(path, encoding);

            // 開いた状態をセットする
            flagOpen = true;
        }

        /// <summary>
        /// ファイルストリームを閉じる
        /// </summary>
        public void Close()
        {
            // 開いていなかったら、なにもしない
            if (!flagOpen)
            {
                // Calling Close on a reader that was never opened, or is already closed, does
                // nothing, so it can be called defensively.
                return;
            }

            // ファイルストリームを閉じる
            sr.Close();

            // 閉じた状態をセットする
            flagOpen = false;
        }

        /// <summary>
        /// 指定した行のデータを取得
        /// </summary>
        /// <param name="line_offset">行数</param>
        /// <returns>指定した行の文字列</returns>
        public string ReadLineOnce(long line_offset)
        {
            // The empty string is the result for every failure (not open, bad offset, end of
            // file), so a caller cannot tell these from a blank line in the file.
            string strData = "";

            //現在CSVファイルが開いていない
            if (!flagOpen)
            {
                return strData;
            }

            //ファイルのオフセットは、0以下（定義に反している）
            if (line_offset < 1)
            {
                // The offset is 1-based: 1 returns the next unread line.
                return strData;
            }

            // 指定回数分、1行分の文字列を取得する
            for (int i = 0; i < line_offset; i++)
            {
                // ファイルの終端はどうかを判定する
                if (sr.Peek() < 0)
                {
                    // Checking Peek first keeps ReadLine from returning null. Running out before
                    // the offset discards any line already read, so asking past the end yields ""
                    // rather than the last line.
                    strData = "";
                    break;
                }

                // 1行分の文字列を取得する
                strData = sr.ReadLine();
            }

            return strData;
        }

        /// <summary>
        /// CSVファイルから指定したデータを取得する
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="encoding">エンコード</param>
        /// <param name="line_no">データ行数</param>
        /// <returns>指定した行の文字列</returns>
        public string ReadLineRandom(string path, Encoding encoding, long line_no)
        {
            //CSVファイルを開く
            Open(path, encoding);

            //指定した行にある文字列を読み取る
            string strData = ReadLineOnce(line_no);

            //CSVファイルを閉じる
            Close();

            // Because Open does nothing when a stream is already open, calling this while open
            // reads from that stream's current position, ignores path and encoding, and then
            // closes that stream.
            return strData;
        }
        
        /// <summary>
        /// CSVファイルから特定の文字列が含まれた行を検索する
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="encoding">エンコード</param>
        /// <param name="strSearch">検索文字列</param>
        /// <returns>最初に見つかった行の文字列</returns>
        public string ReadLinesSearch(string path, Encoding encoding, string strSearch)
        {
            //指定した行にある文字列を読み取る
            string strData = "";
            // File.ReadLines enumerates lazily, so reading stops at the first line containing
            // strSearch. Contains is ordinal and case-sensitive, and an empty strSearch matches
            // the first line.
            foreach (string line in System.IO.File.ReadLines(path, encoding).Where(line => line.Contains(strSearch)))
            {
                strData = line;
                break;
            }

            // Stays "" when no line matches or the file is empty.
            return strData;
        }
    }
}
