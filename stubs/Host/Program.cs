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
                    Console.WriteLine(app.Active.GraphicList.Count + " graphics");
                    foreach (HostGraphic graphic in app.Active.GraphicList.Items)
                        Console.WriteLine(graphic);
                    break;
                case "quit":
                    for (int i = 0; i < app.ToolList.Count; i++)
                    {
                        HostTool tool = (HostTool)app.ToolList[i];
                        WithTool(tool, p => { AddInLoader.Terminate(tool.Command, p); return true; });
                    }
                    return 0;
                default:
                    Console.WriteLine("commands: tools | run COMMAND | list | quit");
                    break;
            }
        }
        return 0;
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
