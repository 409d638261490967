/*
 * Holds a native edge handle and exposes it to managed callers as a disposable object.
 * GetInternalObject yields null or the pointer from Module1.GetEdgeHandle, and toObject wraps that
 * pointer through COM interop. Detach passes the handle to Module1.ResetEdgeSlot. Every Dispose
 * path ends in FreeUnmanaged, which frees the handle only when ReleaseEdgeRef returns true and
 * then nulls the field.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GXSURFACE
{
    public partial class Edge : System.IDisposable
    {
        private static ulong sm_nNextID;

        /// <summary>
        /// Null stands for no native edge, and GetInternalObject and FreeUnmanaged both
        /// short-circuit on it.
        /// </summary>
        private unsafe Element* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        static Edge()
        {
            Edge.sm_nNextID = (ulong)1;
        }

        ~Edge()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// m_pUnMngdObject keeps its value, so disposing afterwards still releases the handle.
        /// </summary>
        internal unsafe void Detach()
        {
            if ((void*)this.m_pUnMngdObject != null)
            {
                Module1.ResetEdgeSlot(this.m_pUnMngdObject);
            }
        }

        internal unsafe PRILENOR.IEdge* GetInternalObject()
        {
            PRILENOR.IEdge* pUnMngd;
            if ((void*)this.m_pUnMngdObject == null)
            {
                pUnMngd = null;
            }
            else
            {
                pUnMngd = Module1.GetEdgeHandle(this.m_pUnMngdObject);
            }
            return pUnMngd;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            return this.m_bXApp;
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

        private void DisposeManaged()
        {
            this.FreeUnmanaged();
        }

        unsafe void FreeUnmanaged()
        {
            if ((void*)this.m_pUnMngdObject != null)
            {
                // The field is cleared after this call regardless of the result, so FreeUnmanaged
                // runs its release at most once per wrapper.
                if (Module1.ReleaseEdgeRef(this.m_pUnMngdObject))
                {
                    Module1.DestroyEdgeHandle(this.m_pUnMngdObject);
                    void* pDealloc = Module1.DeleteEdgeHandle(this.m_pUnMngdObject, 1);
                }
                this.m_pUnMngdObject = null;
            }
        }

        public unsafe object toObject()
        {
            object objectForIUnknown;
            PRILENOR.IEdge* pUnMngd = GetInternalObject();
            // Throws ArgumentNullException once the wrapper is disposed, because the internal
            // pointer is then null.
            objectForIUnknown = Marshal.GetObjectForIUnknown(new IntPtr((void*)pUnMngd));
            return objectForIUnknown;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
