/*
 * Keeps per-user values between sessions through ApplicationSettingsBase. Each property reads and
 * writes the base indexer under a key equal to its own name, which is what lets callers look sizes
 * up by string such as "CBR_X". A default comes from its attribute string and is converted to the
 * property's type when first read. Changes stay in memory until Save is called on the instance.
 */
namespace WorkspaceAddin
{
    using System.Configuration;

    /// <summary>
    /// Per-user settings of the SSD import: the chosen file, folder and screen, the global scaling
    /// factor, the bay name position, and the X/Y size (in units of the factor) of each symbol
    /// that has a scaling control, read through the indexer as "CBR_X", "CBR_Y" and so on.
    /// </summary>
    internal class IEC_850_SSD_Addon_Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Set whenever a file is picked, so the next session can offer the same file again.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SelectedFile
        {
            // The cast expects the stored object to be a string, the type declared for this
            // setting.
            get { return (string)this["SelectedFile"]; }
            set { this["SelectedFile"] = value; }
        }

        /// <summary>
        /// Holds the last chosen folder and is read and saved like the file above.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SelectedFolder
        {
            get { return (string)this["SelectedFolder"]; }
            set { this["SelectedFolder"] = value; }
        }

        /// <summary>
        /// Holds the name of the screen chosen for the import.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SelectedScreen
        {
            get { return (string)this["SelectedScreen"]; }
            set { this["SelectedScreen"] = value; }
        }

        /// <summary>
        /// The default is 20. Symbol sizes below count in units of this factor, so CBR_X 2 at Ratio
        /// 20 gives a width of 40.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("20")]
        public int Ratio
        {
            get { return (int)this["Ratio"]; }
            set { this["Ratio"] = value; }
        }

        /// <summary>
        /// The default string "True" is converted to the bool true when the setting is first read.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsBayTextUp
        {
            get { return (bool)this["IsBayTextUp"]; }
            set { this["IsBayTextUp"] = value; }
        }

        /// <summary>
        /// Each symbol has an X and a Y size, both 1 by default, which is one factor unit on each
        /// axis. The key strings must match the property names exactly.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int CBR_X
        {
            get { return (int)this["CBR_X"]; }
            set { this["CBR_X"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int CBR_Y
        {
            get { return (int)this["CBR_Y"]; }
            set { this["CBR_Y"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int CTR_X
        {
            get { return (int)this["CTR_X"]; }
            set { this["CTR_X"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int CTR_Y
        {
            get { return (int)this["CTR_Y"]; }
            set { this["CTR_Y"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int DIS_X
        {
            get { return (int)this["DIS_X"]; }
            set { this["DIS_X"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int DIS_Y
        {
            get { return (int)this["DIS_Y"]; }
            set { this["DIS_Y"] = value; }
        }

        /// <summary>
        /// This key has an underscore inside its symbol part, so a lookup must use the same
        /// spelling.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int DIS_grounded_X
        {
            get { return (int)this["DIS_grounded_X"]; }
            set { this["DIS_grounded_X"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int DIS_grounded_Y
        {
            get { return (int)this["DIS_grounded_Y"]; }
            set { this["DIS_grounded_Y"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int REA_X
        {
            get { return (int)this["REA_X"]; }
            set { this["REA_X"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int REA_Y
        {
            get { return (int)this["REA_Y"]; }
            set { this["REA_Y"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int IFL_X
        {
            get { return (int)this["IFL_X"]; }
            set { this["IFL_X"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int IFL_Y
        {
            get { return (int)this["IFL_Y"]; }
            set { this["IFL_Y"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int PTR_X
        {
            get { return (int)this["PTR_X"]; }
            set { this["PTR_X"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int PTR_Y
        {
            get { return (int)this["PTR_Y"]; }
            set { this["PTR_Y"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int VTR_X
        {
            get { return (int)this["VTR_X"]; }
            set { this["VTR_X"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int VTR_Y
        {
            get { return (int)this["VTR_Y"]; }
            set { this["VTR_Y"] = value; }
        }

        /// <summary>
        /// Like every other size, the value is cast straight to int, so the stored object must hold
        /// that type.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int CAP_X
        {
            get { return (int)this["CAP_X"]; }
            set { this["CAP_X"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int CAP_Y
        {
            get { return (int)this["CAP_Y"]; }
            set { this["CAP_Y"] = value; }
        }
    }
}
