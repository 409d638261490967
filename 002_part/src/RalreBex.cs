/*
 * Presents an IXmlsxExt spreadsheet extension through a lazily created singleton that also
 * implements IXmlsxExt. Every member passes its arguments unchanged to the object held in
 * pIXmlsxExt, provided that field is non-null. When the field is null, boolean members return
 * false, count members return 0 and out arrays are null. No member adds checks of its own, so
 * argument validation and the meaning of a returned count belong to the inner extension.
 * Dispose(true) runs DoneWithXmlsxExt and then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/

partial class RalreBex : IXmlsxExt, IDisposable
{
    /// <summary>
    /// Built on the first read of Instance, and returned by every later read because nothing resets
    /// it.
    /// </summary>
    static IXmlsxExt _instance = null;
    /// <summary>
    /// Every interface member forwards to this object; while it is null, each member returns its
    /// failure value.
    /// </summary>
    IXmlsxExt pIXmlsxExt = null;

    public static IXmlsxExt Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new RalreBex();
            }
            return _instance;
        }
    }

    #region IXmlsxExt Members

    [return: MarshalAs(UnmanagedType.U1)]
    public bool DocumentOpen(String filePath)
    {
        bool bRet = false;

        // The else branch assigns the same false that bRet already holds, so both paths report
        // failure identically.
        if (pIXmlsxExt != null)
            bRet = pIXmlsxExt.DocumentOpen(filePath);
        else
            bRet = false;

        return bRet;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool DocumentCreate(String filePath, String sheetName)
    {
        bool bRet = false;

        if (pIXmlsxExt != null)
            bRet = pIXmlsxExt.DocumentCreate(filePath, sheetName);
        else
            bRet = false;

        return bRet;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool DocumentClose()
    {
        bool bRet = false;

        if (pIXmlsxExt != null)
            bRet = pIXmlsxExt.DocumentClose();
        else
            bRet = false;

        return bRet;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool DocumentSave()
    {
        bool bRet = false;

        if (pIXmlsxExt != null)
            bRet = pIXmlsxExt.DocumentSave();
        else
            bRet = false;

        return bRet;
    }

    /// <summary>
    /// With no extension, the array comes back null.
    /// </summary>
    public uint DocumentSheetNames(out String[] strSheetNames)
    {
        uint cntRet = 0;
        // An out parameter must be assigned on every path, so it is cleared first and overwritten
        // only when the extension is called.
        strSheetNames = null;

        if (pIXmlsxExt != null)
            cntRet = pIXmlsxExt.DocumentSheetNames(out strSheetNames);
        else
            cntRet = 0;

        return cntRet;
    }

    /// <summary>
    /// Without an extension the result is 0, so a 0 cannot tell an empty sheet apart from a missing
    /// extension.
    /// </summary>
    public uint DocumentSheetColumnsCount(String strSheetName)
    {
        uint cntRet = 0;

        if (pIXmlsxExt != null)
            cntRet = pIXmlsxExt.DocumentSheetColumnsCount(strSheetName);
        else
            cntRet = 0;

        return cntRet;
    }

    /// <summary>
    /// Same as the column count: the extension's row count, or 0 when none is held.
    /// </summary>
    public uint DocumentSheetRowsCount(String strSheetName)
    {
        uint cntRet = 0;

        if (pIXmlsxExt != null)
            cntRet = pIXmlsxExt.DocumentSheetRowsCount(strSheetName);
        else
            cntRet = 0;

        return cntRet;
    }

    /// <summary>
    /// If nothing is loaded, the array is null and the count is 0.
    /// </summary>
    public uint DocumentSheetColumnWidths(String strSheetName, out double[] dblSheetColumnWidths)
    {
        uint cntRet = 0;
        dblSheetColumnWidths = null;

        if (pIXmlsxExt != null)
            cntRet = pIXmlsxExt.DocumentSheetColumnWidths(strSheetName, out dblSheetColumnWidths);
        else
            cntRet = 0;

        return cntRet;
    }

    /// <summary>
    /// The width array and both counts are passed through as given; this method does not compare
    /// nCnt with the array length.
    /// </summary>
    public uint DocumentSheetCreateColumns(String strSheetName, double[] dblSheetColumnWidths, uint nCnt, uint nCntRows)
    {
        uint cntRet = 0;

        if (pIXmlsxExt != null)
            cntRet = pIXmlsxExt.DocumentSheetCreateColumns(strSheetName, dblSheetColumnWidths, nCnt, nCntRows);
        else
            cntRet = 0;

        return cntRet;
    }

    /// <summary>
    /// Row heights and nCntRows are passed through unchanged, the same way as when creating
    /// columns.
    /// </summary>
    public uint DocumentSheetCreateRows(String strSheetName, double[] dblSheetRowHeights, uint nCntRows)
    {
        uint cntRet = 0;

        if (pIXmlsxExt != null)
            cntRet = pIXmlsxExt.DocumentSheetCreateRows(strSheetName, dblSheetRowHeights, nCntRows);
        else
            cntRet = 0;

        return cntRet;
    }

    /// <summary>
    /// propCell is passed by ref, so any change the extension makes to it reaches the caller; with
    /// no extension it stays as given and 0 is returned.
    /// </summary>
    public uint DocumentSheetCreateCell(String strSheetName, uint indRow, uint indCol, String cell_text, int nAlignHorz, int nAlignVert, uint nRot, ref SolsaRexCellProp2 propCell)
    {
        uint cntRet = 0;

        if (pIXmlsxExt != null)
            cntRet = pIXmlsxExt.DocumentSheetCreateCell(strSheetName, indRow, indCol, cell_text, nAlignHorz, nAlignVert, nRot, ref propCell);
        else
            cntRet = 0;

        return cntRet;
    }

    public uint DocumentSheetRowHeights(String strSheetName, out double[] dblSheetRowHeights)
    {
        uint cntRet = 0;
        // Cleared first so the out array is assigned on both paths; the extension fills it when
        // present.
        dblSheetRowHeights = null;

        if (pIXmlsxExt != null)
            cntRet = pIXmlsxExt.DocumentSheetRowHeights(strSheetName, out dblSheetRowHeights);
        else
            cntRet = 0;

        return cntRet;
    }

    public uint DocumentSheetColumnRefNames(String strSheetName, out String[] strColumnRefNames)
    {
        uint cntRet = 0;
        // Same pattern as the other out-array queries: the names come back null and the count 0
        // when no extension is held.
        strColumnRefNames = null;

        if (pIXmlsxExt != null)
            cntRet = pIXmlsxExt.DocumentSheetColumnRefNames(strSheetName, out strColumnRefNames);
        else
            cntRet = 0;

        return cntRet;
    }

    /// <summary>
    /// All six arrays are filled by the extension as out parameters. With no extension they come
    /// back null.
    /// </summary>
    public uint DocumentSheetColumnCells(String strSheetName, String strColumnName, out String[] strSheetSheetColumnCells, out int[] nAlignHorz, out int[] nAlignVert, out int[] nRot, out SolsaRexCellProp[] propCellss, out SolsaRexMergeCellInfo[] mergeCellsInfo)
    {
        uint cntRet = 0;
        // All six outs are cleared in one statement, so each is assigned before the conditional
        // call.
        strSheetSheetColumnCells = null; nAlignHorz = null; nAlignVert = null; nRot = null; propCellss = null; mergeCellsInfo = null;

        if (pIXmlsxExt != null)
            cntRet = pIXmlsxExt.DocumentSheetColumnCells(strSheetName, strColumnName, out strSheetSheetColumnCells, out nAlignHorz, out nAlignVert, out nRot, out propCellss, out mergeCellsInfo);
        else
            cntRet = 0;

        return cntRet;
    }

    /// <summary>
    /// The range array and nCnt go to the extension unchanged; no count is derived from the array
    /// here.
    /// </summary>
    public uint DocumentSheetCreateMergeCells(String strSheetName, SolsaRexMergeCellRange[] mergeCellsRanges, uint nCnt)
    {
        uint cntRet = 0;

        if (pIXmlsxExt != null)
            cntRet = pIXmlsxExt.DocumentSheetCreateMergeCells(strSheetName, mergeCellsRanges, nCnt);
        else
            cntRet = 0;

        return cntRet;
    }

    #endregion
    #region IDisposable Members

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
    {
        if (bDisposing)
        {
            // Cleanup runs only on the explicit-dispose path; a false argument does nothing.
            DoneWithXmlsxExt();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // After explicit disposal the garbage collector is told that no finalizer needs to run for
        // this object.
        GC.SuppressFinalize(this);
    }
    #endregion IDisposable Members
}
