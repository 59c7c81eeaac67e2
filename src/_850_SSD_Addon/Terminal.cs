/*
 * Represents one terminal of a piece of equipment, holding the bay, node and naming attributes
 * read from its XML element. isOutward tells whether the terminal leads to a bay other than its
 * equipment's bay, and TerminalDirection turns that into a direction by comparing the other bay's
 * predicted middle with the terminal's own middle.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.Windows;

namespace WorkspaceAddin._850_SSD_Addon
{
    public class Terminal : SSDNode
    {
        private string bayname = string.Empty;
        private string cNodeName = string.Empty;
        private string cName = string.Empty;
        private string substationName = string.Empty;
        private string voltageLevelName = string.Empty;
        private string connectivityNode = string.Empty;
        public string BayName
        {
            get { return bayname; }
        }
        public string CNodeName
        {
            get { return cNodeName; }
        }
        public string CName
        {
            get { return cName; }
        }
        public string SubstationName
        {
            get { return substationName; }
        }
        public string VoltageLevelName
        {
            get { return voltageLevelName; }
        }
        public string cConnectivityNode
        {
            get { return connectivityNode; }
        }

        public bool isGrounded
        {
            get { return cNodeName == IECSTRINGS.GROUNDED; }
        }

        public Direction TerminalDirection
        {
            get
            {
                try
                {
                    // Terminals that are not outward give Inner.
                    if (!isOutward)
                        return Direction.Inner;
                    if (isGrounded)
                        return Direction.Grounded;
                    // For conducting equipment the other bay is looked up by bayName in the
                    // voltage level two levels up; any other parent type returns PWT.
                    if (parent.GetType() == typeof(ConductingEquipment))
                    { 
                        Bay parentBay = parent.parent as Bay;
                        Bay exBay = (parent.parent.parent as VoltageLevel).BayByName(bayname);
                        // In a vertical bay, another-bay middle Y of 100 against own middle Y of
                        // 250 gives Up, otherwise Down; horizontal bays compare X the same way for
                        // Left and Right.
                        if (parentBay.IsVertical)
                        {
                            if (exBay.PredictedMiddleY < AbsoluteMiddleY)
                                return Direction.Up;
                            else
                                return Direction.Down;
                        }
                        else
                        {
                            if (exBay.PredictedMiddleX < AbsoluteMiddleX)
                                return Direction.Left;
                            else
                                return Direction.Right;
                        }
                    }
                    else
                        return Direction.PWT;
                }
                catch(Exception ex)
                {
                    // Any failure in the lookup, such as a missing parent or bay, returns Right.
                    Debug.Print(ex.Message);
                    return Direction.Right;
                }
            }
        }
        public bool isOutward
        {
            get
            {
                try
                {
                    // Outward means not grounded and bayName differs from the name of the
                    // equipment's parent; any exception, such as a missing parent, gives false.
                    if (isGrounded)
                        return false;
                    else
                        return (BayName != parent.parent.Name);
                }
                catch(Exception)
                {
                    return false;
                }
            }
        }

        public Terminal(SSDNode pParent, XmlElement pElement, int pFactor) : base(pParent, pElement, pFactor)
        {
            setCNodeandBayName(pElement.Attributes);
        }

        private void setCNodeandBayName(XmlAttributeCollection pAttributeCollection)
        {
            // Unknown attributes are ignored, and absent ones leave their field empty.
            foreach (XmlAttribute attrib in pAttributeCollection)
            {
                switch (attrib.Name)
                {
                    case "bayName":
                        bayname = attrib.Value;
                        break;
                    case "cNodeName":
                        cNodeName = attrib.Value;
                        break;
                    case "name":
                        cName = attrib.Value;
                        break;
                    case "substationName":
                        substationName = attrib.Value;
                        break;
                    case "voltageLevelName":
                        voltageLevelName = attrib.Value;
                        break;
                    case "connectivityNode":
                        connectivityNode = attrib.Value;
                        break;
                }
            }
        }

        public Point GetRendevousPointInterBay(Terminal pTerminal)
        {
            if (isGrounded || isOutward || pTerminal.isGrounded || pTerminal.isOutward)
                return new Point(0, 0);
            return new Point(0, 0);
        }
    }
}
