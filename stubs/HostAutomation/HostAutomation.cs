// Stand-in for the host CAD application's automation objects: the interfaces that 006_ZENVANIX
// calls (only those members) and a plain in-memory host that implements them. No rendering.
// Its objects reach 006 as COM pointers (Marshal.GetIUnknownForObject).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace HostAutomation
{
    public interface IApplication
    {
        ITools Tools { get; }
        IDrawing ActiveDrawing { get; }
        IToolEvents ToolEvents { get; }
    }

    public interface ITools
    {
        int Count { get; }
        ITool this[int index] { get; }
    }

    public interface ITool
    {
        int Id { get; }
        IApplication Application { get; }
    }

    public interface IToolEvents { }

    public interface IDrawing
    {
        IGraphics Graphics { get; }
    }

    public interface IGraphics
    {
        int Count { get; }
    }

    [ComVisible(true)]
    public class HostApplication : IApplication
    {
        public readonly HostTools ToolList;
        public readonly List<HostDrawing> Drawings = new List<HostDrawing>();
        public HostDrawing Active;
        readonly HostToolEvents toolEvents = new HostToolEvents();

        public HostApplication()
        {
            ToolList = new HostTools(this);
            Active = new HostDrawing();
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
    public class HostTools : ITools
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
    public class HostTool : ITool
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
    public class HostToolEvents : IToolEvents { }

    [ComVisible(true)]
    public class HostDrawing : IDrawing
    {
        public readonly HostGraphics GraphicList = new HostGraphics();
        public IGraphics Graphics { get { return GraphicList; } }
    }

    [ComVisible(true)]
    public class HostGraphics : IGraphics
    {
        public readonly List<object> Items = new List<object>();
        public int Count { get { return Items.Count; } }
    }
}
