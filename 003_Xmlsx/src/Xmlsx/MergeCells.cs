/*
 * Wraps the OpenXml container of merge cell entries and exposes its child elements to foreach.
 */
using System;
using System.Collections.Generic;
using DocumentFormat.OpenXml;

namespace Xmlsx
{
    public class MergeCells: IDisposable
    {
        private DocumentFormat.OpenXml.Spreadsheet.MergeCells m_implobj = null;

        public MergeCells(DocumentFormat.OpenXml.Spreadsheet.MergeCells implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.MergeCells(MergeCells obj)
        {
            return obj.m_implobj;
        }

        public static implicit operator MergeCells(DocumentFormat.OpenXml.Spreadsheet.MergeCells implobj)
        {
            return new MergeCells(implobj);
        }

        public System.Collections.Generic.IEnumerator<DocumentFormat.OpenXml.OpenXmlElement> GetEnumerator()
        {
            // This method does not check for a null element, so the wrapper must hold one or the
            // call throws a NullReferenceException.
            return ((OpenXmlElement)this.m_implobj).GetEnumerator();
        }
    }
}
