// Stand-in declaration of OLE Automation's stdole.IPictureDisp (the picture interface that
// AxHost.GetIPictureDispFromPicture gives back), for 001_ChainTool's local-menu picture.
using System.Runtime.InteropServices;

namespace stdole
{
    [ComImport, Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IPictureDisp
    {
    }
}
