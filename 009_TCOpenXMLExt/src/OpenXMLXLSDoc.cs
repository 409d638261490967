/*
 * Builds a new single-sheet workbook at a file path when it is constructed, then holds the
 * package, the workbook part and the one worksheet part for later edits. SetEntryRC and
 * SetColWidth edit the worksheet DOM in place, and keep rows, cells and column entries in
 * ascending order as the format requires. SaveDocument writes the worksheet and workbook parts,
 * and CloseDocument disposes the package, so saving has to come before closing. Each instance
 * takes a process-wide ID from a shared static counter.
 */
using System;
namespace TCOpenXMLExt {
internal sealed class OpenXMLXLSDoc
{
    /// <summary>
    /// Shared by all instances, and each constructor increments it, so IDs in a process run 1, 2, 3
    /// and so on.
    /// </summary>
    private static Int32 _lastID = 0;
    public  Int32 _id = -1;
    private string filePath;
    private DocumentFormat.OpenXml.Packaging.SpreadsheetDocument spreadsheetDocument;
    private DocumentFormat.OpenXml.Packaging.WorkbookPart workbookpart;
    private DocumentFormat.OpenXml.Packaging.WorksheetPart worksheetPart;

    private OpenXMLXLSDoc(string filePath)
    {
        // The chained assignment increments the counter and copies the new value into this
        // instance's ID in one step.
        _id = _lastID = _lastID + 1;
        this.filePath = filePath;
        InitDocument();
    }

    public static OpenXMLXLSDoc CreateDoc(string filePath)
    {
        OpenXMLXLSDoc doc = new OpenXMLXLSDoc(filePath);
        return doc;
    }

    // public Properties
    public Int32 ID
    {
        get { return _id; }
    }

    // public Method
    public void SetEntryRC(Int32 nRow, Int32 nCol, object val)
    {
        // A null value is ignored. worksheetPart is set by InitDocument, so it is non-null once
        // construction has succeeded.
        if ((worksheetPart != null) && (val != null))
        {
            // The column number becomes letters and is joined with the row, so nCol 3 and nRow 5
            // give "C5". A negative row throws OverflowException in Convert.ToUInt32.
            DocumentFormat.OpenXml.Spreadsheet.Cell cell = InsertCellInWorksheet(getColumnName(nCol), Convert.ToUInt32(nRow), worksheetPart);
            // The invariant culture keeps the decimal point, so 1.5 is stored as "1.5" and not
            // "1,5", whatever the machine locale is.
            cell.CellValue = new DocumentFormat.OpenXml.Spreadsheet.CellValue(Convert.ToString(val, System.Globalization.CultureInfo.InvariantCulture));
            double n;
            // Text with a leading "+" stays a string even though it parses as a number, so values
            // such as "+1" keep their sign as written. The value is written and parsed in the
            // invariant culture, as the file stores numbers.
            if (!double.TryParse(cell.CellValue.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out n) || val.ToString().StartsWith("+"))
            {
                cell.DataType = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.CellValues>(DocumentFormat.OpenXml.Spreadsheet.CellValues.String);
            }
            else
            {
                cell.DataType = new DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.CellValues>(DocumentFormat.OpenXml.Spreadsheet.CellValues.Number);
            }
        }
    }

    public void SetColWidth(Int32 nCol, Int32 nNewValue) {
        // Widths are whole numbers at this entry point, so 20 becomes 20.0.
        Double w = Convert.ToDouble(nNewValue);
        // A negative column throws OverflowException here before the worksheet is touched.
        SetColumnWidth(Convert.ToUInt32(nCol), w, worksheetPart);
    }
    public void SaveDocument()
    {
        if (worksheetPart != null && worksheetPart.Worksheet != null)
        {
            worksheetPart.Worksheet.Save();
        }
        if (workbookpart != null) 
        {
            this.workbookpart.Workbook.Save();
        }
    }

    public void CloseDocument()
    {
        if (spreadsheetDocument != null)
        {
            spreadsheetDocument.Dispose();
        }
    }

