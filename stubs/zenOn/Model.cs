// Stand-in for the host editor's object model (namespace zenOn), which can't be had here.
// It holds only the interfaces, enums and members the add-in calls. Behind them lies one plain
// in-memory implementation (Workspace.cs): a project read from project.xml in a folder.
namespace zenOn
{
    public enum tpModulePaths
    {
        PATH_PROJECT,
        P_CONFIGURATION,
        tpmpDrivProj,
        FPT_LANGUAGE
    }

    public enum tpZenPathType
    {
        tpPathAddon,
        pathTemplate
    }

    public enum tpDynPicturesTypes
    {
        tpDynPicturesTypesStandard,
        tpDynPicturesTypesAlarmMessageList,
        tpDynPicturesTypesEventList
    }

    public enum tpElementTypes
    {
        etLine,
        etLineDraw,
        etRectangle,
        etText,
        etSymbol
    }

    public enum tpKanaltypes
    {
        tp_VARIABLE,
        tpKanaltypesKanalMerker,
        u,
        v
    }

    public enum tpDebugPrintStyle
    {
        debugPrintAlarm,
        debugPrintError,
        debugPrintDebug1,
        debugPrintDebug2,
        debugPrintDebug3
    }

    /// <summary>A module or item of a multi-user project that can be checked out for changes.</summary>
    public partial interface ICheckOut
    {
        bool IsCheckedOut();
    }

    /// <summary>A module that is a list of checkable items.</summary>
    public partial interface IItems : ICheckOut
    {
        int Count { get; }
        ICheckOut Item(int index);
    }

    public partial interface IApplication
    {
        string Name { get; }
        string Path { get; }
        string Version { get; }
        int VersionNumber { get; }
        string get_zenOnPath(tpZenPathType type);
        void DebugPrint(string text, tpDebugPrintStyle style);
    }

    public partial interface IZenWorkspace
    {
        IProject ActiveDocument { get; }
        IApplication Application { get; }
        IApplication Parent { get; }
    }

    public partial interface IProject : ICheckOut
    {
        string Name { get; }
        string Path { get; }
        bool IsGlobal { get; }
        bool IsNet { get; }
        IZenWorkspace Parent { get; }
        object get_DynProperties(string property);
        string get_ModulePath(tpModulePaths module);
        IDrivers Drivers();
        IVariables Variables();
        IVarTypes VarTypes();
        IDynPictures DynPictures();
        IRemas Remas();
        ISymbols Symbols { get; }
        IFileManager FileManager();
        IItems Templates();
        IItems RtFunctions();
        IItems TimeFunctions();
        ICheckOut VarAssignments();
        ICheckOut ArchivesED();
        ICheckOut ZenMenus();
        ICheckOut Recipes();
        ICheckOut RGMGroups();
        ICheckOut Scripts();
        ICheckOut Passwords();
    }

    public partial interface IDrivers
    {
        int Count { get; }
        IDriver Item(int index);
        IDriver CreateDriverEx(string identification, string name, bool start);
        bool DeleteDriver(string identification);
    }

    public partial interface IDriver : ICheckOut
    {
        string Name { get; }
        string Identification { get; }
        object get_DynProperties(string property);
    }

    public partial interface IVariables
    {
        int Count { get; }
        IVariable Item(int index);
        IVariable Item(string name);
        IVariable CreateVar(string name, IDriver driver, tpKanaltypes channelType, IVarType type);
        bool SingleExport(string name, string fileName);
        bool ImportDirect(string fileName, bool overwrite, bool createDrivers);
    }

    public partial interface IVariable : ICheckOut
    {
        string Name { get; }
        int NetAddr { get; set; }
        string Tagname { get; set; }
        object get_DynProperties(string property);
        void set_DynProperties(string property, object value);
    }

    public partial interface IVarTypes
    {
        int Count { get; }
        IVarType Item(int index);
        IVarType Item(string name);
    }

    public partial interface IVarType : ICheckOut
    {
        string Name { get; }
    }

    public partial interface IDynPictures
    {
        int Count { get; }
        IDynPicture Item(int index);
        IDynPicture Item(string name);
    }

    public partial interface IDynPicture : ICheckOut
    {
        string Name { get; }
        int Type { get; }
        string Template { get; }
        int Width { get; }
        int Height { get; }
        IElements Elements();
        IElement InsertSymbol(string symbolName, string elementName, bool linked);
        bool Save();
    }

    public partial interface IElements
    {
        int Count { get; }
        IElement Item(int index);
        IElement Create(string name, tpElementTypes type);
        IDynPicture Parent { get; }
    }

    public partial interface IElement
    {
        string Name { get; set; }
        tpElementTypes Type { get; }
        int Left { get; set; }
        int Top { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        int Bottom { get; set; }
        uint BackColor { get; set; }
        IElements Parent { get; }
        object get_DynProperties(string property);
        void set_DynProperties(string property, object value);
        void Update();
    }

    public partial interface ISymbols
    {
        object SymbolList { get; }
        bool Import(string folder, string fileName);
    }

    public partial interface IRemas : ICheckOut
    {
        int Count { get; }
        IRema Item(int index);
        bool Import(string fileName);
    }

    public partial interface IRema
    {
        string Name { get; }
    }

    public partial interface IFileManager
    {
        IFileManagerFolder FolderItem(tpModulePaths module);
    }

    public partial interface IFileManagerFolder
    {
        int FileCount { get; }
        ICheckOut FileItem(int index);
        int FolderCount { get; }
        IFileManagerFolder FolderItem(int index);
    }
}
