namespace WorkspaceAddin.IEC61850Addon.Data
{
    public static class Globals
    {
        /// <summary>
        /// Filter for Import Dialo to Filter XML-Files
        /// </summary>
        public const string FILEDIALOG_FILTER = "All xml types (*.icd;*.iid;*.cid;*.scd;*.ssd;*.scl;*.xml)|*.icd;*.iid;*.cid;*.scd;*.ssd;*.scl;*.xml|IED Capability Description files (*.icd)|*.icd|Instantiated IED Description files (*.iid)|*.iid|Configured IED Description files (*.cid)|*.cid|System Specification Description files (*.ssd)|*.ssd|System Configuration Description files (*.scd)|*.scd|Substation Configuration Language files (*.scl)|*.scl|XML files (*.xml)|*.xml|All files (*.*)|*.*";
        public static bool usePreConTrOpt;

        /// <summary>
        /// zenon version.
        /// </summary>
        public static string ZenonVersion;
        public static string XmlFileName;

        #region MessageBox-Titel
        /// <summary>
        /// MessageBox-Title for message box with warnings
        /// </summary>
        public const string TitelWarning = "Attention";
        /// <summary>
        /// MessageBox-Title for message box with errors
        /// </summary>
        public const string TitelError = "Error";
        #endregion



        #region 
        /// <summary>
        /// MessageBox-Text for cancel commands
        /// </summary>
        public const string WarningCancel = "Do you want to cancel?";
        /// <summary>
        /// MessageBox-Text at unhandeled execptions
        /// </summary>
        public const string ErrorUnhandeld = "Error occured!\nFor more information, please check log file.";
        #endregion

        /// <summary>
        /// Converts the character '1' to true, any other character to false
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool CharConvert(char c)
        {
            // Any character other than '1', including '0' or whitespace, yields false.
            return c == '1' ? true : false;
        }



        #region XML

        public static string RptEnabled = "RptEnabled";
        public static string IED = "IED";
        public static string Address = "Address";
        /// <summary>
        /// Hyphenated XML attribute names cannot be C# identifiers, hence the underscores in the
        /// field names.
        /// </summary>
        public static string OSI_AE_Qualifier = "OSI-AE-Qualifier";
        public static string OSI_AP_Title = "OSI-AP-Title";
        public static string ConnectedAP = "ConnectedAP";

        /// <summary>
        /// Shared mutable report settings start empty and are filled at run time; being static,
        /// every caller sees the last value written.
        /// </summary>
        public static string optField = string.Empty;
        public static string bufTime = string.Empty;
        public static string trgOps = string.Empty;
        public static string intgPd = string.Empty;

        #endregion

        #region TD-TeplateGenerator
        #region ClientConfig
        /// <summary>
        /// Section header lines written into the driver text file; the exact text must stay
        /// unchanged for the file to be read back as sections.
        /// </summary>
        public static string ServerStart = "*** SERVER ***";
        public static string ClientConfi = "*** CLIENTCFG ***";
        #endregion
        #region ReportEntry
        public static string ReportStart = "*** RCBCFG ***";
        #endregion

        #region DataSetEntry
        public static string DatasetStart = "*** DATASET ***";

        #endregion

        #endregion
    }
}
