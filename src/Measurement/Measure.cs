/*
 * Measure keeps one RecordData in meas_data, turns the raw sense voltages it holds into averaged
 * trim voltages with per-pin error masking, runs the resistance analysis on a worker task, copies
 * the results back and shows status on the main form. MainCalcProcess drives the run:
 * MainTrimPotData calls FitRefPot and then TrimAvgVolt, which fills Trim_volt through the ErrChk
 * helpers and hands off to AvgVolt; the analysis then runs in Task.Run and SaveAnaData stores its
 * results. Each method reads and writes the same meas_data, so the contact checks (ErrRemove,
 * ShowContactError) must set meas_err before trimming. FitRefPot must also fill Std_volt before
 * TrimAvgVolt or PotAvg read it. ShowResistance picks which display steps run.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;

namespace Measurement
{
    /// <summary>
    /// Results of the checks, compared with the RET_* values that Conf_Query returns.
    /// </summary>
    public enum Meas_Cond
    {
        /// <summary>
        /// Each member takes the value of a Define return code, so a Meas_Cond can be compared
        /// directly with the int codes returned elsewhere.
        /// </summary>
        NORM_END   = xf074Appli.Define.RET_OK,              // 正常終了
        RECALC_END = xf074Appli.Define.RET_DEVICE_ERROR,    // 通信失敗
        ABNORM_END = xf074Appli.Define.RET_NG               // 判定NG
    }

    /// <summary>
    /// Methods that reach the form through Invoke can be called from a worker thread.
    /// ShowContactError, ShowContErr_Ana, ShowElectrodePara, ShowTemperature and ShowResistance set
    /// controls directly, so by WinForms rules they must run on the UI thread.
    /// </summary>
    public class Measure
    {
        /// <summary>
        /// Shared record for the whole measurement. No other method checks it for null, so
        /// InitShowResistance or an outside assignment has to create it before anything else runs.
        /// </summary>
        public xf074Appli.RecordData meas_data;

        // ----------- 測定共通処理ここから -------------------------       
        public void InitShowResistance()    // ShowResistance() で呼ばれる
        {            
            // On the first call a fresh record is created with ana_err = -1. ShowElectrodePara
            // treats any nonzero ana_err as an analysis error, so results read as failed until
            // SaveAnaData stores a real error code.
            if (meas_data == null)
            {
                meas_data = new xf074Appli.RecordData();
                meas_data.ana_err = -1;     // 2023,02,28 Add
                return;
            }
            // The previous analysis error code and both resistivities are saved and put back after
            // the reset. The last results stay displayable, while counters, flags such as
            // avg_invalid and volt_comp_err, and the voltage arrays start from their defaults.
            int analyerr = meas_data.ana_err;
            double materesis = meas_data.Mat_res;       // 2023,02,28 Add
            double interesis = meas_data.Int_res;       // 2023,02,28 Add
            meas_data = new xf074Appli.RecordData();    // 前回の結果が残るので、リセット

            meas_data.ana_err = analyerr;               // 2023,02,28 Add
            meas_data.Mat_res = materesis;              // 2023,02,28 Add
            meas_data.Int_res = interesis;              // 2023,02,28 Add
        }

        // コンタクトエラー情報初期化(測定許容回数を上限で有効化するために、コンタクトエラー回数はリセットしないようにしてみる。)↓20180920        
        public void InitContactValue(bool meas_cont)    // MainCalcProcess() → MainTrimPotData() で呼ばれる
        {
            // True clears the cumulative contact counters, including ngpin_num, which ErrRemove
            // and ShowMeasReli compare with the allowed limit. False clears only the *_temp
            // counters, so ngpin_num and the other totals keep building across calls.
            if (meas_cont == true)
            {
                meas_data.volt_contact = 0;     // 2022.11.10
                meas_data.volterr_num = 0;      // 2022.11.10
                meas_data.curr_contact = 0;     // 2022.11.10
                meas_data.currpair_contact = 0; // 2022.11.10
                meas_data.currerr_num = 0;      // 2022.11.10
                meas_data.totalerr_num = 0;
                meas_data.ngpin_num = 0;
            }
            else
            {
                meas_data.totalerr_temp = 0;    // 2022.11.10
                meas_data.voltcont_temp = 0;    // 2022.11.10
                meas_data.currcont_temp = 0;    // 2022.11.10 // new エラー回数
            }
        }

        // 取り出し直しフラグ送信
        public int ErrRemove(xf074Appli.Form_main form, int curr, int volt)
        {
            // The low seven bits of disp_err mean this pin reported an error. Bit 0x80 is left out
            // of the test because this method and ShowContactError set it themselves to mark a
            // tolerated error.
            if ((meas_data.disp_err & 0x7f) != 0)
            {
                // A multiplexer error stops the measurement at once. The message box is raised
                // through Invoke so it is shown on the UI thread, and ngpin_num is not counted for
                // this case.
                if ((meas_data.disp_err & xf074Appli.Define.RD_STATE_REQ_MUX) != 0)
                { // 0x10のとき
                    form.Invoke(new Action(() =>
                    {
                        System.Windows.Forms.MessageBox.Show(xf074Appli.Properties.Resources.MsgMuxError, xf074Appli.Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    ));
                    return xf074Appli.Define.RET_MUX_ERROR;  // 多チャンネルスキャナ通信エラーで計測を異常終了
                }
                else
                {
                    // Each erroneous pin that is not a multiplexer error adds one to the running
                    // NG count before the limit is checked.
                    meas_data.ngpin_num++;
                    // With the Meas_Err setting off, any single pin error ends the measurement as
                    // NG.
                    if (xf074Appli.Properties.Set_Cnt.Default.Meas_Err == false)
                    {
                        SetMeasErrMessage(form);
                        return xf074Appli.Define.RET_NG;   // 聴取ボタン不可
                    }
                    else
                    {
                        // Tolerated error: 0x80 marks the results for warning colours, and
                        // meas_err[curr, volt] makes the trimming code skip this current/voltage
                        // pair. The limit is ceil(Meas_AllowErr * ALL_NUM / 100). For example,
                        // with Meas_AllowErr = 5 and ALL_NUM = 250 the limit is ceil(12.5) = 13,
                        // so the 14th NG pin fails.
                        meas_data.disp_err |= 0x80;
                        meas_data.meas_err[curr, volt] = true;
                        if (meas_data.ngpin_num > Math.Ceiling((xf074Appli.Properties.Set_Cnt.Default.Meas_AllowErr * (xf074Appli.Define.ALL_NUM)) / 100.0))
                        {
                            // Over the limit, the two low bits are forced on so the four-probe
                            // result is reported as unusable.
                            meas_data.disp_err |= 0x03; // 設定コンタクト許容回数以上→4探針使用不可
                            SetMeasErrMessage(form);
                            return xf074Appli.Define.RET_NG;   // 聴取ボタン不可
                        }
                    }
                }
            }
            return xf074Appli.Define.RET_OK;
        }

        // ----------- 測定共通処理ここまで -------------------------

        // ----------- プロセス実行処理ここから ---------------------

        public async Task<bool> MainCalcProcess(xf074Appli.Form_main form, CancellationTokenSource cTokenSource, bool fout, bool disp)
        {
            // A trimming failure returns before the timers are created or the analysis runs.
            // MainTrimPotData has already shown the consistency error in that case.
            if (MainTrimPotData(form, fout, disp) == false)
            {
                return false;
            }

            // Both timers start just before the background analysis and stop after it, so they
            // cover the analysis and the optional debug dump.
            Progress_Timer prog_time = new Progress_Timer(form);
            Analysis_Timer ana_time = new Analysis_Timer(form);
            prog_time.TimerStart();        // Progress time         // 2022.11.11 Change
            ana_time.TimerStart();        // Analysis time

            // The analysis runs on the thread pool so the UI thread stays responsive. It gets the
            // same meas_data object and the cancellation source, and the await resumes here once
            // it finishes or stops.
            await Task.Run(() => form.scan.Analysis_Main(meas_data, cTokenSource));      // Computing

            // デバッグ
            if (form.subset.Debug == true)
            {
                // The debug file goes in the folder of File_Path (everything before its last
                // backslash) and is named DebugData_ plus the measurement timestamp in
                // yyyyMMddHHmmss. The timestamp is read from form.instrument.meas_data, not from
                // this class's meas_data.
                string date = form.instrument.meas_data.dnow.ToString("yyyyMMddHHmmss");
                string debug_path = xf074Appli.Properties.Set_Cnt.Default.File_Path.Substring(0, xf074Appli.Properties.Set_Cnt.Default.File_Path.LastIndexOf("\\"));
                debug_path = debug_path + "\\DebugData_" + date + ".csv";
                // The step data is written only when FileAccessCheck reports that the path can be
                // used.
                if (form.text.FileAccessCheck(debug_path, true) == true)
                {

                    form.scan.CalcInterfaceActMatResiLeastSqGnXF074.DebugDataLeastSqGN.OutputStepData(debug_path, xf074Appli.Properties.Settings.Default.Language);
                }
            }

            prog_time.TimerStop();      // Progress time
            ana_time.TimerStop();       // Analysis time

            // Cancellation is checked after the timers are stopped, so they stop in every case. A
            // cancelled run skips SaveAnaData, and meas_data keeps whatever analysis values it
            // held before.
            if (cTokenSource.IsCancellationRequested)  // 2023.02.02 ADD
            {
                // 中止処理
                return false;
            }
            // The solver's outputs are copied into meas_data only after a run that was not
            // cancelled, and ShowElectrodePara later displays them.
            SaveAnaData(form.scan);             // Save analysis result  // 2023.02.09 Change
            return true;
        }

        /// <summary>
        /// Returns false only when TrimAvgVolt reports that the averaged voltages are unusable. Any
        /// CSV output is skipped in that case.
        /// </summary>
        public bool MainTrimPotData(xf074Appli.Form_main form, bool fout, bool disp)
        {
            //トリミングポテンシャルデータ情報、包含P-4探針（I3,S9）電位差等取得
            FitRefPot();
            if (TrimAvgVolt(form, fout, disp) == false)
            {
                SetConsErrMessage(form);
                return false;
            }
            if (fout == true)
            {
                if (xf074Appli.Properties.Set_Cnt.Default.File_Pot == true)
                {
                    // PotAvg fills Pot_volt immediately before the pot CSV is written, and this
                    // happens only when both fout and the File_Pot setting are true.
                    PotAvg();
                    form.text.ForPotWriteCsv(form);
                }
            }
            return true;
        }

        public void SaveAnaData(Analysis scan)
        {
            // The results are copied field by field from the least-squares solver result. Mat_res
            // must be copied first because the sheet value is derived from it on the next line.
            meas_data.Mat_res = scan.CalcInterfaceActMatResiLeastSqGnXF074.ResultDataLeastSqGN.ActMatResiOhmCm;
            // Sheet_res = Mat_res × Ana_Materal × 0.0001. For example, Mat_res 2.0 with
            // Ana_Materal 50 gives 2.0 × 50 × 0.0001 = 0.01.
            meas_data.Sheet_res = (meas_data.Mat_res * xf074Appli.Properties.Set_Cnt.Default.Ana_Materal) * 0.0001;
            meas_data.Int_res = scan.CalcInterfaceActMatResiLeastSqGnXF074.ResultDataLeastSqGN.InterfaceResiOhmCm2;
            meas_data.rep_num = scan.CalcInterfaceActMatResiLeastSqGnXF074.ResultDataLeastSqGN.ConvergIterationNum;
            // ShowElectrodePara treats an ErrorCode of 0 as success and shows any other value as
            // "ANALYSIS ERR" followed by the code.
            meas_data.ana_err = scan.CalcInterfaceActMatResiLeastSqGnXF074.ResultDataLeastSqGN.ErrorCode;
            meas_data.rel_rate = scan.CalcInterfaceActMatResiLeastSqGnXF074.ResultDataLeastSqGN.AdjustedCoefficientOfDetermination;
            meas_data.ana_time = scan.CalcInterfaceActMatResiLeastSqGnXF074.ResultDataLeastSqGN.AnalysAndCreateMeshTime;
        }

        // ----------- プロセス実行処理ここまで ---------------------

        // ----------- プロセス実行詳細処理ここから -----------------

        private void FitRefPot()
        {
            // Subtracts a reference sense reading from every sense reading of a source, so the
            // reference column itself becomes 0. Each pass handles source i and source i + 5
            // together.
            int i;

            for (i = 0; i < xf074Appli.Define.SOURCE_NUM / 2; i++)
            {		// new 5pairs//試料～1A+・・・～5A+試料～1A-・・・～5A-への通電で測定する(1A/5A-1B/5B-2A/3A-2B/3B-3A/1A-3B/1B-4A/2A-4B/2B-5A/4A-5B/4B反転させた値の平均となる)反転を除去するために
                    for (int j = 0; j < xf074Appli.Define.SENSE_NUM; j++)
                    {
                        // Source i (first half) uses sense column i*5+2 as its reference, and
                        // source i+5 uses column i+10. For i = 1 the references are columns 7 and
                        // 11, the same columns listed in TrimAvgVolt's ref_p.
                        meas_data.Std_volt[i, j] = (meas_data.Basic_volt[i, j] - meas_data.Basic_volt[i, (i * 5) + 2]);
                        meas_data.Std_volt[i + 5, j] = (meas_data.Basic_volt[i + 5, j] - meas_data.Basic_volt[i + 5, i + 10]);
                    }
            }
        }

        /// <summary>
        /// If the reference sense of source i failed, every trim slot of that source is flagged. It
        /// returns false so the caller skips the whole source, because its Std_volt row was built
        /// from a bad reference.
        /// </summary>
        bool ErrRefPoint(ref bool[,] errflg, int i, int ref_pv)
        {
            //基準探針の測定結果にエラーがあれば、トリミングは行わずに終了して測定エラーを返す.
            if (meas_data.meas_err[i, ref_pv] == true)
            {
                for (int v = 0; v < xf074Appli.Define.VTRIM_NUM; v++)
                {
                    errflg[i, v] = true;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies one sense column into trim slot v, or flags that slot if the column failed. v is
        /// advanced in both cases, so a slot's position depends only on the order of calls, not on
        /// which pins failed.
        /// </summary>
        void ErrChk_Trim_One(ref bool[,] errflg, int first, int i, ref int v)
        {
            if (meas_data.meas_err[i, first] == true)
            {
                errflg[i, v++] = true;
            }
            else // new平均化
            {
                meas_data.Trim_volt[i, v++] = meas_data.Std_volt[i, first];
            }
        }

        /// <summary>
        /// Fills one trim slot from two sense columns. Both good gives their mean (0.40 and 0.44
        /// give 0.42), one good gives that value alone, and both bad flags the slot. Like
        /// ErrChk_Trim_One, it always advances v by one.
        /// </summary>
        void ErrChk_Trim_Two(ref bool[,] errflg, int first, int second, int i, ref int v)
        {
            if (meas_data.meas_err[i, first] == true)
            {
                if (meas_data.meas_err[i, second] == true)
                {
                    errflg[i, v++] = true;
                }
                else // new平均化
                {
                    meas_data.Trim_volt[i, v++] = meas_data.Std_volt[i, second];
                }
            }
            else
            {
                if (meas_data.meas_err[i, second] == true)
                {
                    meas_data.Trim_volt[i, v++] = meas_data.Std_volt[i, first];
                }
                else // new 平均化
                {
                    meas_data.Trim_volt[i, v++] = (meas_data.Std_volt[i, first] + meas_data.Std_volt[i, second]) / 2.0;
                }
            }
        }

        /// <summary>
        /// For each source, v restarts at 0 and 13 calls fill slots 0 to 12. The call order maps
        /// each source's sense columns onto common slot positions, so AvgVolt can average one slot
        /// across all sources. Reordering calls inside a block changes which voltages are averaged
        /// together.
        /// </summary>
        bool TrimAvgVolt(xf074Appli.Form_main form, bool basic_out, bool disp)
        {
            // A new array starts all false. Flags come only from ErrRefPoint and the ErrChk
            // helpers, and any slot not flagged here is averaged in AvgVolt.
            bool[,] errflg = new bool[xf074Appli.Define.SOURCE_NUM, xf074Appli.Define.VTRIM_NUM];
            // Reference sense column for each source, indexed by s. The values match the columns
            // FitRefPot subtracted.
            int[] ref_p = { 2, 7, 12, 17, 22, 10, 11, 12, 13, 14 };
            int v;
            int s;

            v = 0; s = 0;

            if (ErrRefPoint(ref errflg, s, ref_p[s]) == true) // 基準試料が測定エラー？
            {
                ErrChk_Trim_One(ref errflg, 5, s, ref v);
                ErrChk_Trim_One(ref errflg, 6, s, ref v);
                ErrChk_Trim_One(ref errflg, 10, s, ref v);
                ErrChk_Trim_One(ref errflg, 11, s, ref v);
                ErrChk_Trim_One(ref errflg, 0, s, ref v);
                ErrChk_Trim_One(ref errflg, 1, s, ref v);

                ErrChk_Trim_One(ref errflg, 2, s, ref v);
                //-------8回追加分---------//
                ErrChk_Trim_One(ref errflg, 3, s, ref v);
                ErrChk_Trim_One(ref errflg, 4, s, ref v);
                ErrChk_Trim_One(ref errflg, 13, s, ref v);
                ErrChk_Trim_One(ref errflg, 14, s, ref v);
                ErrChk_Trim_One(ref errflg, 8, s, ref v);
                ErrChk_Trim_One(ref errflg, 9, s, ref v);
            }
            /////////////////2_回目_基準地点（試料番号②）/////////////////
            v = 0; s = 1;
            if (ErrRefPoint(ref errflg, s, ref_p[s]) == true) // 基準試料が測定エラー？
            {
                ErrChk_Trim_Two(ref errflg, 0, 10, s, ref v);
                ErrChk_Trim_Two(ref errflg, 1, 11, s, ref v);
                ErrChk_Trim_One(ref errflg, 15, s, ref v);
                ErrChk_Trim_One(ref errflg, 16, s, ref v);
                ErrChk_Trim_One(ref errflg, 5, s, ref v);
                ErrChk_Trim_One(ref errflg, 6, s, ref v);
                //-------8回追加分---------//
                ErrChk_Trim_One(ref errflg, 7, s, ref v);
                ErrChk_Trim_One(ref errflg, 8, s, ref v);
                ErrChk_Trim_One(ref errflg, 9, s, ref v);
                ErrChk_Trim_One(ref errflg, 18, s, ref v);
                ErrChk_Trim_One(ref errflg, 19, s, ref v);
                ErrChk_Trim_Two(ref errflg, 3, 13, s, ref v);
                ErrChk_Trim_Two(ref errflg, 4, 14, s, ref v);
            }
            /////////////////3_回目_基準地点（試料番号③）/////////////////
            v = 0; s = 2;
            if (ErrRefPoint(ref errflg, s, ref_p[s]) == true) // 基準試料が測定エラー？
            {
                ErrChk_Trim_Two(ref errflg, 5, 15, s, ref v);
                ErrChk_Trim_Two(ref errflg, 6, 16, s, ref v);
                ErrChk_Trim_Two(ref errflg, 0, 20, s, ref v);
                ErrChk_Trim_Two(ref errflg, 1, 21, s, ref v);
                ErrChk_Trim_One(ref errflg, 10, s, ref v);
                ErrChk_Trim_One(ref errflg, 11, s, ref v);
                //-------8回追加分---------//
                ErrChk_Trim_One(ref errflg, 12, s, ref v);
                ErrChk_Trim_One(ref errflg, 13, s, ref v);
                ErrChk_Trim_One(ref errflg, 14, s, ref v);
                ErrChk_Trim_Two(ref errflg, 3, 23, s, ref v);
                ErrChk_Trim_Two(ref errflg, 4, 24, s, ref v);
                ErrChk_Trim_Two(ref errflg, 8, 18, s, ref v);
                ErrChk_Trim_Two(ref errflg, 9, 19, s, ref v);
            }
            /////////////////4_回目_基準地点（試料番号④）/////////////////
            v = 0; s = 3;
            if (ErrRefPoint(ref errflg, s, ref_p[s]) == true) // 基準試料が測定エラー？
            {
                ErrChk_Trim_Two(ref errflg, 10, 20, s, ref v);
                ErrChk_Trim_Two(ref errflg, 11, 21, s, ref v);
                ErrChk_Trim_One(ref errflg, 5, s, ref v);
                ErrChk_Trim_One(ref errflg, 6, s, ref v);
                ErrChk_Trim_One(ref errflg, 15, s, ref v);
                ErrChk_Trim_One(ref errflg, 16, s, ref v);
                //-------8回追加分---------//
                ErrChk_Trim_One(ref errflg, 17, s, ref v);
                ErrChk_Trim_One(ref errflg, 18, s, ref v);
                ErrChk_Trim_One(ref errflg, 19, s, ref v);
                ErrChk_Trim_One(ref errflg, 8, s, ref v);
                ErrChk_Trim_One(ref errflg, 9, s, ref v);
                ErrChk_Trim_Two(ref errflg, 13, 23, s, ref v);
                ErrChk_Trim_Two(ref errflg, 14, 24, s, ref v);
            }
            /////////////////5_回目_基準地点（試料番号⑤）/////////////////
            v = 0; s = 4;
            if (ErrRefPoint(ref errflg, s, ref_p[s]) == true) // 基準試料が測定エラー？
            {
                ErrChk_Trim_One(ref errflg, 15, s, ref v);
                ErrChk_Trim_One(ref errflg, 16, s, ref v);
                ErrChk_Trim_One(ref errflg, 10, s, ref v);
                ErrChk_Trim_One(ref errflg, 11, s, ref v);
                ErrChk_Trim_One(ref errflg, 20, s, ref v);
                ErrChk_Trim_One(ref errflg, 21, s, ref v);
                //-------8回追加分---------//
                ErrChk_Trim_One(ref errflg, 22, s, ref v);
                ErrChk_Trim_One(ref errflg, 23, s, ref v);
                ErrChk_Trim_One(ref errflg, 24, s, ref v);
                ErrChk_Trim_One(ref errflg, 13, s, ref v);
                ErrChk_Trim_One(ref errflg, 14, s, ref v);
                ErrChk_Trim_One(ref errflg, 18, s, ref v);
                ErrChk_Trim_One(ref errflg, 19, s, ref v);
            }
            /////////////////6_回目_基準地点（試料番号⑥）/////////////////
            v = 0; s = 5;
            if (ErrRefPoint(ref errflg, s, ref_p[s]) == true) // 基準試料が測定エラー？
            {
                ErrChk_Trim_One(ref errflg, 1, s, ref v);
                ErrChk_Trim_One(ref errflg, 6, s, ref v);
                ErrChk_Trim_One(ref errflg, 2, s, ref v);
                ErrChk_Trim_One(ref errflg, 7, s, ref v);
                ErrChk_Trim_One(ref errflg, 0, s, ref v);
                ErrChk_Trim_One(ref errflg, 5, s, ref v);
                //-------5回追加分---------//
                ErrChk_Trim_One(ref errflg, 10, s, ref v);
                ErrChk_Trim_One(ref errflg, 15, s, ref v);
                ErrChk_Trim_One(ref errflg, 20, s, ref v);
                ErrChk_Trim_One(ref errflg, 17, s, ref v);
                ErrChk_Trim_One(ref errflg, 22, s, ref v);
                //-------8回追加分---------//
                ErrChk_Trim_One(ref errflg, 16, s, ref v);
                ErrChk_Trim_One(ref errflg, 21, s, ref v);
            }
            /////////////////7_回目_基準地点（試料番号⑦）/////////////////
            v = 0; s = 6;
            if (ErrRefPoint(ref errflg, s, ref_p[s]) == true) // 基準試料が測定エラー？
            {
                ErrChk_Trim_Two(ref errflg, 0, 2, s, ref v);
                ErrChk_Trim_Two(ref errflg, 5, 7, s, ref v);
                ErrChk_Trim_One(ref errflg, 3, s, ref v);
                ErrChk_Trim_One(ref errflg, 8, s, ref v);
                ErrChk_Trim_One(ref errflg, 1, s, ref v);
                ErrChk_Trim_One(ref errflg, 6, s, ref v);
                //-------5回追加分---------//
                ErrChk_Trim_One(ref errflg, 11, s, ref v);
                ErrChk_Trim_One(ref errflg, 16, s, ref v);
                ErrChk_Trim_One(ref errflg, 21, s, ref v);
                ErrChk_Trim_One(ref errflg, 18, s, ref v);
                ErrChk_Trim_One(ref errflg, 23, s, ref v);
                //-------5回逆2_追加分---------//
                ErrChk_Trim_Two(ref errflg, 15, 17, s, ref v);
                ErrChk_Trim_Two(ref errflg, 20, 22, s, ref v);
            }
            /////////////////8_回目_基準地点（試料番号⑧）/////////////////
            v = 0; s = 7;
            if (ErrRefPoint(ref errflg, s, ref_p[s]) == true) // 基準試料が測定エラー？
            {
                ErrChk_Trim_Two(ref errflg, 1, 3, s, ref v);
                ErrChk_Trim_Two(ref errflg, 6, 8, s, ref v);
                ErrChk_Trim_Two(ref errflg, 0, 4, s, ref v);
                ErrChk_Trim_Two(ref errflg, 5, 9, s, ref v);
                ErrChk_Trim_One(ref errflg, 2, s, ref v);
                ErrChk_Trim_One(ref errflg, 7, s, ref v);
                //-------5回追加分---------//
                ErrChk_Trim_One(ref errflg, 12, s, ref v);
                ErrChk_Trim_One(ref errflg, 17, s, ref v);
                ErrChk_Trim_One(ref errflg, 22, s, ref v);
                //-------5回逆2_追加分---------//
                ErrChk_Trim_Two(ref errflg, 15, 19, s, ref v);
                ErrChk_Trim_Two(ref errflg, 20, 24, s, ref v);
                //-------9回追加分---------//
                ErrChk_Trim_Two(ref errflg, 16, 18, s, ref v);
                ErrChk_Trim_Two(ref errflg, 21, 23, s, ref v);
            }
            /////////////////9_回目_基準地点（試料番号⑨）/////////////////
            v = 0; s = 8;
            if (ErrRefPoint(ref errflg, s, ref_p[s]) == true) // 基準試料が測定エラー？
            {
                ErrChk_Trim_Two(ref errflg, 2, 4, s, ref v);
                ErrChk_Trim_Two(ref errflg, 7, 9, s, ref v);
                ErrChk_Trim_One(ref errflg, 1, s, ref v);
                ErrChk_Trim_One(ref errflg, 6, s, ref v);
                ErrChk_Trim_One(ref errflg, 3, s, ref v);
                ErrChk_Trim_One(ref errflg, 8, s, ref v);
                //-------5回追加分---------//
                ErrChk_Trim_One(ref errflg, 13, s, ref v);
                ErrChk_Trim_One(ref errflg, 18, s, ref v);
                ErrChk_Trim_One(ref errflg, 23, s, ref v);
                //-------9回追加分---------//
                ErrChk_Trim_One(ref errflg, 16, s, ref v);
                ErrChk_Trim_One(ref errflg, 21, s, ref v);
                //-------5回逆2_追加分---------//
                ErrChk_Trim_Two(ref errflg, 17, 19, s, ref v);
                ErrChk_Trim_Two(ref errflg, 22, 24, s, ref v);

            }
            /////////////////10_回目_基準地点（試料番号⑩）/////////////////
            v = 0; s = 9;
            if (ErrRefPoint(ref errflg, s, ref_p[s]) == true) // 基準試料が測定エラー？
            {
                ErrChk_Trim_One(ref errflg, 3, s, ref v);
                ErrChk_Trim_One(ref errflg, 8, s, ref v);
                ErrChk_Trim_One(ref errflg, 2, s, ref v);
                ErrChk_Trim_One(ref errflg, 7, s, ref v);
                ErrChk_Trim_One(ref errflg, 4, s, ref v);
                ErrChk_Trim_One(ref errflg, 9, s, ref v);
                //-------5回追加分---------//
                ErrChk_Trim_One(ref errflg, 14, s, ref v);
                ErrChk_Trim_One(ref errflg, 19, s, ref v);
                ErrChk_Trim_One(ref errflg, 24, s, ref v);
                ErrChk_Trim_One(ref errflg, 17, s, ref v);
                ErrChk_Trim_One(ref errflg, 22, s, ref v);
                //-------9回追加分---------//
                ErrChk_Trim_One(ref errflg, 18, s, ref v);
                ErrChk_Trim_One(ref errflg, 23, s, ref v);
            }
            // Slots flagged here may leave stale Trim_volt values, and AvgVolt excludes them by
            // checking errflg.
            return AvgVolt(form, errflg, basic_out, disp);
        }

        /// <summary>
        /// Returns false when any slot has no valid source, when slots 4 to 8 do not strictly fall,
        /// or when any slot had fewer than two sources and the fall check passed. The display and
        /// CSV steps still run when it returns false.
        /// </summary>
        bool AvgVolt(xf074Appli.Form_main form, bool[,] errflg, bool basic_out, bool disp)
        {
            double sum;
            int cnt;
            bool usable = true;
            double v1, v2, work;

            // new エラー処理追加
            for (int v = 0; v < xf074Appli.Define.VTRIM_NUM; v++)
            {
                // Averages slot v over the sources not flagged. Fewer than two sources marks the
                // slot invalid. Zero sources also makes the result unusable and leaves Avg_volt[v]
                // as NaN, because 0.0/0 is NaN in double arithmetic.
                sum = 0.0;
                cnt = 0;
                for (int i = 0; i < xf074Appli.Define.SOURCE_NUM; i++)
                {
                    if (errflg[i, v] == false)
                    {
                        sum += meas_data.Trim_volt[i, v];
                        cnt++;
                    }
                }
                if (cnt < 2)
                {
                    // avg_invalid and volt_comp_err are only ever set to true in this file. They
                    // are cleared only when InitShowResistance replaces the record.
                    meas_data.avg_invalid[v] = true;
                    if (cnt == 0)
                    {
                        usable = false;
                    }
                }
                meas_data.Avg_volt[v] = (sum / cnt);
            }

            // new エラー処理追加
            work = meas_data.Avg_volt[4];
            for (int i = 5; i < 9; i++)
            {
                if (work <= meas_data.Avg_volt[i])
                {
                    meas_data.volt_comp_err = true;
                    usable = false;
                    break;
                }
                work = meas_data.Avg_volt[i];
            }
            // consistency_volt becomes true only when the fall check passed and no slot is marked
            // invalid. Otherwise it stays false, which ShowMeasReli shows as FAIL.
            meas_data.consistency_volt = false;
            if (meas_data.volt_comp_err == false)
            {
                int v; /* new エラー処理追加 */
                for (v = 0; v < xf074Appli.Define.VTRIM_NUM; v++)
                {
                    if (meas_data.avg_invalid[v] == true)
                    {
                        break;
                    }
                }
                if (v == xf074Appli.Define.VTRIM_NUM)
                {
                    meas_data.consistency_volt = true;
                }
                else
                {
                    usable = false;
                }
            }
            // Coefficient of variation per valid slot, as a percentage: sample standard deviation
            // (n−1) divided by the mean, times 100. Valid slots have at least two sources, so
            // cnt−1 is at least 1. For values 1.0 and 1.2, the mean is 1.1 and sqrt(0.02/1) =
            // 0.1414, which gives 12.9.
            for (int v = 0; v < xf074Appli.Define.VTRIM_NUM; v++)
            {
                sum = 0.0;
                cnt = 0;
                if (meas_data.avg_invalid[v] == false)
                {
                    for (int i = 0; i < xf074Appli.Define.SOURCE_NUM; i++)
                    {
                        if (errflg[i, v] == false)
                        {
                            sum += Math.Pow((meas_data.Trim_volt[i, v] - meas_data.Avg_volt[v]), 2);
                            cnt++;
                        }
                    }
                    meas_data.var_coef[v] = ((Math.Sqrt(sum / (cnt - 1))) / meas_data.Avg_volt[v]) * 100;
                }
            }

            // The reported spread is the larger magnitude of the variation in slots 4 and 8 only.
            // Other slots are computed but not used for var_max.
            v1 = Math.Abs(meas_data.var_coef[4]);
            v2 = Math.Abs(meas_data.var_coef[8]);
            if (v1 < v2)
            {
                meas_data.var_max = v2;
            }
            else
            {
                meas_data.var_max = v1;
            }
            // The basic-voltage CSV needs both the Basic_Check box and the caller's basic_out
            // flag.
            if (form.Settings.Basic_Check.Checked == true)
            {
                if (basic_out == true)
                {
                    form.text.ForBasicWriteCsv(form);
                }
            }
            // ShowMeasReli updates its controls through Invoke, so this step also works when
            // AvgVolt runs off the UI thread.
            if (disp == true)
            {
                ShowMeasReli(form); // エラーメッセージ表示
            }
            return usable;
        }

        /// <summary>
        /// Builds a 5×5 grid of averaged potentials by summing Std_volt entries from several
        /// sources into the same cell and dividing by the number of contributions. It reads
        /// Std_volt directly, so pins flagged in meas_err are included.
        /// </summary>
        void PotAvg()  // 2023.02.23 Change
        {
            int i, j;
            int v;

            // The first five loops copy five consecutive sense columns per source (sources 0 to 4)
            // into grid rows. The later loops take every fifth column from sources 5 to 9.
            for (i = 0, j = 0; i <= 4; i = i + 1, j = j + 1)
            {
                // Each row's first write is a plain assignment and every later write adds. Rows 0,
                // 1 and 3 start here, row 2 in the next loop and row 4 in the one after, so moving
                // a += ahead of its row's = would add to stale values.
                meas_data.Pot_volt[0, j] = meas_data.Std_volt[0, i];
                meas_data.Pot_volt[1, j] = meas_data.Std_volt[1, i];
                meas_data.Pot_volt[3, j] = meas_data.Std_volt[2, i];
            }
            for (i = 5, j = 0; i <= 9; i = i + 1, j = j + 1)
            {
                meas_data.Pot_volt[2, j] = meas_data.Std_volt[0, i];
                meas_data.Pot_volt[0, j] += meas_data.Std_volt[1, i];
                meas_data.Pot_volt[1, j] += meas_data.Std_volt[2, i];
                meas_data.Pot_volt[3, j] += meas_data.Std_volt[3, i];
            }
            for (i = 10, j = 0; i <= 14; i = i + 1, j = j + 1)
            {
                meas_data.Pot_volt[4, j] = meas_data.Std_volt[0, i];
                meas_data.Pot_volt[2, j] += meas_data.Std_volt[1, i];
                meas_data.Pot_volt[0, j] += meas_data.Std_volt[2, i];
                meas_data.Pot_volt[1, j] += meas_data.Std_volt[3, i];
                meas_data.Pot_volt[3, j] += meas_data.Std_volt[4, i];
            }
            for (i = 15, j = 0; i <= 19; i = i + 1, j = j + 1)
            {
                meas_data.Pot_volt[4, j] += meas_data.Std_volt[1, i];
                meas_data.Pot_volt[2, j] += meas_data.Std_volt[2, i];
                meas_data.Pot_volt[0, j] += meas_data.Std_volt[3, i];
                meas_data.Pot_volt[1, j] += meas_data.Std_volt[4, i];
            }
            for (i = 20, j = 0; i <= 24; i = i + 1, j = j + 1)
            {
                meas_data.Pot_volt[4, j] += meas_data.Std_volt[2, i];
                meas_data.Pot_volt[2, j] += meas_data.Std_volt[3, i];
                meas_data.Pot_volt[0, j] += meas_data.Std_volt[4, i];
            }
            for (i = 0, j = 0; i <= 20; i = i + 5, j = j + 1)
            {
                meas_data.Pot_volt[0, j] += meas_data.Std_volt[5, i];
                meas_data.Pot_volt[2, j] += meas_data.Std_volt[6, i];
                meas_data.Pot_volt[4, j] += meas_data.Std_volt[7, i];
            }
            for (i = 1, j = 0; i <= 21; i = i + 5, j = j + 1)
            {
                meas_data.Pot_volt[1, j] += meas_data.Std_volt[5, i];
                meas_data.Pot_volt[0, j] += meas_data.Std_volt[6, i];
                meas_data.Pot_volt[2, j] += meas_data.Std_volt[7, i];
                meas_data.Pot_volt[4, j] += meas_data.Std_volt[8, i];
            }
            for (i = 2, j = 0; i <= 22; i = i + 5, j = j + 1)
            {
                meas_data.Pot_volt[3, j] += meas_data.Std_volt[5, i];
                meas_data.Pot_volt[1, j] += meas_data.Std_volt[6, i];
                meas_data.Pot_volt[0, j] += meas_data.Std_volt[7, i];
                meas_data.Pot_volt[2, j] += meas_data.Std_volt[8, i];
                meas_data.Pot_volt[4, j] += meas_data.Std_volt[9, i];
            }
            for (i = 3, j = 0; i <= 23; i = i + 5, j = j + 1)
            {
                meas_data.Pot_volt[3, j] += meas_data.Std_volt[6, i];
                meas_data.Pot_volt[1, j] += meas_data.Std_volt[7, i];
                meas_data.Pot_volt[0, j] += meas_data.Std_volt[8, i];
                meas_data.Pot_volt[2, j] += meas_data.Std_volt[9, i];
            }
            for (i = 4, j = 0; i <= 24; i = i + 5, j = j + 1)
            {
                meas_data.Pot_volt[3, j] += meas_data.Std_volt[7, i];
                meas_data.Pot_volt[1, j] += meas_data.Std_volt[8, i];
                meas_data.Pot_volt[0, j] += meas_data.Std_volt[9, i];
            }
            // The divisors equal the contributions per row: row 0 gets 10 (five row loops plus
            // five column loops), rows 1 and 2 get 8, and rows 3 and 4 get 6. Adding or removing a
            // += requires changing the matching divisor.
            for (v = 0; v < 5; v++)
            {
                meas_data.Pot_volt[0, v] /= 10;
                meas_data.Pot_volt[1, v] /= 8;
                meas_data.Pot_volt[2, v] /= 8;
                meas_data.Pot_volt[3, v] /= 6;
                meas_data.Pot_volt[4, v] /= 6;
            }
        }
        // ----------- プロセス実行詳細処理ここまで -----------------

        // ----------- Form1へのメッセージ送信処理ここから -----------------

        private void SetMeasErrMessage(xf074Appli.Form_main form)
        {
            // The error text and its record-list entry are set inside one Invoke, so the list
            // shows the same text just written to the label.
            Font err_font = new Font("MS UI Gothic", 12, FontStyle.Bold);
            form.MatLayer_Text.Invoke(new MethodInvoker(
                delegate
                {
                    form.MatLayer_Text.ForeColor = Color.Yellow; // 2023.02.27 Change
                    form.MatLayer_Text.Font = err_font;  // 2023.02.27 Change
                    form.MatLayer_Text.Text = "MEASUREMENT ERR";
                    form.Rec_List.Items.Add(form.MatLayer_Text.Text);
                }
            ));
            form.Inter_Text.Invoke(new MethodInvoker(
                delegate
                {
                    form.Inter_Text.ForeColor = Color.Yellow; // 2023.02.27 Change
                    form.Inter_Text.Font = err_font;  // 2023.02.27 Change
                    form.Inter_Text.Text = "MEASUREMENT ERR";
                }
            ));
        }

        /// <summary>
        /// Same display as SetMeasErrMessage but for a failed consistency check. The record-list
        /// entry also carries the temperature.
        /// </summary>
        private void SetConsErrMessage(xf074Appli.Form_main form)
        {
            Font err_font = new Font("MS UI Gothic", 12, FontStyle.Bold);

            form.MatLayer_Text.Invoke(new MethodInvoker(
                delegate
                {
                    form.MatLayer_Text.ForeColor = Color.Yellow;   // 2023.02.27 Change
                    form.MatLayer_Text.Font = err_font;       // 2023.02.27 Change
                    form.MatLayer_Text.Text = "CONSISTENCY ERR";
                    // The temperature is refreshed on the UI thread just before its text is read
                    // into the record entry.
                    ShowTemperature(form);
                    form.Rec_List.Items.Add(form.MatLayer_Text.Text + "," + form.Temp_Text.Text + "[℃]");
                }
            ));

            form.Inter_Text.Invoke(new MethodInvoker(
                delegate
                {
                    form.Inter_Text.ForeColor = Color.Yellow;      // 2023.02.27 Change
                    form.Inter_Text.Font = err_font;          // 2023.02.27 Change
                    form.Inter_Text.Text = "CONSISTENCY ERR";
                }
            ));
        }

        // 測定回路通電可否判定
        public bool CheckMeasEnable(int curr)
        {
            // A set bit for this source in currpair_contact means its current pair failed contact,
            // so no further checks are made.
            if ((meas_data.currpair_contact & (1 << curr)) != 0)
            {
                return false;
            }

            int bit1;
            int bit2;
            // bit1 and bit2 select two sense columns in volt_contact. For curr < 5 they are bits
            // 5*curr+2 and 5*curr+4 (curr = 2 gives bits 12 and 14). For curr ≥ 5 they are bits
            // curr+5 and curr+15 (curr = 6 gives bits 11 and 21). bit1 is always the reference
            // column FitRefPot subtracts for that source.
            if (curr < 5)
            {
                bit1 = 4;
                bit2 = 16;
                if (curr != 0)
                {
                    int w = 1;
                    for (int v = 0; v < curr; v++)
                    {
                        w = w * 32;
                    }
                    bit1 *= w;
                    bit2 *= w;
                }
            }
            else
            {
                bit1 = 1024;
                bit2 = 1048576;
                if (curr != 5)
                {
                    int w = 1;
                    for (int v = 5; v < curr; v++)
                    {
                        w = w * 2;
                    }
                    bit1 *= w;
                    bit2 *= w;
                }
            }

            // 抵抗測定を行う通電線対の回路に設定されたクロスポイントスイッチがオープンしていれば、測定不可
            // オープンしている設定はコンタクト不良
            if ((meas_data.volt_contact & bit1) != 0)
            {
                return false;
            }
            if ((meas_data.volt_contact & bit2) != 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false when contact errors cannot be tolerated, either because Meas_Err is off or
        /// because the NG count exceeds the limit. Otherwise it flags the affected pins in meas_err
        /// and returns true.
        /// </summary>
        public bool ShowContactError(xf074Appli.Form_main form)   // ShowResistance() で呼ばれる
        {
            bool ret = true;
            if ((meas_data.volt_contact != 0) || (meas_data.curr_contact != 0))
            {
                // This assignment replaces disp_err rather than adding bits to it, so earlier
                // flags, including 0x80, are cleared before the branch below decides on 0x80
                // again.
                meas_data.disp_err = (0x01 | 0x02);
                form.Cont_Text.ForeColor = xf074Appli.Define.WARNING_C;
                form.Cont_Text.Text = "FAIL";

                if (xf074Appli.Properties.Set_Cnt.Default.Meas_Err == true)
                {
                    // Uses the same limit as ErrRemove: ceil(Meas_AllowErr × ALL_NUM / 100).
                    if (meas_data.ngpin_num > Math.Ceiling((xf074Appli.Properties.Set_Cnt.Default.Meas_AllowErr * (xf074Appli.Define.ALL_NUM)) / 100.0))
                    {
                        Font err_font = new Font("MS UI Gothic", 15, FontStyle.Bold);
                        form.MatLayer_Text.Font = err_font;
                        form.Inter_Text.Font = err_font;
                        form.MatLayer_Text.Text = "CONTACT ERR";
                        form.Inter_Text.Text = "CONTACT ERR";
                        ret = false;
                    }
                    else
                    {
                        // Within the limit, a source whose current circuit is disabled loses all
                        // its sense pins. Any other source loses only the sense columns whose
                        // volt_contact bit is set, so trimming can continue without them.
                        meas_data.disp_err |= 0x80;
                        for (int i = 0; i < xf074Appli.Define.SOURCE_NUM; i++)
                        {
                            if (CheckMeasEnable(i) == false)
                            {    /* 通電回路可否判定 */ // 2023,02,28 Change
                                for (int j = 0; j < xf074Appli.Define.SENSE_NUM; j++)
                                {
                                    meas_data.meas_err[i, j] = true;
                                }
                            }
                            else
                            {
                                for (int j = 0; j < xf074Appli.Define.SENSE_NUM; j++)
                                {
                                    if ((meas_data.volt_contact & (1 << j)) != 0)
                                    {
                                        meas_data.meas_err[i, j] = true;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    Font err_font = new Font("MS UI Gothic", 15, FontStyle.Bold);
                    form.MatLayer_Text.Font = err_font;
                    form.Inter_Text.Font = err_font;
                    form.MatLayer_Text.Text = "CONTACT ERR";
                    form.Inter_Text.Text = "CONTACT ERR";
                    ret = false;
                }
            }
            else
            {
                form.Cont_Text.ForeColor = xf074Appli.Define.PASS_C;
                form.Cont_Text.Text = "PASS";
            }

            // The contact-count display uses totalerr_num separately from the bit masks, so PASS
            // can appear alongside a nonzero count shown in the warning colour.
            if (meas_data.totalerr_num == 0)
            {
                form.ContNum_Text.ForeColor = xf074Appli.Define.PASS_C;
            }
            else
            {
                form.ContNum_Text.ForeColor = xf074Appli.Define.WARNING_C;
            }
            form.ContNum_Text.Text = meas_data.totalerr_num.ToString();

            // A record-list entry is added only on failure, using the CONTACT ERR text just set.
            if (ret == false)
            {
                form.Rec_List.Items.Add(form.MatLayer_Text.Text);
            }

            return ret;
        }

        // コンタクトエラーの表示
        public void ShowContErr_Ana(xf074Appli.Form_main form)  // ShowResistance() で呼ばれる
        {
            // Unlike ShowContactError, PASS or FAIL here depends only on totalerr_num, not on the
            // contact bit masks.
            if (meas_data.totalerr_num == 0)
            {
                form.Cont_Text.Text = "PASS";
                form.Cont_Text.ForeColor = xf074Appli.Define.PASS_C;
                form.ContNum_Text.ForeColor = xf074Appli.Define.PASS_C;
            }
            else
            {
                form.Cont_Text.Text = "FAIL";
                form.Cont_Text.ForeColor = xf074Appli.Define.WARNING_C;
                form.ContNum_Text.ForeColor = xf074Appli.Define.WARNING_C;
            }
            form.ContNum_Text.Text = meas_data.totalerr_num.ToString();
        }

        /// <summary>
        /// Each of these small setters changes one control through Invoke, which lets ShowMeasReli
        /// be called from a worker thread.
        /// </summary>
        private void SetMeasReli(xf074Appli.Form_main form, string ok_ng, Color c)  // ShowMeasReli() から呼ばれる
        {
            form.MeasReli_Text.Invoke(new MethodInvoker(
                delegate
                {
                    form.MeasReli_Text.ForeColor = c;
                    form.MeasReli_Text.Text = ok_ng;
                }
            ));
        }

        private void SetErrRate(xf074Appli.Form_main form, double rate, Color c)  // ShowMeasReli() から呼ばれる
        {
            form.ErrRate_Text.Invoke(new MethodInvoker(
                delegate
                {
                    form.ErrRate_Text.ForeColor = c;
                    // The rate is shown with one decimal, so 1.25 displays as "1.3".
                    form.ErrRate_Text.Text = rate.ToString("F1");
                }
            ));
        }

        private void SetVar(xf074Appli.Form_main form)  // ShowMeasReli() から呼ばれる
        {
            form.Var_Text.Invoke(new MethodInvoker(
                delegate
                {
                    form.Var_Text.Text = meas_data.var_max.ToString("F1");
                }
            ));
        }

        // 整合性・ばらつき電位の表示
        public void ShowMeasReli(xf074Appli.Form_main form)  // ShowResistance()・MainTrimPotData() で呼ばれる
        {
            // Shows the result of AvgVolt's consistency check, the NG-pin rate and the largest
            // variation.
            if (meas_data.consistency_volt == true)
            {
                SetMeasReli(form, "PASS", xf074Appli.Define.PASS_C);
            }
            else
            {
                SetMeasReli(form, "FAIL", xf074Appli.Define.WARNING_C);
            }

            // The NG rate is ngpin_num as a percentage of ALL_NUM. It turns to the warning colour
            // only once the count is above the same ceil limit used by ErrRemove, so a count
            // exactly at the limit still shows as passing.
            double rate = ((double)meas_data.ngpin_num / (xf074Appli.Define.ALL_NUM)) * 100.0;
            if (meas_data.ngpin_num > Math.Ceiling((xf074Appli.Properties.Set_Cnt.Default.Meas_AllowErr * (xf074Appli.Define.ALL_NUM)) / 100.0))
            {
                SetErrRate(form, rate, xf074Appli.Define.WARNING_C);
            }
            else
            {
                SetErrRate(form, rate, xf074Appli.Define.PASS_C);
            }

            SetVar(form);
        }

        // 界面・試料固有抵抗率の表示
        private void ShowElectrodePara(xf074Appli.Form_main form)
        {
            // The success test reads ana_err from form.instrument.meas_data, while the values
            // shown come from this class's meas_data.
            if (form.instrument.meas_data.ana_err == 0)
            {
                form.Inter_Text.Text = meas_data.Int_res.ToString("0.000E+00");
                // Meas_Unit picks whether the sample value shows the volume resistivity or the
                // sheet value derived in SaveAnaData. The record-list entry changes its unit label
                // to match.
                if (xf074Appli.Properties.Set_Cnt.Default.Meas_Unit == false)
                {
                    form.MatLayer_Text.Text = meas_data.Mat_res.ToString("0.000E+00");
                    form.Rec_List.Items.Add(form.MatLayer_Text.Text + "[Ω cm]," + form.Inter_Text.Text + "[Ω cm^2]," + form.Temp_Text.Text + "[℃]");
                }
                else
                {
                    form.MatLayer_Text.Text = meas_data.Sheet_res.ToString("0.000E+00");
                    form.Rec_List.Items.Add(form.MatLayer_Text.Text + "[Ω cm^2]," + form.Inter_Text.Text + "[Ω cm^2]," + form.Temp_Text.Text + "[℃]");
                }
                // Results that include tolerated pin errors (bit 0x80) use the warning colour.
                // Otherwise the colour depends on whether the Meas_Range setting is above
                // RANGE_HIGH.
                if ((meas_data.disp_err & 0x80) == 0)
                {
                    if (xf074Appli.Properties.Set_Cnt.Default.Meas_Range > xf074Appli.Define.RANGE_HIGH)
                    {
                        form.MatLayer_Text.ForeColor = Color.Silver;
                        form.Inter_Text.ForeColor = Color.Silver;
                    }
                    else
                    {
                        form.MatLayer_Text.ForeColor = Color.Yellow;
                        form.Inter_Text.ForeColor = Color.Yellow;
                    }
                }
                else
                {
                    form.MatLayer_Text.ForeColor = xf074Appli.Define.WARNING_C;
                    form.Inter_Text.ForeColor = xf074Appli.Define.WARNING_C;
                }
            }
            else
            {
                Font err_font = new Font("MS UI Gothic", 12, FontStyle.Bold);
                form.MatLayer_Text.ForeColor = Color.Yellow; // 2023.02.27 Change
                form.Inter_Text.ForeColor = Color.Yellow;    // 2023.02.27 Change
                form.MatLayer_Text.Font = err_font;
                form.Inter_Text.Font = err_font;
                form.MatLayer_Text.Text = "ANALYSIS ERR" + form.instrument.meas_data.ana_err.ToString();
                form.Inter_Text.Text = "ANALYSIS ERR" + form.instrument.meas_data.ana_err.ToString();

                form.Rec_List.Items.Add(form.MatLayer_Text.Text + "," + form.Temp_Text.Text + "[℃]");
            }

            // Shows the iteration count next to the configured maximum, for example "12/50".
            form.Rep_Text.Text = meas_data.rep_num.ToString() + "/" + xf074Appli.Properties.Set_Cnt.Default.Ana_Repeat.ToString();
            form.Match_Text.Text = meas_data.rel_rate.ToString("F3");

            // The measurement CSV is written in both the success and the error branch whenever
            // Meas_Check is ticked.
            if (form.Settings.Meas_Check.Checked == true)
            {
                form.text.ForMeasWriteCsv(form);
            }

        }

        // 温度の表示
        private void ShowTemperature(xf074Appli.Form_main form)
        {
            // Any reading whose magnitude is above 99.9 is shown as "Error", so 100.0 and -100.0
            // both fail. Otherwise it is shown with one decimal, so 25.04 becomes "25.0".
            if (Math.Abs(meas_data.Temp) > 99.9)
            {
                form.Temp_Text.Text = "Error";
            }
            else
            {
                form.Temp_Text.Text = meas_data.Temp.ToString("F1");
            }
        }

        // Windowsタイマー用イベント
        public void ShowResistance(xf074Appli.Form_main form, int mode)
        {
            // Mode 1 shows only the temperature and logs it. Mode 2 refreshes temperature,
            // contact, reliability and results. Mode 3 refreshes only the results, and any other
            // mode shows temperature and results.
            switch (mode)
            {
                case 1:
                    ShowTemperature(form);
                    form.Rec_List.Items.Add(form.Temp_Text.Text + "[℃]");   // 2023.03.10 Add
                    break;

                case 2:
                    ShowTemperature(form);
                    ShowContErr_Ana(form);
                    ShowMeasReli(form);
                    ShowElectrodePara(form);
                    break;

                case 3:
                    ShowElectrodePara(form);
                    break;

                default:
                    ShowTemperature(form);
                    ShowElectrodePara(form);
                    break;
            }

            // Scrolls the record list so the newest entry added by the display steps is the top
            // visible line.
            form.Rec_List.TopIndex = (form.Rec_List.Items.Count - 1);   // 2023.02.06 Add
        }
        // ----------- Form1へのメッセージ送信処理ここまで -----------------
    }
}
