/*
 * Wraps the workbook's shared string table, where cells of shared string type store an index
 * instead of text. StringAt resolves such an index, and GetEnumerator lets foreach walk the string
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;

namespace Xmlsx
{
    /// <summary>
    /// 代表 xl/sharedStrings.xml
    /// </summary>
    public class StringTable: IDisposable
    {
        private DocumentFormat.OpenXml.Spreadsheet.SharedStringTable m_implobj = null;

        public StringTable(DocumentFormat.OpenXml.Spreadsheet.SharedStringTable implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.SharedStringTable(StringTable obj)
        {
            return obj.m_implobj;
        }

        public static implicit operator StringTable(DocumentFormat.OpenXml.Spreadsheet.SharedStringTable implobj)
        {
            return new StringTable(implobj);
        }

        public string StringAt(int index)
        {
            // Takes the child at the zero-based position and returns all of its text joined,
            // including rich text runs; an index past the end makes ElementAt throw, and the
            // result is null when no table is wrapped.
            return this.m_implobj == null ? null : ((OpenXmlElement)this.m_implobj).ElementAt<OpenXmlElement>(index).InnerText;
        }

        public System.Collections.Generic.IEnumerator<DocumentFormat.OpenXml.OpenXmlElement> GetEnumerator()
        {
            return this.m_implobj == null ? null : ((OpenXmlElement)this.m_implobj).GetEnumerator();
        }
    }
}
