using System;
using System.Collections.Generic;
using System.Reflection;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/
using ZENVANIX;

/// <summary>
/// The host's way into the .NET add-ins: loads an add-in assembly, registers the classes that
/// implement the SDK interfaces with their managers, and passes the host's calls on to a tool
/// with the Tool wrapper made from the host's pointer.
/// </summary>
public class AddInLoader
{
    /// <summary>
    /// Returns the commands of the tools registered from the assembly.
    /// </summary>
    public static List<String> LoadAddIn(String sDll)
    {
        List<String> commands = new List<String>();
        Assembly lib = Assembly.LoadFrom(sDll);
        foreach (Type myType in lib.GetExportedTypes())
        {
            if (!myType.IsClass)
                continue;
            if (Implements(myType, "ITurboCADTool"))
            {
                ITurboCADTool tool = (ITurboCADTool)Activator.CreateInstance(myType);
                TurboCADToolInfo toolInfo;
                tool.GetToolInfo(out toolInfo);
                ToolManager.AddTool(toolInfo.InternalCommand, sDll, myType.FullName, tool);
                commands.Add(toolInfo.InternalCommand);
            }
            if (Implements(myType, "ITurboCADPalette"))
                PaletteManager.AddPalette(myType.GUID.ToString(), sDll, myType.FullName, (ITurboCADPalette)Activator.CreateInstance(myType), null);
            if (Implements(myType, "ITurboCADRegen"))
                RegenManager.AddRegen(myType.FullName, sDll, myType.FullName, (ITurboCADRegen)Activator.CreateInstance(myType));
            if (Implements(myType, "ITurboCADSmartTieServer"))
                TieServerManager.AddTieServer(myType.FullName, sDll, myType.FullName, (ITurboCADSmartTieServer)Activator.CreateInstance(myType));
        }
        return commands;
    }

    static bool Implements(Type myType, String sInterface)
    {
        return myType.FindInterfaces(new TypeFilter(TCFindInterfaces.TCFindInterface), "TCDotNetInterfaces." + sInterface).Length > 0;
    }

    public static bool GetToolInfo(String sCommand, out TurboCADToolInfo toolInfo)
    {
        toolInfo = default(TurboCADToolInfo);
        ITurboCADTool tool = ToolManager.GetTool(sCommand);
        return tool != null && tool.GetToolInfo(out toolInfo);
    }

    public static bool Initialize(String sCommand, IntPtr pTool)
    {
        return Call(sCommand, pTool, (tool, objTool) => tool.Initialize(objTool));
    }

    public static bool Run(String sCommand, IntPtr pTool)
    {
        return Call(sCommand, pTool, (tool, objTool) => tool.Run(objTool));
    }

    public static bool UpdateToolStatus(String sCommand, IntPtr pTool, ref bool Enabled, ref bool Checked)
    {
        bool bEnabled = Enabled, bChecked = Checked;
        bool bRet = Call(sCommand, pTool, (tool, objTool) => tool.UpdateToolStatus(objTool, ref bEnabled, ref bChecked));
        Enabled = bEnabled;
        Checked = bChecked;
        return bRet;
    }

    public static void Terminate(String sCommand, IntPtr pTool)
    {
        Call(sCommand, pTool, (tool, objTool) => { tool.Terminate(objTool); return true; });
    }

    /// <summary>
    /// False when no tool is registered under the command.
    /// </summary>
    static bool Call(String sCommand, IntPtr pTool, Func<ITurboCADTool, Tool, bool> call)
    {
        ITurboCADTool tool = ToolManager.GetTool(sCommand);
        if (tool == null)
            return false;
        using (GXMGDCreatorTool creator = new GXMGDCreatorTool())
        using (Tool objTool = creator.CreateFromDispatch(pTool, false))
        {
            return call(tool, objTool);
        }
    }
}