    private static void SetColumnWidth(UInt32 colIdx, double colWidth, DocumentFormat.OpenXml.Packaging.WorksheetPart worksheetPart)
    {
        string columnName = getColumnName(Convert.ToInt32(colIdx));
        var worksheet = worksheetPart.Worksheet;
        DocumentFormat.OpenXml.Spreadsheet.SheetData refSheetData = worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.SheetData>();
        DocumentFormat.OpenXml.Spreadsheet.Columns refColumns = null;

        // If several cols elements exist, the last one is used.
        foreach (DocumentFormat.OpenXml.Spreadsheet.Columns columns in worksheet.Elements<DocumentFormat.OpenXml.Spreadsheet.Columns>())
        {
            refColumns = columns;
        }

        if (null == refColumns)
        {
            refColumns = new DocumentFormat.OpenXml.Spreadsheet.Columns();
            // The schema orders cols before sheetData in a worksheet.
            worksheet.InsertBefore(refColumns, refSheetData);
            worksheet.Save();
        }

        {
            DocumentFormat.OpenXml.Spreadsheet.Column column = null;
            DocumentFormat.OpenXml.Spreadsheet.Column refColumn = null;

            // The entries are scanned in document order until a match is found or an entry that
            // starts later is reached.
            foreach (DocumentFormat.OpenXml.Spreadsheet.Column col in refColumns.Elements<DocumentFormat.OpenXml.Spreadsheet.Column>())
            {
                // Only a column entry whose Min equals the index is matched. An entry covering a
                // range that starts elsewhere is not found, and a second entry is added
                // instead.
                if (col.Min.HasValue && col.Min.Value == colIdx)
                {
                    column = col;
                    column.Width = colWidth;
                    break;
                }
                // Entries stay ordered: a new one goes before the first that starts later.
                if (col.Min.HasValue && col.Min.Value > colIdx)
                {
                    refColumn = col;
                    break;
                }
            }
            if (null == column)
            {
                // A null refColumn appends the new single-column entry at the end.
                refColumns.InsertBefore(CreateColumnData(colIdx, colIdx, colWidth), refColumn);
            }
            worksheet.Save();
        }
    }

    /// <summary>
    /// Min and Max are the same here, so each entry covers exactly one column. CustomWidth marks
    /// the width as explicitly set.
    /// </summary>
    private static DocumentFormat.OpenXml.Spreadsheet.Column CreateColumnData(UInt32 StartColumnIndex, UInt32 EndColumnIndex, double ColumnWidth)
    {
        DocumentFormat.OpenXml.Spreadsheet.Column column;
        column = new DocumentFormat.OpenXml.Spreadsheet.Column();
        column.Min = StartColumnIndex;
        column.Max = EndColumnIndex;
        column.Width = ColumnWidth;
        column.CustomWidth = true;
        return column;
    }

    /// <summary>
    /// Converts a 1-based column number to letters in bijective base 26. For 28 the first pass
    /// gives modulo 1, which is "B", and leaves dividend 1. The second pass gives "A", so the
    /// result is "AB". For 26 the result is "Z". Zero or a negative number gives an empty string.
    /// </summary>
    private static string getColumnName(Int32 columnIndex)
    {
        Int32 dividend = columnIndex;
        string columnName = String.Empty;
        int modulo;

        while (dividend > 0)
        {
            // Subtracting 1 first maps 1..26 onto 0..25, so there is no zero digit and 26 becomes
            // "Z" instead of carrying to "A@".
            modulo = (dividend - 1) % 26;
            columnName = Convert.ToChar(65 + modulo).ToString() + columnName;
            dividend = ((dividend - modulo) / 26);
        }

        return columnName;
    }

