/*
 * Models SSD elements for drawing. SSDNode is built from an XmlElement, optionally under a parent,
 * and reads its kind from the element name, its grid position from sxy:x/sxy:y, and its name and
 * description. Absolute position and FullName are derived by walking up the parent chain, so a
 * parent must exist before its children are constructed, and factor scales grid units to drawing
 * units. Symbol sizes come from the add-in settings keyed per SymbolType. ConductiongCouple gives
 * the straight-line distance between two pieces of conducting equipment.
 */
using System;
using System.ComponentModel;
using System.Xml;

namespace WorkspaceAddin._850_SSD_Addon
{
    public class ConductiongCouple
    {
        public ConductingEquipment CeStart;
        public ConductingEquipment CeEnd;

        public ConductiongCouple(ConductingEquipment pCeStart, ConductingEquipment pCeEnd)
        {
            CeStart = pCeStart;
            CeEnd = pCeEnd;
        }

        /// <summary>
        /// Euclidean distance between the two absolute positions, truncated to int; e.g. (0,0) and
        /// (30,40) give 50.
        /// </summary>
        public int Distance
        {
            get{
                int xdistance = Math.Abs(CeStart.AbsoluteX - CeEnd.AbsoluteX);
                int ydistance = Math.Abs(CeStart.AbsoluteY - CeEnd.AbsoluteY);
                return (int) Math.Sqrt(xdistance*xdistance + ydistance*ydistance);
            }
        }
    }

    public class IECSTRINGS
    {
        public static string GROUNDED = "grounded";
    }

    public class SSDNode
    {
        private IEC_850_SSD_Addon_Settings settings = new IEC_850_SSD_Addon_Settings();
        /// <summary>
        /// Grid-to-drawing scale; both constructors overwrite this default with pFactor.
        /// </summary>
        private int factor = 20;
        /// <summary>
        /// Follows parent links up to the node that has no parent.
        /// </summary>
        public SSDNode rootNode
        {
            get
            {
                if (parent == null)
                {
                    return this;
                }
                else
                {
                    return this.parent.rootNode;
                } }
        }
        internal SSDNode parent;
        public NodeType Type;
        /// <summary>
        /// Joins names from the root down with "_"; e.g. S1 &gt; V1 &gt; B1 gives "S1_V1_B1".
        /// </summary>
        public string FullName
        {
            get
            {
                if (parent == null)
                {
                    return this.Name;
                }
                else
                {
                    return this.parent.FullName + "_" + this.Name;
                }
            }
        }
        public SymbolType Symbol = SymbolType.UNKNOWN;
        public string Desc = string.Empty;
        public string Name = string.Empty;
        public int YScaling
        {
            get {
                try{
                    // Size in grid units read from the settings entry named by
                    // Symbol.ToYAccesor(); any lookup or parse failure gives 1.
                    return int.Parse(new IEC_850_SSD_Addon_Settings()[Symbol.ToYAccesor()].ToString());
                }
                catch(Exception)
                {
                    return 1;
                }
            }
        }
        public int XScaling
        {
            get {
                try{
                    return int.Parse(new IEC_850_SSD_Addon_Settings()[Symbol.ToXAccesor()].ToString());
                }
                catch(Exception ex)
                {
                    System.Diagnostics.Debug.Print(ex.Message);
                    return 1;
                }
            }
        }
        /// <summary>
        /// Integer arithmetic: XScaling*factor is multiplied first and then halved, so XScaling 3
        /// with factor 20 gives AbsoluteX + 30.
        /// </summary>
        public int AbsoluteMiddleX
        {
            get
            {
                return this.AbsoluteX + XScaling*factor/2;
            }
        }
        public int AbsoluteMiddleY
        {
            get
            {
                return this.AbsoluteY + YScaling * factor/2;
            }
        }
        /// <summary>
        /// End edges lie one symbol size, the scaling times factor, past AbsoluteX and AbsoluteY.
        /// </summary>
        public int AbsoluteEndX
        {
            get
            {
                return AbsoluteX + XScaling * factor;
            }
        }
        public int AbsoluteEndY
        {
            get
            {
                return AbsoluteY + YScaling * factor;
            }
        }
        private string voltageLevelName { get; set; }
        public int RelativeX { get; set; }
        public int RelativeY { get; set; }
        /// <summary>
        /// Sums RelativeX times factor for this node and every ancestor, each with its own factor;
        /// e.g. root RelativeX 1 and child RelativeX 2, both with factor 20, give the child 40 + 20
        /// = 60.
        /// </summary>
        public int AbsoluteX
        {
            get
            {
                if (parent == null)
                {
                    return RelativeX* factor;
                }
                else
                {
                    return RelativeX * factor + this.parent.AbsoluteX;
                }
            }
        }
        public int AbsoluteY
        {
            get
            {
                if (parent == null)
                {
                    return RelativeY * factor;
                }
                else
                {
                    return RelativeY * factor + this.parent.AbsoluteY;
                }
            }
        }

