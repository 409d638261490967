/*
 * Loads the TCOpenXMLExt assembly by name and creates an instance of the first exported class that
 * implements IOpenXMLXLS. That object is exposed through a lazily built singleton that also
 * implements IOpenXMLXLS. Each member forwards to the inner object when one was found. Without
 * one, CreateDocument returns -1 and the other members do nothing. The other members take the
 * integer id that CreateDocument returns.
 */
using System;
using System.Reflection;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/

class TCOpenXMLXLS : IOpenXMLXLS
{
    static IOpenXMLXLS _instance = null;
    IOpenXMLXLS pOpenXmlXls = null;

    private TCOpenXMLXLS()
    {
        Assembly lib = null;
        System.Type myType = null;
        System.Type[] myTypes = null;
        System.Type[] intfs = null;
        IOpenXMLXLS iFormatter = null;
        TypeFilter myFilter = null;
        
        String assemblyName = "TCOpenXMLExt";

        // Assembly.Load throws if the assembly cannot be found; the exception then leaves the
        // Instance getter and _instance stays null.
        lib = Assembly.Load(assemblyName);
        myFilter = new TypeFilter(TCFindInterfaces.TCFindInterface);

        myTypes = lib.GetExportedTypes();
        for (int i = 0; i < myTypes.Length; i++)
        {
            myType = myTypes[i];
            if (myType.IsClass)
            {
                // The match is by the interface's full name string; the break below keeps only the
                // first matching class, in export order.
                intfs = myType.FindInterfaces(myFilter, "TCDotNetInterfaces.IOpenXMLXLS");
                if (intfs.Length > 0)
                {
                    iFormatter = (IOpenXMLXLS)Activator.CreateInstance(myType);
                    pOpenXmlXls = iFormatter;
                    break;
                }
            }
        }
    }

    public static IOpenXMLXLS Instance
    {   
        get 
        {
            if (_instance == null)
            {
                _instance = new TCOpenXMLXLS();
            }
            return _instance;
        }

        // The setter is empty, so assigning Instance has no effect.
        set
        { }
    }

    #region IOpenXMLXLS Members

    public int CreateDocument(String filePath)
    {
        if (pOpenXmlXls != null)
            return pOpenXmlXls.CreateDocument(filePath);
        else
            return -1;
    }

    public void SetEntryRC(int idDoc, int nRow, int nCol, Object val)
    {
        if (pOpenXmlXls != null)
            pOpenXmlXls.SetEntryRC(idDoc, nRow, nCol, val);
    }

    public void SetColWidth(int idDoc, int nCol, int nNewValue)
    {
        if (pOpenXmlXls != null)
            pOpenXmlXls.SetColWidth(idDoc, nCol, nNewValue);
    }

    public void SaveDocument(int idDoc)
    {
        if (pOpenXmlXls != null)
            pOpenXmlXls.SaveDocument(idDoc);
    }

    public void CloseDocument(int idDoc)
    {
        if (pOpenXmlXls != null)
            pOpenXmlXls.CloseDocument(idDoc);
    }
    #endregion
}
