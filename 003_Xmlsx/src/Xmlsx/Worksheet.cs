/*
 * Wraps a worksheet's OpenXml model for both reading and building. For reading, it yields merge
 * definitions and filters cells by column letters or row number, parsing each cell reference
 * through the Cell helpers. It also supplies default column width and row height, with fixed
 * fallbacks. For building, a caller creates Column and Row elements with AppendColumn and
 * AppendRow, which scale the given sizes, and then attaches the containers with the Append
 * methods. Those methods add to the end of the worksheet, so they must run in schema order:
 * dimension, columns, sheet data, merge cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using RalreBex;

namespace Xmlsx
{
    /// <summary>
    /// 对 xl/worksheets/sheet#.xml 对象模型的封装
    /// </summary>
    public class Worksheet: IDisposable
    {
        private DocumentFormat.OpenXml.Spreadsheet.Worksheet m_implobj = null;

        public Worksheet(DocumentFormat.OpenXml.Spreadsheet.Worksheet implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.Worksheet(Worksheet obj)
        {
            return obj.m_implobj;
        }

        public static implicit operator Worksheet(DocumentFormat.OpenXml.Spreadsheet.Worksheet implobj)
        {
            return new Worksheet(implobj);
        }

        /// <summary>
        /// 获取合并单元格定义集合
        /// </summary>
        public IEnumerable<DocumentFormat.OpenXml.Spreadsheet.MergeCells> MergeCellss
        {
            get
            {
                // Returns direct children lazily; the schema allows at most one merge cell
                // container, so this yields zero or one element.
                return this.m_implobj == null ? null : this.m_implobj.Elements<DocumentFormat.OpenXml.Spreadsheet.MergeCells>();
            }
        }

        /// <summary>
        /// 获取列的单元格集合
        /// </summary>
        /// <param name="strColumnName"></param>
        /// <returns></returns>
        public IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Cell> CellsByColumn(string strColumnName)
        {
            // Lazily scans every cell in the sheet on each enumeration, ignoring case, so "ab"
            // matches a cell at "AB12"; requires a wrapped worksheet.
            return this.m_implobj.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>().Where(
                c => string.Compare(Cell.GetColumnName(c), strColumnName, true) == 0);
        }

        /// <summary>
        /// 获取行的单元格集合
        /// </summary>
        /// <param name="nRowIndex"></param>
        /// <returns></returns>
        public IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Cell> CellsByRow(uint nRowIndex)
        {
            IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Cell> cells = this.m_implobj.Descendants<DocumentFormat.OpenXml.Spreadsheet.Cell>();
            // Filtering is deferred, so every cell reference is parsed again on each enumeration;
            // a reference without digits makes GetRowIndex throw during enumeration, not at this
            // call.
            IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Cell> rowCells =
                cells.Where(c => Cell.GetRowIndex((string)c.CellReference) == nRowIndex);
            return rowCells;
        }
    
        /// <summary>
        /// 返回工作表列默认宽度
        /// </summary>
        public DocumentFormat.OpenXml.DoubleValue DefaultColumnWidth
        {
            get
            {
                /*
                 * 多次测试结果表明，excel默认值为8.43， 
                Is there a way to get the default column width of an excel sheet, that was not specifically formatted.
                sheetFormatProps.DefaultColumnWidth.Value像这样返回的是默认值8.38，
                但是实际上，如果在excel里面查看的话，excel默认应该是8.43（而不是8.38）。
                参考：https://stackoverflow.com/questions/33956866/is-there-a-way-to-get-the-default-column-width-of-an-excel-sheet-that-was-not-spe
                 */


                if (this.m_implobj == null)
                { 
                    return 8.43; // 未知数据源默认宽度
                }

                if (this.m_implobj.SheetFormatProperties == null)
                {
                    return 8.43; // 未知数据源默认宽度
                }

                if (this.m_implobj.SheetFormatProperties.DefaultColumnWidth == null)
                {
                    return 8.43; // 未知数据源默认宽度
                }

                return this.m_implobj.SheetFormatProperties.DefaultColumnWidth;
            }
        }

        /// <summary>
        /// 返回工作表行默认高度
        /// </summary>
        public DocumentFormat.OpenXml.DoubleValue DefaultRowHeight
        {
            // Requires a wrapped worksheet: it reads SheetFormatProperties without checking
            // m_implobj first.
            get
            {
                /*
                 * 多次测试结果表明，Excel默认高度为15，
                 * 但是报表中定下的比率也是从15来的，只有把行高设置为15才能跟原报表的行高对齐
                 */
                if (this.m_implobj.SheetFormatProperties == null)
                {
                    return 15; // 未知数据源默认高度
                }
                if (this.m_implobj.SheetFormatProperties.DefaultRowHeight == null)
                {
                    return 15; // 未知数据源默认高度
                }
                return this.m_implobj.SheetFormatProperties.DefaultRowHeight;
            }
        }

        /// <summary>
        /// 新增列列信息，返回新增的Column
        /// </summary>
        /// <param name="cols"></param>
        /// <param name="indColumn"></param>
        /// <param name="dblWidth"></param>
        /// <returns></returns>
        public DocumentFormat.OpenXml.Spreadsheet.Column  AppendColumn(DocumentFormat.OpenXml.Spreadsheet.Columns cols, uint indColumn, double dblWidth)
        {
            DocumentFormat.OpenXml.Spreadsheet.Column col = new DocumentFormat.OpenXml.Spreadsheet.Column();
            // The width is multiplied by XmlsxMath.scaleCloumnWidth before storing; results above
            // 255 are replaced by 254, while exactly 255 is kept.
            col.Width = (DocumentFormat.OpenXml.DoubleValue)(dblWidth * XmlsxMath.scaleCloumnWidth);

            if (col.Width > 255)
            {
                col.Width = 254;
            }
            col.CustomWidth = (DocumentFormat.OpenXml.BooleanValue)true;
            // indColumn is zero-based and Min and Max are 1-based, so indColumn 0 defines column 1
            // (A); equal Min and Max limit the definition to that one column.
            col.Min = (DocumentFormat.OpenXml.UInt32Value)(indColumn + 1);
            col.Max = (DocumentFormat.OpenXml.UInt32Value)(indColumn + 1);
            // The column only goes into the given container; it reaches the worksheet once
            // AppendColumns is called with that container.
            cols.Append(col);

            return col;
        }

        /// <summary>
        /// 新增行，返回新增的Row
        /// </summary>
        /// <param name="sheetData"></param>
        /// <param name="indRow"></param>
        /// <param name="dblheight"></param>
        /// <returns></returns>
        public DocumentFormat.OpenXml.Spreadsheet.Row AppendRow(SheetData sheetData, uint indRow, double dblheight)
        {
            DocumentFormat.OpenXml.Spreadsheet.Row rowxml;

            double resV = GDI32.LPY() / GDI32.YRes();
            double resH = GDI32.LPX() / GDI32.XRes();
        
            rowxml = new DocumentFormat.OpenXml.Spreadsheet.Row();

            // Unlike AppendColumn, the index is stored unchanged, so indRow must already be
            // 1-based.
            rowxml.RowIndex = (DocumentFormat.OpenXml.UInt32Value)indRow;
            // The height is multiplied by XmlsxMath.scaleRowHeight, and CustomHeight marks it as
            // explicit so it is used instead of the sheet default.
            rowxml.Height = (DocumentFormat.OpenXml.DoubleValue)(dblheight * XmlsxMath.scaleRowHeight);
            rowxml.CustomHeight = (DocumentFormat.OpenXml.BooleanValue)true;

            // The row goes to the end of sheetData, so rows must be appended in ascending indRow
            // order.
            sheetData.Append(rowxml);

            return rowxml;
        }

        /// <summary>
        /// 追加列设置，在设置好每一个列设置后才能进行本操作
        /// </summary>
        /// <param name="cols"></param>
        public void AppendColumns(DocumentFormat.OpenXml.Spreadsheet.Columns cols)
        {
            if (this.m_implobj == null)
            {
                return;
            }

            // Does nothing without a wrapped worksheet, like the other Append methods; columns
            // belong after the dimension and before sheetData.
            this.m_implobj.Append(cols);
        }

        /// <summary>
        /// 写入工作表维度信息
        /// </summary>
        /// <param name="sheetDimension"></param>
        public void AppendSeetDimension(DocumentFormat.OpenXml.Spreadsheet.SheetDimension sheetDimension)
        {
            if (this.m_implobj == null)
            {
                return;
            }

            // The dimension comes first of these parts, so this call precedes the other Append
            // methods.
            this.m_implobj.Append(sheetDimension);
        }

        /// <summary>
        /// 写入工作表数据
        /// </summary>
        /// <param name="sheetData"></param>
        public void AppendSeetData(DocumentFormat.OpenXml.Spreadsheet.SheetData sheetData)
        {
            if (this.m_implobj == null)
            {
                return;
            }

            // sheetData must follow the column definitions and precede merge cells.
            this.m_implobj.Append(sheetData);
        }

        /// <summary>
        /// 写入合并单元格定义
        /// </summary>
        /// <param name="mergeCells"></param>
        public void AppendMergeCells(DocumentFormat.OpenXml.Spreadsheet.MergeCells mergeCells)
        {
            if (this.m_implobj == null)
            {
                return;
            }

            // Merge cells come after sheetData, so this is the last of the Append calls.
            this.m_implobj.Append(mergeCells);
        }

        /// <summary>
        /// 获取工作表数据
        /// </summary>
        public DocumentFormat.OpenXml.Spreadsheet.SheetData SheetData
        {
            get
            {
                // Only the first sheetData child is used; the result is null when there is none or
                // nothing is wrapped.
                return this.m_implobj == null ? null : this.m_implobj.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.SheetData>();
            }
        }

        /// <summary>
        /// 通过行序号获取行
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        public DocumentFormat.OpenXml.Spreadsheet.Row Row(uint rowIndex)
        {
            // Returns null when there is no worksheet or no sheetData; otherwise a row is always
            // returned, created if needed.
            DocumentFormat.OpenXml.Spreadsheet.Row row = null;
            if (this.m_implobj == null)
            {
                return row;
            }

            DocumentFormat.OpenXml.Spreadsheet.SheetData data = this.SheetData;
            if (data == null)
            {
                return row;
            }

            IEnumerable<DocumentFormat.OpenXml.Spreadsheet.Row> rows = data.Elements<DocumentFormat.OpenXml.Spreadsheet.Row>();            
            // Rows are matched by their stored RowIndex, not by position, and the first match
            // wins.
            if (rows.Where(r=>r.RowIndex == rowIndex).Count() > 0)
            {
                row = data.Elements<DocumentFormat.OpenXml.Spreadsheet.Row>().Where(r=>r.RowIndex == rowIndex).First<DocumentFormat.OpenXml.Spreadsheet.Row>();
            }
            else
            {
                // A missing row is appended at the end whatever its index, so asking for row 3
                // after row 5 exists places 3 after 5; requesting indexes in ascending order keeps
                // rows in order.
                row = new DocumentFormat.OpenXml.Spreadsheet.Row();
                row.RowIndex = rowIndex;
                data.Append(row);
            }


            return row;
        }
    }
}
