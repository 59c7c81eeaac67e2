using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using WorkspaceAddin;
using WorkspaceAddin._850_SSD_Addon;
using zenOn;
using zenOn.Editor;

/// <summary>Files and a fresh copy of the sample project for the SSD import tests.</summary>
static class SsdImportFixture
{
    /// <summary>The repository's folder, found upward from the test's output folder.</summary>
    public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);

    public static string Data(string name)
    {
        return Path.Combine(Root, "tests", "WorkspaceAddin.Tests", "Data", name);
    }

    /// <summary>Opens a copy of stubs/project; the optional change is made to its project.xml first.</summary>
    public static Workspace OpenProject(Action<XElement> change = null)
    {
        string folder = Path.Combine(Path.GetTempPath(), "ssdimport-" + Guid.NewGuid().ToString("N"));
        string source = Path.Combine(Root, "stubs", "project");
        foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
        {
            string target = folder + file.Substring(source.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        if (change != null)
        {
            XDocument doc = XDocument.Load(Path.Combine(folder, "project.xml"));
            change(doc.Root);
            doc.Save(Path.Combine(folder, "project.xml"));
        }
        return Workspace.Open(folder);
    }

    /// <summary>Saves the settings the wizard reads: the SSD file, the screen, the factor and the bay text place.</summary>
    public static void Settings(string file, string screen = "Overview", int ratio = 20, bool bayTextUp = true)
    {
        var settings = new IEC_850_SSD_Addon_Settings();
        settings.SelectedFile = file;
        settings.SelectedScreen = screen;
        settings.Ratio = ratio;
        settings.IsBayTextUp = bayTextUp;
        settings.Save();
    }

    /// <summary>A new Controller as the wizard starts it, on the workspace's project.</summary>
    public static Controller NewController(IZenWorkspace workspace)
    {
        Controller.GetInstance();
        Controller.DisposeInstance();
        Controller controller = Controller.GetInstance();
        controller.SetActiveDocument(workspace.ActiveDocument);
        controller.ParseZenonScreens();
        return controller;
    }

    public static Substation Parse(int factor = 20)
    {
        return new SSDParser(Data("SampleSubstation.ssd")).LoadSSDFile(factor);
    }

    public static ConductingEquipment Equipment(Substation substation, string bay, string name)
    {
        return substation.Bays.Single(b => b.Name == bay).ConductingEqupments.Single(c => c.Name == name);
    }

    public static BackgroundWorker Worker()
    {
        return new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
    }

    public static IElement Element(IDynPicture screen, string name)
    {
        return Enumerable.Range(0, screen.Elements().Count).Select(i => screen.Elements().Item(i)).FirstOrDefault(e => e.Name == name);
    }

    private static string FindRoot(string folder)
    {
        while (!File.Exists(Path.Combine(folder, "stubs", "project", "project.xml")))
        {
            folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
        }
        return folder;
    }
}
