#region Using Directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;
using System.IO.Ports;

#endregion Using Directives

namespace WorkspaceAddin
{
    #region Usings

    using _850_SSD_Addon;
    using System.Linq;
    using System.Drawing;
    using System.Reflection;
    using System.IO;
    using System.Xml.Serialization;
    using Telerik.WinControls.UI;

    using Hyperlink = Telerik.WinControls.UI.RadHyperlinkButton;

    #endregion Usings

    public class IEC_850_SSD_Addon : Form
    {
        #region Wizard Configuration
        private enum Module
        {
            [Description("Archives")] Archives,
            [Description("Allocations")] Allocations,
            [Description("Drivers")] Drivers,
            [Description("Files")] Files,
            [Description("Frames")] Frames,
            [Description("Functions")] Functions,
            [Description("Language Table")] LanguageTable,
            [Description("Menus")] Menus,
            [Description("Project")] Project,
            [Description("Standard Recipes")] Recipes,
            [Description("Reaction Matrizes")] Remas,
            [Description("Recipe Group Manager")] RGMRecipeGroups,
            [Description("Screens")] Screens,
            [Description("Scripts")] Scripts,
            [Description("Time Functions")] TimeFunctions,
            [Description("User Administration")] UserAdministration,
            [Description("Variables")] Variables,
            [Description("Data Types")] VariableTypes,
        }

        /// <summary>
        /// Gets the name of the wizard. The name displayed to the user in the configuration dialog.
        /// </summary>
        /// <returns>Name of the wizard</returns>
        public static string GetWizardName()
        {
            return "IEC 61850 SSD Import";
        }

        /// <summary>
        /// The displayed info text for the wizard in the configuration dialog.
        /// </summary>
        /// <returns>Summerized info text</returns>
        public static string GetWizardInfo()
        {
            return "This wizard imports files of type SSD based on SCL described in IEC 61850-6. " +
                "It generates a single line diagram in a predefined zenon screen. It uses definitions made in the wizard and the data from the SSD file. " +
                "Variables must be mapped manually afterwards. It does not provide a fully functional screen as no variable information is provided by the SSD file. ";
        }

        /// <summary>
        /// Gets the wizard category for the use in the UI so similar wizards can be grouped together.
        /// </summary>
        /// <returns>Category of the wizard</returns>
        public static string GetWizardCategory()
        {
            return "Energy";
        }

        /// <summary>
        /// Determines whether this instance is zen on wizard. Mandatory.
        /// </summary>
        /// <returns><c>true</c> if this instance is zen on wizard; otherwise, <c>false</c>.</returns>
        public static bool IsZenOnWizard()
        {
            return true;
        }

        /// <summary>
        /// Version of the wizard. Currently not used, required for compatibility
        /// </summary>
        /// <returns>Version of the wizard</returns>
        public static int GetWizardVersion()
        {
            return 0;
        }

        /// <summary>
        /// Called by the Workspace. A project check that failed has already closed the form.
        /// </summary>
        public void StartWizard()
        {
            if (!IsDisposed)
            {
                ShowDialog();
            }
        }

        #endregion Wizard Configuration

        public zenOn.IZenWorkspace myZenWork;
        private ErrorProvider noScreenAvailableErrorProvider; /*< Error provider instance */
        private int ImportCanceled;
        private BackgroundWorker bWorker = new System.ComponentModel.BackgroundWorker();


        public IEC_850_SSD_Addon()
        {
            InitializeComponent();
        }

