using System;
using DocumentFormat.OpenXml.Packaging;

namespace Xmlsx
{
    /// <summary>
    /// 代表 xlsx 包中的工作簿部件及其子部件
    /// </summary>
    public class PWorkbook
    {
        private WorkbookPart m_part = null;

        public PWorkbook(WorkbookPart part)
        {
            m_part = part;
        }

        public Workbook Workbook
        {
            get { return m_part.Workbook; }
        }

        public ThemePart ThemePart
        {
            get { return m_part.ThemePart; }
        }

        /// <summary>
        /// The worksheet part that the sheet entry's relationship id names.
        /// </summary>
        public PWorksheet GetPWorksheet(string strId)
        {
            return new PWorksheet((WorksheetPart)m_part.GetPartById(strId));
        }

        /// <summary>
        /// null when the workbook has no shared string table.
        /// </summary>
        public PStringTable StringTable()
        {
            return m_part.SharedStringTablePart == null ? null : new PStringTable(m_part.SharedStringTablePart);
        }

        public PWorkbookStyles Styles()
        {
            return m_part.WorkbookStylesPart == null ? null : new PWorkbookStyles(m_part.WorkbookStylesPart);
        }
    }
}
