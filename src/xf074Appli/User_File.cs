/*
 * Shows the CSV export options (contact, pot, decimal mark, list separator) kept in Set_Cnt, and
 * exports or imports the user settings file. The constructor sets the thread culture, builds the
 * controls, loads the saved options into them, then adds tooltips and fonts. Save writes the head
 * of the current user.config, its Set_Cnt section and closing tags, then cont_settings.xml after
 * the closing configuration tag. Load reverses this: it rebuilds user.config from the chosen
 * file's Set_Cnt section plus the current Properties.Settings section, writes the trailing text
 * back to cont_settings.xml and restarts. UCtrl_SetFile_Update writes the control states back into
 * Set_Cnt and saves them.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace xf074Appli
{
    public partial class User_File : UserControl
    {
        // 親フォーム参照用
        private Form_main f_main;

        // コンストラクタ
        public User_File(Form_main form)
        {
            // カルチャ情報から言語設定
            System.Globalization.CultureInfo c = System.Globalization.CultureInfo.GetCultureInfo(xf074Appli.Properties.Settings.Default.Language);
            // This runs before InitializeComponent, so ApplyResources in the designer code and the
            // resource strings used for tooltips resolve for the configured language.
            // GetCultureInfo throws CultureNotFoundException when the stored name is not a known
            // culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = c;

            // 親フォームの参照
            this.f_main = form;

            // コントロール初期化
            this.InitializeComponent();
            // Must follow InitializeComponent because the controls only exist after it. The
            // Checked assignments inside also raise the CheckedChanged handlers wired in the
            // designer.
            this.InitControl();

            // ポップアップ設定
            this.SetPopup_file();

            // フォント設定
            this.SetFont_file();
        }

        // コントロール初期化
        private void InitControl()
        {
            this.Contact_Chk.Checked = xf074Appli.Properties.Set_Cnt.Default.File_Contact;
            this.Pot_Chk.Checked = xf074Appli.Properties.Set_Cnt.Default.File_Pot;

            // File_Decimal false means a period decimal mark and true means a comma. Checking one
            // radio unchecks its partner in the same group box.
            if (xf074Appli.Properties.Set_Cnt.Default.File_Decimal == false)
            {
                DSPeriod_Rd.Checked = true;
            }
            else
            {
                DSComma_Rd.Checked = true;
            }
            // If both stored flags mean comma, the handlers settle it. Checking the comma decimal
            // above unchecks the period and switches the separator to semicolon. Checking the
            // comma separator here then puts the period decimal back. The final state is a period
            // decimal with a comma separator.
            if (xf074Appli.Properties.Set_Cnt.Default.File_Separator == false)
            {
                LSComma_Rd.Checked = true;
            }
            else
            {
                LSSemicolon_Rd.Checked = true;
            }
        }

        // ポップアップ設定
        private void SetPopup_file()
        {
            this.toolTip_File.SetToolTip(this.Contact_Chk, xf074Appli.Properties.Resources.TTSF_cont);
            this.toolTip_File.SetToolTip(this.Pot_Chk, xf074Appli.Properties.Resources.TTSF_pot);
            this.toolTip_File.SetToolTip(this.CSV_Grp, xf074Appli.Properties.Resources.TTSF_csv);
            this.toolTip_File.SetToolTip(this.Decimal_Grp, xf074Appli.Properties.Resources.TTSF_dec);
            this.toolTip_File.SetToolTip(this.DSPeriod_Rd, xf074Appli.Properties.Resources.TTSF_Dperiod);
            // The comma radios in both groups share the TTSF_comma text.
            this.toolTip_File.SetToolTip(this.DSComma_Rd, xf074Appli.Properties.Resources.TTSF_comma); 
            this.toolTip_File.SetToolTip(this.Separator_Grp, xf074Appli.Properties.Resources.TTSF_spea);
            this.toolTip_File.SetToolTip(this.LSComma_Rd, xf074Appli.Properties.Resources.TTSF_comma); 
            this.toolTip_File.SetToolTip(this.LSSemicolon_Rd, xf074Appli.Properties.Resources.TTSF_Ssemi); 
            this.toolTip_File.SetToolTip(this.Save_Button, xf074Appli.Properties.Resources.TTSF_save);
            this.toolTip_File.SetToolTip(this.Load_Button, xf074Appli.Properties.Resources.TTSF_load); 
        }

        // フォント定義
        private void SetFont_file()
        {
            // The option controls share one font object. The two buttons get a second one from a
            // call with a smaller argument.
            System.Drawing.Font f = CommonTools.Tools.IsFontLanguage(10, false);
            // 共通
            this.Contact_Chk.Font =
            this.Pot_Chk.Font =
            this.CSV_Grp.Font =
            this.Decimal_Grp.Font =
            this.DSPeriod_Rd.Font =
            this.DSComma_Rd.Font =
            this.Separator_Grp.Font =
            this.LSComma_Rd.Font =
            this.LSSemicolon_Rd.Font = f;

            f = CommonTools.Tools.IsFontLanguage(9, false);
            this.Save_Button.Font =
            this.Load_Button.Font = f;
        }

        // 小数点、区切り文字は同時チェクをはじく
        private void DSPeriod_Rd_CheckedChanged(object sender, EventArgs e)
        {
            // Each group holds two radios, so any change in the decimal group also changes
            // DSPeriod_Rd and raises this handler. Picking a comma decimal while the separator is
            // a comma moves the separator to semicolon.
            if ((DSComma_Rd.Checked == true) && (LSComma_Rd.Checked == true))
            {
                // 区切り文字をセミコロンに変更チェック
                LSSemicolon_Rd.Checked = true;
            }
        }
        /// <summary>
        /// This is the mirror rule: picking a comma separator while the decimal is a comma moves
        /// the decimal to period. The nested change raises the other handler, but the condition is
        /// then false, so the calls do not loop.
        /// </summary>
        private void LSComma_Rd_CheckedChanged(object sender, EventArgs e)
        {
            if ((DSComma_Rd.Checked == true) && (LSComma_Rd.Checked == true))
            {   
                // 小数点を"."にチェック
                DSPeriod_Rd.Checked = true;
            }
        }

        // user.config of the settings: Mono's settings provider keeps it elsewhere than
        // ConfigurationManager reports, and says where through an internal property.
        private static string UserConfigPath(System.Configuration.Configuration config)
        {
            // Type.GetType with only a name returns null when the type cannot be loaded, and that
            // case falls back to the path ConfigurationManager reports. GetValue(null) works
            // because the property is static.
            Type mono = Type.GetType("System.Configuration.CustomizableFileSettingsProvider, System");
            return mono == null ? config.FilePath
                : (string)mono.GetProperty("UserLocalFullPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
        }

        // .configファイルから<userSettings>タグ以下〜ターゲットタグ直前迄の文字列を取得
        private string RetSettingsString(string read_path, bool save)
        {
            string stringData;
            System.IO.StreamReader sr;
            string stgTarget;
            string str;
            int sectionLength;
            int i;

            sr = new System.IO.StreamReader(read_path, System.Text.Encoding.GetEncoding("UTF-8"));
            stringData = sr.ReadToEnd();
            sr.Close();

            // Saving builds a whole config that holds only the Set_Cnt section. Loading returns
            // just the Properties.Settings section, tags included, to be spliced into another
            // file. Both return "" when the section tag is missing.
            if (save == true)
            {
                // 保存のとき
                // <userSettings>タグ検索
                stgTarget = "<userSettings>";
                // The saved file starts with everything up to and including the userSettings
                // opening tag. This carries over the declaration and section headers of the
                // current file.
                i = stringData.IndexOf(stgTarget);
                str = stringData.Substring(0, (i + stgTarget.Length));

                // 次の本体タグ検索
                stgTarget = "<" + Properties.Set_Cnt.Default.GetType().FullName + ">";
                // The element's opening tag, found however the writer indented it (.NET indents it
                // eight spaces under <userSettings>, Mono not at all); the section declarations
                // name it in an attribute and do not match.
                i = stringData.IndexOf(stgTarget);
                if (i == -1)
                {
                    // 指定のセットタグがない
                    return "";
                }
                // Insert(1, "/") turns the opening tag into its closing tag, for example
                // "<xf074Appli.Properties.Set_Cnt>" into "</xf074Appli.Properties.Set_Cnt>".
                stgTarget = stgTarget.Insert(1, "/");
                // The length runs from the opening tag to the last matching closing tag.
                sectionLength = stringData.LastIndexOf(stgTarget) - i;
                // Example: with the opening tag at index 500 and the last closing tag at 900,
                // sectionLength is 400. Adding the 32-character closing tag gives Substring(500,
                // 432), which ends just after that tag.
                str = str + "\r\n" + stringData.Substring(i, sectionLength + stgTarget.Length);
                // 最後
                str += "\r\n    </userSettings>\r\n</configuration>";
            }
            else
            {
                // 読込みのとき
                // 本体タグ検出シーケンス
                stgTarget = "<" + Properties.Settings.Default.GetType().FullName + ">";
                // The load branch takes the Properties.Settings section instead, which holds
                // settings such as Language. The current values of that section are then kept
                // across an import.
                i = stringData.IndexOf(stgTarget);
                if (i == -1)
                {
                    // 指定のセットタグがない
                    return "";
                }

                // 該当部分取得(タグも含む)
                str = stringData.Substring(i);
                stgTarget = stgTarget.Insert(1, "/");
                i = str.LastIndexOf(stgTarget);
                // This cuts just after the last closing tag, so the result runs from the opening
                // tag to the closing tag, both included.
                str = str.Substring(0, (i + stgTarget.Length));
            }

            return str;
        }

        // 「Save」ボタンを押されたときのイベント
        private void Save_Button_Click(object sender, EventArgs e)
        {
            // The timestamp in the name runs to the second, so each save suggests a different file
            // name.
            string defaultFileName = "Settings_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".config";

            // ダイアログ表示
            System.Windows.Forms.SaveFileDialog saveFlDlg = new System.Windows.Forms.SaveFileDialog();
            string dskPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            saveFlDlg.FileName = defaultFileName;
            saveFlDlg.InitialDirectory = dskPath;
            saveFlDlg.Filter = "XML File(*.config)|*.config";
            saveFlDlg.FilterIndex = 1;
            saveFlDlg.Title = xf074Appli.Properties.Resources.MsgFileSave;
            saveFlDlg.RestoreDirectory = true;
            saveFlDlg.CheckFileExists = false;

            if (saveFlDlg.ShowDialog() == DialogResult.OK)
            {
                // PerUserRoamingAndLocal opens the local per-user configuration, the file the
                // user-scoped settings are written to.
                System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
                // デフォルトのユーザー設定ファイルから指定文字列取得
                string ret = this.RetSettingsString(UserConfigPath(config), true);

                // 新規ファイルへ保存
                System.IO.StreamWriter sw = new System.IO.StreamWriter(saveFlDlg.FileName, false, System.Text.Encoding.GetEncoding("UTF-8"));

                // 接点設定ファイルを読み込んで追加 (the file is optional: without it, no rows are added)
                string cont_path = System.Windows.Forms.Application.UserAppDataPath + "\\cont_settings.xml";
                // An empty StringReader lets the code below call ReadToEnd the same way whether or
                // not the contact file exists.
                System.IO.TextReader sr_c = System.IO.File.Exists(cont_path) ? new System.IO.StreamReader(cont_path, System.Text.Encoding.GetEncoding("UTF-8")) : (System.IO.TextReader)new System.IO.StringReader("");
                // When the Set_Cnt section was not found, the saved file holds only the contact
                // text, with no configuration wrapper.
                if (ret == "")
                {
                    // デフォルトのユーザー設定ファイルから指定文字列が取れていないとき
                    ret = sr_c.ReadToEnd();
                }
                else
                {
                    // 編集中の設定ファイルと接点記録文末尾行にCR+LFを追加
                    ret += "\r\n" + sr_c.ReadToEnd();
                }
                // The resulting layout is the config block, a CR+LF, then the contact data. Load
                // depends on this when it skips two characters after the closing configuration
                // tag.
                sw.Write(ret);
                sr_c.Close();
                sw.Close();
            }
        }

        // 「Load」ボタンを押されたときのイベント
        private void Load_Button_Click(object sender, EventArgs e)
        {
            string getStg;

            // This is the closing tag of the Set_Cnt section, searched for in the chosen file.
            string targetStg = "</" + Properties.Set_Cnt.Default.GetType().FullName + ">";

            // ダイアログ表示
            System.Windows.Forms.OpenFileDialog loadFlDlg = new System.Windows.Forms.OpenFileDialog();
            string dskPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            loadFlDlg.FileName = "";
            loadFlDlg.InitialDirectory = dskPath;
            loadFlDlg.Filter = "XML File(*.config)|*.config";
            loadFlDlg.FilterIndex = 1;
            loadFlDlg.Title = xf074Appli.Properties.Resources.MsgFileLoad;
            loadFlDlg.RestoreDirectory = true;
            loadFlDlg.CheckFileExists = true;

            if (loadFlDlg.ShowDialog() == DialogResult.OK)
            {
                // アプリケーション設定クラス
                System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal);
                // 現状のユーザー設定ファイルから指定文字列取得
                string ret = this.RetSettingsString(UserConfigPath(config), false);

                // 過去のユーザー設定ファイルから外部ファイルから文字列取得
                System.IO.StreamReader sr = new System.IO.StreamReader(loadFlDlg.FileName, System.Text.Encoding.GetEncoding("UTF-8"));
                getStg = sr.ReadToEnd();
                sr.Close();

                // ターゲットタグを探索
                string settingStg;
                int i = getStg.LastIndexOf(targetStg);
                // The chosen file has no Set_Cnt section, for example a save made when that
                // section was missing. In that case user.config is rebuilt from its own head and
                // the current Settings section only, so the Set_Cnt section is dropped from it.
                if (i == -1)
                {
                    // ターゲットタグがない
                    System.IO.StreamReader sr2 = new System.IO.StreamReader(UserConfigPath(config), System.Text.Encoding.GetEncoding("UTF-8"));
                    string fileStg = sr2.ReadToEnd();
                    sr2.Close();
                    targetStg = "<userSettings>";
                    i = fileStg.IndexOf(targetStg);
                    settingStg = fileStg.Substring(0, (i + targetStg.Length));
                    settingStg = settingStg + "\r\n" + ret;
                    settingStg += "\r\n    </userSettings>\r\n</configuration>";
                }
                else
                {
                    // ターゲットタグ迄を取り出し、</configuration>迄を続ける
                    settingStg = getStg.Substring(0, (i + targetStg.Length)) + "\r\n" + ret;
                    ret = getStg.Substring(i + targetStg.Length);
                    targetStg = "</configuration>";
                    i = ret.IndexOf(targetStg);
                    settingStg += ret.Substring(0, (i + targetStg.Length));
                }

                // 現状のユーザー設定ファイルへ置き換え
                System.IO.StreamWriter sw = new System.IO.StreamWriter(UserConfigPath(config), false, System.Text.Encoding.GetEncoding("UTF-8"));
                sw.Write(settingStg);
                sw.Close();

                // 接点設定ファイルを過去ファイルから部分抜き出し
                targetStg = "</configuration>";
                i = getStg.LastIndexOf(targetStg);
                string outFileStgCont;
                // A file without a closing configuration tag is taken to be contact data as a
                // whole.
                if (i == -1)
                {
                    // ターゲットタグがない
                    outFileStgCont = getStg;
                }
                else
                {
                    // </configuration>の次行以降を取り出す
                    outFileStgCont = getStg.Substring(Math.Min((i + targetStg.Length) + 2, getStg.Length));
                }

                // 読み込んだローカルフォルダへファイル作成
                System.IO.StreamWriter sw_c = new System.IO.StreamWriter(System.Windows.Forms.Application.UserAppDataPath + "\\cont_settings.xml", false, System.Text.Encoding.GetEncoding("UTF-8"));
                sw_c.Write(outFileStgCont);
                sw_c.Close();

                // メッセージボックスを表示する
                MessageBox.Show(xf074Appli.Properties.Resources.MsgChange,
                                xf074Appli.Properties.Resources.StrAppName,
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Asterisk);

                // アプリケーションを再起動
                Program.RestartApplication();
            }
        }

        /// <summary>
        /// This mirrors InitControl: a checked comma decimal stores File_Decimal true, and a
        /// checked semicolon separator stores File_Separator true. Save() then persists the values
        /// to the user configuration file.
        /// </summary>
        public void UCtrl_SetFile_Update()
        {
            xf074Appli.Properties.Set_Cnt.Default.File_Contact = this.Contact_Chk.Checked;
            xf074Appli.Properties.Set_Cnt.Default.File_Pot = this.Pot_Chk.Checked;
            xf074Appli.Properties.Set_Cnt.Default.File_Decimal = this.DSComma_Rd.Checked;
            xf074Appli.Properties.Set_Cnt.Default.File_Separator = this.LSSemicolon_Rd.Checked;
            xf074Appli.Properties.Set_Cnt.Default.Save();
        }
    }
}
