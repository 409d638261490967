// Stand-in for the host CAD application's program: it does the host's part and no more. It
// creates its application with one empty drawing, loads the add-ins named on its command line
// through the project's loader (002_part), and reads typed commands on standard input.
using System;
using System.IO;
using System.Runtime.InteropServices;
using HostAutomation;
using TCDotNetInterfaces;

static class Program
{
    static HostApplication app = new HostApplication();

    [STAThread]
    static int Main(string[] args)
    {
        foreach (string dll in args)
        {
            string path = Path.GetFullPath(dll);
            TCDNResolve.Resolver.SetResolver(Path.GetDirectoryName(path) + Path.DirectorySeparatorChar);
            foreach (string command in AddInLoader.LoadAddIn(path))
            {
                HostTool tool = app.ToolList.Add(command);
                Console.WriteLine(command + (WithTool(tool, p => AddInLoader.Initialize(command, p)) ? " initialized" : " failed to initialize"));
            }
        }
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            switch (words[0])
            {
                case "tools":
                    for (int i = 0; i < app.ToolList.Count; i++)
                        PrintTool((HostTool)app.ToolList[i]);
                    break;
                case "run":
                    HostTool found = Find(words.Length > 1 ? words[1] : "");
                    Console.WriteLine(found != null && WithTool(found, p => AddInLoader.Run(found.Command, p)) ? "ran" : "no such tool");
                    break;
                case "list":
                    Console.WriteLine("drawing {0} of {1}: {2} graphics", app.Drawings.IndexOf(app.Active), app.Drawings.Count, app.Active.GraphicList.Count);
                    foreach (HostGraphic graphic in app.Active.GraphicList.Items)
                        Console.WriteLine(graphic);
                    break;
                case "line":
                case "arc":
                case "circle":
                case "ellipse":
                    double[] n = Array.ConvertAll(words, w => double.TryParse(w, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double d) ? d : double.NaN);
                    HostGraphic made = words[0] == "line" && n.Length == 5 ? HostGraphic.Polyline("GRAPHIC", n[1], n[2], n[3], n[4])
                        : words[0] == "circle" && n.Length == 4 ? HostGraphic.CircleCenterAndPoint(n[1], n[2], n[1] + n[3], n[2])
                        : words[0] == "arc" && n.Length == 7 ? HostGraphic.ArcThreePoints(n[1], n[2], n[3], n[4], n[5], n[6])
                        : words[0] == "ellipse" && n.Length == 6 ? HostGraphic.EllipticalArc(n[1], n[2], n[3], n[4], n[5], 0, 0) : null;
                    if (made == null || app.Active == null)
                        Console.WriteLine("usage: line X1 Y1 X2 Y2 | circle X Y R | arc X1 Y1 X2 Y2 X3 Y3 | ellipse XC YC XM YM RATIO, in a drawing");
                    else
                        app.Active.GraphicList.Add(made);
                    break;
                case "click":
                case "move":
                    int x, y;
                    ((HostView)app.Active.ActiveView).WorldToScreen(double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture), double.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture), out x, out y);
                    app.FireMouse(words[0] == "click", x, y);
                    break;
                case "menu":
                    HostToolEvents menu = app.ToolEventList;
                    if (words.Length > 1)
                        Console.WriteLine(menu.PickMenu(int.Parse(words[1])) ? "done" : "no such command");
                    else
                        for (int i = 0; i < menu.MenuCaptions.Length; i++)
                            Console.WriteLine("{0} {1}{2}", i, menu.MenuCaptions[i], menu.MenuEnabled[i] ? "" : " (disabled)");
                    break;
                case "cancel":
                    app.FireByName(0x10000000, "Cancel", true, false);
                    break;
                case "new":
                case "open":
                    HostDrawing drawing = new HostDrawing();
                    if (words[0] == "open")
                        Load(drawing, words[1]);
                    Activate(drawing);
                    app.FireByName(words[0] == "new" ? 2 : 4, words[0] == "new" ? "DrawingNew" : "DrawingOpen", drawing);
                    break;
                case "switch":
                    Activate(app.Drawings[int.Parse(words[1])]);
                    break;
                case "close":
                    app.FireByName(0x20, "DrawingBeforeClose", app.Active, false);
                    app.Drawings.Remove(app.Active);
                    app.Active = null;
                    if (app.Drawings.Count > 0)
                        Activate(app.Drawings[app.Drawings.Count - 1]);
                    break;
                case "save":
                    app.Active.SaveAs(words[1], "");
                    break;
                case "quit":
                    for (int i = 0; i < app.ToolList.Count; i++)
                    {
                        HostTool tool = (HostTool)app.ToolList[i];
                        WithTool(tool, p => { AddInLoader.Terminate(tool.Command, p); return true; });
                    }
                    // The add-ins' wrappers release their host objects now, not while Mono shuts down.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    return 0;
                default:
                    Console.WriteLine("commands: tools | run COMMAND | list | line X1 Y1 X2 Y2 | circle X Y R | arc X1 Y1 X2 Y2 X3 Y3 | ellipse XC YC XM YM RATIO | click X Y | move X Y | menu [N] | cancel | new | open FILE | save FILE | switch N | close | quit");
                    break;
            }
        }
        return 0;
    }

    /// <summary>
    /// Makes drawing the active one, telling the sinks the old one was left and this one entered.
    /// </summary>
    static void Activate(HostDrawing drawing)
    {
        if (app.Active != null)
            app.FireByName(0x10, "DrawingDeactivate", app.Active);
        if (!app.Drawings.Contains(drawing))
            app.Drawings.Add(drawing);
        app.Active = drawing;
        app.FireByName(8, "DrawingActivate", drawing);
    }

    /// <summary>
    /// Reads a drawing that save wrote: a graphic a line, "TYPE ID: (x y z) ...".
    /// </summary>
    static void Load(HostDrawing drawing, string fileName)
    {
        drawing.FullName = fileName;
        foreach (string line in File.ReadAllLines(fileName))
        {
            string[] parts = line.Split(new[] { ' ', '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
            HostGraphic graphic = new HostGraphic(parts[0]);
            for (int i = 2; i + 2 < parts.Length; i += 3)
                graphic.VertexList.Add(new HostVertex(double.Parse(parts[i], System.Globalization.CultureInfo.InvariantCulture), double.Parse(parts[i + 1], System.Globalization.CultureInfo.InvariantCulture), double.Parse(parts[i + 2], System.Globalization.CultureInfo.InvariantCulture)));
            drawing.GraphicList.Add(graphic);
        }
    }

    static HostTool Find(string command)
    {
        for (int i = 0; i < app.ToolList.Count; i++)
            if (((HostTool)app.ToolList[i]).Command == command)
                return (HostTool)app.ToolList[i];
        return null;
    }

    static void PrintTool(HostTool tool)
    {
        TurboCADToolInfo info;
        AddInLoader.GetToolInfo(tool.Command, out info);
        bool enabled = info.bEnabled, isChecked = false;
        WithTool(tool, p => AddInLoader.UpdateToolStatus(tool.Command, p, ref enabled, ref isChecked));
        Console.WriteLine("{0} | {1} | {2} | {3} | images {4} | {5}{6}", tool.Command, (info.CommandName ?? "").Replace('\n', '/'),
            info.MenuCaption, info.ToolTip, info.ToolbarImage != null ? "yes" : "no", enabled ? "enabled" : "disabled", isChecked ? ", checked" : "");
    }

    /// <summary>
    /// Hands the tool to the add-in as a COM pointer, as the host does, and releases it after.
    /// </summary>
    static bool WithTool(HostTool tool, Func<IntPtr, bool> call)
    {
        IntPtr p = Marshal.GetIUnknownForObject(tool);
        try { return call(p); }
        finally { Marshal.Release(p); }
    }
}
