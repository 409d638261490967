/*
 * Holds a palette interface, its bitmap, and two strings named for a DLL and class.
 */
using System;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/
using System.Drawing;

class PaletteItem
{
    public String m_sDll;
    public String m_sClass;
    public ITurboCADPalette m_Palette;
    public Bitmap m_palettePicture;
} 
