/*
 * Edits a list of analysis conditions held in a DataTable of string columns, one per Settingfile
 * checker, bound to the grid by DataPropertyName. Rows come from cont_settings.xml in the user's
 * app data folder. OK runs the checkers on each row, which write Set_Cnt, restores Set_Cnt, and
 * saves the table with its schema. Cancel reloads the file, so callers of RetRowNum and
 * ReadCondition see the saved rows.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using xf074Appli.Properties;

namespace xf074Appli
{
    /// <summary>
    /// 差分解析条件（マルチコンディション）設定画面。行は cont_settings.xml に保存する。
    /// </summary>
    public partial class Form_diff : Form
    {
        // 列ごとの判定関数と、それが書き込む設定名（同じ並び）
        private static readonly Settingfile.FuncDelegate[] checks = {
            Settingfile.AnalysisInit, Settingfile.AInitComposite, Settingfile.AInitInterfaceRes,
            Settingfile.ModelArea, Settingfile.ElementSize, Settingfile.IterationNum, Settingfile.ReductionFactor };
        /// <summary>
        /// Kept in the order of checks: names[i] is the Set_Cnt setting that checks[i] writes,
        /// which ReadCondition snapshots and restores.
        /// </summary>
        private static readonly string[] names = {
            "Ana_ResInit", "Ana_CompR", "Ana_InterR", "Ana_Area", "Ana_Resolution", "Ana_Repeat", "Ana_Reduction" };

        private DataTable table = new DataTable("Condition");

        private static string FilePath
        {
            get { return Application.UserAppDataPath + "\\cont_settings.xml"; }
        }

        public Form_diff()
        {
            CultureInfo ci;
            try
            {
                ci = CultureInfo.GetCultureInfo(Settings.Default.Language);
            }
            catch (CultureNotFoundException)
            {
                // A damaged language name: Form_main's Settings_Err resets the settings to en-US.
                ci = CultureInfo.GetCultureInfo("en-US");
            }
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = ci;

            InitializeComponent();
            // Column names come from the checker method names, which must match the grid columns'
            // DataPropertyName and name the elements in the saved XML; renaming a checker breaks
            // both.
            foreach (string name in checks.Select(c => c.Method.Name))
            {
                table.Columns.Add(name);
            }
            Init_Col.Items.AddRange(Define.AINIT);
            Area_Col.Items.AddRange(Define.AREA);
            Reso_Col.Items.AddRange(Define.RESOLUTION);
            LoadRows();
            Cond_Grid.DataSource = table;
        }

        // 保存済みの行を読み込む（ファイルがなければ空の表）
        private void LoadRows()
        {
            // Clear drops rows but keeps the columns, so ReadXml refills a table already shaped
            // for the grid.
            table.Clear();
            // An imported export without rows leaves the file empty.
            if (File.Exists(FilePath) && new FileInfo(FilePath).Length > 0)
            {
                table.ReadXml(FilePath);
            }
        }

        public int RetRowNum()
        {
            return table.Rows.Count;
        }

        /// <summary>
        /// Checks one row with the Settingfile checkers. With apply true the row's values stay in
        /// Set_Cnt (in memory); with apply false they are only validated and Set_Cnt is restored.
        /// </summary>
        public bool ReadCondition(Form_main form, int row, bool apply)
        {
            object[] saved = names.Select(n => Set_Cnt.Default[n]).ToArray();
            bool ok;
            try
            {
                // All stops at the first false check, so with apply true a failing row leaves
                // earlier settings written: a bad value at index 5 (IterationNum) leaves the five
                // settings before it set. A checker that throws counts as a failure.
                ok = checks.Select((check, i) => check(table.Rows[row][i].ToString())).All(b => b);
            }
            catch (Exception)
            {
                ok = false;
            }
            if (!apply)
            {
                for (int i = 0; i < names.Length; i++)
                {
                    Set_Cnt.Default[names[i]] = saved[i];
                }
            }
            // A row applied for the form's analysis sets its bar's end, as a single condition does.
            else if (ok && form != null)
            {
                form.State.SetAnaBarMax(Set_Cnt.Default.Ana_Repeat);
            }
            return ok;
        }

        public void dataGridView_Reset()
        {
            table.Clear();
            // Written with the schema so the file is not empty and ReadXml restores the column
            // definitions.
            table.WriteXml(FilePath, XmlWriteMode.WriteSchema);
        }

        // 行数の上限（Define.MAX_ROW）
        private void Cond_Grid_RowsChanged(object sender, EventArgs e)
        {
            Cond_Grid.AllowUserToAddRows = table.Rows.Count < Define.MAX_ROW;
        }

        private void OK_Button_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited into the table; without it the typed value would
            // escape validation and saving.
            Cond_Grid.EndEdit();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                if (ReadCondition(null, i, false) == false)
                {
                    // Row numbers are 1-based: a failure at i = 0 shows (1). Returning leaves the
                    // form open and the file unchanged.
                    MessageBox.Show(Resources.MsgSetRangeError + " (" + (i + 1) + ")", Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            table.WriteXml(FilePath, XmlWriteMode.WriteSchema);
            Close();
        }

        private void Cancel_Button_Click(object sender, EventArgs e)
        {
            // Grid edits went straight into table, so reloading discards them.
            LoadRows();
            Close();
        }
    }
}
