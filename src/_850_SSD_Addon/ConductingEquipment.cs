/*
 * Models one piece of conducting equipment in a bay, built from its XML element, and works out
 * where on its drawn box a line to a given connectivity node attaches. The constructor reads the
 * child Terminal elements before setting the symbol, so the grounded check in setSymbolType can
 * see them. TerminalPositionByCNode is the entry point: parallel symbols attach on the side facing
 * the bay's predicted middle, and other symbols go to getVerticalPosition or getHorizontalPosition
 * by bay orientation. These compare this equipment's absolute coordinates with the average
 * positions of equipment on the same or the other connectivity node, read from the parent bay or
 * its voltage level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Xml;

namespace WorkspaceAddin._850_SSD_Addon
{
    public class ConductingEquipment : SSDNode
    {
        /// <summary>
        /// Filled by the constructor; Terminals returns this same list, so changes made through it
        /// reach every terminal-based property below.
        /// </summary>
        private List<Terminal> terminals = new List<Terminal>();

        /// <summary>
        /// True only for DIS_grounded, VTR and REA; these take their orientation and attach point
        /// from which side of the bay's predicted middle they lie on.
        /// </summary>
        public bool IsParelell
        {
            get { return Symbol == SymbolType.DIS_grounded || Symbol == SymbolType.VTR || Symbol == SymbolType.REA; }
        }
        /// <summary>
        /// Appends a suffix to the symbol name: parallel symbols get _L/_R in vertical bays or
        /// _UP/_DOWN in horizontal ones, others _V or _H. Example: a VTR in a vertical bay with
        /// predicted middle X 400 and own middle X 350 yields "VTR_L".
        /// </summary>
        public string SymbolOrientation
        {
            get
            {
                if (IsParelell)
                {
                    if (parentBay.IsVertical)
                    {
                        if (parentBay.PredictedMiddleX > AbsoluteMiddleX)
                            return Symbol.ToString() + "_L";
                        else
                            return Symbol.ToString() + "_R";
                    }
                    else
                    {
                        if (parentBay.PredictedMiddleY > AbsoluteMiddleY)
                            return Symbol.ToString() + "_UP";
                        else
                            return Symbol.ToString() + "_DOWN";
                    }
                }

                else
                {
                    if (parentBay.IsVertical)
                        return Symbol.ToString() + "_V";
                    else
                        return Symbol.ToString() + "_H";
                }
            }
        }
        
        public bool isGrounded
        {
            get
            {
                return terminals.Any(item => item.CNodeName == "grounded");
            }
        }

        /// <summary>
        /// True only when exactly two terminals lead out of the bay and the first two terminals in
        /// the list both point Up or both Down; checkOutBoundTerminalV then uses a left or right
        /// edge instead of top or bottom.
        /// </summary>
        public bool NeedsTurn
        {
            get
            {
                if (terminals.Where(item => item.isOutward).ToList().Count == 2)
                {
                    if (terminals[0].TerminalDirection == Direction.Up && terminals[1].TerminalDirection == Direction.Up)
                        return true;
                    else if (terminals[0].TerminalDirection == Direction.Down && terminals[1].TerminalDirection == Direction.Down)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Null when the parent's type is not exactly Bay; the position code uses it without a null
        /// check.
        /// </summary>
        private Bay parentBay
        {
            get
            {
                if (parent.GetType() == typeof(Bay))
                {
                    return parent as Bay;
                }
                return null;
            }
        }


        public List<Terminal> InBoundTerminals
        {
            get
            {
                return Terminals.Where(item => !item.isOutward && !item.isGrounded).ToList();
            }
        }
        public List<Terminal> OutBoundTerminals
        {
            get
            {
                return Terminals.Where(item => item.isOutward).ToList();
            }
        }
        public List<Terminal> GroundedTerminals
        {
            get
            {
                return Terminals.Where(item => item.isGrounded).ToList();
            }
        }

        public List<Terminal> Terminals
        {
            get
            {
                return terminals;
            }
        }

        /// <summary>
        /// Compares the XML type string with enum names; anything unmatched becomes UNKNOWN. DIS
        /// becomes DIS_grounded when the node type is ConductingEquipment and some terminal's
        /// CNodeName is "grounded", which is why terminals must be loaded first.
        /// </summary>
        private void setSymbolType(string typname)
        {
            if (typname == SymbolType.CBR.ToString())
            {
                Symbol = SymbolType.CBR;
            }
            else if (typname == SymbolType.CTR.ToString())
            {
                Symbol = SymbolType.CTR;
            }
            else if (typname == SymbolType.DIS.ToString())
            {
                if (Type == NodeType.ConductingEquipment)
                {
                    if (terminals.Any(item => item.CNodeName == "grounded"))
                        Symbol = SymbolType.DIS_grounded;
                    else
                        Symbol = SymbolType.DIS;
                }
                else
                    Symbol = SymbolType.DIS;
            }
            else if (typname == SymbolType.IFL.ToString())
            {
                Symbol = SymbolType.IFL;
            }
            else if (typname == SymbolType.PTR.ToString())
            {
                Symbol = SymbolType.PTR;
            }
            else if (typname == SymbolType.VTR.ToString())
            {
                Symbol = SymbolType.VTR;
            }
            else if (typname == SymbolType.REA.ToString())
            {
                Symbol = SymbolType.REA;
            }
            else if (typname == SymbolType.CAP.ToString())
            {
                Symbol = SymbolType.CAP;
            }
            else Symbol = SymbolType.UNKNOWN;
        }

        /// <summary>
        /// Writes (0, 0) when no terminal of this equipment sits on the given node.
        /// </summary>
        public void TerminalPositionByCNode(string pPathname, out int pPostionX, out int pPositionY)
        {
            if (!terminals.Any(item => item.cConnectivityNode == pPathname))
            {
                pPostionX = 0;
                pPositionY = 0;
                return;
            }
            
            // Parallel symbols attach on the side facing the bay's predicted middle X: with middle
            // 500 and AbsoluteX 600 the point is the left edge (600, AbsoluteMiddleY); with
            // AbsoluteX 300 it is the right edge AbsoluteEndX.
            if (IsParelell && parentBay.IsVertical)
            {
                if (AbsoluteX > parentBay.PredictedMiddleX)
                {
                    pPostionX = AbsoluteX;
                    pPositionY = AbsoluteMiddleY;
                }
                else
                {
                    pPostionX = AbsoluteEndX;
                    pPositionY = AbsoluteMiddleY;
                }
            }
            else
                if (IsParelell && !parentBay.IsVertical)
            {
                
                // Same rule on Y: AbsoluteY greater than the predicted middle Y gives the top edge
                // AbsoluteY, otherwise the bottom edge AbsoluteEndY.
                if (AbsoluteY > parentBay.PredictedMiddleY)
                {
                    pPositionY = AbsoluteY;
                    pPostionX = AbsoluteMiddleX;
                }
                else
                {
                    pPositionY = AbsoluteEndY;
                    pPostionX= AbsoluteMiddleX;
                }
            }
            else
            {
                if (parentBay.IsVertical)
                {
                    getVerticalPosition(pPathname,out pPostionX, out pPositionY);
                }
                else
                {
                    getHorizontalPosition(pPathname,out pPostionX, out pPositionY);
                }
            }
        }

        /// <summary>
        /// Always returns the middle Y with either the left edge AbsoluteX or the right edge
        /// AbsoluteEndX.
        /// </summary>
        private void getHorizontalPosition(string pPathname, out int pPostionX, out int pPositionY)
        {
            if (parentBay.ConnectivityNodes.Any(item => item.PathName == pPathname))
            {
                // The bay's node map must hold an entry for each node listed in ConnectivityNodes,
                // or First throws to the caller.
                var otherEquipments = parentBay.DictCNodeToEquipmen.Where(item => item.Key.PathName == pPathname).First();
                if (otherEquipments.Value.Any(item => item.Name != Name))
                {
                    // Faces the other equipment on the node: their average X of 700 against own
                    // AbsoluteX 500 gives the right edge; with no other equipment the left edge is
                    // used.
                    if (otherEquipments.Value.Where(item => item.Name != Name).Average(item => item.AbsoluteX) > AbsoluteX)
                    {
                        pPostionX = AbsoluteEndX;
                        pPositionY = AbsoluteMiddleY;
                    }
                    else
                    {
                        pPostionX = AbsoluteX;
                        pPositionY = AbsoluteMiddleY;
                    }
                }
                else
                {
                    pPostionX = AbsoluteX;
                    pPositionY = AbsoluteMiddleY;
                }
            }
            else
            {
                // Node outside the bay with two outward terminals: the average middle Y of
                // equipment on this node is compared with that on the other terminal's node,
                // looked up across the voltage level, and the smaller one takes the left edge.
                if (terminals.Count(item => item.isOutward) == 2)
                {
                    var firstEqCNodeAvgY = (int)(parent.parent as VoltageLevel).GetConEq(pPathname).Average(item => item.AbsoluteMiddleY);

                    var cNodeOtherEqAvgY = (int)(parent.parent as VoltageLevel).GetConEq(Terminals.First(item => item.cConnectivityNode != pPathname).cConnectivityNode).Average(item => item.AbsoluteMiddleY);

                    if (firstEqCNodeAvgY < cNodeOtherEqAvgY)
                    {
                        pPostionX = AbsoluteX;
                        pPositionY = AbsoluteMiddleY;
                    }
                    else
                    {
                        pPostionX = AbsoluteEndX;
                        pPositionY = AbsoluteMiddleY;
                    }
                }
                else
                {
                    // One outward terminal: the side comes from the equipment on the first inner
                    // terminal's node, and this point goes opposite it, so an average X above own
                    // X gives the left edge.
                    var oherNode = Terminals.Where(item => item.isOutward == false).First().cConnectivityNode;
                    var otherEquipments = parentBay.DictCNodeToEquipmen.Where(item => item.Key.PathName == oherNode).First();
                    try
                    {
                        if (otherEquipments.Value.Where(item => item.Name != Name).Average(item => item.AbsoluteX) > AbsoluteX)
                        {
                            pPostionX = AbsoluteX;
                            pPositionY = AbsoluteMiddleY;
                        }
                        else
                        {
                            pPostionX = AbsoluteEndX;
                            pPositionY = AbsoluteMiddleY;
                        }

                    }
                    catch (Exception ex)
                    {
                        // Average over an empty sequence throws InvalidOperationException, and
                        // First throws without an inner terminal or map entry; both fall back to
                        // the right edge.
                        pPostionX = AbsoluteEndX;
                        pPositionY = AbsoluteMiddleY;
                        Debug.Print(ex.Message);
                    }

                }

            }
        }

        /// <summary>
        /// Returns the middle X with the top edge AbsoluteY or bottom edge AbsoluteEndY; nodes
        /// outside the bay go to checkOutBoundTerminalV.
        /// </summary>
        private void getVerticalPosition(string pPathname, out int pPostionX, out int pPositionY)
        {
            if (parentBay.ConnectivityNodes.Any(item => item.PathName == pPathname))
            {
                if (terminals.Any(item => item.isOutward))
                {
                    // Single needs exactly one outward terminal; with two it throws to the caller.
                    // An outward terminal pointing Up puts this point at the bottom edge,
                    // otherwise at the top.
                    if (terminals.Single(item => item.isOutward).TerminalDirection == Direction.Up)
                    {
                        pPostionX = AbsoluteMiddleX;
                        pPositionY = AbsoluteEndY;
                    }
                    else
                    {
                        pPositionY = AbsoluteY;
                        pPostionX = AbsoluteMiddleX;
                    }
                }
                else
                    checkInBounTerminals(pPathname,out pPostionX, out pPositionY);
               

            }
            else
            {
                checkOutBoundTerminalV(pPathname,out pPostionX, out pPositionY);
            }
        }

        private void checkInBounTerminals(string pPathname, out int pPostionX, out int pPositionY)
        {
            var otherEquipments = parentBay.DictCNodeToEquipmen.Where(item => item.Key.PathName == pPathname).First();
            try
            {
                if (otherEquipments.Value.Any(item => item.Name != Name))
                {
                    // Faces the other equipment on the node: others averaging Y 100 with own
                    // AbsoluteY 300 give the top edge.
                    if (AbsoluteY > otherEquipments.Value.Where(item => item.Name != Name).Average(item => item.AbsoluteY))
                    {
                        pPostionX = AbsoluteMiddleX;
                        pPositionY = AbsoluteY;
                    }
                    else
                    {
                        pPostionX = AbsoluteMiddleX;
                        pPositionY = AbsoluteEndY;
                    }
                }
                else
                {
                    // Alone on the node, the side follows this equipment's other node: if the
                    // first other equipment there has a smaller Y, this point takes the bottom
                    // edge, otherwise the top. A node with only this equipment gives the bottom
                    // edge; no other terminal gives the top.
                    if (terminals.Any(item => item.cConnectivityNode != pPathname))
                    {
                        Terminal cNodeOtherTerminal = terminals.Where(item => item.cConnectivityNode != pPathname).First();
                        var otherEquipments2 = parentBay.DictCNodeToEquipmen.Where(item => item.Key.PathName == cNodeOtherTerminal.cConnectivityNode).First();
                        if (otherEquipments2.Value.Count > 1)
                        {
                            if (otherEquipments2.Value.Where(item => item.Name != Name).First().AbsoluteY < AbsoluteY)
                            {
                                pPostionX = AbsoluteMiddleX;
                                pPositionY = AbsoluteEndY;
                            }
                            else
                            {
                                pPostionX = AbsoluteMiddleX;
                                pPositionY = AbsoluteY;
                            }
                        }
                        else
                        {
                            pPostionX = AbsoluteMiddleX;
                            pPositionY = AbsoluteEndY;
                        }
                    }
                    else
                    {
                        pPostionX = AbsoluteMiddleX;
                        pPositionY = AbsoluteY;
                    }

                }

            }
            catch (Exception ex)
            {
                // Any failure, such as a missing map entry making First throw, falls back to the
                // bottom edge.
                pPostionX = AbsoluteMiddleX;
                pPositionY = AbsoluteEndY;
                Debug.Print(ex.Message);
            }
        }

        private void checkOutBoundTerminalV(string pPathname, out int pPostionX, out int pPositionY)
        {
            // Both outward terminals pointing the same way are split left and right: the node
            // whose equipment has the smaller average middle X gets the left edge, so averages 120
            // and 480 put this node on the left.
            if (NeedsTurn)
            {
                var firstEqCNodeAvgX = (int)(parent.parent as VoltageLevel).GetConEq(pPathname).Average(item => item.AbsoluteMiddleX);

                var cNodeOtherEqAvgX = (int)(parent.parent as VoltageLevel).GetConEq(Terminals.First(item => item.cConnectivityNode != pPathname).cConnectivityNode).Average(item => item.AbsoluteMiddleX);

                if (firstEqCNodeAvgX < cNodeOtherEqAvgX)
                {
                    pPostionX = AbsoluteX;
                    pPositionY = AbsoluteMiddleY;
                }
                else
                {
                    pPostionX = AbsoluteEndX;
                    pPositionY = AbsoluteMiddleY;
                }
            }
            else
            {
                // Otherwise a Down terminal uses the bottom edge and any other direction the top;
                // Single throws when zero or several terminals share the node.
                if (terminals.Single(item => item.cConnectivityNode == pPathname).TerminalDirection == Direction.Down)
                {
                    pPositionY = AbsoluteEndY;
                    pPostionX = AbsoluteMiddleX;
                }
                else
                {
                    pPositionY = AbsoluteY;
                    pPostionX = AbsoluteMiddleX;
                }
            }
        }


        /// <summary>
        /// Only an attribute named "type" sets the symbol; without one setSymbolType is not called.
        /// </summary>
        private void setSymbol(XmlAttributeCollection pAttributeCollection)
        {
            foreach (XmlAttribute attrib in pAttributeCollection)
            {
                if (attrib.Name == "type")
                {
                    setSymbolType(attrib.Value);
                }
            }
        }

        public ConductingEquipment(Bay pParent, XmlElement pElement, int pFactor) : base(pParent, pElement, pFactor)
        {           
            // Only element children named like NodeType.Terminal become terminals; text, comments
            // and other elements are skipped.
            foreach (XmlNode childNode in pElement.ChildNodes)
            {
                if (childNode.GetType().ToString() == "System.Xml.XmlElement")
                {
                    XmlElement currentNode = childNode as XmlElement;
                    if (currentNode.Name == NodeType.Terminal.ToString())
                    {
                        terminals.Add(new Terminal(this, currentNode, pFactor));
                    }
                }
            }
            setSymbol(pElement.Attributes);
        }
    }

}
