// Part of the stand-in for the host CAD application's automation objects: the application's
// profile store, undo, drawings and file filters; a drawing's layers, selection, blocks, custom
// tables, undo records and plain-text files. In memory, no rendering.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace HostAutomation
{
    public partial interface IApplication
    {
        string Name { get; }
        string Version { get; }
        IDrawings Drawings { get; }
        IFilters Filters { get; }
        void Undo(int count);
        string GetProfileString(string section, string key, string defaultValue);
        void PutProfileString(string section, string key, string value);
        int GetProfileInt(string section, string key, int defaultValue);
        void PutProfileInt(string section, string key, int value);
    }

    public partial interface IDrawings
    {
        IDrawing Add();
    }

    public partial interface IDrawing
    {
        string Name { get; }
        string FullName { get; }
        IApplication Application { get; }
        ILayers Layers { get; }
        ILayer ActiveLayer { get; }
        ISelection Selection { get; }
        IBlocks Blocks { get; }
        ICustomTables CustomTables { get; }
        void Activate();
        IUndoRecord AddUndoRecord(string menuText);
        void InsertFile(string fileName, bool option);
    }

    public partial interface IUndoRecord
    {
        string MenuText { get; set; }
        void Close();
        void Delete();
    }

    public partial interface IFilters
    {
        int Count { get; }
        IFilter this[int index] { get; }
    }

    public partial interface ILayers
    {
        int Count { get; }
        ILayer this[int index] { get; }
        ILayer Add(string name, bool visible, bool editable, bool frozen, int color, int zOrder);
    }

    public partial interface ILayer
    {
        string Name { get; set; }
        bool Visible { get; set; }
        int Color { get; set; }
        double Width { get; set; }
        bool Editable { get; set; }
        bool Frozen { get; set; }
        int ZOrder { get; set; }
    }

    public partial interface ISelection
    {
        int Count { get; }
        IGraphic this[int index] { get; }
        void AddGraphic(IGraphic graphic, int flags, int reserved);
        void Clear(int flags);
        IGraphic Remove(int index);
    }

    public partial interface IBlocks
    {
        int Count { get; }
        IBlock this[int index] { get; }
    }

    public partial interface IBlock
    {
        string Name { get; }
        IGraphics Graphics { get; }
        IVertex Anchor { get; }
    }

    public partial interface ICustomTables
    {
        int Find(string name, bool create, bool local, ref int location);
        ICustomTable GetItem(int index);
        ICustomTable New(string name);
        void Add(ICustomTable table, bool friend);
    }

    public partial interface ICustomTable
    {
        void FindEntry(string name, bool create, bool local, ref int position);
    }

    public partial interface IProperties
    {
        void Remove(int index);
    }

    public partial class HostProperties
    {
        public void Remove(int index) { values.Remove(System.Linq.Enumerable.ElementAt(values.Keys, index)); }
    }

    /// <summary>
    /// The host keeps one COM reference on each of its objects for as long as it runs, as a COM
    /// server that owns them does: a wrapper's release, also one from a finalizer, never drops the
    /// last reference (Mono aborts when a finalizer tears down an object's last COM reference).
    /// </summary>
    [ComVisible(true)]
    public abstract class HostObject
    {
        protected HostObject() { Marshal.GetIUnknownForObject(this); }
    }

    public partial class HostApplication : HostObject
    {
        readonly Dictionary<string, string> profile = new Dictionary<string, string>();
        readonly HostFilters filters = new HostFilters();

        public string Name { get { return "Host"; } }
        public string Version { get { return "1"; } }
        IDrawings IApplication.Drawings { get { return new HostDrawings(this); } }
        public IFilters Filters { get { return filters; } }

        /// <summary>
        /// Undoes the active drawing's last closed undo records, newest first.
        /// </summary>
        public void Undo(int count)
        {
            for (int i = 0; i < count && Active.UndoStack.Count > 0; i++)
            {
                HostUndoRecord record = Active.UndoStack[Active.UndoStack.Count - 1];
                Active.UndoStack.RemoveAt(Active.UndoStack.Count - 1);
                record.Restore();
            }
        }

        public string GetProfileString(string section, string key, string defaultValue)
        {
            string value;
            return profile.TryGetValue(section + "\n" + key, out value) ? value : defaultValue;
        }

        public void PutProfileString(string section, string key, string value) { profile[section + "\n" + key] = value; }

        public int GetProfileInt(string section, string key, int defaultValue)
        {
            int value;
            return int.TryParse(GetProfileString(section, key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public void PutProfileInt(string section, string key, int value) { PutProfileString(section, key, value.ToString(CultureInfo.InvariantCulture)); }
    }

    /// <summary>
    /// The application's drawings: a new one becomes the active drawing; Open reads a saved file.
    /// </summary>
    [ComVisible(true)]
    public partial class HostDrawings : HostObject, IDrawings
    {
        readonly HostApplication app;

        public HostDrawings(HostApplication app) { this.app = app; }

        public IDrawing Add()
        {
            HostDrawing drawing = new HostDrawing { App = app };
            app.Drawings.Add(drawing);
            app.Active = drawing;
            return drawing;
        }

        public IDrawing Open(string fileName, bool readOnly, string filterName)
        {
            HostDrawing drawing = (HostDrawing)Add();
            drawing.InsertFile(fileName, false);
            drawing.FullName = fileName;
            return drawing;
        }
    }

    /// <summary>
    /// The file formats the host names; all of them write the plain text of HostDrawing.SaveCopyAs.
    /// </summary>
    [ComVisible(true)]
    public partial class HostFilters : HostObject, IFilters
    {
        readonly List<HostFilter> filters = new List<HostFilter> { new HostFilter("Drawing (*.drw)"), new HostFilter("Text (*.txt)") };

        public int Count { get { return filters.Count; } }
        public IFilter this[int index] { get { return filters[index]; } }
    }

    [ComVisible(true)]
    public partial class HostFilter : HostObject, IFilter
    {
        public HostFilter(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public partial class HostDrawing : HostObject
    {
        public HostApplication App;
        public readonly HostLayers LayerList = new HostLayers();
        public readonly HostSelection SelectionList = new HostSelection();
        public readonly HostBlocks BlockList = new HostBlocks();
        public readonly HostCustomTables TableList = new HostCustomTables();
        public readonly List<HostUndoRecord> UndoStack = new List<HostUndoRecord>();

        public string Name { get { return FullName == "" ? "Untitled" : Path.GetFileName(FullName); } }
        string IDrawing.FullName { get { return FullName; } }
        public IApplication Application { get { return App; } }
        public ILayers Layers { get { return LayerList; } }
        public ILayer ActiveLayer { get { return LayerList[0]; } }
        public ISelection Selection { get { return SelectionList; } }
        public IBlocks Blocks { get { return BlockList; } }
        public ICustomTables CustomTables { get { return TableList; } }

        public void Activate()
        {
            if (App != null)
                App.Active = this;
        }

        public IUndoRecord AddUndoRecord(string menuText) { return new HostUndoRecord(this, menuText); }

        /// <summary>
        /// Adds the graphics of a file that SaveCopyAs wrote (one "TYPE ID: (x y z) ..." line each)
        /// under new ids. The stand-in reads every file the same way, whatever the option.
        /// </summary>
        public void InsertFile(string fileName, bool option)
        {
            foreach (string line in File.ReadAllLines(fileName))
            {
                int colon = line.IndexOf(": ");
                string head = colon < 0 ? line : line.Substring(0, colon);
                HostGraphic graphic = new HostGraphic(head.Substring(0, Math.Max(head.LastIndexOf(' '), 0)));
                foreach (Match m in Regex.Matches(line, @"\(([^ ()]+) ([^ ()]+) ([^ ()]+)\)"))
                    graphic.VertexList.Add(new HostVertex(double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture),
                        double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), double.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture)));
                GraphicList.Add(graphic);
            }
        }
    }

    /// <summary>
    /// One operation: it remembers the drawing's graphics as they were when it was opened. Closing
    /// puts it on the drawing's undo stack; deleting an open record restores them at once.
    /// </summary>
    [ComVisible(true)]
    public partial class HostUndoRecord : HostObject, IUndoRecord
    {
        readonly HostDrawing drawing;
        readonly List<HostGraphic> before;

        public HostUndoRecord(HostDrawing drawing, string menuText)
        {
            this.drawing = drawing;
            MenuText = menuText;
            before = new List<HostGraphic>(drawing.GraphicList.Items);
        }

        public string MenuText { get; set; }
        public void Close() { drawing.UndoStack.Add(this); }
        public void Delete() { Restore(); }

        public void Restore()
        {
            drawing.GraphicList.Items.Clear();
            drawing.GraphicList.Items.AddRange(before);
        }
    }

    /// <summary>
    /// A drawing's layers; the first, "0", is the active one. A name already there gives that layer.
    /// </summary>
    [ComVisible(true)]
    public partial class HostLayers : HostObject, ILayers
    {
        readonly List<HostLayer> layers = new List<HostLayer> { new HostLayer { Name = "0" } };

        public int Count { get { return layers.Count; } }
        public ILayer this[int index] { get { return layers[index]; } }

        public ILayer Add(string name, bool visible, bool editable, bool frozen, int color, int zOrder)
        {
            HostLayer layer = layers.Find(l => l.Name == name);
            if (layer == null)
            {
                layer = new HostLayer { Name = name, Visible = visible, Editable = editable, Frozen = frozen, Color = color, ZOrder = zOrder };
                layers.Add(layer);
            }
            return layer;
        }
    }

    [ComVisible(true)]
    public partial class HostLayer : HostObject, ILayer
    {
        public string Name { get; set; }
        public bool Visible { get; set; } = true;
        public int Color { get; set; }
        public double Width { get; set; }
        public bool Editable { get; set; } = true;
        public bool Frozen { get; set; }
        public int ZOrder { get; set; }
    }

    /// <summary>
    /// The selected graphics in the order they were selected, each once.
    /// </summary>
    [ComVisible(true)]
    public partial class HostSelection : HostObject, ISelection
    {
        public readonly List<HostGraphic> Items = new List<HostGraphic>();

        public int Count { get { return Items.Count; } }
        public IGraphic this[int index] { get { return Items[index]; } }

        public void AddGraphic(IGraphic graphic, int flags, int reserved)
        {
            if (!Items.Contains((HostGraphic)graphic))
                Items.Add((HostGraphic)graphic);
        }

        public void Clear(int flags) { Items.Clear(); }

        public IGraphic Remove(int index)
        {
            HostGraphic graphic = Items[index];
            Items.RemoveAt(index);
            return graphic;
        }
    }

    [ComVisible(true)]
    public partial class HostBlocks : HostObject, IBlocks
    {
        readonly List<HostBlock> blocks = new List<HostBlock>();

        public int Count { get { return blocks.Count; } }
        public IBlock this[int index] { get { return blocks[index]; } }

        /// <summary>
        /// A block named name that holds the graphic, anchored at (x, y, z); no insertion is placed.
        /// </summary>
        public IBlock Add(string name, IGraphic graphic, double x, double y, double z, bool option1, bool option2, out IGraphic insertion)
        {
            HostBlock block = new HostBlock(name, new HostVertex(x, y, z));
            block.GraphicList.Items.Add((HostGraphic)graphic);
            blocks.Add(block);
            insertion = null;
            return block;
        }
    }

    [ComVisible(true)]
    public partial class HostBlock : HostObject, IBlock
    {
        public readonly HostGraphics GraphicList = new HostGraphics();
        public readonly HostVertex AnchorPoint;

        public HostBlock(string name, HostVertex anchor) { Name = name; AnchorPoint = anchor; }

        public string Name { get; private set; }
        public IGraphics Graphics { get { return GraphicList; } }
        public IVertex Anchor { get { return AnchorPoint; } }
    }

    /// <summary>
    /// Named tables of named entries.
    /// </summary>
    [ComVisible(true)]
    public partial class HostCustomTables : HostObject, ICustomTables
    {
        readonly List<HostCustomTable> tables = new List<HostCustomTable>();

        /// <summary>
        /// 1 and the table's position when it is there (made first if create is set), else 0.
        /// </summary>
        public int Find(string name, bool create, bool local, ref int location)
        {
            location = tables.FindIndex(t => t.Name == name);
            if (location < 0 && create)
            {
                tables.Add(new HostCustomTable(name));
                location = tables.Count - 1;
            }
            return location < 0 ? 0 : 1;
        }

        public ICustomTable GetItem(int index) { return tables[index]; }
        public ICustomTable New(string name) { return new HostCustomTable(name); }
        public void Add(ICustomTable table, bool friend) { tables.Add((HostCustomTable)table); }
    }

    [ComVisible(true)]
    public partial class HostCustomTable : HostObject, ICustomTable
    {
        public readonly string Name;
        public readonly List<string> Entries = new List<string>();

        public HostCustomTable(string name) { Name = name; }

        public void FindEntry(string name, bool create, bool local, ref int position)
        {
            position = Entries.IndexOf(name);
            if (position < 0 && create)
            {
                Entries.Add(name);
                position = Entries.Count - 1;
            }
        }
    }
}
