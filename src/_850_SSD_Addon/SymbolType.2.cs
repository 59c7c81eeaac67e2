using System.ComponentModel;

namespace WorkspaceAddin._850_SSD_Addon
{
    public enum SymbolType
    {
        /// <summary>
        /// Each description is the member name with a leading dot, giving the suffix form used for
        /// symbol names.
        /// </summary>
        [Description(".CBR")]
        CBR = 1,
        [Description(".CTR")]
        CTR = 2,
        [Description(".DESC")]
        DESC = 3,
        [Description(".DIS")]
        DIS = 4,
        /// <summary>
        /// Grounded variant of DIS with its own symbol name.
        /// </summary>
        [Description(".DIS_grounded")]
        DIS_grounded = 5,
        [Description(".REA")]
        REA = 6,
        [Description(".IFL")]
        IFL = 7,
        [Description(".LINE_H")]
        LINE_H = 8,
        [Description(".LINE_V")]
        LINE_V = 9,
        [Description(".PTR")]
        PTR = 10,
        [Description(".UNKNOWN")]
        UNKNOWN = 11,
        [Description(".VTR")]
        VTR = 12, 


        /// <summary>
        /// Added after VTR with the next number, so earlier values keep their meaning.
        /// </summary>
        [Description(".CAP")]
        CAP = 13,
    };
}
