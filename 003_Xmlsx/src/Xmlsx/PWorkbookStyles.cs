using System;
using DocumentFormat.OpenXml.Packaging;

namespace Xmlsx
{
    /// <summary>
    /// 代表 xl/styles.xml 部件
    /// </summary>
    public class PWorkbookStyles
    {
        private WorkbookStylesPart m_part = null;

        public PWorkbookStyles(WorkbookStylesPart part)
        {
            m_part = part;
        }

        public DocumentFormat.OpenXml.Spreadsheet.Stylesheet StylesSheet
        {
            get { return m_part.Stylesheet; }
        }

        /// <summary>
        /// The stylesheet's cellXfs element itself, for appending formats.
        /// </summary>
        public DocumentFormat.OpenXml.Spreadsheet.CellFormats CellFormatsImpl
        {
            // This is the live element, so formats appended here are saved with the part.
            get { return m_part.Stylesheet.CellFormats; }
        }

        public CellFormats CellFormats
        {
            // These assume the stylesheet has cellXfs, fonts and fills, which Create always
            // writes. Each access builds a new wrapper over the current elements.
            get { return new CellFormats(m_part.Stylesheet.CellFormats.Elements<DocumentFormat.OpenXml.Spreadsheet.CellFormat>()); }
        }

        public Fonts Fonts
        {
            get { return new Fonts(m_part.Stylesheet.Fonts.Elements<DocumentFormat.OpenXml.Spreadsheet.Font>()); }
        }

        public Fills Fills
        {
            get { return new Fills(m_part.Stylesheet.Fills.Elements<DocumentFormat.OpenXml.Spreadsheet.Fill>()); }
        }
    }
}
