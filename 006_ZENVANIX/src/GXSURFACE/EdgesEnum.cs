/*
 * Enumerator over edge items that keeps a native buffer in m_pUnMngdObject and the current edge in
 * pCurrent. Dispose(true) goes through DisposeManaged to FreeUnmanaged, Dispose(false) calls
 * FreeUnmanaged directly, and Dispose() then suppresses finalization.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GXSURFACE
{
    public partial class EdgesEnum : System.IDisposable, IEnumerator
    {
        private unsafe NativeBuffer32B* m_pUnMngdObject;

        /// <summary>
        /// The current element, held as an edge interface pointer.
        /// </summary>
        unsafe PRILENOR.IEdge* pCurrent;


        private bool m_bXApp;

        private void DisposeManaged()
        {
            this.FreeUnmanaged();
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.DisposeManaged();
            }
            else
            {
                this.FreeUnmanaged();
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            return this.m_bXApp;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
