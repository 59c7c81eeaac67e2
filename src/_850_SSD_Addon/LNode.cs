/*
 * Represents a logical node read from an SSD element: the constructor copies the lnClass, lnInst
 * and prefix attributes into the matching fields and ignores all other attributes. Fields with no
 * matching attribute keep the empty string.
 */
using System.Xml;

namespace WorkspaceAddin._850_SSD_Addon
{
    public class LNode : SSDNode
    {
        public string lnClass = string.Empty;
        public string lnInst = string.Empty;
        public string prefix = string.Empty;
        public string ldInst = string.Empty;
        public string iedName = string.Empty;
        public string lnType = string.Empty;

        public LNode(SSDNode pParent, XmlElement pElement, int pFactor) : base(pParent, pElement, pFactor)
        {
            foreach (XmlAttribute attribute in pElement.Attributes)
            {
                // Attribute names are matched case-sensitively.
                switch (attribute.Name)
                {
                    case "lnClass":
                        this.lnClass = attribute.Value;
                        break;
                    case "lnInst":
                        this.lnInst = attribute.Value;
                        break;
                    case "prefix":
                        this.prefix = attribute.Value;
                        break;
                }
            }
        }
    }
}
