/*
 * Reads and writes spreadsheet workbooks for callers of IXmlsxExt, keeping one open document at a
 * time in the static m_PDoc, which every other member reaches through PWorkbook(). Callers must
 * first succeed with DocumentOpen or DocumentCreate, then read or build sheets, then call
 * DocumentSave and DocumentClose. On the read side, sheet extents are the largest column or row
 * that holds non-empty text or ends a merge range. The width, height and per-column cell arrays
 * are then sized or padded to those extents. On the write side, columns and rows are created
 * first, then styled inline-string cells are appended to existing rows, then merge ranges are
 * added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using DocSpace = DocumentFormat.OpenXml.Office2010.Excel;
using Xmlsx;
using TCDotNetInterfaces;
using Spreadsheet = DocumentFormat.OpenXml.Spreadsheet;
using Sheet = Xmlsx.Sheet;
using Sheets = Xmlsx.Sheets;
using Workbook = Xmlsx.Workbook;
using Worksheet = Xmlsx.Worksheet;
using MergeCells = Xmlsx.MergeCells;
using MergeCell = Xmlsx.MergeCell;
using Cell = Xmlsx.Cell;
using Row = Xmlsx.Row;
using Column = Xmlsx.Column;
using CellFormats = Xmlsx.CellFormats;
using Fonts = Xmlsx.Fonts;
using Fills = Xmlsx.Fills;
using Alignment = Xmlsx.Alignment;
using Color = Xmlsx.Color;
using CellFormat = DocumentFormat.OpenXml.Spreadsheet.CellFormat;

namespace RalreBex
{
    /// <summary>
    /// All state is static, so every instance shares one open document and one merge map; a second
    /// open or create fails until DocumentClose runs.
    /// </summary>
    public class CRalreBex : IXmlsxExt
    {
        /// <summary>
        /// Null means no document is open; DocumentOpen and DocumentCreate refuse to run while it
        /// is set, and DocumentClose clears it.
        /// </summary>
        static private PDoc m_PDoc = null;
        /// <summary>
        /// Maps each cell reference inside a merge range to its merge info; rebuilt by
        /// FillMergeCellsInfoMap for one sheet at a time and read by DocumentSheetColumnCells right
        /// after.
        /// </summary>
        static private Dictionary<string, SolsaRexMergeCellInfo> m_mergeCellsInfo = null;

        /// <summary>
        /// Returns the largest end-column index over all merge ranges of the sheet, or 0 when the
        /// sheet has no merges; DocumentSheetColumnsCount uses it so merged areas count toward the
        /// width.
        /// </summary>
        static private uint GetMergeCellsInfoMaxColumn(Sheet sheet)
        {
            uint uMaxColumnIndex = 0;

            IEnumerable<Spreadsheet.MergeCells> mergeCellsEnum = SheetMergeCells(sheet);
            foreach (MergeCells mergeCells in mergeCellsEnum)
            {
                foreach (MergeCell mergeCell in mergeCells)
                {
                    String cellReference = mergeCell.Reference;
                    // A range such as "B2:D5" splits into its start and end cells; element 1 is
                    // the end cell, whose column is the rightmost one in the range.
                    String[] cellReferences = cellReference.Split(new Char[] { ':' });

                    String strStartCellColumn = Cell.GetColumnName(cellReferences[1]);

                    uint uEndColumnIndex = XmlsxMath.aztoI(strStartCellColumn);

                    if (uMaxColumnIndex < uEndColumnIndex)
                        uMaxColumnIndex = uEndColumnIndex;
                }
            }
            
            return uMaxColumnIndex;
        }

        /// <summary>
        /// Returns the largest end-row number over all merge ranges of the sheet, or 0 when there
        /// are none; DocumentSheetRowsCount uses it so merged areas count toward the height.
        /// </summary>
        static private uint GetMergeCellsInfoMaxRow(Sheet sheet)
        {
            uint uMaxRowIndex = 0;

            IEnumerable<Spreadsheet.MergeCells> mergeCellsEnum = SheetMergeCells(sheet);
            foreach (MergeCells mergeCells in mergeCellsEnum)
            {
                foreach (MergeCell mergeCell in mergeCells)
                {
                    String cellReference = mergeCell.Reference;
                    String[] cellReferences = cellReference.Split(new Char[] { ':' });

                    uint nEndRowIndex = Cell.GetRowIndex(cellReferences[1]);

                    if (uMaxRowIndex < nEndRowIndex)
                        uMaxRowIndex = nEndRowIndex;
                }
            }

            return uMaxRowIndex;
        }

        /// <summary>
        /// Rebuilds m_mergeCellsInfo for one sheet, giving one entry to every cell covered by a
        /// merge range.
        /// </summary>
        static private void FillMergeCellsInfoMap(Sheet sheet)
        {
            // The map is reused across calls, so entries from the previous sheet must be cleared
            // before the new sheet is read.
            if (m_mergeCellsInfo == null)
                m_mergeCellsInfo = new Dictionary<string, SolsaRexMergeCellInfo>();
            else
                m_mergeCellsInfo.Clear();

            IEnumerable<Spreadsheet.MergeCells> mergeCellsEnum = SheetMergeCells(sheet);
            foreach (MergeCells mergeCells in mergeCellsEnum)
            {
                foreach (MergeCell mergeCell in mergeCells)
                {
                    String cellReference = mergeCell.Reference;
                    String[] cellReferences = cellReference.Split(new Char[] { ':' });

                    String strStartCellColumn = Cell.GetColumnName(cellReferences[0]);
                    String strEndCellColumn = Cell.GetColumnName(cellReferences[1]);

                    uint uStartColumnIndex = XmlsxMath.aztoI(strStartCellColumn);
                    uint uEndColumnIndex = XmlsxMath.aztoI(strEndCellColumn);

                    uint nStartRowIndex = Cell.GetRowIndex(cellReferences[0]);
                    uint nEndRowIndex = Cell.GetRowIndex(cellReferences[1]);

                    // Spans are inclusive, so a range from B2 to C4 gives height 3 and width 2.
                    uint nMergedCellHeight = (nEndRowIndex - nStartRowIndex) + 1;
                    uint nMergedCellWidth = (uEndColumnIndex - uStartColumnIndex) + 1;

                    SolsaRexMergeCellInfo mergeCellinfo = new SolsaRexMergeCellInfo();
                    // This first object goes to the first key added, which is the start column at
                    // the start row, i.e. the top-left cell. It carries bMerge false and the full
                    // span.
                    mergeCellinfo.bMerge = false;
                    mergeCellinfo.nMergeHeight = nMergedCellHeight == 0 ? 1 : nMergedCellHeight;
                    mergeCellinfo.nMergeWidth = nMergedCellWidth == 0 ? 1 : nMergedCellWidth;

                    // Worked case "B2:C3": B2 gets {false, 2, 2}; B3, C2 and C3 each get {true, 0,
                    // 0}, marking them as covered by the anchor cell.
                    for (uint uColumnIndex = uStartColumnIndex; uColumnIndex <= uEndColumnIndex; uColumnIndex++)
                    {
                        String strColumnIdnex = XmlsxMath.itoAZ(uColumnIndex);

                        for (uint uRowIndex = nStartRowIndex; uRowIndex <= nEndRowIndex; uRowIndex++)
                        {
                            String strCellReference = strColumnIdnex + uRowIndex;
                            // Keys are column name plus row number and must match the reference
                            // strings DocumentSheetColumnCells looks up. Dictionary.Add throws on
                            // a key already present, so overlapping merge ranges raise an
                            // exception here.
                            m_mergeCellsInfo.Add(strCellReference, mergeCellinfo);

                            // A fresh object is made for each later cell so covered cells never
                            // share the anchor's instance.
                            mergeCellinfo = new SolsaRexMergeCellInfo();
                            mergeCellinfo.bMerge = true; 
                            mergeCellinfo.nMergeHeight = 0;
                            mergeCellinfo.nMergeWidth = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The accessors below assume m_PDoc is set, so they may only be used between a successful
        /// open or create and DocumentClose.
        /// </summary>
        static public PWorkbook PWorkbook()
        {
            return m_PDoc.PWorkbook;
        }

        static public Workbook Workbook()
        {
            return m_PDoc.PWorkbook.Workbook;
        }

        /// <summary>
        /// Resolves the sheet's worksheet wrapper by the sheet's Id rather than its name.
        /// </summary>
        static public PWorksheet PWorksheet(Sheet sheet)
        {
            return PWorkbook().GetPWorksheet(sheet.Id);
        }

        static public Worksheet Worksheet(Sheet sheet)
        {
            return PWorksheet(sheet).Worksheet;
        }

        static public IEnumerable<Spreadsheet.MergeCells> SheetMergeCells(Sheet sheet)
        {
            return Worksheet(sheet).MergeCellss;
        }

        static public IEnumerable<Spreadsheet.Column> Columns(Sheet sheet)
        {
            return PWorksheet(sheet).Columns;
        }

        static public IEnumerable<Spreadsheet.Row> Rows(Sheet sheet)
        {
            return PWorksheet(sheet).Rows;
        }

        /// <summary>
        /// Returns null when the workbook has no shared string table wrapper, so callers must
        /// handle a null result.
        /// </summary>
        static public StringTable StringTable()
        {
            StringTable stringTable;

            PStringTable pStringTable = PWorkbook().StringTable();
            if (pStringTable != null)
                stringTable = pStringTable.StringTable();
            else
                stringTable = null;

            return stringTable;
        }

        static public PWorkbookStyles PWorkbookStyles()
        {
            return PWorkbook().Styles();
        }

        #region ixmlsx
        /// <summary>
        /// Opens an existing file into m_PDoc. Returns false without touching the current document
        /// when one is already open.
        /// </summary>
        public virtual bool DocumentOpen(string strFilePath)
        {
            bool bSuccessful = false;
            string strErrorMsg = "";

            try
            {
                if (m_PDoc != null)
                    return bSuccessful;

                m_PDoc = new PDoc();
                // If Open throws, the Exception handler below resets m_PDoc to null so a later
                // open or create can still be tried.
                m_PDoc.Open(strFilePath, false);

                bSuccessful = true;
            }
            catch (Exception)
            {
                m_PDoc = null;
            }
            catch
            {
                strErrorMsg = "Unknown exception";
            }

            return bSuccessful;
        }

        /// <summary>
        /// Creates a new file with one named sheet. The result is whatever PDoc.Create reports, and
        /// any exception yields false.
        /// </summary>
        public virtual bool DocumentCreate(string strFilePath, string strSheetName)
        {
            bool bSuccessful = false;
            try
            {
                if (m_PDoc != null)
                    return bSuccessful;

                // m_PDoc is assigned before Create runs and stays assigned even when Create
                // returns false or throws, so DocumentClose is needed before another open or
                // create.
                m_PDoc = new PDoc();
                bSuccessful = m_PDoc.Create(strFilePath, strSheetName);
            }
            catch
            { }

            return bSuccessful;
        }

        /// <summary>
        /// Returns false when nothing is open. m_PDoc is cleared only after Dispose returns, so if
        /// Dispose throws the document stays registered.
        /// </summary>
        public virtual bool DocumentClose()
        {
            bool bSuccessful = false;

            if (m_PDoc == null)
                return bSuccessful;

            try
            {
                m_PDoc.Dispose();
                m_PDoc = null;

                bSuccessful = true;
            }
            catch (Exception)
            {
            }
            catch
            { }

            return bSuccessful;            
        }

        /// <summary>
        /// Saves through the workbook wrapper and returns its result. Returns false when nothing is
        /// open or saving throws.
        /// </summary>
        public virtual bool DocumentSave()
        {
            bool bSuccessful = false;

            if (m_PDoc == null)
                return bSuccessful;

            try
            {
                bSuccessful = PWorkbook().Workbook.Save();
            }
            catch
            { }

            return bSuccessful;            
        }

        /// <summary>
        /// Returns the sheet names in workbook order and their count. strSheetNames stays null if
        /// reading the sheets throws before the array is built.
        /// </summary>
        public virtual uint DocumentSheetNames(out string[] strSheetNames)
        {
            uint length = 0;

            Workbook workbook;
            Sheets sheets;

            List<String> sheetsNames = new List<string>();

            strSheetNames = null;

            try
            {
                workbook = Workbook();
                sheets = workbook.Sheets();

                foreach (Sheet sheet in sheets)
                {
                    sheetsNames.Add(sheet.Name);
                    length++;
                }

                // The count from the first pass sizes the array, and length is reset so it serves
                // as the write index and, at the end, again as the count.
                strSheetNames = new string[length];
                length = 0;
                foreach (string strSheetName in sheetsNames)
                {
                    strSheetNames[length] = strSheetName;
                    length++;
                }
            }
            catch
            { }

            return length;
        }

        /// <summary>
        /// Returns one more than the largest column index that holds non-empty text or ends a merge
        /// range. A sheet with neither still returns 1. This method has no try block, so a missing
        /// sheet or unopened document raises an exception to the caller.
        /// </summary>
        public virtual uint DocumentSheetColumnsCount(string strSheetName)
        {
            uint length = 0;

            // The sheet wrapper is disposed at the end of the block, so every method that needs a
            // sheet fetches it again by name.
            using(Sheet sheet = Workbook().Sheets().SheetAt(strSheetName))
            {
                Worksheet worksheet = Worksheet(sheet);
                IEnumerable<Spreadsheet.Column> columns = Columns(sheet);

                uint nColumnsCnt = (uint)columns.Count();
                uint nMaxCount = 0;

                // Column definitions are checked by their Min column only: if any cell in that
                // column has text, nMaxCount becomes Min.
                foreach (Spreadsheet.Column column in columns)
                { 
                    string strColumnName = XmlsxMath.itoAZ((uint)column.Min);
                    IEnumerable<Spreadsheet.Cell> cells = worksheet.CellsByColumn(strColumnName);

                    foreach (Cell cell in cells)
                    {
                        if (cell.CellValueText != "")
                        {
                            nMaxCount = (uint)column.Min;
                            break;
                        }
                    }
                }

                IEnumerable<Spreadsheet.Row> rows = Rows(sheet);
                // Then every cell in every row element is checked, and any non-empty cell raises
                // nMaxCount to its column index from aztoI.
                foreach (Row row in rows)
                {
                    IEnumerable<Spreadsheet.Cell> cells = worksheet.CellsByRow((uint)row.RowIndex);
                    foreach (Cell cell in cells)
                    {
                        if (cell.CellValueText != "")
                        {
                            String strColumnName = cell.ColumnName;
                            uint nColumnName = XmlsxMath.aztoI(strColumnName);
                            if (nColumnName > nMaxCount)
                                nMaxCount = nColumnName;
                        }
                    }
                }

                uint nRet = GetMergeCellsInfoMaxColumn(sheet);
                if (nRet > nMaxCount)
                    nMaxCount = nRet;

                // Adding one turns the largest index into a count. This matches the zero-based
                // indices that DocumentSheetColumnRefNames passes to itoAZ.
                length = nMaxCount + 1;
            }

            return length;
        }

        /// <summary>
        /// Returns the largest row number that holds non-empty text or ends a merge range, or 0 for
        /// an empty sheet. Unlike the column count, no one is added because row indices are already
        /// one-based.
        /// </summary>
        public virtual uint DocumentSheetRowsCount(string strSheetName)
        {
            uint length = 0;

            using (Sheet sheet = Workbook().Sheets().SheetAt(strSheetName))
            {
                Worksheet worksheet = Worksheet(sheet);
                IEnumerable<Spreadsheet.Column> columns = Columns(sheet);
                // nCurColumnIndex walks column positions in definition order: each definition
                // advances it by 1 + (Max - Min). With definitions 1..1 and then 2..4, the first
                // is read at index 0 and the second at index 1, and the walk ends at 4.
                uint nCurColumnIndex = 0;
                uint nFirstColumn = 0;
                uint nLastColumn = 0;
                uint rowCnt = 0;
                foreach (Column column in columns)
                {
                    string strColIndex = XmlsxMath.itoAZ(nCurColumnIndex);
                    IEnumerable<Spreadsheet.Cell> cells = worksheet.CellsByColumn(strColIndex);
                    foreach (Cell cell in cells)
                    {
                        if (cell.CellValueText != "")
                        {
                            // rowCnt ends at the row of the last non-empty cell met in this
                            // column. It is not reset between columns, but only its largest value
                            // ever reaches length.
                            rowCnt = cell.RowIndex;
                        }
                    }

                    if (rowCnt > length)
                        length = rowCnt;

                    nCurColumnIndex++;

                    nFirstColumn = (uint)column.Min;
                    nLastColumn = (uint)column.Max;
                    nCurColumnIndex += (nLastColumn - nFirstColumn);
                }

                IEnumerable<Spreadsheet.Row> rows = Rows(sheet);
                uint rowIndex = 1;
                // A row counts once it has any non-empty cell, so the inner loop stops at the
                // first one.
                foreach (Row row in rows)
                {
                    rowIndex = (uint)row.RowIndex;

                    IEnumerable<Spreadsheet.Cell> cells = worksheet.CellsByRow(rowIndex);
                    foreach (Cell cell in cells)
                    {
                        if (cell.CellValueText != "")
                        {
                            if (length < rowIndex)
                                length = rowIndex;

                            break;
                        }
                    }

                    rowIndex++;
                }

                // Merge ranges can reach beyond any row with text, so their end rows are folded in
                // last.
                uint nRet = GetMergeCellsInfoMaxRow(sheet);
                if (nRet > length)
                    length = nRet;
            }            

            return length;
        }

        /// <summary>
        /// Builds one width per column, exactly DocumentSheetColumnsCount entries long. Widths are
        /// divided by XmlsxMath.scaleCloumnWidth, and columns without a definition get the sheet's
        /// default width.
        /// </summary>
        public virtual uint DocumentSheetColumnWidths(string strSheetName, out double[] dblSheetSheetColumnWidths)
        {
            uint length = 0;
            dblSheetSheetColumnWidths = null;
            List<double> sheetColumnWidths = new List<double>();
            int columnsCnt = 0;
            int curColumnsCnt = 0;
            int referencedCount = 0;
            int handledCnt = 0;
            double dblCurrentWidth = 0;

            // This count is computed first because it opens and disposes the same sheet itself.
            referencedCount = (int)this.DocumentSheetColumnsCount(strSheetName);

            using (Sheet sheet = Workbook().Sheets().SheetAt(strSheetName))
            {
                IEnumerable<Spreadsheet.Column> columns = Columns(sheet);
                columnsCnt = columns.Count();
                UInt32Value nFirstColumn = 0;
                UInt32Value nLastColumn = 0;

                dblCurrentWidth = 0;

                {
                    double dblDefaultColumnWidth = 0d;
                    dblDefaultColumnWidth = (double)Worksheet(sheet).DefaultColumnWidth / XmlsxMath.scaleCloumnWidth;

                    // Widths are added in definition order, one per covered column. Example,
                    // referencedCount 5 with definitions 1..3 (width W1) and 4..4 (W2): W1 is
                    // added three times, W2 once, and one default width pads the end.
                    foreach (Column column in columns)
                    {
                        // Stops taking definitions once enough widths exist, so definitions beyond
                        // the counted extent are ignored.
                        if (handledCnt == referencedCount)
                            break;

                        dblCurrentWidth  = (double)column.Width / XmlsxMath.scaleCloumnWidth;
                        sheetColumnWidths.Add(dblCurrentWidth );
                        
                        nFirstColumn = column.Min;
                        nLastColumn = column.Max;

                        curColumnsCnt++;    
                        handledCnt++;

                        string strFirstColumnName = XmlsxMath.itoAZ((uint)nFirstColumn - 1);
                        string strLastColumnName = XmlsxMath.itoAZ((uint)nLastColumn - 1);

                        // A definition covering Min..Max adds Max - Min extra copies of its width,
                        // but never past referencedCount.
                        if (curColumnsCnt < referencedCount)
                            while (nLastColumn > nFirstColumn)
                            {
                                sheetColumnWidths.Add(dblCurrentWidth);
                                curColumnsCnt++;
                                nLastColumn--;
                                handledCnt++;

                                if (handledCnt == referencedCount)
                                    break;
                            }
                    }

                    // Columns after the last definition, up to the counted extent, get the default
                    // width.
                    for (; curColumnsCnt < referencedCount; curColumnsCnt++)
                        sheetColumnWidths.Add(dblDefaultColumnWidth);
                }
            }

            length  = (uint)sheetColumnWidths.Count;

            dblSheetSheetColumnWidths = new double[length];
            
            length = 0;
            foreach (double dblColumnWidth in sheetColumnWidths)
            {
                dblSheetSheetColumnWidths[length] = dblColumnWidth;
                length++;
            }

            return length;
        }

        /// <summary>
        /// Builds one height per row, exactly DocumentSheetRowsCount entries long. Heights are
        /// divided by XmlsxMath.scaleRowHeight, and rows missing from the data or without their own
        /// height get the default.
        /// </summary>
        public virtual uint DocumentSheetRowHeights(string strSheetName, out double[] dblSheetSheetRowHeights)
        {
            uint length = 0;
            dblSheetSheetRowHeights = null;
            List<double> sheetRowHeights = new List<double>();
            int rowCnt = 0;
            int refRowsCnt = 0;
            int referencedRowsCnt = 0;
            double height = 0;

            referencedRowsCnt = (int)this.DocumentSheetRowsCount(strSheetName);

            using (Sheet sheet = Workbook().Sheets().SheetAt(strSheetName))
            {
                IEnumerable<Spreadsheet.Row> rows = Rows(sheet);
                rowCnt = rows.Count();
                height = 0;

                {
                    double dblDefaultRowHeight  = 0;
                    dblDefaultRowHeight = (double)Worksheet(sheet).DefaultRowHeight / XmlsxMath.scaleRowHeight;

                    // Worked case, referencedRowsCnt 4 with row elements at indices 1 (height H)
                    // and 3 (no height). Row 1 adds H scaled. Row 3 first pads row 2 with the
                    // default, then adds the default for itself, and the final loop pads row 4.
                    foreach (Row row in rows)
                    {
                        // Row elements can skip indices, so default heights fill every missing row
                        // before this one, while the total stays within the counted extent.
                        while (refRowsCnt < referencedRowsCnt && refRowsCnt + 1 < (uint)row.RowIndex)
                        {
                            sheetRowHeights.Add(dblDefaultRowHeight);
                            refRowsCnt++;
                        }

                        if (refRowsCnt == referencedRowsCnt)
                            break;

                        height = (double)row.Height;
                        // A height of -1 from the row wrapper marks a row without its own height;
                        // it takes the default, which is already scaled and is not divided again.
                        if (height == -1)
                        {
                            height = dblDefaultRowHeight;
                        }
                        else
                        {
                            height /= XmlsxMath.scaleRowHeight;
                        }

                        sheetRowHeights.Add(height);
                        refRowsCnt++;
                    }

                    for (; refRowsCnt < referencedRowsCnt; refRowsCnt++)
                        sheetRowHeights.Add(dblDefaultRowHeight);
                }
            }

            length = (uint)sheetRowHeights.Count;
            dblSheetSheetRowHeights = new double[length];

            length = 0;
            foreach (double dblRowHeigth in sheetRowHeights)
            {
                dblSheetSheetRowHeights[length] = dblRowHeigth;
                length++;
            }

            return length;
        }

        /// <summary>
        /// Returns one column name per counted column, starting with itoAZ(0), so the names line up
        /// index for index with DocumentSheetColumnWidths.
        /// </summary>
        public virtual uint DocumentSheetColumnRefNames(string strSheetName, out string[] strColumnRefNames)
        {
            uint length = 0;
            strColumnRefNames = null;
            uint referencedCount = 0;
            uint columnIndex = 0;

            referencedCount = this.DocumentSheetColumnsCount(strSheetName);

            strColumnRefNames = new string[referencedCount];

            columnIndex = 0;
            for (; columnIndex < referencedCount; columnIndex++)
                strColumnRefNames[columnIndex] = XmlsxMath.itoAZ(columnIndex);

            length = referencedCount;

            return length;
        }

        /// <summary>
        /// Reads one column top to bottom into parallel arrays: text, horizontal and vertical
        /// alignment (-1 when unset), rotation (0 when unset), text/fill colours and size, and
        /// merge info. Index i is row i+1. All out arrays stay null and 0 is returned when the
        /// column has no cell elements.
        /// </summary>
        public virtual uint DocumentSheetColumnCells(string strSheetName, string strColumnName, out string[] strSheetSheetColumnCells, out int[] nAlignHorz, out int[] nAlignVert, out int[] nRot, out SolsaRexCellProp[] cellProps, out SolsaRexMergeCellInfo[] mergeCellsInfo)
        {
            uint length = 0;
            strSheetSheetColumnCells = null;

            nAlignHorz = null;
            nAlignVert = null;
            nRot = null;

            mergeCellsInfo = null;
            cellProps = null;

            List<String> sheetColumnCells = new List<String>();
            List<int> columnCellsHorzAligns = new List<int>();
            List<int> columnCellsVertAligns = new List<int>();
            List<int> columnCellRotations = new List<int>();
            List<SolsaRexMergeCellInfo> mergeCellsInfoList = new List<SolsaRexMergeCellInfo>();
            List<SolsaRexCellProp> cellPropsList = new List<SolsaRexCellProp>();

            uint nSheetRows = 0;            
            // The row count caps how many entries are produced, and it is computed before this
            // method opens its own sheet wrapper.
            nSheetRows = DocumentSheetRowsCount(strSheetName);

            using (Sheet sheet = Workbook().Sheets().SheetAt(strSheetName))
            {
                // The shared merge map must describe this sheet before any cell looks up its
                // reference in it.
                FillMergeCellsInfoMap(sheet);
                
                using (CellFormats cellFormatsSheet = PWorkbookStyles().CellFormats)
                {
                    using (Fonts fonts = PWorkbookStyles().Fonts)
                    {
                        using (Fills fills = PWorkbookStyles().Fills)
                        {
                            Worksheet worksheet = Worksheet(sheet);
                            IEnumerable<Spreadsheet.Cell> cells = worksheet.CellsByColumn(strColumnName);

                            uint nCellsColumnCnt = 1;
                            uint nCounted = 0;
                            // Entries stop at the column's last cell element, or earlier once
                            // nSheetRows entries exist; rows below the last cell are not padded.
                            foreach (Cell cell in cells)
                            {   
                                if (nCounted >= nSheetRows)
                                    break;

                                // Rows with no cell element get placeholder entries so that array
                                // positions stay equal to row numbers. Example: if the first cell
                                // is at row 3, rows 1 and 2 are filled here first.
                                while (nCellsColumnCnt < cell.RowIndex)
                                {
                                    String strCellReference = strColumnName + nCellsColumnCnt.ToString();

                                    sheetColumnCells.Add("");
                                    columnCellsHorzAligns.Add(-1);
                                    columnCellsVertAligns.Add(-1);
                                    columnCellRotations.Add(0);

                                    // A placeholder has no format of its own, so its colours and
                                    // text size are taken from the format of the next present
                                    // cell.
                                    CellFormat cellFormat = cellFormatsSheet.CellFormat(cell);

                                    SolsaRexCellProp prop = new SolsaRexCellProp();
                                    Font font = fonts.GetFont((uint)cellFormat.FontId);
                                    Fill fill = fills.GetFill((uint)cellFormat.FillId);

                                    prop.strTxtColor = "";
                                    if (font.Color != null)
                                    {
                                        Color TxtColor = new Color(font.Color);
                                        prop.strTxtColor = (String)TxtColor.Rgb;
                                    }

                                    // When the font has no size, nTxtHeight is left as the new
                                    // prop object had it.
                                    if (font.FontSize != null)
                                        prop.nTxtHeight = (double)font.FontSize.Val;

                                    prop.strCellFillColor = "";
                                    if (fill.PatternFill != null)
                                    {
                                        if (fill.PatternFill.ForegroundColor != null)
                                        {
                                            Color FillBackColor = new Color(fill.PatternFill.ForegroundColor);
                                            prop.strCellFillColor = (String)FillBackColor.Rgb;
                                        }
                                    }

                                    cellPropsList.Add(prop);

                                    SolsaRexMergeCellInfo mergeCellInfo = new SolsaRexMergeCellInfo();
                                    // Placeholders still get their merge info from the map, so an
                                    // anchor or covered cell without an element is reported
                                    // correctly.
                                    if (m_mergeCellsInfo.ContainsKey(strCellReference))
                                    {
                                        SolsaRexMergeCellInfo ci = m_mergeCellsInfo[strCellReference];
                                        mergeCellInfo.bMerge = ci.bMerge;
                                        mergeCellInfo.nMergeHeight = ci.nMergeHeight;
                                        mergeCellInfo.nMergeWidth = ci.nMergeWidth;
                                    }
                                    else
                                    {
                                        mergeCellInfo.bMerge = false;
                                        mergeCellInfo.nMergeHeight = 1;
                                        mergeCellInfo.nMergeWidth = 1;
                                    }

                                    mergeCellsInfoList.Add(mergeCellInfo);

                                    nCellsColumnCnt++;
                                    nCounted++;
                                }

                                sheetColumnCells.Add(cell.CellValueText);

                                CellFormat cf = cellFormatsSheet.CellFormat(cell);
                                Alignment alignment = (Alignment)cf.Alignment;

                                // Alignment enums are passed as their integer values; -1 tells the
                                // caller that no alignment is set.
                                columnCellsHorzAligns.Add(alignment.Horizontal == null ? -1 : (int)alignment.Horizontal.Value);
                                columnCellsVertAligns.Add(alignment.Vertical == null ? -1 : (int)alignment.Vertical.Value);

                                columnCellRotations.Add((int)(alignment.TextRotation == null ? 0 : alignment.TextRotation.Value));

                                {
                                    SolsaRexMergeCellInfo mergeCellInfo = new SolsaRexMergeCellInfo();
                                    // Cells outside any merge range are reported as unmerged with
                                    // a 1 by 1 span, the same default the map gives no key for.
                                    if (m_mergeCellsInfo.ContainsKey(cell.CellReference))
                                    {
                                        SolsaRexMergeCellInfo ci = m_mergeCellsInfo[cell.CellReference];
                                        mergeCellInfo.bMerge = ci.bMerge;
                                        mergeCellInfo.nMergeHeight = ci.nMergeHeight;
                                        mergeCellInfo.nMergeWidth = ci.nMergeWidth;
                                    }
                                    else
                                    {
                                        mergeCellInfo.bMerge = false;
                                        mergeCellInfo.nMergeHeight = 1;
                                        mergeCellInfo.nMergeWidth = 1;
                                    }

                                    mergeCellsInfoList.Add(mergeCellInfo);
                                }

                                {
                                    SolsaRexCellProp prop = new SolsaRexCellProp();

                                    Font font = fonts.GetFont((uint)cf.FontId);
                                    Fill fill = fills.GetFill((uint)cf.FillId);

                                    prop.strTxtColor = "";
                                    if (font.Color != null)
                                    {
                                        Color TxtColor = new Color(font.Color);
                                        prop.strTxtColor = (String)TxtColor.Rgb;
                                    }

                                    if (font.FontSize != null)
                                        prop.nTxtHeight = (double)font.FontSize.Val;

                                    prop.strCellFillColor = "";
                                    if (fill.PatternFill != null)
                                    {
                                        if (fill.PatternFill.ForegroundColor != null)
                                        {
                                            Color FillBackColor = new Color(fill.PatternFill.ForegroundColor);
                                            prop.strCellFillColor = (String)FillBackColor.Rgb;
                                        }
                                    }

                                    cellPropsList.Add(prop);
                                }

                                nCellsColumnCnt++;
                                nCounted++;
                            }
                        }
                    }
                    
                    // All six lists grew together, one entry per row, so the text list's count
                    // sizes every output array.
                    length = (uint)sheetColumnCells.Count;
                    if (length != 0)
                    {
                        strSheetSheetColumnCells = new string[length];
                        nAlignHorz = new int[length];
                        nAlignVert = new int[length];
                        nRot = new int[length];

                        mergeCellsInfo = new SolsaRexMergeCellInfo[length];
                        cellProps = new SolsaRexCellProp[length];

                        length = 0;
                        foreach (String strCellValue in sheetColumnCells)
                        {
                            strSheetSheetColumnCells[length] = strCellValue;
                            length++;
                        }

                        length = 0;
                        foreach (int nHorzAlign in columnCellsHorzAligns)
                        {
                            nAlignHorz[length] = nHorzAlign;
                            length++;
                        }

                        length = 0;
                        foreach (int nVertAlign in columnCellsVertAligns)
                        {
                            nAlignVert[length] = nVertAlign;
                            length++;
                        }

                        length = 0;
                        foreach (int nRotation in columnCellRotations)
                        {
                            nRot[length] = nRotation;
                            length++;
                        }

                        length = 0;
                        foreach (SolsaRexMergeCellInfo mergeCellInfo in mergeCellsInfoList)
                        {
                            mergeCellsInfo[length] = mergeCellInfo;
                            length++;
                        }

                        length = 0;
                        foreach (SolsaRexCellProp prop in cellPropsList)
                        {
                            cellProps[length] = prop;
                            length++;
                        }
                    }
                }
            }

            // The list references are dropped and a full garbage collection is forced after each
            // column is read.
            sheetColumnCells = null;
            columnCellsHorzAligns = null;
            columnCellsVertAligns = null;
            columnCellRotations = null;

            System.GC.Collect();

            return length;
        }


        /// <summary>
        /// Writes the sheet dimension and nCnt column definitions with the given widths. nCnt must
        /// be at least 1, because nCnt - 1 is unsigned and 0 would wrap. dblSheetColumnWidths needs
        /// at least nCnt entries. The return value is always 0.
        /// </summary>
        public virtual uint DocumentSheetCreateColumns(string strSheetName, double[] dblSheetColumnWidths, uint nCnt, uint nCntRows)
        {
            uint length = 0;

            using (Sheet sheet = Workbook().Sheets().SheetAt(strSheetName))
            {
                // The dimension spans from A1 to the column named by zero-based index nCnt - 1 on
                // row nCntRows.
                SheetDimension sheetDimension = new SheetDimension() { Reference = (StringValue)("A1:" + XmlsxMath.itoAZ(nCnt  - 1) + nCntRows.ToString())};

                Worksheet worksheet = Worksheet(sheet);
                Columns columns = new Columns();

                for (uint columnIndex = 0; columnIndex < nCnt; columnIndex++)
                    worksheet.AppendColumn(columns, columnIndex, dblSheetColumnWidths[columnIndex]);

                // The dimension is appended before the column block, the order SpreadsheetML gives
                // these worksheet elements.
                worksheet.AppendSeetDimension(sheetDimension);
                worksheet.AppendColumns(columns);
            }

            return length;
        }

        /// <summary>
        /// Appends nCntRows row elements numbered 1 to nCntRows, with heights taken from array
        /// index rowIndex. The return value is always 0. DocumentSheetCreateCell appends cells into
        /// these rows by number, so this must run first.
        /// </summary>
        public virtual uint DocumentSheetCreateRows(string strSheetName, double[] dblSheetRowHeights, uint nCntRows)
        {
            uint length = 0;

            using (Sheet sheet = Workbook().Sheets().SheetAt(strSheetName))
            {
                Worksheet worksheet = Worksheet(sheet);
                SheetData sheetData = new SheetData();

                for (uint rowIndex = 0; rowIndex < nCntRows; rowIndex++)
                    worksheet.AppendRow(sheetData, rowIndex + 1, dblSheetRowHeights[rowIndex]);

                worksheet.AppendSeetData(sheetData);
            }

            return length;
        }

        /// <summary>
        /// Appends one inline-string cell at zero-based indRow/indCol. Each call adds its own font,
        /// fill and cell format to the workbook styles and points the cell at that new format. The
        /// return value is always 0.
        /// </summary>
        public virtual uint DocumentSheetCreateCell(string strSheetName, uint indRow, uint indCol, String strCellText, int nAlignHorz, int nAlignVert, uint nRot, ref SolsaRexCellProp2 propCell)
        {
            uint length = 0;

            using (Sheet sheet = Workbook().Sheets().SheetAt(strSheetName))
            {
                Spreadsheet.Fonts sheetFonts = PWorkbookStyles().StylesSheet.Fonts;
                String strCellCoord = XmlsxMath.itoAZ(indCol) + (indRow + 1).ToString();

                // Text equal to the background would be invisible, so the text colour becomes its
                // 24-bit complement, e.g. 0x000000 becomes 0xFFFFFF and 0x123456 becomes 0xEDCBA9.
                // propCell is passed by ref, so the caller sees the changed colour.
                if (propCell.clrTxtColor == propCell.clrCellBackgroundColor)
                {
                    propCell.clrTxtColor = ~propCell.clrTxtColor;
                    propCell.clrTxtColor = propCell.clrTxtColor & 0xFFFFFF;
                }

                HexBinaryValue hbvTxtColor = XmlsxColorHelper.HexFromRGB(propCell.clrTxtColor);

                // The font is always 11 point Calibri; only its colour comes from propCell.
                var font = new Font();
                var fontSize = new FontSize() { Val = 11 };
                var fontColor = new Spreadsheet.Color() { Rgb = hbvTxtColor};
                var fontName = new FontName() { Val = "Calibri" };
                var fontFamilyNumbering = new FontFamilyNumbering() { Val = 2 };
                var fontScheme = new FontScheme() { Val = FontSchemeValues.Minor };

                font.Append(fontSize);
                font.Append(fontColor);
                font.Append(fontName);
                font.Append(fontFamilyNumbering);
                font.Append(fontScheme);

                sheetFonts.Append(font);
                // The new font's index is Count - 1, so Count must stay equal to the number of
                // fonts for the format below to point at this font.
                sheetFonts.Count += 1;


                Spreadsheet.Fills sheetFills = PWorkbookStyles().StylesSheet.Fills;
                
                if (propCell.clrTxtColor == propCell.clrCellBackgroundColor)
                {
                    propCell.clrTxtColor = ~propCell.clrTxtColor;
                    propCell.clrTxtColor = propCell.clrTxtColor & 0xFFFFFF;
                }

                Fill fill = new Fill();
                // A solid pattern shows the foreground colour, so clrCellFillColor is the visible
                // fill, while clrCellBackgroundColor goes into the pattern's background colour.
                PatternFill patternFill = new PatternFill() { PatternType = PatternValues.Solid};
                patternFill.BackgroundColor = new BackgroundColor() { Rgb = XmlsxColorHelper.HexFromRGB(propCell.clrCellBackgroundColor) };
                patternFill.ForegroundColor = new ForegroundColor() { Rgb = XmlsxColorHelper.HexFromRGB(propCell.clrCellFillColor) };

                fill.Append(patternFill);

                sheetFills.Append(fill);
                sheetFills.Count += 1;

                Worksheet worksheet = Worksheet(sheet);
                Spreadsheet.Row row = worksheet.Row(indRow+1);

                Spreadsheet.CellFormats cellFormats = PWorkbookStyles().CellFormatsImpl;

                // FontId and FillId point at the font and fill just appended, and WrapText is
                // always on. nAlignHorz and nAlignVert are cast straight to the SDK alignment
                // values.
                CellFormat cellFormat = new CellFormat() { 
                    Alignment = new Spreadsheet.Alignment() { Horizontal = (HorizontalAlignmentValues)nAlignHorz
                                                  , Vertical = (VerticalAlignmentValues)nAlignVert
                                                  , TextRotation = nRot
                                                  , WrapText = true
                    }, FontId = sheetFonts.Count - 1, FillId = sheetFills.Count - 1, ApplyFont  = true, ApplyFill = true, ApplyAlignment = true };
                
                cellFormats.Append(cellFormat);

                // A cell-format list without a Count starts at 1 here, so the new format's index
                // Count - 1 is still correct.
                if (cellFormats.Count == null)
                    cellFormats.Count = 1;
                else
                    cellFormats.Count += 1;

                Spreadsheet.Cell cell = new Spreadsheet.Cell();
                cell.CellReference = strCellCoord;
                cell.DataType = CellValues.InlineString;
                // StyleIndex selects the format just appended, giving this cell its own style
                // entry.
                cell.StyleIndex = cellFormats.Count - 1;

                InlineString cellTextStr = new InlineString();
                Text text = new Text();
                text.Text = strCellText;

                cellTextStr.Append(text);
                cell.Append(cellTextStr);

                row.Append(cell);
            }

            return length;
        }

        /// <summary>
        /// Adds nCnt merge ranges built from zero-based start column and row plus width and height.
        /// The return value is always 0.
        /// </summary>
        public virtual uint DocumentSheetCreateMergeCells(string strSheetName, SolsaRexMergeCellRange[] mergeCellsRanges, uint nCnt)
        {
            uint length = 0;

            using (Sheet sheet = Workbook().Sheets().SheetAt(strSheetName))
            {
                Worksheet worksheet = Worksheet(sheet);
                Spreadsheet.MergeCells mergeCells = new Spreadsheet.MergeCells() { Count = nCnt };

                for (uint nRangeIndex = 0; nRangeIndex < nCnt; nRangeIndex++)
                {
                    uint nStartCellX = mergeCellsRanges[nRangeIndex].column;
                    uint nStartCellY = mergeCellsRanges[nRangeIndex].row + 1;

                    // The end is inclusive, so width and height must be at least 1. Example:
                    // column 1, row 0, width 2, height 3 gives start row 1, end column index 2 and
                    // end row 3.
                    uint nEndCellX = nStartCellX + mergeCellsRanges[nRangeIndex].nMergeWidth - 1;
                    uint nEndCellY = nStartCellY + mergeCellsRanges[nRangeIndex].nMergeHeight - 1;

                    String strStartCell = XmlsxMath.itoAZ(nStartCellX) + nStartCellY.ToString();
                    String strEndCell = XmlsxMath.itoAZ(nEndCellX) + nEndCellY.ToString();

                    // The range string has the "Start:End" form that GetMergeCellsInfoMaxColumn,
                    // GetMergeCellsInfoMaxRow and FillMergeCellsInfoMap split on ':' when the file
                    // is read back.
                    String strRange = strStartCell + ":" + strEndCell;

                    Spreadsheet.MergeCell mergeCell = new Spreadsheet.MergeCell() { Reference = strRange };

                    mergeCells.Append(mergeCell);
                }

                worksheet.AppendMergeCells(mergeCells);

            }

            return length;
        }
        #endregion ixmlsx
    }
}
