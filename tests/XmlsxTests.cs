using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Validation;
using A = DocumentFormat.OpenXml.Drawing;
using TCDotNetInterfaces;
using Xunit;

public class XmlsxTests
{
    // Widths and heights in points, as the host gives them: A1:B1 merged, C1, A2 to C2.
    static string Export()
    {
        string path = Path.Combine(Path.GetTempPath(), "xmlsx-" + Path.GetRandomFileName() + ".xlsx");
        var x = RalreBex.Instance;
        Assert.True(x.DocumentCreate(path, "Table"));
        x.DocumentSheetCreateColumns("Table", new[] { 60.0, 90.0, 30.0 }, 3, 2);
        x.DocumentSheetCreateRows("Table", new[] { 20.0, 35.0 }, 2);
        var red = new SolsaRexCellProp2 { clrTxtColor = 0x0000FF, clrCellBackgroundColor = 0xFFFFFF, clrCellFillColor = 0x00FF00 };
        var same = new SolsaRexCellProp2 { clrTxtColor = 0xFFFFFF, clrCellBackgroundColor = 0xFFFFFF, clrCellFillColor = 0xFFFFFF };
        x.DocumentSheetCreateCell("Table", 0, 0, "Title", 2, 1, 0, ref red);
        x.DocumentSheetCreateCell("Table", 0, 2, "C1", 4, 2, 0, ref red);
        x.DocumentSheetCreateCell("Table", 1, 0, "Left", 1, 0, 90, ref red);
        x.DocumentSheetCreateCell("Table", 1, 1, "B2", 0, 2, 0, ref same);
        x.DocumentSheetCreateCell("Table", 1, 2, "C2", 0, 2, 255, ref red);
        Assert.Equal(0x000000u, same.clrTxtColor); // text as the background: inverted
        x.DocumentSheetCreateMergeCells("Table", new[] { new SolsaRexMergeCellRange { column = 0, row = 0, nMergeWidth = 2, nMergeHeight = 1 } }, 1);
        Assert.True(x.DocumentSave());
        Assert.True(x.DocumentClose());
        return path;
    }

    [Fact]
    public void ExportWritesAValidFormattedSheet()
    {
        using (var doc = SpreadsheetDocument.Open(Export(), false))
        {
            Assert.Empty(new OpenXmlValidator().Validate(doc));
            var wb = doc.WorkbookPart;
            Assert.Equal("Table", wb.Workbook.Descendants<Sheet>().Single().Name.Value);
            var ws = wb.WorksheetParts.Single().Worksheet;
            Assert.Equal(new[] { 60.0, 90.0, 30.0 }, ws.Descendants<Column>().Select(c => System.Math.Round(c.Width.Value * 5.25, 9)));
            Assert.Equal(new[] { 20.0, 35.0 }, ws.Descendants<Row>().Select(r => r.Height.Value));
            Assert.Equal("A1:B1", ws.Descendants<MergeCell>().Single().Reference.Value);
            var styles = wb.WorkbookStylesPart.Stylesheet;
            var cell = ws.Descendants<Cell>().Single(c => c.CellReference == "A2");
            Assert.Equal("Left", cell.InnerText);
            var xf = styles.CellFormats.Elements<CellFormat>().ElementAt((int)cell.StyleIndex.Value);
            Assert.Equal(HorizontalAlignmentValues.Left, xf.Alignment.Horizontal.Value);
            Assert.Equal(VerticalAlignmentValues.Top, xf.Alignment.Vertical.Value);
            Assert.Equal(90u, xf.Alignment.TextRotation.Value);
            Assert.Equal("FFFF0000", styles.Fonts.Elements<Font>().ElementAt((int)xf.FontId.Value).Color.Rgb.Value);
            Assert.Equal("FF00FF00", styles.Fills.Elements<Fill>().ElementAt((int)xf.FillId.Value).PatternFill.ForegroundColor.Rgb.Value);
        }
    }

