/*
 * Checks and loads the symbols needed to draw SSD elements. ValidateSymbolLib reads the project's
 * symbol names and sorts each SymbolType into available, partly available or missing, depending on
 * whether the required name variants occur as substrings. isSymbolInLibrary and
 * isSymbolInLibraryEx instead test for one exact name. GetSymbolList offers a "local" entry plus
 * the XML files of a folder, and ImportSymbols hands a chosen entry to the project's
 * Symbols.Import. ZenonScreen is a plain property bag for a screen's name, type, frame, size and
 * element count.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using WorkspaceAddin._850_SSD_Addon;

namespace WorkspaceAddin
{
    class zenonScreenNotFoundException : Exception { }

    public class ZenonScreen
    {
        public String ScreenName { get; set; }
        public String ScreenType { get; set; }
        public String Frame { get; set; }
        public String Size { get; set; }
        public int ElementCount { get; set; }
    }

    public class IECSymbols{
        /// <summary>
        /// Any exception, such as the SymbolList cast failing, sets all three lists to null and
        /// returns false. On success, each validated type lands in exactly one list.
        /// </summary>
        public static bool ValidateSymbolLib(zenOn.IProject pActiveDocument, out List<string> missingSymbols, out List<string> availableSymbols, out List<string> partlyAvailableSymbols)
        {
            try
            {
                string[] symbolNames = (string[])pActiveDocument.Symbols.SymbolList;
                missingSymbols = new List<string>();
                availableSymbols = new List<string>();
                partlyAvailableSymbols = new List<string>();
                foreach(SymbolType symbol in Enum.GetValues(typeof(SymbolType)))
                {
                    // These types need _R, _L, _UP and _DOWN variants: all four make a type
                    // available, some but not all make it partly available, and none make it
                    // missing.
                    if(symbol == SymbolType.DIS_grounded || symbol == SymbolType.VTR || symbol == SymbolType.REA) // ComponetsWithVisiblePosition
                    {
                        if (symbolNames.Any(x => x.Contains(symbol.ToString() +"_R")) && symbolNames.Any(x => x.Contains(symbol.ToString() + "_L")) 
                            && symbolNames.Any(x => x.Contains(symbol.ToString() + "_UP")) &&  symbolNames.Any(x => x.Contains(symbol.ToString() + "_DOWN")))
                        {
                            availableSymbols.Add(symbol.ToString());
                            continue;
                        }
                        //component is partly available
                        else if (symbolNames.Any(x => x.Contains(symbol.ToString() + "_R")) || symbolNames.Any(x => x.Contains(symbol.ToString() + "_L"))
                            || symbolNames.Any(x => x.Contains(symbol.ToString() + "_UP")) || symbolNames.Any(x => x.Contains(symbol.ToString() + "_DOWN")))
                        {
                            partlyAvailableSymbols.Add(symbol.ToString());
                        }
                        else
                        {
                            missingSymbols.Add(symbol.ToString());
                        }
                    }
                    else if(symbol != SymbolType.UNKNOWN && symbol != SymbolType.DESC && symbol != SymbolType.IFL) //Componets that will not be valdiated
                    {
                        // UNKNOWN, DESC and IFL skip this branch and appear in no list. Lines need
                        // only one name that contains the type name itself.
                        if (symbol == SymbolType.LINE_H || symbol == SymbolType.LINE_V)
                        {
                            if (symbolNames.Any(x => x.Contains(symbol.ToString())))
                            {
                                availableSymbols.Add(symbol.ToString());
                            }
                            else
                            {
                                missingSymbols.Add(symbol.ToString());
                            }
                        }
                        else if (symbol == SymbolType.PTR) // special PTR
                        {
                            // PTR needs both a _WINDING and a _3_DOWN variant, with the same all,
                            // some or none grading.
                            if (symbolNames.Any(x => x.Contains(symbol.ToString() + "_WINDING")) && 
                                symbolNames.Any(x => x.Contains(symbol.ToString() + "_3_DOWN")))
                            {
                                availableSymbols.Add(symbol.ToString());
                                continue;
                            }
                            //partly available
                            else if (symbolNames.Any(x => x.Contains(symbol.ToString() + "_WINDING")) ||
                                symbolNames.Any(x => x.Contains(symbol.ToString() + "_3_DOWN")))
                            {
                                partlyAvailableSymbols.Add(symbol.ToString());
                            }
                            else
                            {
                                missingSymbols.Add(symbol.ToString());
                            }
                            continue;
                        }
                        else
                        {
                            // The remaining types CBR, CTR, DIS and CAP need both _H and _V
                            // variants; e.g. with only ".CBR_H" present, CBR is partly available.
                            if (symbolNames.Any(x => x.Contains(symbol.ToString() + "_H")) && symbolNames.Any(x => x.Contains(symbol.ToString() + "_V")))
                            {
                                availableSymbols.Add(symbol.ToString());
                                continue;
                            }
                            //component is partly available
                            else if (symbolNames.Any(x => x.Contains(symbol.ToString() + "_H")) || symbolNames.Any(x => x.Contains(symbol.ToString() + "_V")))
                            {
                                partlyAvailableSymbols.Add(symbol.ToString());
                            }
                            else
                            {
                                missingSymbols.Add(symbol.ToString());
                            }
                        }
                    }
                }
                return true;
            }
            catch(Exception)
            {
                 missingSymbols = null;
                 availableSymbols = null;
                 partlyAvailableSymbols = null;
                 return false;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match of the whole name, e.g. CBR looks for ".CBR"; any exception
        /// gives false.
        /// </summary>
        public static bool isSymbolInLibrary(SymbolType pSymbol, zenOn.IProject pActiveDocument)
        {
            try
            {
                return ((string[])pActiveDocument.Symbols.SymbolList).Contains(pSymbol.ToDescription());
            }
            catch (Exception ex){
                    System.Diagnostics.Debug.Print(ex.Message);
                 return false;
            }
        }
        /// <summary>
        /// Same check for a name given as text, with the leading dot added here.
        /// </summary>
        public static bool isSymbolInLibraryEx(string pSymbol, zenOn.IProject pActiveDocument)
        {
            try
            {
                return ((string[])pActiveDocument.Symbols.SymbolList).Contains("."+pSymbol);
            }
            catch (Exception ex){
                System.Diagnostics.Debug.Print(ex.Message);
                 return false;
            }
        }
        /// <summary>
        /// The "local" entry always comes first. It is followed only by files directly in the
        /// folder whose extension is exactly ".xml" or ".XML", and a missing folder yields just
        /// "local".
        /// </summary>
        public static List<SymFiles> GetSymbolList(string pTempFolder)
        {
            List<SymFiles> Symlist = new List<SymFiles>();
            var local = new SymFiles();
            local.Name = "local";
            local.FullName = "local";
            Symlist.Add(local);
            DirectoryInfo dir = new DirectoryInfo(pTempFolder);
            if (dir.Exists)
            {
                foreach (FileInfo symFile in dir.GetFiles())
                {
                    if (symFile.Extension == ".xml" || symFile.Extension == ".XML")
                    {
                        SymFiles symfile = new SymFiles();
                        symfile.Name = symFile.Name;
                        symfile.FullName = symFile.FullName;
                        Symlist.Add(symfile);
                    }
                }
            }
            return Symlist;
        }
        /// <summary>
        /// Returns whatever the project's Symbols.Import reports for the entry's FullName.
        /// </summary>
        public static bool ImportSymbols(zenOn.IProject pActiveDocument, SymFiles file)
        {
            return pActiveDocument.Symbols.Import("",file.FullName);
        }
    }

    public class SymFiles
    {
        public string Name { get; set; }
        public string FullName { get; set; }
    }

       

}
