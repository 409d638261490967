/*
 * Keeps one registry of ITurboCADSmartTieServer objects, keyed by string and shared by every
 * caller. The static constructor creates the dictionary before first use. AddTieServer stores an
 * entry under a name, and GetTieServer returns the stored interface. GetTieServer returns null
 * when the key is missing or the stored interface is null. Disposing runs an empty cleanup method,
 * so registrations outlive Dispose.
 */
using System;
using System.Collections.Generic;
/*DotNet_Plugin_Start->*/
using TCDotNetInterfaces;
/*<-DotNet_Plugin_End*/
using System.Runtime.InteropServices;

    class TieServerManager : IDisposable
    {
        static Dictionary<String, TieServerItem> m_TieServerList = null;

        public static ITurboCADSmartTieServer GetTieServer(String sCommand)
        {

            TieServerItem tieServerItem = null;
            tieServerItem = null;

            if (m_TieServerList.TryGetValue(sCommand, out tieServerItem) && tieServerItem.m_TieServer != null)
            {
                return tieServerItem.m_TieServer;
            }
            else
            {
                return null;
            }
        }


        public static void AddTieServer(String sTieServer, String sDll, String sClass, ITurboCADSmartTieServer pTieServer)
        {

            TieServerItem tieServerItem = null;
            tieServerItem = new TieServerItem();
 
            tieServerItem.m_sDll =  sDll;
            tieServerItem.m_sClass =  sClass;
            tieServerItem.m_TieServer = pTieServer;

            // Dictionary.Add throws ArgumentException for a key already present and
            // ArgumentNullException for a null key, so each name can be registered only once.
            m_TieServerList.Add(sTieServer, tieServerItem);
        }


        static TieServerManager() // static constructor
        {
            m_TieServerList = new Dictionary<String, TieServerItem>();
        }

        void DoneWithTieServerManager()
        {

        }
        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool bDisposing)
        {
            if (bDisposing)
            {
                DoneWithTieServerManager();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion IDisposable Members

    }
