using System;
using System.Linq;
using System.Windows.Forms;
using zenOn;
using WorkspaceAddin.IEC61850Addon.Controls;
using WorkspaceAddin.IEC61850Addon.Data;
using WorkspaceAddin.IEC61850Addon.Model;

namespace WorkspaceAddin
{
    /// <summary>
    /// IEC 61850 driver configuration: the connections and reports of an SCL file (left tree) are
    /// dragged into the project's IEC850 driver configurations (right tree), which OK writes back.
    /// </summary>
    public class MainDialog : Form
    {
        #region Main Methods
        public static string GetWizardName() { return "IEC 61850 Driver Configuration Dialog"; }
        public static string GetWizardInfo() { return "Configures connections, reports and variables of IEC850 drivers from SCL files"; }
        public static string GetWizardCategory() { return "Energy"; }

        public static Boolean IsZenOnWizard() { return true; }
        public static int GetWizardVersion() { return 1; }
        public void StartWizard()
        {
            this.Show();
        }
        #endregion

        /// <summary>
        /// The active project, for the model classes that create drivers, hosts and variables.
        /// </summary>
        public static IProject project;

        public static void CreateZenonVariable(RepVariable variable)
        {
            new zenonAccess(project).CreateZenonVariable(variable);
        }

        public IZenWorkspace zenonWorkspace;
        public TreeViewDrag tvFile = new TreeViewDrag { Left = 12, Top = 41, Width = 420, Height = 380 };
        public TreeViewDrag tvConfig = new TreeViewDrag { Left = 450, Top = 41, Width = 420, Height = 380 };
        public ListBox lbMessages = new ListBox { Left = 12, Top = 430, Width = 858, Height = 95 };
        private Button btnLoad = new Button { Text = "Load SCL file...", Left = 12, Top = 10, Width = 150 };
        private Button btnOk = new Button { Text = "OK", Left = 714, Top = 535, Width = 75 };
        private Button btnCancel = new Button { Text = "Cancel", Left = 795, Top = 535, Width = 75 };

        public MainDialog(IZenWorkspace myZenWorkspace)
        {
            Text = GetWizardName();
            ClientSize = new System.Drawing.Size(882, 570);
            Controls.AddRange(new Control[] { btnLoad, tvFile, tvConfig, lbMessages, btnOk, btnCancel });
            zenonWorkspace = myZenWorkspace;
            if (zenonWorkspace == null)
            {
                MessageBox.Show("There is no workspace loaded. Load a workspace!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
            if (zenonWorkspace.ActiveDocument == null)
            {
                MessageBox.Show("There is no active project. Load a project!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
            if (zenonWorkspace.ActiveDocument.IsGlobal)
            {
                MessageBox.Show("This is a global project. Please select another project", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
            if (!zenonWorkspace.ActiveDocument.IsCheckedOut())
            {
                MessageBox.Show("This is a multi-user project. Please select another project", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
            project = zenonWorkspace.ActiveDocument;

            MessageObserver.Instance.MessageReceived += ShowMessage;
            FormClosed += (s, e) => MessageObserver.Instance.MessageReceived -= ShowMessage;
            btnLoad.Click += btnLoad_Click;
            btnOk.Click += btnOk_Click;
            btnCancel.Click += (s, e) => Close();
            // A drag from the file tree ends on the config tree's DragLeave, which inserts the
            // nodes QueryFeedBack took while the drag was over it.
            tvFile.ItemDrag += (s, e) => tvFile.DoDragDrop(tvFile.m_coll, DragDropEffects.Copy);
            tvConfig.DragOver += (s, e) => tvConfig.QueryFeedBack(tvFile.m_coll);

            var drivers = Enumerable.Range(0, project.Drivers().Count).Select(i => project.Drivers().Item(i)).ToList();
            Data.Instance.LoadConfigFiles(drivers, project.get_ModulePath(tpModulePaths.PATH_PROJECT));
            tvConfig.FillConfig();
        }

        private void ShowMessage(string message)
        {
            lbMessages.Items.Add(message);
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog { Filter = Globals.FILEDIALOG_FILTER };
            if (ofd.ShowDialog() == DialogResult.OK)
                LoadFile(ofd.FileName);
        }

        /// <summary>
        /// Keeps the file in the settings, where the data reads it from, and shows it in the file tree.
        /// </summary>
        public void LoadFile(string fileName)
        {
            var settings = new AddonProperties();
            settings.SelectedFile = fileName;
            settings.Save();
            Data.Instance.LoadXmlFile();
            if (Data.Instance.ScdData != null)
                tvFile.FillScd();
        }

        /// <summary>
        /// Removes the deleted drivers, then creates each configured driver the project lacks and
        /// writes its text file.
        /// </summary>
        public void btnOk_Click(object sender, EventArgs e)
        {
            foreach (Driver driver in Data.Instance.DeleltionList)
            {
                Write.DeleteDriver(driver, zenonWorkspace);
            }
            var access = new zenonAccess(project);
            foreach (Driver driver in Data.Instance.ConfigData)
            {
                access.CheckOrCreateDriver(driver.identification);
                Write.WriteTextFile(driver, zenonWorkspace);
            }
            Close();
        }
    }
}
