// Stand-in for the host CAD application's automation objects: the interfaces that 006_ZENVANIX
// calls (only those members) and a plain in-memory host that implements them. No rendering.
// Its objects reach 006 as COM pointers (Marshal.GetIUnknownForObject).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace HostAutomation
{
    public partial interface IApplication
    {
        ITools Tools { get; }
        IDrawing ActiveDrawing { get; }
        IToolEvents ToolEvents { get; }
    }

    public partial interface ITools
    {
        int Count { get; }
        ITool this[int index] { get; }
    }

    public partial interface ITool
    {
        int Id { get; }
        IApplication Application { get; }
    }

    public partial interface IToolEvents { }

    public partial interface IDrawings
    {
        IDrawing Open(string fileName, bool readOnly, string filterName);
    }

    public partial interface IDrawing
    {
        IGraphics Graphics { get; }
        void SaveAs(string fileName, string filterName);
        void SaveCopyAs(string fileName, string filterName);
    }

    public partial interface IFilter
    {
        string Name { get; }
    }

    public partial interface IBlocks
    {
        IBlock Add(string name, IGraphic graphic, double x, double y, double z, bool option1, bool option2, out IGraphic insertion);
    }

    public partial interface IBlock { }

    public partial interface IGraphic
    {
        string Type { get; }
    }

    public partial interface IGraphics
    {
        int Count { get; }
    }

    [ComVisible(true)]
    public partial class HostApplication : IApplication
    {
        public readonly HostTools ToolList;
        public readonly List<HostDrawing> Drawings = new List<HostDrawing>();
        public HostDrawing Active;
        readonly HostToolEvents toolEvents = new HostToolEvents();

        public HostApplication()
        {
            ToolList = new HostTools(this);
            Active = new HostDrawing { App = this };
            Drawings.Add(Active);
        }

        public ITools Tools { get { return ToolList; } }
        public IDrawing ActiveDrawing { get { return Active; } }
        public IToolEvents ToolEvents { get { return toolEvents; } }
    }

    /// <summary>
    /// The host's tools, ids consecutive from the first one's.
    /// </summary>
    [ComVisible(true)]
    public partial class HostTools : ITools
    {
        const int FirstId = 1000;
        readonly List<HostTool> tools = new List<HostTool>();
        readonly HostApplication app;

        public HostTools(HostApplication app) { this.app = app; }

        public HostTool Add(string command)
        {
            HostTool tool = new HostTool(FirstId + tools.Count, command, app);
            tools.Add(tool);
            return tool;
        }

        public int Count { get { return tools.Count; } }
        public ITool this[int index] { get { return tools[index]; } }
    }

    [ComVisible(true)]
    public partial class HostTool : ITool
    {
        public readonly string Command;
        readonly HostApplication app;

        public HostTool(int id, string command, HostApplication app)
        {
            Id = id;
            Command = command;
            this.app = app;
        }

        public int Id { get; private set; }
        public IApplication Application { get { return app; } }
    }

    [ComVisible(true)]
    public partial class HostToolEvents : IToolEvents { }

    [ComVisible(true)]
    public partial class HostDrawing : IDrawing
    {
        public readonly HostGraphics GraphicList = new HostGraphics();
        public string FullName = "";
        public IGraphics Graphics { get { return GraphicList; } }

        /// <summary>
        /// Writes one line a graphic; the stand-in knows no other format.
        /// </summary>
        public void SaveCopyAs(string fileName, string filterName)
        {
            List<string> lines = new List<string>();
            foreach (HostGraphic graphic in GraphicList.Items)
                lines.Add(graphic.ToString());
            System.IO.File.WriteAllLines(fileName, lines);
        }

        public void SaveAs(string fileName, string filterName)
        {
            SaveCopyAs(fileName, filterName);
            FullName = fileName;
        }
    }

    [ComVisible(true)]
    public partial class HostGraphics : IGraphics
    {
        public readonly List<HostGraphic> Items = new List<HostGraphic>();
        static int lastId;

        public int Count { get { return Items.Count; } }

        /// <summary>
        /// Adds a graphic under a new id.
        /// </summary>
        public HostGraphic Add(HostGraphic graphic)
        {
            graphic.ID = ++lastId;
            graphic.Owner = this;
            Items.Add(graphic);
            return graphic;
        }
    }

    public partial class HostVertex
    {
        public double X, Y, Z;
        public bool Bulge, PenDown = true;

        public HostVertex(double x, double y, double z) { X = x; Y = y; Z = z; }

        public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.###} {1:0.###} {2:0.###})", X, Y, Z); }
    }

    /// <summary>
    /// One graphic of a drawing: its type, vertices, child graphics and properties.
    /// </summary>
    [ComVisible(true)]
    public partial class HostGraphic : IGraphic
    {
        public int ID;
        public string Type { get; set; }
        public readonly List<HostVertex> VertexList = new List<HostVertex>();
        public readonly HostGraphics Children = new HostGraphics();
        public readonly Dictionary<string, object> PropertyValues = new Dictionary<string, object>();

        public HostGraphic(string type) { Type = type; }

        public override string ToString() { return Type + " " + ID + ": " + string.Join(" ", VertexList); }
    }
}
