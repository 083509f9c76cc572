/*
 * Holds the application's shared constants in one static class: thread status strings, pin counts,
 * measurement range and speed tables, input limits for contact checking and coating analysis,
 * calibration tolerances, and enums for return codes, license features, device status bits and
 * operation commands. Several counts and maximum indexes are computed from array lengths, so
 * adding or removing an array entry moves the matching maximum with it. The label arrays follow
 * the order of their enums, so an enum value cast to int indexes its display name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace xf074Appli {
    public static class Define {

        // スレッドの状態
        public const  string STAT_IDLE      = "Idle";               // 待機中
        /// <summary>
        /// Each status is a const string, so its text is fixed where it is declared and any check
        /// against it is an exact, case-sensitive string match.
        /// </summary>
        public const  string STAT_START     = "Start";              // 開始
        public const  string STAT_WCONT     = "Waiting for contact";// コンタクト待ち
        public const  string STAT_MEAS      = "Measurement";        // 測定中
        public const  string STAT_WOPEN     = "Waiting for open";   // オープン待ち
        public const  string STAT_ABORT     = "Abort";              // 中断
        public const  string STAT_SHORT     = "Short";              // ショートチェック中
        public const  string STAT_OPEN      = "Open";               // オープンチェック中
        public const  string STAT_CHANGE    = "Change";             // 測定条件変更中

        // チップ数（SOURCE=Current, SENSE=Voltage)
        public static readonly int SOURCE_NUM = 10;            /// P1 ～ P10
        public static readonly int SENSE_NUM  = 25;            /// P11 ～ P35
        public static readonly int ALL_NUM    = 250;
        /// <summary>
        /// PIN_NUM counts each source pin twice plus the sense pins: 10 * 2 + 25 = 45. Static
        /// readonly fields are initialized in textual order, so this line must stay below
        /// SOURCE_NUM and SENSE_NUM or it would read zeros.
        /// </summary>
        public static readonly int PIN_NUM    = (SOURCE_NUM * 2) + SENSE_NUM;

        public static readonly int VTRIM_NUM = 13;

        /// <summary>
        /// Range labels in ohms, written as text, from "1" at index 0 up to "10E+6" at index 7.
        /// </summary>
        public static readonly string[] RANGE = {
            "1",
            "10",
            "100",
            "1E+3",
            "10E+3",
            "100E+3",
            "1E+6",
            "10E+6",

        };
        /// <summary>
        /// Derived from RANGE, so it is 8 here and follows any edit to the array.
        /// </summary>
        public static readonly int RANGE_NUM     = RANGE.Length;                // レンジの数
        public static readonly int RANGE_CONTSTART = 5;                        // コンタクトチェック開始のレンジ
        public static readonly int RANGE_HIGH    = 6;                           // 高抵抗測定用のレンジ
        /// <summary>
        /// The last valid index, 8 - 1 = 7; RANGE_CONTSTART and RANGE_100K (both 5) and RANGE_HIGH
        /// (6) all fall inside 0 to 7.
        /// </summary>
        public static readonly int RANGE_MAX     = RANGE_NUM - 1;              // レンジの最大値

        /// <summary>
        /// Equal to RANGE_MAX, so it moves with the table; with RANGE_100K at 5, the auto range
        /// bounds are indexes 5 to 7.
        /// </summary>
        public static readonly int RANGE_AUTOSTART = RANGE_MAX;                // AUTO起動レンジ最大値 : 100 M
        public static readonly int RANGE_100K    = 5;                          // AUTO使用レンジ最小値 : 100 kΩ

        public static readonly string[] SPEED = {
            "FAST",
            "MED",
            "SLOW1",
            "SLOW2",
        };
        /// <summary>
        /// 4 - 1 = 3, the highest valid index into SPEED.
        /// </summary>
        public static readonly int SPEED_MAX = SPEED.Length - 1;               // スピードの最大値



        // 最大導通電流
        public static readonly double[] CURRENT = {
            10.0 * 1E-3,
            10.0 * 1E-3,
            10.0 * 1E-3,
            1.0  * 1E-3,
            1.0  * 1E-3,
            0.1  * 1E-3,
            10.0 * 1E-6,
            1.0  * 1E-6,
            0.1  * 1E-6,
        };

        /// <summary>
        /// Each of these tables holds three entries; lengths are in millimetres and pitches in
        /// micrometres, so combining them needs a factor of 1000.
        /// </summary>
        public static readonly double[] LENGX_HORI = { 1.2,   1.92,   2.4   };     // [mm]
        public static readonly double[] LENGY_VERT = { 3.60,  5.52,   7.2   };     // [mm]
        public static readonly double[] PICHX_HORI = { 120.0, 60.0,   40.0  };     // [um]
        public static readonly double[] PICHY_VERT = { 120.0, 60.0,   40.0  };     // [um]
        public static readonly int RF_ELEMENT  = 21;                               // [×]抵抗素子個数

        /// <summary>
        /// The upper bound 1.0e+7 ohm equals 10 M, the same value as the top RANGE label "10E+6".
        /// </summary>
        public static readonly double MIN_CONTACT = 1.0;                           // コンタクトチェック抵抗しきい値最小値：1E+0[ohm]
        public static readonly double MAX_CONTACT = 1.0e+7;                        // コンタクトチェック抵抗しきい値最大値：10M[ohm]

        /// <summary>
        /// Zero is allowed, meaning no delay after contact.
        /// </summary>
        public static readonly int    MIN_WAIT    = 0;                             // コンタクト後待ち時間最小値：  0[ms]
        public static readonly int    MAX_WAIT    = 2000;                          // コンタクト後待ち時間最大値： 2秒[ms]

        /// <summary>
        /// The tolerance is a percentage, so 0.1 to 100 covers one thousandth up to the whole
        /// value.
        /// </summary>
        public static readonly double MIN_REMOVE  = 0.1;                           // エラー棄却閾値最小値：0.1[%]
        public static readonly double MAX_REMOVE  = 100.0;                         // エラー棄却閾値最大値：100[%]


        /// <summary>
        /// Coating analysis bounds come in MIN/MAX pairs, each with MIN below MAX; thickness pairs
        /// are in micrometres and resistivity pairs in ohm centimetres, so a value must be in those
        /// units before it is checked against them.
        /// </summary>
        public static readonly double MIN_COMP_THIC  = 0.0001;                     // 塗膜解析：複合層膜厚最小値：0.0001[um]
        public static readonly double MAX_COMP_THIC  = 1000.0;                     // 塗膜解析：複合層膜厚最大値：1000[um]
        public static readonly double MIN_CURR_THIC  = 0.0001;                     // 塗膜解析：電流補正層膜厚最小値：0.0001[um]
        public static readonly double MAX_CURR_THIC  = 1000.0;                     // 塗膜解析：電流補正層膜厚最大値：1000[um]
        public static readonly double MIN_VOL_RES    = 1e-10;                      // 塗膜解析：複合層体積固有抵抗最小値：1E-10[Ωcm]
        public static readonly double MAX_VOL_RES    = 1e+5;                       // 塗膜解析：複合層体積固有抵抗最大値：1E+5[Ωcm]
        /// <summary>
        /// An integer range of 1 to 999, so zero iterations is outside the bounds.
        /// </summary>
        public static readonly int    MIN_REPEAT  = 1;                             // 塗膜解析：解析反復回数の最小値
        public static readonly int    MAX_REPEAT  = 999;                           // 塗膜解析：解析反復回数の最大値
        /// <summary>
        /// The reduction factor runs from 0.0001 up to 1, so values above one are outside the
        /// bounds.
        /// </summary>
        public static readonly double MIN_RED     = 0.0001;                        // 塗膜解析：減衰割合最小値：0.0001
        public static readonly double MAX_RED     = 1.0;                           // 塗膜解析：減衰割合最大値：1
        public static readonly double MIN_COMP_RES = 1E-10;                        // 塗膜解析：複合層体積固有抵抗所定値最小値：1E-10[Ω・cm]
        public static readonly double MAX_COMP_RES = 1E+5;                         // 塗膜解析：複合層体積固有抵抗所定値最大値：1E+5[Ω・cm]
        public static readonly double MIN_INTER_RES = 1E-10;                       // 塗膜解析：界面層体積固有抵抗所定値最小値：1E-10[Ω・cm]
        public static readonly double MAX_INTER_RES = 1E+5;                        // 塗膜解析：界面層体積固有抵抗所定値最大値：1E+5[Ω・cm]


        /// <summary>
        /// Values 0, 1, 2 line up with the AINIT labels, so AINIT[(int)Ana_Init.RESULT] is
        /// "RESULT".
        /// </summary>
        public enum Ana_Init {
            AUTO = 0,
            RESULT,
            INPUT
        };


        public static readonly string[] AINIT = { "AUTO", "RESULT", "INPUT" };
        /// <summary>
        /// 3 - 1 = 2, equal to (int)Ana_Init.INPUT; the enum and the label array must stay the same
        /// length for this to hold.
        /// </summary>
        public static readonly int AINIT_MAX  = AINIT.Length - 1;                  // 塗膜解析 初期化の最大値


        /// <summary>
        /// Maps by index onto AREA, where NORM's label is spelled "NORMAL".
        /// </summary>
        public enum Ana_Area {
            NORM = 0,
            MEDIUM,
            WIDE
        };

        public static readonly string[] AREA = { "NORMAL", "MEDIUM", "WIDE" };
        /// <summary>
        /// 3 - 1 = 2, equal to (int)Ana_Area.WIDE.
        /// </summary>
        public static readonly int AREA_MAX = AREA.Length - 1;                     // 塗膜解析 領域の最大値

        /// <summary>
        /// Maps by index onto RESOLUTION; SUPER_FINE's label is "SUPER FINE" with a space.
        /// </summary>
        public enum Ana_Resolution {
            NORM = 0,
            FINE,
            SUPER_FINE
        };

        public static readonly string[] RESOLUTION = { "NORMAL", "FINE", "SUPER FINE" };
        /// <summary>
        /// 3 - 1 = 2, equal to (int)Ana_Resolution.SUPER_FINE.
        /// </summary>
        public static readonly int RESOLUTION_MAX  = RESOLUTION.Length - 1;        // 塗膜解析 解像度の最大値

        public static readonly int MAX_ROW        = 100;                           // CSVの最大行数

        /// <summary>
        /// The calibration cycle is an integer from 1 to 5000, so zero is outside the bounds.
        /// </summary>
        public static readonly int MIN_MAINTE     = 1;                             // 定期校正周期の下限値
        public static readonly int MAX_MAINTE     = 5000;                          // 定期校正周期の上限値

        // 校正時許容値（9004+FS_1000µV-1A）
        public static readonly double MIN_9004_SHORT = 1.0;                        // 校正時ショート抵抗許容値の下限値
        public static readonly double MAX_9004_SHORT = 1000.0;                     // 校正時ショート抵抗許容値の上限値
        public static readonly double MIN_9004_RDG   = 0.001;                      // 校正時導入器読み取り差許容値の下限値
        public static readonly double MAX_9004_RDG   = 10.0;                       // 校正時導入器読み取り差許容値の上限値
        public static readonly double MIN_9004_FS    = 0.001;                      // 校正時導入器フルスケール値差許容値の下限値
        public static readonly double MAX_9004_FS    = 10.0;                       // 校正時導入器フルスケール値差許容値の上限値
        public static readonly double MIN_9004_OPEN  = 1000.0;                     // 校正時オープン抵抗許容値の下限値
        /// <summary>
        /// Written out in full, this is 1e+12, the same value as MAX_2611_OPEN.
        /// </summary>
        public static readonly double MAX_9004_OPEN  = 1000000000000.0;            // 校正時オープン抵抗許容値の上限値

        // 校正時許容値（2611+FS_100mV-100mA）
        public static readonly double MIN_2611_RDG        = 0.001;                 // 校正時導入器読み取り差許容値の下限値
        public static readonly double MAX_2611_RDG        = 10.0;                  // 校正時導入器読み取り差許容値の上限値
        public static readonly double MIN_2611_FS         = 0.001;                 // 校正時導入器フルスケール値差許容値の下限値
        public static readonly double MAX_2611_FS         = 10.0;                  // 校正時導入器フルスケール値差許容値の上限値
        /// <summary>
        /// The approximate-value tolerances below run 0.1 to 10, while the non-approximate COMP and
        /// INTER tolerances further down run wider, 0.01 to 100.
        /// </summary>
        public static readonly double MIN_2611_COMPRDG    = 0.1;                   // 校正時基準面積間抵抗（2611概算値）許容値の下限値
        public static readonly double MAX_2611_COMPRDG    = 10.0;                  // 校正時基準面積間抵抗（2611概算値）許容値の上限値
        public static readonly double MIN_2611_INTERRDG   = 0.1;                   // 校正時内部面積間抵抗（2611概算値）許容値の下限値
        public static readonly double MAX_2611_INTERRDG   = 10.0;                  // 校正時内部面積間抵抗（2611概算値）許容値の上限値

        public static readonly double MIN_2611_COMP   = 0.01;                      // 校正時基準面積間抵抗許容値の下限値
        public static readonly double MAX_2611_COMP   = 100.0;                     // 校正時基準面積間抵抗許容値の上限値
        public static readonly double MIN_2611_INTER  = 0.01;                      // 校正時内部面積間抵抗許容値の下限値
        public static readonly double MAX_2611_INTER  = 100.0;                     // 校正時内部面積間抵抗許容値の上限値
        public static readonly double MIN_2611_SHORT  = 1.0;                       // 校正時ショート抵抗許容値の下限値
        public static readonly double MAX_2611_SHORT  = 1000.0;                    // 校正時ショート抵抗許容値の上限値
        public static readonly double MIN_2611_OPEN   = 1000.0;                    // 校正時オープン抵抗許容値の下限値
        public static readonly double MAX_2611_OPEN   = 1e+12;                     // 校正時オープン抵抗許容値の上限値

        /// <summary>
        /// プレビュー タブ
        /// </summary>
        public static Color WARNING_C = Color.FromArgb(255, 100, 0);               // 注意色
        /// <summary>
        /// WARNING_C comes from red 255, green 100, blue 0 with alpha 255, because the
        /// three-argument FromArgb sets full opacity; PASS_C uses the named Lime color. Neither
        /// field is readonly, so either can be reassigned at run time.
        /// </summary>
        public static Color PASS_C    = Color.Lime;                                // 良品色

        /// <summary>
        /// 27 header labels whose trailing comments number them 1 to 27, so header n sits at array
        /// index n - 1.
        /// </summary>
        public static readonly string[] COMMAND_HEAD = {                      // 手動コマンドリスト（ヘッダー）
                      "Auto range",                  //  1
                      "Range[ohm]",                  //  2
                      "Composite layer thickness[um]",//  3
                      "Collector layer thickness[um]",//  4
                      "Collector resistivity[ohm cm]",//  5
                      "Comment",                     //  6
                      "Potential for analysis",      //  7
                      "Analysis results path",       //  8
                      "Potential for analysis path", //  9
                      "Measurement speed",           // 10
                      "Contact check",               // 11
                      "Threshold[ohm]",              // 12
                      "Delay time[ms]",              // 13
                      "Error rejection",             // 14
                      "Error tolerance[%]",               // 15
                      "Beep at measurement completion",  // 16
                      "Initial iteration value",           // 17
                      "Composite layer volume resistivity [ohm cm]", // 18
                      "Interface resistance[ohm cm^2]",  // 19
                      "Model area",  // 20
                      "Element size",  // 21
                      "Limit iteration number",  // 22
                      "Reduction factor",  // 23
                      "Contact check results",  // 24
                      "2D potential file output",     // 25
                      "Decimal symbol", // 26
                      "Delimiter" // 27
    };

        public static readonly int MEAS_NUM    = 6;                         // サンプリング数

        /// <summary>
        /// No explicit values, so ALL through CHECK are 0 to 3; ANALYSIS is 2, the same number as
        /// MEAS_MODE.ANABACK.
        /// </summary>
        public enum Meas_Mode {
            ALL,
            MEAS,
            ANALYSIS,
            CHECK
        }

        public static readonly int CHANGE_NUM  = 21;                        // 測定条件最大値(CSV 21項目)


        // 共通部
        public enum RET_VAL {
            /// <summary>
            /// Implicit numbering gives CANCEL 1, ERR_COMM 2, ERR_INS 3 and ERR_FUNC 4;
            /// Dongle.Check returns OK and ERR_COMM from here as ints.
            /// </summary>
            OK= 0,                 // 正常終了
            CANCEL,                // キャンセル
            ERR_COMM,              // 通信エラー
            ERR_INS,               // 旧機種接続
            ERR_FUNC               // 動作モードエラー
        }                      // 実行ファイルのリターン値

        /// <summary>
        /// AUTO_ID is 1, which Dongle.Check returns when the auto feature is found; NONE_ID is 2,
        /// the same number as RET_VAL.ERR_COMM.
        /// </summary>
        public enum FTUR_ID {
            STAND_ID = 0,          // 標準
            AUTO_ID,               // G4F002 (AUTO測定)
            NONE_ID                // 無
        }                      // Hasp機能ID

        public enum SPEC_M {
            NORM_MODE = 0,         // 通常モード
            SDI_MODE               // SDI用モード
        }   // 実行モード

        // RMX_2612スペック比較結果
        public enum ESR : byte {
            /// <summary>
            /// Each single bit from 0x01 to 0x80 is one flag, and the combined members are ORs of
            /// them: CONT is 0x01 | 0x02 = 0x03, ALL is 0x7F, and MEAS_ERR is 0x04 | 0x08 | 0x20 |
            /// 0x40 = 0x6C. REMOVE at 0x80 lies outside ALL, so masking a status byte with ALL
            /// clears it.
            /// </summary>
            CONT_B     = 0x01,
            CONT_A     = 0x02,
            CONT       = 0x03,
            CURR       = 0x04,
            SW         = 0x08,
            NOUNIT     = 0x10,
            ERR        = 0x20,
            OVRRNG     = 0x40,
            /// <summary>
            /// It leaves out SW and NOUNIT, so masking with RESET keeps those two bits out of the
            /// result.
            /// </summary>
            RESET      = CONT | CURR | OVRRNG | ERR,       // 0x67

            ALL        = CONT | CURR | SW | NOUNIT | ERR | OVRRNG,

            MEAS_ERR   = CURR | SW | ERR | OVRRNG,

            REMOVE     = 0x80

        }                            // ESR値(出力OFF時のエラー値削除分+MEAS_ERR)

        // 2612操作コマンド
        public enum DX_Cond {
            /// <summary>
            /// Every value is given explicitly, 0 to 5, so reordering the members does not change
            /// their numbers.
            /// </summary>
            START_9004SHORT = 0,            // 9004 導入器 + FS_1000㎶-1A校正用ショート
            START_2611SHORT = 1,            // 2611 導入器 + FS_100mV-100mA校正用ショート
            START_9004OPEN  = 2,            // 9004 導入器 + FS_1000㎶-1A校正用開放
            START_2611OPEN  = 3,            // 2611 導入器 + FS_100mV-100mA校正用開放
            START_2611STD   = 4,            // 2611 導入器 + FS_100mV-100mA校正用標準器
            END             = 5             // 終了
        }

        // 処理結果
        public const int RET_OK           = 0;      // 正常終了
        /// <summary>
        /// These int codes are separate from RET_VAL: both use 0 for success and 1 for cancel, but
        /// 2 here means a device error where RET_VAL uses 2 for a communication error.
        /// </summary>
        public const int RET_CANCELED     = 1;      // キャンセル
        public const int RET_DEVICE_ERROR = 2;      // 機器エラー
        public const int RET_MUX_ERROR    = 3;      // マルチプレクサエラー
        public const int RET_NG           = 4;      // 判定NG

        // 読み取り状態(ESR)
        public const int RD_STATE_REQ_MUX = 0x10;   // マルチプレクサ要求(ESR.NOUNIT)
        public const int RD_STATE_OCP     = 0x20;   // 過電流
        public const int RD_STATE_OVP     = 0x40;   // 過電圧

        public enum ModeData {
            MODE_NOMODE = 0                         // AUTO測定の初期モード(測定+解析)
        }

        public enum MEAS_MODE {
            /// <summary>
            /// Its value 2 equals (int)Meas_Mode.ANALYSIS.
            /// </summary>
            ANABACK = 2                             // 保存データの解析(Meas_Mode.ANALYSIS)
        }

    }
}
