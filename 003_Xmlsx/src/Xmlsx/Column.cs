/*
 * Wraps an OpenXml column definition, which applies width and related settings to the column
 * numbers from Min to Max. GetEnumerator lets foreach walk the element's children. The numeric
 * getters fall back to zero rather than null when nothing is wrapped.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;

namespace Xmlsx
{
    /// <summary>
    /// 代表工作表的一个Column
    /// </summary>
    public class Column: IDisposable
    {
        private DocumentFormat.OpenXml.Spreadsheet.Column m_implobj = null;

        public Column(DocumentFormat.OpenXml.Spreadsheet.Column implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.Column(Column obj)
        {
            return obj.m_implobj;
        }

        public static implicit operator Column(DocumentFormat.OpenXml.Spreadsheet.Column implobj)
        {
            return new Column(implobj);
        }

        public System.Collections.Generic.IEnumerator<DocumentFormat.OpenXml.OpenXmlElement> GetEnumerator()
        {
            // Returns null when nothing is wrapped, so a foreach over an empty wrapper throws a
            // NullReferenceException.
            return this.m_implobj == null ? null : ((OpenXmlElement)this.m_implobj).GetEnumerator();
        }

        public DocumentFormat.OpenXml.DoubleValue Width
        {
            // Zero only when no element is wrapped; a wrapped column without a width attribute
            // still gives null.
            get { return this.m_implobj == null ? (DocumentFormat.OpenXml.DoubleValue)0.0 : this.m_implobj.Width; }
        }

        public DocumentFormat.OpenXml.UInt32Value Max
        {
            get { return this.m_implobj == null ? (DocumentFormat.OpenXml.UInt32Value)0u : this.m_implobj.Max; }
        }

        public DocumentFormat.OpenXml.UInt32Value Min
        {
            get { return this.m_implobj == null ? (DocumentFormat.OpenXml.UInt32Value)0u : this.m_implobj.Min; }
        }

        public DocumentFormat.OpenXml.BooleanValue CustomWidth
        {
            get { return this.m_implobj == null ? null : this.m_implobj.CustomWidth; }
        }
    }
}
