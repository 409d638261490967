/*
 * Wraps an OpenXml spreadsheet Border element and exposes its parts read-only. The edge properties
 * (bottom, top, left, right, start, end, diagonal, horizontal, vertical) return BorderProps,
 * obtained by converting the matching OpenXml child element. The flag attributes come back as
 * OpenXml boolean values. Each getter checks for a missing wrapped element first, and Dispose only
 * clears the reference.
 */
using System;
using DocumentFormat.OpenXml;

namespace Xmlsx
{
    public class Border: IDisposable
    {
        /// <summary>
        /// The wrapped border; null after Dispose or when the wrapper was built from null.
        /// </summary>
        private DocumentFormat.OpenXml.Spreadsheet.Border m_implobj = null;

        public Border(DocumentFormat.OpenXml.Spreadsheet.Border implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        /// <summary>
        /// obj must not be null because its field is read directly.
        /// </summary>
        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.Border(Border obj)
        {
            return obj.m_implobj;
        }

        /// <summary>
        /// Always allocates a fresh wrapper, even for a null element.
        /// </summary>
        public static implicit operator Border(DocumentFormat.OpenXml.Spreadsheet.Border implobj)
        {
            return new Border(implobj);
        }

        public BorderProps BottomBorder
        {
            get {
                // When no border is wrapped, a null of the OpenXml edge type goes through the same
                // conversion to BorderProps, so that conversion decides what callers get in this
                // case; the other edge getters follow this pattern.
                BorderProps BottomBorder = m_implobj != null ? m_implobj.BottomBorder : null;

                return (BorderProps)BottomBorder;
            }
        }

        public BorderProps DiagonalBorder
        {
            get
            {
                BorderProps DiagonalBorder = m_implobj != null ? m_implobj.DiagonalBorder : null;

                return (BorderProps)DiagonalBorder;
            }
        }

        /// <summary>
        /// Attributes such as this one can be null even on a wrapped border when the XML omits
        /// them.
        /// </summary>
        public DocumentFormat.OpenXml.BooleanValue DiagonalDown
        {
            get { return this.m_implobj == null ? null : this.m_implobj.DiagonalDown; }
        }

        public DocumentFormat.OpenXml.BooleanValue DiagonalUp
        {
            get { return this.m_implobj == null ? null : this.m_implobj.DiagonalUp; }
        }

        public BorderProps EndBorder
        {
            get {
                BorderProps EndBorder = m_implobj != null ? m_implobj.EndBorder : null;

                return (BorderProps)EndBorder;
            }
        }

        public BorderProps HorizontalBorder
        {
            get
            {
                BorderProps HorizontalBorder = m_implobj != null ? m_implobj.HorizontalBorder : null;

                return (BorderProps)HorizontalBorder;
            }
        }

        public BorderProps LeftBorder
        {
            get
            {
                BorderProps LeftBorder = m_implobj != null ? m_implobj.LeftBorder : null;

                return (BorderProps)LeftBorder;
            }
        }

        public DocumentFormat.OpenXml.BooleanValue Outline
        {
            // Null both when no border is wrapped and when the attribute is absent, so a null
            // result does not tell the two cases apart.
            get { return this.m_implobj == null ? null : this.m_implobj.Outline; }
        }

        public BorderProps RightBorder
        {
            get
            {
                BorderProps RightBorder = m_implobj != null ? m_implobj.RightBorder : null;

                return (BorderProps)RightBorder;
            }
        }

        public BorderProps StartBorder
        {
            get
            {
                BorderProps StartBorder = m_implobj != null ? m_implobj.StartBorder : null;

                return (BorderProps)StartBorder;
            }
        }

        public BorderProps TopBorder
        {
            get
            {
                BorderProps TopBorder = m_implobj != null ? m_implobj.TopBorder : null;

                return (BorderProps)TopBorder;
            }
        }

        public BorderProps VerticalBorder
        {
            get
            {
                BorderProps VerticalBorder = m_implobj != null ? m_implobj.VerticalBorder : null;

                return (BorderProps)VerticalBorder;
            }
        }
    }
}
