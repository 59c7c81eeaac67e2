using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using zenOn;
using System.Xml;
using System.Xml.Serialization;


namespace WorkspaceAddin
{
    public partial class Wizard_DriverSimulation : Form
    {
        private IZenWorkspace zenonWorkspace = null;
        private IProject zenonProject = null;
        private cSettings Settings = null;

        // name of temporary directory (path will completed by runtime)
        private string sZenonPath = null;
        private string sK5B_EXE = null;
        private string sSettingsFile = null;

        private bool bDialog = false;
        private bool bFilterModified = false;

        // wizard text
        private static string WizardName = "Driver Simulation Wizard";

        /*################################################################
         * 
         *            Global Methodes for each wizard
         * 
         ################################################################ */
        #region Global wizard methodes
        /*
         * This optional method provides an wizard name (e.g., for menu items)
         * @param void
         * @return new wizard name
         */
        public static string GetWizardName()
        {
            return WizardName;
        }

        /*
         * This optional method provides an wizard info text
         * @param void
         * @return wizard info text
         */
        public static string GetWizardInfo()
        {
            return "Create straton source code of existing \"programmed driver simulation\" projects automatically";
        }

        /*
         * This optional method provides an wizard category name (e.g., zenon::wizard::VariableWizard for a variable wizard)
         * This wizard will be added to the corresponding registry.
         * @param void
         * @return zenon::wizard::VariableWizard as string
         */
        public static string GetWizardCategory()
        {
            return "Variables";
        }

        /*
         * This optional method my set a flag to tell this wizard will only run in the environment of zenon
         * @param void
         * @return boolen value (true -> zenon, false -> editor)
         */
        public static bool IsZenOnWizard()
        {
            return true;
        }

        /*
         * This optional method will test the wizard interface version to avoid incompatible wizards
         * If this method is missing, the interface version is 0.
         * Return current version, simple increment on new release mandatory 
         */
        public static int GetWizardVersion()
        {
            return 2;
        }
        #endregion

        /*
         * This method will be called after the implementation of IWizard.Execute()
         */
        public void StartWizard()
        {
            ShowDialog();
        }

        /*
         * Constructor Wizard_DriverSimulation
         * this constructor will never work and is only for compiling error message 
         */
        public Wizard_DriverSimulation()
        {
            InitializeComponent();
            MessageBox.Show("You must set the this.Application Parameter", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);            
        }

        /*
         * Constructor Wizard_DriverSimulation
         * @param zenon Woskpace from Addin
         */
        public Wizard_DriverSimulation(IZenWorkspace _ZenWorkspace)
        {
            InitializeComponent();

            zenonWorkspace = _ZenWorkspace;

            // check zenon workspace (never should happen, always after "active-project-failed")
            if (zenonWorkspace == null)
            {
                Close();    // this closes only the wizard not the addin
                return;
            }

            // check active project
            if (zenonWorkspace.ActiveDocument == null)
            {
                WriteLog("There is no active project. Load a project!", tpDebugPrintStyle.debugPrintDebug1 | tpDebugPrintStyle.debugPrintAlarm);
                Close();
                return;
            }

            // check global project
            if (zenonWorkspace.ActiveDocument.IsGlobal)
            {
                WriteLog("This is a global project. Please select another project", tpDebugPrintStyle.debugPrintDebug1 | tpDebugPrintStyle.debugPrintAlarm);
                Close();
            }

            // check multi session
            if (zenonWorkspace.ActiveDocument.IsCheckedOut() == false)
            {
                WriteLog("This is a multi-user project. Please select another project", tpDebugPrintStyle.debugPrintDebug1 | tpDebugPrintStyle.debugPrintAlarm);
                Close();
            }

        }

