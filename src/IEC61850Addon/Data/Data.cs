/*
 * Keeps one shared model: data types and a driver parsed from an SCD file, drivers parsed from
 * per-driver text files, and flat maps that find items by a tree node's Tag text. LoadXmlFile and
 * LoadConfigFiles replace that state. InsertItems copies reports, and connections with their
 * reports, from the SCD side into a configuration driver, host or report, choosing the path by the
 * target's type. It then raises DataChanged. Every report is copied before it joins a host, and
 * the copy is registered in FlatConfig under its GUID.
 */
using System.Configuration;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using System.Linq;
using zenOn;
using System.Diagnostics;
using WorkspaceAddin.IEC61850Addon.Model;

namespace WorkspaceAddin.IEC61850Addon.Data
{
   public class Data
   {
      //Akutelle Instanz
      private static Data instance;

      // Event for config reading
      public delegate void OnConfigLoaded(List<Model.Driver> config);
      public event OnConfigLoaded ConfigLoaded;

      public delegate void OnDataChanged(Model.ModelBase item,ChangeType type);
      public event OnDataChanged DataChanged;

      public Dictionary<string, string> LookUp = new Dictionary<string, string>();
      public List<LNodeType> LNodeTypes = new List<LNodeType>();
      public List<DOType> DOTypes = new List<DOType>();
      public List<DAType> DaTypes = new List<DAType>();
      private Driver scdData;
      /// <summary>
      /// Configuration items keyed by GUID string. AddReport registers each copied report here and
      /// also checks here for duplicates, and GetItemByGuid looks tree nodes up here.
      /// </summary>
      private Dictionary<string, Model.ModelBase> flatConfig = new Dictionary<string, ModelBase>();
      /// <summary>
      /// SCD items read by GetListByGuid and LookUpIfHasDataSet; LoadXmlFile replaces this with an
      /// empty map before it builds the SCD driver.
      /// </summary>
      private Dictionary<string, Model.ModelBase> flatscdData = new Dictionary<string, ModelBase>();
      private List<Model.Driver> configData = new List<Driver>();
      public List<Model.Driver> DeleltionList = new List<Driver>();

      /// <summary>
      /// Dictionary.Add throws ArgumentException for a key already present, so this must run on an
      /// empty LookUp, which is why LoadXmlFile creates a new one first. Keys are case-sensitive,
      /// hence both TIMESTAMP and Timestamp.
      /// </summary>
      private void FillDict()
      {
         LookUp.Add("INT8U", "SINT");
         LookUp.Add("Enum", "SINT");
         LookUp.Add("BOOLEAN", "BOOL");
         LookUp.Add("INT32", "DINT");
         LookUp.Add("INT32U", "UDINT");
         LookUp.Add("INT64", "DINT");
         LookUp.Add("INT128", "DINT");
         LookUp.Add("FLOAT32", "REAL");
         LookUp.Add("FLOAT64", "LREAL");
         LookUp.Add("ENUMERATED", "INT");
         LookUp.Add("CODED ENUM", "STRING");
         LookUp.Add("OCTET STRING", "STRING");
         LookUp.Add("VISIBLE STRING", "STRING");
         LookUp.Add("UNICODE STRING", "WSTRING");
         LookUp.Add("PACKED LIST", "UDINT");
         LookUp.Add("TIMESTAMP", "LREAL");
         LookUp.Add("Timestamp", "LREAL");
         LookUp.Add("EntryTime", "LREAL");
         LookUp.Add("TriggerConditions", "UDINT");
      }

      // Read 'real' data from SCD-file
      public void FillDataTypes(XmlDocument xDoc)
      {

         // Each element is parsed on its own, so one that throws is skipped and the rest still
         // load. LNodeType and DOType failures go to the debug output; DAType failures leave no
         // trace. Results are appended to the lists.
         foreach (XmlElement lnodeType in xDoc.GetElementsByTagName("LNodeType"))
         {
            try
            {
               LNodeTypes.Add(new LNodeType(lnodeType));
            }
            catch (Exception e)
            {
               Debug.Print(e.Message);
            }

         }
         foreach (XmlElement doType in xDoc.GetElementsByTagName("DOType"))
         {
            try
            {
               DOTypes.Add(new DOType(doType));
            }
            catch (Exception e)
            {
               Debug.Print("DoTypes");
               Debug.Print(e.Message);
            }
         }
         foreach (XmlElement daType in xDoc.GetElementsByTagName("DAType"))
         {
            try
            {
               DaTypes.Add(new DAType(daType));
            }
            catch
            {
            }
         }
      }

      private Data()
      {
      }

      //Property für die Konfiguration, gibt die ganze
      //Konfiguration in einer Flachliste
      //zurück
      public Dictionary<string, ModelBase> FlatConfig
      {
         get { return flatConfig; }
      }
      //Property für die SCD-Daten
      public Dictionary<string, ModelBase> FlatscdData
      {
         get { return flatscdData; }
      }
      //Property für alle einselnen Driver
      public List<Driver> ConfigData
      {
         get { return configData; }
      }
      public static Data Instance
      {
         get
         {
            if (instance == null)
            {

               instance = new Data();
            }
            return instance;
         }
      }

