using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml.Packaging;

namespace Xmlsx
{
    /// <summary>
    /// 代表 xl/worksheets/sheet#.xml 部件
    /// </summary>
    public class PWorksheet
    {
        private WorksheetPart m_part = null;

        public PWorksheet(WorksheetPart part)
        {
            m_part = part;
        }

        public Worksheet Worksheet
        {
            get { return m_part.Worksheet; }
        }

        /// <summary>
        /// The column entries of every cols element, in document order.
        /// </summary>
        public IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Column> Columns
        {
            // Lazy: every enumeration walks the whole worksheet again and sees later changes.
            get { return m_part.Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Column>(); }
        }

        public IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Row> Rows
        {
            // The rows of every sheetData, in document order.
            get { return m_part.Worksheet.Descendants<DocumentFormat.OpenXml.Spreadsheet.Row>(); }
        }
    }
}
