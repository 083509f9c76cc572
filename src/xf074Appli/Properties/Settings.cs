/*
 * Holds the language, the connected-instrument details, the window position and the update address
 * as per-user settings on one shared, synchronized instance. Each property reads and writes the
 * base class's store under its own name and falls back to the attribute string when nothing is
 * stored.
 */
using System.Configuration;
using System.Drawing;

namespace xf074Appli.Properties
{
    /// <summary>
    /// アプリケーション設定(言語・接続機器・画面位置)
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once at type initialization and wrapped by Synchronized, so all callers share
        /// one instance whose store access is locked.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The value is stored as plain text, and nothing here checks that it names a valid
        /// culture.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("en-US")]
        public string Language
        {
            get { return (string)this["Language"]; }
            set { this["Language"] = value; }
        }

        /// <summary>
        /// IsUpgrade starts false for a user with no stored settings.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool IsUpgrade
        {
            get { return (bool)this["IsUpgrade"]; }
            set { this["IsUpgrade"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string DllVersion
        {
            get { return (string)this["DllVersion"]; }
            set { this["DllVersion"] = value; }
        }

        /// <summary>
        /// The Point type converter turns "0, 0" into a point with X 0 and Y 0. The getter unboxes,
        /// so the stored object must be a Point.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point Location
        {
            get { return (Point)this["Location"]; }
            set { this["Location"] = value; }
        }

        /// <summary>
        /// Screens is an int with default 0.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int Screens
        {
            get { return (int)this["Screens"]; }
            set { this["Screens"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SetCommUsbPort
        {
            get { return (string)this["SetCommUsbPort"]; }
            set { this["SetCommUsbPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RM3545Model
        {
            get { return (string)this["RM3545Model"]; }
            set { this["RM3545Model"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RM3545Serial
        {
            get { return (string)this["RM3545Serial"]; }
            set { this["RM3545Serial"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RM3545Version
        {
            get { return (string)this["RM3545Version"]; }
            set { this["RM3545Version"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int TFType
        {
            get { return (int)this["TFType"]; }
            set { this["TFType"] = value; }
        }

        /// <summary>
        /// A stored per-user value overrides the address given in the attribute.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("https://app.updates.example")]
        public string UpdateServer
        {
            get { return (string)this["UpdateServer"]; }
            set { this["UpdateServer"] = value; }
        }
    }
}
