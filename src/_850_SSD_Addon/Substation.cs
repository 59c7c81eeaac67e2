/*
 * Root of the parsed SSD tree, built from the Substation element. The constructor walks the direct
 * child elements, turning PowerTransformer children into transformers and VoltageLevel children
 * into voltage levels, and ignores everything else; the properties then flatten the tree for
 * callers.
 */
using System.Xml;
using System.Collections.Generic;

namespace WorkspaceAddin._850_SSD_Addon
{ 
    public class Substation : SSDNode
    {

        List<VoltageLevel> voltageLevels = new List<VoltageLevel>();
        List<PowerTransformer> powerTransformers = new List<PowerTransformer>();
        public List<VoltageLevel> VoltageLevels
        {
            get
            {
                return voltageLevels;
            }
        }

        public List<PowerTransformer> PowerTransformers
        {
            get
            {
                // Builds a new list on each call: substation-level transformers first, then each
                // voltage level's transformers in document order, so adding to the result leaves
                // the tree unchanged.
                List<PowerTransformer> list = new List<PowerTransformer>();
                list.AddRange(powerTransformers);
                foreach(VoltageLevel voltLevel in voltageLevels)
                {
                    list.AddRange(voltLevel.Transformers);
                }
                return list;
            }
        }

        public List<Bay> Bays
        {
            get
            {
                // Likewise a fresh list of every bay, grouped by voltage level in document order.
                List<Bay> lList = new List<Bay>();
                foreach( VoltageLevel currentVolt in voltageLevels)
                {
                    lList.AddRange(currentVolt.Bays);
                }
                return lList;
            }
        }

        public Substation(XmlElement pRootElement, int pFactor) : base(pRootElement, pFactor)
        {
            foreach (XmlNode childNode in pRootElement.ChildNodes)
            {

                // Only element nodes are considered; text and comments are skipped.
                if (childNode.GetType().ToString() == "System.Xml.XmlElement")
                {
                    XmlElement currentNode = childNode as XmlElement;
                    if (currentNode.Name == NodeType.PowerTransformer.ToString())
                    {
                        this.powerTransformers.Add(new PowerTransformer(this,currentNode,pFactor));
                    }
                    else if (currentNode.Name == NodeType.VoltageLevel.ToString())
                    {
                        this.voltageLevels.Add(new VoltageLevel(this, currentNode, pFactor));
                    }
                   
                }
            }
        }
    }
}
