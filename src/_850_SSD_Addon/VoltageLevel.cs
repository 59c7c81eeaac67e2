/*
 * Models a voltage level built from XML. Direct children become bays, voltage entries, and
 * transformers placed on the level itself. Queries walk its bays on demand to find equipment on a
 * connectivity node, look a bay up by name, and list transformers from the level and all its bays.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

#endregion

namespace WorkspaceAddin._850_SSD_Addon
{
    public class VoltageLevel : SSDNode
    {
        public List<ConductingEquipment> GetConEq(string pCN)
        {
            List<ConductingEquipment> retVal = new List<ConductingEquipment>();
            // Only equipment inside this level's bays is searched, in bay order. Each equipment
            // appears at most once, since it is tested only once.
            foreach (Bay b in Bays)
            {
                foreach (ConductingEquipment c in b.ConductingEqupments)
                {
                    if (c.Terminals.Any(item => item.cConnectivityNode == pCN))
                    {
                        retVal.Add(c);
                    }
                }
            }
            return retVal;
        }

        public Bay  BayByName(string pBayName)
        {
            try
            {
                // Single throws both when no bay matches and when several bays share the name, and
                // either case returns null.
                return bays.Single(item => item.Name == pBayName);
            }
            catch
            {
                return null;
            }
        }

        private List<Bay> bays = new List<Bay>();
        public List<Bay> Bays
        {
            get { return bays; }
        }

        public List<PowerTransformer> Transformers
        {
            get
            {
                // The level's own transformers come first, then each bay's, all in a new list.
                List<PowerTransformer> list = new List<PowerTransformer>();
                list.AddRange(transformers);
                foreach (Bay b in bays)
                {
                    list.AddRange(b.Transformers);
                }
                return list;
            }
        }

        private List<Voltage> voltages = new List<Voltage>();
        public List<Voltage> Voltages
        {
            get { return voltages; }
        }

        private List<PowerTransformer> transformers = new List<PowerTransformer>();


        public VoltageLevel(Substation pParent, XmlElement pElement, int pFactor)
            : base(pParent, pElement, pFactor)
        {

            foreach (XmlNode xn in pElement.ChildNodes)
            {
                // The type-name check drops text, comment and whitespace nodes before name
                // matching.
                if (xn.GetType().ToString() == "System.Xml.XmlElement")
                {
                    XmlElement xe = xn as XmlElement;
                    if(pElement.Name == NodeType.Bay.ToString())
                    {
                        bays.Add(new Bay(this, xe, pFactor));
                    }

                    else if(xe.Name == NodeType.Voltage.ToString())
                    {
                        voltages.Add(new Voltage(this, xe, pFactor));
                    }

                    else if(xe.Name == NodeType.PowerTransformer.ToString())
                    {
                        transformers.Add(new PowerTransformer(this, xe, pFactor));
                    }

                    else if(xe.Name == NodeType.Bay.ToString())
                    {
                        bays.Add(new Bay(this, xe, pFactor));
                    }

                }
            }
        }

    }
}
