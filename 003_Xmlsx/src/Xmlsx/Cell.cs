/*
 * Wraps an OpenXml spreadsheet cell and turns its stored form into display text and coordinates.
 * GetCellValue takes the raw text from the cell value or the inline string, then reinterprets it
 * by data type, looking up shared strings through CRalreBex. ColumnName, RowIndex and the static
 * helpers split an A1-style reference with regular expressions. The worksheet wrapper's column and
 * row filters call the static helpers for every cell.
 */
using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using System.Text.RegularExpressions;
using RalreBex;

namespace Xmlsx
{
    public class Cell: IDisposable
    {
        private DocumentFormat.OpenXml.Spreadsheet.Cell m_implobj = null;

        public Cell(DocumentFormat.OpenXml.Spreadsheet.Cell implobj)
        {
            m_implobj = implobj;
        }

        public void Dispose()
        {
            m_implobj = null;
        }

        public static implicit operator DocumentFormat.OpenXml.Spreadsheet.Cell(Cell obj)
        {
            return obj.m_implobj;
        }

        public static implicit operator Cell(DocumentFormat.OpenXml.Spreadsheet.Cell implobj)
        {
            return new Cell(implobj);
        }

        public DocumentFormat.OpenXml.EnumValue<DocumentFormat.OpenXml.Spreadsheet.CellValues> DataType
        {
            get { return this.m_implobj == null ? null : this.m_implobj.DataType; }
        }

        public string CellValueText
        {
            get
            {
                // With no wrapped cell, GetCellValue hits a null reference inside its try block
                // and returns an empty string.
                return Cell.GetCellValue(this.m_implobj);
            }

        }

        public DocumentFormat.OpenXml.StringValue CellReference
        {
            get { return this.m_implobj == null ? null : this.m_implobj.CellReference; }
        }

        public int StyleIndex
        {
            // 0 both when no cell is wrapped and when the cell has no style attribute; otherwise
            // the style index cast to int.
            get { return (int)(this.m_implobj == null ? 0 : this.m_implobj.StyleIndex == null ? 0 : this.m_implobj.StyleIndex == null ? 0 : (uint)this.m_implobj.StyleIndex); }
        }

        /// <summary>
        /// 返回列名( A / B / C)
        /// </summary>
        public string ColumnName
        {
            get
            {
                if (this.m_implobj == null)
                {
                    return null;
                }

                // Takes the first run of letters, e.g. "AB12" gives "AB"; a reference with no
                // letters gives an empty string.
                Regex letters = new Regex("[A-Za-z]+");
                Match match = letters.Match(this.CellReference);

                return match.Value;
            }
        }

        /// <summary>
        /// 返回行号
        /// </summary>
        public UInt32 RowIndex
        {
            get
            {
                if (this.m_implobj == null)
                {
                    return 0;
                }

                // Takes the first run of digits, e.g. "AB12" gives 12; with no digits the match
                // value is empty and UInt32.Parse throws a FormatException.
                Regex digits = new Regex("\\d+");
                Match match = digits.Match(this.CellReference);

                return UInt32.Parse(match.Value);
            }
        }

        /// <summary>
        /// 返回单元格字符串值
        /// </summary>
        /// <param name="xmlsxcell"></param>
        /// <returns></returns>
        static public string GetCellValue(DocumentFormat.OpenXml.Spreadsheet.Cell xmlsxcell)
        {
            // Whatever value holds when an exception occurs is returned, because the catch below
            // swallows every error; a null cell therefore yields "".
            string value = "";
            try
            {
                if (xmlsxcell.DataType != null)
                {
                    value = xmlsxcell.CellValue != null ? xmlsxcell.CellValue.InnerText : (xmlsxcell.InlineString != null ? xmlsxcell.InlineString.InnerText : "");
                    switch (xmlsxcell.DataType.Value)
                    {
                        case CellValues.Boolean:
                            // Any stored text other than "0", including an empty string, reads as
                            // TRUE.
                            switch (value)
                            {
                                case "0":
                                    value = "FALSE";
                                    break;
                                default:
                                    value = "TRUE";
                                    break;
                            }
                            break;
                        case CellValues.Date:
                            // The text is read as an OLE Automation date number and printed as a
                            // short date in the current culture; non-numeric text makes
                            // double.Parse throw, so the raw text is returned.
                            value = DateTime.FromOADate(double.Parse(value)).ToShortDateString();
                            break;
                        case CellValues.Error:
                            value = "##Error##: " + value;
                            break;
                        case CellValues.SharedString:
                            // The text is an index into the shared string table; if no table is
                            // available or the index does not parse, the index text itself is
                            // returned.
                            if (CRalreBex.StringTable() != null)
                            {
                                value = CRalreBex.StringTable().StringAt(int.Parse(value));
                            }
                            break;
                        default:
                            // nothing to do
                            break;
                    }
                }
                else
                {
                    // Without a data type only the cell value is read, so an inline string on such
                    // a cell gives an empty string.
                    if (xmlsxcell.CellValue != null)
                    {
                        value = xmlsxcell.CellValue.InnerText;
                    }
                    // nothing to do
                }
            }
            catch
            { }

            return value;
        }

        static public string GetColumnName(DocumentFormat.OpenXml.Spreadsheet.Cell xmlsxcell)
        {
            Regex letters = new Regex("[A-Za-z]+");
            Match match = letters.Match(xmlsxcell.CellReference);

            return match.Value;
        }

        static public string GetColumnName(string strReference)
        {
            Regex letters = new Regex("[A-Za-z]+");
            Match match = letters.Match(strReference);

            return match.Value;
        }

        static public uint GetRowIndex(string strReference)
        {
            Regex digits = new Regex("\\d+");
            Match match = digits.Match(strReference);

            return uint.Parse(match.Value);
        }
    }
}
