// Stand-in for the host SDK's add-in contract (TCDotNetInterfaces), which the host ships and
// which is not rebuilt: only the members that the project's parts implement and call.
using System;

namespace TCDotNetInterfaces
{
    public interface IOpenXMLXLS
    {
        int CreateDocument(String filePath);
        void SetEntryRC(int idDoc, int nRow, int nCol, Object val);
        void SetColWidth(int idDoc, int nCol, int nNewValue);
        void SaveDocument(int idDoc);
        void CloseDocument(int idDoc);
    }

    public interface ITurboCADPalette { }

    public interface ITurboCADRegen { }

    public interface ITurboCADSmartTieServer { }
}
