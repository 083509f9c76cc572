/*
 * Holds measurement, analysis, device and file-output conditions as per-user settings on one
 * shared instance. Each property reads and writes the base class's named-value store through the
 * indexer, with its own property name as the key. The attribute string supplies the value until
 * one has been stored. Changes stay in memory until the base class saves them. Renaming a property
 * changes its key, so a value saved under the old name is no longer read and the default comes
 * back.
 */
using System.Configuration;
using System.Drawing;

namespace xf074Appli.Properties
{
    /// <summary>
    /// 測定・解析・ファイル出力条件
    /// </summary>
    internal sealed class Set_Cnt : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once when the type initializes and wrapped by Synchronized, so every caller shares
        /// the same values and each indexer access is locked. A read followed by a write from two
        /// threads is still two separate locked steps, not one.
        /// </summary>
        public static Set_Cnt Default { get; } = (Set_Cnt)Synchronized(new Set_Cnt());

        /// <summary>
        /// The indexer string must match the property name exactly, spelling included; an unmatched
        /// name finds no setting and the lookup throws. The default string "50" converts to 50.0 on
        /// first read.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("50")]
        public double Ana_Materal
        {
            get { return (double)this["Ana_Materal"]; }
            set { this["Ana_Materal"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("20")]
        public double Ana_Current
        {
            get { return (double)this["Ana_Current"]; }
            set { this["Ana_Current"] = value; }
        }

        /// <summary>
        /// The default is written in exponent form and converts to 0.0000027 when no stored value
        /// exists.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("2.7E-06")]
        public double Ana_Volume
        {
            get { return (double)this["Ana_Volume"]; }
            set { this["Ana_Volume"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Ana_Area
        {
            // The cast unboxes the stored object, so it must name the property's own type. The
            // value here is a boxed int, and casting it as double would throw
            // InvalidCastException.
            get { return (int)this["Ana_Area"]; }
            set { this["Ana_Area"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Ana_Resolution
        {
            get { return (int)this["Ana_Resolution"]; }
            set { this["Ana_Resolution"] = value; }
        }

        /// <summary>
        /// Unlike most Ana_ values, Ana_Repeat is an int with default 30, so a fractional number
        /// must be converted by the caller before it is assigned.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("30")]
        public int Ana_Repeat
        {
            get { return (int)this["Ana_Repeat"]; }
            set { this["Ana_Repeat"] = value; }
        }

        /// <summary>
        /// The default "1" becomes 1.0. Ana_CompR below uses the same default, and Ana_InterR's
        /// "0.1" becomes the nearest double to 0.1.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public double Ana_Reduction
        {
            get { return (double)this["Ana_Reduction"]; }
            set { this["Ana_Reduction"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Ana_ResInit
        {
            get { return (int)this["Ana_ResInit"]; }
            set { this["Ana_ResInit"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public double Ana_CompR
        {
            get { return (double)this["Ana_CompR"]; }
            set { this["Ana_CompR"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0.1")]
        public double Ana_InterR
        {
            get { return (double)this["Ana_InterR"]; }
            set { this["Ana_InterR"] = value; }
        }

        /// <summary>
        /// Boolean defaults "True" and "False" are parsed without regard to case into true and
        /// false.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Ana_Single
        {
            get { return (bool)this["Ana_Single"]; }
            set { this["Ana_Single"] = value; }
        }

        /// <summary>
        /// The four Ana_Vol_Any values share a default of 0.0 and differ only in their keys.
        /// Ana_Vol_WNo, which follows them, is an int, so its getter must cast to int and not
        /// double.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double Ana_Vol_Any1
        {
            get { return (double)this["Ana_Vol_Any1"]; }
            set { this["Ana_Vol_Any1"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double Ana_Vol_Any2
        {
            get { return (double)this["Ana_Vol_Any2"]; }
            set { this["Ana_Vol_Any2"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double Ana_Vol_Any3
        {
            get { return (double)this["Ana_Vol_Any3"]; }
            set { this["Ana_Vol_Any3"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public double Ana_Vol_Any4
        {
            get { return (double)this["Ana_Vol_Any4"]; }
            set { this["Ana_Vol_Any4"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Ana_Vol_WNo
        {
            get { return (int)this["Ana_Vol_WNo"]; }
            set { this["Ana_Vol_WNo"] = value; }
        }

        /// <summary>
        /// The default "10" becomes 10.0. The Dev_9004 and Dev_2611 groups keep separate keys, so
        /// changing one group never changes the other.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public double Dev_9004Short
        {
            get { return (double)this["Dev_9004Short"]; }
            set { this["Dev_9004Short"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public double Dev_9004rdg
        {
            get { return (double)this["Dev_9004rdg"]; }
            set { this["Dev_9004rdg"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public double Dev_9004fs
        {
            get { return (double)this["Dev_9004fs"]; }
            set { this["Dev_9004fs"] = value; }
        }

        /// <summary>
        /// The default "1000000" is read as 1,000,000.0, which a double holds exactly.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1000000")]
        public double Dev_9004Open
        {
            get { return (double)this["Dev_9004Open"]; }
            set { this["Dev_9004Open"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public double Dev_2611Stdrdg
        {
            get { return (double)this["Dev_2611Stdrdg"]; }
            set { this["Dev_2611Stdrdg"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public double Dev_2611Stdfs
        {
            get { return (double)this["Dev_2611Stdfs"]; }
            set { this["Dev_2611Stdfs"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("5")]
        public double Dev_2611Comprdg
        {
            get { return (double)this["Dev_2611Comprdg"]; }
            set { this["Dev_2611Comprdg"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("5")]
        public double Dev_2611Interrdg
        {
            get { return (double)this["Dev_2611Interrdg"]; }
            set { this["Dev_2611Interrdg"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public double Dev_2611Short
        {
            get { return (double)this["Dev_2611Short"]; }
            set { this["Dev_2611Short"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1000000")]
        public double Dev_2611Open
        {
            get { return (double)this["Dev_2611Open"]; }
            set { this["Dev_2611Open"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int Dev_Contact
        {
            get { return (int)this["Dev_Contact"]; }
            set { this["Dev_Contact"] = value; }
        }

        /// <summary>
        /// Dev_Open is an int with default 40, while Dev_9004Open and Dev_2611Open are doubles.
        /// They are three separate keys of different types, and each getter's cast must match its
        /// own type.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("40")]
        public int Dev_Open
        {
            get { return (int)this["Dev_Open"]; }
            set { this["Dev_Open"] = value; }
        }

        /// <summary>
        /// Dev_2611Enable starts false for a user with no stored settings.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Dev_2611Enable
        {
            get { return (bool)this["Dev_2611Enable"]; }
            set { this["Dev_2611Enable"] = value; }
        }

        /// <summary>
        /// No default path is given for File_Path, File_Basicpath or File_ResultComm. Callers must
        /// cope with the value they read before any path has been stored.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string File_Path
        {
            get { return (string)this["File_Path"]; }
            set { this["File_Path"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string File_Basicpath
        {
            get { return (string)this["File_Basicpath"]; }
            set { this["File_Basicpath"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string File_ResultComm
        {
            get { return (string)this["File_ResultComm"]; }
            set { this["File_ResultComm"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool File_Contact
        {
            get { return (bool)this["File_Contact"]; }
            set { this["File_Contact"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool File_Pot
        {
            get { return (bool)this["File_Pot"]; }
            set { this["File_Pot"] = value; }
        }

        /// <summary>
        /// File_Decimal and File_Separator both start false, while the File_Meas and File_Basic
        /// flags that follow start true.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool File_Decimal
        {
            get { return (bool)this["File_Decimal"]; }
            set { this["File_Decimal"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool File_Separator
        {
            get { return (bool)this["File_Separator"]; }
            set { this["File_Separator"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool File_MeasAll
        {
            get { return (bool)this["File_MeasAll"]; }
            set { this["File_MeasAll"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool File_MeasAna
        {
            get { return (bool)this["File_MeasAna"]; }
            set { this["File_MeasAna"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool File_BasicAll
        {
            get { return (bool)this["File_BasicAll"]; }
            set { this["File_BasicAll"] = value; }
        }

        /// <summary>
        /// General_Notice defaults to true until a user value is stored.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool General_Notice
        {
            get { return (bool)this["General_Notice"]; }
            set { this["General_Notice"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Meas_ARange
        {
            get { return (bool)this["Meas_ARange"]; }
            set { this["Meas_ARange"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Meas_AStart
        {
            get { return (bool)this["Meas_AStart"]; }
            set { this["Meas_AStart"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Meas_Contact
        {
            get { return (bool)this["Meas_Contact"]; }
            set { this["Meas_Contact"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Meas_Err
        {
            get { return (bool)this["Meas_Err"]; }
            set { this["Meas_Err"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Meas_Unit
        {
            get { return (bool)this["Meas_Unit"]; }
            set { this["Meas_Unit"] = value; }
        }

        /// <summary>
        /// Meas_AllowErr defaults to 10.0 and Meas_ContVal to 10000.0. Both are doubles, unlike the
        /// int Meas_ values after them.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public double Meas_AllowErr
        {
            get { return (double)this["Meas_AllowErr"]; }
            set { this["Meas_AllowErr"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10000")]
        public double Meas_ContVal
        {
            get { return (double)this["Meas_ContVal"]; }
            set { this["Meas_ContVal"] = value; }
        }

        /// <summary>
        /// Meas_Mode, Meas_Range and Meas_Speed are ints with defaults 0, 2 and 1. The code here
        /// places no range on them, so any int can be stored.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Meas_Mode
        {
            get { return (int)this["Meas_Mode"]; }
            set { this["Meas_Mode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("2")]
        public int Meas_Range
        {
            get { return (int)this["Meas_Range"]; }
            set { this["Meas_Range"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int Meas_Speed
        {
            get { return (int)this["Meas_Speed"]; }
            set { this["Meas_Speed"] = value; }
        }

        /// <summary>
        /// Meas_Wait is an int with default 500, so only whole numbers can be stored.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("500")]
        public int Meas_Wait
        {
            get { return (int)this["Meas_Wait"]; }
            set { this["Meas_Wait"] = value; }
        }
    }
}
