/*
 * Holds a native facet slot and exposes it as a disposable managed object. GetInternalObject
 * returns null or the pointer from Module1.GetFacetHandle, and toObject wraps that pointer as a
 * runtime-callable object. Detach passes the slot to Module1.ResetFacetSlot. Both Dispose(true)
 * and the finalizer's Dispose(false) end in FreeUnmanaged. FreeUnmanaged calls DestroyFacetSlot
 * and then DeleteFacetSlot only when ReleaseFacetRef returns true.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GXSURFACE
{
    public partial class Facet : System.IDisposable
    {
        private static ulong sm_nNextID;

        /// <summary>
        /// Null marks an empty or released wrapper; GetInternalObject then returns null and
        /// FreeUnmanaged skips all work.
        /// </summary>
        private unsafe FacetSlot* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        static Facet()
        {
            Facet.sm_nNextID = (ulong)1;
        }

        ~Facet()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Leaves m_pUnMngdObject untouched, so Dispose still runs the release on this slot.
        /// </summary>
        internal unsafe void Detach()
        {
            if ((void*)this.m_pUnMngdObject != null)
            {
                Module1.ResetFacetSlot(this.m_pUnMngdObject);
            }
        }

        internal unsafe PRILENOR.IFacet* GetInternalObject()
        {
            PRILENOR.IFacet* pUnMngd;
            if ((void*)this.m_pUnMngdObject == null)
            {
                pUnMngd = null;
            }
            else
            {
                pUnMngd = Module1.GetFacetHandle(this.m_pUnMngdObject);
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
                // The pointer is nulled after this whatever the result, so later Dispose calls and
                // the finalizer return immediately.
                if (Module1.ReleaseFacetRef(this.m_pUnMngdObject))
                {
                    Module1.DestroyFacetSlot(this.m_pUnMngdObject);
                    void* pDealloc = Module1.DeleteFacetSlot(this.m_pUnMngdObject, 1);
                }
                this.m_pUnMngdObject = null;
            }
        }

        public unsafe object toObject()
        {
            object objectForIUnknown;
            PRILENOR.IFacet* pUnMngd = GetInternalObject();
            // Once disposed, IntPtr.Zero reaches Marshal.GetObjectForIUnknown, which throws
            // ArgumentNullException.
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
