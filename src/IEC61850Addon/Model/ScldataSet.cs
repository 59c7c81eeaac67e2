/*
 * Parses the parts of an SCL file that reports need. An LDevice holds one LNExtendedHandler per
 * LN0 and LN, a DataSetsExt holds the FCDAs of a data set, and LNodeType, DOType and DAType hold
 * the type tree. NewReport walks that tree from an FCDA's lnClass to a DO, from the DO's type to a
 * DOType's DAs, and from a DA's type to a DAType's BDAs. DataTypes.HasGetAttribute reads
 * attributes, giving an empty string for missing ones and capitalized booleans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using WorkspaceAddin.IEC61850Addon.Data;

namespace WorkspaceAddin.IEC61850Addon.Model
{
    public class LDevice
    {
        /// <summary>
        /// True when any of the LNs has at least one report.
        /// </summary>
        public bool HasReport
        {
            get
            {
                return LNs.Any(item => item.HasReport);
            }
        }
        
        public System.Collections.Generic.List<LNExtendedHandler> LNs = new System.Collections.Generic.List<LNExtendedHandler>();
        public LDevice(XmlElement element, ReportSettings reportSettings, string iedName)
        {
            // GetAttribute returns an empty string for a missing inst, which then enters each
            // report path as empty.
            try
            {
                inst = element.GetAttribute("inst");
            }
            catch (Exception)
            {
                MessageObserver.Instance.NewMessage("Error in " + iedName + " found LogicalNode without inst name");   
            }
            
            // GetElementsByTagName searches all descendants, so nested LN0 and LN elements are
            // found too, and every LN0 handler comes before every LN handler.
            foreach (System.Xml.XmlElement logNodeLN0 in element.GetElementsByTagName("LN0"))
            {
                LNs.Add(new LNExtendedHandler(logNodeLN0, reportSettings, this, iedName));
            }
            foreach (System.Xml.XmlElement logNodeLN in element.GetElementsByTagName("LN"))
            {
                LNs.Add(new LNExtendedHandler(logNodeLN, reportSettings, this, iedName));
            }
            
            
        }

        public string inst { get; private set; }

        /// <summary>
        /// Builds a new list on each read, joining the reports of each LN in LNs order; adding to
        /// or removing from it does not change the LNs.
        /// </summary>
        public List<NewReport> Reports
        {
            get
            {
                List<NewReport> allReports=new List<NewReport>();
                foreach (LNExtendedHandler ln in LNs)
                {
                    allReports.AddRange(ln.Reports);
                }
                return allReports;
            }
        }
    }

    public class DataSetsExt
    {
        public string Name { get; set; }
        public List<FCDA> listFCDAs = new List<FCDA>();
        /// <summary>
        /// If reading throws, the exception is printed and the FCDAs read so far are kept.
        /// </summary>
        public DataSetsExt(System.Xml.XmlElement element)
        {
            try
            {
                Name = element.GetAttribute("name");
                foreach (System.Xml.XmlElement item in element.GetElementsByTagName("FCDA"))
                {
                    listFCDAs.Add(new FCDA(item));
                }
            }
            catch (Exception exception)
            {
                System.Diagnostics.Debug.Print(exception.Message);
            }
        }
        
    }

    public class FCDA
    {
        public string ldInst { get; private set; }
        public string lnClass { get; private set; }
        public string lnInst { get; private set; }
        public string doName { get; private set; }

        public string fc { get; private set; }
        public string prefix { get; private set; }
        
        /// <summary>
        /// Each missing attribute reads as an empty string; an empty prefix or lnInst simply drops
        /// out of the variable names built from them.
        /// </summary>
        public FCDA(System.Xml.XmlElement element)
        {
            try
            {
                doName = element.GetAttribute("doName");
                fc = element.GetAttribute("fc");
                ldInst = element.GetAttribute("ldInst");
                
                lnInst = element.GetAttribute("lnInst");
                lnClass = element.GetAttribute("lnClass");
                try
                {
                    prefix = element.GetAttribute("prefix");
                }
                catch (Exception p)
                {
                    prefix = string.Empty; 
                }
            }
            catch (Exception m)
            {
                System.Diagnostics.Debug.Print(m.Message);
            }
        }
    }

    public static class DataTypes
    { 
      /// <summary>
      /// Returns the attribute's value, with exactly true and false turned into True and False, or
      /// an empty string when the attribute is absent; other spellings such as TRUE pass through
      /// unchanged.
      /// </summary>
      public static string HasGetAttribute(string attribut, XmlElement element)
        {
            if (element.HasAttribute(attribut))
            {
                string value = element.GetAttribute(attribut);
                if (value == "true")
                    return "True";
                if (value == "false")
                    return "False";
                return value;
            }
            return "";
        }
     }

    public class DAType
    {
        public List<BDA> BDAs = new List<BDA>();
        public Dictionary<string, string> LookUp = new Dictionary<string, string>();
        /// <summary>
        /// id is the key NewReport matches against a DA's type, and BDAs collects every BDA element
        /// below this element.
        /// </summary>
        public DAType(XmlElement element)
        {
            id = element.GetAttribute("id");
            foreach (System.Xml.XmlElement bda in element.GetElementsByTagName("BDA"))
            {
                BDAs.Add(new BDA(bda));
            }
        }
        public string id { get; set; }
    }

    public class BDA
    {
        public BDA(XmlElement element)
        { 
            // Each attribute missing from the element becomes an empty string; bType keys the data
            // type LookUp in NewReport.
            name=DataTypes.HasGetAttribute("name", element);
            type=DataTypes.HasGetAttribute("type", element);
            bType=DataTypes.HasGetAttribute("bType", element);
        }

        public string name { get; set; }

        public string type { get; set; }

        public string bType { get; set; }
    }

    public class DO
    {
        /// <summary>
        /// name is matched against an FCDA's doName, and type against a DOType id.
        /// </summary>
        public DO(XmlElement element)
        {
            name = DataTypes.HasGetAttribute("name", element);
            type = DataTypes.HasGetAttribute("type", element);
        }

        public string name { get; set; }

        public string type { get; set; }
    }

    public class DA
    {
        /// <summary>
        /// fc filters DAs by the FCDA's fc, a non-empty type marks a structure with BDAs, and bType
        /// picks the data type.
        /// </summary>
        public DA(XmlElement element)
        {
            name = DataTypes.HasGetAttribute("name", element);
            fc = DataTypes.HasGetAttribute("fc", element);
            type = DataTypes.HasGetAttribute("type", element);
            bType = DataTypes.HasGetAttribute("bType", element);
        }

        public string name { get; set; }

        public string fc { get; set; }

        public string type { get; set; }

        public string bType { get; set; }
    }

    public class LNodeType
    {
        public string id;
        public string lnClass;
        public List<DO> DOS = new List<DO>();
        /// <summary>
        /// lnClass is matched against an FCDA's lnClass; more than one LNodeType may share it.
        /// </summary>
        public LNodeType(XmlElement element)
        {
            id = element.GetAttribute("id");
            lnClass = element.GetAttribute("lnClass");
            foreach (System.Xml.XmlElement doe in element.GetElementsByTagName("DO"))
            {
                DOS.Add(new DO(doe));
            }
        }
    }

    public class DOType
    {
        public List<DA> DAS = new List<DA>();
        /// <summary>
        /// id is matched against a DO's type; DAS holds every DA element below this element.
        /// </summary>
        public DOType(XmlElement element)
        {
            id = element.GetAttribute("id");
            cdc = element.GetAttribute("cdc");
            foreach (System.Xml.XmlElement doe in element.GetElementsByTagName("DA"))
            {
                DAS.Add(new DA(doe));
            }
        }

        public string id { get; private set; }
        public string cdc { get; private set; }
    }

}