    /// <summary>
    /// SpreadsheetDocument.Create makes the file at filePath and replaces any file already there.
    /// The false argument turns off auto-save, so DOM edits reach the package only through the
    /// explicit Save calls.
    /// </summary>
    private void InitDocument()
    {
        // 시작.
        spreadsheetDocument = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Create(filePath, DocumentFormat.OpenXml.SpreadsheetDocumentType.Workbook, false);
        workbookpart = spreadsheetDocument.AddWorkbookPart();
        // 구조 초기화.
        workbookpart.Workbook = new DocumentFormat.OpenXml.Spreadsheet.Workbook();
        worksheetPart = workbookpart.AddNewPart<DocumentFormat.OpenXml.Packaging.WorksheetPart>();
        // 구조 초기화.
        worksheetPart.Worksheet = new DocumentFormat.OpenXml.Spreadsheet.Worksheet(new DocumentFormat.OpenXml.Spreadsheet.SheetData());
        // 배치.
        DocumentFormat.OpenXml.Spreadsheet.Sheets sheets = spreadsheetDocument.WorkbookPart.Workbook.AppendChild<DocumentFormat.OpenXml.Spreadsheet.Sheets>(new DocumentFormat.OpenXml.Spreadsheet.Sheets());
        // 시트 만들기.
        DocumentFormat.OpenXml.Spreadsheet.Sheet sheet = new DocumentFormat.OpenXml.Spreadsheet.Sheet();
        // The relationship ID ties the workbook's sheet entry to the worksheet part created above.
        sheet.Id = spreadsheetDocument.WorkbookPart.GetIdOfPart(worksheetPart);
        sheet.SheetId = 1;
        sheet.Name = "Sheet1";
        // 배치.
        sheets.Append(sheet);
    }

    /// <summary>
    /// Returns the cell at the given column and row, creating the row and the cell in sorted
    /// position when they are missing, so repeated writes to one address reuse a single cell.
    /// </summary>
    private static DocumentFormat.OpenXml.Spreadsheet.Cell InsertCellInWorksheet(string columnName, UInt32 rowIndex, DocumentFormat.OpenXml.Packaging.WorksheetPart worksheetPart)
    {
        var worksheet = worksheetPart.Worksheet;
        DocumentFormat.OpenXml.Spreadsheet.SheetData sheetData = worksheet.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.SheetData>();
        string cellReference = columnName + rowIndex;
        DocumentFormat.OpenXml.Spreadsheet.Row row = null;
        DocumentFormat.OpenXml.Spreadsheet.Row refRow = null;

        // Rows are assumed to be in ascending RowIndex order, and the scan stops at the match or
        // at the first row past the target.
        foreach (DocumentFormat.OpenXml.Spreadsheet.Row _row in sheetData.Elements<DocumentFormat.OpenXml.Spreadsheet.Row>())
        {
            if (_row.RowIndex == rowIndex)
            {
                row = _row;
                break;
            }
            if (_row.RowIndex > rowIndex)
            {
                refRow = _row;
                break;
            }
        }

        if (row == null)
        {
            row = new DocumentFormat.OpenXml.Spreadsheet.Row();
            row.RowIndex = rowIndex;
            // Rows stay ordered: the new row goes before the first one with a higher index. A null
            // refRow appends at the end.
            sheetData.InsertBefore(row, refRow);
        }

        foreach (DocumentFormat.OpenXml.Spreadsheet.Cell c in row.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>())
        {
            // An existing cell is found only by an exact match on its reference string.
            if (c.CellReference.Value == columnName + rowIndex)
            {
                return c;
            }
        }

        {
            DocumentFormat.OpenXml.Spreadsheet.Cell refCell = null;
            foreach (DocumentFormat.OpenXml.Spreadsheet.Cell cell in row.Elements<DocumentFormat.OpenXml.Spreadsheet.Cell>())
            {
                // Cells must stay ordered within a row, so the new cell goes before the first
                // existing one whose reference sorts after it. A null refCell appends at the end.
                // Within a row a longer reference has a longer column name, so "AA1" sorts after "B1".
                if (cell.CellReference.Value.Length > cellReference.Length || cell.CellReference.Value.Length == cellReference.Length && string.Compare(cell.CellReference.Value, cellReference, true) > 0)
                {
                    refCell = cell;
                    break;
                }
            }
            DocumentFormat.OpenXml.Spreadsheet.Cell newCell = new DocumentFormat.OpenXml.Spreadsheet.Cell();
            newCell.CellReference = cellReference;
            row.InsertBefore(newCell, refCell);
            // The worksheet is saved after each new cell, so the part reflects the inserted
            // structure even before SaveDocument runs.
            worksheet.Save();
            return newCell;
        }
    }
}
}
