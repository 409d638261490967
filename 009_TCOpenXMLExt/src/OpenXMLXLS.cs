/*
 * Gives out integer handles for spreadsheet documents and passes each call by handle to the
 * matching OpenXMLXLSDoc. A call that carries an unknown handle does nothing. A document has to be
 * created before it is written to, and saved before it is closed. CloseDocument disposes the
 * document and drops its handle, so later calls that use that handle are ignored.
 */
using System;
using System.Collections.Generic;

namespace TCOpenXMLExt
{
    public class OpenXMLXLS : TCDotNetInterfaces.IOpenXMLXLS
    {

        private Dictionary<Int32, OpenXMLXLSDoc> dicDocs = new Dictionary<Int32, OpenXMLXLSDoc>();

        /// <summary>
        /// Returns null for a handle that was never issued or that has already been closed, and
        /// each public method treats that as a silent no-op.
        /// </summary>
        private OpenXMLXLSDoc GetDocByID(Int32 idDoc) 
        {
            OpenXMLXLSDoc doc = null;
            if (dicDocs.TryGetValue(idDoc, out doc))
            {
                return doc;
            }
            return null;
        }

        public Int32 CreateDocument(string filePath)
        {
            OpenXMLXLSDoc doc = OpenXMLXLSDoc.CreateDoc(filePath);
            // Handles come from a static counter in OpenXMLXLSDoc that rises with each document,
            // so a clash means the map is out of step with that counter.
            if (dicDocs.ContainsKey(doc.ID)) 
            {
                throw new Exception("Invalid document ID.");
            }
            dicDocs.Add(doc.ID, doc);
            return doc.ID;
        }
        public void SetEntryRC(Int32 idDoc, Int32 nRow, Int32 nCol, object val)
        {
            OpenXMLXLSDoc doc = GetDocByID(idDoc);
            if (doc != null) 
            {
                doc.SetEntryRC(nRow, nCol, val);
            }
        }
        
        public void SetColWidth(Int32 idDoc, Int32 nCol, Int32 nNewValue)
        {
            OpenXMLXLSDoc doc = GetDocByID(idDoc);
            if (doc != null)
            {
                doc.SetColWidth(nCol, nNewValue);
            }
        }

        public void SaveDocument(Int32 idDoc)
        {
            OpenXMLXLSDoc doc = GetDocByID(idDoc);
            if (doc != null)
            {
                doc.SaveDocument();
            }
        }

        public void CloseDocument(Int32 idDoc)
        {
            OpenXMLXLSDoc doc = GetDocByID(idDoc);
            if (doc != null)
            {
                doc.CloseDocument();
            }
            // The handle is dropped whether or not it was found, and Dictionary.Remove on a
            // missing key returns false without throwing.
            dicDocs.Remove(idDoc);
        }
    }
}
