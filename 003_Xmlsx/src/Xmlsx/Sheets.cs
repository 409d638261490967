/*
 * Wraps a spreadsheet Sheets element so callers can convert to and from the SDK type implicitly,
 * iterate its children and find a sheet by name, with the lookup walking the children through
 * GetEnumerator.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using System;
using System.Collections.Generic;

namespace Xmlsx
{
    public class Sheets : IDisposable
    {
        private DocumentFormat.OpenXml.Spreadsheet.Sheets m_implobj;
        public Sheets(DocumentFormat.OpenXml.Spreadsheet.Sheets implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            // Only drops the reference and leaves the wrapped element in its document.
            m_implobj = null;
        }

        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.Sheets(Sheets obj)
        {
            return obj.m_implobj;
        }

        /// <summary>
        /// Each conversion builds a new wrapper, so several wrappers can share one element.
        /// </summary>
        public static implicit operator Sheets(DocumentFormat.OpenXml.Spreadsheet.Sheets implobj)
        {
            return new Sheets(implobj);
        }

        /// <summary>
        /// The public GetEnumerator is what lets foreach iterate this wrapper directly.
        /// </summary>
        public IEnumerator<OpenXmlElement> GetEnumerator()
        {
            return m_implobj == null ? null : m_implobj.GetEnumerator();
        }

        public Sheet SheetAt(string strSheetName)
        {
            foreach (OpenXmlElement element in this)
            {
                Sheet sheet = (DocumentFormat.OpenXml.Spreadsheet.Sheet)element;

                // The first sheet whose name matches wins, and null is returned when none matches.
                if (sheet.Name == strSheetName)
                {
                    return sheet;
                }
            }

            return null;
        }
    }
}
