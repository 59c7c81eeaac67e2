/*
 * Drives the IEC 61850 driver dialog end to end against a temporary copy of the stubs/project
 * tree, opened as a workspace. Before each dialog is built, the Data singleton is reset by
 * reflection, so no configuration carries over from an earlier test or an earlier Open in the same
 * test. The tests load Station.scd into the file tree and move connections and reports into
 * drivers through Data.InsertItems or ContextHandler.InvokeMethod with context menu method names.
 * They then check tree texts, project drivers and variables, or the driver files that btnOk_Click
 * writes. Some tests reopen the workspace after OK to read those files back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using WorkspaceAddin;
using WorkspaceAddin.IEC61850Addon.Data;
using WorkspaceAddin.IEC61850Addon.Model;
using WorkspaceAddin.IEC61850Addon.ViewControl;
using Xunit;
using Workspace = zenOn.Editor.Workspace;
using Project = zenOn.Editor.Project;

/// <summary>The IEC 61850 driver configuration dialog on a copy of the sample project and Data/Station.scd.</summary>
public class MainDialogTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each fact, so every test gets its own folder, made unique by
    /// the Guid, and Dispose deletes it.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), "MainDialogTests_" + Guid.NewGuid().ToString("N"));
    Workspace workspace;
    MainDialog dialog;

    /// <summary>
    /// Read on each access rather than cached, so after Open resets the static field the tests see
    /// the store used by the current dialog.
    /// </summary>
    static Data data { get { return Data.Instance; } }

    /// <summary>
    /// Walks up from the test binary directory until it finds a folder containing stubs, and treats
    /// that folder as the root for repository-relative paths.
    /// </summary>
    static string Repo(string path)
    {
        var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!Directory.Exists(Path.Combine(dir.FullName, "stubs"))) dir = dir.Parent;
        return Path.Combine(dir.FullName, path);
    }

    /// <summary>
    /// Resolved once when the class loads and shared by every test; tests that need a changed SCL
    /// write a copy into folder instead of editing this file.
    /// </summary>
    static readonly string Scd = Repo("tests/WorkspaceAddin.Tests/Data/Station.scd");

    public MainDialogTests()
    {
        // Copies each file under stubs/project into folder and keeps its relative path. For
        // example, stubs/project/FILES/drivers/x.txt becomes folder/FILES/drivers/x.txt.
        foreach (var file in Directory.GetFiles(Repo("stubs/project"), "*", SearchOption.AllDirectories))
        {
            var target = folder + file.Substring(Repo("stubs/project").Length);
            // File.Copy does not create missing directories, so each target directory is made
            // first.
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target);
        }
        // The dialog starts on an IEC850 driver without a driver file.
        File.Delete(Path.Combine(folder, "FILES", "drivers", "IEC850_IEC850.txt"));
        Open();
    }

    /// <summary>Starts the dialog as the starter does, with a fresh data store.</summary>
    void Open()
    {
        // Clears the private static instance field so that Data.Instance starts empty. Without
        // this, ConfigData from before a reopen would still be in memory, and a read-back check
        // would not prove anything was loaded from disk.
        typeof(Data).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        workspace = Workspace.Open(folder);
        // The active project path is stored under a value named ProgramData_ plus the application
        // version number before the dialog is constructed.
        Registry.LocalMachine.CreateSubKey(@"Software\COPA-DATA\DataDir")
            .SetValue("ProgramData_" + workspace.Application.VersionNumber, workspace.ActiveDocument.Path);
        dialog = new MainDialog(workspace);
        // Show raises the form's load handling, and DoEvents pumps pending messages so the trees
        // are filled before the test reads them.
        dialog.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        // Tests that click OK leave the dialog already disposed, so Close runs only for a dialog
        // that is still open. The recursive delete also removes any driver files the dialog wrote.
        if (!dialog.IsDisposed) dialog.Close();
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Searches all descendants. Single throws when no control or more than one control has the
    /// name, so a renamed or duplicated control fails the test.
    /// </summary>
    static T Find<T>(Control form, string name) where T : Control { return (T)form.Controls.Find(name, true).Single(); }

    static void Raise(Control control, string method, EventArgs e)
    {
        // Invokes a protected On... method of the control, such as OnDragEnter or
        // OnAfterLabelEdit, so its handlers run without real mouse or keyboard input.
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    [Fact]
    public void OkWritesTheDriverFilesCreatesAndDeletesDriversAndTheNextStartReadsThemBack()
    {
        dialog.LoadFile(Scd);
        var handler = new ContextHandler(dialog.tvConfig);
        // At start the configuration holds exactly one driver, IEC850, which comes from the
        // project without a driver file.
        handler.InvokeMethod("Create_all_Connections", data.ConfigData.Single());
        data.ConfigData.Add(new Driver { identification = "Bay2" });
        workspace.ActiveDocument.Drivers().CreateDriverEx("Old", "IEC850", false);
        var oldFile = Path.Combine(workspace.ActiveDocument.get_ModulePath(zenOn.tpModulePaths.PATH_PROJECT), "IEC850_Old.txt");
        // The file must exist so the check below shows that OK removed it along with the deleted
        // driver.
        File.WriteAllText(oldFile, "0");
        var old = new Driver { identification = "Old" };
        data.ConfigData.Add(old);
        handler.InvokeMethod("Delete", old);

        dialog.btnOk_Click(null, null);

        Assert.True(dialog.IsDisposed);
        Assert.False(File.Exists(oldFile));
        var drivers = workspace.ActiveDocument.Drivers();
        // The two drivers already in the project keep their order, the dialog's drivers follow,
        // and Old no longer appears.
        Assert.Equal(new[] { "IEC870 Station 1", "Intern", "IEC850", "Bay2" }, Enumerable.Range(0, drivers.Count).Select(i => drivers.Item(i).Identification));
        workspace.Close();
        // Reopening resets the store, so everything asserted next comes from the files that OK
        // wrote.
        Open();
        Assert.Equal(new[] { "IEC850", "Bay2" }, dialog.tvConfig.Nodes.Cast<TreeNode>().Select(n => n.Text));
        // Both IEDs showed net address 1 in the file tree, but within one driver the second
        // connection gets 2, which gives the texts 1_..._IED1 and 2_..._IED2.
        Assert.Equal(new[] { "1_192.0.2.11_IED1", "2_192.0.2.12_IED2" }, dialog.tvConfig.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal(new[] { "Host0", "Host1" }, data.ConfigData[0].Connections()[0].GetHostList().Select(h => h.HostName));
    }

    [Fact]
    public void LoadingAnSclFileShowsItsConnectionsReportsAndMessages()
    {
        dialog.LoadFile(Scd);

        // Connections that are not yet in a driver show net address 1. The node text joins net
        // address, IP and server name with underscores.
        Assert.Equal(new[] { "1_192.0.2.11_IED1", "1_192.0.2.12_IED2" }, dialog.tvFile.Nodes.Cast<TreeNode>().Select(n => n.Text));
        var ied1 = dialog.tvFile.Nodes[0].Nodes;
        // Report nodes read name[type]_dataset, and a report's child node names its client, such
        // as HMI2 here.
        Assert.Equal(new[] { "IED1LD0/LLN0/urcb01[RP]_ds1", "IED1LD0/LLN0/urcb02[RP]_ds1" }, ied1.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal("HMI2", ied1[1].Nodes[0].Text);
        Assert.Equal("IED2LD0/LLN0/brcb[BR]_ds2", dialog.tvFile.Nodes[1].Nodes[0].Text);
        // IED2's buffered report has the entryID optional field set from the SCL OptFields.
        Assert.True(data.ScdData.Connections()[1].GetReports()[0].opField.entryID);
        Assert.Contains("Found 3 Reports", dialog.lbMessages.Items.Cast<string>());
        var connection = data.ScdData.Connections()[0];
        // The called AE qualifier and the four AP title parts are read from the IED1 connection.
        Assert.Equal(new[] { "33", "0", "1", "3", "9999", "33" }, new[] { connection.CalledAeQualifier, connection.CalledApTitel0,
            connection.CalledApTitel1, connection.CalledApTitel2, connection.CalledApTitel3, connection.CalledApTitel4 });
    }

    [Fact]
    public void AConnectionDraggedOntoADriverIsInsertedWhenTheDragLeaves()
    {
        dialog.LoadFile(Scd);
        // The drag source is taken from the file tree's selected node, here IED2, because the
        // DragEventArgs carries no data.
        dialog.tvFile.SelectedNode = dialog.tvFile.Nodes[1];
        var target = dialog.tvConfig.Nodes[0].Bounds;
        // Placing the cursor two pixels inside the first driver node's bounds makes that node the
        // drop target.
        Cursor.Position = dialog.tvConfig.PointToScreen(new Point(target.X + 2, target.Y + 2));
        var drag = new DragEventArgs(null, 0, Cursor.Position.X, Cursor.Position.Y, DragDropEffects.Copy, DragDropEffects.None);

        Raise(dialog.tvConfig, "OnDragEnter", drag);
        Raise(dialog.tvConfig, "OnDragOver", drag);
        // The insert happens on DragLeave, not on a drop. The driver was empty, so IED2 keeps net
        // address 1.
        Raise(dialog.tvConfig, "OnDragLeave", EventArgs.Empty);

        Assert.Equal("1_192.0.2.12_IED2", data.ConfigData[0].Connections().Single().VisibleName());
        Assert.Equal("1_192.0.2.12_IED2", dialog.tvConfig.Nodes[0].Nodes[0].Text);
    }

    [Fact]
    public void TheContextMenuCreatesVariablesWithTheirMatrices()
    {
        dialog.LoadFile(Scd);
        var handler = new ContextHandler(dialog.tvConfig);
        int before = workspace.ActiveDocument.Variables().Count;
        var driver = data.ConfigData[0];
        handler.InvokeMethod("Create_all_Connections", driver);
        var ied1 = driver.Connections()[0];
        // Puts IED1's first report onto the connection's first host so that its data set yields
        // variables.
        data.InsertItems(new List<ModelBase> { data.ScdData.Connections()[0].GetReports()[0] }, ied1.GetHostList()[0]);

        handler.InvokeMethod("Create_RemaSupervision", ied1);
        handler.InvokeMethod("Create_All_Variables", ied1);
        var selection = new VariableSelection(ied1.GetVariables());
        selection.Show();
        Find<CheckBox>(selection, "cbxQuality").Checked = true;
        Find<Button>(selection, "btnAddAll").PerformClick();
        Find<CheckBox>(selection, "cbxRema").Checked = true;
        Find<Button>(selection, "btnCreate").PerformClick();

        var variables = workspace.ActiveDocument.Variables();
        var state = variables.Item("IED1!ConnectionState");
        // ConnectionState uses the connection's net address, 1, and is linked to the connection
        // state matrix by the supervision step.
        Assert.Equal(new object[] { 1, "IEC 61850 Connection State" }, new[] { state.NetAddr, state.get_DynProperties("Matrix") });
        var quality = variables.Item("IED1!IED1LD0/XCBR1/Pos/q[ST]");
        // With cbxQuality checked, quality variables get the quality matrix, and both symbolic
        // address and tag name equal the variable name.
        Assert.Equal(new object[] { "IEC 61850 Quality", quality.Name, quality.Name },
            new[] { quality.get_DynProperties("Matrix"), quality.get_DynProperties("SymbAddr"), quality.Tagname });
        // The measured value is not a quality attribute, so it gets no matrix.
        Assert.Null(variables.Item("IED1!IED1LD0/MMXU1/TotW/mag.f[MX]").get_DynProperties("Matrix"));
        // Five new variables are one ConnectionState plus the four data set variables listed in
        // the data type template test. So creating the same variables through both the menu and
        // the selection adds none twice.
        Assert.Equal(before + 5, variables.Count);
    }

    [Fact]
    public void VariablesOfADriverMadeInTheDialogCreateThatDriverInTheProjectOnce()
    {
        dialog.LoadFile(Scd);
        var handler = new ContextHandler(dialog.tvConfig);
        var driver = new Driver { identification = "SUB2" };
        data.ConfigData.Add(driver);
        handler.InvokeMethod("Create_all_Connections", driver);
        var ied1 = driver.Connections()[0];
        data.InsertItems(new List<ModelBase> { data.ScdData.Connections()[0].GetReports()[0] }, ied1.GetHostList()[0]);

        handler.InvokeMethod("Create_All_Variables", ied1);
        handler.InvokeMethod("Create_RemaSupervision", ied1);
        // SUB2 exists only in the dialog until OK, yet variables already refer to it. OK must
        // create it in the project.
        dialog.btnOk_Click(null, null);

        var variables = workspace.ActiveDocument.Variables();
        var state = variables.Item("IED1!ConnectionState");
        Assert.Equal(new object[] { "SUB2", 1, "IEC 61850 Connection State" }, new[] { state.get_DynProperties("Driver"), state.NetAddr, state.get_DynProperties("Matrix") });
        var position = variables.Item("IED1!IED1LD0/XCBR1/Pos/stVal[ST]");
        Assert.Equal(new object[] { "SUB2", 1 }, new[] { position.get_DynProperties("Driver"), position.NetAddr });
        var drivers = workspace.ActiveDocument.Drivers();
        // The SUB2 driver exists exactly once, even though variable creation and OK could each add
        // it.
        Assert.Single(Enumerable.Range(0, drivers.Count), i => drivers.Item(i).Identification == "SUB2");
    }

    [Fact]
    public void ADriverFileIsReadIntoServerClientReportAndDataSetBlocksAndWrittenBackUnchanged()
    {
        var file = Repo("tests/WorkspaceAddin.Tests/Data/MainDialog_IEC850.txt");

        var driver = new Driver(file, "IEC850");

        // Net addresses come from the file as written, here 1 and 5, rather than being renumbered.
        Assert.Equal(new[] { "1_192.0.2.11_IED1", "5_192.0.2.22_IED2" }, driver.Connections().Select(c => c.VisibleName()));
        var host = driver.Connections()[0].GetHostList()[1];
        // A host's text shows its client in parentheses.
        Assert.Equal("Station2(HMI2)", host.VisibleName());
        var report = host.GetReports().Single();
        Assert.Equal(new[] { "IED1LD0/LLN0/urcb02[RP]", "True", "False", "5000" }, new[] { report.GetReportName(), report.Dchg, report.Dupd, report.intgPd });
        Assert.True(report.opField.seqNum);
        Assert.Single(host.GetDataSets());
        // Writing back must reproduce the file line for line, so any field the reader skips or the
        // writer reorders breaks this check.
        Assert.Equal(File.ReadAllLines(file), driver.getWriterLines());
    }

    [Fact]
    public void ReportsGoToTheHostOfTheirClientIedAndAConnectionJoinsTheSameOneInTheDriver()
    {
        dialog.LoadFile(Scd);
        var driver = data.ConfigData[0];
        var ied1 = data.ScdData.Connections()[0];
        var reports = ied1.GetReports();

        // Inserting IED1 with its first report creates one connection. The report lands on the
        // host of its client, HMI1, which is Host0.
        data.InsertItems(new List<ModelBase> { ied1, reports[0] }, driver);
        var hosts = driver.Connections().Single().GetHostList();
        // Dropping report 1, whose client is HMI2, onto Host0 leaves both hosts as they were; the
        // next assert shows Host1 still has no client.
        data.InsertItems(new List<ModelBase> { reports[1] }, hosts[0]);
        Assert.Equal(new[] { "Host0(HMI1)", "Host1" }, hosts.Select(h => h.VisibleName()));
        // Dropped onto Host1, the HMI2 report is accepted, and the host text gains its client.
        data.InsertItems(new List<ModelBase> { reports[1] }, hosts[1]);
        Assert.Equal("Host1(HMI2)", hosts[1].VisibleName());

        var ied2 = data.ScdData.Connections()[1];
        data.InsertItems(new List<ModelBase> { ied2 }, driver);
        // IED2 inserted again with its report joins the connection created just before, so the
        // driver still holds two connections.
        data.InsertItems(new List<ModelBase> { ied2, ied2.GetReports()[0] }, driver);
        Assert.Equal(2, driver.Connections().Count);
        Assert.Equal("IED2LD0/LLN0/brcb[BR]_ds2", driver.Connections()[1].GetHostList()[0].GetReports().Single().GetReportName());
    }

    [Fact]
    public void AReportsVariablesComeFromItsDataSetThroughTheDataTypeTemplates()
    {
        dialog.LoadFile(Scd);
        var driver = data.ConfigData[0];
        var ied1 = data.ScdData.Connections()[0];
        data.InsertItems(new List<ModelBase> { ied1, ied1.GetReports()[0] }, driver);

        var variables = driver.GetVariables();

        // Variables follow the data set order. Data types come from the data type templates: stVal
        // and q map to UDINT, and mag.f maps to REAL.
        Assert.Equal(new[] { "IED1!IED1LD0/XCBR1/Pos/stVal[ST] UDINT", "IED1!IED1LD0/XCBR1/Pos/q[ST] UDINT",
            "IED1!IED1LD0/MMXU1/TotW/mag.f[MX] REAL", "IED1!IED1LD0/MMXU1/TotW/q[MX] UDINT" },
            variables.Select(v => v.VariableName + " " + v.DataType));
        Assert.All(variables, v => Assert.Equal("IEC850 1", v.Driver + " " + v.NetAddress));
    }

    [Fact]
    public void ANewConnectionTakesTheLowestFreeNetAddressAndTheProjectsServersAsHosts()
    {
        var driver = new Driver { identification = "Bay2" };
        driver.NewSub();
        driver.NewSub();
        // Renumbering the first connection to 3 frees address 1.
        driver.Connections()[0].NetAdress = "3";
        ((Project)workspace.ActiveDocument).set_DynProperties("IsNet", "True");
        ((Project)workspace.ActiveDocument).set_DynProperties("NetServer", "SCADA1");

        // The third connection takes the lowest free address, 1. With the project marked as
        // networked, its first host becomes the NetServer name.
        var third = (Connection)driver.NewSub();

        Assert.Equal(new[] { "3", "2", "1" }, driver.Connections().Select(c => c.NetAdress));
        // The earlier connection, made before the network settings, keeps the default hosts Host0
        // and Host1.
        Assert.Equal(new[] { "Host0", "Host1" }, driver.Connections()[0].GetHostList().Select(h => h.HostName));
        Assert.Equal(new[] { "SCADA1", "Host0" }, third.GetHostList().Select(h => h.HostName));
    }

    [Fact]
    public void ANewDriverIsNamedOnlyWithANameNotInUse()
    {
        // A new driver node starts with the label Edit and no identification until a label edit is
        // accepted.
        new ContextHandler(dialog.tvConfig).InvokeMethod("New_Driver", new ModelBase());
        var node = dialog.tvConfig.Nodes[1];
        var refused = new NodeLabelEditEventArgs(node, "IEC850");

        // IEC850 is already in use, so the edit is cancelled, the label stays Edit, and the
        // identification stays null.
        Raise(dialog.tvConfig, "OnAfterLabelEdit", refused);
        Assert.Equal(new object[] { true, "Edit", null }, new object[] { refused.CancelEdit, node.Text, data.ConfigData[1].identification });
        Raise(dialog.tvConfig, "OnAfterLabelEdit", new NodeLabelEditEventArgs(node, "Bay3"));
        Assert.Equal("Bay3", data.ConfigData[1].identification);
    }

    [Fact]
    public void ConnectionSettingsRefuseABadIpAddressOrANetAddressInUse()
    {
        var driver = new Driver { identification = "Bay2" };
        // The first connection holds net address 1. The second gets 2 and is the one being edited.
        driver.NewSub();
        var connection = (Connection)driver.NewSub();
        var ip = connection.PrimIpAdress;
        var settings = new NodeSettings(connection);
        settings.Show();

        // 300 is outside the 0 to 255 octet range, so the dialog stays open with DialogResult
        // None.
        settings.tbIpAdr.Text = "300.1.1.1";
        settings.btnOkNewCon.PerformClick();
        Assert.Equal(DialogResult.None, settings.DialogResult);
        settings.tbIpAdr.Text = "192.0.2.30";
        settings.tbNetAdr.Text = "1";
        settings.btnOkNewCon.PerformClick();
        // A valid IP with net address 1, which the first connection holds, is also refused.
        // Neither field is stored, because settings apply only when all checks pass.
        Assert.Equal(new[] { "2", ip }, new[] { connection.NetAdress, connection.PrimIpAdress });

        settings.tbNetAdr.Text = "7";
        settings.tbName.Text = "IED3";
        settings.btnOkNewCon.PerformClick();
        // Address 7 is free, so OK closes the dialog and stores net address, IP and name together.
        Assert.Equal(DialogResult.OK, settings.DialogResult);
        Assert.Equal(new[] { "7", "192.0.2.30", "IED3" }, new[] { connection.NetAdress, connection.PrimIpAdress, connection.ServerName });
        settings.Dispose();
    }

    [Fact]
    public void HostAndReportSettingsRefuseAHostNameInUseOrAnIntegrityPeriodThatIsNoNumber()
    {
        dialog.LoadFile(Scd);
        var ied1 = data.ScdData.Connections()[0];
        data.InsertItems(new List<ModelBase> { ied1, ied1.GetReports()[0] }, data.ConfigData[0]);
        var hosts = data.ConfigData[0].Connections()[0].GetHostList();
        var hostSettings = new NodeSettings(hosts[1]);
        hostSettings.Show();
        hostSettings.tbHostName.Text = "Host0";
        hostSettings.btnOkNewCon.PerformClick();
        // Host0 is held by the other host, so the rename is refused and the name stays Host1.
        Assert.Equal("Host1", hosts[1].HostName);
        hostSettings.Dispose();

        var report = hosts[0].GetReports()[0];
        var reportSettings = new NodeSettings(report);
        reportSettings.Show();
        reportSettings.tbIntPeriod.Text = "5s";
        reportSettings.btnOkNewCon.PerformClick();
        // 5s is not a number, so the integrity period keeps its previous value, 5000.
        Assert.Equal("5000", report.intgPd);
        reportSettings.tbIntPeriod.Text = "2000";
        reportSettings.btnOkNewCon.PerformClick();
        Assert.Equal("2000", report.intgPd);
        reportSettings.Dispose();
    }

    [Fact]
    public void AShiftClickAsTheFirstSelectionSelectsThatNode()
    {
        dialog.LoadFile(Scd);
        // The key state table of the X11 backend of Windows Forms is written directly. Setting the
        // high bit, 0x80, marks Shift as held while the selection changes.
        var keyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        var keys = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
        keys[(int)Keys.ShiftKey] = 0x80;
        // The finally block clears Shift again, so no later test sees a stuck key.
        try { dialog.tvFile.SelectedNode = dialog.tvFile.Nodes[1]; }
        finally { keys[(int)Keys.ShiftKey] = 0; }

        // With no earlier selection to extend from, a Shift selection holds just the clicked node.
        Assert.Equal(new[] { dialog.tvFile.Nodes[1] }, dialog.tvFile.m_coll.Cast<TreeNode>());
    }

    [Fact]
    public void AnSclFileWithoutOptFieldsRptEnabledMaxOrApTitleTakesTheDefaults()
    {
        var file = Path.Combine(folder, "Defaults.scd");
        // Removes the max attribute from RptEnabled and the OptFields element, and adds an AE
        // qualifier of 22 to IED2's address.
        File.WriteAllText(file, File.ReadAllText(Scd).Replace("<RptEnabled max=\"2\">", "<RptEnabled>")
            .Replace("<OptFields dataSet=\"true\" entryID=\"true\" />", "")
            .Replace("<P type=\"IP\">192.0.2.12</P>", "<P type=\"IP\">192.0.2.12</P><P type=\"OSI-AE-Qualifier\">22</P>"));

        dialog.LoadFile(file);

        var connections = data.ScdData.Connections();
        // Without max, only one report instance, urcb01, is created for IED1.
        Assert.Equal("IED1LD0/LLN0/urcb01[RP]_ds1", connections[0].GetReports().Single().VisibleName());
        // Without OptFields, the report takes the default optional fields value.
        Assert.Equal("121", connections[1].GetReports().Single().OptionalFields);
        Assert.Equal("22", connections[1].CalledAeQualifier);
    }

    [Fact]
    public void AReportTakenIntoADriverLeavesTheSclReportItsDataSetForADriverFileReadLater()
    {
        dialog.LoadFile(Scd);
        var ied1 = data.ScdData.Connections()[0];
        data.InsertItems(new List<ModelBase> { ied1, ied1.GetReports()[0] }, data.ConfigData[0]);
        dialog.btnOk_Click(null, null);

        // After OK, the IEC850 driver file exists in the project path, although at start it had
        // been deleted.
        var file = Path.Combine(workspace.ActiveDocument.get_ModulePath(zenOn.tpModulePaths.PATH_PROJECT), "IEC850_IEC850.txt");
        var report = new Driver(file, "IEC850").Connections()[0].GetHostList()[0].GetReports().Single();

        Assert.Equal("IED1LD0/LLN0/urcb01[RP]_ds1", report.VisibleName());
        // Taking the report into a driver leaves the SCL report's data set name, ds1, unchanged.
        Assert.Equal("ds1", ied1.GetReports()[0].DataSetName);
    }

    [Fact]
    public void ADriverFileWalkPastTheLastBlockGivesNoLinesAndADriverWithoutServersTakesConnections()
    {
        var lines = new List<string> { "1", Globals.ReportStart, "2" };
        List<string> block;
        // A start index of 3 is past the last line, index 2, so the walk returns 3 unchanged with
        // an empty block.
        Assert.Equal(3, new ModelBase().GetConfigLines(lines, 3, out block, l => l == Globals.ReportStart));
        Assert.Empty(block);

        var file = Path.Combine(folder, "IEC850_Empty.txt");
        File.WriteAllText(file, "0");
        // A driver file holding only 0 defines no servers, and that driver still offers New to add
        // connections.
        Assert.Contains(ContextItems.New, new Driver(file, "Empty").GetContextItems());
    }

    [Fact]
    public void ConnectionSupervisionIsAPlainVariableAndStaysUnlinkedWithoutItsMatrixTemplate()
    {
        // Without the matrix template, supervision still creates the variable but leaves it
        // unlinked.
        File.Delete(Path.Combine(folder, "Templates", "EnergyWizard", "IEC_61850_Connection_State.XML"));
        var connection = data.ConfigData[0].NewSub() as Connection;
        connection.ServerName = "IED9";

        new ContextHandler(dialog.tvConfig).InvokeMethod("Create_RemaSupervision", data.ConfigData[0]);

        var state = workspace.ActiveDocument.Variables().Item("IED9!ConnectionState");
        // The state variable is a plain variable of channel type tp_VARIABLE with no matrix.
        Assert.Equal(new object[] { "tp_VARIABLE", null }, new[] { state.get_DynProperties("ChannelType"), state.get_DynProperties("Matrix") });
        // No Var.xml is left in the temp path after supervision without a template.
        Assert.False(File.Exists(Path.GetTempPath() + "Var.xml"));
    }

    [Fact]
    public void TheVariableSelectionCreatesEachVariableOnce()
    {
        dialog.LoadFile(Scd);
        var ied1 = data.ScdData.Connections()[0];
        data.InsertItems(new List<ModelBase> { ied1, ied1.GetReports()[0] }, data.ConfigData[0]);
        var selection = new VariableSelection(data.ConfigData[0].GetVariables());
        selection.Show();
        // Add all moves the four variables of IED1's first report into the selection.
        Find<Button>(selection, "btnAddAll").PerformClick();

        Find<Button>(selection, "btnCreate").PerformClick();

        // Each of the four variables is reported as created exactly once.
        Assert.Equal(4, dialog.lbMessages.Items.Cast<string>().Count(m => m.StartsWith("Create Variable ")));
    }

    [Fact]
    public void LoadingAnSclFileAgainReplacesItsDataTypes()
    {
        dialog.LoadFile(Scd);
        // A second load of the same file must replace the data type templates. Otherwise
        // duplicated templates would change the variable count derived from the data set.
        dialog.LoadFile(Scd);
        var ied1 = data.ScdData.Connections()[0];
        data.InsertItems(new List<ModelBase> { ied1, ied1.GetReports()[0] }, data.ConfigData[0]);

        // Still four variables, as after a single load.
        Assert.Equal(4, data.ConfigData[0].GetVariables().Count);
    }
}