    [Fact]
    public void ImportReadsBackWhatExportWroteAndASecondSheet()
    {
        string path = Export();
        using (var doc = SpreadsheetDocument.Open(path, true))
        {
            var wb = doc.WorkbookPart;
            wb.AddNewPart<SharedStringTablePart>().SharedStringTable = new SharedStringTable(new SharedStringItem(new Text("shared")));
            var st = wb.WorkbookStylesPart.Stylesheet; // a tinted font colour, as Excel writes
            st.Fonts.Append(new Font(new FontSize { Val = 9 }, new Color { Rgb = "FF1F497D", Tint = -0.5 }));
            st.CellFormats.Append(new CellFormat { FontId = (uint)st.Fonts.ChildElements.Count - 1, FillId = 0 });
            // Theme 0 names the scheme's lt1, listed after dk1: here the system colour Window, tinted.
            wb.AddNewPart<ThemePart>().Theme = new A.Theme(new A.ThemeElements(new A.ColorScheme(new A.Dark1Color(new A.RgbColorModelHex { Val = "111111" }),
                new A.Light1Color(new A.SystemColor { Val = A.SystemColorValues.Window, LastColor = "FFFFFF" }))));
            st.Fonts.Append(new Font(new Color { Theme = 0, Tint = -0.5 }));
            st.CellFormats.Append(new CellFormat { FontId = (uint)st.Fonts.ChildElements.Count - 1, FillId = 0 });
            var part = wb.AddNewPart<WorksheetPart>();
            // Row 1 is not stored; one column definition spans A:B; A2 holds a string formula.
            part.Worksheet = new Worksheet(new Columns(new Column { Min = 1, Max = 2, Width = 20, CustomWidth = true }), new SheetData(new Row(
                new Cell { CellReference = "A2", DataType = CellValues.String, CellFormula = new CellFormula("\"a\"&\"b\""), CellValue = new CellValue("ab"), StyleIndex = (uint)st.CellFormats.ChildElements.Count - 1 },
                new Cell { CellReference = "B2", DataType = CellValues.SharedString, CellValue = new CellValue("0"), StyleIndex = (uint)st.CellFormats.ChildElements.Count - 2 }) { RowIndex = 2, Height = 30, CustomHeight = true }));
            wb.Workbook.Sheets.Append(new Sheet { Id = wb.GetIdOfPart(part), SheetId = 2, Name = "Second" });
        }

        var x = RalreBex.Instance;
        Assert.True(x.DocumentOpen(path));
        Assert.Equal(2u, x.DocumentSheetNames(out string[] names));
        Assert.Equal(new[] { "Table", "Second" }, names);
        Assert.Equal(3u, x.DocumentSheetColumnsCount("Table"));
        Assert.Equal(2u, x.DocumentSheetRowsCount("Table"));
        Assert.Equal(3u, x.DocumentSheetColumnWidths("Table", out double[] widths));
        Assert.Equal(new[] { 60.0, 90.0, 30.0 }, widths.Select(w => System.Math.Round(w, 9)));
        x.DocumentSheetRowHeights("Table", out double[] heights);
        Assert.Equal(new[] { 20.0, 35.0 }, heights);
        x.DocumentSheetColumnRefNames("Table", out string[] refs);
        Assert.Equal(new[] { "A", "B", "C" }, refs);

        Assert.Equal(2u, x.DocumentSheetColumnCells("Table", "A", out string[] text, out int[] horz, out int[] vert, out int[] rot, out SolsaRexCellProp[] props, out SolsaRexMergeCellInfo[] merge));
        Assert.Equal(new[] { "Title", "Left" }, text);
        Assert.Equal(new[] { 2, 1 }, horz);
        Assert.Equal(new[] { 1, 0 }, vert);
        Assert.Equal(new[] { 0, 90 }, rot);
        Assert.Equal(new[] { "FFFF0000", "FFFF0000" }, props.Select(p => p.strTxtColor));
        Assert.Equal(new[] { "FF00FF00", "FF00FF00" }, props.Select(p => p.strCellFillColor));
        Assert.Equal(11, props[0].nTxtHeight);
        Assert.Equal((false, 2u, 1u), (merge[0].bMerge, merge[0].nMergeWidth, merge[0].nMergeHeight));
        x.DocumentSheetColumnCells("Table", "B", out text, out horz, out vert, out rot, out props, out merge);
        Assert.Equal(new[] { "", "B2" }, text);
        Assert.Equal(new[] { true, false }, merge.Select(m => m.bMerge));
        Assert.Equal("FF000000", props[1].strTxtColor);
        x.DocumentSheetColumnCells("Table", "C", out text, out horz, out vert, out rot, out props, out merge);
        Assert.Equal(new[] { "C1", "C2" }, text);
        Assert.Equal(new[] { 4, 0 }, horz);
        Assert.Equal(new[] { 0, 255 }, rot);

        Assert.Equal(2u, x.DocumentSheetColumnsCount("Second"));
        Assert.Equal(2u, x.DocumentSheetRowsCount("Second"));
        x.DocumentSheetColumnCells("Second", "B", out text, out horz, out vert, out rot, out props, out merge);
        Assert.Equal(new[] { "", "shared" }, text);
        Assert.Equal(new[] { -1, -1 }, horz);
        Assert.Equal("FF0F243E", props[1].strTxtColor);
        x.DocumentSheetColumnCells("Second", "A", out text, out horz, out vert, out rot, out props, out merge);
        Assert.Equal(new[] { "", "ab" }, text);
        Assert.Equal("00808080", props[1].strTxtColor);
        x.DocumentSheetColumnWidths("Second", out widths);
        Assert.Equal(new[] { 105.0, 105.0 }, widths);
        x.DocumentSheetRowHeights("Second", out heights);
        Assert.Equal(new[] { 15.0, 30.0 }, heights);
        Assert.True(x.DocumentClose());
    }

    [Fact]
    public void AMissingFileFailsToOpenAndAGoodOneStillOpens()
    {
        string path = Export();
        var x = RalreBex.Instance;
        Assert.False(x.DocumentOpen(path + ".missing"));
        Assert.True(x.DocumentOpen(path));
        Assert.Equal(1u, x.DocumentSheetNames(out string[] names));
        Assert.True(x.DocumentClose());
    }
}
