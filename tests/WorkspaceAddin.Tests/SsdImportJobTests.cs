/*
 * Runs the SSD import wizard's jobs end to end, each test on its own fresh copy of the sample
 * project. A test first saves the wizard's settings with Settings and then builds a Controller
 * with NewController. NewController disposes the previous singleton, so each controller reads only
 * the current test's project and settings. The import order is LoadXML and then DrawZenonSymbols.
 * The tests read results back from the wizard's grid, the controller's lists, the saved
 * project.xml or the screen's element list. The "SsdImport" collection and the assembly-wide
 * switch stop these tests from running alongside others, because the settings file and the forms
 * are shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using WorkspaceAddin;
using WorkspaceAddin._850_SSD_Addon;
using Xunit;
using zenOn;
using static SsdImportFixture;

/// <summary>The jobs of the SSD import wizard, through its own classes as the wizard joins them.</summary>
[Collection("SsdImport")]
public class SsdImportJobTests
{
    [Fact]
    public void OpenListsTheScreensInNaturalOrderAndSelectsTheSavedOne()
    {
        // The screens are added as "10" before "1". Plain string order would put "Substation 10"
        // before "Substation 2", so the expected 1, 2, 10 order shows the grid compares the
        // numbers as numbers.
        var workspace = OpenProject(p => p.Element("Screens").Add(
            new XElement("Screen", new XAttribute("Name", "Substation 10"), new XAttribute("Type", "0")),
            new XElement("Screen", new XAttribute("Name", "Substation 1"), new XAttribute("Type", "0"))));
        // No SSD file is set here; the saved screen "Substation 2" is the one the grid is expected
        // to select on open.
        Settings("", "Substation 2");

        using (var wizard = new IEC_850_SSD_Addon(workspace))
        {
            wizard.Show();
            // Passing true makes Find search nested controls; indexing [0] throws if no grid has
            // that name.
            var grid = (DataGridView)wizard.Controls.Find("rgvScreens", true)[0];
            var names = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ScreenName"].Value).ToList();

            Assert.Equal(new object[] { "Overview", "Substation 1", "Substation 2", "Substation 10" }, names);
            Assert.Equal("1920 x 1080", grid.Rows[0].Cells["Size"].Value);
            Assert.False(grid.Columns["ElementCount"].Visible);
            Assert.Equal("Substation 2", grid.SelectedRows.Cast<DataGridViewRow>().Single().Cells["ScreenName"].Value);
            wizard.Close();
        }
    }

    [Fact]
    public void AFailedProjectCheckStopsTheWizardBeforeItReadsTheProject()
    {
        // Getting and then disposing the singleton removes any controller left by an earlier test,
        // so the final assertion sees only what these two wizards did.
        Controller.GetInstance();
        Controller.DisposeInstance();
        // A Windows Forms timer ticks on the message loop that a modal dialog runs. Every 100 ms
        // it closes each open modal form, so a dialog shown by a failed check cannot block the
        // test.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
        timer.Start();
        using (var noWorkspace = new IEC_850_SSD_Addon(null))
        {
            // With no workspace, the constructor is expected to dispose the form itself, and
            // StartWizard on that disposed form must not throw.
            Assert.True(noWorkspace.IsDisposed);
            noWorkspace.StartWizard();
        }
        // Setting IsGlobal to "True" on the project root makes the project check fail, so this
        // wizard is expected to stop before it parses any screen.
        new IEC_850_SSD_Addon(OpenProject(p => p.SetAttributeValue("IsGlobal", "True")));
        timer.Dispose();

        // The next wizard's controller would list the global project's screens.
        Assert.Empty(Controller.GetInstance().GetScreenList());
    }

    [Fact]
    public void TheSsdFileKeptInTheSettingsIsShownWhileItExists()
    {
        var workspace = OpenProject();
        Settings(Data("SampleSubstation.ssd"));
        // A saved path that exists is shown as its bare file name; a missing file gives an empty
        // string.
        Assert.Equal("SampleSubstation.ssd", NewController(workspace).GetSelectedFileName());

        Settings(Data("Missing.ssd"));
        Assert.Equal(string.Empty, NewController(workspace).GetSelectedFileName());
    }

    [Fact]
    public void TheLibraryCheckSortsEachSymbolByItsVariants()
    {
        List<string> missing, available, partly;
        // The three lists are compared as ordered sequences. Missing holds types with no variant
        // in the library, partly holds types with only some of their variants, and available holds
        // the rest.
        Assert.True(NewController(OpenProject()).ValditadLocalSymbols(out missing, out available, out partly));

        Assert.Equal(new[] { "CTR", "DIS_grounded", "REA", "PTR", "CAP" }, missing);
        Assert.Equal(new[] { "VTR" }, partly);
        Assert.Equal(new[] { "CBR", "DIS", "LINE_H", "LINE_V" }, available);
    }

    [Fact]
    public void ImportingTheTemplateSymbolFileFillsTheLibrary()
    {
        var controller = NewController(OpenProject());
        List<SymFiles> files = controller.GetSymbols();
        // GetSymbols puts the "local" entry first, so files[1] is the template file.
        Assert.Equal(new[] { "local", "IEC850Symbols.xml" }, files.Select(f => f.Name));

        Assert.True(controller.ImportSymbols(files[1]));

        List<string> missing, available, partly;
        controller.ValditadLocalSymbols(out missing, out available, out partly);
        // After the import, DIS_grounded, PTR and VTR are no longer missing or partly present;
        // CTR, REA and CAP still are.
        Assert.Equal(new[] { "CTR", "REA", "CAP" }, missing);
        Assert.Empty(partly);
        Assert.Contains("PTR", available);
        Assert.Contains("VTR", available);
    }

    [Fact]
    public void AScalingControlChangesTheSymbolSizeTheDrawingUses()
    {
        var control = new usrScalingFactor { LabelText = "CBR" };
        try
        {
            // A control labelled "CBR" writes its X scaling into the CBR_X setting, which a new
            // settings object then reads back.
            control.XScaling = 3;
            Assert.Equal(3, new IEC_850_SSD_Addon_Settings().CBR_X);

            ConductingEquipment breaker = Equipment(Parse(20), "Q01", "QA1");
            // The breaker's width is the factor times the scaling: 20 × 3 = 60.
            Assert.Equal(60, breaker.AbsoluteEndX - breaker.AbsoluteX);
        }
        finally
        {
            // The scaling is put back to 1 because the settings file is shared, and later tests
            // expect breakers 20 wide.
            control.XScaling = 1;
        }
    }

    [Fact]
    public void ImportDrawsTheDiagramAtTheScaledCoordinatesAndSavesTheScreen()
    {
        var workspace = OpenProject();
        Settings(Data("SampleSubstation.ssd"), "Overview", 20, true);
        var controller = NewController(workspace);
        controller.LoadXML();
        controller.DrawZenonSymbols("Overview", 20, Worker());

        // Appending "project.xml" with no separator relies on the project's Path ending in one.
        var saved = XDocument.Load(workspace.ActiveDocument.Path + "project.xml");
        var elements = saved.Descendants("Screen").First(s => (string)s.Attribute("Name") == "Overview").Elements("Element").ToList();
        Func<string, XElement> named = n => elements.Single(e => (string)e.Attribute("Name") == n);

        XElement breaker = named("S1_E1_Q01_QA1");
        // The vertical bay gives the CBR_V variant at the parsed (120, 120), with width 20 =
        // factor 20 × scaling 1.
        Assert.Equal(new[] { "CBR_V", "120", "120", "20" }, new[] { "Symbol", "Left", "Top", "Width" }.Select(a => (string)breaker.Attribute(a)));
        // The library lacks the grounded disconnector's and the transformer's symbols: rectangles stand in.
        XElement earthing = named("S1_E1_Q01_QC1");
        Assert.Equal(new[] { "etRectangle", "160", "140" }, new[] { "Type", "Left", "Top" }.Select(a => (string)earthing.Attribute(a)));
        Assert.Contains(elements, e => (string)e.Attribute("Type") == "etRectangle" && (string)e.Attribute("Left") == "240" && (string)e.Attribute("Top") == "320");

        // The bay text is found by its exported value, not by its name.
        XElement bayText = elements.Single(e => e.Elements("ExpProp").Any(p => (string)p.Attribute("Value") == "S1_E1_Q01"));
        Assert.Equal("80", (string)bayText.Attribute("Left"));
        // With the bay text above the bay, the text's bottom edge is at y 80, the point where the
        // bus disconnector meets the busbar.
        Assert.Equal(80, (int)bayText.Attribute("Top") + (int)bayText.Attribute("Height"));

        // The feeder's last disconnector joins the transformer's upper winding in one straight line.
        XElement line = named("S1/E1/Q02/L3");
        // The line runs from y 200 to 200 + 120 = 320, which is the transformer's terminal y. Its
        // Left is 248 because a vertical line at x 250 is placed 2 to the left, as the helper test
        // shows with x 10 giving Left 8.
        Assert.Equal(new[] { "LINE_V", "248", "200", "120" }, new[] { "Symbol", "Left", "Top", "Height" }.Select(a => (string)line.Attribute(a)));
        Assert.Contains(elements, e => (string)e.Attribute("Name") == "S1/E1/BB1/L1_2" && (string)e.Attribute("Symbol") == "LINE_H");

        // A fresh controller counts the same number of elements on the screen, so every drawn
        // element was saved.
        Assert.Equal(elements.Count, NewController(workspace).ElementsOnScreen("Overview"));
    }

    [Fact]
    public void AFileThatIsNoSsdAbortsTheImport()
    {
        var workspace = OpenProject();
        Settings(Data("NotAnSsd.xml"));
        var controller = NewController(workspace);
        bool aborted = false;
        controller.Abort += (s, e) => aborted = true;

        // A file that is not SSD raises Abort rather than throwing out of LoadXML.
        controller.LoadXML();

        Assert.True(aborted);
    }

    [Fact]
    public void AnImportThatFailsPassesItsErrorOnInsteadOfFinishing()
    {
        string notXml = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ssd");
        File.WriteAllText(notXml, "This is no XML.");
        Settings(notXml);
        NewController(OpenProject());

        // This wizard uses the controller singleton that NewController has just set up for this
        // project.
        using (var wizard = new IEC_850_SSD_Addon())
        {
            // The handler is private and is reached by reflection. Invoke wraps whatever it throws
            // in TargetInvocationException, so the assertion shows the error leaves DoWork.
            // BackgroundWorker passes such an error to RunWorkerCompleted as Error.
            MethodInfo doWork = typeof(IEC_850_SSD_Addon).GetMethod("bWorker_DoWork", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Throws<TargetInvocationException>(() => doWork.Invoke(wizard, new object[] { Worker(), new DoWorkEventArgs(null) }));
        }
    }

    [Fact]
    public void CancelStopsTheDrawingBeforeTheEquipment()
    {
        var workspace = OpenProject();
        Settings(Data("SampleSubstation.ssd"));
        var controller = NewController(workspace);
        controller.LoadXML();
        var worker = Worker();
        // CancelAsync before the drawing sets CancellationPending, so the drawing stops before any
        // bay equipment or its connecting line is placed.
        worker.CancelAsync();

        controller.DrawZenonSymbols("Overview", 20, worker);

        IDynPicture screen = workspace.ActiveDocument.DynPictures().Item("Overview");
        Assert.Null(Element(screen, "S1_E1_Q01_QB1"));
        Assert.Null(Element(screen, "S1/E1/Q01/L1"));
    }
}
