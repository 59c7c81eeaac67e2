/*
 * Holds a voltage element under a voltage level and adds nothing beyond the base constructor.
 */
#region Using directives

using System.Xml;   



#endregion

namespace WorkspaceAddin._850_SSD_Addon
{
    public class Voltage:SSDNode
    {
        public Voltage(VoltageLevel pParent, XmlElement pElement, int pFactor)
            : base(pParent, pElement, pFactor)
        {}
    }
}
