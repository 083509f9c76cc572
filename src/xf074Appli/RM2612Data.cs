/*
 * Holds plain measurement and settings data with no behavior. RecordData keeps the values, flags
 * and counters of one measurement as public fields, and its arrays are allocated when the object
 * is created, sized from the Define counts. VariableData keeps runtime settings whose defaults are
 * set in its constructor. Callers fill and read the fields directly, and nothing is checked here.
 */
using System;
using System.Diagnostics;
using System.Resources;

namespace xf074Appli
{
    public class RecordData
    {
        public double Mat_res;

        public double Sheet_res;
        public double Int_res;
        public double Temp;
        /// <summary>
        /// Two-dimensional arrays are indexed [source, sense] or [source, trim] according to their
        /// declared bounds, so each index must stay below the matching Define count.
        /// </summary>
        public double[,] Basic_res = new double[Define.SOURCE_NUM, Define.SENSE_NUM];
        public double[,] Basic_volt = new double[Define.SOURCE_NUM, Define.SENSE_NUM];
        public double[,] Std_volt = new double[Define.SOURCE_NUM, Define.SENSE_NUM];
        public double[,] Trim_volt = new double[Define.SOURCE_NUM, Define.VTRIM_NUM];
        public bool consistency_volt;
        public bool volt_comp_err;
        public double var_max;
        public double[] Avg_volt = new double[Define.VTRIM_NUM];
        /// <summary>
        /// Unlike the other arrays, this one has a fixed 5 by 5 size that ignores the Define
        /// counts.
        /// </summary>
        public double[,] Pot_volt = new double[5, 5];
        public bool[] avg_invalid = new bool[Define.VTRIM_NUM];
        public double[] var_coef = new double[Define.VTRIM_NUM];
        public int volt_contact;
        public int volterr_num;
        public int curr_contact;
        public int currpair_contact;
        public int currerr_num;
        public int totalerr_num;
        public int ngpin_num;
        public int voltcont_temp;
        public int currcont_temp;
        public int totalerr_temp;
        /// <summary>
        /// Length is SENSE_NUM plus twice SOURCE_NUM, so 4 sense and 2 source entries give 8 slots.
        /// </summary>
        public double[] Cont_res = new double[Define.SENSE_NUM + Define.SOURCE_NUM * 2];
        public TimeSpan meas_time;
        public int rep_num;
        public bool[,] meas_err = new bool[Define.SOURCE_NUM, Define.SENSE_NUM];
        public int ana_err;
        public double rel_rate;
        public TimeSpan ana_time;
        public byte disp_err;
        public DateTime dnow;
        public bool check4term_err;
        public bool checkana_err;
        public bool check2term_err;
        public int Meas_Range;
        public int Meas_Speed;
        public int TFType;

    }

    public class VariableData
    {

        public bool Debug;
        public bool Check_2611;
        public string Work_path;
        public VariableData()
        {
            Debug = false;
            Check_2611 = false;
            // Defaults to the current user's desktop folder as reported by the environment.
            Work_path = System.Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        }
    }



}
