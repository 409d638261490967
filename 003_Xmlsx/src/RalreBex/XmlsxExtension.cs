/*
 * Wrappers around Open XML spreadsheet styling elements, plus Win32 helpers for screen metrics and
 * system colours. Color.Rgb turns a spreadsheet colour into a hex value. It tries an explicit RGB
 * first, then the workbook theme, then the indexed palette. It gets workbook parts from CRalreBex
 * and system colours from User32. The collection wrappers hold an enumerable of style elements and
 * find entries by zero-based position, the same numbering that style indexes use. Each Dispose
 * only drops the wrapped reference, so afterwards lookups find nothing or enumeration throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Diagnostics;   //debugging

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using draw = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using x = DocumentFormat.OpenXml;
using xm = DocumentFormat.OpenXml.Math;
using A = DocumentFormat.OpenXml.Drawing;
using RalreBex;

namespace RalreBex
{
    /// <summary>
    /// Static helpers that query the screen device context through GDI; each method opens and
    /// releases its own handle, so calls are independent and need no setup.
    /// </summary>
    internal class GDI32
    {
        /// <summary>
        /// Index constants passed as nIndex to GetDeviceCaps; the enum is private, so only the four
        /// query methods below use it.
        /// </summary>
        private enum DeviceCap
        {
            /// <summary>
            /// Logical pixels inch in X
            /// </summary>
            LOGPIXELSX = 88,
            /// <summary>
            /// Logical pixels inch in Y
            /// </summary>
            LOGPIXELSY = 90,

            /// <summary>
            /// Vertical resolution of the desktop in pixels
            /// </summary>
            DESKTOPVERTRES = 117,
            /// <summary>
            /// Horizontal resolution of the desktop in pixels
            /// </summary>
            DESKTOPHORZRES = 118

            // Add more DeviceCap values here if you need it
        }

        /// <summary>
        /// Native GDI call returning the integer capability for the given index on the device
        /// context.
        /// </summary>
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Auto)]
        static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

        /// <summary>
        /// Returns the horizontal logical pixels per inch of the screen, widened from the native
        /// int to double, so a native 96 comes back as 96.0.
        /// </summary>
        public static double LPX()
        {
            long x = 0;
            // A Graphics built from a zero window handle draws on the whole screen, which gives a
            // desktop device context without owning any window.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                IntPtr desktop = g.GetHdc();
                x = GDI32.GetDeviceCaps(desktop, (int)GDI32.DeviceCap.LOGPIXELSX);
                // The handle from GetHdc must be released before the Graphics is disposed at the
                // end of the using block; skipping this would leave the Graphics object locked.
                g.ReleaseHdc(desktop);
            }
            // The long local only carries the int result; the return converts it implicitly to
            // double.
            return x;
        }

        /// <summary>
        /// Same sequence as LPX but asks for the vertical logical pixels per inch.
        /// </summary>
        public static double LPY()
        {
            long x = 0;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                IntPtr desktop = g.GetHdc();
                x = GDI32.GetDeviceCaps(desktop, (int)GDI32.DeviceCap.LOGPIXELSY);
                g.ReleaseHdc(desktop);
            }
            return x;
        }

        /// <summary>
        /// Same sequence as LPX but returns the desktop width in pixels rather than a per-inch
        /// figure.
        /// </summary>
        public static double XRes()
        {
            long x = 0;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                IntPtr desktop = g.GetHdc();
                x = GDI32.GetDeviceCaps(desktop, (int)GDI32.DeviceCap.DESKTOPHORZRES);
                g.ReleaseHdc(desktop);
            }
            return x;
        }

        /// <summary>
        /// Same sequence as XRes for the desktop height in pixels.
        /// </summary>
        public static double YRes()
        {
            long x = 0;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                IntPtr desktop = g.GetHdc();
                x = GDI32.GetDeviceCaps(desktop, (int)GDI32.DeviceCap.DESKTOPVERTRES);
                g.ReleaseHdc(desktop);
            }
            return x;
        }

    }

    /// <summary>
    /// Thin access to the Win32 system colour table, used by Color.Rgb when a theme entry names a
    /// system colour.
    /// </summary>
    internal class User32
    {
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Auto)]
        static extern uint GetSysColor(int nIndex);

        /// <summary>
        /// Passes the index straight to GetSysColor and returns its COLORREF result unchanged; the
        /// caller hands this raw value to XmlsxColorHelper.HexFromARGB.
        /// </summary>
        public static uint SysColor(int nInd)
        {
            return GetSysColor(nInd);
        }
    }

}



namespace Xmlsx
{
    /// <summary>
    /// Border line styles with explicit numbers 0 to 13. Inside namespace Xmlsx an unqualified
    /// BorderStyleValues means this enum, which is why BorderProps.Style names the Open XML enum by
    /// its full name.
    /// </summary>
    public enum BorderStyleValues
    {
        None = 0,
        Thin = 1,
        Medium = 2,
        Dashed = 3,
        Dotted = 4,
        Thick = 5,
        Double = 6,
        Hair = 7,
        MediumDashed = 8,
        DashDot = 9,
        MediumDashDot = 10,
        DashDotDot = 11,
        MediumDashDotDot = 12,
        SlantDashDot = 13
    }



    /// <summary>
    /// Read-only view over one border edge element. It converts to and from BorderPropertiesType
    /// implicitly, so it can be passed wherever the Open XML type is expected.
    /// </summary>
    public class BorderProps : IDisposable
    {
        private BorderPropertiesType m_implobj;

        #region item constructors
        public BorderProps(BorderPropertiesType implobj)
        {
            m_implobj = implobj;
        }
        #endregion
        public void Dispose()
        {
            m_implobj = null;
        }

        /// <summary>
        /// Hands back the wrapped element itself, not a copy. A null BorderProps throws here
        /// because obj is dereferenced.
        /// </summary>
        public static implicit operator BorderPropertiesType(BorderProps obj)
        {
            return obj.m_implobj;
        }
        /// <summary>
        /// Each conversion allocates a new wrapper around the same element, so two conversions of
        /// one element give distinct wrappers sharing one element.
        /// </summary>
        public static implicit operator BorderProps(BorderPropertiesType implobj)
        {
            return new BorderProps(implobj);
        }
        public ColorType Color
        {
            get
            {
                // Returns null both after Dispose and when the wrapper was built from null, so
                // callers must check the result.
                return m_implobj == null ? null : m_implobj.Color;
            }
        }
        /// <summary>
        /// Full name required: the Xmlsx enum of the same name would otherwise be picked.
        /// </summary>
        public EnumValue<DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues> Style
        {
            get
            {
                return m_implobj == null ? null : m_implobj.Style;
            }
        }
    }
    /// <summary>
    /// Holds a sequence of border elements. The class does not implement IEnumerable, but its
    /// public GetEnumerator is enough for foreach to iterate it.
    /// </summary>
    public class Borders : IDisposable
    {
        private IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Border> m_implobj;
        public Borders(IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Border> implobj)
        {
            m_implobj = implobj;
        }
        public void Dispose()
        {
            m_implobj = null;
        }

        /// <summary>
        /// IEnumerator is covariant, so the enumerator of Border is returned as an enumerator of
        /// OpenXmlElement without conversion. After Dispose this throws NullReferenceException.
        /// </summary>
        public IEnumerator<OpenXmlElement> GetEnumerator()
        {
            return (m_implobj.GetEnumerator());
        }

    }


    /// <summary>
    /// Holds a sequence of font elements and resolves a zero-based font id to the element at that
    /// position.
    /// </summary>
    public class Fonts : IDisposable
    {
        private IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Font> m_implobj;
        public Fonts(IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Font> implobj)
        {
            m_implobj = implobj;

        }
        public void Dispose()
        {
            m_implobj = null;
        }
        public IEnumerator<OpenXmlElement> GetEnumerator()
        {
            return m_implobj.GetEnumerator();

        }

        /// <summary>
        /// Walks the sequence counting positions and stops at the id-th element; each call
        /// re-enumerates from the start. With three fonts, id 2 gives the third and id 3 gives
        /// null.
        /// </summary>
        public DocumentFormat.OpenXml.Spreadsheet.Font GetFont(uint id)
        {
            // After Dispose, or when built from null, every id resolves to null rather than
            // throwing.
            if (m_implobj == null)
                return null;

            DocumentFormat.OpenXml.Spreadsheet.Font result = null;
            // The counter and id are both uint, so no negative id can reach the loop.
            uint i = 0;
            foreach (DocumentFormat.OpenXml.Spreadsheet.Font f in m_implobj)
            {
                if (i == id)
                {
                    result = f;
                    break;
                }
                i++;
            }
            // Still null when the loop ran out before reaching id.
            return result;
        }
    }


    /// <summary>
    /// Holds the cell format sequence and maps a cell's StyleIndex to its format by position.
    /// </summary>
    public class CellFormats : IDisposable
    {

        private IEnumerable<DocumentFormat.OpenXml.Spreadsheet.CellFormat> m_implobj;
        public CellFormats(IEnumerable<DocumentFormat.OpenXml.Spreadsheet.CellFormat> implobj)
        {
            m_implobj = implobj;

        }
        public void Dispose()
        {
            m_implobj = null;
        }
        public IEnumerator<OpenXmlElement> GetEnumerator()
        {
            return m_implobj.GetEnumerator();

        }

        /// <summary>
        /// Never returns null. When the cell's format can't be found, a new empty CellFormat is
        /// returned; it has no parent, so changes to it do not reach the stylesheet.
        /// </summary>
        public CellFormat CellFormat(Cell cell)
        {

            DocumentFormat.OpenXml.Spreadsheet.CellFormat  cellformat = null;
            try
            {
                // StyleIndex is used as a zero-based position. A null cell, an index past the end
                // or a disposed wrapper all throw inside the try, and the empty catch swallows the
                // exception.
                cellformat = m_implobj.ElementAt<DocumentFormat.OpenXml.Spreadsheet.CellFormat>((int)cell.StyleIndex);
            }
            catch { }
            // Covers every failure of the lookup above, so, for example, a StyleIndex of 5 with
            // only three formats yields a fresh empty format.
            if (cellformat == null)
            {
                cellformat = new DocumentFormat.OpenXml.Spreadsheet.CellFormat();
            }
            return cellformat;
        }

    }


    /// <summary>
    /// Holds the fill sequence and resolves a zero-based fill id the same way Fonts resolves font
    /// ids.
    /// </summary>
    public class Fills : IDisposable
    {
        private IEnumerable<Fill> m_implobj;
        public Fills(IEnumerable<Fill> implobj)
        {
            m_implobj = implobj;

        }
        public void Dispose()
        {
            m_implobj = null;
        }
        public IEnumerator<OpenXmlElement> GetEnumerator()
        {
            return m_implobj.GetEnumerator();

        }

        /// <summary>
        /// Linear walk to the id-th fill; null when id is at or past the count, after Dispose, or
        /// when built from null.
        /// </summary>
        public Fill GetFill(uint id)
        {
            if (m_implobj == null)
                return null;
            
            Fill result = null;
            uint i = 0;
            foreach (Fill f in m_implobj)
            {
                if (i == id)
                {
                    result = f;
                    break;
                }
                i++;
            }
            return result;
        }
    }


    /// <summary>
    /// Wraps one spreadsheet colour and resolves it to a hex value through Rgb, reading workbook
    /// theme and style parts as needed.
    /// </summary>
    public class Color : IDisposable
    {
        private ColorType m_implobj;

        #region item constructors
        /// <summary>
        /// Takes the spreadsheet Color element; the implicit conversion below uses this
        /// constructor.
        /// </summary>
        public Color(DocumentFormat.OpenXml.Spreadsheet.Color _implobj)
        {
            m_implobj = _implobj;
        }

        /// <summary>
        /// Accepts any ColorType, so border and other colour elements can be wrapped as well.
        /// </summary>
        public Color(ColorType _implobj)
        {
            m_implobj = _implobj;
        }

        #endregion
        public void Dispose()
        {
            m_implobj = null;
        }

        /// <summary>
        /// Returns the wrapped element itself; a null Color throws here.
        /// </summary>
        public static implicit operator ColorType(Color obj)
        {
            return obj.m_implobj;
        }
        /// <summary>
        /// Only the spreadsheet Color element converts implicitly; other ColorType values need the
        /// explicit constructor.
        /// </summary>
        public static implicit operator Color(DocumentFormat.OpenXml.Spreadsheet.Color implobj)
        {
            return new Color(implobj);
        }

        /// <summary>
        /// Resolution order is explicit Rgb, then Theme, then Indexed. A colour with both Rgb and
        /// Theme set resolves from Rgb, and Indexed is read only when Rgb is null and the theme
        /// step returned nothing. Whatever stays unresolved, including a null wrapped element, ends
        /// in an empty HexBinaryValue.
        /// </summary>
        public HexBinaryValue Rgb
        {
            get
            {
                // An Rgb attribute wins over every other attribute on the element.
                if (m_implobj != null && m_implobj.Rgb != null)
                {
                    if (m_implobj.Tint == null)
                    {
                        // Without a tint, a new value is built from the stored string as it
                        // stands.
                        return (HexBinaryValue)m_implobj.Rgb.Value;
                    }
                    else
                    {
                        // A tint present alongside the colour is passed on with it to
                        // XmlsxColorHelper.CalculateARGB.
                        return XmlsxColorHelper.CalculateARGB(m_implobj.Rgb, m_implobj.Tint);
                    }
                }
                else
                {
                    // Reached when Rgb is absent.
                    if (m_implobj != null && m_implobj.Theme != null)
                    {
                        // The theme comes from the workbook returned by CRalreBex.PWorkbook(),
                        // not from the document that owns this colour. A workbook without a theme
                        // part throws here.
                        DocumentFormat.OpenXml.Packaging.ThemePart theme = CRalreBex.PWorkbook().ThemePart;
                        // Worked numbers: Theme 0 becomes position 1, Theme 3 becomes 2, and Theme
                        // 5 stays 5 after the swap below.
                        int index = (int)m_implobj.Theme.Value;
                        // The scheme lists dk1, lt1, dk2, lt2, but theme numbers 0 to 3 name lt1,
                        // dk1, lt2, dk2, so those pairs are swapped; higher numbers are positions
                        // as they stand. A number past the last child throws, and so does a child
                        // that is not a Color2Type, because the cast is unchecked.
                        if (index < 4) index ^= 1;
                        draw.Color2Type item = (draw.Color2Type)theme.Theme.ThemeElements.ColorScheme.ChildElements[index];

                        // A scheme entry given as hex is returned directly or tinted. An entry
                        // with neither hex nor a system colour that has LastColor returns nothing
                        // here and drops to the Indexed step.
                        if (item.RgbColorModelHex != null && item.RgbColorModelHex.Val != null)
                        {
                            return m_implobj.Tint == null ? item.RgbColorModelHex.Val : XmlsxColorHelper.CalculateARGB(item.RgbColorModelHex.Val, m_implobj.Tint);
                        
                        }
                        else if (item.SystemColor != null && item.SystemColor.LastColor != null)
                        {
                            // This branch runs only when LastColor is present, but the colour
                            // returned is the current system colour for Val, not the stored
                            // LastColor.
                            var systemColorValue = item.SystemColor.Val;
                            // The numeric value of the Open XML enum member is used as the index
                            // passed to GetSysColor.
                            var sysColorIndex = (int)systemColorValue.Value;
                            // The result depends on the machine running the code, so the same
                            // workbook can resolve differently on different desktops.
                            var systemcolor = User32.SysColor(sysColorIndex);
                            var systemhex = XmlsxColorHelper.HexFromARGB(systemcolor);
                            return m_implobj.Tint == null ? systemhex : XmlsxColorHelper.CalculateARGB(systemhex, m_implobj.Tint);
                        }
                    }

                    // Also reached when a Theme attribute was present but its scheme entry did not
                    // resolve.
                    if(m_implobj!=null && m_implobj.Indexed!=null) { 
                        // The palette is read from the workbook styles returned by
                        // CRalreBex.PWorkbookStyles(), each time the property is read.
                        DocumentFormat.OpenXml.Spreadsheet.Stylesheet stylessheet = CRalreBex.PWorkbookStyles().StylesSheet;

                        DocumentFormat.OpenXml.Spreadsheet.IndexedColors indexedcolors=null;
                        // Colors and its IndexedColors child are both optional in a stylesheet;
                        // when either is missing, the built-in table below is used instead.
                        if(stylessheet.Colors!=null)
                        {
                            var styledoc = stylessheet.Colors;
                            if (styledoc.IndexedColors != null)
                                indexedcolors = styledoc.IndexedColors;
                        }
                         // A workbook palette, when present, replaces the built-in table entirely,
                         // even for ids it does not list.
                         if(indexedcolors!=null)
                        {
                            OpenXmlElementList list = indexedcolors.ChildElements;
                            int id = (int)m_implobj.Indexed.Value;
                            // Only ids below the palette's child count are looked up; for example,
                            // with 56 entries, id 60 gets the empty value rather than a table
                            // entry.
                            if(id < list.Count)
                            {
                                // A child that is not an RgbColor, or one without an Rgb
                                // attribute, gives a HexBinaryValue wrapping null instead of an
                                // exception.
                                RgbColor rgbcolor = list.GetItem(id) as RgbColor;
                                string resolvedcolor = rgbcolor != null && rgbcolor.Rgb != null ? rgbcolor.Rgb.Value : null;
                                return new HexBinaryValue(resolvedcolor);
                            }
                            else
                            {
                                // Out-of-range ids end with an empty value here and never reach
                                // the built-in table.
                                return new DocumentFormat.OpenXml.HexBinaryValue();
                            }
                        }
                        else
                        {
                             // Stays null for ids the switch does not list, which then fall
                             // through to the empty value at the end.
                             HexBinaryValue result = null;
                               // Fixed table for ids 0 to 63, used only when the stylesheet has no
                               // indexed palette.
                               switch (m_implobj.Indexed.Value)
                               {
                                   case 0:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00000000"); 
                                       break;
                                   case 1:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FFFFFF");
                                       break;
                                   case 2:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FF0000");
                                       break;
                                   case 3:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("0000FF00");
                                       break;
                                   case 4:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("000000FF");
                                       break;
                                           case 5:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FFFF00"); 
                                       break;
                                           case 6:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FF00FF"); 
                                       break;
                                           case 7:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("0000FFFF"); 
                                       break;
                                           case 8:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00000000"); 
                                       break;
                                           case 9:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FFFFFF"); 
                                       break;
                                           case 10:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FF0000"); 
                                       break;
                                           case 11:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("0000FF00"); 
                                       break;
                                           case 12:
                                       result =new DocumentFormat.OpenXml.HexBinaryValue("000000FF");
                                       break;
                                           case 13:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FFFF00");
                                       break;
                                           case 14:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FF00FF");
                                       break;
                                           case 15:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("0000FFFF");
                                       break;
                                           case 16:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00800000");
                                       break;
                                           case 17:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00008000");
                                       break;
                                           case 18:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00000080");
                                       break;
                                           case 19:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00808000");
                                       break;
                                           case 20:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00800080");
                                       break;
                                           case 21:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00008080");
                                       break;
                                           case 22:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00C0C0C0");
                                       break;
                                           case 23:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00808080");
                                       break;
                                           case 24:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("009999FF");
                                       break;
                                           case 25:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00993366");
                                       break;
                                           case 26:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FFFFCC");
                                       break;
                                           case 27:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00CCFFFF");
                                       break;
                                           case 28:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00660066");
                                       break;
                                           case 29:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FF8080");
                                       break;
                                           case 30:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("000066CC");
                                       break;
                                           case 31:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00CCCCFF");
                                       break;
                                           case 32:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00000080");
                                       break;
                                           case 33:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FF00FF");
                                       break;
                                           case 34:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FFFF00");
                                       break;
                                           case 35:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("0000FFFF");
                                       break;
                                           case 36:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00800080");
                                       break;
                                           case 37:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00800000");
                                       break;
                                           case 38:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00008080");
                                       break;
                                           case 39:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("000000FF");
                                       break;
                                           case 40:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("0000CCFF");
                                       break;
                                           case 41:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00CCFFFF");
                                       break;
                                           case 42:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00CCFFCC");
                                       break;
                                           case 43:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FFFF99");
                                       break;
                                           case 44:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("0099CCFF");
                                       break;
                                           case 45:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FF99CC");
                                       break;
                                           case 46:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00CC99FF");
                                       break;
                                           case 47:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FFCC99");
                                       break;
                                           case 48:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("003366FF");
                                       break;
                                           case 49:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("0033CCCC");
                                       break;
                                           case 50:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("0099CC00");
                                       break;
                                           case 51:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FFCC00");
                                       break;
                                           case 52:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FF9900");
                                       break;
                                           case 53:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00FF6600");
                                       break;
                                           case 54:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00666699");
                                       break;
                                           case 55:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00969696");
                                       break;
                                           case 56:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00003366");
                                       break;
                                           case 57:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00339966");
                                       break;
                                           case 58:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00003300");
                                       break;
                                           case 59:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00333300");
                                       break;
                                           case 60:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00993300");
                                       break;
                                           case 61:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00993366");
                                       break;
                                           case 62:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00333399");
                                       break;
                                           case 63:
                                       result = new DocumentFormat.OpenXml.HexBinaryValue("00333333");
                                       break;
                                           // Ids 64 and 65 leave result null, as does any id above
                                           // 65, so none of them resolve here.
                                           case 64: //SYSTEM FG
                                       break;
                                           case 65: //SYSTEM BG
                                       break;

                                           }
                               // A tint, when present, is applied to table entries the same way as
                               // to explicit and theme colours.
                               if(result != null)
                               {
                                   return m_implobj.Tint == null ? result : XmlsxColorHelper.CalculateARGB(result, m_implobj.Tint);
                               }


                        }

                    }
                }
                // Common fallback: an empty value rather than null, so callers reading Rgb never
                // receive null from this path.
                return new DocumentFormat.OpenXml.HexBinaryValue();
            }
        }
    }

}
