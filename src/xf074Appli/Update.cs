/*
 * Checks a configured update server for a newer release of the running application and, if the
 * user agrees, downloads and launches its setup program. Execution runs the steps in order: a
 * connectivity probe, then CheckLatestVersion, which downloads version.json into the temp folder
 * and parses it into LatestVersionSetup, then a confirmation prompt, then UpdateSetup. UpdateSetup
 * starts an asynchronous download with a progress form, and the two WebClient event handlers
 * finish the job: report cancel or failure, or start the setup and close the application's forms.
 * The parsed version data, the WebClient and the progress form are fields shared between these
 * steps and the handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization.Json;
using xf074Appli;
using System.Net;
using System.Text;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace xf074Appli
{
    /// <summary>
    /// Data contract for version.json; each DataMember Name must match the JSON key exactly, and a
    /// key missing from the file leaves its property null.
    /// </summary>
    [DataContractAttribute]
    public class LatestVersionSetup
    {
        [DataMemberAttribute(Name = "file_ver")] 
        public string FileVersion { get; set; } 

        /// <summary>
        /// Compared against Application.ProductVersion; when it is null or empty, no update is
        /// offered.
        /// </summary>
        [DataMemberAttribute(Name = "latest_ver")] 
        public string LatestVersion { get; set; }

        /// <summary>
        /// The download and launch steps read only the first entry's SetupName, so the list must
        /// hold at least one item.
        /// </summary>
        [DataMemberAttribute(Name = "setup_list")]
        public List<SetupList> SetupLists { get; set; }

        [DataContractAttribute]
        public class SetupList
        {
            [DataMemberAttribute(Name = "setup_name")]
            public string SetupName { get; set; }

            [DataMemberAttribute(Name = "setup_lang")]
            public string SetupLang { get; set; }
        }
    }

    /// <summary>
    /// Holds state across one update run: CheckLatestVersion fills the fields that UpdateSetup and
    /// the download event handlers later read.
    /// </summary>
    internal class Update
    {
        /// <summary>
        /// Set only by CheckLatestVersion, so UpdateSetup and setup_download_completed rely on a
        /// successful check having run first.
        /// </summary>
        LatestVersionSetup latest_ver_setup;
        /// <summary>
        /// Used first inside a using block for version.json, then replaced by a new client for the
        /// async setup download, which the progress handler cancels and the completion handler
        /// disposes.
        /// </summary>
        WebClient webclient;
        Form_progress progress;
        const string FileVersionRemote = "version.json";
        /// <summary>
        /// Written straight into the temp folder, so any file of that name already there is
        /// overwritten and then deleted after reading.
        /// </summary>
        const string FileVersionLocal = "version.json";
        // The server's address comes from the setting UpdateServer (default https://app.updates.example).
        static string UriLatestSetupRoot { get { return UriCheckInternet + "/appli_pc/RM2612APP/"; } }
        /// <summary>
        /// For an UpdateServer setting S this gives S + "/appli_pc/RM2612APP/version.json"; setup
        /// file names are appended to the same root.
        /// </summary>
        static string UriLatestSetup { get { return UriLatestSetupRoot + FileVersionRemote; } }
        /// <summary>
        /// The bare server address also serves as the connectivity probe in
        /// CheckInternetConnection.
        /// </summary>
        static string UriCheckInternet { get { return Properties.Settings.Default.UpdateServer; } }
        Form_main f_main;
        /// <summary>
        /// Captured once per instance; both the version file and the setup file are placed here.
        /// </summary>
        String FolderTemporary = Path.GetTempPath();
       
        /// <summary>
        /// The main form is kept so the completion handler can close it on its own UI thread.
        /// </summary>
        public Update(Form_main form)
        {
            f_main = form;
        }
        /// <summary>
        /// dispmsg false hides only the "not connected" and "already latest" messages; the
        /// confirmation prompt still appears when a newer version exists, and because Cancel
        /// (Button2) is the default button, only an explicit OK starts the download.
        /// </summary>
        public void Execution(bool dispmsg = true)
        {
            if (!CheckInternetConnection())
            {
                if (dispmsg)
                {
                    MessageBox.Show(Properties.Resources.MsgUpdateNotConnectedInternet, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }
            // A failed download or parse also returns false here, so it leads to the same "latest
            // version" message as a genuinely current install.
            if (!CheckLatestVersion())
            {
                if (dispmsg)
                {
                    MessageBox.Show(
                        String.Format(Properties.Resources.MsgUpdateLatestVersion,
                        GetVersionString(Application.ProductVersion)), Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }
            else if (MessageBox.Show(
                String.Format(Properties.Resources.MsgUpdateLatestVersionAvailable, GetVersionString(latest_ver_setup.LatestVersion)),
                Properties.Resources.StrAppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK)
            {
                return;
            }
            
            // Returns as soon as the async download has started; the remaining work happens in the
            // WebClient event handlers.
            UpdateSetup();
            return;
        }

        /// <summary>
        /// Hiokiにインターネット接続できるかを判定
        /// </summary>
        /// <returns>true:接続OK, false:接続NG</returns>
        private bool CheckInternetConnection()
        {
            bool bRet = false;

            try
            {
                // A plain GET with a 5000 ms timeout; GetResponse throws for error statuses and
                // timeouts, and the catch turns those into false, so true means the final response
                // was 200.
                HttpWebRequest req = (HttpWebRequest)HttpWebRequest.Create(UriCheckInternet);
                req.Method = "GET";
                // A null proxy sends the request directly, so on a network that requires a proxy
                // the probe fails and no update is attempted.
                req.Proxy = null;
                req.Timeout = 5000;
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                {
                    if (res.StatusCode == HttpStatusCode.OK)
                    {
                        bRet = true;
                    }
                    else
                    {
                        bRet = false;
                    }
                }
            }
            catch
            {
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// ジャストアプリサーバから、最新ファイルバージョンのバージョン情報(version.json)を一時フォルダにダウンロードし
        /// 最新ソフトウェアバージョンを取得し、実行中ソフトウェアバージョンと比較して、最新ソフトウェアかを判定
        /// </summary>
        /// <returns></returns>
        private bool CheckLatestVersion()
        {
            bool bRet = false;

            try
            {
                string path_w = Path.Combine(FolderTemporary, FileVersionLocal);

                //ファイルをダウンロードを行う
                using (webclient = new WebClient())
                {
                    // A synchronous download that blocks the calling thread until it finishes; any
                    // failure throws and ends in the catch below.
                    webclient.DownloadFile(UriLatestSetup, path_w);
                }

                //最新ファイルバージョンのバージョン情報(version.json)を読み込む
                string strJson = "";
                using (System.IO.StreamReader sr = new System.IO.StreamReader(path_w, System.Text.Encoding.UTF8))
                {
                    strJson = sr.ReadToEnd();
                }
                //バージョン情報ファイルを削除しておく
                File.Delete(path_w);

                //バージョン管理クラスに格納
                latest_ver_setup = Json2Object<LatestVersionSetup>(strJson);
                Console.WriteLine(latest_ver_setup.SetupLists[0].SetupName);

                if (latest_ver_setup == null)
                {
                    return false;
                }

                if (String.IsNullOrEmpty(latest_ver_setup.LatestVersion))
                {
                    return false;
                }

                //アプリケーションが最新かを判定
                if (CommonTools.Tools.CompareVersion(Application.ProductVersion, latest_ver_setup.LatestVersion) == CommonTools.Tools.COMP_VER.OLD)
                {
                    // True only when CompareVersion reports the running ProductVersion as OLD
                    // against latest_ver; an equal or newer local version gives false.
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }
            catch (Exception)
            {
                // Network, file, JSON and indexing errors all end here and are reported as "no
                // update available".
                return false;
            }

            return bRet;
        }

        /// <summary>
        /// json形式の文字列がオブジェクトに変換する
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strJson"></param>
        /// <returns></returns>
        static T Json2Object<T>(string strJson)
        {
            // Decodes the string as UTF-8 bytes and lets the data contract attributes map the
            // keys; malformed JSON throws, and the caller catches it.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(strJson));
            return (T)serializer.ReadObject(ms);
        }

        /// <summary>
        /// バージョン文字列を[V1.00.0]形式文字列に変換
        /// </summary>
        /// <param name="ver_str"></param>
        /// <returns></returns>
        private string GetVersionString(string ver_str)
        {
            return string.Format("V{0}", GetVersion(ver_str));
        }
        /// <summary>
        /// バージョン文字列を[1.00.0]形式文字列に変換
        /// </summary>
        /// <param name="str_assembly_version"></param>
        /// <returns></returns>
        private static string GetVersion(string str_assembly_version)
        {
            string str_usr_ver = "0.00";

            //バージョン情報取得
            if (String.IsNullOrEmpty(str_assembly_version))
            {
                return str_usr_ver;
            }

            // バージョン情報をアセンブリのバージョンを取得　1.0.0.0 > Linqを使配列数を算出
            var list_assembly = str_assembly_version.Split('.').ToList();
            if (list_assembly == null)
            {
                return str_usr_ver;
            }
            int count = list_assembly.Count();

            int num1; int num2; int num3;
            switch (count)
            {
                case 1:
                    str_usr_ver = list_assembly[0];
                    break;
                case 2:
                    // A part that fails to parse leaves the number at 0, so "1.x" formats as
                    // "1.00"; the first part is copied as text without parsing.
                    int.TryParse(list_assembly[1], out num1);
                    str_usr_ver = list_assembly[0] + "." + num1.ToString("00");
                    break;
                case 3:
                    int.TryParse(list_assembly[1], out num1);
                    int.TryParse(list_assembly[2], out num2);
                    str_usr_ver = list_assembly[0] + "." + num1.ToString("00");
                    if (num2 != 0)
                    {
                        str_usr_ver = str_usr_ver + "." + num2.ToString();
                    }
                    break;
                case 4:
                    int.TryParse(list_assembly[1], out num1);
                    int.TryParse(list_assembly[2], out num2);
                    int.TryParse(list_assembly[3], out num3);
                    str_usr_ver = list_assembly[0] + "." + num1.ToString("00");
                    if (num2 != 0)
                    {
                        str_usr_ver = str_usr_ver + "." + num2.ToString();
                        if (num3 != 0)
                        {
                            str_usr_ver = str_usr_ver + "." + num3.ToString();
                        }
                    }
                    else if (num3 != 0)
                    {
                        str_usr_ver = str_usr_ver + ".0." + num3.ToString();
                    }
                    break;
            }

            return str_usr_ver;
        }

        /// <summary>
        /// バージョン文字列を[V1.00]形式文字列に変換
        /// </summary>
        /// <param name="ver_str"></param>
        /// <returns></returns>
        private string GetBrilavelVersionString(string ver_str)
        {
            return string.Format("V{0}", GetBrilavelVersion(ver_str));
        }
        /// <summary>
        /// バージョン文字列を[1.00]形式文字列に変換
        /// </summary>
        /// <param name="str_assembly_version"></param>
        /// <returns></returns>
        private static string GetBrilavelVersion(string str_assembly_version)
        {
            string str_usr_ver = "0.00";

            //バージョン情報取得
            if (String.IsNullOrEmpty(str_assembly_version))
            {
                return str_usr_ver;
            }

            // バージョン情報をアセンブリのバージョンを取得　1.0.0.0 > Linqを使配列数を算出  
            var list_assembly = str_assembly_version.Split('.').ToList();
            if (list_assembly == null)
            {
                return str_usr_ver;
            }
            int count = list_assembly.Count();
            if (count < 2)
            {
                return str_usr_ver;
            }
            int num;
            int.TryParse(list_assembly[1], out num);
            str_usr_ver = list_assembly[0] + "." + num.ToString("00");
            return str_usr_ver;
        }

        /// <summary>
        /// HiokiバージョンをIntergerに変換（変換できない場合は0を返す）
        /// </summary>
        /// <param name="_str_brilavel_ver"></param>
        /// <returns></returns>
        private int GetVersionInteger(string _str_brilavel_ver)
        {
            int num = 0;
            // When the pattern matches, the "V" and every dot are stripped before parsing, so
            // "V1.02" becomes 102; a non-match, or a remainder that is not an integer, gives 0.
            Regex regex = new System.Text.RegularExpressions.Regex(@"V\d{1}.\d{2}", RegexOptions.IgnoreCase);

            if (!regex.IsMatch(_str_brilavel_ver))
            {
                return num;
            }

            int.TryParse(_str_brilavel_ver.Replace("V", "").Replace(".", ""), out num);
            return num;
        }

        /// <summary>
        /// ４．アップデータの処理　セットアップファイルをダウンロードを開始
        /// </summary>
        void UpdateSetup()
        {
            string path_setup = "";

            try
            {
                //一時フォルダにセットアップファイルをダウンロファイル
                path_setup = GetSetupPath(latest_ver_setup.SetupLists[0].SetupName);
                Uri UriLatest = new Uri(string.Format("{0}{1}", UriLatestSetupRoot, latest_ver_setup.SetupLists[0].SetupName));
                progress = new Form_progress();

                progress.Label = Properties.Resources.MsgUpdateDownloading;
                progress.Show();
                webclient = new WebClient();
                // The handlers are attached before the download starts, so no progress or
                // completion event can be missed.
                webclient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(setup_download_progress_changed);
                webclient.DownloadFileCompleted += new AsyncCompletedEventHandler(setup_download_completed);
                // Returns immediately; failures during the transfer arrive through
                // DownloadFileCompleted rather than this catch.
                webclient.DownloadFileAsync(UriLatest, path_setup);
            }
            catch (Exception)
            {
                // The progress form may still be null if the exception was thrown before it was
                // created.
                progress?.Close();
                MessageBox.Show(Properties.Resources.MsgUpdateDownloadFailed, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //一時フォルダ内のセットアップファイルのパスを取得（一時フォルダ外を指す場合は例外）
        private string GetSetupPath(string setup_name)
        {
            // Adding a trailing separator keeps the prefix test from accepting a sibling folder
            // such as "Temp2" for the base "Temp". For example, with base "C:\Temp\", the name
            // "..\x.exe" resolves to "C:\x.exe" and is rejected; an empty name resolves to the
            // base itself and fails the length test.
            string base_dir = Path.GetFullPath(FolderTemporary);
            if (!base_dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                base_dir += Path.DirectorySeparatorChar;
            }
            string path = Path.GetFullPath(Path.Combine(base_dir, setup_name));
            if (path.Length <= base_dir.Length || !path.StartsWith(base_dir, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException();
            }
            return path;
        }

        //ファイルダウンロード中の進捗
        private void setup_download_progress_changed(object sender, DownloadProgressChangedEventArgs e)
        {
            if (this.progress != null)
            {
                this.progress.Value = e.ProgressPercentage;
                // The form's Cancel flag is checked only when a progress event arrives;
                // CancelAsync then ends the download with Cancelled set in the completion handler.
                if (this.progress.Cancel)
                {
                    webclient.CancelAsync();
                }
            }
        }

        //ファイルダウンロード完了
        private void setup_download_completed(object sender, AsyncCompletedEventArgs e)
        {
            // Runs for every outcome: the client and progress form are released first, then
            // cancellation is checked before errors, and only a clean finish launches the setup.
            webclient.Dispose();

            this.progress.Close();

            if (e.Cancelled)
            {
                MessageBox.Show(Properties.Resources.MsgUpdateOperationCanceled, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else if (e.Error != null)
            {
                MessageBox.Show(Properties.Resources.MsgUpdateDownloadFailed, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else
            {
                try
                {
                    //セットアップファイルを実行
                    Process.Start(GetSetupPath(latest_ver_setup.SetupLists[0].SetupName));
                    // Mono ignores Close on a form under a modal dialog, so the open dialogs (the
                    // settings window) are closed first.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        f.Close();
                    }
                    // BeginInvoke queues Program.CloseForm on the main form's thread to run after
                    // this handler returns; an exception from starting the setup is swallowed, and
                    // the application then stays open.
                    this.f_main.BeginInvoke((Action)(() => Program.CloseForm(this.f_main)));
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
