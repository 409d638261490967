/*
 * A TypeFilter for Type.FindInterfaces that matches an interface when its full type name string
 * equals the criteria object's string.
 */
using System;  
using System.Runtime.InteropServices; 
public class TCFindInterfaces
{
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool TCFindInterface(Type typeObj, Object criteriaObj)
    {
        if(typeObj.ToString().Equals(criteriaObj.ToString()) )
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
