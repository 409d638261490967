using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

namespace Xmlsx
{
    /// <summary>
    /// 代表一个 xlsx 文件包
    /// </summary>
    public class PDoc: IDisposable
    {
        private SpreadsheetDocument m_doc = null;
        private PWorkbook m_pWorkbook = null;

        public PWorkbook PWorkbook
        {
            get { return m_pWorkbook; }
        }

        /// <summary>
        /// A missing or broken file throws, and the document stays unopened.
        /// </summary>
        public void Open(string strFilePath, bool bEditable)
        {
            m_doc = SpreadsheetDocument.Open(strFilePath, bEditable);
            m_pWorkbook = new PWorkbook(m_doc.WorkbookPart);
        }

        /// <summary>
        /// Creates the file with one empty worksheet and the smallest stylesheet (one font, the two
        /// fills Excel reserves, one border, one cell format). The worksheet has no children, so
        /// the caller appends dimension, cols, sheetData and mergeCells in schema order.
        /// </summary>
        public bool Create(string strFilePath, string strSheetName)
        {
            m_doc = SpreadsheetDocument.Create(strFilePath, SpreadsheetDocumentType.Workbook);

            WorkbookPart workbookPart = m_doc.AddWorkbookPart();
            workbookPart.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook(new DocumentFormat.OpenXml.Spreadsheet.Sheets());

            WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
            worksheetPart.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet();

            workbookPart.Workbook.Sheets.Append(new DocumentFormat.OpenXml.Spreadsheet.Sheet()
            {
                Id = workbookPart.GetIdOfPart(worksheetPart),
                SheetId = 1,
                Name = strSheetName
            });

            WorkbookStylesPart stylesPart = workbookPart.AddNewPart<WorkbookStylesPart>();
            stylesPart.Stylesheet = new DocumentFormat.OpenXml.Spreadsheet.Stylesheet(
                new DocumentFormat.OpenXml.Spreadsheet.Fonts(
                    new DocumentFormat.OpenXml.Spreadsheet.Font(
                        new DocumentFormat.OpenXml.Spreadsheet.FontSize() { Val = 11 },
                        new DocumentFormat.OpenXml.Spreadsheet.FontName() { Val = "Calibri" })) { Count = 1 },
                new DocumentFormat.OpenXml.Spreadsheet.Fills(
                    new DocumentFormat.OpenXml.Spreadsheet.Fill(new DocumentFormat.OpenXml.Spreadsheet.PatternFill() { PatternType = DocumentFormat.OpenXml.Spreadsheet.PatternValues.None }),
                    new DocumentFormat.OpenXml.Spreadsheet.Fill(new DocumentFormat.OpenXml.Spreadsheet.PatternFill() { PatternType = DocumentFormat.OpenXml.Spreadsheet.PatternValues.Gray125 })) { Count = 2 },
                new DocumentFormat.OpenXml.Spreadsheet.Borders(new DocumentFormat.OpenXml.Spreadsheet.Border()) { Count = 1 },
                new DocumentFormat.OpenXml.Spreadsheet.CellFormats(new DocumentFormat.OpenXml.Spreadsheet.CellFormat() { NumberFormatId = 0, FontId = 0, FillId = 0, BorderId = 0 }) { Count = 1 });

            m_pWorkbook = new PWorkbook(workbookPart);
            return true;
        }

        /// <summary>
        /// Closing writes a created or editable document to its file.
        /// </summary>
        public void Dispose()
        {
            m_pWorkbook = null;
            if (m_doc != null)
            {
                m_doc.Dispose();
                m_doc = null;
            }
        }
    }
}
