/*
 * Provides the general settings page, where the user picks the serial port, sees the selected
 * device's serial number as the port tooltip, starts an update and resets all settings. The
 * constructor fixes the thread culture from the saved language, builds the controls, then sets
 * tooltips and fonts. On Load the port list and the IDN strings are read from the shared Comport,
 * and idn_info is read at the combo's selected index to find the serial. UCtrl_SetGeneral_Update
 * writes the chosen port number back to the settings, refreshes the main form's port label and
 * saves.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using CommonTools;

namespace xf074Appli
{
    /// <summary>
    /// 一般の設定画面
    /// </summary>
    public partial class User_General : UserControl
    {
        #region フィールド

        /// <summary>
        /// Main form, used to start an update, to clear its state on reset and to refresh its port
        /// label.
        /// </summary>
        private Form_main f_main;
        /// <summary>
        /// Settings window hosting this control, closed after a confirmed reset.
        /// </summary>
        private Form_set f_set;
        /// <summary>
        /// Load fills the combo from this one instance, and UCtrl_SetGeneral_Update maps the combo
        /// text back to a port number through it.
        /// </summary>
        private Communication.Comport com = new Communication.Comport();

        /// <summary>
        /// IDN strings read on Load, comma separated. The list is null until Load runs, and
        /// GetComboSelectSerial handles that by returning an empty string.
        /// </summary>
        private List<string> idn_info;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 一般の初期化
        /// </summary>
        /// <param name="main">親フォーム情報</param>
        public User_General(Form_main main, Form_set set)
        {
            //カルチャを明示的に指定し、Main Formに依存しないようにする
            System.Globalization.CultureInfo ci;
            // The culture is set on the current thread before InitializeComponent, so
            // ApplyResources loads text for the saved language. It also stays in effect for later
            // work on this thread.
            ci = System.Globalization.CultureInfo.GetCultureInfo(Properties.Settings.Default.Language);
            //.NET Framework 2.0以降
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            f_main = main;
            f_set = set;

            // This must run before the next two calls, which use the controls it creates.
            InitializeComponent();

            SetPopup_general();
            SetFont_general();
        }

        /// <summary>
        /// ロード：COMポートの初期化
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void User_General_Load(object sender, EventArgs e)
        {
            //COM情報接続情報を取得
            com.GetComportNames();

            //イベントは動作させないようにする
            Port_Combo.SelectedIndexChanged -= Port_Combo_SelectedIndexChanged;

            //COMポート情報のComboBoxに登録
            Port_Combo.DataSource = com.GetComportNamesBRILAVEL();
            //接続されている機器のidnを取得
            idn_info = com.GetIDN();
            //前回接続したUSBポートを選択状態に
            SetSelectedIndex(Port_Combo, Properties.Settings.Default.SetCommUsbPort);

            //COM情報のツールチップを登録
            SetToolTipPort();

            //イベントを元に戻す
            Port_Combo.SelectedIndexChanged += Port_Combo_SelectedIndexChanged;
        }

        #endregion

        #region コントロールの初期化（一般の設定）

        /// <summary>
        /// 一般タブコントロールのポップアップの初期化
        /// </summary>
        private void SetPopup_general()
        {
            // The port combo gets no tooltip here because its text depends on the selection.
            // SetToolTipPort sets it.
            toolTip_General.SetToolTip(Port_Lbl, Properties.Resources.TTSS_comm);
            toolTip_General.SetToolTip(Verup_Button, Properties.Resources.TTSS_newver);
            toolTip_General.SetToolTip(Reset_Button, Properties.Resources.TTSS_reset);
        }

        /// <summary>
        /// 一般設定コントロールのフォントを設定する
        /// </summary>
        private void SetFont_general()
        {
            Port_Lbl.Font = Port_Combo.Font = Tools.IsFontLanguage(10);
            Verup_Button.Font = Reset_Button.Font = Tools.IsFontLanguage(9);
        }

        /// <summary>
        /// 選択中のポートのシリアルをツールチップに設定する
        /// </summary>
        private void SetToolTipPort()
        {
            // An empty serial comes from either a missing third field or a failed lookup, and it
            // falls back to the generic port tooltip.
            string serial = GetComboSelectSerial();
            if (serial == "")
                toolTip_General.SetToolTip(Port_Combo, Properties.Resources.TTSS_port);
            else
                toolTip_General.SetToolTip(Port_Combo, serial);
        }

        #endregion

        #region コントロールのイベント処理

        /// <summary>
        /// コンボボックス選択イベントでポートを表示する
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void Port_Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Load detaches this handler while it binds the list and restores the saved port, then
            // calls SetToolTipPort once itself.
            SetToolTipPort();
        }

        /// <summary>
        /// ボタンイベント処理：アップデート
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void Verup_Button_Click(object sender, EventArgs e)
        {
            Update ud = new Update(f_main);
            ud.Execution(true);
        }

        /// <summary>
        /// ボタンイベント処理：初期化
        /// </summary>
        /// <param name="sender">使用しない</param>
        /// <param name="e">使用しない</param>
        private void Reset_Button_Click(object sender, EventArgs e)
        {
            //MBOXで再確認
            DialogResult ret = MessageBox.Show(Properties.Resources.MsgSetInitRet,
                Properties.Resources.StrAppName,
                MessageBoxButtons.OKCancel);
            // Cancel leaves every setting and file untouched.
            if (ret == DialogResult.OK)
            {
                //設定ファイルの削除
                f_main.SetCntReset();
                //調整設定ファイルの削除
                string cont_settings_path
                    = Application.UserAppDataPath + "\\cont_settings.xml";
                // The difference grid is reset only when the file existed and was deleted here.
                if (System.IO.File.Exists(cont_settings_path))
                {
                    System.IO.File.Delete(cont_settings_path);
                    f_main.f_diff.dataGridView_Reset();
                }
                //全体のコントロールの初期化
                f_main.InitDisplay((char)0);
                //記録の削除
                f_main.Rec_List.Items.Clear();
                //Form設定ウィンドウを閉じる
                f_set.Close();
            }
        }

        #endregion

        #region 結果計算へ渡すパラメータ

        /// <summary>
        /// パラメータ更新
        /// </summary>
        /// <returns>nullを返す</returns>
        public TextBox UCtrl_SetGeneral_Update()
        {
            // The setting is assigned before Save so the new port number is persisted. The label
            // gets the serial of the same selection.
            Properties.Settings.Default.SetCommUsbPort = com.GetComportNo(Port_Combo.Text);
            f_main.SetCommPortLbl(true, GetComboSelectSerial());
            Properties.Settings.Default.Save();
            // This always returns null.
            return null;
        }

        /// <summary>
        /// ComboBoxの選択肢を指定した文言に変更する
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="str">comboBoxの選択肢を変更する文言</param>
        private void SetSelectedIndex(ComboBox comboBox, string str)
        {
            // The saved string is matched as literal text in the item's parentheses, so COM1 does
            // not pick (COM10). A null value makes Regex.Escape throw.
            Regex regex = new Regex(@"\(" + Regex.Escape(str) + @"\)");

            // The first matching item wins. If nothing matches, the current selection stays as it
            // is.
            for (int i = 0; i < comboBox.Items.Count; i++)
            {
                if (regex.IsMatch(comboBox.Items[i].ToString()))
                {
                    //ComboBoxのsetterイベント処理はここで呼ばれる
                    comboBox.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// 現在選択されているPortのシリナルを取得
        /// </summary>
        /// <returns></returns>
        private string GetComboSelectSerial()
        {
            // The catch covers three cases: idn_info still null, a SelectedIndex of -1 when
            // nothing is selected, and an index past the end of idn_info.
            try
            {
                // Example: "A,B,C,D" splits into four parts and returns "C", while "A,B" has only
                // two parts and returns an empty string.
                string[] idn = idn_info[Port_Combo.SelectedIndex].Split(',');
                if (idn.Length > 2)
                    return idn[2];
                else
                    return "";
            }
            catch (System.Exception)
            {
                // Any failure is reported as an empty serial, the same result as a short IDN
                // string.
                return "";
            }
        }
        #endregion
    }
}
