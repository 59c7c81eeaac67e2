/*
 * Tests the IEC850 driver configuration wizard by building a throwaway project folder with a
 * project.xml and one copied driver file, opening it as a Workspace and starting the wizard on it.
 * The wizard's private handlers are then invoked through reflection, the way its menus,
 * drag-and-drop and buttons would call them. Each test gets its own folder, workspace and wizard
 * from the constructor, and Dispose closes wizard and Progress forms before deleting the folder.
 * Drivers exposes the wizard's driver dictionary so tests can check it alongside the tree nodes,
 * and Answering closes modal dialogs so tests that raise message boxes can finish.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using WorkspaceAddin;
using Xunit;
using zenOn;
using zenOn.Editor;

/// <summary>
/// The IEC850 Driver Configuration wizard on a project with the IEC850 driver
/// "IEC850" (driver file with one server) and "Spare" (no file), and the SCD file of Data/.
/// </summary>
public class DriverConfigurationTests : IDisposable
{
    /// <summary>
    /// Flags for the wizard's private instance members, used by every reflection lookup in this
    /// class.
    /// </summary>
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// A GUID in the name gives each test instance its own project folder, so runs never share
    /// files.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "IEC850Test" + Guid.NewGuid().ToString("N"));
    private readonly Workspace workspace;
    private readonly IEC850_Driver_Configuration wizard;
    /// <summary>
    /// Titles of the modal dialogs closed by Answering, in the order they were shown.
    /// </summary>
    private readonly List<string> dialogs = new List<string>();

    public DriverConfigurationTests()
    {
        // CreateDirectory also makes every missing parent, so folder exists before project.xml is
        // written into it.
        Directory.CreateDirectory(SystemFolder);
        // Two drivers are named IEC850, with identifications IEC850 and Spare, next to an Intern
        // driver; only IEC850 gets a driver file below, which is why Spare opens without
        // connections.
        File.WriteAllText(Path.Combine(folder, "project.xml"), "<Project Name=\"Test\"><Drivers><Driver Name=\"Intern\" Identification=\"Intern\" />"
            + "<Driver Name=\"IEC850\" Identification=\"IEC850\" /><Driver Name=\"IEC850\" Identification=\"Spare\" /></Drivers></Project>");
        // Driver files are named IEC850_<Identification>.txt under FILES/drivers, the same names
        // the OK tests later read.
        File.Copy(Data("IEC850_IEC850.txt"), Path.Combine(SystemFolder, "IEC850_IEC850.txt"));
        workspace = Workspace.Open(folder);
        // The wizard is started only after Workspace.Open, because it takes its drivers from that
        // workspace.
        wizard = Start();
        // Fills the data-file tree straight from the SCD file, without going through the Browse
        // dialog.
        Worker.BuildDataFileTree(wizard.tvDataFile, Data("DriverConfiguration.scd"));
    }

    public void Dispose()
    {
        // ToList takes a snapshot first, because disposing a form removes it from
        // Application.OpenForms while it is being enumerated. Progress forms are closed too, since
        // btnOk_Click leaves one open.
        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is IEC850_Driver_Configuration || f is Progress).ToList())
        {
            form.Dispose();
        }
        // The recursive delete also removes any driver files the tests wrote.
        Directory.Delete(folder, true);
    }

    private string SystemFolder { get { return Path.Combine(folder, "FILES", "drivers"); } }

    /// <summary>
    /// CallerFilePath fills source with this file's path at compile time, so Data resolves next to
    /// the test source whatever the working directory is.
    /// </summary>
    private static string Data(string name, [CallerFilePath] string source = "")
    {
        return Path.Combine(Path.GetDirectoryName(source), "Data", name);
    }

    /// <summary>
    /// Also used to open a second wizard on the same workspace, to check that the files written on
    /// OK are read back.
    /// </summary>
    private IEC850_Driver_Configuration Start()
    {
        var form = new IEC850_Driver_Configuration(workspace);
        form.StartWizard();
        return form;
    }

    /// <summary>
    /// Exceptions thrown inside the invoked method arrive wrapped in a TargetInvocationException.
    /// </summary>
    private object Call(string method, params object[] args)
    {
        return typeof(IEC850_Driver_Configuration).GetMethod(method, Private).Invoke(wizard, args);
    }

    /// <summary>
    /// Keyed by driver identification, for example Drivers["Spare"]; the cast returns the wizard's
    /// own dictionary, so reads reflect its current state.
    /// </summary>
    private Dictionary<string, ZenonDriver> Drivers
    {
        get { return (Dictionary<string, ZenonDriver>)typeof(IEC850_Driver_Configuration).GetField("d_zenonDrivers", Private).GetValue(wizard); }
    }

    /// <summary>
    /// The string indexer looks up a node by its Name and gives null when there is none, which the
    /// driver-deletion test relies on.
    /// </summary>
    private TreeNode DriverNode(string name) { return wizard.tvZenonIEC850Drivers.Nodes[name]; }

    private TreeNode FileNode(string name) { return wizard.tvDataFile.Nodes[name]; }

    private static string[] Texts(TreeNodeCollection nodes) { return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray(); }

    /// <summary>What the "New driver" menu does once its dialog gave the name.</summary>
    private TreeNode NewDriver(string name)
    {
        // Passing true adds the driver, and the call has to report success. The node is tagged
        // "zenonDriver", just as connection nodes carry "zenonConnection".
        Assert.True((bool)Call("addOrRemoveDriverToDictionary", name, true));
        var node = new TreeNode(name) { Name = name, Tag = "zenonDriver" };
        wizard.tvZenonIEC850Drivers.Nodes.Add(node);
        return node;
    }

    private void Drop(TreeNode source, TreeNode target)
    {
        // Nodes taken from the data-file tree go through dragDropBetweenTrees, while nodes already
        // in the driver tree are moved with dragDropInTree.
        Call(source.TreeView == wizard.tvDataFile ? "dragDropBetweenTrees" : "dragDropInTree", source, target);
    }

    private void DragOut(TreeNode node, bool drop = true)
    {
        // The DataObject carries the TreeNode itself, with Move allowed and no current effect, no
        // keys pressed and zero coordinates.
        var e = new DragEventArgs(new DataObject(node), 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
        // DragOver is always run; with drop false the node is only dragged over the form, and the
        // tests check that it stays.
        Call("IEC850_Driver_Configuration_DragOver", wizard, e);
        if (drop)
        {
            Call("IEC850_Driver_Configuration_DragDrop", wizard, e);
        }
    }

    /// <summary>Runs the action, closing each modal dialog it shows and noting its title.</summary>
    private void Answering(Action action)
    {
        // A Windows Forms Timer ticks through the UI message loop, which keeps running while a
        // modal dialog is open, so every 100 ms the tick can close the dialog and let action
        // return.
        using (var timer = new Timer { Interval = 100 })
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    dialogs.Add(dialog.Text);
                    // Closing a modal form ends its ShowDialog call with Cancel, which is the
                    // answer the Browse test expects to keep the tree.
                    dialog.Close();
                }
            };
            timer.Start();
            action();
        }
    }

    /// <summary>
    /// A workspace whose ActiveDocument is null, for the test without an active project.
    /// </summary>
    private class NoProject : IZenWorkspace
    {
        public IProject ActiveDocument { get { return null; } }
        public IApplication Application { get { return null; } }
        public IApplication Parent { get { return null; } }
    }

    private void ClickMenu(string menu, TreeNode node, string item)
    {
        // Stands in for the right click that chooses the node the context menu applies to.
        typeof(IEC850_Driver_Configuration).GetField("nodeForContextMenu", Private).SetValue(wizard, node);
        // Only the clicked item's text is passed; the sender is null.
        Call(menu, null, new ToolStripItemClickedEventArgs(new ToolStripMenuItem(item)));
    }

    [Fact]
    public void OpenShowsTheIec850DriversWithTheServerBlocksOfTheirFilesGray()
    {
        // Intern is not listed, so only the drivers named IEC850 appear.
        Assert.Equal(new[] { "IEC850", "Spare" }, Texts(wizard.tvZenonIEC850Drivers.Nodes));
        TreeNode connection = DriverNode("IEC850").Nodes.Cast<TreeNode>().Single();
        // The connection text joins the net address, the IP and the server name with underscores.
        Assert.Equal("1_192.168.1.10_Feeder1", connection.Text);
        Assert.Equal("zenonConnection", connection.Tag);
        // Connections read from a driver file, and drivers that already exist in the project, are
        // shown gray.
        Assert.Equal(Color.Gray, connection.ForeColor);
        Assert.Equal(Color.Gray, DriverNode("Spare").ForeColor);
        Assert.Empty(DriverNode("Spare").Nodes);
        // d_ServerBlock is keyed by the connection node's Name.
        ServerBlock block = Drivers["IEC850"].d_ServerBlock[connection.Name];
        Assert.Equal(new[] { "500", "5000", "Feeder1" }, new[] { block.PollingRate, block.IntegrityPeriod, block.ServerName });
        Assert.Equal("1", Drivers["IEC850"].NumberOfConnections);
        Assert.False(Drivers["Spare"].hasDriverFile);
    }

    [Fact]
    public void BrowseShowsTheServersOfTheSclFileAsIpName()
    {
        // A server without an IP shows "[No IP]" in place of the address.
        Assert.Equal(new[] { "192.168.1.10_Feeder1", "192.168.1.11_Feeder2", "[No IP]_Meter3" }, Texts(wizard.tvDataFile.Nodes));
        Assert.All(wizard.tvDataFile.Nodes.Cast<TreeNode>(), node => Assert.Equal(node.Text, node.Name));
        Assert.All(wizard.tvDataFile.Nodes.Cast<TreeNode>(), node => Assert.Equal("zenonConnection", node.Tag));

        string notScl = Path.Combine(folder, "project.xml");
        // DataCollector is reached by name through the assembly; GetSclObject is found without
        // binding flags, so it is public and static.
        MethodInfo getSclObject = typeof(Worker).Assembly.GetType("WorkspaceAddin.DataCollector").GetMethod("GetSclObject");
        // A file that is not SCL gives null.
        Assert.Null(getSclObject.Invoke(null, new object[] { new SimpleParser.SCL(), notScl }));
    }

    [Fact]
    public void DraggedServersGetTheLowestFreeNetAdressOnAddAndMove()
    {
        // Feeder2 gets 2 in IEC850 because Feeder1 holds 1 there; Bay2 starts empty, so Feeder1
        // gets 1 and Meter3 gets 2.
        Drop(FileNode("192.168.1.11_Feeder2"), DriverNode("IEC850"));
        TreeNode bay2 = NewDriver("Bay2");
        Drop(FileNode("192.168.1.10_Feeder1"), bay2);
        Drop(FileNode("[No IP]_Meter3"), bay2);
        Assert.Equal(new[] { "1_192.168.1.10_Feeder1", "2_192.168.1.11_Feeder2" }, Texts(DriverNode("IEC850").Nodes));
        Assert.Equal(new[] { "1_192.168.1.10_Feeder1", "2_[No IP]_Meter3" }, Texts(bay2.Nodes));
        // A server without an IP gets an empty primary address.
        Assert.Equal("", Drivers["Bay2"].d_ServerBlock[bay2.Nodes[1].Name].PrimIpAdress);

        // Feeder2 keeps its address 2 where it is free; in Bay2 it is taken, so the move takes 3.
        Drop(DriverNode("IEC850").Nodes[1], bay2);
        // After the move IEC850 is back to a single connection.
        Assert.Equal(new[] { "1_192.168.1.10_Feeder1", "2_[No IP]_Meter3", "3_192.168.1.11_Feeder2" }, Texts(bay2.Nodes));
        Assert.Equal(new[] { "1", "2", "3" }, Drivers["Bay2"].d_ServerBlock.Values.Select(b => b.NetAdress));
        Assert.Equal("1", Drivers["IEC850"].NumberOfConnections);

        // A new connection dragged out of the tree is removed; a gray one stays.
        DragOut(bay2.Nodes[1]);
        DragOut(DriverNode("IEC850").Nodes[0]);
        // Meter3, added in this session, is removed; IEC850's Feeder1 came from the file and
        // stays.
        Assert.Equal(new[] { "1_192.168.1.10_Feeder1", "3_192.168.1.11_Feeder2" }, Texts(bay2.Nodes));
        // Removing Meter3 lowers Bay2's count from 3 to 2.
        Assert.Equal("2", Drivers["Bay2"].NumberOfConnections);
        Assert.Single(DriverNode("IEC850").Nodes);
    }

    [Fact]
    public void OnlyADropOnTheFormTakesANewDriverOrConnectionOutOfWhatOkWrites()
    {
        TreeNode bay2 = NewDriver("Bay2");
        // A drag without a drop leaves the driver in the dictionary.
        DragOut(bay2, false);
        Assert.True(Drivers.ContainsKey("Bay2"));
        DragOut(bay2);
        Assert.False(Drivers.ContainsKey("Bay2"));

        Drop(FileNode("192.168.1.11_Feeder2"), DriverNode("IEC850"));
        Drop(FileNode("[No IP]_Meter3"), DriverNode("IEC850"));
        // Feeder2 is only dragged over and stays; Meter3 at index 2 is dropped out, so OK writes
        // two servers.
        DragOut(DriverNode("IEC850").Nodes[1], false);
        DragOut(DriverNode("IEC850").Nodes[2]);
        Call("btnOk_Click", null, EventArgs.Empty);

        string[] lines = File.ReadAllLines(Path.Combine(SystemFolder, "IEC850_IEC850.txt"));
        Assert.Equal(new[] { "2", "Feeder2" }, new[] { lines[0], lines[48] });
        // One count line plus 44 lines for each of the two servers.
        Assert.Equal(1 + 2 * 44, lines.Length);
    }

    [Fact]
    public void ContextMenusDeleteAConnectionAndADriver()
    {
        TreeNode bay2 = NewDriver("Bay2");
        Drop(FileNode("192.168.1.10_Feeder1"), bay2);
        Drop(FileNode("192.168.1.11_Feeder2"), bay2);
        // Feeder2 keeps address 2 after Feeder1 is deleted; addresses are not renumbered.
        ClickMenu("cmConnection_ItemClicked", bay2.Nodes[0], "Delete connection");
        Assert.Equal(new[] { "2_192.168.1.11_Feeder2" }, Texts(bay2.Nodes));
        Assert.Equal("1", Drivers["Bay2"].NumberOfConnections);

        ClickMenu("cmDriver_ItemClicked", bay2, "Delete driver");
        Assert.Null(DriverNode("Bay2"));
        Assert.False(Drivers.ContainsKey("Bay2"));
    }

    [Fact]
    public void OnlyANewDriverWithoutConnectionsAsksFirst()
    {
        // At first no driver lacks connections; an empty new driver sets the flag, and a single
        // dropped connection clears it again.
        Assert.False((bool)Call("checkConfiguredDriversConnectionsMissing"));
        TreeNode bay2 = NewDriver("Bay2");
        Assert.True((bool)Call("checkConfiguredDriversConnectionsMissing"));
        Drop(FileNode("192.168.1.10_Feeder1"), bay2);
        Assert.False((bool)Call("checkConfiguredDriversConnectionsMissing"));
    }

    [Fact]
    public void OkCreatesTheNewDriverAndWritesDriverFilesThatTheNextStartReadsBack()
    {
        TreeNode bay2 = NewDriver("Bay2");
        Drop(FileNode("192.168.1.10_Feeder1"), bay2);
        Drop(FileNode("192.168.1.11_Feeder2"), bay2);
        Call("btnOk_Click", null, EventArgs.Empty);

        var drivers = workspace.ActiveDocument.Drivers();
        // The driver collection is read through Item for each index from 0 to Count - 1.
        Assert.Contains(Enumerable.Range(0, drivers.Count).Select(drivers.Item), d => d.Name == "IEC850" && d.Identification == "Bay2");
        string[] lines = File.ReadAllLines(Path.Combine(SystemFolder, "IEC850_Bay2.txt"));
        Assert.Equal(1 + 2 * 44, lines.Length);
        Assert.Equal(new[] { "2", "*** SERVER ***", "42", "1", "Feeder1", "192.168.1.10", "102" }, lines.Take(7));
        Assert.Equal(new[] { "*** SERVER ***", "42", "2", "Feeder2", "192.168.1.11", "102" }, lines.Skip(45).Take(6));
        // The IEC850 driver file is written back unchanged.
        Assert.Equal(File.ReadAllLines(Data("IEC850_IEC850.txt")), File.ReadAllLines(Path.Combine(SystemFolder, "IEC850_IEC850.txt")));
        // Single holds because Dispose closed the Progress forms of earlier tests.
        Assert.Contains("Driver: Bay2 created", Application.OpenForms.OfType<Progress>().Single().rtbProgress.Text);

        IEC850_Driver_Configuration next = Start();
        TreeNode readBack = next.tvZenonIEC850Drivers.Nodes["Bay2"];
        Assert.Equal(new[] { "1_192.168.1.10_Feeder1", "2_192.168.1.11_Feeder2" }, Texts(readBack.Nodes));
        // Connections read back from the file are gray.
        Assert.Equal(Color.Gray, readBack.Nodes[1].ForeColor);
    }

    [Fact]
    public void WithoutAnActiveProjectTheWizardSaysSoAndIsNotShown()
    {
        IEC850_Driver_Configuration closed = null;
        // StartWizard shows an "ERROR" dialog and leaves the form hidden.
        Answering(() => { closed = new IEC850_Driver_Configuration(new NoProject()); closed.StartWizard(); });
        Assert.Equal(new[] { "ERROR" }, dialogs);
        Assert.False(closed.Visible);
    }

    [Fact]
    public void BrowseAsksFirstWhenConnectionsWereAddedAndCancelKeepsThem()
    {
        Drop(FileNode("192.168.1.11_Feeder2"), DriverNode("IEC850"));
        // Because a connection was added, Browse first asks with an "Attention" dialog; closing it
        // keeps the tree as it is.
        Answering(() => Call("btnBrowse_Click", null, EventArgs.Empty));
        Assert.Equal(new[] { "Attention" }, dialogs);
        Assert.Equal(new[] { "1_192.168.1.10_Feeder1", "2_192.168.1.11_Feeder2" }, Texts(DriverNode("IEC850").Nodes));
    }
}
