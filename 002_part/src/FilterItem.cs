/*
 * Holds a filter text string together with an integer flags field.
 */
using System;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/

class FilterItem
{
    public String FilterText;
    public int m_Flags;
}