      //Einlesen der SCD- Daten und einlesen der Seetings
      public void LoadXmlFile()
      {
         // One handler covers every step, so a failure part-way keeps the steps before it. For
         // example, if the Driver constructor throws, the type lists already hold the new file's
         // types and flatscdData is empty, while scdData is still the previous driver.
         try
         {
            AddonProperties set = new AddonProperties();
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as DTDs or entities
            // referenced by the file.
            xDoc.XmlResolver = null;
            // If SelectedFile was never changed, it is the default folder path, a directory and
            // not a file.
            xDoc.Load(set.SelectedFile);
            // The type lists are cleared first, so a second file does not add to the types from
            // the first.
            LNodeTypes.Clear();
            DOTypes.Clear();
            DaTypes.Clear();
            FillDataTypes(xDoc);
            flatscdData = new Dictionary<string, ModelBase>();
            scdData = new Driver(xDoc);
            // LookUp is rebuilt only after the Driver is built, so while the Driver constructor
            // runs it still holds the previous map, or nothing on the first load.
            LookUp = new Dictionary<string, string>();
            FillDict();
            //Informatins From SCD-File
           
             MessageObserver.Instance.NewMessage("Loaded File " + set.SelectedFile);
             MessageObserver.Instance.NewMessage("Found " + scdData.Connections().Count.ToString () + "Connections ");
             MessageObserver.Instance.NewMessage("Found " + flatscdData.Where(item => item.Value.GetType() == typeof(NewReport)).Count().ToString() + " Reports");
         }
         catch (Exception)
         {
             MessageObserver.Instance.NewMessage("Error parsing xML-File");
         }
      }

      //Einlesen der zenOn-SPS konfiguration
      public void LoadConfigFiles(List<IDriver> Drivers,string driverPath)
      {
         // Reset Configuration
         configData = new List<Driver>();
         //Liste der IEC61850 Driver
         foreach (IDriver iec61850Driver in Drivers.Where(item => item.Name == "IEC850"))
         {
            //Driver textfile basierend auf den zu bearbeitetendem Driver laden
            Driver driver = new Driver(driverPath + "\\" + "IEC850_" + iec61850Driver.Identification + ".txt", iec61850Driver.Identification);
            // Only drivers whose Name is exactly IEC850 are read, each from
            // driverPath\IEC850_<Identification>.txt; for example, dir and identification 3 give
            // dir\IEC850_3.txt. configData is a new list, so earlier drivers are dropped.
            configData.Add(driver);
            MessageObserver.Instance.NewMessage("Found Driver " + iec61850Driver.Identification);
         }
      }

      //Rückgabe des SCD-Klasse
      public Driver ScdData
      {
         get { return scdData; }
      }


	  /// <summary>
	  /// Searches flatConfig only; a key found only in flatscdData gives null.
	  /// </summary>
	  public ModelBase GetItemByGuid( TreeNode treeNode)
      {
          if (flatConfig.ContainsKey(treeNode.Tag.ToString()))
          {
              return flatConfig[treeNode.Tag.ToString()];
          }
          return null;
      }

      /// <summary>
      /// Searches flatscdData. Nodes whose Tag text is not a key are left out, so the result can be
      /// shorter than the input and keeps its order.
      /// </summary>
      public List < ModelBase> GetListByGuid(object[] nodes)
      {
	  {
		  List<ModelBase> list = new List<ModelBase>();

          foreach (object i in nodes)
		  {
              TreeNode node = i as TreeNode;
              if (flatscdData.ContainsKey(node.Tag.ToString()))
              {
				 list.Add (flatscdData[node.Tag.ToString()]);		
              }
		  }
		  return list;
		  
	  }
	  
      }


 /// <summary>
 /// Matches by name prefix: the first SCD report the map enumerates whose VisibleName starts with
 /// the given report's VisibleName supplies the DataSetName. For example, RP1 also matches RP10. No
 /// match gives an empty string.
 /// </summary>
 public string LookUpIfHasDataSet(NewReport report)
      {
		  var scdReports = FlatscdData.Where(item => item.Value.GetType() == typeof(NewReport)).Select(item=>item.Value).ToList(); 
      if (scdReports.Any(item=> item.VisibleName().StartsWith(report.VisibleName())))
          {
         ModelBase matchingReport = scdReports.First(item => item.VisibleName().StartsWith(report.VisibleName()));
              if (matchingReport is NewReport)
              {
                  return (matchingReport as NewReport).DataSetName;
              }
		  }
		  return string.Empty; 
      }
	  
