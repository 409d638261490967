/*
 * Holds a tool interface with strings named for a DLL and class.
 */
using System;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/

class ToolItem
{
    public String m_sDll;
    public String m_sClass;
    public ITurboCADTool m_tool;

}
