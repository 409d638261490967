/*
 * Keeps one registry of ITurboCADTool objects, keyed by command string and shared by every caller.
 * Unlike the other managers, AddTool replaces an existing entry instead of throwing on a duplicate
 * key. GetTool returns null when the command is unknown or its stored tool is null. Dispose sets
 * the shared static dictionary to null.
 */
using System;
using System.Collections.Generic;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/
using ZENVANIX;
using System.Runtime.InteropServices;

class ToolManager : IDisposable
{
    static Dictionary<String, ToolItem> m_ToolList = null;

    public static ITurboCADTool GetTool(String sCommand)
    {

        ToolItem toolItem = null;
        toolItem = null;

        if (m_ToolList.TryGetValue(sCommand, out toolItem) && toolItem.m_tool != null)
        {
            return toolItem.m_tool;
        }
        else
        {
            return null;
        }
    }


    public static void AddTool(String sCommand, String sDll, String sClass, ITurboCADTool pTool)
    {

        ToolItem toolItem = null;
        
        // Re-adding a command first drops the old entry. Two collections around
        // WaitForPendingFinalizers let the dropped tool's finalizers run before
        // Application.DetachCore(true) is called and the new tool is stored.
        if(m_ToolList.ContainsKey(sCommand))
        {
            m_ToolList.Remove(sCommand);

            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            Application.DetachCore(true);
        }

        toolItem = new ToolItem();

        toolItem.m_sDll = sDll;
        toolItem.m_sClass = sClass;
        toolItem.m_tool = pTool;
        m_ToolList.Add(sCommand, toolItem);
    }


    static ToolManager() // static constructor
    {
        m_ToolList = new Dictionary<String, ToolItem>();
    }

    void DoneWithToolManager ()
    { 
        m_ToolList = null;
    }

    #region IDisposable Members

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool bDisposing)
    {
        if (bDisposing)
        {
            DoneWithToolManager();
        }
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable Members
}