        public IEC_850_SSD_Addon(zenOn.IZenWorkspace myZenWorkspace)
        {
            bWorker = new System.ComponentModel.BackgroundWorker();
            IgnoreSelection = true;


            InitializeComponent();

            //symbol TreeView Icon

            ImageList tImgList = new ImageList();
            tImgList.Images.Add("error", global::WorkspaceAddin.Properties.Resources.error);
            tImgList.Images.Add("check", global::WorkspaceAddin.Properties.Resources.check);
            tImgList.Images.Add("warning", global::WorkspaceAddin.Properties.Resources.warning);

            trvSymbols.ImageList = tImgList;

            myZenWork = myZenWorkspace;

            if (myZenWork == null)
            {
                System.Windows.Forms.MessageBox.Show("There is no workspace loaded. Load a workspace!",
                                                        "ERROR",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
                Close();
                return;
            }

            if (myZenWork.ActiveDocument == null)
            {
                System.Windows.Forms.MessageBox.Show("There is no active project. Load a project!",
                                                       "ERROR",
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Error);
                Close();
                return;
            }

            if (myZenWork.ActiveDocument.IsGlobal)
            {
                System.Windows.Forms.MessageBox.Show("This is a global project. Please select another project",
                                                       "ERROR",
                                                       MessageBoxButtons.OK,
                                                       MessageBoxIcon.Error);
                Close();
                return;
            }

            if ((bool)myZenWork.ActiveDocument.get_DynProperties("MultiUser"))
            {
                string sMsg = "The project " + myZenWork.ActiveDocument.Name + " is a multi-user project." + Environment.NewLine + Environment.NewLine;

                List<Module> ModulesToCheck = new List<Module>
                {
                    Module.Screens
                };

                Cursor.Current = Cursors.WaitCursor;
                Dictionary<Module, bool> modulesStatus = CheckModules(ModulesToCheck, myZenWork.ActiveDocument);
                Cursor.Current = Cursors.Default;
                var negative_result = modulesStatus.Any(kvp => !kvp.Value);

                if (negative_result)
                {
                    sMsg += "Enable changes to all items of the following module(s):" + Environment.NewLine;
                }

                foreach (var module in modulesStatus)
                {
                    if (!module.Value)
                    {
                        sMsg += " - " + module.Key.ToDescription() + Environment.NewLine;
                    }
                }

                if (negative_result)
                {
                    sMsg += Environment.NewLine + "Further ensure that changes to the following modules are enabled:" + Environment.NewLine;
                }
                else
                {
                    sMsg += "Ensure that changes to the following modules are enabled:" + Environment.NewLine;
                }
                sMsg += " - Symbols" + Environment.NewLine + Environment.NewLine;

                if (!negative_result)
                {
                    sMsg += "If changes to these modules are already enabled, press \"OK\" to continue, otherwise press \"Cancel\" and enable changes to these modules manually in the Editor.";
                    if (System.Windows.Forms.MessageBox.Show(sMsg,
                                                        "Information",
                                                        MessageBoxButtons.OKCancel,
                                                        MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        Close();
                        return;
                    }
                }
                else if (System.Windows.Forms.MessageBox.Show(sMsg,
                                                        "Information",
                                                        MessageBoxButtons.OK,
                                                        MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    Close();
                    return;
                }
            }

            SetComponents();
            InsertScalingControls();
        }
      
        


        private void SetComponents()
        {
            InitErrorProvider();

            Controller.GetInstance().SetActiveDocument(myZenWork.ActiveDocument);
            Controller.GetInstance().ParseZenonScreens();
            Controller.GetInstance().Abort += IEC_850_SSD_Addon_Abort;

            cmbSymbols.DataSource = Controller.GetInstance().GetSymbols();
            cmbSymbols.DisplayMember = "Name";
            btnImportSymbols.Enabled = false;

            //TreeView Symbols
            if (getSymbolsTreeView() == false)
            {
                TreeNode tNode = new TreeNode("No Symbols Found");
                tNode.ImageIndex = 0;
                tNode.SelectedImageIndex = 0;
                trvSymbols.Nodes.Add(tNode);
            }

            IEC_850_SSD_Addon_Settings lSettings = new IEC_850_SSD_Addon_Settings();
            nudRatio.Value = lSettings.Ratio;

            rbtBottom.Checked = !lSettings.IsBayTextUp;
            rbtTop.Checked = lSettings.IsBayTextUp;

            tbxFileName.Text = Controller.GetInstance().GetSelectedFileName();
        }

        void IEC_850_SSD_Addon_Abort(object sender, EventArgs e)
        {
            ImportCanceled = 2;
            bWorker.CancelAsync();
        }

        #region Helper

        private void SelectUpdate(String pTag, String pSearchValue, RadGridView pRgv)
        {
            foreach (GridViewRowInfo tRow in pRgv.Rows)
            {
                if (tRow.Cells[pTag].Value.ToString() == pSearchValue)
                {
                    pRgv.ClearSelection();
                    pRgv.HideSelection = false;
                    pRgv.Rows[0].IsCurrent = false;
                    tRow.IsCurrent = true;
                    tRow.IsSelected = true;
                }

            }
        }

        #endregion Helper

        private void InsertScalingControls()
        {

            int irow = 0;
            int itop = 0;

            foreach (usrScalingFactor ltype in ScalingItems.GetInstance().ScalingControls)
            {
                ltype.AutoSize = true;
                ltype.Visible = true;

                if (irow == 4)
                {
                    itop = 0;
                }

                ltype.Top = itop;

                if (irow >= 4)
                {
                    ltype.Parent = panScaling2;

                }
                else
                {
                    ltype.Parent = panScaling1;
                }


                irow++;
                itop += 52;
            }
        Refresh();


        }

        private void InitErrorProvider()
        {
            noScreenAvailableErrorProvider = new ErrorProvider();
            noScreenAvailableErrorProvider.Icon = global::WorkspaceAddin.Properties.Resources.errorIcon;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            var lSettings = new IEC_850_SSD_Addon_Settings();

            int iElementCount = Controller.GetInstance().ElementsOnScreen(lSettings.SelectedScreen);

            if (iElementCount != 0)
            {
                if (DialogResult.Cancel == MessageBox.Show("There are already " + iElementCount + " elements on " +
                                            lSettings.SelectedScreen + Environment.NewLine +
                                            "Do you want to continue?", 
                                            "Elements",
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question))
                { 
                    return;
                }
                
            }

            btnSave.Enabled = false;
            groupBox2.Enabled = false;

            ImportSymLogic();

            bWorker.WorkerReportsProgress = true;
            bWorker.DoWork += bWorker_DoWork;
            bWorker.RunWorkerCompleted += bWorker_RunWorkerCompleted;
            bWorker.ProgressChanged += BWorkerOnProgressChanged;
            bWorker.WorkerSupportsCancellation = true;

            bWorker.RunWorkerAsync();
        }
        
        private void BWorkerOnProgressChanged(object pSender, ProgressChangedEventArgs pProgressChangedEventArgs)
        {
            pgbDrawing.Value = pProgressChangedEventArgs.ProgressPercentage;
        }

        private void bWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ImportCanceled == 1)
            {
                MessageBox.Show("Import was canceled!", 
                    "Import Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            
            if (ImportCanceled == 2)
            {
                MessageBox.Show("Couldn't parse file, please check if valid ssd file",
                    "Import Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (e.Error != null)
            {
                MessageBox.Show("Import failed: " + e.Error.Message,
                    "Import Information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            MessageBox.Show("Import finished!",
                "Import", MessageBoxButtons.OK, MessageBoxIcon.Information);

            groupBox2.Enabled = true;
            btnSave.Enabled = true;
            Close();
        }

        private void bWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            try
            {
                Controller.GetInstance().LoadXML();

                var lSettings = new IEC_850_SSD_Addon_Settings();

                Controller.GetInstance().DrawZenonSymbols(lSettings.SelectedScreen, (int)nudRatio.Value, worker);
                
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                throw;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (bWorker.IsBusy)
            {
                bWorker.CancelAsync();
                ImportCanceled = 1;
            }
            else
            {
                Close();
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            Controller.GetInstance().SetSelectedFile();
            tbxFileName.Text = Controller.GetInstance().GetSelectedFileName();            
        }

        private void IEC_850_SSD_Addon_Load(object sender, EventArgs e)
        {
            List<ZenonScreen> slScreenList = Controller.GetInstance().GetScreenList();
            slScreenList.Sort(new AlphanumComparatorFast());

            if (slScreenList.Count == 0)
            {
                noScreenAvailableErrorProvider.SetError(btnSave, "No Screens available");
                btnSave.Enabled = false;
                return;
            }

            rgvScreens.DataSource = slScreenList;

            foreach (GridViewDataColumn col in rgvScreens.Columns)
            {
                string sColumnName = col.Name;
                switch (sColumnName)
                {
                    case "ElementCount":
                        col.IsVisible = false;
                        break;
                }

            }
            
            var lSettings = new IEC_850_SSD_Addon_Settings();
            if (lSettings.SelectedScreen == string.Empty && slScreenList.Count > 0)
            {
                lSettings.SelectedScreen = slScreenList[0].ScreenName;
                lSettings.Save();
            }
        }

        private void cmbSymbols_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cmbSymbols.SelectedItem != null)
            {
                if ((cmbSymbols.SelectedItem as SymFiles).Name != "local")
                {
                    trvSymbols.Nodes.Clear();
                    btnImportSymbols.Enabled = true;
                }
                else
                {
                    trvSymbols.Nodes.Clear();                   
                    btnImportSymbols.Enabled = false;

                    if(getSymbolsTreeView() == false)
                    {
                        TreeNode tNode = new TreeNode("No Symbols Found");
                        tNode.ImageIndex = 0;
                        tNode.SelectedImageIndex = 0;
                        trvSymbols.Nodes.Add(tNode);
                    }

                }
            }
        }

        private void btnImportSymbols_Click(object sender, EventArgs e)
        {
            ImportSymLogic();
        }

        private void ImportSymLogic()
        {
            SymFiles tFile = (cmbSymbols.SelectedItem as SymFiles);

            if (tFile.Name != "local" && Controller.GetInstance().ImportSymbols(tFile) == true)
            {
                cmbSymbols.SelectedIndex = 0;
                btnImportSymbols.Enabled = false;

                if (getSymbolsTreeView() == false)
                {
                    trvSymbols.Nodes.Clear();
                }

            }
            else if((cmbSymbols.SelectedItem as SymFiles).Name != "local")
            {
                TreeNode tNode = new TreeNode("Couldn't Import File " + tFile.Name);
                tNode.ImageIndex = 0;
                tNode.SelectedImageIndex = 0;
                trvSymbols.Nodes.Add(tNode);
                
            }
        }

        private bool getSymbolsTreeView()
        {

            List<string> completeMiss = new List<string>();
            List<string> available = new List<string>();
            List<string> eitherMiss = new List<string>();



            if (Controller.GetInstance().ValditadLocalSymbols(out completeMiss, out available, out eitherMiss))
            {

                #region Node Setup

                trvSymbols.Nodes.Clear();

                foreach (var miss in completeMiss)
                {

                    TreeNode tNode = new TreeNode(miss);
                    tNode.ImageIndex = 0;
                    tNode.SelectedImageIndex = 0;
                    tNode.ToolTipText = "All " + miss + " symbol variations are missing";
                    trvSymbols.Nodes.Add(tNode);
                }

                foreach (var miss in eitherMiss)
                {

                    TreeNode tNode = new TreeNode(miss);
                    tNode.ImageIndex = 2;
                    tNode.SelectedImageIndex = 2;
                    tNode.ToolTipText = "Some " + miss + " symbol variations are missing";
                    trvSymbols.Nodes.Add(tNode);
                }

                foreach (var avail in available)
                {

                    TreeNode tNode = new TreeNode(avail);
                    tNode.ImageIndex = 1;
                    tNode.SelectedImageIndex = 1;
                    tNode.ToolTipText = "All " + avail + " symbols are available";
                    trvSymbols.Nodes.Add(tNode);
                }
                #endregion Node Setup

            }
            else
            {
                return false;
            }

            return true;
        }



        private void nudRatio_ValueChanged(object sender, EventArgs e)
        {
            IEC_850_SSD_Addon_Settings lSettings = new IEC_850_SSD_Addon_Settings();
            lSettings.Ratio = int.Parse(nudRatio.Value.ToString());
            lSettings.Save();
        }

        private bool IgnoreSelection = true; /*< Needed, because there will be a selection changed event on see "rgwScreens_DataBindingComplete"  */
        private void rgvScreens_SelectionChanged(object sender, EventArgs e)
        {
            if (rgvScreens.SelectedRows.Count == 1)
            {
                if (!IgnoreSelection)
                {
                    string sSelectedScreen = rgvScreens.SelectedRows[0].Cells["ScreenName"].Value.ToString();

                    IEC_850_SSD_Addon_Settings lSettings = new IEC_850_SSD_Addon_Settings();
                    lSettings.SelectedScreen = sSelectedScreen;
                    lSettings.Save();
                }
                else
                {
                    IgnoreSelection = false;
                }
            }
        }

        private void rgvScreens_DataBindingComplete(object sender, GridViewBindingCompleteEventArgs e)
        {
            IEC_850_SSD_Addon_Settings lSettings = new IEC_850_SSD_Addon_Settings();

            if (Controller.GetInstance().ProjectContainsScreen())
            {
                SelectUpdate("ScreenName", lSettings.SelectedScreen, rgvScreens);
            }
            else if (Controller.GetInstance().GetScreenList().Count > 0)
            {
                rgvScreens.Rows[0].IsCurrent = true;
                rgvScreens.Rows[0].IsSelected = true;
                string sSelectedScreen = rgvScreens.SelectedRows[0].Cells["ScreenName"].Value.ToString();
                lSettings.SelectedScreen = sSelectedScreen;
                lSettings.Save();
            }

            GridViewDataColumnCollection dataViewColumns = rgvScreens.Columns;
            dataViewColumns[0].HeaderText = "Name";
            dataViewColumns[1].HeaderText = "Type";
        }

        private void IEC_850_SSD_Addon_FormClosed(object sender, FormClosedEventArgs e)
        {
            if(bWorker.IsBusy)
            {
                bWorker.CancelAsync();
            }
            Controller.DisposeInstance();
        }

        #region MultiUserCheck
        /// <summary>
        /// Checks writing rights of specific Editor modules.
        /// </summary>
        /// <param name="pModulesToCheck">List of modules to check</param>
        /// <param name="pProject">Current project</param>
        /// <returns>Dictionary containing all modules and as value the status if writing rights are granted</returns>
        private Dictionary<Module, bool> CheckModules(List<Module> pModulesToCheck, zenOn.IProject pProject)
        {
            Dictionary<Module, bool> resultContainer = new Dictionary<Module, bool>();

            bool doesItemHaveWriteRights;

            foreach (Module mod in pModulesToCheck)
            {
                doesItemHaveWriteRights = true;
                switch (mod)
                {
                    case Module.Allocations:
                        resultContainer.Add(Module.Allocations, pProject.VarAssignments().IsCheckedOut());
                        break;
                    case Module.Archives:
                        resultContainer.Add(Module.Archives, pProject.ArchivesED().IsCheckedOut());
                        break;
                    case Module.Drivers:
                        for (int i = 0; i < pProject.Drivers().Count; i++ )
                        {
                            if (!pProject.Drivers().Item(i).IsCheckedOut())
                            {
                                doesItemHaveWriteRights = false;
                                break;
                            }
                        }
                        resultContainer.Add(Module.Drivers, doesItemHaveWriteRights);
                        break;
                    case Module.Files:
                        foreach (zenOn.tpModulePaths module in Enum.GetValues(typeof(zenOn.tpModulePaths)))
                        {
                            if (pProject.FileManager().FolderItem(module) != null)
                            {
                                if (IsAnyItemReadOnly(pProject.FileManager().FolderItem(module)))
                                {
                                    doesItemHaveWriteRights = false;
                                    break;
                                }
                            }
                        }
                        resultContainer.Add(Module.Files, doesItemHaveWriteRights);
                        break;
                    case Module.Frames:
                        for (int i = 0; i < pProject.Templates().Count; i++)
                        {
                            if (!pProject.Templates().Item(i).IsCheckedOut())
                            {
                                doesItemHaveWriteRights = false;
                                break;
                            }
                        }
                        resultContainer.Add(Module.Frames, doesItemHaveWriteRights);
                        break;
                    case Module.Functions:
                        for (int i = 0; i < pProject.RtFunctions().Count; i++)
                        {
                            if (!pProject.RtFunctions().Item(i).IsCheckedOut())
                            {
                                doesItemHaveWriteRights = false;
                                break;
                            }
                        }
                        resultContainer.Add(Module.Functions, doesItemHaveWriteRights);
                        break;
                    case Module.LanguageTable:
                        zenOn.tpModulePaths langModul = zenOn.tpModulePaths.FPT_LANGUAGE;
                        if (pProject.FileManager().FolderItem(langModul) != null)
                        {
                            if (IsAnyItemReadOnly(pProject.FileManager().FolderItem(langModul)))
                            {
                                doesItemHaveWriteRights = false;
                            }
                        }
                        resultContainer.Add(Module.LanguageTable, doesItemHaveWriteRights);
                        break;
                    case Module.Menus:
                        resultContainer.Add(Module.Menus, pProject.ZenMenus().IsCheckedOut());
                        break;
                    case Module.Project:
                        resultContainer.Add(Module.Project, pProject.IsCheckedOut());
                        break;
                    case Module.Recipes:
                        resultContainer.Add(Module.Recipes, pProject.Recipes().IsCheckedOut());
                        break;
                    case Module.Remas:
                        resultContainer.Add(Module.Remas, pProject.Remas().IsCheckedOut());
                        break;
                    case Module.RGMRecipeGroups:
                        resultContainer.Add(Module.RGMRecipeGroups, pProject.RGMGroups().IsCheckedOut());
                        break;
                    case Module.Screens:
                        for (int i = 0; i < pProject.DynPictures().Count; i++)
                        {
                            if (!pProject.DynPictures().Item(i).IsCheckedOut())
                            {
                                doesItemHaveWriteRights = false;
                                break;
                            }
                        }
                        resultContainer.Add(Module.Screens, doesItemHaveWriteRights);
                        break;
                    case Module.Scripts:
                        resultContainer.Add(Module.Scripts, pProject.Scripts().IsCheckedOut());
                        break;
                    case Module.TimeFunctions:
                        for (int i = 0; i < pProject.TimeFunctions().Count; i++)
                        {
                            if (!pProject.TimeFunctions().Item(i).IsCheckedOut())
                            {
                                doesItemHaveWriteRights = false;
                                break;
                            }
                        }
                        resultContainer.Add(Module.TimeFunctions, doesItemHaveWriteRights);
                        break;
                    case Module.UserAdministration:
                        resultContainer.Add(Module.UserAdministration, pProject.Passwords().IsCheckedOut());
                        break;
                    case Module.Variables:
                        for (int i = 0; i < pProject.Variables().Count; i++)
                        {
                            if (!pProject.Variables().Item(i).IsCheckedOut())
                            {
                                doesItemHaveWriteRights = false;
                                break;
                            }
                        }
                        resultContainer.Add(Module.Variables, doesItemHaveWriteRights);
                        break;
                    case Module.VariableTypes:
                        for (int i = 0; i < pProject.VarTypes().Count; i++)
                        {
                            if (!pProject.VarTypes().Item(i).IsCheckedOut())
                            {
                                doesItemHaveWriteRights = false;
                                break;
                            }
                        }
                        resultContainer.Add(Module.VariableTypes, doesItemHaveWriteRights);
                        break;
                }
            }

            return resultContainer;
        }

        /// <summary>
        /// Check recursivly if any Item is read-only.
        /// </summary>
        /// <param name="pFolder">Item to check</param>
        /// <returns>Value if any read-only item was found</returns>
        private bool IsAnyItemReadOnly(zenOn.IFileManagerFolder pFolder)
        {
            for (int i = 0; i < pFolder.FileCount; i++)
            {
                if (!pFolder.FileItem(i).IsCheckedOut())
                {
                    return true;
                }
            }

            for (int i = 0; i < pFolder.FolderCount; i++)
            {
                zenOn.IFileManagerFolder child = pFolder.FolderItem(i);

                for (int j = 0; j < child.FileCount; j++)
                {

                    if (!child.FileItem(j).IsCheckedOut())
                    {
                        return true;
                    }
                }

                if (IsAnyItemReadOnly(child))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion MultiUserCheck
        private void rbtTop_CheckedChanged(object sender, EventArgs e)
        {
            IEC_850_SSD_Addon_Settings lSettings = new IEC_850_SSD_Addon_Settings();
            lSettings.IsBayTextUp = rbtTop.Checked;
            lSettings.Save();
        }

        private void rbtBottom_CheckedChanged(object sender, EventArgs e)
        {
            IEC_850_SSD_Addon_Settings lSettings = new IEC_850_SSD_Addon_Settings();
            lSettings.IsBayTextUp = rbtTop.Checked;
            lSettings.Save();
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        private void panScaling1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void groupBox6_Enter(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.ProgressBar pgbDrawing;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Panel panScaling2;
        private System.Windows.Forms.Panel panScaling1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown nudRatio;
        private Telerik.WinControls.UI.RadGridView rgvScreens;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox6;
        private Telerik.WinControls.Themes.Office2007SilverTheme office2007SilverTheme1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TreeView trvSymbols;
        private System.Windows.Forms.ComboBox cmbSymbols;
        private System.Windows.Forms.Button btnImportSymbols;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxFileName;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbtTop;
        private System.Windows.Forms.RadioButton rbtBottom;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pgbDrawing = new System.Windows.Forms.ProgressBar();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.trvSymbols = new System.Windows.Forms.TreeView();
            this.cmbSymbols = new System.Windows.Forms.ComboBox();
            this.btnImportSymbols = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxFileName = new System.Windows.Forms.TextBox();
            this.btnImport = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rgvScreens = new Telerik.WinControls.UI.RadGridView();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panScaling2 = new System.Windows.Forms.Panel();
            this.panScaling1 = new System.Windows.Forms.Panel();
            this.nudRatio = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rbtTop = new System.Windows.Forms.RadioButton();
            this.rbtBottom = new System.Windows.Forms.RadioButton();
            this.office2007SilverTheme1 = new Telerik.WinControls.Themes.Office2007SilverTheme();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rgvScreens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgvScreens.MasterTemplate)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRatio)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(684, 650);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(91, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(782, 650);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(91, 30);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Import";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pgbDrawing
            // 
            this.pgbDrawing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pgbDrawing.Location = new System.Drawing.Point(9, 650);
            this.pgbDrawing.Name = "pgbDrawing";
            this.pgbDrawing.Size = new System.Drawing.Size(669, 29);
            this.pgbDrawing.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgbDrawing.TabIndex = 10;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(9, 13);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(867, 632);
            this.tabControl1.TabIndex = 11;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(859, 606);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Configuration";
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.trvSymbols);
            this.groupBox4.Controls.Add(this.cmbSymbols);
            this.groupBox4.Controls.Add(this.btnImportSymbols);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Location = new System.Drawing.Point(14, 79);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(398, 142);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Symbols needed in active project symbol library";
            // 
            // trvSymbols
            // 
            this.trvSymbols.Location = new System.Drawing.Point(14, 22);
            this.trvSymbols.Name = "trvSymbols";
            this.trvSymbols.Size = new System.Drawing.Size(224, 99);
            this.trvSymbols.TabIndex = 0;
            this.trvSymbols.ShowNodeToolTips = true;
            // 
            // cmbSymbols
            // 
            this.cmbSymbols.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSymbols.FormattingEnabled = true;
            this.cmbSymbols.Location = new System.Drawing.Point(246, 40);
            this.cmbSymbols.Name = "cmbSymbols";
            this.cmbSymbols.Size = new System.Drawing.Size(133, 21);
            this.cmbSymbols.TabIndex = 9;
            this.cmbSymbols.SelectionChangeCommitted += new System.EventHandler(this.cmbSymbols_SelectionChangeCommitted);
            // 
            // btnImportSymbols
            // 
            this.btnImportSymbols.Location = new System.Drawing.Point(246, 92);
            this.btnImportSymbols.Name = "btnImportSymbols";
            this.btnImportSymbols.Size = new System.Drawing.Size(91, 30);
            this.btnImportSymbols.TabIndex = 10;
            this.btnImportSymbols.Text = "Import Symbols";
            this.btnImportSymbols.UseVisualStyleBackColor = true;
            this.btnImportSymbols.Click += new System.EventHandler(this.btnImportSymbols_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(246, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Symbols";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.tbxFileName);
            this.groupBox5.Controls.Add(this.btnImport);
            this.groupBox5.Location = new System.Drawing.Point(14, 15);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(398, 47);
            this.groupBox5.TabIndex = 15;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Import";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(72, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "File:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxFileName
            // 
            this.tbxFileName.Location = new System.Drawing.Point(139, 16);
            this.tbxFileName.Name = "tbxFileName";
            this.tbxFileName.ReadOnly = true;
            this.tbxFileName.Size = new System.Drawing.Size(203, 20);
            this.tbxFileName.TabIndex = 5;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(349, 16);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(30, 22);
            this.btnImport.TabIndex = 4;
            this.btnImport.Text = "...";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.groupBox6.Controls.Add(this.rgvScreens);
            this.groupBox6.Location = new System.Drawing.Point(431, 15);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(412, 487);
            this.groupBox6.TabIndex = 16;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Import to screen";
            this.groupBox6.Enter += new System.EventHandler(this.groupBox6_Enter);
            // 
            // rgvScreens
            // 
            this.rgvScreens.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.rgvScreens.AutoSizeRows = true;
            this.rgvScreens.BackColor = System.Drawing.SystemColors.Control;
            this.rgvScreens.Location = new System.Drawing.Point(6, 19);
            this.rgvScreens.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.rgvScreens.MasterTemplate.EnableFiltering = true;
            this.rgvScreens.Name = "rgvScreens";
            this.rgvScreens.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.rgvScreens.ReadOnly = true;
            this.rgvScreens.RootElement.AccessibleDescription = null;
            this.rgvScreens.RootElement.AccessibleName = null;
            this.rgvScreens.RootElement.ControlBounds = new System.Drawing.Rectangle(6, 19, 240, 150);
            this.rgvScreens.Size = new System.Drawing.Size(400, 462);
            this.rgvScreens.TabIndex = 0;
            this.rgvScreens.Text = "radGridView1";
            this.rgvScreens.ThemeName = "Office2007Silver";
            this.rgvScreens.SelectionChanged += new System.EventHandler(this.rgvScreens_SelectionChanged);
            this.rgvScreens.DataBindingComplete += new Telerik.WinControls.UI.GridViewBindingCompleteEventHandler(this.rgvScreens_DataBindingComplete);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.panScaling2);
            this.groupBox2.Controls.Add(this.panScaling1);
            this.groupBox2.Controls.Add(this.nudRatio);
            this.groupBox2.Location = new System.Drawing.Point(14, 235);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(398, 340);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Scale and layout";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(103, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Global scaling factor";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panScaling2
            // 
            this.panScaling2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.panScaling2.Location = new System.Drawing.Point(199, 77);
            this.panScaling2.Name = "panScaling2";
            this.panScaling2.Size = new System.Drawing.Size(180, 251);
            this.panScaling2.TabIndex = 14;
            // 
            // panScaling1
            // 
            this.panScaling1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.panScaling1.Location = new System.Drawing.Point(14, 77);
            this.panScaling1.Name = "panScaling1";
            this.panScaling1.Size = new System.Drawing.Size(180, 251);
            this.panScaling1.TabIndex = 13;
            this.panScaling1.Paint += new System.Windows.Forms.PaintEventHandler(this.panScaling1_Paint);
            // 
            // nudRatio
            // 
            this.nudRatio.Location = new System.Drawing.Point(14, 42);
            this.nudRatio.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudRatio.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudRatio.Name = "nudRatio";
            this.nudRatio.Size = new System.Drawing.Size(100, 20);
            this.nudRatio.TabIndex = 3;
            this.nudRatio.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudRatio.ValueChanged += new System.EventHandler(this.nudRatio_ValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.rbtTop);
            this.groupBox3.Controls.Add(this.rbtBottom);
            this.groupBox3.Location = new System.Drawing.Point(431, 517);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(412, 58);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Layout";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(93, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Bay name position";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rbtTop
            // 
            this.rbtTop.AutoSize = true;
            this.rbtTop.Checked = true;
            this.rbtTop.Location = new System.Drawing.Point(192, 25);
            this.rbtTop.Name = "rbtTop";
            this.rbtTop.Size = new System.Drawing.Size(44, 17);
            this.rbtTop.TabIndex = 1;
            this.rbtTop.TabStop = true;
            this.rbtTop.Text = "Top";
            this.rbtTop.UseVisualStyleBackColor = true;
            this.rbtTop.CheckedChanged += new System.EventHandler(this.rbtTop_CheckedChanged);
            // 
            // rbtBottom
            // 
            this.rbtBottom.AutoSize = true;
            this.rbtBottom.Location = new System.Drawing.Point(250, 25);
            this.rbtBottom.Name = "rbtBottom";
            this.rbtBottom.Size = new System.Drawing.Size(58, 17);
            this.rbtBottom.TabIndex = 2;
            this.rbtBottom.TabStop = true;
            this.rbtBottom.Text = "Bottom";
            this.rbtBottom.UseVisualStyleBackColor = true;
            this.rbtBottom.CheckedChanged += new System.EventHandler(this.rbtBottom_CheckedChanged);
            // 
            // IEC_850_SSD_Addon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(884, 683);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pgbDrawing);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(900, 722);
            this.MinimumSize = new System.Drawing.Size(900, 722);
            this.Name = "IEC_850_SSD_Addon";
            this.ShowIcon = false;
            this.Text = "IEC 61850 SSD Import";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.IEC_850_SSD_Addon_FormClosed);
            this.Load += new System.EventHandler(this.IEC_850_SSD_Addon_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rgvScreens.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgvScreens)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRatio)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }

}
