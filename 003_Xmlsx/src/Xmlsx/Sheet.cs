/*
 * Wraps a workbook's sheet entry and returns its relationship Id and its display Name as plain
 * strings, or null when nothing is wrapped. The Id links the entry to the worksheet part that
 * holds the sheet's cells.
 */
using System;
using DocumentFormat.OpenXml;

namespace Xmlsx
{
    public class Sheet: IDisposable
    {
        private DocumentFormat.OpenXml.Spreadsheet.Sheet m_implobj = null;

        public Sheet(DocumentFormat.OpenXml.Spreadsheet.Sheet implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.Sheet(Sheet obj)
        {
            return obj.m_implobj;
        }

        public static implicit operator Sheet(DocumentFormat.OpenXml.Spreadsheet.Sheet implobj)
        {
            return new Sheet(implobj);
        }

        /// <summary>
        /// 资源标识
        /// </summary>
        public string Id
        {
            get { return this.m_implobj == null ? null : (string)this.m_implobj.Id; }
        }

        /// <summary>
        /// 工作表名称
        /// </summary>
        public string Name
        {
            get { return this.m_implobj == null ? null : (string)this.m_implobj.Name; }
        }
    }
}
