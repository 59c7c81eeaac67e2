/*
 * Checks the rules the SSD import draws by. The parser builds levels, bays, equipment and
 * transformers at coordinates scaled by the factor. Each piece of equipment picks a symbol variant
 * and terminal positions from its bay's direction. ZenonDrawingHelper names and numbers the lines
 * it draws per connectivity node and skips repeats. LineH and LineV decide which segments are
 * equal and which conflict. The route cost picks a drawing order. The symbol library check sorts
 * each type by its variants. Model tests parse the sample file alone, while helper tests open a
 * fresh project copy to draw on its "Overview" screen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using WorkspaceAddin._850_SSD_Addon;
using Xunit;
using zenOn;
using static SsdImportFixture;

/// <summary>The rules the SSD import's drawing rests on.</summary>
[Collection("SsdImport")]
public class SsdImportRuleTests
{
    [Fact]
    public void TheSsdIsParsedIntoLevelsBaysAndEquipmentAtScaledCoordinates()
    {
        Substation substation = Parse(20);

        Assert.Equal(new[] { "E1", "E2" }, substation.VoltageLevels.Select(v => v.Name));
        Assert.Equal(new[] { "BB1", "Q01", "Q02" }, substation.VoltageLevels[0].Bays.Select(b => b.Name));
        Bay feeder = substation.Bays.Single(b => b.Name == "Q01");
        Assert.True(substation.Bays.Single(b => b.Name == "BB1").IsBar);
        Assert.False(feeder.IsBar);
        Assert.True(feeder.IsVertical);
        Assert.Equal(new[] { "DIS", "CBR", "DIS_grounded", "VTR", "DIS" }, feeder.ConductingEqupments.Select(c => c.Symbol.ToString()));
        PowerTransformer transformer = substation.PowerTransformers.Single();
        Assert.Equal(2, transformer.TransformerWinding.Count);
        Assert.False(transformer.ThreeWay);

        ConductingEquipment breaker = Equipment(substation, "Q01", "QA1");
        // With factor 20, QA1 starts at (120, 120) and is 20 wide and 20 high. Its middle X is 120
        // + 10 = 130 and its end Y is 120 + 20 = 140.
        Assert.Equal(new[] { 120, 120, 130, 140 }, new[] { breaker.AbsoluteX, breaker.AbsoluteY, breaker.AbsoluteMiddleX, breaker.AbsoluteEndY });
        // Coordinates scale linearly with the factor: 120 × 30 / 20 = 180.
        Assert.Equal(180, Equipment(Parse(30), "Q01", "QA1").AbsoluteX);
    }

    [Fact]
    public void SymbolsTurnWithTheBayAndTerminalsAttachAtTheFacingEdge()
    {
        Substation substation = Parse(20);
        ConductingEquipment busDisconnector = Equipment(substation, "Q01", "QB1");
        ConductingEquipment breaker = Equipment(substation, "Q01", "QA1");
        ConductingEquipment earthing = Equipment(substation, "Q01", "QC1");
        ConductingEquipment voltageTransformer = Equipment(substation, "Q01", "BA1");

        // V marks the vertical bay's own variant. The earthing switch takes R and sits to the
        // right (x 160); the voltage transformer takes L and sits to the left (x 100), either side
        // of the middle at x 130.
        Assert.Equal(new[] { "DIS_V", "CBR_V", "DIS_grounded_R", "VTR_L" },
            new[] { busDisconnector, breaker, earthing, voltageTransformer }.Select(c => c.SymbolOrientation));
        // The bus disconnector's first terminal faces up to the busbar and its second faces into
        // the bay. In bay Q11 of the second level, the second terminal faces down instead.
        Assert.Equal(Direction.Up, busDisconnector.Terminals[0].TerminalDirection);
        Assert.Equal(Direction.Inner, busDisconnector.Terminals[1].TerminalDirection);
        Assert.Equal(Direction.Down, Equipment(substation, "Q11", "QB1").Terminals[1].TerminalDirection);

        // The bus disconnector meets BB1 at y 80 and node L1 at y 100. The breaker meets L1 at its
        // top, y 120, so a line fills the gap from 100 to 120 at x 130.
        Assert.Equal(new[] { 130, 80 }, Position(busDisconnector, "S1/E1/BB1/L1"));
        Assert.Equal(new[] { 130, 100 }, Position(busDisconnector, "S1/E1/Q01/L1"));
        Assert.Equal(new[] { 130, 120 }, Position(breaker, "S1/E1/Q01/L1"));
        Assert.Equal(new[] { 160, 150 }, Position(earthing, "S1/E1/Q01/L2"));
        Assert.Equal(new[] { 100, 170 }, Position(voltageTransformer, "S1/E1/Q01/L2"));
        // A node the equipment does not touch yields (0, 0).
        Assert.Equal(new[] { 0, 0 }, Position(breaker, "S1/E1/Q02/L1"));

        int x, y;
        PowerTransformer transformer = substation.PowerTransformers.Single();
        transformer.TerminalPositonByCNode("S1/E1/Q02/L3", out x, out y);
        // Both windings meet their nodes at x 250: the upper one at y 320 and the lower one at y
        // 340.
        Assert.Equal(new[] { 250, 320 }, new[] { x, y });
        transformer.TerminalPositonByCNode("S1/E2/Q11/L1", out x, out y);
        Assert.Equal(new[] { 250, 340 }, new[] { x, y });
    }

    [Fact]
    public void LinesAreNamedAfterTheirNodeAndNumberedOnce()
    {
        var workspace = OpenProject();
        IDynPicture screen = workspace.ActiveDocument.DynPictures().Item("Overview");
        var helper = new ZenonDrawingHelper(screen, workspace.ActiveDocument);

        // The first vertical line runs from 0 to 40 at x 10.
        helper.drawVLine(0, 40, 10, "CN");
        // This is the same segment reversed.
        helper.drawVLine(40, 0, 10, "CN");
        // This horizontal line has zero length.
        helper.drawHLine(5, 5, 40, "CN");
        helper.drawHLine(10, 50, 40, "CN");
        helper.drawHLine(10, 50, 80, "Other");

        // Five calls give three elements, so the reversed repeat and the zero-length line add
        // nothing. A second line on node CN is named CN_1, while the first line on a node keeps
        // the bare name.
        Assert.Equal(new[] { "CN", "CN_1", "Other" }, Enumerable.Range(0, screen.Elements().Count).Select(i => screen.Elements().Item(i).Name));
        // The horizontal from 10 to 50 is 40 wide and 5 high; the vertical at x 10 gets Left 8.
        Assert.Equal(new[] { 40, 5, 8 }, new[] { screen.Elements().Item(1).Width, screen.Elements().Item(1).Height, screen.Elements().Item(0).Left });

        helper.HorizontalLines.Add(new LineH(90, 0, 10, "CN") { number = 3 });
        // The count for CN is expected to stay 2 even after a line numbered 3 is added; a node
        // with no lines gives 0.
        Assert.Equal(2, helper.getLineNumber("CN"));
        Assert.Equal(0, helper.getLineNumber("New"));
    }

    [Fact]
    public void EqualIsTheSameSegmentOfTheNodeAndConflictAnOverlapOfAnother()
    {
        // The first argument is the line's position and the next two are its ends, given in either
        // order.
        var line = new LineH(10, 0, 50, "A");
        // Lines are equal when they share the position, the ends in either order and the node.
        Assert.True(line.IsEqual(new LineH(10, 50, 0, "A")));
        Assert.False(line.IsEqual(new LineH(10, 0, 50, "B")));
        Assert.False(line.IsEqual(new LineH(12, 0, 50, "A")));

        // A conflict is an overlap with another node's line at the same position: 40 to 50
        // overlaps here. Only touching at 50, being on the same node or lying at another position
        // is no conflict.
        Assert.True(line.HasConflict(new LineH(10, 80, 40, "Element")));
        Assert.False(line.HasConflict(new LineH(10, 50, 80, "B")));
        Assert.False(line.HasConflict(new LineH(10, 40, 80, "A")));
        Assert.False(line.HasConflict(new LineH(12, 40, 80, "B")));

        var vertical = new LineV(5, 0, 30, "A");
        Assert.True(vertical.IsEqual(new LineV(5, 30, 0, "A")));
        // The vertical from 10 to 30 overlaps 0 to 30 at the same x; one step aside at x 6 there
        // is no conflict.
        Assert.True(vertical.HasConflict(new LineV(5, 30, 10, "Element")));
        Assert.False(vertical.HasConflict(new LineV(6, 30, 10, "Element")));
    }

    [Fact]
    public void TheRouteIsTheCheapestFreeOne()
    {
        var workspace = OpenProject();
        var helper = new ZenonDrawingHelper(workspace.ActiveDocument.DynPictures().Item("Overview"), workspace.ActiveDocument);

        // On an empty screen, each function keeps its own order.
        Assert.Equal(DrawingCostPrediction.VerticalFirst, helper.calculateCostVertical(0, 0, 0, 100, 100, "A"));
        Assert.Equal(DrawingCostPrediction.HorizontalFirst, helper.calculateCostHorizontal(0, 0, 0, 100, 100, "A"));
        // An upward route costs its length, and an end leg at the middle is not penalised.
        Assert.Equal(DrawingCostPrediction.HorizontalFirst, helper.calculateCostHorizontal(100, 0, 100, 100, 0, "A"));
        Assert.Equal(DrawingCostPrediction.HorizontalFirst, helper.calculateCostVertical(100, 0, 0, 100, 100, "A"));

        helper.VerticalLines.Add(new LineV(0, 0, 100, "Element"));
        // Another node's vertical line along x 0 blocks the vertical-first route.
        Assert.Equal(DrawingCostPrediction.HorizontalFirst, helper.calculateCostVertical(0, 0, 0, 100, 100, "A"));

        helper.VerticalLines.Add(new LineV(100, 0, 100, "B"));
        // B's vertical line at x 100 leaves only an intermediate route.
        Assert.Equal(DrawingCostPrediction.Intermediate, helper.calculateCostVertical(50, 0, 0, 100, 100, "A"));

        helper.VerticalLines.Add(new LineV(50, 20, 60, "B"));
        // A further B segment at x 50, from 20 to 60, makes every route too expensive.
        Assert.Equal(DrawingCostPrediction.TooExpensive, helper.calculateCostVertical(50, 0, 0, 100, 100, "A"));
    }

    [Fact]
    public void ASymbolTextGoesIntoTheLabelWhereverItIsExported()
    {
        // The added exported property goes first in the symbol, so the text's own property moves
        // to index 1.
        var workspace = OpenProject(p => p.Element("Symbols").Element("Symbol").AddFirst(
            new XElement("ExpProp", new XAttribute("Name", "Fill.Color"), new XAttribute("Value", "red"))));
        IDynPicture screen = workspace.ActiveDocument.DynPictures().Item("Overview");
        IElement text = screen.InsertSymbol("DESC", "", true);

        new ZenonDrawingHelper(screen, workspace.ActiveDocument).setSymbolText(text, "Q01");

        // setSymbolText writes "Q01" into index 1 and leaves the added property at index 0 as
        // "red".
        Assert.Equal(new[] { "red", "Q01" }, new[] { 0, 1 }.Select(i => text.get_DynProperties("ExpProps[" + i + "].ExpPropValue").ToString()));
    }

    [Fact]
    public void TheLibraryCheckCountsSomeVariantsAsPartAndDrawsOnlyExactNames()
    {
        // The library holds one variant each of CTR and PTR, and no bare names.
        IProject project = OpenProject(p => p.Element("Symbols").ReplaceNodes(
            new XElement("Symbol", new XAttribute("Name", "CTR_H")),
            new XElement("Symbol", new XAttribute("Name", "PTR_3_DOWN")))).ActiveDocument;
        List<string> missing, available, partly;

        Assert.True(WorkspaceAddin.IECSymbols.ValidateSymbolLib(project, out missing, out available, out partly));
        // A type with only some of its variants counts as partly present, never as available.
        Assert.Equal(new[] { "CTR", "PTR" }, partly);
        Assert.Empty(available);
        // The lookup matches exact names only: "CTR_H" is found and bare "CTR" is not. The type
        // check for PTR also fails, since only a variant exists.
        Assert.True(WorkspaceAddin.IECSymbols.isSymbolInLibraryEx("CTR_H", project));
        Assert.False(WorkspaceAddin.IECSymbols.isSymbolInLibraryEx("CTR", project));
        Assert.False(WorkspaceAddin.IECSymbols.isSymbolInLibrary(SymbolType.PTR, project));
    }

    /// <summary>
    /// Returns the terminal position the equipment gives for the node, or (0, 0) when the equipment
    /// does not touch it.
    /// </summary>
    private static int[] Position(ConductingEquipment equipment, string node)
    {
        int x, y;
        equipment.TerminalPositionByCNode(node, out x, out y);
        return new[] { x, y };
    }
}
