/*
 * Names twelve node kinds, valued 1 to 12, each with a Description attribute whose text is its
 * member name.
 */
using System.ComponentModel;

namespace WorkspaceAddin._850_SSD_Addon
{
    public enum NodeType
    {
        [Description("Substation")]
        Substation = 1,
        [Description("PowerTransformer")]
        PowerTransformer = 2,
        [Description("TransformerWinding")]
        TransformerWinding = 3,
        [Description("Terminal")]
        Terminal = 4,
        [Description("VoltageLevel")]
        VoltageLevel = 5,
        [Description("Voltage")]
        Voltage = 6,
        [Description("LNode")]
        LNode = 7,
        [Description("ConductingEquipment")]
        ConductingEquipment = 8,
        [Description("ConnectivityNode")]
        ConnectivityNode = 9,
        [Description("Bay")]
        Bay = 10,
        [Description("SubEquipment")]
        SubEquipment = 11,

        /// <summary>
        /// Unknown is the last value, 12; a default of 0 matches no member, so it is not Unknown.
        /// </summary>
        [Description("Unknown")]
        Unknown = 12,

    };
}
