/*
 * Keeps a per-driver text file and the zenon driver in step. The file is IEC850_ plus the driver's
 * visible name plus .txt, in the active project's folder. DeleteDriver removes that file, then
 * deletes the driver from the project through zenonAccess. WriteTextFile fills the file from
 * driver.getWriterLines(), creating the folder first if needed.
 */
using System.IO;
using System.Linq;
using WorkspaceAddin.IEC61850Addon.Model;
using zenOn;
namespace WorkspaceAddin.IEC61850Addon.Data
{
    public class Write
    {
        public static void DeleteDriver(Driver driver, IZenWorkspace wsp)
        {
            string projectPath = wsp.ActiveDocument.get_ModulePath(tpModulePaths.PATH_PROJECT);

            // Built the same way as in WriteTextFile, so the delete finds the file that method
            // wrote.
            string fileName = "IEC850_" + driver.VisibleName() + ".txt";




            var textFile = new FileInfo(Path.Combine(projectPath, fileName));
            if (textFile.Exists)
            {
                textFile.Delete();
            }

            var zonaccess = new zenonAccess(wsp.ActiveDocument);

            // The project driver is removed by its identification, not by the visible name used
            // for the file.
            zonaccess.Project.Drivers().DeleteDriver(driver.identification);


        }
        public static void WriteTextFile(Driver driver, IZenWorkspace zenonWorkSpace)
        {

            string projectPath = zenonWorkSpace.ActiveDocument.get_ModulePath(tpModulePaths.PATH_PROJECT);
            string fileName = "IEC850_" + driver.VisibleName() + ".txt";

            var textFile = new FileInfo(Path.Combine(projectPath, fileName));
            // The project folder may not exist yet, and CreateText would fail without it.
            if (!textFile.Directory.Exists)
                textFile.Directory.Create();
            // Both branches write the same lines; an existing file is overwritten completely, not
            // appended to.
            if (!textFile.Exists)
            {
                var stream = textFile.CreateText();

                foreach (var item in driver.getWriterLines())
                {
                    stream.WriteLine(item);
                }
                stream.Close();
                stream.Dispose();
            }
            else
            {
                File.WriteAllLines(textFile.FullName, driver.getWriterLines().ToArray());
            }


        }
    }
}
