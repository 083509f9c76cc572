/*
 * Writes the instrument's CSV files and reads some of them back. The files written are
 * per-measurement summary rows, time-stamped basic voltage files, potential data, contact-check
 * records and device-check records; the files read are basic files and the start-up and settings
 * files. Each CSV reader and writer first calls FileAccessCheck, which can loop on user prompts.
 * Writers then open a new CsvWriter into the shared cw field, write rows and close it;
 * CommonOutputHeader writes into whichever writer the caller has already opened. Readers fetch
 * rows by number with CsvReader.ReadLineRandom and treat a semicolon in the first row as the field
 * separator. Values read back go into RecordData, VariableData, Set_Cnt.Default and
 * Settings.Default, and failures show a message box and return false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Globalization;
using RM2612Analysis;

using xf074Appli;
using xf074Appli.Properties;
using Properties = xf074Appli.Properties;
using CommonTools;
/// <summary>
/// Csvファイル出力インスタンス
/// </summary>
namespace Measurement
{
    /// <summary>
    /// One instance holds at most one open writer at a time in cw: each write method opens a new
    /// CsvWriter into it, fills it and closes it when done. The file_index counter keeps its value
    /// between ForBasicWriteCsv calls on the same instance, so a reused instance continues its
    /// duplicate-name numbering.
    /// </summary>
    public class Csv_File
    {
        /// <summary>
        /// Csvライターインスタンス
        /// </summary>
        private xf074Appli.CsvWriter cw;

        /// <summary>
        /// ファイルインデックス
        /// </summary>
        private int file_index;

        /// <summary>
        /// Returns true when the path may be used. An existing file must not be locked, and when
        /// read is true it must not be read-only; a missing file only needs its parent folder to
        /// exist. Writers use the default true, while readers pass false so that a read-only file,
        /// such as a basic file after ForBasicWriteCsv marks it, still opens. A locked or read-only
        /// file brings up an OK/Cancel prompt: OK runs the checks again and Cancel returns false.
        /// </summary>
        public bool FileAccessCheck(string file_path, bool read = true)
        {
            // The while works as a retry loop rather than a real iteration: continue re-tests the
            // same file after the user presses OK, and the first pass that finds no problem
            // returns true. The loop body therefore repeats only while the user keeps choosing OK.
            while (File.Exists(file_path))
            {
                var rdr= new xf074Appli.CsvReader();

                // A new CsvReader is created on each pass, but it is used only for the two
                // file-state queries.
                if (rdr.IsFileLocked(file_path))
                {
                    if (MessageBox.Show(Properties.Resources.MsgFileLockedError, Properties.Resources.StrAppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK) continue;
                    return false;
                }

                // The read-only test is skipped when read is false, so reading a read-only file
                // goes straight to the true result.
                if (read && rdr.IsFileReadOnly(file_path))
                {
                    if (MessageBox.Show(Properties.Resources.MsgFileReadOnlyError, Properties.Resources.StrAppName, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.OK) continue;
                    return false;
                }

                return true;
            }

            // Reached only when no file exists at the path. The folder is the text before the last
            // backslash, e.g. C:\out\result.csv gives C:\out, so a new file can only be created
            // inside a folder that already exists.
            int dir_pos = file_path.LastIndexOf("\\");

            if (!Directory.Exists(file_path.Substring(0, dir_pos)))
            {
                MessageBox.Show(Properties.Resources.MsgFileDirError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// ファイルSearchなしのファイル存在確認（別名ファイル作成）
        /// </summary>
        /// <param name="file_path">ファイルパス</param>
        private void FileFreeNoSearch(ref string file_path)
        {
            // A free path resets the shared counter to zero and leaves the name as it was, so the
            // next collision starts again from suffix _1.
            if (!File.Exists(file_path))
            {
                file_index = 0;
                return;
            }

            // The suffix goes just before the last dot, so the extension is kept; base_path holds
            // the unsuffixed name so that each try starts clean instead of stacking suffixes.
            int dot = file_path.LastIndexOf(".");
            var base_path = file_path;

            for (;;)
            {
                // The counter rises once per try. If basic.csv and basic_1.csv both exist, the
                // first try gives basic_1.csv, which is taken, and the second gives basic_2.csv,
                // which ends the loop. A counter left at 2 by an earlier call would make the next
                // collision start at basic_3.csv.
                file_index++;

                // The insert works from the unsuffixed name because file_path was reset to
                // base_path at the end of the previous pass, so dot still points at the extension.
                file_path = file_path.Insert(dot, "_" + file_index.ToString());

                if (!File.Exists(file_path))
                {
                    break;
                }
                // The path is restored before the next pass; a free candidate breaks out above, so
                // the caller's ref string keeps the suffixed name.
                file_path = base_path;
            }
        }

        /// <summary>
        /// 共通ヘッダ出力
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        private bool CommonOutputHeader(Form_main form)
        {
            // Writes two rows into the writer the caller has already opened in cw: first the
            // column names, then one row of values in the same order. If the name row fails, it
            // shows an error, closes cw itself and returns false, so callers simply return without
            // touching cw again.
            var list = new List<string>();

            // ForAnalysisReadCsv reads this block back by position, from Counter at index 0 to
            // RM2611 Version at index 18. Inserting, removing or reordering a column here shifts
            // every index that reader uses and its Define.RF_ELEMENT field-count check.
            list.Add("Counter");
            list.Add("Date");
            list.Add("Time");
            list.Add("Comment");
            list.Add("Range[ohm]");
            list.Add("Speed");
            list.Add("TF-Type");
            list.Add("Composite layer thickness[um]");
            list.Add("Collector layer thickness[um]");
            list.Add("Collector resistivity[ohm cm]");
            list.Add("Contact check-V");
            list.Add("Contact check-I");
            list.Add("Potential consistency");
            list.Add("Variation - V");
            list.Add("Error data");
            list.Add("Measurement Time[s]");
            list.Add("Temperature[deg C]");
            list.Add("RM2611 SN");
            list.Add("RM2611 Version");
            list.Add("RM2612 Version");
            list.Add("RM2612 Analysis version");

            // The write result is checked only for the name row; a failure there stops the caller
            // before any data is written.
            if(!cw.WriteLine(list))
            {
                MessageBox.Show(Properties.Resources.MsgFileWriteError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                cw.Close();
                return false;
            }

            list.Clear();
            // The counter, date and time lead the value row, matching the first three names above.
            list.Add(form.xmlf.back.MeasCnt.ToString());
            // Date and time use the invariant culture with yyyy-MM-dd and H:mm:ss, the first
            // pattern ForAnalysisReadCsv tries when it joins and parses the pair again.
            list.Add(form.instrument.meas_data.dnow.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo));
            list.Add(form.instrument.meas_data.dnow.ToString("H:mm:ss", DateTimeFormatInfo.InvariantInfo));
            // The comment is wrapped in double quotes. The reader strips them and rejects a
            // comment that still holds a comma or semicolon.
            list.Add("\"" + Set_Cnt.Default.File_ResultComm + "\"");
            // Range and speed are written as text taken from the Define tables at the saved index
            // settings. The reader finds the index again by searching the same tables for that
            // text.
            list.Add(Define.RANGE[Set_Cnt.Default.Meas_Range]);
            list.Add(Define.SPEED[Set_Cnt.Default.Meas_Speed]);
            list.Add(Settings.Default.TFType.ToString());
            list.Add(Set_Cnt.Default.Ana_Materal.ValueToString("G"));
            list.Add(Set_Cnt.Default.Ana_Current.ValueToString("G"));
            list.Add(Set_Cnt.Default.Ana_Volume.ValueToString("0.0000E+00"));
            // The contact masks are written as 0x plus eight lowercase hex digits, e.g. 15 becomes
            // 0x0000000f. The reader drops the first two characters and parses the rest as hex.
            list.Add(string.Format("0x{0:x8}",form.instrument.meas_data.volt_contact));
            list.Add(string.Format("0x{0:x8}",form.instrument.meas_data.curr_contact));

            // Potential consistency is written as the words PASS or FAIL; the reader treats only
            // the exact text PASS as true.
            if (form.instrument.meas_data.consistency_volt)
            {
                list.Add("PASS");
            }
            else
            {
                list.Add("FAIL");
            }

            list.Add(form.instrument.meas_data.var_max.ValueToString("F"));
            list.Add(form.instrument.meas_data.ngpin_num.ToString());
            // The hh\:mm\:ss custom TimeSpan format escapes the colons, so a span of 75 seconds is
            // written as 00:01:15, which TimeSpan.Parse in the reader accepts.
            list.Add(form.instrument.meas_data.meas_time.ToString(@"hh\:mm\:ss"));
            list.Add(form.instrument.meas_data.Temp.ValueToString("F1"));
            list.Add(Settings.Default.RM3545Serial);
            // Version strings are quoted like the comment. The reader strips the quotes from the
            // RM2611 Version field before storing it.
            list.Add("\"" + Settings.Default.RM3545Version + "\"");
            list.Add("\"" + Application.ProductVersion + "\"");
            list.Add("\"" + Settings.Default.DllVersion + "\"");

            cw.WriteLine(list);
            list.Clear();

            return true;
        }

        /// <summary>
        /// 基本測定結果csv出力
        /// </summary>
        /// <param name="form">のフォームインスタンス</param>
        /// <returns>基本測定ファイルが正常に書き込めたか</returns>
        public bool ForBasicWriteCsv(Form_main form)
        {
            // The fourteen-digit yyyyMMddHHmmss start time is inserted before the extension of the
            // configured path, so C:\data\basic.csv becomes C:\data\basic_ followed by those
            // digits and .csv. Files from different measurement start times therefore get
            // different names.
            string basic_path = Set_Cnt.Default.File_Basicpath;

            //ファイル名の作成
            string now_time = form.instrument.meas_data.dnow.ToString("yyyyMMddHHmmss"); //基本測定開始時間
            int dot = basic_path.LastIndexOf(".");

            basic_path = basic_path.Insert(dot, "_" + now_time); //時間を挿入して基本測定ファイル名を作成

            // FileFreeNoSearch hands back a path with no file on it, so FileAccessCheck here only
            // has to confirm that the folder exists.
            FileFreeNoSearch(ref basic_path);                       //同じ名前のファイルが存在する場合は別名を作成
            if (FileAccessCheck(basic_path) == false) return false;

            //書き込み
            try
            {
                //基本測定ファイル
                cw = new xf074Appli.CsvWriter(basic_path, false);
                // The writer was opened with append false, so the file starts empty. If the header
                // fails, CommonOutputHeader has already closed cw and the method returns false.
                if (CommonOutputHeader(form) == false ) return false;

                //-----V250測定結果-----
                cw.WriteLine("V-250Data");
                // The voltage grid has Define.SOURCE_NUM rows of Define.SENSE_NUM values, with row
                // i holding Basic_volt[i, 0] to Basic_volt[i, SENSE_NUM - 1]. ForAnalysisReadCsv
                // reads these rows back starting at row 4, right after the V-250Data marker row.
                var list = new List<string>();
                for (int i = 0; i < Define.SOURCE_NUM; i++)
                {
                    for (int j = 0; j < Define.SENSE_NUM; j++)
                    {
                        list.Add(form.instrument.meas_data.Basic_volt[i, j].ValueToString("G"));
                    }

                    cw.WriteLine(list);
                    cw.Flush();

                    list.Clear();
                }

                //-----V250負値ステータス-----
                cw.WriteLine("V-250Status");
                // The status grid mirrors the voltage grid cell by cell, writing 0 where meas_err
                // is false and 1 where it is true. The reader turns any nonzero value back into
                // true and also flags disp_err.
                for (int i = 0; i < Define.SOURCE_NUM; i++)
                {
                    for (int j = 0; j < Define.SENSE_NUM; j++)
                    {
                        if (form.instrument.meas_data.meas_err[i, j] == false)
                        {
                            list.Add("0");

                        }
                        else
                        {
                            list.Add("1");
                        }
                    }

                    cw.WriteLine(list);
                    cw.Flush();

                    list.Clear();
                }


                cw.WriteLine(list);
            }
            catch (Exception se)
            {
                //エラー
                MessageBox.Show(se.Message);
                // Any exception after the writer is open is shown with its own text, and cw is
                // closed so the partly written file is released before false is returned.
                cw.Close();
                return false;
            }

            cw.Close();

            //ファイル属性を読み取り専用にする
            FileAttributes attribute = File.GetAttributes(basic_path);

            // The OR keeps the file's other attributes while adding ReadOnly. From then on,
            // FileAccessCheck with its default flag stops any write to this file at the read-only
            // prompt, while readers, which pass false, can still open it.
            File.SetAttributes(basic_path, attribute | FileAttributes.ReadOnly);

            return true;
        }

        /// <summary>
        /// Writes the potential data beside the result file, using the configured result path with
        /// vpot_ put in front of the file name.
        /// </summary>
        public bool ForPotWriteCsv(Form_main form)
        {

            // The insert position is just after the last backslash, e.g. C:\out\result.csv gives
            // C:\out\vpot_result.csv. With no backslash, LastIndexOf gives -1, the position
            // becomes 0 and vpot_ prefixes the whole path.
            int dir_pos = Set_Cnt.Default.File_Path.LastIndexOf("\\") + 1;
            string vpot_path = Set_Cnt.Default.File_Path.Insert(dir_pos, "vpot_");   //vpot_を挿入 
            if (FileAccessCheck(vpot_path) == false) return false;

            //書き込み
            try
            {
                // The writer appends, so each call adds its own header block and V-Data rows after
                // those from earlier calls rather than replacing them.
                cw = new xf074Appli.CsvWriter(vpot_path, true);
                if (CommonOutputHeader(form) == false) return false;

                cw.WriteLine("V-Data");
                var list= new List<string>();
                // Five rows are written, and row i takes column i of Pot_volt with the first index
                // in the order 3, 1, 0, 2, 4. The output columns therefore follow that order, not
                // the array's.
                for (int i = 0; i < 5; i++)
                {
                    list.Add(form.instrument.meas_data.Pot_volt[3, i].ValueToString("G"));
                    list.Add(form.instrument.meas_data.Pot_volt[1, i].ValueToString("G"));
                    list.Add(form.instrument.meas_data.Pot_volt[0, i].ValueToString("G"));
                    list.Add(form.instrument.meas_data.Pot_volt[2, i].ValueToString("G"));
                    list.Add(form.instrument.meas_data.Pot_volt[4, i].ValueToString("G"));

                    cw.WriteLine(list);

                    list.Clear();
                }

                cw.Flush();
            }
            catch (Exception e)
            {
                //エラー
                MessageBox.Show(e.Message);
                cw.Close();
                return false;
            }

            cw.Close();

            return true;
        }

        /// <summary>
        /// Appends one summary row per measurement to the configured result file, writing the
        /// 41-name header first only when the file is missing or empty. Every branch below adds 41
        /// fields, so rows line up with the header whichever error case applies.
        /// </summary>
        public bool ForMeasWriteCsv(Form_main form)
        {
            if (FileAccessCheck(Set_Cnt.Default.File_Path) == false) return false;

            try
            {
                var list = new List<string>();
                var fi = new FileInfo(Set_Cnt.Default.File_Path);
                bool newFile = false;
                // metal false marks a result where no resistance was measured: the range and all
                // nine measurement and analysis columns except the error-data count become ----.
                // ana_done false blanks only the four analysis columns.
                bool metal = true;      //メタル基準で計測・解析されたか
                bool ana_done = true;    //解析を実施したか

                // An existing file of zero length counts as new, so it also gets the header row.
                if (!fi.Exists)
                {
                    newFile = true;
                }
                else if (fi.Length == 0)
                {
                    newFile = true;
                }
                if (newFile)
                {
                    list.Add("Counter");
                    list.Add("Date");
                    list.Add("Time");
                    list.Add("Comment");
                    list.Add("Composite volume resistivity[ohm cm]");
                    list.Add("Interface resistance[ohm cm^2]");
                    list.Add("Composite surface resistivity[ohm cm^2]");
                    list.Add("Range[ohm]");
                    list.Add("Speed");
                    list.Add("TF-Type");
                    list.Add("Composite layer thickness[um]");
                    list.Add("Collector layer thickness[um]");
                    list.Add("Collector resistivity[ohm cm]");
                    list.Add("Model area");
                    list.Add("Element size");
                    list.Add("Limit iteration number");
                    list.Add("Reduction factor");
                    list.Add("Initial composite resistivity[ohm cm]");
                    list.Add("Initial Interface resistance[ohm cm^2]");
                    list.Add("Contact check-V");
                    list.Add("Contact check-I");
                    list.Add("Potential consistency");
                    list.Add("Variation - V");
                    list.Add("Error data");
                    list.Add("Measurement Time[s]");
                    list.Add("Temperature[deg C]");
                    list.Add("Calculation");
                    list.Add("Iteration number");
                    list.Add("Coincidence");
                    list.Add("Calculation Time[s]");
                    list.Add("RM2611 SN");
                    list.Add("RM2611 Version");
                    list.Add("RM2612 Version");
                    list.Add("RM2612 Analysis version");
                    list.Add("Auto start");
                    list.Add("Delay time[ms]");
                    list.Add("Contact check");
                    list.Add("Contact check threshold[ohm]");
                    list.Add("Error data rejection");
                    list.Add("Error data rejection tolerance[%]");
                    list.Add("Initial iteration value");
                    // Both branches open the same file in append mode; the only difference is
                    // whether the name row goes in first.
                    cw = new xf074Appli.CsvWriter(Set_Cnt.Default.File_Path, true);
                    if (!cw.WriteLine(list))
                    {
                        MessageBox.Show(Properties.Resources.MsgFileWriteError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cw.Close();
                        return false;
                    }

                    list.Clear();
                }
                else
                {
                    cw = new xf074Appli.CsvWriter(Set_Cnt.Default.File_Path, true);
                }

                // The first four fields match the common block, with the date and time in the same
                // invariant formats and the comment quoted.
                list.Add(form.xmlf.back.MeasCnt.ToString());
                list.Add(form.instrument.meas_data.dnow.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo));
                list.Add(form.instrument.meas_data.dnow.ToString("H:mm:ss", DateTimeFormatInfo.InvariantInfo));
                list.Add("\"" + Set_Cnt.Default.File_ResultComm + "\"");
                double val;

                // The volume-resistivity text box decides the case. Text that parses as a number
                // means a valid result, so the three resistivities come from meas_data; anything
                // else is error text that is copied into the row as it is.
                if (double.TryParse(form.MatLayer_Text.Text, out val))
                {
                    list.Add(form.instrument.meas_data.Mat_res.ValueToString("0.000E+00"));
                    list.Add(form.instrument.meas_data.Int_res.ValueToString("0.000E+00"));
                    list.Add(form.instrument.meas_data.Sheet_res.ValueToString("0.000E+00"));
                }
                else
                {
                    //測定不成立時は""で示す
                    list.Add(form.MatLayer_Text.Text);
                    // The interface column copies its own text box.
                    list.Add(form.Inter_Text.Text);
                    // The third result column reuses the volume text box, so in every error case
                    // the first and third result columns show the same text.
                    list.Add(form.MatLayer_Text.Text);
                    //接触不良、電位一致不一致エラー、測定エラーの場合は抵抗値が存在しない
                    if (form.MatLayer_Text.Text.Equals("CONTACT ERR") || form.MatLayer_Text.Text.Equals("MEASUREMENT ERR"))
                    {
                        // CONTACT ERR or MEASUREMENT ERR clears both flags, while CONSISTENCY ERR
                        // clears only ana_done. Any other text that is not a number keeps both
                        // flags true, so the remaining columns are still filled from meas_data.
                        metal = false;
                        ana_done = false;
                    }
                    else if (form.MatLayer_Text.Text.Equals("CONSISTENCY ERR"))
                    {
                        ana_done = false;
                    }
                }

                //接触不良、測定エラー時は測定レンジが測れない
                if (metal)
                {
                    // Range, speed and TF type here come from the measurement record, whereas
                    // CommonOutputHeader takes them from the saved settings. With metal false the
                    // range is written as ----.
                    list.Add(Define.RANGE[form.instrument.meas_data.Meas_Range]);
                }
                else
                {
                    list.Add("----");
                }
                list.Add(Define.SPEED[form.instrument.meas_data.Meas_Speed]);
                list.Add(form.instrument.meas_data.TFType.ToString());
                list.Add(Set_Cnt.Default.Ana_Materal.ValueToString("G"));
                list.Add(Set_Cnt.Default.Ana_Current.ValueToString("G"));
                list.Add(Set_Cnt.Default.Ana_Volume.ValueToString("0.0000E+00"));
                // Area, resolution and, further on, the initial-value column are text looked up in
                // Define tables by the saved index settings.
                list.Add(Define.AREA[Set_Cnt.Default.Ana_Area]);
                list.Add(Define.RESOLUTION[Set_Cnt.Default.Ana_Resolution]);
                list.Add(Set_Cnt.Default.Ana_Repeat.ToString());
                list.Add(Set_Cnt.Default.Ana_Reduction.ValueToString("F4"));
                list.Add(Set_Cnt.Default.Ana_CompR.ValueToString("0.000E+00"));
                list.Add(Set_Cnt.Default.Ana_InterR.ValueToString("0.000E+00"));
                list.Add(string.Format("0x{0:x8}",form.instrument.meas_data.volt_contact));
                list.Add(string.Format("0x{0:x8}",form.instrument.meas_data.curr_contact));

                //接触不良時は抵抗値を測れていないので飛ばす
                if (metal)
                {
                    // With metal true this block adds nine fields: five measurement fields, then
                    // either four analysis fields or four ---- placeholders when ana_done is
                    // false.
                    if (form.instrument.meas_data.consistency_volt)
                    {
                        list.Add("PASS");
                    }
                    else
                    {
                        list.Add("FAIL");
                    }

                    list.Add(form.instrument.meas_data.var_max.ValueToString("F"));
                    list.Add(form.instrument.meas_data.ngpin_num.ToString());
                    list.Add(form.instrument.meas_data.meas_time.ToString(@"hh\:mm\:ss"));
                    list.Add(form.instrument.meas_data.Temp.ValueToString("F1"));

                    if(ana_done)
                    {
                        // An ana_err of zero writes PASS; any other value writes FAIL.
                        if (form.instrument.meas_data.ana_err == 0)
                        {
                            list.Add("PASS");
                        }
                        else
                        {
                            list.Add("FAIL");
                        }

                        list.Add(form.instrument.meas_data.rep_num.ToString());
                        list.Add(form.instrument.meas_data.rel_rate.ValueToString("G"));
                        list.Add(form.instrument.meas_data.ana_time.ToString(@"hh\:mm\:ss"));
                    }
                    else
                    {
                        //測定不成立時は""で示す
                        list.Add("----");
                        list.Add("----");
                        list.Add("----");
                        list.Add("----");
                    }
                }
                else
                {
                    // The metal-false branch also adds nine fields to keep the header alignment
                    // and keeps only the error-data count in its third place, e.g. ----, ----, 3,
                    // followed by six ----.
                    list.Add("----");
                    list.Add("----");
                    list.Add(form.instrument.meas_data.ngpin_num.ToString());
                    list.Add("----");
                    list.Add("----");
                    list.Add("----");
                    list.Add("----");
                    list.Add("----");
                    list.Add("----");
                }
                // The serial and version fields are written exactly as in the common block, quotes
                // included.
                list.Add(Settings.Default.RM3545Serial);
                list.Add("\"" + Settings.Default.RM3545Version + "\"");
                list.Add("\"" + Application.ProductVersion + "\"");
                list.Add("\"" + Settings.Default.DllVersion + "\"");
                // The ON/OFF text for the three switches and their values comes from the saved
                // measurement settings at write time, not from the measurement record.
                if (Set_Cnt.Default.Meas_AStart)
                {
                    list.Add("ON");
                }
                else
                {
                    list.Add("OFF");
                }
                list.Add(Set_Cnt.Default.Meas_Wait.ToString());
                if (Set_Cnt.Default.Meas_Contact)
                {
                    list.Add("ON");
                }
                else
                {
                    list.Add("OFF");
                }
                list.Add(Set_Cnt.Default.Meas_ContVal.ValueToString("0.000E+00"));
                if (Set_Cnt.Default.Meas_Err)
                {
                    list.Add("ON");
                }
                else
                {
                    list.Add("OFF");
                }
                list.Add(Set_Cnt.Default.Meas_AllowErr.ValueToString("F1"));
                list.Add(Define.AINIT[Set_Cnt.Default.Ana_ResInit]);

                // A failed data-row write shows the write error, closes cw and returns false; the
                // header, if it was written just before, stays in the file.
                if(!cw.WriteLine(list))
                {
                    MessageBox.Show(Properties.Resources.MsgFileWriteError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cw.Close();
                    return false;
                }

                cw.Flush();
            }
            catch (Exception ex)
            {
                //エラー
                MessageBox.Show(ex.Message);
                // Exceptions, including a setting index outside a Define table, end here with the
                // message shown and false returned.
                cw.Close();
                return false;
            }
            cw.Close();

            return true;
        }

        /// <summary>
        /// 接触確認測定結果csv出力
        /// </summary>
        /// <param name="data">接触確認結果</param>
        /// <param name="file_path">パス情報</param>
        /// <returns>接触確認測定ファイルが正常に書き込めたか</returns>
        public bool ForContWriteCsv(RecordData data, string file_path, bool cflg = false)
        {
            if (FileAccessCheck(file_path) == false) return false;

            try
            {
                var list = new List<string>();
                var fi = new FileInfo(file_path);
                bool newFile = false;
                // sel_flg chooses which saved threshold fills the Threshold column and matters
                // only when cflg is true; without cflg, neither the Threshold nor the Result
                // column is written.
                byte sel_flg = 0;
                int short_pos = file_path.IndexOf("SHORT");
                var rm9004_pos = file_path.IndexOf("RM9004");
                
                // With cflg set, a path containing both SHORT and RM9004 always takes the header
                // branch, even for a file that already has data. Because the writer appends, each
                // such call adds another header row before its data row.
                if( cflg && short_pos != -1 && rm9004_pos !=-1)
                {
                    newFile = true;
                    sel_flg = 0;
                }
                else
                {
                    if (!fi.Exists)
                    {
                        newFile = true;
                    }
                    else if (fi.Length == 0)
                    {
                        newFile = true;
                    }
                    // The remaining cflg cases are SHORT alone, which gives 1, RM9004 alone, which
                    // gives 2, and neither, which gives 3. A path with both never reaches here
                    // while cflg is set, so case 3 covers only paths with neither word. The
                    // IndexOf matches are case-sensitive.
                    if (cflg)
                    {
                        if (short_pos != -1 && rm9004_pos == -1)
                        {
                            sel_flg = 1;
                        }
                        else if (short_pos == -1 && rm9004_pos != -1)
                        {
                            sel_flg = 2;
                        }
                        else
                        {
                            sel_flg = 3;
                        }
                    }
                }

                if (newFile)
                {
                    list.Add("Date");
                    list.Add("Time");
                    if (cflg) //接触確認・装置状態確認が実施されたのときのみThresholdとResultを追加
                    {
                        list.Add("Threshold");
                        list.Add("Result");
                    }
                    // The probe columns are positional: the k-th value of Cont_res written below
                    // lands under the k-th TP name in this list.
                    list.Add("TP12");
                    list.Add("TP19");
                    list.Add("TP26");
                    list.Add("TP33");
                    list.Add("TP40");
                    list.Add("TP11");
                    list.Add("TP18");
                    list.Add("TP25");
                    list.Add("TP32");
                    list.Add("TP39");
                    list.Add("TP10");
                    list.Add("TP17");
                    list.Add("TP24");
                    list.Add("TP31");
                    list.Add("TP38");
                    list.Add("TP9");
                    list.Add("TP16");
                    list.Add("TP23");
                    list.Add("TP30");
                    list.Add("TP37");
                    list.Add("TP8");
                    list.Add("TP15");
                    list.Add("TP22");
                    list.Add("TP29");
                    list.Add("TP36");
                    list.Add("TP5");
                    list.Add("TP4");
                    list.Add("TP3");
                    list.Add("TP2");
                    list.Add("TP1");
                    list.Add("TP13");
                    list.Add("TP20");
                    list.Add("TP27");
                    list.Add("TP34");
                    list.Add("TP41");
                    list.Add("TP46");
                    list.Add("TP45");
                    list.Add("TP44");
                    list.Add("TP43");
                    list.Add("TP42");
                    list.Add("TP7");
                    list.Add("TP14");
                    list.Add("TP21");
                    list.Add("TP28");
                    list.Add("TP35");

                    cw = new xf074Appli.CsvWriter(file_path, true);
                    if (!cw.WriteLine(list))
                    {
                        MessageBox.Show(Properties.Resources.MsgFileWriteError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        cw.Close();
                        return false;
                    }

                    list.Clear();
                }
                else
                {
                    cw = new xf074Appli.CsvWriter(file_path, true);
                }

                list.Add(data.dnow.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo));
                list.Add(data.dnow.ToString("H:mm:ss", DateTimeFormatInfo.InvariantInfo));
                if (cflg) //接触確認・装置状態確認が実施されたのときのみThreshold,Result取得
                {
                    // Cases 0 and 1 write the short thresholds in general format, and cases 2 and
                    // 3 write the open thresholds in 0.000E+00 format. For example, a path ending
                    // in RM9004_OPEN.csv with cflg set gives case 2 and Dev_9004Open.
                    switch (sel_flg)
                    {
                        case 0:
                            list.Add(Set_Cnt.Default.Dev_9004Short.ValueToString("G"));
                            break;
                        case 1:
                            list.Add(Set_Cnt.Default.Dev_2611Short.ValueToString("G"));
                            break;
                        case 2:
                            list.Add(Set_Cnt.Default.Dev_9004Open.ValueToString("0.000E+00"));
                            break;
                        case 3:
                            list.Add(Set_Cnt.Default.Dev_2611Open.ValueToString("0.000E+00"));
                            break;
                    }
                    // check2term_err true writes FAIL; false writes PASS.
                    if (data.check2term_err)
                    {
                        list.Add("FAIL");
                    }
                    else
                    {
                        list.Add("PASS");
                    }
                }
                ///接触確認結果追記
                int i = 0;
                // The row carries Define.SENSE_NUM + 2 × Define.SOURCE_NUM resistance values from
                // Cont_res, in index order, so Cont_res must hold at least that many entries.
                int cnt = Define.SENSE_NUM + (Define.SOURCE_NUM * 2);
                for (; i < cnt; i++)
                {
                    list.Add(data.Cont_res[i].ValueToString("G"));
                }

                cw.WriteLine(list);
            }
            catch (Exception exc)
            {
                //エラー
                MessageBox.Show(exc.Message);
                cw.Close();
                return false;
            }

            cw.Close();

            return true;
        }

        /// <summary>
        /// 装置状態確認csv出力(RM3545)
        /// </summary>
        /// <param name="data">装置状態確認結果</param>
        /// <param name="file_path">パス情報</param>
        /// <returns>装置状態確認ファイルが正常に書き込めたか</returns>
        public bool ForResWriteCsv(RecordData data, string file_path)
        {
            // Every call appends a complete block: the name row, one result row, the R-250Data
            // marker and the resistance grid. No check is made for content already in the file.
            var list = new List<string>();

            if (FileAccessCheck(file_path) == false) return false;

            //書き込み
            try
            {
                // SHORT anywhere in the path selects the RM9004 %rdg./%f.s. pair; otherwise the
                // RM2611 standard pair is written.
                int short_pos = file_path.IndexOf("SHORT");
                cw = new xf074Appli.CsvWriter(file_path, true);
                list.Add("Date");
                list.Add("Time");
                list.Add("%rdg.");
                list.Add("%f.s.");
                list.Add("Result");
                if (!cw.WriteLine(list))
                {
                    MessageBox.Show(Properties.Resources.MsgFileWriteError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cw.Close();
                    return false;
                }
                list.Clear();
                list.Add(data.dnow.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo));
                list.Add(data.dnow.ToString("H:mm:ss", DateTimeFormatInfo.InvariantInfo));
                if (short_pos != -1)
                {
                    list.Add(Set_Cnt.Default.Dev_9004rdg.ValueToString("G"));
                    list.Add(Set_Cnt.Default.Dev_9004fs.ValueToString("G"));

                }
                else
                {
                    list.Add(Set_Cnt.Default.Dev_2611Stdrdg.ValueToString("G"));
                    list.Add(Set_Cnt.Default.Dev_2611Stdfs.ValueToString("G"));
                }
                // check4term_err true writes FAIL; false writes PASS.
                if (data.check4term_err)
                {
                    list.Add("FAIL");
                }
                else
                {
                    list.Add("PASS");
                }
                cw.WriteLine(list);
                list.Clear();
                cw.WriteLine("R-250Data");
                // The grid follows the basic-file layout, with Define.SOURCE_NUM rows of
                // Define.SENSE_NUM Basic_res values and row i holding Basic_res[i, j] for each j.
                for (int i = 0; i < Define.SOURCE_NUM; i++)
                {
                    for (int j = 0; j < Define.SENSE_NUM; j++)
                    {
                        list.Add(data.Basic_res[i, j].ValueToString("G"));
                    }

                    cw.WriteLine(list);
                    cw.Flush();

                    list.Clear();
                }

                cw.WriteLine(list);
            }
            catch (Exception exc)
            {
                //エラー
                MessageBox.Show(exc.Message);
                cw.Close();
                return false;
            }

            cw.Close();

            return true;
        }

        /// <summary>
        /// 装置状態確認csv出力(RM2611)
        /// </summary>
        /// <param name="data">装置状態確認結果</param>
        /// <param name="file_path">パス情報</param>
        /// <returns>装置状態確認ファイルが正常に書き込めたか</returns>
        public bool ForChk2611StdWriteCsv(RecordData data, string file_path)
        {
            var list = new List<string>();

            if (FileAccessCheck(file_path) == false) return false;

            //書き込み
            try
            {
                // Appends a four-row block. The first two rows are names, the two saved %rdg.
                // thresholds and the analysis PASS/FAIL from checkana_err. The last two are a
                // second name row and the computed composite and interface resistances in
                // 0.000E+00 format.
                cw = new xf074Appli.CsvWriter(file_path, true);
                list.Add("Date");
                list.Add("Time");
                list.Add("Composite volume resistivity %rdg.");
                list.Add("Interface resistance %rdg.");
                list.Add("Result");
                if (!cw.WriteLine(list))
                {
                    MessageBox.Show(Properties.Resources.MsgFileWriteError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cw.Close();
                    return false;
                }
                list.Clear();
                list.Add(data.dnow.ToString("yyyy-MM-dd", DateTimeFormatInfo.InvariantInfo));
                list.Add(data.dnow.ToString("H:mm:ss", DateTimeFormatInfo.InvariantInfo));
                list.Add(Set_Cnt.Default.Dev_2611Comprdg.ValueToString("G"));
                list.Add(Set_Cnt.Default.Dev_2611Interrdg.ValueToString("G"));
                if (data.checkana_err)
                {
                    list.Add("FAIL");
                }
                else
                {
                    list.Add("PASS");
                }
                cw.WriteLine(list);
                list.Clear();
                list.Add("Composite resistivity[ohm cm]");
                list.Add("Interface resistance[ohm cm^2]");
                cw.WriteLine(list);
                list.Clear();
                list.Add(data.Mat_res.ValueToString("0.000E+00"));
                list.Add(data.Int_res.ValueToString("0.000E+00"));
                cw.WriteLine(list);
            }
            catch (Exception exc)
            {
                //エラー
                MessageBox.Show(exc.Message);
                cw.Close();
                return false;
            }

            cw.Close();

            return true;
        }

        /// <summary>
        /// ファイル選択ダイアログの取得
        /// </summary>
        /// <param name="initpath">ファイル初期パス</param>
        /// <param name="filename">ファイル初期名</param>
        /// <param name="multi">複数ファイル選択フラグ</param>
        /// <returns>選択したファイルパスのリストを返す</returns>
        public List<string> GetOpenFilePathList( string initpath, string filename, bool multi = true)
        {
            // Returns null when the dialog ends without OK, so callers must test for null.
            // Otherwise it returns every name in FileNames: one entry in single-select mode, or
            // all chosen files.
            var dlg = new OpenFileDialog();
            var filepath_list = new List<string>();

            //ダイアログの設定
            dlg.FileName = filename;
            dlg.InitialDirectory = initpath;
            dlg.Filter = "CSV Files(*.csv)|*.csv|Text Files(*.txt)|*.txt";
            // FilterIndex is 1-based, so 1 selects the CSV entry of the two-entry filter.
            dlg.FilterIndex = 1;
            dlg.Title = Resources.MsgFilePath;
            dlg.RestoreDirectory = false;
            // With CheckFileExists false, a typed path to a file that does not exist is returned
            // as if it had been chosen.
            dlg.CheckFileExists = false;

            // With multi false, Multiselect keeps the dialog's default of single selection.
            if (multi)
            {
                dlg.Multiselect = true;
            }

            //ダイアログ表示
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            //結果格納
            foreach(string file in dlg.FileNames)
            {
                filepath_list.Add(file);
            }

            return filepath_list;
        }

        /// <summary>
        /// 解析用csv読み込み
        /// </summary>
        /// <param name="data">解析用データ</param>
        /// <param name="strFilePath">読み込みファイルパス</param>
        /// <returns>読み込み成功</returns>
        public bool ForAnalysisReadCsv(ref RecordData data, string strFilePath)
        {
            // Reads a basic file in the ForBasicWriteCsv layout into data and the saved settings.
            // read false lets the read-only basic file pass FileAccessCheck.
            if (FileAccessCheck(strFilePath, false) == false) return false;

            try
            {
                string[] str;
                var rdr = new xf074Appli.CsvReader();
                int line;
                bool SColon = false;

                // Rows 3 and 14 are fixed positions for the two marker rows; a file whose markers
                // sit elsewhere is rejected as a format error. In the layout ForBasicWriteCsv
                // writes, V-250Data is row 3 and V-250Status is row 4 + Define.SOURCE_NUM.
                string line1 = rdr.ReadLineRandom( strFilePath, null, 3L); //測定結果行
                string line2 = rdr.ReadLineRandom( strFilePath, null, 14L); //固定行

                if( ( line1.Equals("V-250Data") == false ) ||  ( line2.Equals("V-250Status")==false) )
                {
                    MessageBox.Show(Properties.Resources.MsgFileFormatError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //格納
                string linex = rdr.ReadLineRandom( strFilePath, null, 1);
                // Only the header row is checked for a semicolon. If it has one, the value row and
                // grid rows are all split on semicolons, and commas inside fields are later read
                // as decimal commas.
                if (linex.IndexOf(';') != -1) SColon = true;
                linex = rdr.ReadLineRandom(strFilePath, null, 2);
                if (SColon)
                {
                    str = linex.Split(';');
                }
                else
                {
                    str = linex.Split(',');
                }

                //ファイルフォーマットチェック
                if (str.Length != Define.RF_ELEMENT)
                {
                    // The value row must have exactly Define.RF_ELEMENT fields; a quoted comment
                    // containing the separator would split into extra fields and fail here.
                    MessageBox.Show(Properties.Resources.MsgFileFormatError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //日付変換
                string dtstr = str[1] + " " + str[2];
                //"2017/08/30 12:00:00","M/d/yyyy h:mm:ss tt","2017/08/30 12:00 AM", "yyyy-MM-dd tt h:mm:ss"を許可
                if (!DateTime.TryParseExact(dtstr, "yyyy-MM-dd H:mm:ss", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out data.dnow))
                {
                    // If the writer's own pattern fails, the four listed patterns are tried with
                    // the invariant culture and then with the ko-KR culture, so a tt designator in
                    // either culture's AM/PM text is accepted. If all of them fail, the file is
                    // rejected.
                    string[] formats = { "yyyy/MM/dd H:mm:ss", "M/d/yyyy h:mm:ss tt", "yyyy/M/d H:mm:ss",  "yyyy-MM-dd tt h:mm:ss"  };

                    if ( DateTime.TryParseExact(dtstr, formats, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out data.dnow) == false && 
                         DateTime.TryParseExact(dtstr, formats, new CultureInfo("ko-KR"), DateTimeStyles.None, out data.dnow) == false )
                    {
                        MessageBox.Show(Properties.Resources.MsgFileFormatError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                }

                // The quotes are removed first, and a comment that still holds a comma or
                // semicolon is rejected, because rows are split on those characters without regard
                // to quotes.
                str[3]  = str[3].Replace("\"", "");                                                     //ダブルクォーテーションを削除
                if ((str[3].IndexOf(',') != -1) || (str[3].IndexOf(';') != -1))
                {
                    MessageBox.Show(Properties.Resources.MsgFileFormatError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // The comment goes straight into the saved settings, so CommonOutputHeader and
                // ForMeasWriteCsv write it again in later files.
                Set_Cnt.Default.File_ResultComm = str[3];

                //レンジ指標取得
                foreach (var elem in Define.RANGE.Select((item, index) => new { item, index }))
                {
                    // A matching range text sets the saved setting and the record together; text
                    // not found in Define.RANGE leaves both unchanged.
                    if (elem.item.Equals(str[4]))
                    {
                        Set_Cnt.Default.Meas_Range = data.Meas_Range = elem.index;
                        break;
                    }
                }

                //速度指標取得
                foreach (var elem in Define.SPEED.Select((item, index) => new { item, index }))
                {
                    if (elem.item.Equals(str[5]))
                    {
                        // Speed is stored only in the record; the saved speed setting is not
                        // changed.
                        data.Meas_Speed = elem.index;
                        break;
                    }
                }

                //TF情報取得
                data.TFType = str[6].StringToValue_Int32();
                //小数点が.か,か対応（EU対応）
                for (int i = 7; i < 10; i++)
                {
                    // Fields 7 to 9 get a comma-to-point swap, e.g. 1,25 becomes 1.25. In
                    // comma-separated files these fields cannot hold a comma, so the swap changes
                    // nothing there.
                    str[i] = str[i].Replace(",", ".");
                }
                Set_Cnt.Default.Ana_Materal = str[7].StringToValue_Double();
                Set_Cnt.Default.Ana_Current = str[8].StringToValue_Double();
                Set_Cnt.Default.Ana_Volume = str[9].StringToValue_Double();

                //測定データ
                data.volt_contact = str[10].Substring(2).StringToValue_Int32(System.Globalization.NumberStyles.HexNumber);
                data.curr_contact = str[11].Substring(2).StringToValue_Int32(System.Globalization.NumberStyles.HexNumber);
                // totalerr_num is set from Tools.bitcount32 of the voltage mask, then the result
                // for the current mask is added to it.
                data.totalerr_num = (int)Tools.bitcount32((uint)data.volt_contact);
                data.totalerr_num += (int)Tools.bitcount32((uint)data.curr_contact);

                // Only the exact text PASS sets consistency_volt; FAIL or any other text clears
                // it.
                if (str[12].Equals("PASS"))
                {
                    data.consistency_volt = true;
                }
                else
                {
                    data.consistency_volt = false;
                }

                //小数点が.か,か対応（EU対応）
                str[13] = str[13].Replace(",", ".");
                data.var_max = str[13].StringToValue_Double();
                data.ngpin_num = str[14].StringToValue_Int32();
                // TimeSpan.Parse reads the hh:mm:ss text; malformed text throws and ends in the
                // catch with false.
                data.meas_time = TimeSpan.Parse(str[15]);

                //小数点が.か,か対応（EU対応）
                str[16] = str[16].Replace(",", ".");
                data.Temp = str[16].StringToValue_Double();

                // The serial and the quote-stripped version go into the saved settings, so
                // CommonOutputHeader writes them out again in later files.
                Settings.Default.RM3545Serial = str[17];                                                //シリアル番号
                str[18] = str[18].Replace("\"", "");                                                    //ダブルクォーテーションを削除
                Settings.Default.RM3545Version = str[18];                                               //バージョン情報

                //測定結果読み込み
                line = 4;                                                                               //読み込む行番号（ヘッダーを含む）
                // The loop runs 2 × Define.SOURCE_NUM times over row i + line. Voltage rows are 4
                // to 3 + SOURCE_NUM; then line is raised once, so the status rows start at
                // SOURCE_NUM + 5 and the V-250Status marker is skipped. With SOURCE_NUM of n, i =
                // n reads row n + 5.
                for (int i = 0; i < Define.SOURCE_NUM * 2; i++)
                {
                    string data_line = rdr.ReadLineRandom( strFilePath, null, i + line);
                    if (!SColon) { 
                        str = data_line.Split(',');
                    }
                    else
                    {
                        str = data_line.Split(';');
                    }
                    
                    // Every grid row must have exactly Define.SENSE_NUM fields, in the separator
                    // chosen from the header row.
                    if (str.Length != Define.SENSE_NUM)
                    {
                        MessageBox.Show(Properties.Resources.MsgFileFormatError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    if (i < Define.SOURCE_NUM)                                                          //読み込むのが電圧情報か負値判定か
                    {
                        for (int j = 0; j < Define.SENSE_NUM; j++)
                        {
                            //小数点が.か,か対応（EU対応）
                            str[j] = str[j].Replace(",", ".");
                            data.Basic_volt[i, j] = str[j].StringToValue_Double();

                        }

                        if (i == Define.SOURCE_NUM - 1) line++;                                         //ヘッダーは電圧情報にしかないのでインクリメント
                    }
                    else
                    {
                        for (int j = 0; j < Define.SENSE_NUM; j++)
                        {
                            // Zero clears the cell. Any nonzero value sets meas_err and ORs 128
                            // into disp_err, and disp_err is only ever ORed here, so bits set
                            // before the call stay set.
                            if ( str[ j ].StringToValue_Int32() == 0)
                            {
                                data.meas_err[(i - Define.SOURCE_NUM), j] = false;
                            }
                            else
                            {
                                data.disp_err |= 128;
                                data.meas_err[(i - Define.SOURCE_NUM), j] = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //格納された情報がおかしい時はエラーメッセージ出して停止
                MessageBox.Show(ex.Message);
                // Exceptions from reading or parsing end here. Fields already stored in data or in
                // the settings before the failure stay changed.
                return false;
            }

            return true;
        }

        /// <summary>
        /// リファレンスセット読み込み
        /// </summary>
        /// <param name="rdata">リファレンス測定データ</param>
        /// <param name="strFilePath">読み込みファイルパス</param>
        /// <returns>読み込み成功</returns>
        public bool ForRefValReadCsv(ref double[] rdata, string strFilePath)
        {
            // Fills rdata row by row from the first Define.SOURCE_NUM rows of a file with no
            // header row; rdata must hold at least SOURCE_NUM × SENSE_NUM entries.
            if (FileAccessCheck(strFilePath, false) == false) return false;

            try
            {
                string[] str;
                var rdr = new xf074Appli.CsvReader();
                int line = 1;
                int fromidx = 0;

                //リファレンスのインポート
                for (int i = 0; i < Define.SOURCE_NUM; i++)
                {
                    // The split is on commas only, so a semicolon-separated row yields one field
                    // and fails the field-count check.
                    str = rdr.ReadLineRandom( strFilePath, null, i + line).Split(',');
                    if (str.Length != Define.SENSE_NUM)
                    {
                        MessageBox.Show(Properties.Resources.MsgFileFormatError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    for (int j = 0; j < Define.SENSE_NUM; j++ )
                    {
                        // The grid is flattened row by row: row i, column j goes to index j + i ×
                        // SENSE_NUM, e.g. row 1, column 2 lands at SENSE_NUM + 2.
                        rdata[j+i* Define.SENSE_NUM] = str[j].StringToValue_Double();
                    }


                }
            }
            catch (Exception e)
            {
                //格納された情報がおかしい時はエラーメッセージ出して停止
                MessageBox.Show(e.Message);
                return false;
            }

            return true;
        }


        /// <summary>
        /// 自動測定状態ファイル変更
        /// </summary>
        /// <param name="path">ファイルのパス名</param>
        public void ChangeStatusFile(string path)
        {
            // new StreamWriter(path) creates the file, or cuts an existing one to zero length, so
            // closing at once leaves an empty file at path.
            var sw = new StreamWriter(path);
            sw.Close();

            return;
        }

        /// <summary>
        /// Reads the working path from RM2612StartUp.csv beside the executable, then stores fixed
        /// start-up defaults and saves the settings.
        /// </summary>
        public bool ForAMStartupReadCsv(ref VariableData sub)
        {
            string filepath = System.Windows.Forms.Application.ExecutablePath;
            int cut_pos = filepath.LastIndexOf(Path.DirectorySeparatorChar);
            // The folder is the executable path cut at its last separator, e.g. C:\app\tool.exe
            // gives C:\app\RM2612StartUp.csv.
            filepath = filepath.Substring(0, cut_pos) + "\\RM2612StartUp.csv";

            if (FileAccessCheck(filepath, false) == false) return false;
            try
            {
                var sr = new xf074Appli.CsvReader();
                string[] parameters;
                string now_line="";
                bool  scol = false;
                // Only row 1 is read. If it comes back empty, the working-path step is skipped and
                // the defaults are set.
                now_line = sr.ReadLineRandom(filepath, null, 1);
                if (!now_line.Equals(""))
                {
                    if (now_line.IndexOf(';') != -1) scol = true;
                    if (scol) {
                        parameters = now_line.Split(';');
                    }
                    else
                    {
                        parameters = now_line.Split(',');
                    }
                    // The first field must be the key Working path. Its folder is created if
                    // missing and then stored in sub; any other key is reported and returns false
                    // before the defaults are set.
                    if (parameters[0].Equals("Working path"))
                    {
                        //ディレクトリがない場合はつくる
                        if (Directory.Exists(parameters[1]) == false) Directory.CreateDirectory(parameters[1]);

                        sub.Work_path = parameters[1];
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.MsgStartReadSynError + parameters[0], Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            catch (FileNotFoundException f)
            {
                //ファイルが見つからない場合はエラーを出してデフォルトを設定する
                MessageBox.Show(f.Message + "\n" + Properties.Resources.MsgStartFileNotFound, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                // A FileNotFoundException, caught above, only shows a message and falls through to
                // the defaults with a true result. Any other exception returns false before any
                // default is set.
                MessageBox.Show(e.Message, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            //読み込まれなかった場合(初めて動作させる場合)はすべて選択状態にする
            Set_Cnt.Default.File_MeasAll = true;                                                      //SubFormでファイル読み込みを行う
            // These defaults are stored on every path that reaches here, whether or not a working
            // path was read.
            Set_Cnt.Default.Meas_Mode = (int)Define.ModeData.MODE_NOMODE;
            Set_Cnt.Default.Meas_AStart = true;                                                       //manual測定に移行した時に測定開始を押したことにしてくれる
            Set_Cnt.Default.Meas_Unit = false;
            Set_Cnt.Default.Ana_Single = true;


            //値の読み込みが完了
            Set_Cnt.Default.Save();

            return true;
        }

        /// <summary>
        /// Applies key and value rows through the Settingfile handler tables. meas true reads
        /// RM2612Measurement.csv and meas false reads RM2612Change.csv, both in the working folder.
        /// Settings are saved when at least one row was applied and reloaded on any error.
        /// </summary>
        public bool ForAMReadCsv(VariableData sub, bool meas = true)
        {
            string filepath;
            // line is the next row number and also carries the result. It is reset to 1 on every
            // failure, and an empty first row leaves it at 1, so line == 1 at the end means false.
            int line = 1;
            bool not_break = true;
            Settingfile sfl = new Settingfile();

            //パスを取得
            if (meas)
            {
                filepath = sub.Work_path + "\\RM2612Measurement.csv";
            }
            else
            {
                filepath = sub.Work_path + "\\RM2612Change.csv";
            }

            //csv読み込み
            if (FileAccessCheck(filepath, false) == false) return false;

            try
            {
                var sr = new xf074Appli.CsvReader();
                string[] parameters;
                string now_line;
                bool scol = false;
                for (; ; )
                {
                    // Reading stops at the first row that comes back empty.
                    now_line = sr.ReadLineRandom(filepath, null, line);
                    if (now_line.Equals(""))
                    {
                        break;
                    }
                    // The separator is fixed by row 1: a semicolon there makes every row split on
                    // semicolons.
                    if ((line == 1) && (now_line.IndexOf(';') != -1)) {
                        scol = true;
                    }
                    if (scol)
                    {
                        parameters = now_line.Split(';');
                        // A number's decimal comma becomes a point, as in the basic-data reader.
                        string point = parameters.Length > 1 ? parameters[1].Replace(",", ".") : "";
                        // The swap is kept only when the result parses as a number under the
                        // invariant culture. For example, 0,5 becomes 0.5, while text such as A,B
                        // stays as it is.
                        if (double.TryParse(point, NumberStyles.Float, CultureInfo.InvariantCulture, out _)) parameters[1] = point;
                    }
                    else
                    {
                        parameters = now_line.Split(',');
                    }

                    if (meas)
                    {
                        // Measurement mode scans COMMAND_HEAD from the start. A match calls the
                        // handler at the same index; true moves on to the next row, and false
                        // reports a parameter error and stops.
                        foreach (var com in Define.COMMAND_HEAD.Select((item, index) => new { item, index }))
                        {
                            if (com.item.Equals(parameters[0]))
                            {
                                if (sfl.MeasTables[com.index](parameters[1]))
                                {
                                    break;
                                }

                                //文字区が来た場合はエラーが出ているので停止させる(パラメータエラー)
                                MessageBox.Show(Properties.Resources.MsgMeasReadExecError + parameters[0] + " Data:" + parameters[1], Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                not_break = false;
                                break;
                            }

                            //プロパティの数だけ回し、なかった時はエラー判定
                            if (com.index == (Define.MEAS_NUM - 1))
                            {
                                // The unknown-key test runs after the match test for the same
                                // entry, so the key at index MEAS_NUM - 1 can still match.
                                // Reaching that index without a match means the key is not a
                                // measurement key.
                                MessageBox.Show(Properties.Resources.MsgMeasReadSynError + parameters[0], Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                not_break = false;
                                break;
                            }

                        }


                    }
                    else
                    {
                        // Change mode skips the first MEAS_NUM keys and indexes ChangeTables by
                        // index - MEAS_NUM, so the key at index MEAS_NUM uses ChangeTables[0].
                        foreach (var com in Define.COMMAND_HEAD.Select((item, index) => new { item, index }).Skip(Define.MEAS_NUM))
                        {
                            if (com.item.Equals(parameters[0]))
                            {
                                if (sfl.ChangeTables[com.index - Define.MEAS_NUM](parameters[1]))
                                {
                                    break;
                                }

                                //文字区が来た場合はエラーが出ているので停止させる(パラメータエラー)
                                MessageBox.Show(Properties.Resources.MsgSetReadExecError + parameters[0] + " Data:" + parameters[1], Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                not_break = false;
                                break;
                            }

                            //プロパティの数だけ回し、なかった時はエラー判定
                            if (com.index == (Define.COMMAND_HEAD.Length - 1))
                            {
                                // Minimized and Location have no handler here and are let through
                                // without error; ForAMReadCsv_Disp applies them to the form.
                                if (parameters[0].Equals("Minimized") || parameters[0].Equals("Location"))
                                {
                                    //こちらの場合SubFormのことなのでExeptionで跳ねる
                                    break;
                                }
                                MessageBox.Show(Properties.Resources.MsgSetReadSynError + parameters[0], Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                not_break = false;
                                break;
                            }
                        }
                    }

                    //たまに記述が来た時は読み込みをやめる
                    if (!not_break)
                    {
                        // Reload returns Set_Cnt.Default to its last saved values, so nothing from
                        // this file is kept after a bad row.
                        Set_Cnt.Default.Reload();

                        line = 1;
                        break;
                    }
                    line++;
                }

            }
            catch (Exception e)
            {
                //ファイルが見つからない場合
                MessageBox.Show(e.Message, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any exception, such as a missing file or a row with no second field, also
                // reloads the settings and forces a false result.
                Set_Cnt.Default.Reload();
                line = 1;
            }

            if (line == 1)
            {
                return false;
            }
            else
            {
                // Success saves everything the handlers changed in Set_Cnt.Default.
                Set_Cnt.Default.Save();
                return true;
            }



        }

        /// <summary>
        /// Reads RM2612Change.csv again for the two form-level keys, Minimized and Location, and
        /// ignores every other key. Unlike ForAMReadCsv, it neither saves nor reloads settings.
        /// </summary>
        public bool ForAMReadCsv_Disp(Form_main form)
        {
            string filepath;
            int line = 1;
            bool not_break = true;
            Settingfile sfl = new Settingfile();

            //パスを取得
            
            filepath = form.subset.Work_path + "\\RM2612Change.csv";
            

            //csv読み込み
            if (FileAccessCheck(filepath, false) == false) return false;

            try
            {
                var sr = new xf074Appli.CsvReader();
                string[] parameters;
                string now_line;

                bool scol = false;
                for (; ; )
                {
                    now_line = sr.ReadLineRandom(filepath, null, line);
                    if (now_line.Equals(""))
                    {
                        break;
                    }
                    if ((line == 1) && (now_line.IndexOf(';') != -1))
                    {
                        scol = true;
                    }
                    if (scol)
                    {
                        parameters = now_line.Split(';');
                    }
                    else
                    {
                        parameters = now_line.Split(',');
                    }

                    // Minimized passes field 1 to its handler. Location passes fields 1 and 2, so
                    // in a comma-separated file a row such as Location,100,200 supplies both
                    // coordinates.
                    if (parameters[0].Equals("Minimized"))
                    {
                        if (sfl.FormMinimized(form, parameters[1]) == false)
                        {
                            //文字区が来た場合はエラーが出ているので停止させる(パラメータエラー)
                            MessageBox.Show(Properties.Resources.MsgMeasReadExecError + parameters[0] + " Data:" + parameters[1], Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            not_break = false;
                        }
                    }
                    else if (parameters[0].Equals("Location"))
                    {
                        if (sfl.FormLocation(form, parameters[1], parameters[2]) == false)
                        {
                            //文字区が来た場合はエラーが出ているので停止させる(パラメータエラー)
                            MessageBox.Show(Properties.Resources.MsgMeasReadExecError + parameters[0] + " Data:" + parameters[1] + "," + parameters[2], Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            not_break = false;
                        }
                    }


                    //たまに記述が来た時は読み込みをやめる
                    if (!not_break)
                    {
                        // An error, an exception or an empty first row all leave line at 1, which
                        // the check below turns into false.
                        line = 1;
                        break;
                    }
                    line++;
                }

            }
            catch (Exception e)
            {
                //ファイルが見つからない場合
                MessageBox.Show(e.Message, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                line = 1;
            }

            if (line == 1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
