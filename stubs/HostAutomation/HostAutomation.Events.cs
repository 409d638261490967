// Part of the stand-in for the host CAD application (see HostAutomation.cs): event connections and
// a tool's local menu. An add-in connects either a typed sink (006's event sink, IAppEventsSink)
// or any object whose event methods the host calls by name; each connection carries a mask of
// VelrilinEventMask bits, and the host fires an event only to the sinks whose mask holds its bit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace HostAutomation
{
    /// <summary>
    /// The typed events the host fires (mouse events in the active view).
    /// </summary>
    public interface IAppEventsSink
    {
        void MouseDown(IDrawing drawing, IView view, int button, int shift, int x, int y, ref bool cancel);
        void MouseMove(IDrawing drawing, IView view, int shift, int x, int y, ref bool cancel);
    }

    public partial interface IApplication
    {
        int ConnectEvents(IAppEventsSink sink, int mask);
        void DisconnectEvents(int id);
    }

    public partial interface IToolEvents
    {
        int Connect(object sink, int mask);
        void Disconnect(int id);
        void ToolChangeProperties(ITool tool, int change);
        void ToolChangeCommands(object tool, int count, object captions, object prompts, object enabled, object isChecked, bool add);
    }

    public partial class HostApplication
    {
        public const int MouseDownBit = 0x400, MouseMoveBit = 0x1000;

        public int ConnectEvents(IAppEventsSink sink, int mask) { return toolEvents.Connect(sink, mask); }
        public void DisconnectEvents(int id) { toolEvents.Disconnect(id); }
        public HostToolEvents ToolEventList { get { return toolEvents; } }

        /// <summary>
        /// Calls the event method of that name on each object sink whose mask holds the bit; ref
        /// arguments come back in args.
        /// </summary>
        public void FireByName(int bit, string name, params object[] args)
        {
            foreach (object sink in toolEvents.SinksFor(bit).Where(s => !(s is IAppEventsSink)))
                sink.GetType().InvokeMember(name, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, sink, args);
        }

        /// <summary>
        /// A mouse button pressed (down) or the mouse moved at screen point (x, y) of the active view.
        /// </summary>
        public void FireMouse(bool down, int x, int y)
        {
            bool cancel = false;
            foreach (IAppEventsSink sink in toolEvents.SinksFor(down ? MouseDownBit : MouseMoveBit).OfType<IAppEventsSink>())
                if (down)
                    sink.MouseDown(Active, Active.ActiveView, 1, 0, x, y, ref cancel);
                else
                    sink.MouseMove(Active, Active.ActiveView, 0, x, y, ref cancel);
        }
    }

    public partial class HostToolEvents
    {
        static int lastId;
        readonly Dictionary<int, KeyValuePair<object, int>> sinks = new Dictionary<int, KeyValuePair<object, int>>();
        /// <summary>The tool whose local menu is up, its captions and which are enabled.</summary>
        public object MenuOwner;
        public string[] MenuCaptions = new string[0];
        public bool[] MenuEnabled = new bool[0];
        public readonly Dictionary<int, int> ToolProperties = new Dictionary<int, int>();

        public int Connect(object sink, int mask) { sinks[++lastId] = new KeyValuePair<object, int>(sink, mask); return lastId; }
        public void Disconnect(int id) { sinks.Remove(id); }
        public int Count { get { return sinks.Count; } }
        public List<object> SinksFor(int bit) { return sinks.Values.Where(s => (s.Value & bit) != 0).Select(s => s.Key).ToList(); }

        public void ToolChangeProperties(ITool tool, int change) { ToolProperties[tool.Id] = change; }

        public void ToolChangeCommands(object tool, int count, object captions, object prompts, object enabled, object isChecked, bool add)
        {
            MenuOwner = add ? tool : null;
            MenuCaptions = add ? ((string[])captions).Take(count).ToArray() : new string[0];
            MenuEnabled = add ? ((bool[])enabled).Take(count).ToArray() : new bool[0];
        }

        /// <summary>
        /// The user picks local-menu command index: the host calls the tool's DoLMCommand.
        /// </summary>
        public bool PickMenu(int index)
        {
            if (MenuOwner == null || index < 0 || index >= MenuCaptions.Length || !MenuEnabled[index])
                return false;
            MenuOwner.GetType().InvokeMember("DoLMCommand", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, MenuOwner, new object[] { index });
            return true;
        }
    }
}
