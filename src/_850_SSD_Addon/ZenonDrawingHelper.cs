/*
 * Draws SSD nodes onto a zenon screen: it inserts symbols, rectangles and text labels, binds
 * symbols to project variables, and draws and routes connecting lines. Each line drawn by
 * drawHLine or drawVLine is recorded in HorizontalLines or VerticalLines, and these lists are the
 * shared state: getLineNumber numbers lines per connectivity node from them, and the Calculate*
 * methods score candidate routes against them. The cost methods only read the lists, so a route
 * affects later scoring only once its segments are drawn. Symbol changes are written back by
 * calling Save on the element's Parent.Parent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using zenOn;

namespace WorkspaceAddin._850_SSD_Addon
{
    class ZenonDrawingHelper
    {
        private IDynPicture screen;
        private IProject activeDocument;

        /// <summary>
        /// Set from the settings each time setBayText handles a bay that is not a bar, so it holds
        /// the value used for the last such bay.
        /// </summary>
        public bool isBayTextUp = false;

        /// <summary>
        /// Added once per route segment that conflicts with a recorded line, and also the ceiling
        /// above which a route is reported TooExpensive; one conflict alone reaches the ceiling, so
        /// a conflict together with any length or the 100 offset penalty makes the route too
        /// expensive.
        /// </summary>
        private readonly int expensive = 1000000;
        /// <summary>
        /// Suffixes appended to a node's FullName to name its BOOL and UDINT variables in
        /// addVariable.
        /// </summary>
        public static string stVal = "_stVal";
        public static string ctVal = "_ctVal";

        /// <summary>
        /// Lines drawn so far, added only by drawHLine and drawVLine and read by getLineNumber and
        /// every cost method.
        /// </summary>
        public List<LineH> HorizontalLines = new List<LineH>();
        public List<LineV> VerticalLines = new List<LineV>();

        public ZenonDrawingHelper(IDynPicture pScreen, IProject pProject)
        {
            this.screen = pScreen;
            this.activeDocument = pProject;
        }

        /// <summary>
        /// Text longer than 256 characters is not written. The loop writes the text into each
        /// exported property named "Label.Text", then updates the element and saves after each such
        /// write; any exception is only printed to the debug output, so a symbol without a label
        /// stays unchanged with no error raised.
        /// </summary>
        public void setSymbolText(IElement pSymbol, string pText)
        {
            if (pText.Length > 256)
                return;

            // The combined test is true only for etLine, so plain lines return here while
            // etLineDraw elements go on to the property loop.
            if ((pSymbol.Type == tpElementTypes.etLine || pSymbol.Type == tpElementTypes.etLineDraw) && pSymbol.Type == tpElementTypes.etLine)
                return;

            try
            {
                // "ExpProps[-1]" gives the number of exported properties. The loop looks for the
                // one called "Label.Text" and writes to it.
                int proplength = Convert.ToInt32(pSymbol.get_DynProperties("ExpProps[-1]"));

                for (int i = 0; i < proplength; i++)
                {
                    string name = pSymbol.get_DynProperties("ExpProps[" + i + "].Name").ToString();
                    string Value = pSymbol.get_DynProperties("ExpProps[" + i + "].ExpPropValue").ToString();

                    if (name == "Label.Text")
                    {
                        pSymbol.set_DynProperties("ExpProps[" + i + "].ExpPropValue", pText);
                        pSymbol.Update();
                        pSymbol.Parent.Parent.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
            }

        }

        /// <summary>
        /// Ensures the node has "&lt;FullName&gt;_ctVal" as UDINT and "&lt;FullName&gt;_stVal" as
        /// BOOL on the internal driver, creating whichever lookup returns null, then writes the
        /// _ctVal name into the symbol; FullName "B1Q0" puts "B1Q0_ctVal" into the symbol.
        /// </summary>
        public void addVariable(SSDNode pNode, IElement pSymbol)
        {
            IVariable ctvar = activeDocument.Variables().Item(pNode.FullName + ctVal);
            IVariable stvar = activeDocument.Variables().Item(pNode.FullName + stVal);

            if (ctvar == null)
                ctvar = activeDocument.Variables().CreateVar(pNode.FullName + ctVal, InternalDriver(activeDocument), tpKanaltypes.v, activeDocument.VarTypes().Item("UDINT"));

            if (stvar == null)
                activeDocument.Variables().CreateVar(pNode.FullName + stVal, InternalDriver(activeDocument), tpKanaltypes.v, activeDocument.VarTypes().Item("BOOL"));

            
            try
            {
                int proplength = Convert.ToInt32(pSymbol.get_DynProperties("ExpProps[-1]"));

                for (int i = 0; i < proplength; i++)
                {
                    string name = pSymbol.get_DynProperties("ExpProps[" + i + "].Name").ToString();
                    string Value = pSymbol.get_DynProperties("ExpProps[" + i + "].ExpPropValue").ToString();

                    // Every pass writes the _ctVal name to exported property 0 and saves; an
                    // exception on one pass is printed and the loop continues.
                    try
                    {
                        pSymbol.set_DynProperties("ExpProps[0].ExpPropValue", ctvar.Name);
                        pSymbol.Update();
                        pSymbol.Parent.Parent.Save();
                    }
                    catch (Exception ex)
                    {
                        Debug.Print(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
            }
        }

        /// <summary>
        /// Creates a square rectangle of side pFactor on layer 8, named from the node's Name, Desc
        /// and hash code.
        /// </summary>
        public IElement getRectangle(SSDNode pNode, int pFactor)
        {
            IElement tempElement = screen.Elements().Create(pNode.Name + pNode.Desc + pNode.GetHashCode(), tpElementTypes.etRectangle);
            tempElement.set_DynProperties("Layer", 8);
            tempElement.Height = pFactor;
            tempElement.Width = pFactor;
            return tempElement;
        }

        /// <summary>
        /// The symbol is chosen by exact runtime type, so subclasses of ConductingEquipment or
        /// PowerTransformer fall to the last branch: conducting equipment uses its
        /// SymbolOrientation name, a three-way transformer facing Down uses "PTR_3_DOWN", and
        /// everything else the name of its Symbol value. Size is the node's scaling times pFactor,
        /// so XScaling 2, YScaling 3 and pFactor 20 give width 40 and height 60.
        /// </summary>
        public IElement getSymbol(SSDNode pNode, int pFactor)
        {
            IElement tempElement = null;

            if (pNode.GetType() == typeof(ConductingEquipment))
            {                
                ConductingEquipment conEq = pNode as ConductingEquipment;
                tempElement = screen.InsertSymbol(conEq.SymbolOrientation, "", true);
            }
            else if (pNode.GetType() == typeof(PowerTransformer))
            {
                var pt = pNode as PowerTransformer;
                if (pt.PWTDirection == Direction.Down && pt.ThreeWay)
                    tempElement = screen.InsertSymbol("PTR_3_DOWN", "", true);
                else
                    tempElement = screen.InsertSymbol(pNode.Symbol.ToString(), "", true);
            }           
            else
                tempElement = screen.InsertSymbol(pNode.Symbol.ToString(), "", true);

            tempElement.set_DynProperties("Layer", 8);
            tempElement.Height = pNode.YScaling * pFactor;
            tempElement.Width = pNode.XScaling * pFactor;

            return tempElement;
        }

        /// <summary>
        /// Inserts a DESC symbol as large as the node's box, labelled with its Name, then places
        /// it. Non-parallel conducting equipment and every other node type get the text one node
        /// width to the left at the vertical middle: AbsoluteX 100 and AbsoluteEndX 140 give Left
        /// 60. Parallel conducting equipment gets it at the node's X, one node height above its
        /// top. Bays are then relabelled and moved by setBayText; any exception is only printed.
        /// </summary>
        public void setTextSymbol(SSDNode pNode)
        {
            try
            {
                IElement txtElement = screen.InsertSymbol(SymbolType.DESC.ToString(), "", true);
                txtElement.Height = pNode.AbsoluteEndY - pNode.AbsoluteY;
                txtElement.Width = pNode.AbsoluteEndX - pNode.AbsoluteX;
                setSymbolText(txtElement, pNode.Name);

                if (pNode.GetType() == typeof(ConductingEquipment))
                {
                    var ce = pNode as ConductingEquipment;
                    if (!ce.IsParelell)
                    {
                        txtElement.Left = pNode.AbsoluteX - (pNode.AbsoluteEndX - pNode.AbsoluteX);
                        txtElement.Top = pNode.AbsoluteMiddleY;
                    }
                    else
                    {
                        txtElement.Left = pNode.AbsoluteX;
                        txtElement.Top = pNode.AbsoluteY - (pNode.AbsoluteEndY - pNode.AbsoluteY);
                    }
                }
                else
                {
                    txtElement.Left = pNode.AbsoluteX - (pNode.AbsoluteEndX - pNode.AbsoluteX);
                    txtElement.Top = pNode.AbsoluteMiddleY;

                    if (pNode.GetType() == typeof(Bay))
                    {
                        setBayText(pNode as Bay, txtElement);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
            }
        }

        /// <summary>
        /// Bars keep the text and place from setTextSymbol. Other bays get their FullName and a
        /// width of Ratio times a third of the name length in integer division, so a 10-character
        /// name with Ratio 12 gives 12 × 3 = 36 and a name under 3 characters gives 0. Depending on
        /// the setting, the text sits with its bottom on the bay's top or its top on the lowest
        /// conducting equipment's end Y.
        /// </summary>
        private void setBayText(Bay bay, IElement textElement)
        {
            if (bay.IsBar)
                return;

            IEC_850_SSD_Addon_Settings settings = new IEC_850_SSD_Addon_Settings();
            isBayTextUp = settings.IsBayTextUp;

            setSymbolText(textElement, bay.FullName);

            textElement.Width = settings.Ratio * (bay.FullName.Length / 3);
            if (isBayTextUp)
            {
                textElement.Bottom = bay.AbsoluteY;
                textElement.Left = bay.AbsoluteX;
            }
            else
            {
                int maxY = bay.AbsoluteEndY;
                try
                {
                    // Max throws when the bay has no conducting equipment; the empty catch then
                    // keeps the bay's own AbsoluteEndY.
                    maxY = bay.ConductingEqupments.Max(item => item.AbsoluteEndY);
                }
                catch
                { }
                textElement.Top = maxY;
                textElement.Left = bay.AbsoluteX;
            }
        }

        /// <summary>
        /// Returns the first driver whose Name is "Intern", or null when the project has none.
        /// </summary>
        public IDriver InternalDriver(IProject pProject)
        {
            for (int i = 0; i < pProject.Drivers().Count; i++)
            {
                if (pProject.Drivers().Item(i).Name == "Intern")
                    return pProject.Drivers().Item(i);
            }
            return null;
        }

        /// <summary>
        /// With a library symbol for pSymbol the line is that symbol on layer 9 named pName;
        /// otherwise it is a plain line element on layer 8 named "Line" plus a new object's hash
        /// code, and pName is not applied.
        /// </summary>
        public IElement getLine(SymbolType pSymbol, string pName)
        {
            if (IECSymbols.isSymbolInLibrary(pSymbol, activeDocument))
            {
                IElement tempLineUI = screen.InsertSymbol(pSymbol.ToString(), "", true);
                tempLineUI.set_DynProperties("Layer", 9);
                tempLineUI.set_DynProperties("Name", pName);
                return tempLineUI;
            }
            else
            {
                Object objHash = new Object();
                IElement tempLineUI = screen.Elements().Create("Line" + objHash.GetHashCode(), tpElementTypes.etLine);
                tempLineUI.set_DynProperties("Layer", 8);
                return tempLineUI;
            }
        }

        /// <summary>
        /// Returns the smallest number, counting from 0, not yet used by any horizontal or vertical
        /// line of this connectivity node: numbers 0, 1 and 3 in use give 2, and a node with no
        /// lines gives 0.
        /// </summary>
        public int getLineNumber(string pConnectivityNode)
        {
            int numberForLine = 0;
            
            if (HorizontalLines.Any(item => item.connectivityNode == pConnectivityNode) || VerticalLines.Any(item => item.connectivityNode == pConnectivityNode))
            {
                while (HorizontalLines.Where(item2 => item2.connectivityNode == pConnectivityNode).Any(item3 => item3.number == numberForLine) ||
                 VerticalLines.Where(item2 => item2.connectivityNode == pConnectivityNode).Any(item3 => item3.number == numberForLine))
                {
                    numberForLine++;
                }
            }

            return numberForLine;
        }

        /// <summary>
        /// Zero-length lines and lines IsEqual to a recorded one are not drawn. The element name is
        /// the connectivity node plus "_n" for every number but 0, e.g. "CN1_2" for number 2. The
        /// element is 5 high, centred on pStartY, and starts at the smaller X: from 200 to 80 at Y
        /// 50 gives Left 80, Width 120, Top 48.
        /// </summary>
        public void drawHLine(int pStartX, int pEndX, int pStartY, string pConnectivityNode)
        {
            if(pStartX == pEndX)
                return;

            int numberForLine = 0;

            LineH newLine = new LineH(pStartY, pStartX, pEndX, pConnectivityNode);

            if (!HorizontalLines.Any(item => item.IsEqual(newLine)))
            {
                newLine.connectivityNode = pConnectivityNode;
                newLine.number = numberForLine = getLineNumber(pConnectivityNode);

                HorizontalLines.Add(newLine);

                IElement tempLineUI = getLine(SymbolType.LINE_H, newLine.connectivityNode + (numberForLine == 0 ? "" : "_" + numberForLine));

                tempLineUI.Top = pStartY - 2;
                tempLineUI.Height = 5;

                if (pStartX < pEndX)
                {
                    tempLineUI.Width = pEndX - pStartX;
                    tempLineUI.Left = pStartX;
                }
                else
                {
                    tempLineUI.Width = pStartX - pEndX;
                    tempLineUI.Left = pEndX;
                }
            }
        }

        /// <summary>
        /// Same rules as drawHLine turned upright: the element is 5 wide with Left at pStartX - 2
        /// and starts at the smaller Y, so 30 to 90 at X 100 gives Top 30, Height 60, Left 98.
        /// </summary>
        public void drawVLine(int pStartY, int pEndY, int pStartX, string pConnectivityNode)
        {
            if (pStartY == pEndY)
                return;

            int numberForLine = 0;


            LineV newLine = new LineV(pStartX, pStartY, pEndY, pConnectivityNode);

            if (!VerticalLines.Any(item => item.IsEqual(newLine)))
            {
                newLine.connectivityNode = pConnectivityNode;
                newLine.number = numberForLine = getLineNumber(pConnectivityNode);

                VerticalLines.Add(newLine);

                IElement tempLineUI = getLine(SymbolType.LINE_V, newLine.connectivityNode + (numberForLine == 0 ? "" : "_" + numberForLine));

                tempLineUI.Width = 5;

                if (pStartY < pEndY)
                {
                    tempLineUI.Height = pEndY - pStartY;
                    tempLineUI.Left = pStartX - 2;
                    tempLineUI.Top = pStartY;
                }
                else
                {
                    tempLineUI.Top = pEndY;
                    tempLineUI.Height = pStartY - pEndY;
                    tempLineUI.Left = pStartX - 2;
                }
            }
        }     

        /// <summary>
        /// Scores three routes, vertical then horizontal, horizontal then vertical, and three legs
        /// through pPredictedMiddle, and returns the cheapest. Ties go to VerticalFirst, then
        /// HorizontalFirst, then Intermediate, and the winner must not exceed expensive, else
        /// TooExpensive: costs 150, 150 and 2000000 give VerticalFirst.
        /// </summary>
        public DrawingCostPrediction calculateCostHorizontal(int pPredictedMiddle,int pStartX, int pStartY, int pEndX, int pEndY, string pCNode)
        {
            int cost1 = CalculateVerticalFirstH(pPredictedMiddle,pStartX, pStartY, pEndX, pEndY, pCNode);
            int cost2 = CalculateHorizontalFirstH(pPredictedMiddle, pStartX, pStartY, pEndX, pEndY, pCNode);
            int cost3 = CalculateIntermediateH(pPredictedMiddle, pStartX, pStartY, pEndX, pEndY, pCNode);

            if (cost1 <= cost2 && cost1 <= cost3 && cost1 <= expensive)
                return DrawingCostPrediction.VerticalFirst;
            else if (cost2 <= cost1 && cost2 <= cost3 && cost2 <= expensive)
                return DrawingCostPrediction.HorizontalFirst;
            else if (cost3 <= cost1 && cost3 <= cost2 && cost3 <= expensive)
                return DrawingCostPrediction.Intermediate;

            return DrawingCostPrediction.TooExpensive;
        }

        /// <summary>
        /// Same selection as calculateCostHorizontal, but with scorers whose three-leg route
        /// detours horizontally through the pPredictedMiddle X.
        /// </summary>
        public DrawingCostPrediction calculateCostVertical(int pPredictedMiddle,int pStartX, int pStartY, int pEndX, int pEndY, string pCNode)
        {
            int cost1 = CalculateVerticalFirst(pPredictedMiddle, pStartX, pStartY, pEndX, pEndY, pCNode);
            int cost2 = CalculateHorizontalFirst(pPredictedMiddle, pStartX, pStartY, pEndX, pEndY, pCNode);
            int cost3 = CalculateIntermediateV(pPredictedMiddle, pStartX, pStartY, pEndX, pEndY, pCNode);

            if (cost1 <= cost2 && cost1 <= cost3 && cost1 <= expensive)
                return DrawingCostPrediction.VerticalFirst;
            else if (cost2 <= cost1 && cost2 <= cost3 && cost2 <= expensive)
                return DrawingCostPrediction.HorizontalFirst;
            else if (cost3 <= cost1 && cost3 <= cost2 && cost3 <= expensive)
                return DrawingCostPrediction.Intermediate;

            return DrawingCostPrediction.TooExpensive;
        }

        /// <summary>
        /// Legs: vertical at pStartX from pStartY to pIntermediate, horizontal at that leg's Yend
        /// from pStartX to pEndX, and vertical at the horizontal leg's XEnd to pEndY. Each leg adds
        /// its length unless an IsEqual line is already recorded, and adds expensive if any
        /// recorded line HasConflict with it. The final 100 is added when the horizontal leg's
        /// YAlignment differs from pIntermediate.
        /// </summary>
        public int CalculateIntermediateH(int pIntermediate,int pStartX, int pStartY, int pEndX, int pEndY, string pCNode)
        {
            int cost = 0;
            LineV lineV = new LineV(pStartX, pStartY, pIntermediate, pCNode);

            if (!VerticalLines.Any(item => item.IsEqual(lineV)))
            {
                cost += Math.Abs(lineV.Yend - lineV.YStart);
            }

            if (VerticalLines.Any(item => item.HasConflict(lineV)))
            {
                cost += expensive;
            }

            LineH lineH = new LineH(lineV.Yend, pStartX, pEndX, pCNode);

            if (!HorizontalLines.Any(item => item.IsEqual(lineH)))
            {
                cost += Math.Abs(lineH.XEnd - lineH.XStart);
            }

            if (HorizontalLines.Any(item => item.HasConflict(lineH)))
            {
                cost += expensive;
            }

            LineV lineV2 = new LineV(lineH.XEnd, pIntermediate, pEndY, pCNode);

            if (!VerticalLines.Any(item => item.IsEqual(lineV2)))
            {
                cost += Math.Abs(lineV2.Yend - lineV2.YStart);
            }

            if (VerticalLines.Any(item => item.HasConflict(lineV2)))
            {
                cost += expensive;
            }

            if (pIntermediate != lineH.YAlignment)
            {
                cost += 100;
            }

            return cost;
        }

        /// <summary>
        /// Vertical leg at pStartX, then horizontal leg at its Yend, costed leg by leg as in
        /// CalculateIntermediateH; lengths come straight from the arguments, so start (10,20) and
        /// end (110,80) with no recorded lines cost 60 + 100 = 160, plus 100 unless the horizontal
        /// leg's YAlignment equals pIntermediate.
        /// </summary>
        public int CalculateVerticalFirstH(int pIntermediate, int pStartX, int pStartY, int pEndX, int pEndY, string pCNode)
        {
            int cost = 0;
            LineV lineV = new LineV(pStartX, pStartY, pEndY, pCNode);

            if (!VerticalLines.Any(item => item.IsEqual(lineV)))
            {
                cost += Math.Abs(pEndY - pStartY);
            }

            if (VerticalLines.Any(item => item.HasConflict(lineV)))
            {
                cost += expensive;
            }

            LineH lineH = new LineH(lineV.Yend, pStartX, pEndX, pCNode);

            if (!HorizontalLines.Any(item => item.IsEqual(lineH)))
            {
                cost += Math.Abs(pEndX - pStartX);
            }

            if (HorizontalLines.Any(item => item.HasConflict(lineH)))
            {
                cost += expensive;
            }

            if (lineH.YAlignment != pIntermediate)
            {
                cost += 100;
            }

            return cost;
        }

        /// <summary>
        /// Horizontal leg at pStartY first, then vertical at its XEnd; the 100 penalty compares the
        /// horizontal leg's YAlignment with pIntermediate.
        /// </summary>
        public int CalculateHorizontalFirstH(int pIntermediate, int pStartX, int pStartY, int pEndX, int pEndY, string pCNode)
        {
            int cost = 0;
            LineH lineH = new LineH(pStartY, pStartX, pEndX, pCNode);

            if (!HorizontalLines.Any(item => item.IsEqual(lineH)))
            {
                cost += Math.Abs(pEndX - pStartX);
            }

            if (HorizontalLines.Any(item => item.HasConflict(lineH)))
            {
                cost += expensive;
            }

            LineV lineV = new LineV(lineH.XEnd, pStartY, pEndY, pCNode);

            if (!VerticalLines.Any(item => item.IsEqual(lineV)))
            {
                cost += Math.Abs(pEndY - pStartY);

            }

            if (VerticalLines.Any(item => item.HasConflict(lineV)))
            {
                cost += expensive;
            }

            if (lineH.YAlignment != pIntermediate)
            {
                cost += 100;
            }
            return cost;
        }

        /// <summary>
        /// Same legs and length costs as CalculateHorizontalFirstH; only the 100 penalty differs,
        /// comparing the vertical leg's XAlignment with pIntermediate.
        /// </summary>
        public int CalculateHorizontalFirst(int pIntermediate, int pStartX, int pStartY, int pEndX, int pEndY, string pCNode)
        {
            int cost = 0;
            LineH lineH = new LineH(pStartY, pStartX, pEndX, pCNode);

            if (!HorizontalLines.Any(item => item.IsEqual(lineH)))
            {
                cost += Math.Abs(pEndX - pStartX);
            }

            if (HorizontalLines.Any(item => item.HasConflict(lineH)))
            {
                cost += expensive;
            }

            LineV lineV = new LineV(lineH.XEnd, pStartY, pEndY, pCNode);

            if (!VerticalLines.Any(item => item.IsEqual(lineV)))
            {
                cost += Math.Abs(pEndY - pStartY);
            }

            if (VerticalLines.Any(item => item.HasConflict(lineV)))
            {
                cost += expensive;
            }

            if (lineV.XAlignment != pIntermediate)
            {
                cost += 100;
            }

            return cost;
        }

        /// <summary>
        /// Same legs as CalculateVerticalFirstH, but the 100 penalty applies when pStartX, where
        /// the vertical leg runs, differs from pIntermediate.
        /// </summary>
        public int CalculateVerticalFirst(int pIntermediate, int pStartX, int pStartY, int pEndX, int pEndY, string pCNode)
        {
            int cost = 0;
            LineV lineV = new LineV(pStartX, pStartY, pEndY, pCNode);

            if (!VerticalLines.Any(item => item.IsEqual(lineV)))
            {
                cost += Math.Abs(pEndY - pStartY);
            }

            if (VerticalLines.Any(item => item.HasConflict(lineV)))
            {
                cost += expensive;
            }

            LineH lineH = new LineH(lineV.Yend, pStartX, pEndX, pCNode);

            if (!HorizontalLines.Any(item => item.IsEqual(lineH)))
            {
                cost += Math.Abs(pEndX - pStartX);
            }

            if (HorizontalLines.Any(item => item.HasConflict(lineH)))
            {
                cost += expensive;
            }

            if (pStartX != pIntermediate)
            {
                cost += 100;
            }

            return cost;
        }

        /// <summary>
        /// Legs: horizontal at pStartY between pStartX and intermediate, vertical at intermediate
        /// from pStartY to pEndY, and horizontal at the vertical leg's Yend from intermediate to
        /// pEndX; no offset penalty is added. Start X 40, intermediate 100, end X 160 and Y 0 to 50
        /// with no recorded lines cost 60 + 50 + 60 = 170.
        /// </summary>
        public int CalculateIntermediateV(int intermediate, int pStartX, int pStartY, int pEndX, int pEndY, string pCNode)
        {
            int cost = 0;

            LineH lineH;
            if (intermediate < pStartX) //From Left to Right
            {
                lineH = new LineH(pStartY, intermediate, pStartX, pCNode);
            }
            else
            {
                lineH = new LineH(pStartY, pStartX, intermediate, pCNode);
            }

            if (!HorizontalLines.Any(item => item.IsEqual(lineH)))
            {
                cost += Math.Abs(pStartX - intermediate);
            }

            if (HorizontalLines.Any(item => item.HasConflict(lineH)))
            {
                cost += expensive;
            }

            LineV lineV = new LineV(intermediate, pStartY, pEndY, pCNode);

            if (!VerticalLines.Any(item => item.IsEqual(lineV)))
            {
                cost += Math.Abs(pEndY - pStartY);
            }

            if (VerticalLines.Any(item => item.HasConflict(lineV)))
            {
                cost += expensive;
            }

            LineH lineH2 = new LineH(lineV.Yend, intermediate, pEndX, pCNode);

            if (!HorizontalLines.Any(item => item.IsEqual(lineH2)))
            {
                cost += Math.Abs(intermediate - pEndX);
            }

            if (HorizontalLines.Any(item => item.HasConflict(lineH2)))
            {
                cost += expensive;
            }

            return cost;
        }
    }
}
