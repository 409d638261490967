/*
 * Keeps one registry of ITurboCADRegen objects, keyed by string and shared by every caller. The
 * static constructor creates the dictionary before first use. AddRegen stores an entry, and
 * GetRegen returns its interface. GetRegen returns null when the key is absent or the stored
 * interface is null. Dispose runs an empty cleanup method, so entries remain after disposal.
 */
using System;
using System.Collections.Generic;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/
using System.Runtime.InteropServices;

class RegenManager : IDisposable
{
    static Dictionary<String, RegenItem> m_RegenList = null;

    public static ITurboCADRegen GetRegen(String sCommand)
    {
        RegenItem regenItem = null;
        regenItem = null;

        if (m_RegenList.TryGetValue(sCommand, out regenItem) && regenItem.m_Regen != null)
        {
            return regenItem.m_Regen;
        }
        else
        {
            return null;
        }        
    }

    public static void AddRegen(String sRegen, String sDll, String sClass, ITurboCADRegen pRegen)
    {
        RegenItem regenItem = null;
        regenItem = new RegenItem();

        regenItem.m_sDll = sDll;
        regenItem.m_sClass = sClass;
        regenItem.m_Regen = pRegen;

        // Add throws on a key already present, so each regen name can be added once.
        m_RegenList.Add(sRegen, regenItem);
    }


    static RegenManager() // static constructor
    {
        m_RegenList = new Dictionary<String, RegenItem>();
    }

    void DoneWithRegenManager()
    {

    }

    #region IDisposable Members

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
    {
        if (bDisposing)
        {
            DoneWithRegenManager();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable Members
}