	  /// <summary>
	  /// Skips the item when any configuration item has the same VisibleName or its GUID is already
	  /// a key, so the same report added twice is stored once. A host whose IedName is not the
	  /// empty string takes only reports whose first client names that IED. The first accepted
	  /// report with clients sets the host's IedName, so later reports for other IEDs are dropped
	  /// without notice.
	  /// </summary>
	  private void AddReport(Host host,ModelBase item)
	  {
              if ((FlatConfig.Any(nitem => nitem.Value.VisibleName() == item.VisibleName()) == false) &&   (!flatConfig.ContainsKey(item.GUID)))

		  {
             NewReport report = item as NewReport;
                if (report.clients.Count > 0)
                {
                    if ((host.IedName != string.Empty) && report.clients[0].iedName != host.IedName)
                     return;
                }
                // The configuration takes a copy, so the SCD report keeps its parent and data set.
                report = report.Copy();
					    report.Parent = host;
                report.DataSetName = string.Empty;
					    host.GetReports().Add(report);
					    flatConfig.Add(report.GUID, report);
                if (report.clients.Count > 0)
                {
                    host.IedName = report.clients[0].iedName;

                }

		  }
	  }
      public void RaiseDataChangedEvent(ModelBase item,ChangeType type)
      {

                if (DataChanged != null)
                {
                    DataChanged(item,type);
                }
          
      }

	  //Object in das Modell einfügen,Modell-abhängig 
	  //sind nur Connetions und Reports einfügbar 
	  //<RETURN> True/Fals operation erfolgreich
	  //<target> zielobjekt sein
	  //<itemsToAdd> Objekt das eingfügt werden soll
	  public bool InsertItems(List<ModelBase> itemsToAdd, ModelBase target)
	  {

          // Dispatches on the exact runtime type of target. Host and NewReport add reports to that
          // host or to the report's parent host; Driver adds connections with their reports; a
          // Connection or subclass defers to its parent Driver. Any other target adds nothing, but
          // still raises DataChanged and returns true.
          try
          {
              
		  if (target.GetType() ==  typeof(Host))
          {

             Host host = target as Host;   
             foreach (var item in itemsToAdd )
             {
                AddReport(host,item);
             }
               
          }
          else
	     
              // Reports bei bestehenden Hosts einfügen
     
              if (target.GetType() == typeof (NewReport))
			  {
				  Host host = ((target as NewReport).Parent as Host);       
					  foreach (var item in itemsToAdd)
					  {
						  AddReport(host, item);
					  }
				  }

		  else

		  //solle nur ein Driver vorliegen lade daraus die conncetions
			  if (target.GetType() == typeof(Driver))
			  {
				InsertIntoDriver(itemsToAdd, target);
			  }

			  else

		  //Wenn es sich um Connection handelt suche den Driver 
		  //Und rufe sich selbe Funktion nochmal auf 
			

				  if (target is Connection)
				  {
					  // The recursive call raises DataChanged for the driver, and this call raises
					  // it again for the connection, so listeners get two events.
					  Driver driver = (target as Connection).Parent;
					  InsertItems(itemsToAdd, driver);
                     
				  }

		  RaiseDataChangedEvent(target,ChangeType .Added );
              return true;
          }        
          catch (Exception e)
          {
              // Items added before the exception stay added; the caller sees only false.
              Debug.Print(e.Message);
              return false;
          }
	 
	      
	  }

	  /// <summary>
	  /// Handles items whose type is exactly Connection. A NewReport is added only when its
	  /// Connection is one of those items, and it goes to the host chosen for that connection;
	  /// other reports are ignored.
	  /// </summary>
	  private void InsertIntoDriver(List<ModelBase> itemsToAdd, ModelBase target)
	  {
		  Driver sourceDriver = target as Driver;

		  var filteredList = itemsToAdd.Where (nitem=> nitem.GetType() == typeof(Connection)).ToList();
		  foreach ( ModelBase  item in filteredList)
		  {
			  Connection newCon = item as Connection; 
           //Sammel alle dazugehörigen Reports 
       var relatedReports = itemsToAdd.Where(nitem => nitem.GetType() == typeof (NewReport)).Cast<NewReport >().Where(ritem=>ritem.Connection == newCon ).ToList();
           Host targetHost;
           
           //is there an already existing con ?
           if (sourceDriver.Connections().Any(con => (con.PrimIpAdress == newCon.PrimIpAdress) && (con.ServerName == newCon.ServerName)))
           {

              // A connection counts as existing when primary IP address and server name both
              // match. Its first host takes the reports, or a default host if it has none.
              Connection c = sourceDriver.Connections().First(conn=> conn.PrimIpAdress == newCon.PrimIpAdress && conn.ServerName == newCon.ServerName);
              if (c.GetHostList().Count == 0)
              {
                 targetHost = AddDefaultHost(c);
              }
              else
              {
                 targetHost = c.GetHostList().First();                                       
              }

           }
           else
           {

              Connection c = new Connection (sourceDriver,newCon);
              
              targetHost = AddDefaultHost(c);
           }               

              foreach (NewReport i in relatedReports)
                 {
					  AddReport(targetHost, i);
				  }
		  }
	  }

      /// <summary>
      /// Builds two hosts for the connection, named after the project's first and second server
      /// from zenonAccess, and returns the one for the first server.
      /// </summary>
      public Host AddDefaultHost(Connection addToConnection)
      {
         zenonAccess access = new zenonAccess(MainDialog.project);
         Host targetHost = new Host (addToConnection);
         targetHost.HostName = access.GetServer1();
         Host targetHost2 = new Host(addToConnection);
         targetHost2.HostName = access.GetServer2();

          return targetHost ;
      }
   }
}
