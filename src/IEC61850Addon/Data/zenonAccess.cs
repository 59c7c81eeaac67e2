/*
 * Wraps a zenon IProject for the IEC 61850 add-in: it finds the template folder through the
 * registry, gives server host names, and finds or creates drivers, rema entries and variables.
 * ConnectRema and ConnectQualityRema first create the variable through CreateZenonVariable. They
 * then export it to a temporary XML file, put a rema name into its Matrix attribute and import it
 * back. CheckOrCreateRema supplies that rema, importing an XML file from the template folder when
 * the project has none of that name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using WorkspaceAddin.IEC61850Addon.Model;
using zenOn;
using Microsoft.Win32;

namespace WorkspaceAddin.IEC61850Addon.Data
{
    public class zenonAccess
    {
        public IProject Project;
        #region Pfade

        public string TemlatePath
        {
            get
            {
                // Plain concatenation, so the registry value must end with a backslash for this to
                // form a valid path.
                return RegistryCopa() + @"Templates\EnergyWizard\";

            }
        }
        public string RegistryCopa()
        {
            // The version number of the object two levels above the project picks the registry
            // value, read as ProgramData_ followed by that number.
            string versionnumber = Project.Parent.Parent.VersionNumber.ToString();
            return Registry.LocalMachine.OpenSubKey("Software")
                .OpenSubKey("COPA-DATA")
                .OpenSubKey("DataDir")
                .GetValue(@"ProgramData_" + versionnumber).ToString();
        }

        #endregion

        #region Rema-Names
        public string ConnectionStateRema = "IEC 61850 Connection State";
        public string QualityRema = "IEC 61850 Quality";

        #endregion


        public zenonAccess(IProject project)
        {
            Project = project;
        }

        #region Get Net Server

        public string GetServer1()
        {
            // Outside a network project, or when NetServer is empty, the primary server is Host0.
            if (Project.IsNet)
            {
                string server1 = Project.get_DynProperties("NetServer").ToString();
                if (string.IsNullOrEmpty(server1))
                    return "Host0";
                return server1;
            }
            return "Host0";
        }

        public string GetServer2()
        {
            // Outside a network project the standby is Host1, but a network project with an empty
            // NetSB falls back to Host0.
            if (Project.IsNet)
            {
                string server2 = Project.get_DynProperties("NetSB").ToString();
                if (string.IsNullOrEmpty(server2))
                    return "Host0";
                return server2;
            }
            return "Host1";
        }
        #endregion

        #region Rema

        /// <summary>
        /// Linear search by Identification; returns null when no driver matches.
        /// </summary>
        public IDriver GetDriver(string name)
        {

            for (int i = 0; i < Project.Drivers().Count; i++)
            {
                if (Project.Drivers().Item(i).Identification == name)
                    return Project.Drivers().Item(i);
            }
            return null;
        }

        public void CheckOrCreateDriver(string driverName)
        {
            IDriver driver = null;
            // The loop keeps the last match; only whether one was found matters here.
            for (int i = 0; i < Project.Drivers().Count; i++)
            {
                IDriver currentdriver = Project.Drivers().Item(i);
                if (currentdriver.Identification == driverName)
                    driver = currentdriver;
            }

            if (driver == null)
                Project.Drivers().CreateDriverEx(driverName, "IEC850", false);
        }

        private IRema GetRemaByName(string remaName)
        {
            IRema rema = null;
            // Returns the last rema whose name matches exactly, or null when none match; the
            // Debug.Print calls only run in debug builds.
            for (int i = 0; i < Project.Remas().Count; i++)
            {
                Debug.Print(Project.Remas().Item(i).Name);
                if (Project.Remas().Item(i).Name == remaName)
                {
                    rema = Project.Remas().Item(i);
                    Debug.Print(Project.Remas().Item(i).Name);
                }

            }
            return rema;
        }


        public IRema CheckOrCreateRema(string remaName)
        {

            IRema irema = GetRemaByName(remaName);
            if (irema == null)
            {

                // The template file name comes from the rema name: "IEC 61850 Quality" becomes
                // IEC_61850_Quality.XML in TemlatePath.
                string newRemaName = remaName.Replace(' ', '_');
                newRemaName = newRemaName + ".XML";
                string remaPath = TemlatePath + newRemaName;
                var fie = new FileInfo(remaPath);

                // A missing template is created as an empty file so the import is still tried; the
                // result of Import decides the outcome.
                if (!File.Exists(remaPath))
                {
                    File.Create(remaPath).Dispose();
                }
                Debug.Print(fie.Exists.ToString());

                if (File.Exists(remaPath))
                {

                    // After the import, the rema is looked up again by its original name, so the
                    // imported file must define a rema with exactly that name, otherwise null is
                    // returned.
                    if (Project.Remas().Import(remaPath))
                        return GetRemaByName(remaName);

                    return null;
                }
                return null;
            }
            else

                return irema;

        }

        public void ConnectRema(RepVariable variable)
        {
            CreateZenonVariable(variable);
            // The variable is fetched by name even if CreateZenonVariable logged a failure.
            IVariable zenonVariable = Project.Variables().Item(variable.VariableName);

            // ConnectRema and ConnectQualityRema use this same temp path; each call overwrites it
            // and deletes it at the end.
            var filePath = Path.GetTempPath() + @"Var.xml";

            Project.Variables().SingleExport(zenonVariable.Name, filePath);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(filePath);

            // Only the first Variable element of the export is changed.
            var elementVar = xmlDoc.GetElementsByTagName("Variable")[0] as XmlElement;

            // Without the matrix (null from CheckOrCreateRema) the variable stays unlinked.
            var rema = CheckOrCreateRema(ConnectionStateRema);
            if (rema != null)
                elementVar.SetAttribute("Matrix", rema.Name);

            xmlDoc.Save(filePath);

            // Importing the edited export applies the Matrix attribute to the variable.
            Project.Variables().ImportDirect(filePath, false, false);

            File.Delete(filePath);
        }

        public void ImportQuality()
        {
            // Makes sure the quality rema exists before any variables are linked to it.
            CheckOrCreateRema(QualityRema);
            MessageObserver.Instance.NewMessage("Imported Quality Rema");
        }
        public void ConnectQualityRema(RepVariable variable)
        {

            CreateZenonVariable(variable);

            IVariable zenonVariable = Project.Variables().Item(variable.VariableName);

            var filePath = Path.GetTempPath() + @"Var.xml";

            Project.Variables().SingleExport(zenonVariable.Name, filePath);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(filePath);
            XmlElement elementVar = xmlDoc.GetElementsByTagName("Variable")[0] as XmlElement;

            var rema = CheckOrCreateRema(QualityRema);

            if (rema != null)
                elementVar.SetAttribute("Matrix", rema.Name);

            xmlDoc.Save(filePath);

            Project.Variables().ImportDirect(filePath, false, false);

            File.Delete(filePath);
        }

        public void CreateZenonVariable(RepVariable variable)
        {

            try
            {
                // Failures, including a non-numeric NetAddress or an unknown data type, are only
                // logged; the callers then read the variable by name regardless. A driver made in
                // the dialog is created in the project first.
                CheckOrCreateDriver(variable.Driver);
                // The driver is found by identification after the check, and the variable type by
                // its name in VarTypes().
                IVariable zenonvar = Project.Variables().CreateVar(variable.VariableName, GetDriver(variable.Driver), variable.DataObjectType, Project.VarTypes().Item(variable.DataType));
                if (zenonvar != null)
                {
                    // NetAddress must be a decimal integer string, such as "12" giving 12; both
                    // the symbolic address and the tag name take the variable name.
                    zenonvar.NetAddr = int.Parse(variable.NetAddress);
                    zenonvar.set_DynProperties("SymbAddr", variable.VariableName);
                    zenonvar.Tagname = variable.VariableName;
                }
                // The message is sent even when CreateVar returned null.
                MessageObserver.Instance.NewMessage("Create Variable " + variable.VariableName + " with Driver " + variable.Driver);
            }
            catch
            {
                DebugLog.getinstance().CreateLogEntry("Could not create variable " + variable.VariableName);
            }

        }



        #endregion
    }
}
