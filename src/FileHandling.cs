/*
 * Shows a file dialog that starts in the last saved folder and returns the chosen file as a
 * FileInfo, or null on cancel. On OK it stores the folder and full path in the add-in settings and
 * saves them before returning, so the next call opens in that folder.
 */
using System.IO;
using System.Windows.Forms;

namespace WorkspaceAddin
{
    class FileHandling
    {
        public static FileInfo OpenFile()
        {
            IEC_850_SSD_Addon_Settings settings = new IEC_850_SSD_Addon_Settings();
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = settings.SelectedFolder;
            openFileDialog.Filter = "cid files (*.cid)|*.cid|icd files (*.icd)|*.icd|iid files (*.iid)|*.iid|scd files (*.scd)|*.scd|sed files(*.sed)|*.sed|ssd files (*.ssd)|*.ssd|all files (*.*)|*.*";
            // FilterIndex is 1-based, so 6 preselects the ssd entry of the filter list.
            openFileDialog.FilterIndex = 6;
            openFileDialog.Title = "Please select a valid ssd file.";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                FileInfo fileName = new FileInfo(openFileDialog.FileName);
                //save path
                settings.SelectedFolder = fileName.DirectoryName;
                settings.SelectedFile = fileName.FullName;
                settings.Save();
                openFileDialog.Dispose();
                return fileName;
            }
            openFileDialog.Dispose();
            return null;
        }
    }
}
