/*
 * Models one bay read from an XML element. The constructor turns direct child elements into
 * transformers, conducting equipment and connectivity nodes, giving each this bay as parent and
 * the same factor. Every other member rebuilds its answer from those three lists on each call, so
 * nothing is cached. Layout code asks the bay for its median middle, its orientation, whether it
 * only stands for a single node, and maps from nodes to inbound terminals and equipment.
 * DictCNodeToEquipmen builds on InboundDict, which builds on InBoundTerminals.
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
    public class Bay:SSDNode
    {
        /// <summary>
        /// These bar coordinates are public fields, and nothing in this class sets or reads them.
        /// </summary>
        public Int32 barY;
        public Int32 barStartX;
        public Int32 barEndX;

        public Int32 PredictedMiddleX
        {
            get
            {
                // Returns the upper median of the non-parallel equipment's AbsoluteMiddleX. With
                // middles 10, 20, 30 and 40, Count/2 is 2, so 30 is returned. With no such
                // equipment, indexing the empty list throws and the catch falls back to the bay's
                // own middle.
                try
                {
                    List<ConductingEquipment> sorted = conductingEquipments.Where(item => item.IsParelell == false).OrderBy(nitem => nitem.AbsoluteMiddleX).ToList();

                    return sorted[sorted.Count / 2].AbsoluteMiddleX;
                }

                catch (Exception)
                {
                    return this.AbsoluteMiddleX;
                }

            }
        }

        public Int32 PredictedMiddleY
        {
            get
            {
                // Uses the same median rule as PredictedMiddleX, on the Y axis.
                try
                {
                    List<ConductingEquipment> sorted = conductingEquipments.Where(item => item.IsParelell == false).OrderBy(nitem => nitem.AbsoluteMiddleY).ToList();

                    return sorted[sorted.Count / 2].AbsoluteMiddleY;
                }

                catch(Exception)
                {
                    return this.AbsoluteMiddleY;
                }

            }
        }
        public bool IsVertical
        {
            get
            {
                // Compares the spread from the bay's own AbsoluteX/AbsoluteY to the largest
                // equipment AbsoluteX/AbsoluteY, and a tie counts as vertical. A bay at (100, 50)
                // with maxima (120, 300) gives 20 against 250, so it is vertical. Max needs at
                // least one equipment, or it throws.
                if(IsBar == false )
                {
                    Int32 myMinX = AbsoluteX;
                    Int32 myMinY = AbsoluteY;
                    Int32 myMaxX = ConductingEqupments.Max(item => item.AbsoluteX);
                    Int32 myMaxY = ConductingEqupments.Max(item => item.AbsoluteY);
                    Int32 diffX = myMaxX - myMinX;
                    return (myMaxY - myMinY) >= diffX;
                }
                return false;
            }
        }

        /// <summary>
        /// Bars are not computated. They only represent their ConnectivityNode
        /// </summary>
        public bool IsBar
        {
           get
           {
               // The first case is exactly one node not named grounded and no non-parallel
               // equipment. The second case is that the only node is the grounded one. Bars always
               // report IsVertical as false.
               if (ConnectivityNodes.Count(item => item.Name != "grounded") == 1) // Echte Terminals
               {
                   if (ConductingEqupments.Count(item1 => item1.IsParelell == false) == 0) // impedanz
                   {
                       return true;
                   }
               }

              if(connectivityNodes.Count == 1)
              {
                  if (connectivityNodes.Count(item => item.Name == "grounded") == 1)
                  {
                      return true;
                  }
              }

               return false;
             
           }
        }

        public Dictionary<ConnectivityNode, List<Terminal>> InboundDict
        {
            get
            {
                // The dictionary is rebuilt on every access, and its keys are the bay's own node
                // objects. Terminals are matched by CNodeName against the node's Name.
                Dictionary<ConnectivityNode, List<Terminal>> dict = new Dictionary<ConnectivityNode,List<Terminal>>();
               
                foreach (ConnectivityNode cn in ConnectivityNodes.Where(item => item.Name != IECSTRINGS.GROUNDED))
                {
                    List<Terminal> cTerminals = InBoundTerminals.Where(item => item.CNodeName == cn.Name).ToList();
                    dict.Add(cn, cTerminals);
                }

                return dict; 
            }
        }

        public Dictionary<ConnectivityNode, List<ConductingEquipment>> DictCNodeToEquipmen
        {
            get
            {
                Dictionary<ConnectivityNode, List<ConductingEquipment>> retDict = new Dictionary<ConnectivityNode, List<ConductingEquipment>>();
                // InboundDict is rebuilt for the key loop and again for each lookup. The lookups
                // still succeed because every rebuild uses the same node objects as keys. Each
                // equipment is listed once per node, even when several of its terminals reach that
                // node.
                foreach(ConnectivityNode cn in InboundDict.Keys)
                {
                    List<ConductingEquipment> list = new List<ConductingEquipment>();
                    foreach (Terminal t in InboundDict[cn])
                    {
                        if (list.Contains(t.parent as ConductingEquipment) == false)
                        {
                            list.Add(t.parent as ConductingEquipment);
                        }
                    }
                    retDict.Add(cn, list);
                }
                return retDict;
            }   
        }
        private List<PowerTransformer> transformers = new List<PowerTransformer>();
        private List<ConductingEquipment> conductingEquipments = new List<ConductingEquipment>();
        private List<ConnectivityNode> connectivityNodes = new List<ConnectivityNode>();

        public List<Terminal> OutBoundTerminals
        {
            get
            {
                // A new list is built on each call, here and in InBoundTerminals, so adding to it
                // changes no equipment.
                List<Terminal> retVal = new List<Terminal>();
                foreach (ConductingEquipment item in conductingEquipments)
                {
                    retVal.AddRange(item.OutBoundTerminals);   
                }
            return retVal;
            }
        }

        public List<Terminal> InBoundTerminals
        {
            get
            {
                List<Terminal> retVal = new List<Terminal>();
                foreach (ConductingEquipment item in conductingEquipments)
                {
                    retVal.AddRange(item.InBoundTerminals);
                }
            return retVal;
            }
        }

        public List<PowerTransformer> Transformers
        {
            // Returns the backing list itself, so changes made by callers are seen by every
            // derived member.
            get { return transformers; }
        }

        public List<ConductingEquipment> ConductingEqupments
        {
            get { return conductingEquipments; }
        }

        public List<ConnectivityNode> ConnectivityNodes
        {
            get { return connectivityNodes; }
        }
        



        public Bay(VoltageLevel pParent, XmlElement pElement, int pFactor):
            base(pParent,pElement, pFactor)
        {
            // Only direct children are scanned. The type-name check drops text, comment and
            // whitespace nodes, and elements matching no NodeType handled here are ignored.
            foreach(XmlNode xn in  pElement.ChildNodes)
            {
                if(xn.GetType().ToString() == "System.Xml.XmlElement")
                {
                    XmlElement xe = xn as XmlElement;

                    if(xe.Name == NodeType.PowerTransformer.ToString())
                    {
                        transformers.Add(new PowerTransformer(this, xe, pFactor));
                    }

                    else if(xe.Name == NodeType.ConductingEquipment.ToString())
                    {
                        conductingEquipments.Add(new ConductingEquipment(this,xe,pFactor));
                    }
                    else if(xe.Name == NodeType.ConnectivityNode.ToString())
                    {
                        connectivityNodes.Add(new ConnectivityNode(this,xe,pFactor));
                    }
                }
            }
        }
    }
}
