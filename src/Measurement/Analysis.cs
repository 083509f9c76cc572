/*
 * Runs the least-squares analysis for one record. It reads thickness, current, volume, repeat
 * count and reduction from Set_Cnt.Default, looks up range, area and resolution values in the
 * Define tables, and adds the record's average voltage. The calculator object is then built and
 * run on a thread-pool task. Ana_ResInit selects which CalcInterfaceActmatResi overload runs and
 * which resistance values it receives. The same cancellation token source goes to the constructor
 * and to the call.
 */
using System;

using System.Windows.Forms;

using xf074Appli;
using xf074Appli.Properties;
using RM2612Analysis;
using System.Drawing.Printing;

namespace Measurement
{
    public class Analysis
    {
        /// <summary>
        /// Passed by reference to the calculation, which can therefore update this public field
        /// while the task is running.
        /// </summary>
        public int AnaProgCnt = 0;
        /// <summary>
        /// Replaced on every call to Analysis_Main, so it always refers to the latest run.
        /// </summary>
        public CalcInterfaceActMatResiLeastSqGnXF074 CalcInterfaceActMatResiLeastSqGnXF074;


        //20200213 Addon(start)
        public async System.Threading.Tasks.Task Analysis_Main(RecordData data, System.Threading.CancellationTokenSource cTokenSource)
        {
            double MatThick = Set_Cnt.Default.Ana_Materal;
            double MatResCurrent = Set_Cnt.Default.Ana_Current;
            double MatResVolume = Set_Cnt.Default.Ana_Volume;
            // Meas_Range, Ana_Area and Ana_Resolution are used as indices into the Define tables,
            // so an out-of-range setting throws here before any work starts.
            double Range = Define.CURRENT[Set_Cnt.Default.Meas_Range];
            int LoopMaxCalcNumber = Set_Cnt.Default.Ana_Repeat;
            double AccoPerMatRegiRange = Set_Cnt.Default.Ana_Reduction;
            double MatXsize = Define.LENGX_HORI[Set_Cnt.Default.Ana_Area];
            double MatYsize = Define.LENGY_VERT[Set_Cnt.Default.Ana_Area];
            double PitchMatX = Define.PICHX_HORI[Set_Cnt.Default.Ana_Resolution];
            double PitchMatY = Define.PICHY_VERT[Set_Cnt.Default.Ana_Resolution];
            int PitchIntX = 1;
            int PitchIntY = 3;
            // With PitchIntY at 3, a thickness of 30 gives PalMatY = 10. PalMatX equals the
            // current, because PitchIntX is 1.
            double PalMatX = MatResCurrent / PitchIntX;
            double PalMatY = MatThick / PitchIntY;
            // The constructor receives PalMatY before PalMatX in this argument order.
            ExtraCondLeastSqGn ExtraCondLeastSqGnUnit = new ExtraCondLeastSqGn(
                                                           MatThick,
                                                           MatResCurrent,
                                                           MatResVolume,
                                                           Range,
                                                           data.Avg_volt,
                                                           LoopMaxCalcNumber,
                                                           AccoPerMatRegiRange,
                                                           PitchMatX,
                                                           PitchMatY,
                                                           PalMatY,
                                                           PalMatX,
                                                           MatXsize,
                                                           MatYsize);

            CalcInterfaceActMatResiLeastSqGnXF074 = new CalcInterfaceActMatResiLeastSqGnXF074(ExtraCondLeastSqGnUnit, cTokenSource);

            // Task.Run keeps the calculation off the calling thread. Because the settings are read
            // inside the lambda, their values at run time decide the branch.
            await System.Threading.Tasks.Task.Run(() =>
            {
                switch (Set_Cnt.Default.Ana_ResInit)
                {
                    //通常（指定なし）
                    case (int)Define.Ana_Init.AUTO:
                        CalcInterfaceActMatResiLeastSqGnXF074.CalcInterfaceActmatResi(cTokenSource, ref AnaProgCnt);
                        break;

                    case (int)Define.Ana_Init.RESULT:
                        // The record's Mat_res and Int_res are passed only when ana_err is 0. Any
                        // other value falls back to the automatic overload.
                        if (data.ana_err == 0)
                        {
                            CalcInterfaceActMatResiLeastSqGnXF074.CalcInterfaceActmatResi(data.Mat_res, data.Int_res, cTokenSource, ref AnaProgCnt);
                        }
                        else
                        {
                            CalcInterfaceActMatResiLeastSqGnXF074.CalcInterfaceActmatResi(cTokenSource, ref AnaProgCnt);
                        }

                        break;

                    case (int)Define.Ana_Init.INPUT:
                        // Here the resistance values come from the saved settings, not from the
                        // record.
                        CalcInterfaceActMatResiLeastSqGnXF074.CalcInterfaceActmatResi(Set_Cnt.Default.Ana_CompR, Set_Cnt.Default.Ana_InterR, cTokenSource, ref AnaProgCnt);
                        break;

                    // Any other Ana_ResInit value runs no calculation, although a new calculator
                    // was already created above.
                    default:
                        break;
                }
            });
        }
        //20200213 Addon(end)
    }
}
