/*
 * Wraps one LN0 or LN element: it reads the node's naming attributes, builds a NewReport for every
 * ReportControl below it, collects its DataSet elements, then links each report to the data set it
 * names. Indexed report controls expand into several reports, one per instance index; the others
 * give one report with index -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using WorkspaceAddin.IEC61850Addon.Data;

namespace WorkspaceAddin.IEC61850Addon.Model
{
    public class LNExtendedHandler
    {

        public string prefix { get; private set; }
        public string lnType { get; private set; }
        public string lnClass { get; private set; }
        public string inst { get; private set; }

        /// <summary>
        /// True once at least one report was built from this node.
        /// </summary>
        public bool HasReport
        {
             get
            {
                return Reports.Count > 0;
            }

        }

        public System.Collections.Generic.List<NewReport> Reports = new System.Collections.Generic.List<NewReport>();

        public System.Collections.Generic.List<DataSetsExt> DataSets = new System.Collections.Generic.List<DataSetsExt>();

        public LNExtendedHandler(XmlElement element, ReportSettings reportSettings, LDevice device, string iedName)
        {
            // GetAttribute returns an empty string for a missing attribute, so an absent prefix or
            // inst is empty and enters the report path as such.
            try
            {
                lnType = element.GetAttribute("lnType");
                lnClass = element.GetAttribute("lnClass");
                prefix = element.GetAttribute("prefix");
                inst = element.GetAttribute("inst");
            }
            catch
            {
                prefix = string.Empty;
            }

            // indexed="true", or no indexed attribute but an RptEnabled child, expands into
            // indexed reports; any other indexed value, or neither, gives one report.
            foreach (var report in element.GetElementsByTagName("ReportControl"))
            {                
                var ele = report as System.Xml.XmlElement;
                
                if (ele.HasAttribute("indexed"))
                {
                    if (ele.GetAttribute("indexed") == "true")
                    {
                        IndexReports(reportSettings, device, iedName, ele);
                    }
                    else
                    {
                        Reports.Add(new NewReport(ele, reportSettings, device, this, iedName, -1));
                    }
                }
                else if(ele.GetElementsByTagName(Globals.RptEnabled).Count>0)
                {
                    IndexReports(reportSettings, device, iedName, ele);
                }
                else
                {
                    Reports.Add(new NewReport(ele, reportSettings, device, this, iedName, -1));
                }

            }

            // Data sets are read after the reports, so the linking happens in the loop below and
            // not in the NewReport constructor.
            foreach (var item in element.GetElementsByTagName("DataSet"))
            {
                DataSets.Add(new DataSetsExt(item as System.Xml.XmlElement));
            }

            foreach (var rep in Reports)
            {
                try
                {
                    // Takes the first data set whose name equals the report's datSet. With no
                    // match, First throws, the empty catch swallows it and datSet keeps its value.
                    rep.datSet = DataSets.Where(item => item.Name == rep.DataSetName).First();   
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Makes one report for each index from 1 to RptEnabled max, for example max="3" gives
        /// indexes 1, 2 and 3. Without RptEnabled or its max, max is 1; a non-numeric max throws,
        /// is only printed, and adds no reports.
        /// </summary>
        private void IndexReports(ReportSettings reportSettings, LDevice device, string iedName, System.Xml.XmlElement ele)
        {
            int max = 1;
            try
            {
                var rptEnabled = ele.GetElementsByTagName("RptEnabled")[0] as System.Xml.XmlElement;
                if (rptEnabled != null && rptEnabled.HasAttribute("max"))
                    max = System.Convert.ToInt32(rptEnabled.GetAttribute("max"));
                for (int i = 1; i <= max; i++)
                {
                    // Each index gives the report its own name suffix and selects the ClientLN at
                    // the same position.
                    Reports.Add(new NewReport(ele, reportSettings, device, this, iedName, i));
                }
            }
            catch(Exception exception)
            {
                System.Diagnostics.Debug.Print(exception.Message);
            }
        }
    }
}
