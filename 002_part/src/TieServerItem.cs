/*
 * Holds a smart tie server interface together with strings named for a DLL and class.
 */
using System;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/

    class TieServerItem
    {
        public String m_sDll;
        public String m_sClass;
        public ITurboCADSmartTieServer m_TieServer;
    }