        /*
         * compress class
         */
        void Zip(string Path, string ZipFile)
        {
            try
            {
                // all filenames
                string[] filenames = Directory.GetFiles(Path, "*.*", SearchOption.AllDirectories);                
                using (System.IO.Compression.ZipStorer zip = System.IO.Compression.ZipStorer.Create(ZipFile, ""))
                {
                    foreach (string p in filenames)
                    {
                        zip.AddFile(System.IO.Compression.ZipStorer.Compression.Deflate, p, p.Remove(0, Path.Length), "");
                    }
                }
            }
            catch (Exception e)
            {
                WriteLog(e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
        }

        /*
         * decompress class
         */
        void Unzip(string ZipFile, string Path)
        {
            try
            {
                using (System.IO.Compression.ZipStorer zip = System.IO.Compression.ZipStorer.Open(ZipFile, FileAccess.Read))
                {
                    // all filenames
                    List<System.IO.Compression.ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();
                    string sBaseDir = System.IO.Path.GetFullPath(Path).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                    foreach (System.IO.Compression.ZipStorer.ZipFileEntry entry in dir)
                    {
                        string sTarget = System.IO.Path.GetFullPath(Path + "\\" + entry.FilenameInZip);
                        if (!sTarget.StartsWith(sBaseDir, StringComparison.OrdinalIgnoreCase))
                        {
                            WriteLog(string.Format("skipping zip entry outside of extraction folder: {0}", entry.FilenameInZip), tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
                            continue;
                        }
                        zip.ExtractFile(entry, sTarget);
                    }
                }
            }
            catch (Exception e)
            {
                WriteLog(e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
        }

        /*
         * set global variables and load settings 
         */
        private void Init()
        {
            if (sZenonPath == null)
            {
                try
                {
                    // set root path
                    sZenonPath = Path.GetDirectoryName(zenonWorkspace.Application.Path);

                    // set k5b.exe filename
                    sK5B_EXE = sZenonPath + "\\k5b.exe";

                    // set current project name
                    zenonProject = zenonWorkspace.ActiveDocument;

                    // set path to settings file
                    sSettingsFile = zenonProject.Path + "zenon\\custom\\drivers\\DrvSimWizSettings.xml";

                    // init settings
                    Settings = new cSettings();

                    // load settings
                    LoadSettings(sSettingsFile);
                }
                catch (Exception e)
                {
                    WriteLog("ERROR:" + e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
                }
            }
        }

        /*
         * show datapoint filter on the side (left) 
         */
        private void lstProject_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstProject.SelectedIndex != -1)
            {
                // load filter settings for selected project
                LoadFilter(((ListItemProject)lstProject.SelectedItem).FilterName);

                // clear input elements
                ClearInputElements();
            }
        }

        private void lstFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstFilter.SelectedIndex != -1)
            {
                // set output values            
                txtSrc.Text = ((cFilter)lstFilter.SelectedItem).Command;
                txtDst.Text = ((cFilter)lstFilter.SelectedItem).Response;
            }
        }

        /* 
         * add filter button
         */
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (ValidateInput())
            {
                bFilterModified = true;
                if (lstProject.SelectedIndex != -1)
                {
                    // create new cFilter object
                    cFilter filter = new cFilter();
                    filter.Command = txtSrc.Text;
                    filter.Response = txtDst.Text;
                    filter.Delay = 0;

                    // add Filter to filter list
                    lstFilter.Items.Add(filter);

                    // save filter settings
                    SaveFilter(((ListItemProject)lstProject.SelectedItem).FilterName);
                }
            }
        }

        /*
         * remove filter button
         */
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (lstFilter.SelectedIndex != -1)
            {
                bFilterModified = true;
                // remove filter from filter list
                lstFilter.Items.RemoveAt(lstFilter.SelectedIndex);

                // save filter settings
                SaveFilter(((ListItemProject)lstProject.SelectedItem).FilterName);

                // clear input elements
                ClearInputElements();
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            if (lstFilter.SelectedIndex != -1 && ValidateInput())
            {
                bFilterModified = true;
                ((cFilter)lstFilter.SelectedItem).Command = txtSrc.Text;
                ((cFilter)lstFilter.SelectedItem).Response = txtDst.Text;

                // save filter settings
                SaveFilter(((ListItemProject)lstProject.SelectedItem).FilterName);
                LoadFilter(((ListItemProject)lstProject.SelectedItem).FilterName);
            }
        }

        private bool ValidateInput()
        {
            if(txtDst.Text == "" || txtSrc.Text == "")
            {
                return false;
            }

            // one "*" in the input field is enough
            if (txtDst.Text.Split('*').Length > 2 || txtSrc.Text.Split('*').Length > 2)
            {
                return false;
            }

            return true;
        }


        /*
         * execute button
         */
        private void btnExecute_Click(object sender, EventArgs e)
        {
            // Execute all projects
            _Execute(true);
        }

        /*
         * this event will be fired, on initial "Opening" or a "Project-Changed" 
         */
        private void Wizard_DriverSimulation_Load(object sender, EventArgs e)
        {
            // init global variables
            Init();

            // refresh project list
            RefreshProjectList(zenonProject.Path);

            // Set Dialog flag
            bDialog = true;
            btnBack.Visible = false;

            // show OEM logo
            string sSource = zenonWorkspace.Application.Name.Substring(0, 5);
            if (sSource.Equals("zenon"))
            {
                picZenon.Visible = true;
                picOEM.Visible = false;
            }
            else
            {
                picZenon.Visible = false;
                picOEM.Visible = true;
            }

            // fill check box
            checkBox1.Checked = Settings.bExecute;

        }

        #region "Next / Back / Cancel"

        private void btnBack_Click(object sender, EventArgs e)
        {
            int iSelected = tabMenu.SelectedIndex;
            if (iSelected > 0)
            {
                tabMenu.SelectedIndex = iSelected - 1;
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            int iSelected = tabMenu.SelectedIndex;
            if (iSelected < tabMenu.TabPages.Count)
            {
                tabMenu.SelectedIndex = iSelected + 1;
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }


        /* this method change the visibility of back/next buttons */
        private void tabMenu_Selecting(object sender, TabControlCancelEventArgs e)
        {
            int iSelected = tabMenu.SelectedIndex;
            int iMax = tabMenu.TabPages.Count - 1;

            if (iSelected == 0)
            {  // first tab
                btnNext.Visible = true;
                btnBack.Visible = false;
            }
            else if (iSelected == iMax)
            {  // end line for full wizard
                btnNext.Visible = false;
                btnBack.Visible = true;
            }
            else
            { // default
                btnNext.Visible = true;
                btnBack.Visible = true;
            }
        }
        #endregion

        private void Wizard_DriverSimulation_FormClosing(object sender, FormClosingEventArgs e)
        {
            // save settings
            SaveSettings(sSettingsFile);

            if (bFilterModified)
            {
                if (MessageBox.Show("Replacement pattern are modified. Do you want to rebuild all \"driver simulation projects\"?", WizardName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // select last tab
                    tabMenu.SelectedIndex = tabMenu.TabPages.Count - 1;

                    // Execute
                    _Execute(true);
                }
            }
        }

        /* save check box value */
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            Settings.bExecute = checkBox1.Checked;
        }

        /* refresh screen (for labels) */
        private void tabMenu_SizeChanged(object sender, EventArgs e)
        {
            tabMenu.Refresh();
        }

        /*
         * Execute is a interface method of IWizard
         */
        public void Execute()
        {
            Init();

            // is executing enabled at compile
            if (Settings.bExecute)
            {
                _Execute(false);
            }
        }

        /*
         * execute wizard 
         */
        private void _Execute(bool AllProjects)
        {
            if (!bDialog)
            {
                // refresh project list
                RefreshProjectList(zenonProject.Path);
            }

            // set path to temporary dir
            string sTmpName = zenonProject.Path + "zenon\\custom\\drivers\\SimWizTmp";

            // For each driver
            foreach (object obj in lstProject.Items)
            {
                ListItemProject item = obj as ListItemProject;
                if (item == null)
                {
                    continue;
                }

                WriteLog(string.Format("starting {0}", item.DisplayName), tpDebugPrintStyle.debugPrintDebug3);
                if (CheckForOpenWorkbench(item.SimPrjName))
                {
                    WriteLog(string.Format("Unable to create driver simulation project for driver {0} due to open Workbench. Please close the zenon Logic Workbench and retry!", item.DisplayName), tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
                }
                else
                {
                    // update filter list
                    LoadFilter(item.FilterName);

                    // only run wizard, when at least one filter configured                
                    if (AllProjects || lstFilter.Items.Count > 0)
                    {
                        SimWizRun(item.ZipName, sTmpName);
                    }
                }
                WriteLog("----------------------------------------------------------------", tpDebugPrintStyle.debugPrintDebug3);
            }

            // show the filters of the selected project again
            if (lstProject.SelectedIndex != -1)
            {
                LoadFilter(((ListItemProject)lstProject.SelectedItem).FilterName);
            }
            WriteLog("", tpDebugPrintStyle.debugPrintDebug3);
            WriteLog("--- FINISHED ---", tpDebugPrintStyle.debugPrintDebug3);
            bFilterModified = false;
        }

        /*
         * execute the simulation wizard run
         */
        void SimWizRun(string ZipFile, string TmpPath)
        {
            try
            {
                WriteLog("", tpDebugPrintStyle.debugPrintDebug3);
                WriteLog("extract straton zip-file", tpDebugPrintStyle.debugPrintDebug3);
                DateTime dStart = DateTime.Now;
                Unzip(ZipFile, TmpPath);
                WriteLog(String.Format("duration: {0:0.000}s", (DateTime.Now - dStart).TotalSeconds), tpDebugPrintStyle.debugPrintDebug3);
                WriteLog("", tpDebugPrintStyle.debugPrintDebug3);

                WriteLog("update variables from integrated solution", tpDebugPrintStyle.debugPrintDebug3);
                dStart = DateTime.Now;
                ProcessStartInfo psi = new ProcessStartInfo();
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                psi.Arguments = "UPDEXT \"" + TmpPath + "\"";
                psi.FileName = sK5B_EXE;
                using (Process p = Process.Start(psi))
                {
                    p.WaitForExit();
                }
                WriteLog(String.Format("duration: {0:0.000}s", (DateTime.Now - dStart).TotalSeconds), tpDebugPrintStyle.debugPrintDebug3);
                WriteLog("", tpDebugPrintStyle.debugPrintDebug3);

                WriteLog("parse project for relevant variables", tpDebugPrintStyle.debugPrintDebug3);
                dStart = DateTime.Now;
                List<StratonVariable> StratonVar = SearchVariables(TmpPath);
                WriteLog(String.Format("duration: {0:0.000}s", (DateTime.Now - dStart).TotalSeconds), tpDebugPrintStyle.debugPrintDebug3);
                WriteLog("", tpDebugPrintStyle.debugPrintDebug3);

                WriteLog("copy template project", tpDebugPrintStyle.debugPrintDebug3);
                dStart = DateTime.Now;
                string TemplatePrg = zenonWorkspace.Application.get_zenOnPath(tpZenPathType.pathTemplate) + "Templates\\EnergyWizard\\DriverSimulation";
                CopyFolder(TemplatePrg, TmpPath);
                WriteLog(String.Format("duration: {0:0.000}s", (DateTime.Now - dStart).TotalSeconds), tpDebugPrintStyle.debugPrintDebug3);
                WriteLog("", tpDebugPrintStyle.debugPrintDebug3);

                WriteLog("create simulation program in straton", tpDebugPrintStyle.debugPrintDebug3);
                dStart = DateTime.Now;
                CreateStratProgram(StratonVar, TmpPath);
                WriteLog(String.Format("duration: {0:0.000}s", (DateTime.Now - dStart).TotalSeconds), tpDebugPrintStyle.debugPrintDebug3);
                WriteLog("", tpDebugPrintStyle.debugPrintDebug3);

                WriteLog("add simulation program to straton project", tpDebugPrintStyle.debugPrintDebug3);
                dStart = DateTime.Now;
                ModifyProgramInProject(TmpPath);
                WriteLog(String.Format("duration: {0:0.000}s", (DateTime.Now - dStart).TotalSeconds), tpDebugPrintStyle.debugPrintDebug3);
                WriteLog("", tpDebugPrintStyle.debugPrintDebug3);

                WriteLog("modify tree view", tpDebugPrintStyle.debugPrintDebug3);
                dStart = DateTime.Now;
                ModifyTreeView(TmpPath);
                WriteLog(String.Format("duration: {0:0.000}s", (DateTime.Now - dStart).TotalSeconds), tpDebugPrintStyle.debugPrintDebug3);
                WriteLog("", tpDebugPrintStyle.debugPrintDebug3);

                WriteLog("compile straton project", tpDebugPrintStyle.debugPrintDebug3);
                dStart = DateTime.Now;
                ProcessStartInfo psi2 = new ProcessStartInfo();
                psi2.Arguments = "BUILD \"" + TmpPath + "\"";
                psi2.WindowStyle = ProcessWindowStyle.Hidden;
                psi2.FileName = sK5B_EXE;
                using (Process p2 = Process.Start(psi2))
                {
                    p2.WaitForExit();
                }
                WriteLog(String.Format("duration: {0:0.000}s", (DateTime.Now - dStart).TotalSeconds), tpDebugPrintStyle.debugPrintDebug3);
                WriteLog("", tpDebugPrintStyle.debugPrintDebug3);

                WriteLog("delete unnecessarry files", tpDebugPrintStyle.debugPrintDebug3);
                dStart = DateTime.Now;
                string[] filenames = Directory.GetFiles(TmpPath, "*.*", SearchOption.AllDirectories);
                FileInfo info;
                foreach (string f in filenames)
                {
                    info = new FileInfo(f);
                    if (info.Length == 0)
                    {
                        File.Delete(f);
                    }
                }
                WriteLog(String.Format("duration: {0:0.000}s", (DateTime.Now - dStart).TotalSeconds), tpDebugPrintStyle.debugPrintDebug3);
                WriteLog("", tpDebugPrintStyle.debugPrintDebug3);

                WriteLog("create project zip file", tpDebugPrintStyle.debugPrintDebug3);
                dStart = DateTime.Now;
                Zip(TmpPath, ZipFile);
                WriteLog(String.Format("duration: {0:0.000}s", (DateTime.Now - dStart).TotalSeconds), tpDebugPrintStyle.debugPrintDebug3);
                WriteLog("", tpDebugPrintStyle.debugPrintDebug3);

                WriteLog("delete temporary working directory", tpDebugPrintStyle.debugPrintDebug3);
                dStart = DateTime.Now;
                DeleteDirectory(TmpPath);
                WriteLog(String.Format("duration: {0:0.000}s", (DateTime.Now - dStart).TotalSeconds), tpDebugPrintStyle.debugPrintDebug3);
                WriteLog("", tpDebugPrintStyle.debugPrintDebug3);
            }
            catch (Exception e)
            {
                WriteLog("ERROR: " + e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
        }

        /*
         * copy directory recursiv 
         */
        void CopyFolder(String sourceFolder, String destFolder)
        {
            try
            {
                if (!Directory.Exists(destFolder))
                {
                    Directory.CreateDirectory(destFolder);
                }

                // --> Copy all files from source folder
                string[] files = Directory.GetFiles(sourceFolder);
                string name, dest;
                foreach (string file in files)
                {
                    name = Path.GetFileName(file);
                    dest = Path.Combine(destFolder, name);
                    File.Copy(file, dest, true);
                }

                // --> copy all folders from source folder
                string[] folders = Directory.GetDirectories(sourceFolder);
                string folderName, destFolderName;
                foreach (string folder in folders)
                {
                    folderName = Path.GetFileName(folder);
                    destFolderName = Path.Combine(destFolder, folderName);
                    CopyFolder(folder, destFolderName);
                }

            }
            catch (Exception e)
            {
                WriteLog(e.Message, tpDebugPrintStyle.debugPrintDebug3);
            }
        }

        /*
         * check for open workbenches
         */
        bool CheckForOpenWorkbench(string SimProjectName)
        {            
            Process[] ziscoreProcess = Process.GetProcessesByName("W6Main");

            // for each W6Main
            foreach (Process p in ziscoreProcess)
            {
                // is this our project => return true
                if (p.MainWindowTitle.Contains(SimProjectName))
                {
                    return true;
                }
            }
            return false;
        }

        /*
         * recursiv directory Delete inclusive readonly files
         */
        bool DeleteDirectory(string target_dir)
        {
            bool result = false;
            try
            {
                string[] files = Directory.GetFiles(target_dir);
                string[] dirs = Directory.GetDirectories(target_dir);

                foreach (string file in files)
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }

                foreach (string dir in dirs)
                {
                    DeleteDirectory(dir);
                }

                Directory.Delete(target_dir, false);
            }
            catch (Exception e)
            {
                WriteLog("ERROR: " + e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
            return result;
        }

        /*
         * create straton program
         */
        private bool CreateStratProgram(List<StratonVariable> VarList, string ProjectPath)
        {
            bool bCodeCreated = false;
            string prg = string.Empty;
            string dcl = string.Empty;

            // Build Header
            string stHeader =  "\r\n\r\n";
            stHeader += "//----------------------------------------------------------------------------------\r\n";
            stHeader += String.Format("// this program was auto-generated by the \"{0}\" version {1}\r\n", WizardName, GetWizardVersion().ToString());
            stHeader += String.Format("// timestamp: {0}\r\n", DateTime.Now.ToLocalTime());
            stHeader += "//----------------------------------------------------------------------------------\r\n";
            stHeader += "\r\n";

            dcl +=   "/V,L,DINT(0)[0],0,i\r\n";
            dcl +=   "/V,L,UDINT(0)[0],0,LoStatus\r\n";
            dcl +=   "/V,L,UDINT(0)[0],0,HiStatus\n";

            string varRV = "";
            try
            {
                foreach (StratonVariable svar in VarList)
                {
                    //search passend filter for variable
                    cFilter FoundFilter = new cFilter();
                    foreach (cFilter filter in lstFilter.Items)
                    {
                        if (ExtractVarName(svar.Name, filter.Command) != "")
                        {
                            // check for longes filter
                            if (FoundFilter.Command.Length == 0 || (FoundFilter.Command.Length != 0 && FoundFilter.Command.Length < filter.Command.Length))
                            {
                                FoundFilter = filter;
                            }
                        }
                    }

                    if (FoundFilter.Command.Length != 0)
                    {
                        varRV = CreateFullVarName(ExtractVarName(svar.Name, FoundFilter.Command), FoundFilter);
                        //check for reference variable
                        if (varRV != "")
                        {
                            StratonVariable sRef = VarList.Find(s => s.Name == varRV);

                            if (sRef != null && CheckDatatype(svar) && CheckDatatype(sRef))
                            {
                                string sInstanceName = "UDFB_" + sRef.Name.Replace(' ', '_');

                                prg += "\r\n";
                                prg += "//----------------------------------------------------------------------------------\r\n";
                                prg += string.Format("//Variable: {0}\r\n\r\n", sRef.Name);
                                prg += string.Format("	for i := 0 to 31 do\r\n");
                                prg += string.Format("		LoStatus := SetBit(LoStatus, i, vsiGetBit({{{0}}}, i));\r\n", svar.Name);
                                prg += string.Format("		HiStatus := SetBit(HiStatus, i, vsiGetBit({{{0}}}, i + 32));\r\n", svar.Name);
                                prg += string.Format("	end_for;\r\n");

                                prg += "\r\n";
                                if (Convert.ToBoolean(zenonProject.Variables().Item(svar.Name).get_DynProperties("SBO")))
                                {
                                    dcl +=   string.Format("/V,L,SBONum(0)[0],0,{0}\r\n", sInstanceName);
                                    prg += string.Format("	{0}(true, HiStatus, LoStatus, Time#10s, false);\r\n", sInstanceName);
                                }
                                else
                                {
                                    dcl +=   string.Format("/V,L,COTNum(0)[0],0,{0}\r\n", sInstanceName);
                                    prg += string.Format("	{0}(HiStatus, LoStatus, false);\r\n", sInstanceName);
                                }

                                prg += "\r\n";
                                prg += string.Format("	if {0}.AssignValue then\r\n", sInstanceName);
                                prg += string.Format("		{{{0}}} := any_to_{1}({{{2}}});\r\n", sRef.Name, sRef.DataType, svar.Name);
                                prg += string.Format("	end_if;\r\n");

                                prg += "\r\n";
                                prg += string.Format("	for i := 0 to 31 do\r\n");
                                prg += string.Format("		vsiSetBit({{{0}}}, i, TestBit({1}.LoStatusOut, i));\r\n", svar.Name, sInstanceName);
                                prg += string.Format("		vsiSetBit({{{0}}}, i+32, TestBit({1}.HiStatusOut, i));\r\n", svar.Name, sInstanceName);
                                prg += string.Format("	end_for;\r\n");

                                bCodeCreated = true;
                            }
                        }
                    }
                }
                WriteFile(ProjectPath + "\\SIM_PROGRAM.dcl", dcl);
                WriteFile(ProjectPath + "\\SIM_PROGRAM.src", stHeader + prg);
            }
            catch (Exception e)
            {
                WriteLog("ERROR: " + e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
            return bCodeCreated;
        }

        /*
         * write file
         */
        private void WriteFile(string FileName, string Text)
        {
            using (TextWriter tw = new StreamWriter(FileName))
            {
                tw.Write(Text);
            }
        }

        /*
         * check for valid varabile straton datatype
         */
        private bool CheckDatatype(StratonVariable s)
        {
            switch (s.DataType)
            {
                case "BOOL":
                case "USINT":
                case "SINT":
                case "UINT":
                case "INT":
                case "DINT":
                case "UDINT":
                case "REAL":
                case "LREAL":
                case "STRING":
                    return true;
                default:
                    return false;
            }
        }

        /*
         * check "Full variable name" are filtered by "Pattern"
         * 
         * returns "extracted variable name (in straton)", if pattern mach "zenon full variable name" or empty if not     
         */
        private string ExtractVarName(string Var, string Pattern)
        {
            string[] split = Pattern.Split('*');
            if (split.Length != 2)
            {
                if (Var == Pattern)
                {
                    return Var;
                }
                else
                {
                    return "";
                }
            }

            try
            {
                if (Var.StartsWith(split[0]) && Var.EndsWith(split[1]))
                {
                    if (split[0].Length > 0)
                    {
                        Var = Var.Remove(0, split[0].Length);
                    }
                    if (split[1].Length > 0)
                    {
                        Var = Var.Remove(Var.Length - split[1].Length);
                    }
                    return Var;
                }
            }
            catch (Exception e)
            {
                WriteLog("ERROR: " + e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
            return "";
        }

        /*
         * build response variable name with original string
         * 
         * returns: response variable name or empty
         */
        private string CreateFullVarName(string Var, cFilter Pattern)
        {
            try
            {
                if (Pattern.Response.IndexOf('*') != -1)
                {
                    return Pattern.Response.Replace("*", Var);
                }
                else
                {
                    // if no "*" just compare with source variable name
                    return Var == Pattern.Command ? Pattern.Response : "";
                }
            }
            catch (Exception e)
            {
                WriteLog("ERROR: " + e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }

            return "";
        }

        /*
         * modify straton program "treeview (folders) item"
         */
        private void ModifyTreeView(string ProjectPath)
        {
            string straton_project = ProjectPath + "\\appli.xml";
            XmlTextReader reader = new XmlTextReader(straton_project);
            reader.XmlResolver = null;

            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            reader.Close();

            XmlNode old_SimFolder;
            XmlElement root = doc.DocumentElement;
            old_SimFolder = root.SelectSingleNode("/Appli/Folder[@Name='Driver Simulation']");
            if (old_SimFolder == null)
            {
                XmlElement myNewFolder = doc.CreateElement("Folder");
                myNewFolder.SetAttribute("Name", "Driver Simulation");
                myNewFolder.SetAttribute("Expand", "YES");
                myNewFolder.InnerXml = "<Program Name=\"SIM_PROGRAM\"/>";
                myNewFolder.InnerXml += "<Program Name=\"SBONum\"/>";
                myNewFolder.InnerXml += "<Program Name=\"COTNum\"/>";
                root.AppendChild(myNewFolder);
                doc.Save(straton_project);
            }
        }

        /*
         * modify straton "*.k5p - xml project file" 
         */
        private void ModifyProgramInProject(string ProjectPath)
        {
            string straton_project = ProjectPath + "\\appli.k5p";
            string dcl = "/P,SIM_PROGRAM,T,E\r\n";
            dcl += "/P,<5>#TRUE#\r\n";

            string content = string.Empty;

            if (!File.Exists(straton_project))
            {
                return;
            }

            try
            {
                content = File.ReadAllText(straton_project);

                // if program not already in project file, then append
                int pos = content.IndexOf("SIM_PROGRAM");
                if (pos == -1)
                {
                    pos = content.IndexOf("/P");
                    if (content[pos - 1] == '<')
                    {
                        pos--;
                    }
                    content = content.Insert(pos, dcl);
                    File.WriteAllText(straton_project, content);
                }
            }
            catch (Exception e)
            {
                WriteLog("ERROR: " + e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
        }

        /*
         * parse straton project for relevant variables 
         */
        private List<StratonVariable> SearchVariables(string ProjectPath)
        {
            List<StratonVariable> VarList = new List<StratonVariable>();
            StratonVariable variable = null;
            string straton_project = ProjectPath + "\\appli.k5p";

            if (!File.Exists(straton_project))
            {
                return null;
            }

            TextReader tr = null;
            try
            {
                tr = new StreamReader(straton_project);
                string content = string.Empty;

                while ((content = tr.ReadLine()) != null)
                {
                    if (content.StartsWith("/V,G,"))
                    {
                        variable = new StratonVariable();
                        variable.Name = content.Substring(content.LastIndexOf(",") + 1);
                        variable.ArraySize = Convert.ToInt32(content.Substring(content.IndexOf("[") + 1, content.IndexOf("]") - (content.IndexOf("[") + 1)));
                        variable.DataType = content.Substring(5, content.IndexOf("(") - 5);
                    }

                    if (content.StartsWith("/V,<1><syb>") && variable != null)
                    {
                        VarList.Add(variable);
                    }
                }
            }
            catch (Exception e)
            {
                WriteLog("ERROR: " + e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
            finally
            {
                if (tr != null)
                    tr.Close();
            }
            return VarList;
        }

        /*
         * refresh project list 
         */
        private void RefreshProjectList(string ProjectPath)
        {
            lstProject.Items.Clear();
            string DriverPath = ProjectPath + "zenon\\custom\\drivers";
            try
            {
                string[] DriverZip = Directory.GetFiles(DriverPath, "Simul_*.zip");
                if (DriverZip.Length > 0)
                {
                    lstProject.Enabled = true;
                    lstFilter.Enabled = true;
                    txtDst.Enabled = true;
                    txtSrc.Enabled = true;
                    btnAdd.Enabled = true;
                    btnModify.Enabled = true;
                    btnRemove.Enabled = true;

                    string sId;
                    IDriver zenonDriver;

                    string sDriverName; 
                    string sFilterName;
                    string sZipName; 
                    string sSimProjectName;

                    foreach (string p in DriverZip)
                    {
                        sId = p.Substring(p.LastIndexOf('_') + 1, p.LastIndexOf('.') - (p.LastIndexOf('_') + 1));
                        zenonDriver = GetDriverById(sId);
                        if (zenonDriver != null)
                        {
                            // add project item to project list
                            sDriverName = zenonDriver.Identification;
                            sFilterName = p.Replace(".zip", ".xml");
                            sZipName = p;
                            sSimProjectName = (string)zenonDriver.get_DynProperties("SimulName");
 
                            lstProject.Items.Add(new ListItemProject(sDriverName, sFilterName, sZipName, sSimProjectName));
                        }
                    }

                    if (lstProject.Items.Count != 0)
                    {
                        lstProject.SelectedIndex = 0;
                    }
                }
                else
                {
                    lstProject.Items.Add("no driver with \"driver simulation project\" found");
                    lstProject.Enabled = false;
                    lstFilter.Enabled = false;
                    txtDst.Enabled = false;
                    txtSrc.Enabled = false;
                    btnAdd.Enabled = false;
                    btnModify.Enabled = false;
                    btnRemove.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                WriteLog("ERROR: " + ex.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
        }

        /*
         * find driver by driver id
         */
        private IDriver GetDriverById(string strId)
        {
            for (int i = 0; i < zenonProject.Drivers().Count; i++)
            {
                IDriver iDriver = null;
                iDriver = zenonProject.Drivers().Item(i);
                if (iDriver != null)
                {
                    object objDriverId = iDriver.get_DynProperties("DriverId");
                    if (objDriverId.ToString().Equals(strId))
                    {
                        return iDriver;
                    }
                }
            }
            return null;
        }

        /*
         * clear input elements 
         */
        private void ClearInputElements()
        {
            txtSrc.Text = "";
            txtDst.Text = "";
        }

        /*
         * save filter settings
         */
        private void SaveFilter(string FileName)
        {
            TextWriter tw = null;
            try
            {
                // parse items to generic list        
                List<cFilter> filters = new List<cFilter>();
                foreach (cFilter item in lstFilter.Items)
                {
                    filters.Add(item);
                }

                XmlSerializer oSerializer = new XmlSerializer(filters.GetType());
                tw = new StreamWriter(FileName);
                oSerializer.Serialize(tw, filters);
            }
            catch (Exception e)
            {
                WriteLog("ERROR: " + e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
            finally
            {
                if (tw != null)
                    tw.Close();
            }
        }

        /*
         * load filter settings
         */
        private void LoadFilter(string FileName)
        {
            TextReader tr = null;

            lstFilter.Items.Clear();
            try
            {
                if (File.Exists(FileName))
                {
                    List<cFilter> filters = new List<cFilter>();

                    XmlSerializer oSerializer = new XmlSerializer(filters.GetType());
                    tr = new StreamReader(FileName);
                    filters = (List<cFilter>)oSerializer.Deserialize(tr);

                    foreach (cFilter item in filters)
                    {
                        lstFilter.Items.Add(item);
                    }
                }
            }
            catch (Exception e)
            {
                WriteLog("ERROR: " + e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
            finally
            {
                if (tr != null)
                    tr.Close();
            }
        }

        /*
         * save settings
         */
        private void SaveSettings(string FileName)
        {
            TextWriter tw = null;
            try
            {
                XmlSerializer oSerializer = new XmlSerializer(Settings.GetType());
                tw = new StreamWriter(FileName);
                oSerializer.Serialize(tw, Settings);
            }
            catch (Exception e)
            {
                WriteLog("ERROR: " + e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
            finally
            {
                if (tw != null)
                    tw.Close();
            }
        }

        /*
         * load settings
         */
        private void LoadSettings(string FileName)
        {
            TextReader tr = null;
            try
            {
                if (File.Exists(FileName))
                {
                    XmlSerializer oSerializer = new XmlSerializer(Settings.GetType());
                    tr = new StreamReader(FileName);
                    Settings = (cSettings)oSerializer.Deserialize(tr);
                }
            }
            catch (Exception e)
            {
                WriteLog("ERROR: " + e.Message, tpDebugPrintStyle.debugPrintError | tpDebugPrintStyle.debugPrintDebug2);
            }
            finally
            {
                if (tr != null)
                    tr.Close();
            }
        }

        /*
         * write on wizard dialog
         */
        private void WriteLog(string Message, tpDebugPrintStyle Priority)
        {
            if (bDialog)
            {
                // write to wizard dialog
                lstLog.Items.Add(Message);
                lstLog.SelectedIndex = lstLog.Items.Count - 1;
            }
            else
            {
                // write to x-win logger
                zenonWorkspace.Parent.DebugPrint(String.Format("SIM WIZ: {0}", Message), Priority);
            }
        }
    }
}
