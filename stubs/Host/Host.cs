// Starter that plays the host editor's part (a stand-in, since the host can't be had):
//   Host.exe <wizard class> <project folder> [execute]
// It opens the stand-in workspace on the folder, creates the wizard through its (IZenWorkspace)
// constructor, calls StartWizard() (or Execute(), as the host does when a project is compiled),
// runs the Windows Forms message loop until no form of the add-in is open, then closes the
// project so that project.xml is written.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using zenOn;
using zenOn.Editor;

static class Host
{
    [STAThread]
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("usage: Host.exe <wizard class> <project folder> [execute]");
            return 2;
        }
        Assembly addin = typeof(WorkspaceAddin.LoggerGroup).Assembly;
        Type wizard = addin.GetTypes().FirstOrDefault(t => t.Name == args[0] && IsWizard(t));
        if (wizard == null)
        {
            Console.WriteLine("Wizard class not found in the add-in: " + args[0]);
            return 1;
        }
        Application.EnableVisualStyles();
        Workspace workspace = Workspace.Open(args[1]);
        // As the host's installation does, the registry names the host's data folder, where its
        // templates lie; here it is the project folder.
        Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\COPA-DATA\DataDir")
            .SetValue("ProgramData_" + workspace.Application.VersionNumber, workspace.ActiveDocument.Path);
        Console.WriteLine("Starting " + wizard.GetMethod("GetWizardName").Invoke(null, null));
        object instance = Activator.CreateInstance(wizard, (IZenWorkspace)workspace);
        bool execute = args.Length > 2 && args[2] == "execute";
        wizard.GetMethod(execute ? "Execute" : "StartWizard", Type.EmptyTypes).Invoke(instance, null);
        while (Application.OpenForms.Cast<Form>().Any(f => f.GetType().Assembly == addin && !f.IsDisposed))
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        workspace.Close();
        return 0;
    }

    /// <summary>A wizard class answers true to its static IsZenOnWizard and names itself.</summary>
    static bool IsWizard(Type type)
    {
        MethodInfo isWizard = type.GetMethod("IsZenOnWizard", BindingFlags.Public | BindingFlags.Static);
        return isWizard != null && type.GetMethod("GetWizardName", BindingFlags.Public | BindingFlags.Static) != null
            && (bool)isWizard.Invoke(null, null);
    }
}
