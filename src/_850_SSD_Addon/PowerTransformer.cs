/*
 * Models a power transformer. The constructor reads its symbol type from the type attribute and
 * builds one winding per direct TransformerWinding child. Its terminals are gathered from those
 * windings on every call, and the winding count decides whether it is three-way. Layout code asks
 * it for the docking point of a given connectivity node and, when it has three windings, which way
 * it opens; both answers come from the windings' neighbour positions.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;

#endregion

namespace WorkspaceAddin._850_SSD_Addon
{
    public class PowerTransformer:SSDNode
    {
        public void TerminalPositonByCNode(String pCNode, out Int32 pPositionX, out Int32 pPositionY)
        {
            // Uses the first terminal, across all windings in winding order, whose
            // cConnectivityNode equals pCNode, and returns that winding's docking point.
            if (Terminals.Any(item => item.cConnectivityNode == pCNode))
            {
                TransformerWinding tW = Terminals.Where(item => item.cConnectivityNode == pCNode).First().parent as TransformerWinding;

                pPositionX = tW.DockingX;
                pPositionY = tW.DockingY;
            }
            else
            {
                // Not included in the Winding of the PWT
                pPositionX = 0;
                pPositionY = 0;
            }
        }

        public bool ThreeWay
        {
            get
            {
                // True only for exactly three windings; two or four give false.
                if (tWindings.Count == 3)
                {
                  return true;
                }
                return false;
            }
        }
        public Direction PWTDirection
        {
            get
            {
                if (ThreeWay)
                {
                    // Returns Down when at least two windings' NeighbourY exceed the transformer's
                    // AbsoluteMiddleY; one or none gives Up. For example, a middle of 200 with
                    // neighbours 100, 300 and 350 gives two, so Down. Any count other than three
                    // windings gives Direction.PWT.
                    List<int> neighbourYs = new List<int>();
                    foreach (TransformerWinding tW in tWindings)
                    {
                        neighbourYs.Add(tW.NeighbourY);
                    }
                    if ( neighbourYs.Count(item => item > AbsoluteMiddleY)> 1)
                    {
                        return Direction.Down;
                    }
                    else return Direction.Up;
                }

               return Direction.PWT;
            }
        }

        private void setSymbol(XmlAttributeCollection pAttributeCollection)
        {
            // Without a type attribute, Symbol is not assigned here.
            foreach (XmlAttribute xa in pAttributeCollection)
            {
                if (xa.Name == ("type"))
                {
                    setSymbolType(xa.Value);
                }     
            }
        }
        private void setSymbolType(String typname)
        {
            // Matches the value against enum names exactly, including case; any other value
            // becomes UNKNOWN.
            if (typname == SymbolType.CBR.ToString())
            {
                Symbol = SymbolType.CBR;
            }

            else if (typname == SymbolType.CTR.ToString())
            {
                Symbol = SymbolType.CTR;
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
            else
            {
                Symbol = SymbolType.UNKNOWN;
            }
        }

        private List<TransformerWinding> tWindings = new List<TransformerWinding>();

        public List<TransformerWinding> TransformerWinding
        {
            get { return tWindings; }
        }
        public List<Terminal> Terminals
        {
            get
            {
                // Built anew on each call from the windings, in order.
                List<Terminal> list = new List<Terminal>();
                foreach (TransformerWinding tw in tWindings)
                {
                    list.AddRange(tw.Terminals);    
                }
                return list;
            }
        } 
        public PowerTransformer(SSDNode pParent, XmlElement pElement, int pFactor)
            : base(pParent, pElement, pFactor)
        {
            setSymbol(pElement.Attributes);
            
            foreach (XmlNode xn in pElement.ChildNodes)
            {
                // Only direct TransformerWinding elements are read; other children and non-element
                // nodes are skipped.
                if (xn.GetType().ToString() == "System.Xml.XmlElement")
                {
                    XmlElement xe = xn as XmlElement;
                    
                    if (xe.Name == NodeType.TransformerWinding.ToString())
                    {
                        tWindings.Add(new TransformerWinding(this, xe, pFactor));
                    }
                }
            }
        }
    }
}
