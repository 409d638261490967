/*
 * Wraps an OpenXml CellFormat, one entry of a stylesheet's cell format list, and exposes its
 * attributes read-only. The Apply flags tell whether the format's alignment, border, fill, font,
 * number format and protection take effect. The Id properties are indexes into the matching
 * stylesheet lists, and a cell's StyleIndex points at such an entry. The extra conversion to
 * OpenXmlElement lets a wrapper be passed straight to APIs that take a general element.
 */
using System;
using DocumentFormat.OpenXml;

namespace Xmlsx
{
    /// <summary>
    /// 参考 MSDN: http://msdn.microsoft.com/zh-cn/library/documentformat.openxml.spreadsheet.cellformat.aspx
    /// </summary>
    public class CellFormat: IDisposable
    {
        private DocumentFormat.OpenXml.Spreadsheet.CellFormat m_implobj = null;

        public CellFormat(DocumentFormat.OpenXml.Spreadsheet.CellFormat implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.CellFormat(CellFormat obj)
        {
            return obj.m_implobj;
        }

        /// <summary>
        /// Precondition: obj is not null; the wrapped element, possibly null, is returned as its
        /// base type.
        /// </summary>
        public static implicit operator DocumentFormat.OpenXml.OpenXmlElement(CellFormat obj)
        {
            return obj.m_implobj;
        }

        public static implicit operator CellFormat(DocumentFormat.OpenXml.Spreadsheet.CellFormat implobj)
        {
            return new CellFormat(implobj);
        }

        public Alignment Alignment
        {
            // Reads the wrapped element without a null check, so the wrapper must hold one; a
            // missing alignment child comes back as an Alignment wrapper holding null, whose
            // getters return null.
            get { return this.m_implobj.Alignment; }
        }

        public DocumentFormat.OpenXml.BooleanValue ApplyAlignment
        {
            // This getter also requires a wrapped element, unlike the getters below.
            get { return this.m_implobj.ApplyAlignment; }
        }

        public DocumentFormat.OpenXml.BooleanValue ApplyBorder
        {
            get { return this.m_implobj==null ? null : this.m_implobj.ApplyBorder; }
        }

        public DocumentFormat.OpenXml.BooleanValue ApplyFill
        {
            get { return this.m_implobj==null ? null : this.m_implobj.ApplyFill; }
        }

        public DocumentFormat.OpenXml.BooleanValue ApplyFont
        {
            get { return this.m_implobj==null ? null : this.m_implobj.ApplyFont; }
        }

        public DocumentFormat.OpenXml.BooleanValue ApplyNumberFormat
        {
            get { return this.m_implobj==null ? null : this.m_implobj.ApplyNumberFormat; }
        }

        public DocumentFormat.OpenXml.BooleanValue ApplyProtection
        {
            get { return this.m_implobj == null ? null : this.m_implobj.ApplyProtection; }
        }

        public DocumentFormat.OpenXml.UInt32Value BorderId
        {
            get { return this.m_implobj == null ? null : this.m_implobj.BorderId; }
        }

        public DocumentFormat.OpenXml.UInt32Value FillId
        {
            get { return this.m_implobj == null ? null : this.m_implobj.FillId; }
        }

        public DocumentFormat.OpenXml.UInt32Value FontId
        {
            get { return this.m_implobj == null ? null : this.m_implobj.FontId; }
        }

        public DocumentFormat.OpenXml.UInt32Value FormatId
        {
            // Null both when nothing is wrapped and when the attribute is absent.
            get { return this.m_implobj == null ? null : this.m_implobj.FormatId; }
        }

        public DocumentFormat.OpenXml.UInt32Value NumberFormatId
        {
            get { return this.m_implobj == null ? null : this.m_implobj.NumberFormatId; }
        }

        public DocumentFormat.OpenXml.BooleanValue QuotePrefix
        {
            get { return this.m_implobj == null ? null : this.m_implobj.QuotePrefix; }
        }
    }
}
