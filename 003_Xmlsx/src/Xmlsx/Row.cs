/*
 * Wraps an OpenXml spreadsheet row and exposes its children to foreach, along with its height and
 * 1-based index.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;

namespace Xmlsx
{
    /// <summary>
    /// 代表一个工作表Row
    /// </summary>
    public class Row: IDisposable
    {
        private DocumentFormat.OpenXml.Spreadsheet.Row m_implobj = null;

        public Row(DocumentFormat.OpenXml.Spreadsheet.Row implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.Row(Row obj)
        {
            return obj.m_implobj;
        }

        public static implicit operator Row(DocumentFormat.OpenXml.Spreadsheet.Row implobj)
        {
            return new Row(implobj);
        }

        public System.Collections.Generic.IEnumerator<DocumentFormat.OpenXml.OpenXmlElement> GetEnumerator()
        {
            return this.m_implobj == null ? null : ((OpenXmlElement)this.m_implobj).GetEnumerator();
        }

        public DocumentFormat.OpenXml.DoubleValue Height
        {
            get
            {
                // Three results: -1 when the row exists but has no height attribute, 0 when no row
                // is wrapped, and the stored height otherwise; -1 lets callers tell a row without
                // its own height from one that has it.
                if (this.m_implobj != null && this.m_implobj.Height == null)
                {
                    return -1;
                }

                return this.m_implobj == null ? (DocumentFormat.OpenXml.DoubleValue)0.0 : this.m_implobj.Height;
            }
        }

        public DocumentFormat.OpenXml.UInt32Value RowIndex
        {
            // 0 when no row is wrapped, which lies outside the 1-based range of real row numbers.
            get { return this.m_implobj == null ? (DocumentFormat.OpenXml.UInt32Value)0u : this.m_implobj.RowIndex; }
        }

    }
}
