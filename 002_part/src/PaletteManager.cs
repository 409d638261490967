/*
 * Keeps one registry of palettes, keyed by string and shared by every caller. AddPalette fills it;
 * GetPalette and GetPalettePicture read from it. The static constructor creates the dictionary
 * before first use, and no shown code ever replaces it. Both lookups return null when the key is
 * missing or the stored palette interface is null. Dispose only calls an empty cleanup method, so
 * registered palettes survive disposal.
 */
using System;
using System.Collections.Generic;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/
using System.Drawing;
using System.Runtime.InteropServices;

class PaletteManager : IDisposable
{
    static Dictionary<String, PaletteItem> m_PaletteList = null;

    public static ITurboCADPalette GetPalette(String sPaletteName)
    {

        PaletteItem palleteItem = null;
        palleteItem = null;

        if (m_PaletteList.TryGetValue(sPaletteName, out palleteItem) && palleteItem.m_Palette != null)
        {
            return palleteItem.m_Palette;
        }
        else
        {
            return null;
        }        
    }
 
    public static Bitmap GetPalettePicture(String sPaletteName)
    {

        PaletteItem palleteItem = null;
        palleteItem = null;

        // The picture is returned only when the palette interface is also non-null, so a bitmap
        // stored with a null palette comes back as null.
        if (m_PaletteList.TryGetValue(sPaletteName, out palleteItem) && palleteItem.m_Palette != null)
        {
            return palleteItem.m_palettePicture;
        }
        else
        {
            return null;
        }
    }
    
    public static void AddPalette(String sPaletteGuid, String sDll, String sClass, ITurboCADPalette pPalette, Bitmap palettePicture)
    {
        PaletteItem palleteItem = null;
        palleteItem = new PaletteItem();

        palleteItem.m_sDll = sDll;
        palleteItem.m_sClass = sClass;
        palleteItem.m_Palette = pPalette;
        palleteItem.m_palettePicture = palettePicture;

        // Dictionary.Add throws ArgumentException for a key already present and
        // ArgumentNullException for a null key, so each key can be registered only once.
        m_PaletteList.Add(sPaletteGuid, palleteItem);
    }


    static PaletteManager() // static constructor
    {
        m_PaletteList = new Dictionary<String, PaletteItem>();
    }

    void DoneWithPaletteManager()
    {

    }
    
    #region IDisposable Members

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
    {
        if (bDisposing)
        {
            DoneWithPaletteManager();
        }
    }
    
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable Members
}
