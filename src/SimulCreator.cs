/*
 * Generates simulation support in the project's logic folder, which is the project path plus
 * straton\iec850Server. For a switching node, ModifySimulProgram first has createIECVariables
 * append two global variables and their IEC 61850 server mapping lines to appli.k5p. It then has
 * createLogicVariable declare two locals in RefSimVars.dcl and passes generated code to
 * writeToSourceFile, which rewrites RefSimVars.src. Each file step reads the whole file into a
 * list, adds lines only when no matching declaration is found, and writes the list back.
 * CreateVariable separately adds a project variable on the driver found by InternalDriver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using WorkspaceAddin._850_SSD_Addon;

namespace WorkspaceAddin
{

    class SimulCreator
    {
        public static string stVal = "stVal";
        public static string ctVal = "ctVal";
        public static string UDINT = "UDINT";
        /// <summary>
        /// Project the instance works on; its Path roots logicProjectPath.
        /// </summary>
        private zenOn.IProject activeDocument;

        private string logicProjectPath;
        private readonly string LOGIC_PROJECT_PATH_EXTENSION = @"straton\iec850Server";


        private string SimulUDFB = "COTNum";
        /// <summary>
        /// Program name used for both the .dcl and the .src file names.
        /// </summary>
        private string SimulProg = "RefSimVars";

        public SimulCreator(zenOn.IProject pActiveDocument)
        {
            activeDocument = pActiveDocument;
            logicProjectPath = Path.Combine(activeDocument.Path, LOGIC_PROJECT_PATH_EXTENSION);
        }

        /// <summary>
        /// Adds a global variable plus its IEC 61850 server mapping to appli.k5p. The name is built
        /// as parent+grandparent name, "_", FullName (both without "/"), "_Pos_", extension, e.g. Q1 in
        /// bay B1 of level V1 gives "B1V1_..._Pos_stVal".
        /// </summary>
        private void createIECVariables(SSDNode pNode,string pProgramName, string pExtension, string pVartype, string pFunctionalConstraint, out string pVarName)
        {
            // The data object is fixed to "Pos", both in the variable name and in the DataObject
            // of the mapping line.
            string sType = "Pos";
            //zenon Var
            string devicename = pNode.parent.Name +  pNode.parent.parent.Name;
            string seperator = "_";
            // Logical node name is the node name followed by its symbol's enum name, e.g. "Q1"
            // with CBR gives "Q1CBR".
            string lnName = pNode.Name + pNode.Symbol.ToString();
            pVarName = devicename.Replace("/", String.Empty) + seperator + pNode.FullName.Replace("/", String.Empty) + seperator + sType + seperator + pExtension;

            //Logic
            string variableLine = "/V,G," + pVartype + "(0)[0],0," + pVarName;
            string appliPath = Path.Combine(logicProjectPath, "appli.k5p");
            // Creating an empty file first lets ReadAllLines succeed when appli.k5p does not exist
            // yet.
            if (!File.Exists(appliPath))
            {
                File.Create(appliPath).Close();
            }
            List<string> fileLines = new List<string>(File.ReadAllLines(appliPath));
            // The duplicate check is an exact match of the whole declaration line, so a name
            // already declared with another type does not count and gets a new mapping block.
            if(fileLines.FindIndex(line => line.Equals(variableLine)) == -1)
            {
                // Each new mapping is numbered one past the highest existing "/V,<6>" entry.
                int iecCount = getIECCount(fileLines);
                string part1Line = @"/V,<2>IEC61850S";
                string part2Line = "/V,<1><syb>(LogicalDevice='" + devicename + "'\tLogicalNode='" + lnName + "'\tDataObject='" + sType + "'\tDataAttribute='" + pExtension + "'\tControlObject=FALSE\tGOOSEreception=FALSE\tFunctionalConstraint='" + pFunctionalConstraint + "'  GOOSECB='')";
                string part3Line = @"/V,<6>" + (iecCount + 1).ToString();
                fileLines.Add(variableLine);
                fileLines.Add(part1Line);
                fileLines.Add(part2Line);
                fileLines.Add(part3Line);
            }
            // The file is rewritten even when nothing was added.
            File.WriteAllLines(appliPath, fileLines.ToArray());
        }
        /// <summary>
        /// Local variables (/V,L) go into the program's .dcl file and global ones (/V,G) into
        /// appli.k5p. The method returns false after any exception, once the exception's message
        /// has been printed to debug output. Otherwise it returns true, also when the name was
        /// already declared.
        /// </summary>
        public bool createLogicVariable(string pVarName, string pVarType, string pProgramName, bool pGlobal)    
        {
            try{
                string variableLine;
                string declarationPath;
                if(!pGlobal)        {
                    variableLine = "/V,L," + pVarType + "(0)[0],0," + pVarName;
                    declarationPath = Path.Combine(logicProjectPath, pProgramName + ".dcl");
                }
                else        {
                    variableLine = "/V,G," + pVarType + "(0)[0],0," + pVarName;
                    declarationPath = Path.Combine(logicProjectPath, "appli.k5p");
                }
                if (!File.Exists(declarationPath))
                {
                    File.Create(declarationPath).Close();
                }
                List<string> fileLines = new List<string>(File.ReadAllLines(declarationPath));
                // A line that declares the same name counts as a duplicate.
                if(fileLines.FindIndex(line => line.EndsWith("," + pVarName)) == -1)
                {
                    fileLines.Add(variableLine);
                }
                File.WriteAllLines(declarationPath, fileLines.ToArray());
            }
            catch(Exception ex)
            {
                System.Diagnostics.Debug.Print("Adding variable failed: " + ex.Message);
                return false;
            }
            return true;
        }

        private int getIECCount(List<string> pLines)
        {
            // Parses the text between the first and second '>' of every "/V,<6>" line as an
            // integer and returns the largest, or 0 if there are none; e.g. lines "/V,<6>3" and
            // "/V,<6>7" give 7.
            return pLines.Where(item => item.Contains("/V,<6>")).Select(item => int.Parse(item.Split('>')[1])).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// Returns the first driver whose upper-cased name contains "STRATON", or null if none
        /// does.
        /// </summary>
        public zenOn.IDriver InternalDriver(zenOn.IProject pProject)
        {
            for (int i = 0; i < pProject.Drivers().Count; i++)
            {
                if (pProject.Drivers().Item(i).Name.ToUpper().Contains("STRATON"))
                {
                    return pProject.Drivers().Item(i);
                }
            }
            return null;
        }

        /// <summary>
        /// Nothing is created when a variable of that name already exists; otherwise the new
        /// variable uses InternalDriver's driver and the variable type named pVarType.
        /// </summary>
        public void CreateVariable(SSDNode pNode, string pVarType, string pVarName)
        {
            if (activeDocument.Variables().Item(pVarName) == null)
            {
                activeDocument.Variables().CreateVar(pVarName, InternalDriver(activeDocument), zenOn.tpKanaltypes.tpKanaltypesKanalMerker, activeDocument.VarTypes().Item(pVarType));
            }
        }

        /// <summary>
        /// ReadAllLines throws if the .src file is missing, because this path, unlike the
        /// declaration files, is not created beforehand.
        /// </summary>
        private void getSourceLines(string pProgramName, out string pSrcFile, out List<string> pLines)
        {
            pSrcFile = Path.Combine(logicProjectPath, pProgramName + ".src");
            pLines = new List<string>(File.ReadAllLines(pSrcFile));
        }

        private int getLineIndex(List<string> pLines, string pInstanceName)
        {
            return -1;
        }
        public bool ModifySimulProgram(SSDNode pNode, out string pRetMessage)
        {
            // declare instance
            string instanceName = "UDFB" + pNode.FullName.Replace("/", String.Empty);

            //Instance called 
            string body1 =  @"//Instance for Simvar " + pNode.FullName;

            string CO_var, MK_var;

            string ControlPosVar = "local_" + pNode.FullName.Replace("/", String.Empty);

            // The IEC variables come first because their out names CO_var and MK_var appear in the
            // generated code; ctVal is UDINT with constraint CO, and stVal is BOOL with constraint
            // ST.
            createIECVariables(pNode, SimulProg, ctVal, UDINT, "CO", out CO_var);
            createIECVariables(pNode, SimulProg, stVal, "BOOL", "ST" ,out MK_var);

            // The || short-circuits, so if the instance declaration fails the local INT is not
            // attempted, and nothing is written to the source file.
            if (!createLogicVariable(instanceName, "fbControlSBO", SimulProg, false) || !createLogicVariable(ControlPosVar, "INT", SimulProg, false))
            {
                pRetMessage = "Adding variable failed";
                return false;
            }

            // Generated code converts the ctVal variable into tempCtlVal, calls the fbControlSBO
            // instance with it, copies its ControlVar_Out to the local INT, and sets stVal to
            // tempCtlVal when ExecuteOnHW is set.
            string[] lines = new string[] {
            body1,
            @"tempCtlVal := any_to_udint(" + CO_var + ");",
            instanceName + "( " + CO_var + ",_AddCause, (" + MK_var + " = tempCtlVal));",
            ControlPosVar + ":=" + instanceName + @".ControlVar_Out;",
            "if " + instanceName + @".ExecuteOnHW then",
            MK_var + @":= tempCtlVal;",
            "end_if;"
            };
            return writeToSourceFile(instanceName, lines, SimulProg, out pRetMessage);
        }

        private bool writeToSourceFile(string pInstanceName, string[] pNewCodeLines, string pProgramName, out string pRetMessage)
        {
            string srcFile;
            List<string> lines;
            getSourceLines(pProgramName, out srcFile, out lines);
            int bodyIndex = getLineIndex(lines,pInstanceName);

            System.Diagnostics.Debug.Print(pInstanceName);

            // With a found index, the new lines overwrite existing ones starting one line above
            // it; e.g. index 5 with seven lines replaces entries 4 to 10. Otherwise they are
            // appended at the end.
            if (bodyIndex != -1)
            {
                for (int i = 0; i < pNewCodeLines.Count(); i++)
                {
                    lines[bodyIndex + i - 1] = pNewCodeLines[i];
                }
            }
            else
            {
                for (int i = 0; i < pNewCodeLines.Count(); i++)
                {
                    lines.Add(pNewCodeLines[i]);
                }
            }
            File.WriteAllLines(srcFile, lines.ToArray());
            pRetMessage = "";
            return true;
        }
    }
}
