/*
 * Holds a regen interface with strings named for a DLL and class.
 */
using System;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/

class RegenItem
{
    public String m_sDll;
    public String m_sClass;
    public ITurboCADRegen m_Regen;
} 
