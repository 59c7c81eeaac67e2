/*
 * Loads a parsed substation tree from a chosen file and draws it onto a screen of the active
 * project, all through one shared controller. Callers set the active document first, which also
 * fixes the template directory. They then read the screens, pick a file and call LoadXML to build
 * rootNode, and finally run DrawZenonSymbols on a background worker. Drawing places equipment and
 * power transformers as library symbols or plain rectangles, then routes connection lines through
 * a drawing helper whose lists of placed vertical and horizontal lines feed later conflict checks.
 * Progress is reported against numOfDrawables, and cancellation is checked between items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Task = System.Threading.Tasks.Task;
using System.Windows.Forms;



namespace WorkspaceAddin
{
    internal class Controller
    {
        // singleton
        private static Controller Instance;

        /// <summary>
        /// Same shape as the standard EventHandler; used only for the Abort event that LoadXML
        /// raises when parsing fails.
        /// </summary>
        public delegate void AbortImportEventHandler(object sender, EventArgs e);



        /// <summary>
        /// Raised only from LoadXML on a ParsingException; handlers receive the public field e as
        /// their event args.
        /// </summary>
        public event AbortImportEventHandler Abort;
        /// <summary>
        /// Passed as the args of Abort; nothing in this class assigns it, so handlers get null
        /// unless a caller sets it first.
        /// </summary>
        public EventArgs e;

        /// <summary>
        /// Null until SetActiveDocument; screen parsing, symbol checks and drawing all dereference
        /// it, so that call must come first.
        /// </summary>
        private zenOn.IProject activeDocument = null;
        /// <summary>
        /// Taken from the stored settings at construction when that file exists, or replaced by
        /// SetSelectedFile; LoadXML parses its FullName.
        /// </summary>
        private FileInfo selectedFile;

        /// <summary>
        /// Keyed by screen name and filled only by ParseZenonScreens; entries are never replaced or
        /// removed, so a later parse only adds names not yet known.
        /// </summary>
        private Dictionary<string, ZenonScreen> zenonScreens = new Dictionary<string, ZenonScreen>();

        /// <summary>
        /// Built in SetActiveDocument from the host's add-on folder plus templateExt; GetSymbols
        /// reads the symbol list from here and gets null before that call.
        /// </summary>
        string templateDir;
        /// <summary>
        /// Relative folder appended to the add-on path; being public, it must be changed before
        /// SetActiveDocument to have any effect.
        /// </summary>
        public string templateExt = @"Templates\IEC850Import";



        /// <summary>
        /// Result of the last successful LoadXML; every drawing method dereferences it, so drawing
        /// requires a loaded file.
        /// </summary>
        private _850_SSD_Addon.Substation rootNode = null;
        /// <summary>
        /// Recreated by each DrawZenonSymbols run for its target screen; its VerticalLines and
        /// HorizontalLines lists collect every line placed so far and are what HasConflict checks
        /// run against.
        /// </summary>
        _850_SSD_Addon.ZenonDrawingHelper drawingHelper;
        /// <summary>
        /// Progress denominator: power transformers plus conducting equipment in all bays of all
        /// voltage levels. Example: 2 transformers and 18 pieces of equipment give 20.
        /// </summary>
        int numOfDrawables;

        bool isUP=false;

        /// <summary>
        /// Private so that instances come only from GetInstance; restores the last selected file
        /// from the stored settings.
        /// </summary>
        private Controller()
        {
            // read global variables

            IEC_850_SSD_Addon_Settings settings = new IEC_850_SSD_Addon_Settings();


            // An empty stored path is skipped before FileInfo is built, since the FileInfo
            // constructor throws on an empty string.
            if (settings.SelectedFile != string.Empty)
            {
                FileInfo fileInfo = new FileInfo(settings.SelectedFile);
                // A stored path whose file no longer exists leaves selectedFile null, so
                // GetSelectedFileName returns an empty string.
                if (fileInfo.Exists)
                {
                    selectedFile = fileInfo;
                }
            }
        }
        //Singleton
        public static Controller GetInstance()
        {
            // Created on first use; later calls return the same object until DisposeInstance
            // clears it.
            if (Instance == null)
            {
                Instance = new Controller();
            }
            return Instance;
        }

        /// <summary>
        /// Precondition: an instance must exist, since Instance is dereferenced without a check. It
        /// drops the cached screens and file so nothing from the old instance carries over.
        /// </summary>
        public static void DisposeInstance()
        {
            Instance.zenonScreens = null;
            Instance.selectedFile = null;
            Instance.zenonScreens = null;

            // Clearing the static reference is what makes the next GetInstance construct a new
            // controller and read the settings again.
            Instance = null;


        }

        /// <summary>
        /// Reads every picture of the active project into a ZenonScreen summary (element count,
        /// name, type, frame, size) for the screen list shown to callers.
        /// </summary>
        public void ParseZenonScreens()
        {
            // Any exception, including one from a null activeDocument, is only printed to debug
            // output; screens added before the failure stay in the dictionary.
            try
            {
                // read in the available graphical screens in the project folder
                for (int i = 0; i < activeDocument.DynPictures().Count; i++)
                {
                    zenOn.IDynPicture screen = activeDocument.DynPictures().Item(i);

                    ZenonScreen s = new ZenonScreen();

                    s.ElementCount = screen.Elements().Count;
                    s.ScreenName = screen.Name;
                    // The raw type is cast to the enum and printed by member name; a value with no
                    // named member prints as its number.
                    s.ScreenType = ((zenOn.tpDynPicturesTypes)screen.Type).ToString();
                    s.Frame = screen.Template;
                    // Example: width 1920 and height 1080 give "1920 x 1080".
                    s.Size = screen.Width.ToString() + " x " + screen.Height.ToString();

                    // The first screen seen with a given name wins; on a rescan, an existing entry
                    // keeps its old element count.
                    if (!zenonScreens.ContainsKey(s.ScreenName))
                    {
                        zenonScreens.Add(s.ScreenName, s);
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
            }
        }

        /// <summary>
        /// Must run before ParseZenonScreens, the symbol methods and drawing, because they all use
        /// activeDocument and, for GetSymbols, templateDir.
        /// </summary>
        public void SetActiveDocument(zenOn.IProject pActiveDocument)
        {
            activeDocument = pActiveDocument;

            // Goes two parents up from the project to reach the object that resolves the add-on
            // path, then appends templateExt. Example: add-on folder C:\Addons gives
            // C:\Addons\Templates\IEC850Import.
            this.templateDir = System.IO.Path.Combine(activeDocument.Parent.Parent.get_zenOnPath(
                zenOn.tpZenPathType.tpPathAddon),this.templateExt );
         
        }

        /// <summary>
        /// A null result from the file dialog, such as a cancel, keeps the previous selection.
        /// </summary>
        public void SetSelectedFile()
        {
            FileInfo file = FileHandling.OpenFile();
            if (file != null)
            {
                selectedFile = file;
            }
            
        }

        /// <summary>
        /// Passes the three out lists straight through from IECSymbols.ValidateSymbolLib for the
        /// active project; the returned bool comes from that call.
        /// </summary>
        public bool ValditadLocalSymbols (out List<string> pMissingSymbols, out List<string> pAvailableSymbols, out List<string> pPartlyAvailableSymbols)
        {
            return IECSymbols.ValidateSymbolLib(activeDocument, out  pMissingSymbols, out  pAvailableSymbols, out pPartlyAvailableSymbols);
        }

        /// <summary>
        /// Imports the given symbol file into the active project and returns the result from
        /// IECSymbols.
        /// </summary>
        public bool ImportSymbols(SymFiles pSymFile)
        {
            return IECSymbols.ImportSymbols(activeDocument, pSymFile);
        }

        /// <summary>
        /// Returns only the file name without its folder, or an empty string when no file is
        /// selected.
        /// </summary>
        public string GetSelectedFileName()
        {
            if (selectedFile != null)
            {
                return selectedFile.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Lists the symbol files under templateDir, so it depends on SetActiveDocument having run.
        /// </summary>
        public List<SymFiles> GetSymbols()
        {
            return IECSymbols.GetSymbolList(templateDir);
        }

        /// <summary>
        /// Returns a new list, so callers can change it without touching the cache; the order
        /// follows dictionary enumeration.
        /// </summary>
        public List<ZenonScreen> GetScreenList()
        {
            return zenonScreens.Values.ToList();
        }

        /// <summary>
        /// Checks the screen chosen in the settings against the cached names; the result is false
        /// until ParseZenonScreens has filled the cache.
        /// </summary>
        public bool ProjectContainsScreen()
        {
            IEC_850_SSD_Addon_Settings settings = new IEC_850_SSD_Addon_Settings();

            return this.zenonScreens.ContainsKey(settings.SelectedScreen);
        }

        /// <summary>
        /// Parses the selected file into rootNode, using the ratio stored in the settings.
        /// </summary>
        public void LoadXML ()
        {

            try
            {
                // Only ParsingException is caught below; other exceptions, such as the one from a
                // null selectedFile, reach the caller.
                _850_SSD_Addon.SSDParser parser = new _850_SSD_Addon.SSDParser(this.selectedFile.FullName);
                
                IEC_850_SSD_Addon_Settings settings = new IEC_850_SSD_Addon_Settings();
                
                // On a parsing failure this assignment never happens, so rootNode keeps whatever
                // it held before.
                this.rootNode = parser.LoadSSDFile(settings.Ratio);
                
                    
            }
            catch (_850_SSD_Addon.ParsingException e)
            {
                Debug.Print(e.Message);
                // Abort is raised only when a handler is attached; its args come from the field e.
                if (this.Abort != null)
                {
                    Abort(this, this.e);
                }


            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for a name that ParseZenonScreens has not cached.
        /// </summary>
        public int ElementsOnScreen(string pScreenName)
        {
            return this.zenonScreens[pScreenName].ElementCount;
        }

        /// <summary>
        /// Draws the whole tree onto the named screen in a fixed order: equipment outlines into the
        /// conflict lists, then each bay's equipment and internal wiring, then bus bars, then power
        /// transformers, then a save. pFactor is handed to the symbol and rectangle factories.
        /// </summary>
        public void DrawZenonSymbols(string pScreenName, int pFactor, System.ComponentModel.BackgroundWorker pWorker)
        {

            zenOn.IDynPicture screen = this.activeDocument.DynPictures().Item(pScreenName);
            // A new helper per run means the conflict lists start empty. addLinesForEquipment then
            // seeds them with every transformer and equipment outline before any connection is
            // routed.
            this.drawingHelper = new _850_SSD_Addon.ZenonDrawingHelper(screen, this.activeDocument);

            // Counts drawn items for progress; it runs across both the bay loop and the
            // transformer loop.
            int k = 0;


            /// loop throgh all elements to get the count
            numOfDrawables = this.rootNode.PowerTransformers.Count +
                this.rootNode.VoltageLevels.Sum(item => item.Bays.Sum(item2 => item2.ConductingEqupments.Count));


            // add the lines defined by the straight transfpormer and conducting equipment elements:
            addLinesForEquipment();
            SimulCreator sim = new SimulCreator(activeDocument);




            // loop through all bays and get all CE to draw
            foreach (_850_SSD_Addon.Bay bay in this.rootNode.Bays)
            {
                // Writes the bay's text label before any of its equipment is drawn.
                drawingHelper.setTextSymbol(bay);
                foreach (_850_SSD_Addon.ConductingEquipment ce in bay.ConductingEqupments)
                {

                    // Checked before each piece of equipment; returning here also skips
                    // screen.Save at the end, so a cancelled run is not saved by this method.
                    if (pWorker.CancellationPending)
                    {
                        return;
                    }

                    k++;
                    
                    // Bezugssymbol holen
                    zenOn.IElement ze = null;

                    // Equipment whose oriented symbol is missing from the project library is drawn
                    // as a rectangle instead, so every item still gets an element.
                    if (!IECSymbols.isSymbolInLibraryEx(ce.SymbolOrientation, this.activeDocument))
                    {
                        ze = drawingHelper.getRectangle(ce, pFactor);
                    }
                    else
                    {
                        ze = drawingHelper.getSymbol(ce, pFactor);
                    }

                    ze.Name = ce.FullName; // FullName;
                    drawingHelper.setTextSymbol(ce);
                    this.postionElement(ce, pFactor, ze);
                    // Example: item 5 of 20 reports (5 / 20) * 100 = 25 percent.
                    pWorker.ReportProgress((int)(((double)k / (double)numOfDrawables) * 100d));
                }
                // Bus bar bays are skipped here and drawn later by drawBars. Other bays are wired
                // along their connectivity nodes, sorted by Y if vertical and by X if horizontal.
                if (!bay.IsBar)
                {
                    if (bay.IsVertical)
                    {
                        this.drawVBay(bay, pWorker);
                    }
                    else
                    {
                        this.drawHBay(bay, pWorker);
                    }
                }

             }

            // Draw the BUSBARs explicitly ... with the complete height
            drawBars(pWorker);
                
            



            // loop through all pwt and drwa them
            foreach (_850_SSD_Addon.PowerTransformer pt in this.rootNode.PowerTransformers)
            {

                zenOn.IElement ze = null;
                // Two-winding transformers look up their own Symbol name, while three-way ones
                // look up the fixed name "PTR_3_DOWN".
                if (!pt.ThreeWay)
                {
                    if (!IECSymbols.isSymbolInLibrary(pt.Symbol, this.activeDocument))
                    {
                        ze = drawingHelper.getRectangle(pt, pFactor);

                    }
                    else
                    {
                        ze = drawingHelper.getSymbol(pt, pFactor);
                    }
                }
                else
                {
                    // A three-way transformer gets an element only when it points Down or has
                    // fewer than three terminals; otherwise ze stays null and postionElement
                    // returns without touching it.
                    if (pt.PWTDirection == _850_SSD_Addon.Direction.Down || pt.Terminals.Count < 3)
                    {
                        if (!IECSymbols.isSymbolInLibraryEx("PTR_3_DOWN", this.activeDocument))
                        {
                            ze = drawingHelper.getRectangle(pt, pFactor);

                        }
                        else
                        {
                            ze = drawingHelper.getSymbol(pt, pFactor);
                        }

                    }
                }




                
                // A null element is ignored by postionElement, but it still counts toward
                // progress.
                this.postionElement(pt, pFactor, ze);
                k++;
                pWorker.ReportProgress((int)(((double)k / (double)numOfDrawables) * 100d));
                // Unlike the equipment loop, cancellation here is checked after the item is
                // placed.
                if (pWorker.CancellationPending)
                {
                    return;
                }
            }

            
            
            // Reached only when no cancellation occurred, so the screen is saved once, after
            // everything is drawn.
            screen.Save();
        }

        /// <summary>
        /// Each transformer and each piece of equipment adds one vertical line through its middle X
        /// over its full height and one horizontal line through its middle Y over its full width,
        /// tagged "Element". These are the outlines that HasConflict checks in
        /// drawBarCoverMultiCase see.
        /// </summary>
        private void addLinesForEquipment()
        {

            // PWT
            this.rootNode.PowerTransformers.ForEach(item =>
            {
                // Example: a transformer spanning X 100..140 and Y 200..260 with AbsoluteMiddleX
                // 120 gives a vertical line at X 120 from Y 200 to 260.
                _850_SSD_Addon.LineV vl = new _850_SSD_Addon.LineV(item.AbsoluteMiddleX, item.AbsoluteY, item.AbsoluteEndY, "Element");
                _850_SSD_Addon.LineH hl = new _850_SSD_Addon.LineH(item.AbsoluteMiddleY, item.AbsoluteX, item.AbsoluteEndX, "Element");
                this.drawingHelper.VerticalLines.Add(vl);
                this.drawingHelper.HorizontalLines.Add(hl);
                
            });
            // CE
            this.rootNode.VoltageLevels.ForEach(item =>
            {
                item.Bays.ForEach(nitem =>
                {
                    nitem.ConductingEqupments.ForEach(kitem =>
                    {
                        _850_SSD_Addon.LineV vl = new _850_SSD_Addon.LineV(kitem.AbsoluteMiddleX, kitem.AbsoluteY, kitem.AbsoluteEndY, "Element");
                        _850_SSD_Addon.LineH hl = new _850_SSD_Addon.LineH(kitem.AbsoluteMiddleY, kitem.AbsoluteX, kitem.AbsoluteEndX, "Element");
                        this.drawingHelper.VerticalLines.Add(vl);
                        this.drawingHelper.HorizontalLines.Add(hl);
                    });
                });
                
            });




        }

        /// <summary>
        /// Handles each voltage level separately. For every bar bay it collects the equipment
        /// terminals that name the bar, picks a free Y, and draws the bar plus its drops. It then
        /// joins each transformer on the bar's connectivity node to the nearest point on the bar.
        /// </summary>
        private void drawBars(System.ComponentModel.BackgroundWorker pWorker)
        {
            


            // loop throgh all bays in all voltage levels
            foreach (_850_SSD_Addon.VoltageLevel voltageLevel in this.rootNode.VoltageLevels)
            {
                // Bars and candidate bays are both limited to this voltage level, so barY
                // collisions are only checked among bars of the same level.
                List<_850_SSD_Addon.Bay> bars = voltageLevel.Bays.Where(item => item.IsBar == true).ToList();
                List<_850_SSD_Addon.Bay> baysToConnect = voltageLevel.Bays.Where(item => item.ConductingEqupments.Count > 0).ToList();

                for (int k = 0; k < bars.Count; k++)
                {
                   
                    List<_850_SSD_Addon.Terminal> tes;
                    _850_SSD_Addon.Bay bar;
                    drawBarsGetTerminalsandCe(bars, baysToConnect, k, out bar, out tes);
                    // A bar with no equipment terminals is skipped and its barY is left unchanged.
                    // This also keeps drawBarCalculateDefaults from calling Min and Max on an
                    // empty list.
                    if (tes.Count == 0) continue;


                    List<int> XPointCollection = new List<int>();
                    // get some defaults

                    double minX, maxX;
                    List<_850_SSD_Addon.Terminal> downTerminals, upTerminals;
                    drawBarCalculateDefaults(tes, out minX, out maxX, out downTerminals, out upTerminals);


                    int horizontalBarY = drawBarCalculatePositons(bars, k, downTerminals, upTerminals);

                    // Storing the chosen Y lets drawBarCalculatePositons avoid it for the next bar
                    // in the same list.
                    bars[k].barY = horizontalBarY;

                    
                    // The multi case is used when the terminals span more than the width of the
                    // first terminal. Example: terminals at X 100..130 and 300..330 span 230,
                    // which exceeds 30. A single terminal spans exactly its own width and takes
                    // the single case.
                    if (maxX - minX > tes[0].AbsoluteEndX - tes[0].AbsoluteX)
                    {
                        XPointCollection = drawBarCoverMultiCase(pWorker, bar, tes, horizontalBarY);
                    }
                    else
                    {
                        XPointCollection = drawBarSingleCase(bar,tes, horizontalBarY);

                    }


                    // connect all Pwt on this connectivity Node with tha bar
                    // In multiple cases this should be a T branch in this cse simple:
                    string connectivityNode = bar.ConnectivityNodes.First(item => item.PathName.Contains("grounded") == false).PathName;
                    // suche alle PWT mit diesem CNode
                    List<_850_SSD_Addon.PowerTransformer> pwtWithCNode = this.rootNode.PowerTransformers.Where(item => item.Terminals.Any(nitem => nitem.cConnectivityNode == connectivityNode)).ToList();
                    // Transformers match when any of their terminals names the bar's first
                    // connectivity node whose path lacks "grounded"; First throws if the bar has
                    // none.
                    foreach (_850_SSD_Addon.PowerTransformer item in pwtWithCNode)
                    {
                        int horizontalStart = 0, horizontalY = 0;
                        // Gets the transformer terminal on this node; the vertical drop below
                        // starts from that X.
                        item.TerminalPositonByCNode(connectivityNode, out horizontalStart, out horizontalY);

                        // Falls back to the bar's left edge when XPointCollection is empty.
                        int nearestMatch = bar.AbsoluteX;
                        int minDist = 9999999;

                        try
                        {
                            // Example: bar points 100, 200 and 300 with a terminal at X 230 give
                            // distances 130, 30 and 70, so 200 is picked.
                            foreach (int x in XPointCollection)
                            {
                                if (Math.Abs(x - horizontalStart) < minDist)
                                {
                                    nearestMatch = x;
                                    minDist = Math.Abs(x - horizontalStart);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Debug.Print(e.Message);
                        }



                        // Drops vertically from the terminal to the bar's Y at the terminal's X,
                        // then runs along the bar to the nearest bar point.
                        this.drawingHelper.drawVLine(horizontalBarY, horizontalY, horizontalStart, connectivityNode);
                        this.drawingHelper.drawHLine(horizontalStart, nearestMatch, horizontalBarY, connectivityNode);

                    }
                }
            }
        }

        /// <summary>
        /// Gathers all terminals whose BayName equals the bar's name, taken from the equipment of
        /// every bay in the level that has equipment, including the bar itself if it has any.
        /// </summary>
        private static void drawBarsGetTerminalsandCe(List<_850_SSD_Addon.Bay> bars, List<_850_SSD_Addon.Bay> baysToConnect, int k, out _850_SSD_Addon.Bay bar, out List<_850_SSD_Addon.Terminal> tes)
        {
            // all terminals that belong to this bar ...
            bar = bars[k];
            // Copied into a local because C# does not allow an out parameter to be used inside the
            // lambda below.
            _850_SSD_Addon.Bay currentBar = bar;

            List<_850_SSD_Addon.ConductingEquipment> possibleElements = new List<_850_SSD_Addon.ConductingEquipment>();
            foreach (_850_SSD_Addon.Bay item in baysToConnect)
            {
                possibleElements.AddRange(item.ConductingEqupments);
            }

            tes = new List<_850_SSD_Addon.Terminal>();
            foreach (_850_SSD_Addon.ConductingEquipment item in possibleElements)
            {
                tes.AddRange(item.Terminals.Where(kitem => kitem.BayName == currentBar.Name));
            }
        }

        /// <summary>
        /// Chooses the bar's Y from the terminals around it, then steps by 3 to avoid Y values
        /// already claimed by other bars.
        /// </summary>
        private static int drawBarCalculatePositons(List<_850_SSD_Addon.Bay> bars, int k, List<_850_SSD_Addon.Terminal> downTerminals, List<_850_SSD_Addon.Terminal> upTerminals)
        {
            int downYMax = 0, upYMin = 0;
            if (downTerminals.Count > 0)
            {
                downYMax = downTerminals.Max(item => item.AbsoluteEndY);
            }
            if (upTerminals.Count > 0)
            {
                upYMin = upTerminals.Min(item => item.AbsoluteY);
            }


            int horizontalBarY = 0;

            if (downTerminals.Count == 0 && upTerminals.Count > 0)
            {
                // With only up terminals, the bar sits above them by the half-height of the first
                // one. Example: upYMin 500 and a first terminal with end Y 540 and middle Y 520
                // give 500 - 20 = 480.
                horizontalBarY = upYMin - (upTerminals[0].AbsoluteEndY - upTerminals[0].AbsoluteMiddleY);
            }
            else if (upTerminals.Count == 0 && downTerminals.Count > 0)
            {
                // With only down terminals, the bar sits below the lowest end by the first
                // terminal's half-height. Example: 300 + 20 = 320.
                horizontalBarY = downYMax + (downTerminals[0].AbsoluteEndY - downTerminals[0].AbsoluteMiddleY);

            }
            else if (downTerminals.Count > 0 && upTerminals.Count > 0)
            {
                // Example: downYMax 300 and upYMin 500 give 400. If another bar already uses 400,
                // the bar steps 3 toward the side with more terminals, stopping when the Y is free
                // or no longer strictly between 300 and 500.
                horizontalBarY = (downYMax + upYMin) / 2;
                while (bars.Any(item => item.barY == horizontalBarY) &&
                    horizontalBarY > downYMax && horizontalBarY < upYMin)
                    
                {
                    if (downTerminals.Count > upTerminals.Count)
                    {
                        horizontalBarY = horizontalBarY - 3;
                    }
                    else
                    {
                        horizontalBarY = horizontalBarY + 3;
                    }
                }
                
                
            }
            else
            {
                // right side
                horizontalBarY = bars[k].AbsoluteMiddleY;
                // Used when terminals exist but none point Up or Down; starts at the bar's middle
                // Y and steps down by 3 until no bar in the list uses that Y.
                while (bars.Any(item => item.barY == horizontalBarY))
                {

                    horizontalBarY = horizontalBarY + 3;
                }
            }

            return horizontalBarY;
        }

        /// <summary>
        /// Orders terminals by X and gives each one a vertical drop to the bar, shifting it
        /// sideways via coverConflictsOnBar when it crosses an existing vertical line. It then
        /// joins the collected X points with horizontal segments.
        /// </summary>
        private List<int> drawBarCoverMultiCase(System.ComponentModel.BackgroundWorker pWorker, _850_SSD_Addon.Bay bar, List<_850_SSD_Addon.Terminal> tes, int horizontalBarY)
        {
            List<int> XPointCollection = new List<int>();

            // multiple Cases ....
            List<_850_SSD_Addon.Terminal> orderedList = tes.OrderBy(o => o.AbsoluteX).ToList();
            
            string connectivityNode = "LINE";
            if (bar.ConnectivityNodes.Count > 0)
            {
                // "LINE" is used only when the bar has no connectivity nodes; otherwise the first
                // path without "grounded" is used, and First throws if every path contains it.
                connectivityNode = bar.ConnectivityNodes.First(item => item.PathName.Contains("grounded") == false).PathName;
            }
            for (int i = 0; i < tes.Count; i++)
            {
                _850_SSD_Addon.Terminal terminal = orderedList[i];
                _850_SSD_Addon.ConductingEquipment ce = orderedList[i].parent as _850_SSD_Addon.ConductingEquipment;

               
                int positionX = 0, positonY = 0;
                
                ce.TerminalPositionByCNode(terminal.cConnectivityNode, out positionX, out positonY);
                _850_SSD_Addon.LineV currentV = new _850_SSD_Addon.LineV(positionX, horizontalBarY, positonY, connectivityNode);

                // Compares against every vertical line drawn so far, including the equipment
                // outlines added by addLinesForEquipment.
                if (this.drawingHelper.VerticalLines.Any(item => item.HasConflict(currentV)))
                {
                    // If every shifted position also conflicts, nothing is drawn and no X is
                    // added, so that terminal gets no bar point.
                    coverConflictsOnBar(horizontalBarY, XPointCollection, connectivityNode, ce, ref positionX, positonY, ref currentV);

                }
                else
                {
                    this.drawingHelper.drawVLine(positonY, horizontalBarY, positionX, connectivityNode);
                    XPointCollection.Add(positionX);
                }
            }
            // Joins neighbours in the order the points were added. Example: points 100, 250 and
            // 400 give segments 250..100 and 400..250.
            for (int i = 1; i < XPointCollection.Count; i++)
            {

                this.drawingHelper.drawHLine(XPointCollection[i], XPointCollection[i - 1], horizontalBarY, connectivityNode);
            }
            return XPointCollection;
        }
        /// <summary>
        /// Precondition: tes is non-empty, since Min and Max throw on an empty sequence. Terminals
        /// with any direction other than Up or Down fall into neither list.
        /// </summary>
        private static void drawBarCalculateDefaults(List<_850_SSD_Addon.Terminal> tes,
            out double minX, out double maxX, 
            out List<_850_SSD_Addon.Terminal> downTerminals, out List<_850_SSD_Addon.Terminal> upTerminals)
        {
            

            minX = tes.Min(item => item.AbsoluteX);
            maxX = tes.Max(item => item.AbsoluteEndX);


            // get the terminals up or down
            downTerminals = tes.Where(item => item.TerminalDirection == _850_SSD_Addon.Direction.Down).ToList();
            upTerminals = tes.Where(item => item.TerminalDirection == _850_SSD_Addon.Direction.Up).ToList();
        }

        /// <summary>
        /// Shifts a conflicting drop sideways and retries. Equipment whose middle X is at or right
        /// of the terminal moves the drop left, trying up to 6 positions with a quarter-width
        /// margin each. Otherwise it moves right, trying up to 5 positions without margin. Each
        /// step is the full width when NeedsTurn is set, else half. The first free position gets a
        /// vertical drop from the bar, a horizontal jog back to the old X at the terminal's Y, and
        /// its X recorded.
        /// </summary>
        private void coverConflictsOnBar(int horizontalBarY,  List<int> XPointCollection, string connectivityNode, _850_SSD_Addon.ConductingEquipment ce, ref int positionX, int positionY, ref _850_SSD_Addon.LineV currentV)
        {
            _850_SSD_Addon.LineV helper;
            // X anpassen X:
            int positionX_old = positionX;
            // cehck and move X
            if (ce.AbsoluteMiddleX >= positionX)
            {
                // X viel zu groß .. Horizontalen Abstand verkleinern

                for (int q = 0; q <= 5; q++)
                {
                    if (ce.NeedsTurn == true)
                    {
                        positionX =  positionX - (ce.AbsoluteEndX - ce.AbsoluteX);
                    }
                    else
                    {
                        positionX = positionX - ((ce.AbsoluteEndX - ce.AbsoluteX) / 2);
                    }

                    // add some margin
                    positionX = positionX - ((ce.AbsoluteEndX - ce.AbsoluteX) / 4);

                    currentV = new _850_SSD_Addon.LineV(positionX, horizontalBarY, positionY, connectivityNode);
                    // Copied into a local because C# does not allow a ref parameter such as
                    // currentV to be used inside the lambda below. Example: width 40 without
                    // NeedsTurn moves X 200 to 200 - 20 - 10 = 170 on the first try.
                    helper = currentV;
                    if (!this.drawingHelper.VerticalLines.Any(item => item.HasConflict(helper)))
                    {
                        this.drawingHelper.drawVLine(positionY, horizontalBarY, positionX, connectivityNode);
                        this.drawingHelper.drawHLine(positionX, positionX_old, positionY, connectivityNode);
                        XPointCollection.Add(positionX);
                        return;
                        
                    }
                }
                
                
            }
            else
            {
                //Horizontalen Abstand vergroößern ... für alle Fälle positive Richtung
                for (int q = 0; q < 5; q++)
                {
                    if (ce.NeedsTurn == true)
                    {
                        positionX = positionX + (ce.AbsoluteEndX - ce.AbsoluteX);
                    }
                    else
                    {
                        positionX = positionX + ((ce.AbsoluteEndX - ce.AbsoluteX) / 2);
                    }
                    currentV = new _850_SSD_Addon.LineV(positionX, horizontalBarY, positionY, connectivityNode);
                    helper = currentV;
                    // Each right step adds the width or half-width without margin. Example: width
                    // 40 without NeedsTurn moves X 200 to 220, then 240.
                    if (!this.drawingHelper.VerticalLines.Any(item => item.HasConflict(helper)))
                    {
                        this.drawingHelper.drawVLine(positionY, horizontalBarY, positionX, connectivityNode);
                        this.drawingHelper.drawHLine(positionX, positionX_old, positionY, connectivityNode);
                        XPointCollection.Add(positionX);
                        return;
                        
                    }
                }

            }
        }

        /// <summary>
        /// Gives each terminal a 200-unit stretch of bar centred on its X plus a vertical drop, and
        /// records three points per terminal. Example: a terminal at X 300 draws 200..300 and
        /// 300..400 and adds 300, 200 and 400. Unlike the multi case, it takes the bar's first
        /// connectivity node without filtering out "grounded".
        /// </summary>
        private List<int> drawBarSingleCase(_850_SSD_Addon.Bay bar, List<_850_SSD_Addon.Terminal> tes, int horizontalBarY)
        {
            List<int> XPointCollection = new List<int>();
            // single straight line;
            List<_850_SSD_Addon.Terminal> orderedList = tes.OrderBy(o => o.AbsoluteX).ToList();
            
            for (int i = 0; i < tes.Count; i++)
            {
                // Start at most left point
                _850_SSD_Addon.Terminal terminal = orderedList[i];
                _850_SSD_Addon.ConductingEquipment ce = orderedList[i].parent as _850_SSD_Addon.ConductingEquipment;

                int horizontalStart = 0, horizontalY = 0;
                string connectivityNode = "LINE";
               
                if (bar.ConnectivityNodes.Count > 0)
                {
                    connectivityNode = bar.ConnectivityNodes[0].PathName;
                }

                ce.TerminalPositionByCNode(terminal.cConnectivityNode, out horizontalStart, out horizontalY);

                this.drawingHelper.drawHLine(horizontalStart - 100, horizontalStart, horizontalBarY,  connectivityNode);
                this.drawingHelper.drawHLine(horizontalStart, horizontalStart + 100, horizontalBarY, connectivityNode);

                this.drawingHelper.drawVLine(horizontalBarY, horizontalY, horizontalStart, connectivityNode);
                XPointCollection.Add(horizontalStart);
                XPointCollection.Add(horizontalStart - 100);
                XPointCollection.Add(horizontalStart + 100);


            }
            return XPointCollection;
        }

        /// <summary>
        /// Draws the elemnts and connectors in a Horizontal busbar
        /// </summary>
        /// <param name="pBay"></param>
        private void drawHBay(_850_SSD_Addon.Bay pBay, System.ComponentModel.BackgroundWorker pWorker)
        {
            // For each connectivity node of the bay, its equipment is ordered by X and chained.
            // Then a transformer on that node is attached, and equipment of other bays on the same
            // node is joined. Cancellation is checked once per node.
            foreach (_850_SSD_Addon.ConnectivityNode key in pBay.DictCNodeToEquipmen.Keys)
            {
                if (pWorker.CancellationPending)
                {
                    return;
                }

                List<_850_SSD_Addon.ConductingEquipment> ordered = pBay.DictCNodeToEquipmen[key].OrderBy(item => item.RelativeX).ToList();

                this.walkTheLineHorizontal(pBay, key, ordered);
                connectPWTSH(pBay, key, ordered);
                this.connectOtherBays(pBay, key, ordered);

       
           
            }
        }

        //Connecting a pwt number at the edges to the node 
        private void connectPWTSH(_850_SSD_Addon.Bay pBay, _850_SSD_Addon.ConnectivityNode key, List<_850_SSD_Addon.ConductingEquipment> ordered)
        {
            // Acts only when exactly one transformer is on the node. When it ends left of the
            // first equipment, it is joined from its right edge at middle Y; when it starts right
            // of the last equipment, from its left edge. Any overlap draws nothing.
            List<_850_SSD_Addon.PowerTransformer> possiblePWTS = this.rootNode.PowerTransformers.Where(item => item.Terminals.Any(nitem => nitem.cConnectivityNode == key.PathName)).ToList();
            
            // possible Coordinates
            if (possiblePWTS.Count == 1)
            {
                _850_SSD_Addon.PowerTransformer pt = possiblePWTS.First();
                if (pt.AbsoluteEndX <= ordered.First().AbsoluteX)
                {
                    // left connection
                    int startY = pt.AbsoluteMiddleY;
                    int startX = pt.AbsoluteEndX;
                    int endX, endY;
                    ordered.First().TerminalPositionByCNode(key.PathName, out endX, out endY);

                    this.drawConnectionVertical(pBay, key.PathName, startX, startY, endX, endY, key.PathName);

                }
                else if (ordered.Last().AbsoluteEndX <= pt.AbsoluteX)
                {
                    int startY = pt.AbsoluteMiddleY;
                    int startX = pt.AbsoluteX;
                    int endX, endY;
                    ordered.Last().TerminalPositionByCNode(key.PathName, out endX, out endY);

                    this.DrawConnectionHorizontal(pBay,  startX, startY, endX, endY, key.PathName);
                }

            }
        }

        /// <summary>
        /// Joins neighbours pairwise, so n items give n - 1 connections, e.g. A-B and B-C for
        /// three; zero or one item draws nothing.
        /// </summary>
        private void walkTheLineHorizontal(_850_SSD_Addon.Bay pBay, _850_SSD_Addon.ConnectivityNode key, List<_850_SSD_Addon.ConductingEquipment> ordered)
        {
            for (int count = 1; count < ordered.Count; count++)
            {
                _850_SSD_Addon.ConductingEquipment start = ordered[count - 1];
                _850_SSD_Addon.ConductingEquipment end = ordered[count];

                int horizontalStart = 0, horizontalY = 0, horizontalEnd = 0, horizontalEndY = 0;
                string connectivityNode = key.PathName;

                start.TerminalPositionByCNode(key.PathName, out horizontalStart, out horizontalY);
                end.TerminalPositionByCNode(key.PathName, out horizontalEnd, out horizontalEndY);

                this.DrawConnectionHorizontal(pBay, horizontalStart, horizontalY, horizontalEnd, horizontalEndY, connectivityNode);
          }
        }

        /// <summary>
        /// Lets the helper choose the route shape. HorizontalFirst runs across at startY, then down
        /// at endX; VerticalFirst is the reverse. Intermediate detours through the bay's
        /// PredictedMiddleY. Any other result draws nothing.
        /// </summary>
        private void DrawConnectionHorizontal(_850_SSD_Addon.Bay pBay, int startX, int startY, int endX, int endY, string connectivityNode)
        {
            _850_SSD_Addon.DrawingCostPrediction calculateCostHorizontal = this.drawingHelper.calculateCostHorizontal(pBay.PredictedMiddleY, startX, startY, endX, endY, connectivityNode);
            if (calculateCostHorizontal == _850_SSD_Addon.DrawingCostPrediction.HorizontalFirst)
            {
                this.drawingHelper.drawHLine(startX, endX, startY, connectivityNode);
                this.drawingHelper.drawVLine(startY, endY, endX, connectivityNode);
            }
            else if (calculateCostHorizontal == _850_SSD_Addon.DrawingCostPrediction.VerticalFirst)
            {
                this.drawingHelper.drawVLine(startY, endY, startX, connectivityNode);
                this.drawingHelper.drawHLine(startX, endX, endY, connectivityNode);

            }
            else if (calculateCostHorizontal == _850_SSD_Addon.DrawingCostPrediction.Intermediate)
            {
                //Intermediate

                this.drawingHelper.drawVLine(startY, pBay.PredictedMiddleY, startX, connectivityNode);

                // Example: start (100,50), end (300,120) and middle Y 80 give a drop at X 100 from
                // 50 to 80, a run at Y 80 from 100 to 300, and a drop at X 300 from 80 to 120.
                this.drawingHelper.drawHLine(startX, endX, pBay.PredictedMiddleY, connectivityNode);

                this.drawingHelper.drawVLine(pBay.PredictedMiddleY, endY, endX, connectivityNode);
            }
        }

        /// <summary>
        /// Draws the elemnts and connectors in a vertical busbar
        /// </summary>
        /// <param name="pBay"></param>
        private void drawVBay(_850_SSD_Addon.Bay pBay, System.ComponentModel.BackgroundWorker pWorker)
        {
            // Vertical counterpart of drawHBay: equipment is ordered by Y and chained with
            // walktheLine, and every transformer on the node is attached by connectPWTsV.
            foreach (_850_SSD_Addon.ConnectivityNode key in pBay.DictCNodeToEquipmen.Keys)
            {
                if (pWorker.CancellationPending)
                {
                    return;
                }

                List<_850_SSD_Addon.ConductingEquipment> ordered = pBay.DictCNodeToEquipmen[key].OrderBy(item => item.RelativeY).ToList();
                this.walktheLine(pBay, key.PathName, ordered);
                connectPWTsV(pBay, key, ordered);
                this.connectOtherBays(pBay, key, ordered);

      
            }
        }

        /// <summary>
        /// Runs for both bay orientations. For every other non-bar bay with equipment on the same
        /// node, it chains that bay's equipment when there are more than one. It then joins the
        /// closest pair, one item from each bay, through drawConnectionVertical using this bay's
        /// PredictedMiddleX.
        /// </summary>
        private void connectOtherBays(_850_SSD_Addon.Bay pBay, _850_SSD_Addon.ConnectivityNode key, List<_850_SSD_Addon.ConductingEquipment> orderd)
        {
            // get Bays the same connectivity Node;
            foreach (_850_SSD_Addon.Bay otherBay in this.rootNode.Bays.Where(item => item.IsBar == false && item.Name != pBay.Name).ToList())
            {
                if (otherBay.ConductingEqupments.Any(item => item.Terminals.Any(nitem => nitem.cConnectivityNode == key.PathName)))
                {
                    List<_850_SSD_Addon.ConductingEquipment> ceCN = otherBay.ConductingEqupments.Where(item => item.Terminals.Any(nitem => nitem.cConnectivityNode == key.PathName)).ToList();

                    if (otherBay.IsVertical == true && ceCN.Count >1)
                    {
                        this.walktheLine(otherBay, key.PathName, ceCN.OrderBy(item => item.RelativeY).ToList());
                    }
                    else if (otherBay.IsVertical == false && ceCN.Count > 1)
                    {
                        this.walkTheLineHorizontal(otherBay, key, ceCN.OrderBy(item => item.RelativeX).ToList());
                    }

                    if (ceCN.Count > 0)
                    {
                        List<_850_SSD_Addon.ConductiongCouple> cList = new List<_850_SSD_Addon.ConductiongCouple>();

                        foreach (_850_SSD_Addon.ConductingEquipment stItem in orderd)
                        {

                            foreach (_850_SSD_Addon.ConductingEquipment meItem in ceCN)
                            {
                                // Builds every pairing; example: 2 items here and 3 there give 6
                                // couples.
                                cList.Add(new _850_SSD_Addon.ConductiongCouple(stItem,meItem));
                            }
                        }

                       try
                        {

                            // First throws when orderd is empty and cList stays empty; the catch
                            // only prints it, so no link is drawn.
                            _850_SSD_Addon.ConductiongCouple c = cList.OrderBy(item => item.Distance).First();
                            int startX, startY, endX, endY;
                            c.CeStart.TerminalPositionByCNode(key.PathName, out startX, out startY);
                            c.CeEnd.TerminalPositionByCNode(key.PathName, out endX, out endY);
                            this.drawConnectionVertical(pBay, key.PathName, startX, startY, endX, endY, key.PathName);
                        }
                       catch (Exception e)
                       {
                           Debug.Print(e.Message);
                       }
                        

                    }
                }
            }
        }

        //Connecting a pwt number at the edges to the node 
        private void connectPWTsV(_850_SSD_Addon.Bay pBay, _850_SSD_Addon.ConnectivityNode key, List<_850_SSD_Addon.ConductingEquipment> orderd)
        {
            // Unlike the horizontal case, every transformer on the node is attached here.
            List<_850_SSD_Addon.PowerTransformer> possiblePWTS = this.rootNode.PowerTransformers.Where(item => item.Terminals.Any(nitem => nitem.cConnectivityNode == key.PathName)).ToList();


            // possible Coordinates

            foreach (_850_SSD_Addon.PowerTransformer item in possiblePWTS)
            {
                // A transformer above the first equipment joins to that equipment's terminal; one
                // below the last joins to the last; an overlapping one joins to the first.
                if (item.AbsoluteEndY <= orderd.First().AbsoluteY)
                {
                    // top connection
                    int xCE, yCe, startX, startY;
                    orderd.First().TerminalPositionByCNode(key.PathName, out xCE, out yCe);
                    item.TerminalPositonByCNode(key.PathName, out startX, out startY);

                    this.drawConnectionVertical(pBay, key.PathName, startX, startY, xCE, yCe, key.PathName);

                }
                else if (orderd.Last().AbsoluteEndY <= item.AbsoluteY)
                {
                    int xCE, yCe, startX, startY;
                    orderd.Last().TerminalPositionByCNode(key.PathName, out xCE, out yCe);
                    item.TerminalPositonByCNode(key.PathName, out startX, out startY);

                    this.drawConnectionVertical(pBay, key.PathName, startX, startY, xCE, yCe, key.PathName);
                }
                else
                {
                    int xPWT, yPWT, startX, startY;
                    orderd.First().TerminalPositionByCNode(key.PathName, out startX, out startY);
                    item.TerminalPositonByCNode(key.PathName, out xPWT, out yPWT);

                    this.drawConnectionVertical(pBay, key.PathName, xPWT, yPWT, startX, startY, key.PathName);




                }
            }
        }

        /// <summary>
        /// Chains vertically ordered equipment pairwise through drawConnectionVertical, so n items
        /// give n - 1 links.
        /// </summary>
        private void walktheLine(_850_SSD_Addon.Bay pBay, string key, List<_850_SSD_Addon.ConductingEquipment> orderd)
        {
            for (int count = 1; count < orderd.Count; count++)
            {
                _850_SSD_Addon.ConductingEquipment start = orderd[count - 1];
                _850_SSD_Addon.ConductingEquipment end = orderd[count];

                int horizontalStart = 0, horizontalY = 0, horizontalEnd = 0, horizontalEndY = 0;


                start.TerminalPositionByCNode(key, out horizontalStart, out horizontalY);
                end.TerminalPositionByCNode(key, out horizontalEnd, out horizontalEndY);

                this.drawConnectionVertical(pBay, key, horizontalStart, horizontalY, horizontalEnd, horizontalEndY, key);

            }
        }

        /// <summary>
        /// The line tag comes from key, while connectivityNode only feeds the cost prediction. Any
        /// result other than HorizontalFirst or VerticalFirst takes the detour through the bay's
        /// PredictedMiddleX.
        /// </summary>
        private void drawConnectionVertical(_850_SSD_Addon.Bay pBay, string key, int startX, int startY, int endX, int endY, string connectivityNode)
        {
            _850_SSD_Addon.DrawingCostPrediction calculateCostVertical = this.drawingHelper.calculateCostVertical(pBay.PredictedMiddleX, startX, startY, endX, endY, connectivityNode);
            if (calculateCostVertical == _850_SSD_Addon.DrawingCostPrediction.HorizontalFirst)
            {
                this.drawingHelper.drawHLine(startX, endX, startY, key);
                this.drawingHelper.drawVLine(startY, endY, endX, key);
            }
            else if (calculateCostVertical == _850_SSD_Addon.DrawingCostPrediction.VerticalFirst)
            {
                this.drawingHelper.drawVLine(startY, endY, startX, key);
                this.drawingHelper.drawHLine(startX, endX, endY, key);

            }
            else
            {

                //Intermediate
                this.drawingHelper.drawHLine(startX, pBay.PredictedMiddleX, startY, key);
                // Example: start (50,100), end (120,300) and middle X 80 give runs at Y 100 from
                // 50 to 80, a drop at X 80 from 100 to 300, and a run at Y 300 from 80 to 120.
                this.drawingHelper.drawVLine(startY, endY, pBay.PredictedMiddleX, key);
                this.drawingHelper.drawHLine(pBay.PredictedMiddleX, endX, endY, key);

            }
        }

        private void postionElement(_850_SSD_Addon.SSDNode pNode, int pFactor, zenOn.IElement pElement)
        {
            // A null element, such as a three-way transformer that got no symbol, is left
            // untouched.
            if (pElement == null)
            {
                return;
            }
            //Position
            pElement.Top = pNode.AbsoluteY;
            pElement.Left = pNode.AbsoluteX;

            try
            {
               // Frabe   
                pElement.BackColor = 255u;
            }
            catch (Exception e)
            {
                // A failure to set the colour is only printed; the position set above is kept.
                Debug.Print(e.Message);
            }
           
        }
    }
}
