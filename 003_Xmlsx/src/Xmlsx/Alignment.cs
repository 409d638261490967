/*
 * Wraps an OpenXml spreadsheet Alignment element and exposes its formatting attributes read-only.
 * Every property forwards to the wrapped element and yields null when no element is wrapped, so
 * callers read an absent alignment the same way as an absent attribute. The implicit conversions
 * let the wrapper and the OpenXml element stand in for each other. Dispose only drops the
 * reference and leaves the element in its document.
 */
using System;
using DocumentFormat.OpenXml;

namespace Xmlsx
{
    public class Alignment: IDisposable
    {
        /// <summary>
        /// The wrapped element; it may be null, and every getter below checks for that before
        /// reading.
        /// </summary>
        private DocumentFormat.OpenXml.Spreadsheet.Alignment m_implobj = null;

        public Alignment(DocumentFormat.OpenXml.Spreadsheet.Alignment implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        /// <summary>
        /// Precondition: obj must not be null, since its field is read directly; a wrapper holding
        /// null converts to null.
        /// </summary>
        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.Alignment(Alignment obj)
        {
            return obj.m_implobj;
        }

        /// <summary>
        /// Creates a new wrapper on each conversion, even for a null element, and that wrapper's
        /// getters then return null.
        /// </summary>
        public static implicit operator Alignment(DocumentFormat.OpenXml.Spreadsheet.Alignment implobj)
        {
            return new Alignment(implobj);
        }

        public DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.HorizontalAlignmentValues> Horizontal
        {
            get { return this.m_implobj == null ? null : this.m_implobj.Horizontal; }
        }

        public DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.VerticalAlignmentValues> Vertical
        {
            get { return this.m_implobj == null ? null : this.m_implobj.Vertical; }
        }

        public DocumentFormat.OpenXml.UInt32Value Indent
        {
            get { return this.m_implobj == null ? null : this.m_implobj.Indent; }
        }

        public DocumentFormat.OpenXml.BooleanValue JustifyLastLine
        {
            get { return this.m_implobj == null ? null : this.m_implobj.JustifyLastLine; }
        }

        public DocumentFormat.OpenXml.StringValue MergeCell
        {
            get { return this.m_implobj == null ? null : this.m_implobj.MergeCell; }
        }

        public DocumentFormat.OpenXml.UInt32Value ReadingOrder
        {
            get { return this.m_implobj == null ? null : this.m_implobj.ReadingOrder; }
        }

        public DocumentFormat.OpenXml.Int32Value RelativeIndent
        {
            get { return this.m_implobj == null ? null : this.m_implobj.RelativeIndent; }
        }

        public DocumentFormat.OpenXml.BooleanValue ShrinkToFit
        {
            get { return this.m_implobj == null ? null : this.m_implobj.ShrinkToFit; }
        }

        public DocumentFormat.OpenXml.UInt32Value TextRotation
        {
            get { return this.m_implobj == null ? null : this.m_implobj.TextRotation; }
        }

        public DocumentFormat.OpenXml.BooleanValue WrapText
        {
            get { return this.m_implobj == null ? null : this.m_implobj.WrapText; }
        }
    }
}
