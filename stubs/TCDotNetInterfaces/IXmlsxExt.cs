// Stand-in for the host SDK's formatted spreadsheet contract (TCDotNetInterfaces), which the host
// ships and which is not rebuilt: IXmlsxExt as 002's RalreBex calls it and 003's CRalreBex
// implements it, and the structs they pass.
using System;

namespace TCDotNetInterfaces
{
    public struct SolsaRexCellProp
    {
        public String strTxtColor;
        public double nTxtHeight;
        public String strCellFillColor;
    }

    // Colours are COLORREF values (0x00BBGGRR).
    public struct SolsaRexCellProp2
    {
        public uint clrTxtColor;
        public uint clrCellBackgroundColor;
        public uint clrCellFillColor;
    }

    public struct SolsaRexMergeCellInfo
    {
        public bool bMerge;
        public uint nMergeWidth;
        public uint nMergeHeight;
    }

    public struct SolsaRexMergeCellRange
    {
        public uint column;
        public uint row;
        public uint nMergeWidth;
        public uint nMergeHeight;
    }

    public interface IXmlsxExt
    {
        bool DocumentOpen(String filePath);
        bool DocumentCreate(String filePath, String sheetName);
        bool DocumentClose();
        bool DocumentSave();
        uint DocumentSheetNames(out String[] strSheetNames);
        uint DocumentSheetColumnsCount(String strSheetName);
        uint DocumentSheetRowsCount(String strSheetName);
        uint DocumentSheetColumnWidths(String strSheetName, out double[] dblSheetColumnWidths);
        uint DocumentSheetCreateColumns(String strSheetName, double[] dblSheetColumnWidths, uint nCnt, uint nCntRows);
        uint DocumentSheetCreateRows(String strSheetName, double[] dblSheetRowHeights, uint nCntRows);
        uint DocumentSheetCreateCell(String strSheetName, uint indRow, uint indCol, String cell_text, int nAlignHorz, int nAlignVert, uint nRot, ref SolsaRexCellProp2 propCell);
        uint DocumentSheetRowHeights(String strSheetName, out double[] dblSheetRowHeights);
        uint DocumentSheetColumnRefNames(String strSheetName, out String[] strColumnRefNames);
        uint DocumentSheetColumnCells(String strSheetName, String strColumnName, out String[] strSheetSheetColumnCells, out int[] nAlignHorz, out int[] nAlignVert, out int[] nRot, out SolsaRexCellProp[] propCellss, out SolsaRexMergeCellInfo[] mergeCellsInfo);
        uint DocumentSheetCreateMergeCells(String strSheetName, SolsaRexMergeCellRange[] mergeCellsRanges, uint nCnt);
    }
}
