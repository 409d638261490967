using System;
using DocumentFormat.OpenXml;

namespace Xmlsx
{
    /// <summary>
    /// 代表 xl/workbook.xml
    /// </summary>
    public class Workbook: IDisposable
    {
        private DocumentFormat.OpenXml.Spreadsheet.Workbook m_implobj = null;

        public Workbook(DocumentFormat.OpenXml.Spreadsheet.Workbook implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.Workbook(Workbook obj)
        {
            return obj.m_implobj;
        }

        public static implicit operator Workbook(DocumentFormat.OpenXml.Spreadsheet.Workbook implobj)
        {
            return new Workbook(implobj);
        }

        /// <summary>
        /// 工作表集合
        /// </summary>
        public Sheets Sheets()
        {
            return this.m_implobj == null ? null : new Sheets(this.m_implobj.Sheets);
        }

        /// <summary>
        /// Writes the workbook element to its part; the worksheets and styles are written when the
        /// document is closed. A document opened read-only throws here.
        /// </summary>
        public bool Save()
        {
            if (this.m_implobj == null)
            {
                return false;
            }

            this.m_implobj.Save();
            return true;
        }
    }
}
