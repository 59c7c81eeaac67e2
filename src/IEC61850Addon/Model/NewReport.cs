/*
 * Models one report control block of an IED for the configuration. It is built either from an SCL
 * ReportControl element, which registers it in FlatscdData, or from saved config lines, which
 * register it in FlatConfig; getWriterLines writes the saved layout back. GetReportName and
 * getWriterLines tag reportPath once with [BR] or [RP] according to the buffered flag.
 * GetVariables turns the linked data set into RepVariables by following each FCDA through the
 * shared LNodeTypes, DOTypes and DaTypes tables down to DAs and BDAs, naming each variable from
 * the server name, the report path and the data attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using WorkspaceAddin.IEC61850Addon.Data;
using zenOn;

namespace WorkspaceAddin.IEC61850Addon.Model
{
    public class NewReport : ModelBase, WriteAble
    {
        #region Properties
        public string reportPath { get; set; }


        public Connection Connection;
        public DataSetsExt datSet;
        public Host Parent;

        private int DataSetCount;

        /// <summary>
        /// Data set name shown after the report path in GetReportName; empty means no suffix.
        /// </summary>
        public string dateSetMatched = string.Empty;
        /// <summary>
        /// Number of property lines in the saved layout; the config constructors replace it with
        /// lines[0] and getWriterLines writes it back.
        /// </summary>
        private int CNReportItems = 12;


        public string DataSetName { get; set; }



        [DefaultValue("0")]
        public string SerializeVersion { get; set; }

        [DefaultValue("false")]
        public string UsePreDefRepSet { get; set; }

        [DefaultValue("false")]
        public string Dchg { get; set; }
        [DefaultValue("false")]
        public string Qchg { get; set; }
        [DefaultValue("false")]
        public string Dupd { get; set; }
        [DefaultValue("false")]
        public string Period { get; set; }

        [DefaultValue("true")]
        public string Gi { get; set; }
        [DefaultValue("7000")]
        public string intgPd { get; set; }
        [DefaultValue("500")]
        public string bufTime { get; set; }
        [DefaultValue("121")]
        public string OptionalFields { get; set; }


        [DefaultValue("")]
        public string UnknownProperty1 { get; set; }
        [DefaultValue("")]
        public string UnknownProperty2 { get; set; }
        [DefaultValue("")]
        public string UnknownProperty3 { get; set; }
        [DefaultValue("")]
        public string UnknownProperty4 { get; set; }

        /// <summary>
        /// Decoded form of OptionalFields; the integer in OptionalFields is refreshed from it
        /// before writing.
        /// </summary>
        public OptionalField opField;
        public bool buffered;
        public string reportId = string.Empty;
        /// <summary>
        /// Holds at most one ClientLN when built from SCL: the one at the report's index.
        /// </summary>
        public List<ClientLNx> clients = new List<ClientLNx>();
        public string ReportName = string.Empty;

        #endregion

        public override ModelBase GetParent()
        {
            return Parent;
        }
        public override string VisibleName()
        {
            return GetReportName();
        }



        public override void Delete()
        {
            Data.Data.Instance.FlatConfig.Remove(GUID);
            Parent.GetReports().Remove(this);
        }

        /// <summary>
        /// A shallow copy with the same GUID, for a report of the SCL file that goes into the
        /// configuration.
        /// </summary>
        public NewReport Copy()
        {
            return (NewReport)MemberwiseClone();
        }


        /// <summary>
        /// Appends [BR] when buffered or [RP] otherwise to reportPath itself, once, then adds _ and
        /// dateSetMatched if set: "IED1LD0/LLN0/rcb01", unbuffered, with "ds1" gives
        /// "IED1LD0/LLN0/rcb01[RP]_ds1".
        /// </summary>
        public string GetReportName()
        {
            try
            {
                if (!reportPath.Contains("[BR]") && !reportPath.Contains("[RP]"))
                {
                    if (buffered)
                    {
                        reportPath = reportPath+"[BR]";
                    }
                    else
                    {
                        reportPath = reportPath+"[RP]";
                    }
                }

                if (dateSetMatched != String.Empty)
                {
                    return reportPath + "_" + dateSetMatched;
                }
                else
                {
                    return reportPath;
                }
            }
            catch (Exception m)
            {
                // A null reportPath makes Contains throw, and the catch returns it unchanged.
                System.Diagnostics.Debug.Print(m.Message);
                return reportPath;
            }
        }


        // constructor for saved config
        public NewReport(Host parent, List<string> lines)
        {
            setDefaultValues(this);
            this.Parent = parent;
            // lines[0] must parse as the property count N, and the next N lines are handed to
            // setProperties.
            CNReportItems = int.Parse(lines[0]);

            List<string> props = lines.GetRange(1, CNReportItems);
            setProperties(props, CNReportItems);
            dateSetMatched = Data.Data.Instance.LookUpIfHasDataSet(this);

            // OptionalFields must hold an integer here, or int.Parse throws before the report is
            // registered.
            opField = new OptionalField(int.Parse(OptionalFields));
            Data.Data.Instance.FlatConfig.Add(GUID,this);

            isDeleteAble = true;
            isEditable = true;
        }
        // constructor for saved config
        public NewReport(Host parent, List<string> lines, out int countOfDynDataSet)
        {
            setDefaultValues(this);
            this.Parent = parent;
            CNReportItems = int.Parse(lines[0]);

            List<string> props = lines.GetRange(1, CNReportItems);
            setProperties(props, CNReportItems);
            dateSetMatched = Data.Data.Instance.LookUpIfHasDataSet(this);

            opField = new OptionalField(int.Parse(OptionalFields));
            Data.Data.Instance.FlatConfig.Add(GUID, this);

            isDeleteAble = true;
            isEditable = true;

            // Counts every line that contains the DatasetStart marker anywhere in it, telling the
            // caller how many data set blocks the lines hold.
            countOfDynDataSet = lines.Count(item => item.Contains(Globals.DatasetStart));
        }

        // Constructor for reports out of SCL file
        public NewReport( System.Xml.XmlElement element, ReportSettings repSettings, LDevice deviceInfo, LNExtendedHandler lnHandler, string iedName, int index = -1)
        {
            ReportName = element.GetAttribute("name");
            isDeleteAble = true;
            isEditable = true;

            // Index -1 keeps the name; 0 to 9 get a leading zero, and 10 and up are appended as
            // is, so rcb with 3 gives rcb03 and with 12 gives rcb12.
            if(index>-1 && index <10)
            {
                ReportName = ReportName + "0" + index.ToString();
            }
            if(index >= 10)
            {
                ReportName = ReportName + index.ToString();
            }

            // Defaults are set before the XML reads below, so each value found in the element
            // overrides them.
            setDefaultValues(this);
            // Path is IED name plus ldInst, then "/", prefix, lnClass and inst, then "/" and the
            // report name.
            reportPath = iedName + deviceInfo.inst + "/" + lnHandler.prefix + lnHandler.lnClass + lnHandler.inst + "/" + ReportName;

            try
            {
                // If decoding OptFields throws, the catch reports it and decodes the integer in
                // OptionalFields instead.
                opField = new OptionalField(element.GetElementsByTagName("OptFields")[0] as System.Xml.XmlElement);
            }
            catch (Exception m)
            {
                MessageObserver.Instance.NewMessage("Error in Report " + ReportName + "in IED " + iedName + " Report doesn't have OptionalFields, using default");
                opField = new OptionalField(int.Parse(OptionalFields));
            }
            // Writes the decoded value back so that OptionalFields and opField agree.
            OptionalFields = opField.getOptionalField().ToString();

            try
            {
                // When TrgOps is missing, either setTriggerOptions or the catch reports it, and
                // the trigger defaults stay.
                setTriggerOptions(element.GetElementsByTagName("TrgOps")[0] as System.Xml.XmlElement, iedName);
            }
            catch (Exception m)
            {
                MessageObserver.Instance.NewMessage("Error in Report " + ReportName + "in IED " + iedName + " Report doesn't have TriggerOptions, using default");
            }
            
            
            try{

                // A missing attribute has no attribute node, so reading its value throws and the
                // default stays.
                try
                {
                    bufTime = element.GetAttributeNode("bufTime").Value;
                }
                catch (Exception m)
                {
                    MessageObserver.Instance.NewMessage("Error in Report " + ReportName + "in IED " + iedName+ " Report doesn't have Buffertime, using default");
                }

                try
                {
                    intgPd = element.GetAttributeNode("intgPd").Value;
                }
                catch
                {
                    MessageObserver.Instance.NewMessage("Error in Report " + ReportName + "in IED " + iedName + " Report doesn't have Integrity Period, using default");
                }

                try
                {
                    // GetAttribute gives an empty string when datSet is absent, which leaves the
                    // report without a data set name or name suffix.
                    DataSetName = element.GetAttribute("datSet");
                    dateSetMatched = element.GetAttribute("datSet");
                }
                catch (Exception m)
                {
                    MessageObserver.Instance.NewMessage("Error in Report " + ReportName + "in IED " + iedName + " Report doesn't include a Dataset");
                }

            }
            catch (Exception m)
            {
                MessageObserver.Instance.NewMessage("Error in Report " + ReportName + "in IED " + iedName + " Report is missing properties");
            }

            try
            {
                // HasGetAttribute yields True, False or an empty string; Convert.ToBoolean rejects
                // the empty string, so a report without buffered counts as unbuffered.
                buffered = Convert.ToBoolean(DataTypes.HasGetAttribute("buffered", element));
            }
            catch (Exception m)
            {
                buffered = false;
            }

            // Takes the ClientLN at position index-1; a report that is not indexed (index -1)
            // takes the first one.
            if (element.GetElementsByTagName("ClientLN").Count > 0)
            {
                try
                {
                    var nodeFromClientLNs = element.GetElementsByTagName("ClientLN")[Math.Max(index, 1) - 1] as System.Xml.XmlElement;
                    if (nodeFromClientLNs != null)
                    {
                        clients.Add(new ClientLNx(nodeFromClientLNs));
                    }
                }
                catch(Exception exception)
                {
                    System.Diagnostics.Debug.Print(exception.Message);
                }
            }
            // Registered by GUID in FlatscdData, where FindDataSet of other reports looks for data
            // sets.
            Data.Data.Instance.FlatscdData.Add(GUID, this);
        }

        public override List<RepVariable> GetVariables()
        {
            // The prefix is the part of reportPath before the first slash, the IED name plus
            // ldInst such as IED1LD0. Without a data set the list is empty. Distinct compares
            // RepVariable references, since that class does not override Equals, so it removes
            // only repeated instances.
            string preset = reportPath.Split('/')[0];
            var variales = new List<RepVariable>();
            FindDataSet();
            if (datSet == null) return new List<RepVariable>();
            getVariablesofFCDA(preset, variales);
            return variales.Distinct().ToList();
        }

        private void getVariablesofFCDA(string preset, List<RepVariable> variales)
        {
            foreach (var fcda in datSet.listFCDAs)
            {
                // Every LNodeType with the FCDA's lnClass contributes, since prefix and lnInst do
                // not narrow the match. Within each, only the first DO named doName and the first
                // DOType with that DO's type id are used.
                foreach (var lnType in Data.Data.Instance.LNodeTypes.Where(item => item.lnClass == fcda.lnClass))
                {
                    var dos = lnType.DOS.Where(item => item.name == fcda.doName).ToList();
                    if (dos.Count == 0) continue;
                    var doe = dos.First();
                    var doTypes = Data.Data.Instance.DOTypes.Where(item => item.id == doe.type).ToList();
                    if (doTypes.Count == 0) continue;
                    foreach (DA da in doTypes.First().DAS)
                    {
                        getVariablesOfDa(preset, variales, fcda, da);
                    }
                }
            }
        }

        private void getVariablesOfDa(string preset, List<RepVariable> variales, FCDA fcda, DA da)
        {
            // The DA named t is skipped, and only DAs whose fc equals the FCDA's fc become
            // variables.
            if (da.name == "t") return;
            if (da.fc == fcda.fc)
            {
                var variable = new RepVariable();
                // A DA with a type is a structure: it gives one variable per BDA of the first
                // matching DAType, or a single variable when no DAType has that id.
                if (!string.IsNullOrEmpty(da.type))
                {
                    var daList = Data.Data.Instance.DaTypes.Where(item=>item.id==da.type).ToList();
                    if(daList.Count==0)
                    {
                        // The Parent chain supplies the driver identification, server name and net
                        // address.
                        CreateOneVAr(Parent.Parent.Parent.identification, Parent.Parent.ServerName, Parent.Parent.NetAdress, variales, preset,fcda, da, variable);
                        return;
                    }
                    foreach (var bda in daList[0].BDAs)
                    {
                        variable=CreateBDAVariables(preset, variales, fcda, da, bda);
                    }
                }
                else
                {
                    CreateOneVAr(Parent.Parent.Parent.identification, Parent.Parent.ServerName, Parent.Parent.NetAdress, variales, preset, fcda, da, variable);
                }
            }
        }

        private RepVariable CreateBDAVariables(string preset, List<RepVariable> variales, FCDA fcda, DA da, BDA bda)
        {
            var variable = new RepVariable();
            // Only one level is expanded, so a BDA's own type is not looked up; its bType maps
            // through LookUp to a data type, or to UDINT when unmapped.
            if (Data.Data.Instance.LookUp.ContainsKey(bda.bType))
            {
                string dataType;
                Data.Data.Instance.LookUp.TryGetValue(bda.bType, out dataType);
                variable.DataType = dataType;
            }
            else
            {
                variable.DataType = "UDINT";
            }
            variable.NetAddress = Parent.Parent.NetAdress;
            variable.FunctionalConstraint = fcda.fc;
            variable.DaName = da.name;
            variable.Driver = Parent.Parent.Parent.identification;
            // Server Srv, prefix IED1LD0, lnClass MMXU, lnInst 1, doName TotW, DA mag, BDA f and
            // fc MX give Srv!IED1LD0/MMXU1/TotW/mag.f[MX].
            variable.VariableName = Parent.Parent.ServerName + "!" + preset + "/" + fcda.prefix + fcda.lnClass + fcda.lnInst + "/" + fcda.doName + "/" + da.name + "." + bda.name + "[" + fcda.fc + "]";
            variales.Add(variable);
            return variable;
        }

        private void FindDataSet()
        {
            // Only when datSet is unset, as for a report built from config lines, it borrows the
            // data set of the first FlatscdData report with the same reportPath; with none, datSet
            // stays null.
            if (datSet == null)
            {
                var reports = Data.Data.Instance.FlatscdData.Where(item => item.Value is NewReport).Select(item => item.Value).Cast<NewReport>().ToList();
                if (reports.Any(item => item.reportPath == reportPath))
                {
                    datSet = reports.First(item => item.reportPath == reportPath).datSet;
                }
            }
        }

        private void CreateOneVAr(string driver, string ServerName, string NetAddress, List<RepVariable> variales, string ext, FCDA fcda, DA da, RepVariable variable)
        {
            // An unmapped bType falls back to UDINT, as for BDAs.
            if (Data.Data.Instance.LookUp.ContainsKey(da.bType))
            {
                string dataType;
                Data.Data.Instance.LookUp.TryGetValue(da.bType, out dataType);
                variable.DataType = dataType;
            }
            else
            {
                variable.DataType = "UDINT";
            }
            variable.DaName = da.name;
            variable.NetAddress = NetAddress;
            variable.Driver = driver;
            variable.FunctionalConstraint = fcda.fc;
            // Same as the BDA name but without the BDA part, for example
            // Srv!IED1LD0/MMXU1/TotW/mag[MX].
            variable.VariableName = ServerName + "!" + ext + "/" + fcda.prefix + fcda.lnClass + fcda.lnInst + "/" + fcda.doName + "/" + da.name + "[" + fcda.fc + "]";
            variales.Add(variable);
        }

        private void setTriggerOptions(System.Xml.XmlElement trgoptionsElement, string iedName)
        {
            if(trgoptionsElement==null)
            {
                MessageObserver.Instance.NewMessage("Warning Report " + ReportName + "in IED " + iedName + " Report doesn't have TriggerOptions, using default");
                return;
            }
            System.Reflection.PropertyInfo[] properties = this.GetType().GetProperties();
            
            foreach (System.Xml.XmlAttribute attribute in trgoptionsElement.Attributes)
            {
                try 
	            {
                    // Compares each TrgOps attribute name case-sensitively with lowercased
                    // property names, so dchg sets Dchg, qchg Qchg, dupd Dupd, period Period and
                    // gi Gi, storing the raw value such as true. An attribute with no match makes
                    // First throw; it is printed and skipped.
                    properties.Where(item => item.Name.ToLower() == attribute.Name).First().SetValue(this, attribute.Value, null);
	            }
	            catch (Exception exception)
	            {
                    System.Diagnostics.Debug.Print(exception.Message);
	            }

                
            }


        }

        public string GetDataSetCount()
        {
            return Parent.GetDataSets().Count().ToString();
        }

        public List<string> getWriterLines()
        {
            // Tags reportPath with [BR] or [RP] as GetReportName does, so the written path carries
            // the tag.
            if (!reportPath.Contains("[BR]") && !reportPath.Contains("[RP]"))
            {
                if (buffered)
                {
                    reportPath = reportPath + "[BR]";
                }
                else
                {
                    reportPath = reportPath + "[RP]";
                }
            }

            // Refreshes the integer from opField so that edits to the optional fields are saved.
            OptionalFields = opField.getOptionalField().ToString();
            List<string> writer = new List<string>();
            writer.Add(Globals.ReportStart);
            writer.Add(CNReportItems.ToString());
            // The layout is ReportStart, the count N, then N property lines, matching what the
            // config constructors read after the marker.
            writer.AddRange(getProperties(CNReportItems));
            // Only the last report of its Host adds the Host's data set count, so that count
            // follows the final report block.
            if (Parent.GetReports().Last() == this)
            {
                writer.Add(Parent.GetDataSets().Count.ToString());
            }
            return writer;
        }
    }
}
