// Stand-in for the host editor's object model: one plain in-memory implementation behind the
// interfaces of Model.cs. The workspace opens one project from project.xml in a folder and writes
// it back on Close (and on a screen's Save), so what a wizard changed can be read afterwards.
// Every object keeps its state in its element of project.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace zenOn.Editor
{
    public class Item : ICheckOut
    {
        internal readonly XElement X;
        internal readonly Project Project;

        internal Item(XElement x, Project project) { X = x; Project = project; }

        public string Name { get { return Get("Name"); } set { X.SetAttributeValue("Name", value); } }

        internal string Get(string name, string fallback = "")
        {
            var a = X.Attribute(name);
            return a == null ? fallback : a.Value;
        }

        internal int GetInt(string name) { int v; int.TryParse(Get(name), out v); return v; }

        /// <summary>An attribute's value; "True" and "False" come back as bool, a missing one as null.</summary>
        public virtual object get_DynProperties(string property)
        {
            var a = X.Attribute(property);
            if (a == null) return null;
            bool b;
            return bool.TryParse(a.Value, out b) ? (object)b : a.Value;
        }

        public virtual void set_DynProperties(string property, object value)
        {
            X.SetAttributeValue(property, Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>Items are checked out unless project.xml says CheckedOut="False".</summary>
        public bool IsCheckedOut() { return Get("CheckedOut", "True") != "False"; }

        internal static XElement Child(XElement parent, string name)
        {
            var c = parent.Element(name);
            if (c == null) { c = new XElement(name); parent.Add(c); }
            return c;
        }
    }

    public class EditorApplication : IApplication
    {
        private readonly string folder;

        public EditorApplication(string projectFolder) { folder = projectFolder; }

        /// <summary>
        /// Name, Version and VersionNumber return fixed values in this stub, unlike the host, which
        /// reports its own name and version.
        /// </summary>
        public string Name { get { return "Editor stand-in"; } }
        /// <summary>The program file of the host: its folder holds the host's tools (without an entry program,
        /// as under a test runner, the folder this stand-in was loaded from, before any shadow copy).</summary>
        public string Path { get { return Assembly.GetEntryAssembly()?.Location ?? new Uri(typeof(EditorApplication).Assembly.CodeBase).LocalPath; } }
        public string Version { get { return "1.0"; } }
        public int VersionNumber { get { return 100; } }

        /// <summary>The add-on and template folders lie in the project folder.</summary>
        public string get_zenOnPath(tpZenPathType type) { return folder; }

        /// <summary>The host's log: the starter's console.</summary>
        public void DebugPrint(string text, tpDebugPrintStyle style)
        {
            Console.WriteLine("[{0}] {1}", style, text);
        }
    }

    public class Workspace : IZenWorkspace
    {
        private readonly Project project;
        private readonly EditorApplication application;

        private Workspace(string folder)
        {
            folder = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            application = new EditorApplication(folder);
            project = new Project(this, folder);
        }

        public static Workspace Open(string projectFolder) { return new Workspace(projectFolder); }

        public IProject ActiveDocument { get { return project; } }
        public IApplication Application { get { return application; } }
        public IApplication Parent { get { return application; } }

        /// <summary>Closes the project: project.xml is written.</summary>
        public void Close() { project.Save(); }
    }

    public class Project : Item, IProject
    {
        private readonly Workspace workspace;
        private readonly string folder;

        internal Project(Workspace workspace, string folder)
            : base(XDocument.Load(System.IO.Path.Combine(folder, "project.xml")).Root, null)
        {
            this.workspace = workspace;
            this.folder = folder;
        }

        internal void Save() { X.Document.Save(System.IO.Path.Combine(folder, "project.xml")); }

        public string Path { get { return folder; } }
        public bool IsGlobal { get { return Get("IsGlobal") == "True"; } }
        public bool IsNet { get { return Get("IsNet") == "True"; } }
        public IZenWorkspace Parent { get { return workspace; } }

        public override object get_DynProperties(string property)
        {
            if (property == "MultiUser") return Get("MultiUser") == "True";
            return base.get_DynProperties(property) ?? "";
        }

        /// <summary>The driver text files of every module spelling lie in one folder (no closing separator).</summary>
        public string get_ModulePath(tpModulePaths module)
        {
            string path = module == tpModulePaths.FPT_LANGUAGE
                ? System.IO.Path.Combine(folder, "FILES", "language")
                : System.IO.Path.Combine(folder, "FILES", "drivers");
            Directory.CreateDirectory(path);
            return path;
        }

        public IDrivers Drivers() { return new Drivers(Child(X, "Drivers"), this); }
        public IVariables Variables() { return new Variables(Child(X, "Variables"), this); }
        public IVarTypes VarTypes() { return new VarTypes(Child(X, "VarTypes"), this); }
        public IDynPictures DynPictures() { return new DynPictures(Child(X, "Screens"), this); }
        public IRemas Remas() { return new Remas(Child(X, "Remas"), this); }
        public ISymbols Symbols { get { return new Symbols(Child(X, "Symbols"), this); } }
        public IFileManager FileManager() { return new FileManager(this); }
        public IItems Templates() { return new Items(Child(X, "Templates"), this); }
        public IItems RtFunctions() { return new Items(Child(X, "RtFunctions"), this); }
        public IItems TimeFunctions() { return new Items(Child(X, "TimeFunctions"), this); }
        public ICheckOut VarAssignments() { return new Item(Child(X, "VarAssignments"), this); }
        public ICheckOut ArchivesED() { return new Item(Child(X, "Archives"), this); }
        public ICheckOut ZenMenus() { return new Item(Child(X, "Menus"), this); }
        public ICheckOut Recipes() { return new Item(Child(X, "Recipes"), this); }
        public ICheckOut RGMGroups() { return new Item(Child(X, "RGMGroups"), this); }
        public ICheckOut Scripts() { return new Item(Child(X, "Scripts"), this); }
        public ICheckOut Passwords() { return new Item(Child(X, "Passwords"), this); }
    }

    /// <summary>A module whose child elements are its items.</summary>
    public class Items : Item, IItems
    {
        internal Items(XElement x, Project project) : base(x, project) { }

        internal List<XElement> All { get { return X.Elements().ToList(); } }
        public int Count { get { return All.Count; } }
        public ICheckOut Item(int index) { return new Item(All[index], Project); }
        internal XElement Find(string name) { return All.FirstOrDefault(e => (string)e.Attribute("Name") == name); }
    }

    public class Drivers : Items, IDrivers
    {
        internal Drivers(XElement x, Project project) : base(x, project) { }

        public new IDriver Item(int index) { return new Driver(All[index], Project); }

        public IDriver CreateDriverEx(string identification, string name, bool start)
        {
            // Every driver gets a DriverId of its own, as in the host.
            int id = All.Select(e => (int?)e.Attribute("DriverId") ?? 0).DefaultIfEmpty().Max() + 1;
            var x = new XElement("Driver", new XAttribute("Name", name), new XAttribute("Identification", identification),
                new XAttribute("DriverId", id));
            X.Add(x);
            return new Driver(x, Project);
        }

        public bool DeleteDriver(string identification)
        {
            var x = All.FirstOrDefault(e => (string)e.Attribute("Identification") == identification);
            if (x == null) return false;
            x.Remove();
            return true;
        }
    }

    public class Driver : Item, IDriver
    {
        internal Driver(XElement x, Project project) : base(x, project) { }
        public string Identification { get { return Get("Identification"); } }
    }

    public class VarTypes : Items, IVarTypes
    {
        internal VarTypes(XElement x, Project project) : base(x, project) { }
        public new IVarType Item(int index) { return new VarType(All[index], Project); }
        public IVarType Item(string name) { var x = Find(name); return x == null ? null : new VarType(x, Project); }
    }

    public class VarType : Item, IVarType
    {
        internal VarType(XElement x, Project project) : base(x, project) { }
    }

    public class Variables : Items, IVariables
    {
        internal Variables(XElement x, Project project) : base(x, project) { }

        public new IVariable Item(int index) { return new Variable(All[index], Project); }
        public IVariable Item(string name) { var x = Find(name); return x == null ? null : new Variable(x, Project); }

        /// <summary>Creates the variable on the driver; a name in use, no driver or no type gives null.</summary>
        public IVariable CreateVar(string name, IDriver driver, tpKanaltypes channelType, IVarType type)
        {
            if (Find(name) != null || driver == null || type == null) return null;
            var x = new XElement("Variable", new XAttribute("Name", name), new XAttribute("Driver", driver.Identification),
                new XAttribute("ChannelType", channelType), new XAttribute("DataType", type.Name));
            X.Add(x);
            return new Variable(x, Project);
        }

        public bool SingleExport(string name, string fileName)
        {
            var x = Find(name);
            if (x == null) return false;
            new XDocument(new XElement("Variables", new XElement(x))).Save(fileName);
            return true;
        }

        /// <summary>Imports the variables of an export file; one with a name in use replaces it.</summary>
        public bool ImportDirect(string fileName, bool overwrite, bool createDrivers)
        {
            foreach (var x in XDocument.Load(fileName).Descendants("Variable").ToList())
            {
                var old = Find((string)x.Attribute("Name"));
                if (old != null) old.Remove();
                X.Add(new XElement(x));
            }
            return true;
        }
    }

    public class Variable : Item, IVariable
    {
        internal Variable(XElement x, Project project) : base(x, project) { }
        public int NetAddr { get { return GetInt("NetAddr"); } set { X.SetAttributeValue("NetAddr", value); } }
        public string Tagname { get { return Get("Tagname"); } set { X.SetAttributeValue("Tagname", value); } }
    }

    public class DynPictures : Items, IDynPictures
    {
        internal DynPictures(XElement x, Project project) : base(x, project) { }
        public new IDynPicture Item(int index) { return new DynPicture(All[index], Project); }
        public IDynPicture Item(string name) { var x = Find(name); return x == null ? null : new DynPicture(x, Project); }
    }

    public class DynPicture : Item, IDynPicture
    {
        internal DynPicture(XElement x, Project project) : base(x, project) { }

        public int Type { get { return GetInt("Type"); } }
        public string Template { get { return Get("Template"); } }
        public int Width { get { return GetInt("Width"); } }
        public int Height { get { return GetInt("Height"); } }
        public IElements Elements() { return new Elements(X, this); }

        /// <summary>Places a symbol of the project's library on the screen; a symbol the library lacks fails.</summary>
        public IElement InsertSymbol(string symbolName, string elementName, bool linked)
        {
            var symbol = ((Symbols)Project.Symbols).Find(symbolName.TrimStart('.'));
            if (symbol == null) throw new ArgumentException("Symbol not in library: " + symbolName);
            var x = new XElement(symbol) { Name = "Element" };
            x.SetAttributeValue("Name", string.IsNullOrEmpty(elementName) ? symbolName : elementName);
            x.SetAttributeValue("Type", tpElementTypes.etSymbol);
            x.SetAttributeValue("Symbol", symbolName);
            X.Add(x);
            return new Element(x, (Elements)Elements());
        }

        public bool Save() { Project.Save(); return true; }
    }

    public class Elements : IElements
    {
        private readonly XElement screen;
        private readonly DynPicture parent;

        internal Elements(XElement screen, DynPicture parent) { this.screen = screen; this.parent = parent; }

        private List<XElement> All { get { return screen.Elements("Element").ToList(); } }
        public int Count { get { return All.Count; } }
        public IElement Item(int index) { return new Element(All[index], this); }
        public IDynPicture Parent { get { return parent; } }

        public IElement Create(string name, tpElementTypes type)
        {
            var x = new XElement("Element", new XAttribute("Name", name), new XAttribute("Type", type));
            screen.Add(x);
            return new Element(x, this);
        }
    }

    /// <summary>An element on a screen; a symbol's exported properties are its ExpProp children.</summary>
    public class Element : Item, IElement
    {
        private readonly Elements parent;

        internal Element(XElement x, Elements parent) : base(x, null) { this.parent = parent; }

        public tpElementTypes Type { get { return (tpElementTypes)Enum.Parse(typeof(tpElementTypes), Get("Type", "etSymbol")); } }
        public int Left { get { return GetInt("Left"); } set { X.SetAttributeValue("Left", value); } }
        public int Top { get { return GetInt("Top"); } set { X.SetAttributeValue("Top", value); } }
        public int Width { get { return GetInt("Width"); } set { X.SetAttributeValue("Width", value); } }
        public int Height { get { return GetInt("Height"); } set { X.SetAttributeValue("Height", value); } }
        public int Bottom { get { return Top + Height; } set { Top = value - Height; } }
        public uint BackColor { get { return (uint)GetInt("BackColor"); } set { X.SetAttributeValue("BackColor", value); } }
        public IElements Parent { get { return parent; } }

        public override object get_DynProperties(string property)
        {
            var props = X.Elements("ExpProp").ToList();
            if (property == "ExpProps[-1]") return props.Count;
            if (property.StartsWith("ExpProps["))
            {
                int index = int.Parse(property.Substring(9, property.IndexOf(']') - 9));
                return property.EndsWith(".Name") ? (string)props[index].Attribute("Name") : (string)props[index].Attribute("Value");
            }
            return base.get_DynProperties(property);
        }

        public override void set_DynProperties(string property, object value)
        {
            if (property.StartsWith("ExpProps["))
            {
                int index = int.Parse(property.Substring(9, property.IndexOf(']') - 9));
                X.Elements("ExpProp").ElementAt(index).SetAttributeValue("Value", value);
            }
            else base.set_DynProperties(property, value);
        }

        public void Update() { }
    }

    /// <summary>The project's symbol library: Symbol elements, each the template of an inserted element.</summary>
    public class Symbols : Items, ISymbols
    {
        internal Symbols(XElement x, Project project) : base(x, project) { }

        /// <summary>The library's symbols, named with a leading dot.</summary>
        public object SymbolList { get { return All.Select(e => "." + (string)e.Attribute("Name")).ToArray(); } }

        /// <summary>Imports the symbols of a symbol file; one with a name in use replaces it.</summary>
        public bool Import(string folder, string fileName)
        {
            try
            {
                foreach (var x in XDocument.Load(fileName).Descendants("Symbol").ToList())
                {
                    var old = Find((string)x.Attribute("Name"));
                    if (old != null) old.Remove();
                    X.Add(new XElement(x));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public class Remas : Items, IRemas
    {
        internal Remas(XElement x, Project project) : base(x, project) { }

        public new IRema Item(int index) { return new Rema(All[index], Project); }

        /// <summary>Imports the reaction matrices of a matrix file; a file with none fails.</summary>
        public bool Import(string fileName)
        {
            try
            {
                var remas = XDocument.Load(fileName).Descendants("Rema").ToList();
                foreach (var x in remas) X.Add(new XElement(x));
                return remas.Count > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public class Rema : Item, IRema
    {
        internal Rema(XElement x, Project project) : base(x, project) { }
    }

    /// <summary>The project's files: a read-only file is one not checked out.</summary>
    public class FileManager : IFileManager
    {
        private readonly Project project;

        internal FileManager(Project project) { this.project = project; }

        public IFileManagerFolder FolderItem(tpModulePaths module)
        {
            return new FileManagerFolder(new DirectoryInfo(project.get_ModulePath(module)));
        }
    }

    public class FileManagerFolder : IFileManagerFolder
    {
        private readonly DirectoryInfo dir;

        internal FileManagerFolder(DirectoryInfo dir) { this.dir = dir; }

        public int FileCount { get { return dir.GetFiles().Length; } }
        public ICheckOut FileItem(int index) { return new ProjectFile(dir.GetFiles()[index]); }
        public int FolderCount { get { return dir.GetDirectories().Length; } }
        public IFileManagerFolder FolderItem(int index) { return new FileManagerFolder(dir.GetDirectories()[index]); }
    }

    public class ProjectFile : ICheckOut
    {
        private readonly FileInfo file;

        internal ProjectFile(FileInfo file) { this.file = file; }

        public bool IsCheckedOut() { return !file.IsReadOnly; }
    }
}
