using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Validation;
using Xunit;

public class SpreadsheetExportTests
{
    [Fact]
    public void ProxyWritesCellsAndWidthsThatReadBack()
    {
        string path = Path.Combine(Path.GetTempPath(), "export-" + Path.GetRandomFileName() + ".xlsx");
        var xls = TCOpenXMLXLS.Instance;
        int id = xls.CreateDocument(path);
        Assert.True(id > 0);
        // Row 2 first, and AB2 before C2; 12.5 under a culture that writes "12,5".
        xls.SetEntryRC(id, 2, 28, "+1");
        xls.SetEntryRC(id, 2, 3, "C");
        xls.SetEntryRC(id, 1, 1, "Name");
        var culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try { xls.SetEntryRC(id, 1, 2, 12.5); } finally { Thread.CurrentThread.CurrentCulture = culture; }
        xls.SetColWidth(id, 2, 30);
        xls.SetColWidth(id, 1, 10);
        xls.SetEntryRC(id + 100, 1, 1, "ignored");
        xls.SaveDocument(id);
        xls.CloseDocument(id);

        using (var doc = SpreadsheetDocument.Open(path, false))
        {
            Assert.Empty(new OpenXmlValidator().Validate(doc));
            var ws = doc.WorkbookPart.WorksheetParts.Single().Worksheet;
            var cells = ws.Descendants<Cell>().ToDictionary(c => c.CellReference.Value);
            Assert.Equal("Name", cells["A1"].CellValue.Text);
            Assert.Equal(CellValues.String, cells["A1"].DataType.Value);
            Assert.Equal(CellValues.Number, cells["B1"].DataType.Value);
            Assert.Equal("12.5", cells["B1"].CellValue.Text);
            Assert.Equal(new[] { "A1", "B1", "C2", "AB2" }, ws.Descendants<Cell>().Select(c => c.CellReference.Value));
            Assert.Equal(CellValues.String, cells["AB2"].DataType.Value);
            Assert.Equal(new[] { (1u, 10.0), (2u, 30.0) }, ws.Descendants<Column>().Select(c => (c.Min.Value, c.Width.Value)));
        }
    }
}
