using System;
using System.Reflection;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/

partial class RalreBex
{
    /// <summary>
    /// Loads the formatted spreadsheet part by assembly name, as TCOpenXMLXLS does, and keeps the
    /// first exported class that implements IXmlsxExt. If none is found, pIXmlsxExt stays null.
    /// </summary>
    private RalreBex()
    {
        Assembly lib = Assembly.Load("Xmlsx");
        TypeFilter myFilter = new TypeFilter(TCFindInterfaces.TCFindInterface);

        foreach (System.Type myType in lib.GetExportedTypes())
        {
            if (myType.IsClass && myType.FindInterfaces(myFilter, "TCDotNetInterfaces.IXmlsxExt").Length > 0)
            {
                pIXmlsxExt = (IXmlsxExt)Activator.CreateInstance(myType);
                break;
            }
        }
    }

    /// <summary>
    /// Drops the loaded part; the next Instance access loads it again.
    /// </summary>
    private void DoneWithXmlsxExt()
    {
        pIXmlsxExt = null;
        if (_instance == this)
            _instance = null;
    }
}
