/*
 * Tests the Driver Simulation wizard by copying Data/DriverSimulation into a fresh temp project
 * for each test, opening it as a Workspace and invoking the wizard's private load, button and
 * helper methods through reflection. Open builds a new wizard and runs its Load handler, so
 * reopening checks what an earlier instance saved to disk, while Unzip reads back the Simul_7.zip
 * that a rebuild rewrites. Execute calls the public entry point and captures Console output as the
 * log. Other tests run SimulCreator on hand-built SSDNode trees and check the pattern matching,
 * variable parsing and zip helpers directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using WorkspaceAddin;
using WorkspaceAddin._850_SSD_Addon;
using Xunit;
using zenOn;
using zenOn.Editor;

/// <summary>The Driver Simulation wizard on a copy of Data/DriverSimulation
/// (a driver with the simulation project Simul_7.zip); the wizard's private steps are reached
/// as its event handlers and the host reach them.</summary>
public class DriverSimulationTests : IDisposable
{
    /// <summary>
    /// A separate temp folder for each test instance, deleted by Dispose.
    /// </summary>
    private readonly string project;
    /// <summary>
    /// Replaced on each Open, so the newest wizard always works on a freshly read workspace.
    /// </summary>
    private Workspace workspace;

    public DriverSimulationTests()
    {
        project = Path.Combine(Path.GetTempPath(), "drvsim_" + Guid.NewGuid().ToString("N"));
        // Tests change files freely in this copy and never touch Data.
        CopyFolder(Path.Combine(DataFolder(), "DriverSimulation"), project);
    }

    public void Dispose()
    {
        Directory.Delete(project, true);
    }

    /// <summary>
    /// Holds Simul_7.zip, its pattern file Simul_7.xml and the wizard settings
    /// DrvSimWizSettings.xml.
    /// </summary>
    private string Drivers { get { return Path.Combine(project, "zenon", "custom", "drivers"); } }

    [Fact]
    public void OpenListsTheDriversWithASimulationProjectAndLoadsTheSettings()
    {
        // With bExecute true in the settings, Load checks checkBox1.
        File.WriteAllText(Path.Combine(Drivers, "DrvSimWizSettings.xml"), "<cSettings><bExecute>true</bExecute></cSettings>");
        var wizard = Open();
        ListBox projects = Get<ListBox>(wizard, "lstProject");
        // Only the driver that has a simulation project is listed.
        Assert.Equal(new[] { "IEC870 Station 1" }, projects.Items.Cast<object>().Select(i => i.ToString()));
        Assert.True(Get<CheckBox>(wizard, "checkBox1").Checked);
    }

    [Fact]
    public void PatternsAreSavedNextToTheZipAndShownAgainButTwoStarsOrAnEmptyFieldAreRefused()
    {
        var wizard = Open();
        AddPattern(wizard, "*_CMD", "*_POS");
        // Refused because the command has two stars.
        AddPattern(wizard, "A*B*", "X");
        // Refused because the response is empty.
        AddPattern(wizard, "Q1_CMD", "");
        AddPattern(wizard, "T1_CMD", "T1_POS");
        // T1_CMD sits at index 1 because the two refused patterns were never added.
        Get<ListBox>(wizard, "lstFilter").SelectedIndex = 1;
        Set(wizard, "T1_CMD", "T1_VAL");
        Call(wizard, "btnModify_Click", null, EventArgs.Empty);
        AddPattern(wizard, "R_CMD", "R_POS");
        // R_CMD at index 2 is removed again, leaving two patterns.
        Get<ListBox>(wizard, "lstFilter").SelectedIndex = 2;
        Call(wizard, "btnRemove_Click", null, EventArgs.Empty);

        // Patterns are saved as Simul_7.xml next to Simul_7.zip.
        Assert.True(File.Exists(Path.Combine(Drivers, "Simul_7.xml")));
        // A new wizard reads them back and shows each one as "command -> response".
        var shown = Get<ListBox>(Open(), "lstFilter").Items.Cast<object>().Select(i => i.ToString());
        Assert.Equal(new[] { "*_CMD -> *_POS", "T1_CMD -> T1_VAL" }, shown);
    }

    [Fact]
    public void RebuildWritesTheSimulationProgramIntoTheZipAndLogsEveryStep()
    {
        var wizard = Open();
        AddPattern(wizard, "*_CMD", "*_POS");
        AddPattern(wizard, "T1_*_CMD", "T1_*_VAL");
        AddPattern(wizard, "P*_CMD", "P*_POS");
        Call(wizard, "btnExecute_Click", null, EventArgs.Empty);
        // The second run rebuilds a zip that already holds the program, and the checks below show
        // nothing is duplicated.
        Call(wizard, "btnExecute_Click", null, EventArgs.Empty);

        var files = Unzip();
        // SBO block by the command variable's SBO property, the longest pattern wins, TIME is refused
        Assert.Equal(new[] { "/V,L,COTNum(0)[0],0,UDFB_Q1_POS", "/V,L,SBONum(0)[0],0,UDFB_Q2_POS", "/V,L,COTNum(0)[0],0,UDFB_T1_TAP_VAL" },
            files["SIM_PROGRAM.dcl"].Split('\n').Skip(3).Select(l => l.TrimEnd('\r')).Where(l => l != ""));
        Assert.Contains("{Q2_POS} := any_to_BOOL({Q2_CMD});", files["SIM_PROGRAM.src"]);
        Assert.Contains("UDFB_Q2_POS(true, HiStatus, LoStatus, Time#10s, false);", files["SIM_PROGRAM.src"]);
        // The program is registered once in appli.k5p, even after two runs.
        Assert.Single(files["appli.k5p"].Split('\n'), l => l.StartsWith("/P,SIM_PROGRAM,"));
        var folder = XDocument.Parse(files["appli.xml"]).Root.Elements("Folder").Single(f => (string)f.Attribute("Name") == "Driver Simulation");
        Assert.Equal(new[] { "SIM_PROGRAM", "SBONum", "COTNum" }, folder.Elements("Program").Select(p => (string)p.Attribute("Name")));
        // COTNum.src from the templates is packed into the zip.
        Assert.True(files.ContainsKey("COTNum.src"));
        // The temporary SimWizTmp folder is gone after the run.
        Assert.False(Directory.Exists(Path.Combine(Drivers, "SimWizTmp")));

        var log = Get<ListBox>(wizard, "lstLog").Items.Cast<string>().ToList();
        Assert.DoesNotContain(log, l => l.StartsWith("ERROR"));
        foreach (string step in new[] { "extract straton zip-file", "update variables from integrated solution", "compile straton project", "create project zip file", "--- FINISHED ---" })
        {
            // Each step is logged exactly twice, once per run.
            Assert.Equal(2, log.Count(l => l == step));
        }
    }

    [Fact]
    public void AMissingTemplateIsLoggedAndTheRunGoesOn()
    {
        // Without Templates the template step fails; the log names the folder, and the program is
        // still built.
        Directory.Delete(Path.Combine(project, "Templates"), true);
        var wizard = Open();
        Call(wizard, "btnExecute_Click", null, EventArgs.Empty);
        var log = Get<ListBox>(wizard, "lstLog").Items.Cast<string>().ToList();
        Assert.Contains(log, l => l.Contains("Templates"));
        Assert.True(Unzip().ContainsKey("SIM_PROGRAM.dcl"));
        Assert.False(Directory.Exists(Path.Combine(Drivers, "SimWizTmp")));
    }

    [Fact]
    public void ExecuteAtCompileRebuildsThroughTheHostLogOnlyWithTheSettingOn()
    {
        // Written in the serialized form of a list of cFilter, with one *_CMD -> *_POS pattern.
        File.WriteAllText(Path.Combine(Drivers, "Simul_7.xml"),
            "<ArrayOfCFilter><cFilter><Command>*_CMD</Command><Response>*_POS</Response></cFilter></ArrayOfCFilter>");
        string settings = Path.Combine(Drivers, "DrvSimWizSettings.xml");
        File.WriteAllText(settings, "<cSettings><bExecute>false</bExecute></cSettings>");
        // With bExecute false, Execute writes nothing and leaves the zip unchanged.
        Assert.Equal("", Execute());
        Assert.False(Unzip().ContainsKey("SIM_PROGRAM.dcl"));

        File.WriteAllText(settings, "<cSettings><bExecute>true</bExecute></cSettings>");
        string log = Execute();
        // In this log every step carries the "SIM WIZ: " prefix.
        Assert.Contains("SIM WIZ: compile straton project", log);
        Assert.Contains("SIM WIZ: --- FINISHED ---", log);
        Assert.Contains("UDFB_Q2_POS", Unzip()["SIM_PROGRAM.dcl"]);
    }

    [Fact]
    public void PatternsAddedAfterARebuildOfSeveralDriversGoToTheSelectedProjectOnly()
    {
        // A second zip and a second driver entry give the wizard two projects.
        File.Copy(Path.Combine(Drivers, "Simul_7.zip"), Path.Combine(Drivers, "Simul_8.zip"));
        string xml = Path.Combine(project, "project.xml");
        File.WriteAllText(xml, File.ReadAllText(xml).Replace("</Drivers>", "<Driver Identification=\"Station 2\" DriverId=\"8\" /></Drivers>"));
        var wizard = Open();
        var items = Get<ListBox>(wizard, "lstProject").Items.Cast<ListItemProject>().ToList();
        // FilterName is the path of the second project's pattern file, so only that project gets
        // *_CMD.
        File.WriteAllText(items[1].FilterName,
            "<ArrayOfCFilter><cFilter><Command>*_CMD</Command><Response>*_POS</Response></cFilter></ArrayOfCFilter>");
        Call(wizard, "btnExecute_Click", null, EventArgs.Empty);
        AddPattern(wizard, "T1_CMD", "T1_POS");
        // A reopened wizard shows just T1_CMD for the selected project; the second project's
        // pattern did not leak into it.
        Assert.Equal(new[] { "T1_CMD -> T1_POS" }, Get<ListBox>(Open(), "lstFilter").Items.Cast<object>().Select(i => i.ToString()));
    }

    [Fact]
    public void SimulationCodeOfANodeUsesItsOwnVariablesWithValidNamesAndTypes()
    {
        string xml = Path.Combine(project, "project.xml");
        // Adds a STRATON driver named Logic and the UDINT and BOOL types to the project.
        File.WriteAllText(xml, File.ReadAllText(xml).Replace("</Drivers>",
            "<Driver Name=\"STRATON\" Identification=\"Logic\" /></Drivers><VarTypes><VarType Name=\"UDINT\" /><VarType Name=\"BOOL\" /></VarTypes>"));
        IProject document = Workspace.Open(project).ActiveDocument;
        // SimulCreator writes into straton/iec850Server; RefSimVars.src starts out empty.
        string logic = Path.Combine(project, "straton", "iec850Server");
        Directory.CreateDirectory(logic);
        File.WriteAllText(Path.Combine(logic, "RefSimVars.src"), "");
        var doc = new XmlDocument();
        Func<SSDNode, string, SSDNode> node = (parent, name) =>
        {
            XmlElement e = doc.CreateElement("Bay");
            e.SetAttribute("name", name);
            return new SSDNode(parent, e, 20);
        };
        // Station S1, voltage level V1, bay B/1; the slash is dropped in the generated names,
        // which read B1.
        SSDNode bay = node(node(node(null, "S1"), "V1"), "B/1");
        var creator = new SimulCreator(document);
        string message;
        // Q10 is added first, so Q1, whose name is a prefix of it, must still get its own
        // declarations and code.
        Assert.True(creator.ModifySimulProgram(node(bay, "Q10"), out message));
        Assert.True(creator.ModifySimulProgram(node(bay, "Q1"), out message));
        creator.CreateVariable(bay, "BOOL", "B1V1_S1_V1_B1_Q1_Pos_stVal");

        // Each node gets one fbControlSBO instance and one local INT, in the order of the calls.
        Assert.Equal(new[] { "/V,L,fbControlSBO(0)[0],0,UDFBS1_V1_B1_Q10", "/V,L,INT(0)[0],0,local_S1_V1_B1_Q10",
            "/V,L,fbControlSBO(0)[0],0,UDFBS1_V1_B1_Q1", "/V,L,INT(0)[0],0,local_S1_V1_B1_Q1" }, File.ReadAllLines(Path.Combine(logic, "RefSimVars.dcl")));
        Assert.Contains("UDFBS1_V1_B1_Q1( B1V1_S1_V1_B1_Q1_Pos_ctVal,_AddCause, (B1V1_S1_V1_B1_Q1_Pos_stVal = tempCtlVal));",
            File.ReadAllLines(Path.Combine(logic, "RefSimVars.src")));
        // CreateVariable gives the new variable the BOOL data type.
        Assert.Equal("BOOL", document.Variables().Item("B1V1_S1_V1_B1_Q1_Pos_stVal").get_DynProperties("DataType"));
    }

    [Fact]
    public void PatternMatchingAndResponseNaming()
    {
        var wizard = new Wizard_DriverSimulation(Workspace.Open(project));
        // Returns the part matched by the star, the whole name when a pattern without a star
        // matches exactly, and "" on any mismatch.
        Func<string, string, string> extract = (v, p) => (string)Call(wizard, "ExtractVarName", v, p);
        Assert.Equal("Q1", extract("Q1_CMD", "*_CMD"));
        Assert.Equal("1", extract("Q1_CMD", "Q*_CMD"));
        Assert.Equal("Q1_CMD", extract("Q1_CMD", "Q1_CMD"));
        // The trailing X breaks the suffix match.
        Assert.Equal("", extract("Q1_CMDX", "*_CMD"));
        Assert.Equal("", extract("Q1_CMD", "Q2_CMD"));

        // Puts the extracted part in place of the response's star; a pattern without a star needs
        // an exact command match, otherwise "" comes back.
        Func<string, string, string, string> response = (v, c, r) =>
            (string)Call(wizard, "CreateFullVarName", v, new cFilter { Command = c, Response = r });
        Assert.Equal("Q1_POS", response("Q1", "*_CMD", "*_POS"));
        Assert.Equal("Q1_POS", response("Q1_CMD", "Q1_CMD", "Q1_POS"));
        Assert.Equal("", response("Q2_CMD", "Q1_CMD", "Q1_POS"));
    }

    [Fact]
    public void VariablesOfTheLogicProjectAreParsedAndTheirDataTypeChecked()
    {
        var wizard = new Wizard_DriverSimulation(Workspace.Open(project));
        string folder = Path.Combine(project, "logic");
        Directory.CreateDirectory(folder);
        // Declarations have the form /V,G,type(0)[size],0,name; the <1><syb> and /P lines are not
        // variables.
        File.WriteAllText(Path.Combine(folder, "appli.k5p"), "/V,G,BOOL(0)[0],0,Q1_CMD\r\n/V,<1><syb>\r\n/V,G,DINT(0)[0],0,Cycles\r\n"
            + "/V,G,TIME(0)[4],0,P1_CMD\r\n/V,<1><syb>\r\n/P,Main,T,E\r\n");

        var vars = (List<StratonVariable>)Call(wizard, "SearchVariables", folder);
        // Only Q1_CMD and P1_CMD come back, each with its type and the array size from the
        // brackets.
        Assert.Equal(new[] { "Q1_CMD BOOL 0", "P1_CMD TIME 4" }, vars.Select(v => v.Name + " " + v.DataType + " " + v.ArraySize));
        // BOOL passes the data type check, TIME does not.
        Assert.Equal(new[] { true, false }, vars.Select(v => (bool)Call(wizard, "CheckDatatype", v)));
        // The project root gives null.
        Assert.Null(Call(wizard, "SearchVariables", project));
    }

    [Fact]
    public void ZipRoundTripKeepsTheProjectFiles()
    {
        var wizard = new Wizard_DriverSimulation(Workspace.Open(project));
        string source = Path.Combine(project, "Templates");
        string zip = Path.Combine(project, "round.zip");
        string target = Path.Combine(project, "round");
        Call(wizard, "Zip", source, zip);
        Call(wizard, "Unzip", zip, target);
        string copy = Path.Combine(target, "EnergyWizard", "DriverSimulation", "COTNum.src");
        Assert.Equal(File.ReadAllText(Path.Combine(source, "EnergyWizard", "DriverSimulation", "COTNum.src")), File.ReadAllText(copy));
        // Templates holds a single file, so exactly one file comes back after the round trip.
        Assert.Single(Directory.GetFiles(target, "*", SearchOption.AllDirectories));
    }

    private Wizard_DriverSimulation Open()
    {
        workspace = Workspace.Open(project);
        var wizard = new Wizard_DriverSimulation(workspace);
        // Reads the settings, projects and patterns, as the form's Load event would.
        Call(wizard, "Wizard_DriverSimulation_Load", null, EventArgs.Empty);
        return wizard;
    }

    private string Execute()
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // Console output is captured as the log; finally restores the previous writer even when
        // Execute throws.
        Console.SetOut(log);
        try
        {
            new Wizard_DriverSimulation(Workspace.Open(project)).Execute();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    private static void AddPattern(Wizard_DriverSimulation wizard, string command, string response)
    {
        Set(wizard, command, response);
        Call(wizard, "btnAdd_Click", null, EventArgs.Empty);
    }

    private static void Set(Wizard_DriverSimulation wizard, string command, string response)
    {
        Get<TextBox>(wizard, "txtSrc").Text = command;
        Get<TextBox>(wizard, "txtDst").Text = response;
    }

    private Dictionary<string, string> Unzip()
    {
        // A new folder for each call, so an extraction never mixes with earlier output.
        string folder = Path.Combine(project, "unzipped" + Guid.NewGuid().ToString("N"));
        using (var zip = System.IO.Compression.ZipStorer.Open(Path.Combine(Drivers, "Simul_7.zip"), FileAccess.Read))
        {
            foreach (var entry in zip.ReadCentralDir())
            {
                zip.ExtractFile(entry, Path.Combine(folder, entry.FilenameInZip));
            }
        }
        // Only files at the top level of the extracted folder are returned, keyed by file name.
        return Directory.GetFiles(folder).ToDictionary(Path.GetFileName, File.ReadAllText);
    }

    private static T Get<T>(object wizard, string field)
    {
        return (T)typeof(Wizard_DriverSimulation).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
    }

    private static object Call(object wizard, string method, params object[] args)
    {
        return typeof(Wizard_DriverSimulation).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, args);
    }

    /// <summary>
    /// CallerFilePath resolves Data next to this source file, whatever the working directory is.
    /// </summary>
    private static string DataFolder([CallerFilePath] string source = "")
    {
        return Path.Combine(Path.GetDirectoryName(source), "Data");
    }

    /// <summary>
    /// Recursive copy; File.Copy would throw if a target file already existed, so each test starts
    /// from a fresh target folder.
    /// </summary>
    private static void CopyFolder(string source, string target)
    {
        Directory.CreateDirectory(target);
        foreach (string file in Directory.GetFiles(source))
        {
            File.Copy(file, Path.Combine(target, Path.GetFileName(file)));
        }
        foreach (string folder in Directory.GetDirectories(source))
        {
            CopyFolder(folder, Path.Combine(target, Path.GetFileName(folder)));
        }
    }
}
