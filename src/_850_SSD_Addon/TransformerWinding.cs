/*
 * Models one transformer winding and works out where it docks on its transformer's box. The
 * constructor collects the winding's terminals. NeighbourX and NeighbourY average the positions of
 * equipment anywhere in the substation that shares those terminals' connectivity nodes. NeighbourY
 * decides whether the winding faces up or down. That choice picks the top or bottom edge in
 * DockingY and, in DockingX, whether two windings share a side. Nothing is cached, so each docking
 * query rescans every bay, several times over for a three-way transformer.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;

#endregion

namespace WorkspaceAddin._850_SSD_Addon
{
    public class TransformerWinding:SSDNode
    {
        public Int32 DockingX
        {
            get
            {
                // A side is split only on a three-way transformer with exactly two windings facing
                // the same way. In every other case the winding docks at the middle.
                PowerTransformer powerTrafo = parent as PowerTransformer;
                if (powerTrafo.ThreeWay == true)
                {
                    if (powerTrafo.TransformerWinding.Count(item => item.WindingDirectionVertical == this.WindingDirectionVertical) == 2)
                    {
                        try
                        {
                            // The winding whose partner lies further right docks a quarter-width
                            // left of middle, and the other docks a quarter-width right. For
                            // example, AbsoluteX 100 and middle 200 give 150 and 250. Equal
                            // NeighbourX values put both windings on the right.
                            if (powerTrafo.TransformerWinding.First(item => item.WindingDirectionVertical == this.WindingDirectionVertical && item != this).NeighbourX > this.NeighbourX)
                            { 
                                return parent.AbsoluteMiddleX - (parent.AbsoluteMiddleX - parent.AbsoluteX) / 2;
                            }

                           return parent.AbsoluteMiddleX + (parent.AbsoluteMiddleX - parent.AbsoluteX) / 2;
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the partner search or the neighbour averages
                            // lands here, and the winding falls back to the middle.
                            Debug.Print(ex.Message);
                            // TWO TW in one Direction but not exiting TW.NeighbourX > NeighbourX
                            return parent.AbsoluteMiddleX;
                        }
                    }
                    else
                    {
                        // ONLY ONE TW in one Direction
                        return parent.AbsoluteMiddleX;
                    }
                }
                else
                {
                    return parent.AbsoluteMiddleX;
                }
            }
        }
        public Int32 DockingY
        {
            get
            {
                // Up docks on the top edge, AbsoluteY; any other direction docks on AbsoluteEndY.
                if (WindingDirectionVertical == Direction.Up)
                {
                    return parent.AbsoluteY;
                }

                return parent.AbsoluteEndY;
            }
        }
        /// <summary>
        /// Durchschnitt
        /// </summary>
        public Int32 NeighbourX
        {
            get
            {
                // Averages on three levels. For each terminal, each bay holding its connectivity
                // node by PathName contributes the mean AbsoluteMiddleX of its equipment on that
                // node, or its PredictedMiddleX when there is none. These bay values are averaged
                // per terminal, and the terminal values are averaged overall. For example, bay A
                // with 100 and 110 (mean 105) and an empty bay B predicting 200 give 152. The
                // Int32 casts truncate, and with no matches the result is 0.
                List<Int32> allMiddles = new List<int>();
                foreach (Terminal T in this.Terminals)
                {
                    // Filter Bay for Equipment with Terminal's cConnectivtyNode in it.
                    List<Bay> lBays = (rootNode as Substation).Bays.Where(item => item.ConnectivityNodes.Any(nitem => nitem.PathName == T.cConnectivityNode)).ToList();
                    List<Int32> bayMiddles = new List<int>();
                    foreach (Bay B in lBays)
                    {
                        // All Equipment with Terminal's cConnectivyNode in them.
                        List<ConductingEquipment> conEq = B.ConductingEqupments.Where(item => item.Terminals.Any(nitem => nitem.cConnectivityNode == T.cConnectivityNode)).ToList();
                        if (conEq.Count > 0)
                        {
                            bayMiddles.Add((Int32)conEq.Average(item => item.AbsoluteMiddleX));
                        }
                        else
                        {
                            bayMiddles.Add(B.PredictedMiddleX);
                        }
                    }
                    if(bayMiddles.Count > 0)
                    allMiddles.Add((Int32)bayMiddles.Average(item => item));
                }
                if (allMiddles.Count > 0)
                {
                    return (Int32)allMiddles.Average();
                }
                
               return 0;
            }
        }
        /// <summary>
        /// Durchschnitt
        /// </summary>
        public Int32 NeighbourY
        {
            get
            {
                // Uses the same averaging as NeighbourX, on the Y axis. Its result drives
                // WindingDirectionVertical and the transformer's PWTDirection.
                List<Int32> allMiddles = new List<int>();

                foreach (Terminal T in this.Terminals)
                {
                    // Filter Bay for Equipment with Terminal's cConnectivtyNode in it.
                    List<Bay> lBays = (rootNode as Substation).Bays.Where(item => item.ConnectivityNodes.Any(nitem => nitem.PathName == T.cConnectivityNode)).ToList();
                    List<Int32> bayMiddles = new List<int>();
                    foreach (Bay B in lBays)
                    {
                        // All Equipment with Terminal's cConnectivyNode in them.
                        List<ConductingEquipment> conEq = B.ConductingEqupments.Where(item => item.Terminals.Any(nitem => nitem.cConnectivityNode == T.cConnectivityNode)).ToList();
                        if (conEq.Count > 0)
                        {
                            bayMiddles.Add((Int32)conEq.Average(item => item.AbsoluteMiddleY));
                        }
                        else
                        {
                            bayMiddles.Add(B.PredictedMiddleY);
                        }
                    }
                    if(bayMiddles.Count > 0)
                    allMiddles.Add((Int32)bayMiddles.Average(item => item));
                }
                if (allMiddles.Count > 0)
                {
                    return (Int32)allMiddles.Average();
                }
                return 0;
            }
        }

        private List<Terminal> terminals = new List<Terminal>();

        public TransformerWinding(PowerTransformer pParent, XmlElement pElement, int pFactor)
            : base(pParent, pElement, pFactor)
        {
            foreach(XmlNode xn in pElement.ChildNodes)
            {
                if(xn.GetType().ToString() == "System.Xml.XmlElement")
                {
                    XmlElement xe = xn as XmlElement;

                    if(xe.Name == NodeType.Terminal.ToString())
                    {
                        // Terminals returns the backing list, so this call fills the private
                        // field.
                        Terminals.Add(new Terminal(this,xe,pFactor));
                    }
                }
            }
        }

        public Direction WindingDirectionVertical
        {
            get
            {
                // A winding with no matched neighbours gets NeighbourY 0, which reads as Up
                // whenever AbsoluteMiddleY is positive. A tie gives Down.
                if (NeighbourY < AbsoluteMiddleY)
                {
                    return Direction.Up;
                }

                return Direction.Down;
            }
        }

        public List<Terminal> Terminals
        {
            get { return terminals; }
        }
    }
}