        /// <summary>
        /// Root constructor: parent stays null, so FullName is just Name and the coordinates get no
        /// parent offset.
        /// </summary>
        public SSDNode(XmlElement pElement, int pFactor)
        {
            this.factor = pFactor;
            this.setNode(pElement.Name);
            this.setCoordinates(pElement.Attributes);
            this.setNameandDesc(pElement.Attributes);
            return;
        }
        /// <summary>
        /// pParent becomes the parent, so this node's absolute position and FullName build on it.
        /// </summary>
        public SSDNode(SSDNode pParent, XmlElement pElement, int pFactor)
        {
            this.factor = pFactor;
            this.parent = pParent;
            this.setNode(pElement.Name);
            this.setCoordinates(pElement.Attributes);
            this.setNameandDesc(pElement.Attributes);
            return;
        }

        /// <summary>
        /// int.Parse throws on a non-integer value, and an absent attribute leaves the coordinate
        /// at 0.
        /// </summary>
        private void setCoordinates(XmlAttributeCollection pAttributeCollection)
        {
            bool x = false;
            bool y = false;
            foreach (XmlAttribute attribute in pAttributeCollection)
            {
                if (attribute.Name == "sxy:x")
                {
                    this.RelativeX = int.Parse(attribute.Value);
                    x = true;
                }

                if (attribute.Name == "sxy:y")
                {
                    this.RelativeY = int.Parse(attribute.Value);
                    y = true;
                }
            }
            if (!y)
            {
                this.RelativeY = 0;
            }
            if (!x)
            {
                this.RelativeX = 0;
            }
        }
        /// <summary>
        /// Attribute names are compared exactly, and any that are absent leave the empty-string
        /// defaults.
        /// </summary>
        private void setNameandDesc(XmlAttributeCollection pAttributeCollection)
        {
            foreach (XmlAttribute attribute in pAttributeCollection)
            {
                if (attribute.Name == "name")
                {
                    this.Name = attribute.Value;
                }
                if (attribute.Name == "desc")
                {
                    this.Desc = attribute.Value;
                }
            }
        }
        private void setVoltageLevels(XmlAttributeCollection pAttributeCollection)
        {
            foreach (XmlAttribute attribute in pAttributeCollection)
            {
                if (attribute.Name == "voltageLevelName")
                {
                    this.voltageLevelName = attribute.Value;
                }
            }
        }

        /// <summary>
        /// The element name is compared with each NodeType's ToDescription() text in turn, and no
        /// match gives NodeType.Unknown.
        /// </summary>
        private void setNode(string pElementName)
        {
            if (pElementName == NodeType.Bay.ToDescription())
            {
                this.Type = NodeType.Bay;
            }
            else if (pElementName == NodeType.ConductingEquipment.ToDescription())
            {
                this.Type = NodeType.ConductingEquipment;
            }
            else if (pElementName == NodeType.ConnectivityNode.ToDescription())
            {
                this.Type = NodeType.ConnectivityNode;
            }
            else if (pElementName == NodeType.LNode.ToDescription())
            {
                this.Type = NodeType.LNode;
            }
            else if (pElementName == NodeType.PowerTransformer.ToDescription())
            {
                this.Type = NodeType.PowerTransformer;
            }
            else if (pElementName == NodeType.SubEquipment.ToDescription())
            {
                this.Type = NodeType.SubEquipment;
            }
            else if (pElementName == NodeType.Substation.ToDescription())
            {
                this.Type = NodeType.Substation;
            }
            else if (pElementName == NodeType.Terminal.ToDescription())
            {
                this.Type = NodeType.Terminal;
            }
            else if (pElementName == NodeType.TransformerWinding.ToDescription())
            {
                this.Type = NodeType.TransformerWinding;
            }
            else if (pElementName == NodeType.Voltage.ToDescription())
            {
                this.Type = NodeType.Voltage;
            }
            else if (pElementName == NodeType.VoltageLevel.ToDescription())
            {
                this.Type = NodeType.VoltageLevel;
            }
            else
            {
                this.Type = NodeType.Unknown;
            }
        }
    }

    /// <summary>
    /// Description texts are symbol names with a leading dot, and isSymbolInLibrary compares them
    /// with the project's symbol list; UNKNOWN is the default for SSDNode.Symbol.
    /// </summary>
    public enum SymbolType
    {
        [Description(".CBR")]
        CBR = 1,
        [Description(".CTR")]
        CTR = 2,
        [Description(".DESC")]
        DESC = 3,
        [Description(".DIS")]
        DIS = 4,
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


        [Description(".CAP")]
        CAP = 13,
    };
}
