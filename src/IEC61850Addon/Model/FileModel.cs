/*
 * Holds the configuration tree of drivers, connections and hosts, built either from a line-based
 * client config file or from an SCL XmlDocument and written back as lines. Each Driver owns
 * Connections and each Connection owns Hosts, which own reports and dynamic datasets. Parsing
 * walks header-delimited blocks with GetConfigLines, and writing emits the same headers, counts
 * and property lines in the same order, so a written file can be read back. Nodes register
 * themselves by GUID in the shared Data.Data.Instance registry: FlatConfig for client files and
 * FlatscdData for SCL imports. The capability flags set by each constructor decide the context
 * menu entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml;
using WorkspaceAddin.IEC61850Addon.Data;
using WorkspaceAddin.IEC61850Addon.ViewControl;
using System.IO;
using System.Diagnostics;

namespace WorkspaceAddin.IEC61850Addon.Model
{
    /// <summary>
    /// Root of one config tree; its connections become the server blocks of the client file. The
    /// connectedAPs list is filled only by the SCL constructor, where it supplies addresses and
    /// qualifiers to each Connection by IED name.
    /// </summary>
    public class Driver : ModelBase, WriteAble, Context
    {
        private List<ConnectedAP> connectedAPs = new List<ConnectedAP>();
        private List<Connection> connections = new List<Connection>();
        /// <summary>
        /// Set only by the file constructor from the first line; getWriterLines writes
        /// connections.Count in that slot rather than this field.
        /// </summary>
        public int serverCount;
        public string identification;

        public override ModelBase NewSub()
        {
            // Connection(Driver) does not add itself to the driver's list, so it is added here
            // before being passed to AddDefaultHost.
            Connection newCon = new Connection(this);
            connections.Add(newCon);
            Data.Data.Instance.AddDefaultHost(newCon);
            
            return newCon;
        }

        public override List<ContextItems> GetContextItems()
        {
            // Create_all_Connections comes first, ahead of the common entries from ModelBase.
            List<ContextItems> items = new List<ContextItems>(){ContextItems.Create_all_Connections};
            items.AddRange(base.GetContextItems());
            return items;
        }

        /// <summary>
        /// Get all variables needed by this driver. 
        /// </summary>
        /// <returns>List of variables, gui must handle further arrangement</returns>
           public override List<RepVariable> GetVariables()
           {
               // Concatenates each connection's variables in list order, so the result follows
               // connection, then host, then report order.
               List<RepVariable> vars = new List<RepVariable>();
               foreach (var connection in connections)
               {
                   vars.AddRange(connection.GetVariables());
               }
               return vars;
           }

        /// <summary>
        /// create a driver from its client config file
        /// </summary>
        /// <param name="path">path to the client config file of the driver</param>
        /// <param name="ident">ident is the name of the driver, it will be shown on the transport block</param>
        public Driver(string path, string ident)
        {
            // this is new driver
            if (!File.Exists(path))
            {
                // No file yet: the driver starts empty and registered, with only creation and
                // connection allowed; editing and deleting stay off because those flags keep their
                // false default.
                identification = ident;
                Data.Data.Instance.FlatConfig.Add(GUID, this);
                isCreateAble = true;
                isConnectAble = true;
                return;
            }
            // The whole file is read into memory; lines[0] is the server count and each server
            // block starts with a Globals.ServerStart header, matching the layout getWriterLines
            // produces.
            var lines = File.ReadAllLines(path).ToList();

            this.identification = ident;
            int searchedLine = 0;
            try
            {
                // The first line holds the server count; a zero count returns early, with the flags
                // for adding connections, and the finally block still registers the driver.
                serverCount = int.Parse(lines[0]);
                if(serverCount == 0)
                {
                    isCreateAble = true;
                    isConnectAble = true;
                    return;
                }
                // These matches are only counted: each iteration calls GetConfigLines from the
                // index the previous call returned, so the n-th pass takes the lines after the
                // n-th header up to the next one.
                var serverLines = lines.Where(item => item.StartsWith(Globals.ServerStart));
                foreach (var serverLine in serverLines)
                {

                    List<string> currentConnection;
                    searchedLine = GetConfigLines(lines, searchedLine, out currentConnection, FindServer);
                    // The block passed on excludes the header line, so its first line is the
                    // connection's property count.
                    this.connections.Add(new Connection(currentConnection, this));
                }
                // Drivers loaded from a file can gain connections but are neither editable nor
                // deletable.
                isEditable = false;
                isCreateAble = true;
                isDeleteAble = false;
                isConnectAble = true;
            }
            catch (Exception)
            {
                // A parse error keeps any connections read so far and leaves every flag false,
                // while the finally block still registers the driver.
                return;
            }
            finally
            {
                Data.Data.Instance.FlatConfig.Add(GUID, this);
            }
        }

        private static bool FindServer(string obj)
        {
            // Header predicate for GetConfigLines; any line starting with Globals.ServerStart
            // opens a new server block.
            return obj.StartsWith(Globals.ServerStart);
        }

        /// <summary>
        /// Empty contructor, needed when adding new driver 
        /// </summary>
        public Driver()
        {
            Data.Data.Instance.FlatConfig.Add(GUID, this);
            isDeleteAble = true;
            isCreateAble = true;
            isEditable = true;
            isConnectAble = true;
        }

        /// <summary>
        /// Constructor for imports from scl
        /// Connections are created from the IED sections
        /// </summary>
        /// <param name="xDoc">scl file loaded as an XmlDocument</param>
        public Driver(XmlDocument xDoc)
        {
            // ConnectedAP entries are collected first because each Connection built below looks up
            // its own entry by IED name through Parent.ConnectedAPs.
            var xmlConnectedAPs = xDoc.GetElementsByTagName(Globals.ConnectedAP);
            foreach (XmlElement xmlConnectedAP in xmlConnectedAPs)
            {
                connectedAPs.Add(new ConnectedAP(xmlConnectedAP));
            }

            var xmlDevice = xDoc.GetElementsByTagName(Globals.IED);
            foreach (XmlElement iedNode in xmlDevice)
            {
                connections.Add(new Connection(iedNode, this));
            }

            // SCL drivers go to FlatscdData, not FlatConfig, and set no flags, so their context
            // menu holds only the entries that do not depend on flags.
            Data.Data.Instance.FlatscdData.Add(GUID, this);
        }

        public List<ConnectedAP> ConnectedAPs 
        {
            get
            {
                return connectedAPs;
            }
        }

        public List<Connection> Connections()
        {
            // The live list is returned, not a copy: the Connection copy constructor adds to it
            // and Connection.Delete removes from it.
            return connections;
        }

        /// <summary>
        /// writes all config lines
        /// </summary>
        /// <returns></returns>
        public List<string> getWriterLines()
        {
            // Layout: the connection count, each connection's block in order, then one empty line.
            List<string> output = new List<string>();
            output.Add(connections.Count.ToString());
            foreach (var connection in connections)
            {
                output.AddRange(connection.getWriterLines());
            }
            output.Add("");
            return output;
        }

         public int GetFreeNetAddress()
        {
            // Returns the lowest address from 1 to 99 that no connection uses as its NetAdress,
            // compared as text. With "1" and "2" taken it returns 3; with all 99 taken it falls
            // back to 100.
            int netAdress = 1;
            while (netAdress < 100)
            {
                if (!connections.Any(item => item.NetAdress == netAdress.ToString()))
                {
                    return netAdress;
                }
                netAdress++;
            }
            return 100;
        }


        public override void Delete()
        {
            // Only drivers made by the empty constructor set isDeleteAble, so file-loaded and SCL
            // drivers ignore Delete.
            if(!isDeleteAble)
            {
                return;
            }
            Data.Data.Instance.FlatConfig.Remove(GUID);
            Data.Data.Instance.ConfigData.Remove(this);
            // GUIDs are taken first because Connection.Delete removes the connection from this
            // list, and enumerating the list itself would fail once it changes.
            var conGuids = connections.Select(item => item.GUID).ToList() ;
            foreach (var Guid in conGuids)
            {
                connections.First(item => item.GUID == Guid).Delete();
            }
            Data.Data.Instance.DeleltionList.Add(this); 
        }

        public override string VisibleName()
        {
            return identification;
        }
    }

    /// <summary>
    /// One server block. Its properties are the block's settings, read and written by position
    /// through ModelBase; hosts come from client files, while lDevices and their reports come from
    /// SCL.
    /// </summary>
    public class Connection : ModelBase, WriteAble
    {
        private List<Host> hosts = new List<Host>();
        private List<LDevice> lDevices = new List<LDevice>();
        public Driver Parent;
        public int NumberOfHosts;
        public ReportSettings ReportSettings;

        /// <summary>
        /// The order of the properties below is the file order. setProperties and getProperties
        /// pair the n-th line with the n-th property returned by reflection, so inserting, removing
        /// or moving one shifts every later value.
        /// </summary>
        [DefaultValue("1")]
        public string NetAdress { get; set; }
        [DefaultValue("Default server")]
        public string ServerName { get; set; }
        [DefaultValue("192.168.0.55")]
        public string PrimIpAdress { get; set; }
        [DefaultValue("102")]
        public string PrimIpPort { get; set; }
        [DefaultValue("1000")]
        public string PollingRate { get; set; }
        [DefaultValue("12")]
        public string CallingAeQualifier { get; set; }
        [DefaultValue("12")]
        public string CalledAeQualifier { get; set; }
        [DefaultValue("1")]
        public string CallingApTitel0 { get; set; }
        [DefaultValue("1")]
        public string CalledApTitel0 { get; set; }
        [DefaultValue("1")]
        public string CallingApTitel1 { get; set; }
        [DefaultValue("1")]
        public string CalledApTitel1 { get; set; }
        [DefaultValue("1")]
        public string CallingApTitel2 { get; set; }
        [DefaultValue("999")]
        public string CalledApTitel2 { get; set; }
        [DefaultValue("999")]
        public string CallingApTitel3 { get; set; }
        [DefaultValue("1")]
        public string CalledApTitel3 { get; set; }
        [DefaultValue("-1")]
        public string CallingApTitel4 { get; set; }
        [DefaultValue("1")]
        public string CalledApTitel4 { get; set; }
        [DefaultValue("-12851")]
        public string CallingApTitel5 { get; set; }
        [DefaultValue("-1")]
        public string CalledApTitel5 { get; set; }
        [DefaultValue("-12851")]
        public string CallingApTitel6 { get; set; }
        [DefaultValue("-12851")]
        public string CalledApTitel6 { get; set; }
        [DefaultValue("-12851")]
        public string CallingApTitel7 { get; set; }
        [DefaultValue("-12851")]
        public string CalledApTitel7 { get; set; }
        [DefaultValue("-12851")]
        public string CallingApTitel8 { get; set; }
        [DefaultValue("-12851")]
        public string CalledApTitel8 { get; set; }
        [DefaultValue("-12851")]
        public string CallingApTitel9 { get; set; }
        [DefaultValue("-12851")]
        public string CalledApTitel9 { get; set; }
        [DefaultValue("10")]
        public string MaximumUsedRcb { get; set; }
        [DefaultValue("*")]
        public string StarTag { get; set; }
        [DefaultValue("0")]
        public string UsePreConfigTrOptions { get; set; }
        [DefaultValue("0")]
        public string UseRcbIdOrName { get; set; }
        [DefaultValue("0")]
        public string UseAuthentication { get; set; }
        [DefaultValue("")]
        public string AuthenticationName { get; set; }
        [DefaultValue("")]
        public string RedIpAdress { get; set; }
        [DefaultValue("0")]
        public string RedIpPort { get; set; }
        [DefaultValue("1")]
        public string TrDataChange { get; set; }
        [DefaultValue("1")]
        public string TrQualityChange { get; set; }
        [DefaultValue("1")]
        public string TrDataUpdate { get; set; }
        [DefaultValue("1")]
        public string TrIntegrity { get; set; }
        [DefaultValue("1")]
        public string TrGenInterrogation { get; set; }
        [DefaultValue("0")]
        public string GetNameListOnDo { get; set; }
        [DefaultValue("7000")]
        public string IntegrityPeriod { get; set; }
        [DefaultValue("500")]
        public string BufferTime { get; set; }
        [DefaultValue("73")]
        public string OptionalFields { get; set; }
        [DefaultValue("7")]
        public string ActivatRcbCycle { get; set; }
        [DefaultValue("1")]
        public string WatchDog { get; set; }
        [DefaultValue("300")]
        public string DataConsistancy { get; set; }
        [DefaultValue("")]
        public string UnknownProperty1 { get; set; }
        [DefaultValue("")]
        public string UnknownProperty2 { get; set; }
        [DefaultValue("")]
        public string UnknownProperty3 { get; set; }
        [DefaultValue("")]
        public string UnknownProperty4 { get; set; }
        [DefaultValue("")]
        public string UnknownProperty5 { get; set; }

        /// <summary>
        /// Number of leading properties read and written as the settings block. The file
        /// constructor replaces it with the block's own count; properties beyond it keep their
        /// defaults and are not written.
        /// </summary>
        public int CntSrvItems = 48;
 
        public List<string> dummyPropList = new List<string>();  

        public override ModelBase GetParent()
        {
            return Parent;
        }

        public override ModelBase NewSub()
        {
            // Host(Connection) registers itself and adds itself to this connection's host list, so
            // the new host only needs returning.
            return new Host(this);
        }

        public override void Delete()
        {
            Data.Data.Instance.FlatConfig.Remove(GUID);
            // The connection leaves the parent's live list first; hosts are then deleted from a
            // GUID snapshot, since Host.Delete removes each host from this list.
            Parent.Connections().Remove(this);
            var hostGuids = hosts.Select(item => item.GUID).ToList();
            foreach (var Guid in hostGuids)
            {
                hosts.First(item => item.GUID == Guid).Delete();
            }
        }
        
        /// <summary>
        /// Get all variables needed by this server
        /// </summary>
        /// <returns></returns>
        public override List<RepVariable> GetVariables()
        {
           
            List<RepVariable> vars = new List<RepVariable>();
            foreach (var host in hosts)
            {
                vars.AddRange(host.GetVariables());
            }
            return vars;
        }

        /// <summary>
        /// used when adding a new blanc connection
        /// </summary>
        /// <param name="parent">the connection is connected to this driver</param>
        internal Connection(Driver parent)
        {
            // Defaults come first so that Parent and NetAdress, set afterwards, are not
            // overwritten. The address is picked while this connection is in no list, and NewSub
            // then adds it to the driver.
            setDefaultValues(this);
            this.Parent = parent;
            isCreateAble = true;
            isDeleteAble = true;
            isEditable = true;
            isConnectAble = true;
            NetAdress = parent.GetFreeNetAddress().ToString();
            Data.Data.Instance.FlatConfig.Add(GUID, this);
        }


        /// <summary>
        /// used when copying a connection
        /// </summary>
        /// <param name="parent">driver this connection is linked to</param>
        /// <param name="copyConnection">the connection that should be copied</param>
        public Connection(Driver parent, Connection copyConnection)
        {
            // Only properties are copied, not hosts or devices. NetAdress is then replaced by a
            // free address so the copy does not share the source's; unlike Connection(Driver),
            // this constructor adds itself to the parent's list.
            setDefaultValues(this);
            this.Parent = parent;
            CopyPropertyMap(copyConnection);
            NetAdress = parent.GetFreeNetAddress().ToString();
            parent.Connections().Add(this);
            isCreateAble = true;
            isDeleteAble = true;
            isEditable = true;
            isConnectAble = true;
            Data.Data.Instance.FlatConfig.Add(GUID, this);
        }

        private void CopyPropertyMap(Connection copyConnection)
        {
            // Uses the full property count, not CntSrvItems, so properties past the settings block
            // are copied too.
            int count = this.GetType().GetProperties().Count();
            setProperties(copyConnection.getProperties(count), count);
        }

        /// <summary>
        /// is created from scl files
        /// MappedPropertys will be set whith values from SCL
        /// </summary>
        /// <param name="ConnectionNode">ied section of scl files</param>
        /// <param name="parent">driver this connection is linked to</param>
        public Connection(XmlElement ConnectionNode, Driver parent)
        {
            setDefaultValues(this);
            this.Parent = parent;
            // The IED name is the key used below to find this IED's ConnectedAP.
            ServerName = ConnectionNode.GetAttribute("name");
            MessageObserver.Instance.NewMessage("Found connection "+ ServerName);
            try
            {
                // Only the first ReportSettings element is used; if the lookup or construction
                // throws, default settings are used instead.
                ReportSettings = new ReportSettings(ConnectionNode.GetElementsByTagName("ReportSettings")[0] as XmlElement);

            }
            catch(Exception)
            {
                ReportSettings = new ReportSettings();
                MessageObserver.Instance.NewMessage("Error in "+ServerName+ "no ReportSettings found, using default " );
            }
         
            try
            {
                // First throws when no ConnectedAP has this IED name; the catch then keeps the
                // default primary address and sets CalledAeQualifier to 12. Failures inside
                // attachConnectedApProperties land in the same catch, after the address has
                // already been set.
                ConnectedAP connectedAP = Parent.ConnectedAPs.Where(item => item.iedName == ServerName).First();
                PrimIpAdress = connectedAP.PrimIpAdress;
                CalledAeQualifier = connectedAP.OSI_AE_Qualifier;
                attachConnectedApProperties(connectedAP);
            }
            catch (Exception e)
            {
                
                CalledAeQualifier = "12";
                Debug.Print(e.Message);
            }

            var lDeviceNodes = ConnectionNode.GetElementsByTagName("LDevice");
            foreach (XmlElement lDevice in lDeviceNodes)
            {
                // Each LDevice receives the report settings and server name; afterwards every
                // report they hold is pointed back at this connection.
                lDevices.Add(new LDevice(lDevice, ReportSettings, ServerName));
            }
            var reports = GetReports();
            foreach (var report in reports)
            {
                report.Connection = this;
            }
            // Registered in FlatscdData like its SCL driver; isConnectAble stays false here.
            Data.Data.Instance.FlatscdData.Add(GUID, this);
            isCreateAble = true;
            isDeleteAble = true;
            isEditable = true;
        }

        private void attachConnectedApProperties(ConnectedAP connectedAP)
        {
            // Pairs the i-th called AP qualifier with the i-th property whose name starts with
            // CalledApTitel, in reflection order. With more qualifiers than such properties the
            // index throws into the caller's catch; with fewer, the rest keep their defaults.
            List<PropertyInfo> connectionProps = (this.GetType().GetProperties().Where(item => item.Name.StartsWith("CalledApTitel")).ToList());
            for (int i = 0; i < connectedAP.calledApQualifiers.Count; i++)
            {
                connectionProps[i].SetValue(this, connectedAP.calledApQualifiers[i], null);
            }
        }

        /// <summary>
        /// constructor for import from client files
        /// MappedProperties will be overwritten, then other Properties will be read
        /// </summary>
        /// <param name="connectionLines">connection sections, to look for properties, host and report</param>
        /// <param name="parent">driver this connection is linked to</param>
        public Connection(List<string> connectionLines, Driver parent)
        {
            try
            {
                setDefaultValues(this);

                this.Parent = parent;
                int searchedLine = 0;
                CntSrvItems = int.Parse(connectionLines.First());
                List<string> settings = connectionLines.GetRange(1, CntSrvItems);
                setProperties(settings, CntSrvItems);

                // Matches are only counted; each pass takes the next client block after the index
                // the previous GetConfigLines call returned.
                var actualClientLines = connectionLines.Where(item => item.StartsWith(Globals.ClientConfi));
                foreach (var hostLine in actualClientLines)
                {
                    List<string> clientblock;
                    searchedLine = GetConfigLines(connectionLines, searchedLine, out clientblock, FindClientConfig);
                    this.hosts.Add(new Host(this, clientblock));
                }
                Data.Data.Instance.FlatConfig.Add(GUID, this);
                isCreateAble = true;
                isDeleteAble = true;
                isEditable = false;
                isConnectAble = true;
            }
            catch (Exception e)
            {
                
                // Any failure, including a Host parse error, leaves the connection partly read,
                // unregistered and with all flags false. The driver still adds it to its list.
                Debug.Print(e.Message);
            }
        }

        public override string VisibleName()
        {
            return NetAdress + "_" + PrimIpAdress + "_" + ServerName;
        }


        public List<Host> GetHostList()
        {
            return hosts;
        }

        public List<NewReport> GetReports()
        {
            var reports = new List<NewReport>();
            foreach (var lDevice in lDevices)
            {
                reports.AddRange(lDevice.Reports);
            }
            return reports;
        }

        public List<LDevice> GetLDevices()
        {
            return lDevices;
        }

        private static bool FindClientConfig(string obj)
        {
            return obj.StartsWith(Globals.ClientConfi);
        }

        /// <summary>
        /// write all needed lines for the config file
        /// </summary>
        /// <returns>list of lines that should be written in the config file</returns>
        public List<string> getWriterLines()
        {
            // Mirror of the file constructor: header, settings count, settings, host count, then
            // each host block.
            List<string> output = new List<string>();
            output.Add(Globals.ServerStart);
            output.Add(CntSrvItems.ToString());
            output.AddRange(getProperties(CntSrvItems));
            output.Add(hosts.Count.ToString());
            foreach (var ClientConnetion in hosts)
            {
                output.AddRange(ClientConnetion.getWriterLines());
            }
            
            return output;
        }
    }

    /// <summary>
    /// One client section of a connection, holding its reports and dynamic datasets.
    /// </summary>
    public class Host : ModelBase, WriteAble,Context
    {
        private List<DynDataSet> datasets = new List<DynDataSet>();
        private List<NewReport> reports = new List<NewReport>();
        public Connection Parent;
        /// <summary>
        /// By default the first three properties form the settings block; the file constructor
        /// replaces this with the count the file gives.
        /// </summary>
        public int CnTHostitem = 3;
        public int NumberOfReports;
        public int NumberOfDynDataSets;


        [DefaultValue("Host0")]
        public string HostName { get; set; }
        [DefaultValue("")]
        public string IedName { get; set; }
        [DefaultValue("")]
        public string orIdent { get; set; }
        public string UnknownProperty1 { get; set; }
        [DefaultValue("")]
        public string UnknownProperty2 { get; set; }
        [DefaultValue("")]
        public string UnknownProperty3 { get; set; }
        [DefaultValue("")]
        public string UnknownProperty4 { get; set; }



        public override string VisibleName()
        {
            // Appends the IED name in brackets when it is not empty; HostName Host0 with IedName
            // IED1 gives Host0(IED1).
            string addedName = HostName;
            if (IedName != string.Empty)
            {
                addedName = addedName + "(" + IedName + ")";
            }
            return addedName;
        }

        public override ModelBase GetParent()
        {
            return Parent;
        }

        public override List<RepVariable> GetVariables()
        {
            // Variables come only from reports; datasets add none.
            List<RepVariable> vars = new List<RepVariable>();
            foreach (var report in reports)
            {
                vars.AddRange(report.GetVariables());
            }
            return vars;
        }

        public override void Delete()
        {
            Data.Data.Instance.FlatConfig.Remove(GUID);
            Parent.GetHostList().Remove(this);
            // Both child lists are walked through GUID snapshots rather than through the lists
            // themselves.
            var datasetguids = datasets.Select(item => item.GUID).ToList();
            foreach (var Guid in datasetguids)
            {
                datasets.First(item => item.GUID == Guid).Delete();
            
            }
            var reportguids = reports.Select(item => item.GUID).ToList();
            foreach (var Guid in reportguids)
            {
                reports.First(item => item.GUID == Guid).Delete();
            
            }
        }



        /// <summary>
        /// create a new host with default values
        /// </summary>
        /// <param name="parent">Connection this host is connected to</param>
        public Host(Connection parent)
        {
            // Registers itself and joins the parent's host list, which Connection.NewSub relies
            // on.
            this.Parent = parent;
            Data.Data.Instance.FlatConfig.Add(GUID, this);
            setDefaultValues(this);
            parent.GetHostList().Add(this);

            isDeleteAble = true;
            isEditable = true; 
        }

        /// <summary>
        /// construction for import from client file
        /// all props, reports, datasets of this host will be imported 
        /// </summary>
        /// <param name="parent">Connection this host is connected to</param>
        /// <param name="hostLines">host section of client configs, all properties, reports and datasets</param>
        public Host(Connection parent, List<string> hostLines)
        {
            setDefaultValues(this);
            this.Parent = parent;
            CnTHostitem = int.Parse(hostLines[0]);
            this.NumberOfReports = int.Parse(hostLines[CnTHostitem + 1]);
            List<string> settings = hostLines.GetRange(1, CnTHostitem);
            setProperties(settings, CnTHostitem);
            if (NumberOfReports == 0)
            {
                this.NumberOfDynDataSets = int.Parse(hostLines[CnTHostitem + 2]);
            }
            int searchedLine = 0;
            // Report blocks are found by Globals.ReportStart headers, with each pass continuing
            // from the index the previous call returned.
            for (int i = 0; i < NumberOfReports; i++)
            {
                List<string> reportblock;
                searchedLine = GetConfigLines(hostLines, searchedLine, out reportblock, FindReport);
                // The last report's block runs up to the end of the host lines and includes any
                // dataset lines, which is why the dataset count is taken from it.
                if (i == NumberOfReports - 1)
                {
                    reports.Add(new NewReport(this, reportblock, out NumberOfDynDataSets));
                }
                else
                {
                    reports.Add(new NewReport(this, reportblock));
                }
              
            }
            // The report walk can return the line count, from which FindIndex finds nothing, so
            // the dataset walk starts again at 0.
            searchedLine = 0;
            for (int i = 0; i < NumberOfDynDataSets; i++)
            {
                List<string> datasetblock;
                searchedLine = GetConfigLines(hostLines, searchedLine, out datasetblock, FindDataSet);
                datasets.Add(new DynDataSet(this, datasetblock));
            }
            // Registered only after all children are parsed; an exception before this point
            // propagates to the Connection constructor's catch.
            Data.Data.Instance.FlatConfig.Add(GUID, this);
            isDeleteAble = true;
            isEditable = true;
        }

        /// <summary>
        /// create the output lines for the config file
        /// </summary>
        /// <returns>the list of lines for the client section of the cofnig file</returns>
        public List<string> getWriterLines()
        {

            List<string> output = new List<string>();
            output.Add(Globals.ClientConfi);
            output.Add(CnTHostitem.ToString());
            output.AddRange(getProperties(CnTHostitem));
            output.Add(reports.Count.ToString());
            // The dataset count is written only when there are no reports, matching the
            // constructor, which otherwise takes it from the last report.
            if (reports.Count == 0)
            {
                output.Add(datasets.Count.ToString());
            }
            foreach (var report in reports)
            {
                output.AddRange(report.getWriterLines());
            }
            foreach(var dataset in datasets)
            {
                output.AddRange(dataset.getWriterLines());

            }
            return output;
        }

        private static bool FindReport(string obj)
        {
            // Header predicates for GetConfigLines when splitting the host lines.
            return obj.StartsWith(Globals.ReportStart);
        }

        private static bool FindDataSet(string obj)
        {
            return obj.StartsWith(Globals.DatasetStart);
        }

        public List<DynDataSet> GetDataSets()
        {
            return datasets;
        }

        public List<NewReport> GetReports()
        {
            return reports;
        }
    }
}
