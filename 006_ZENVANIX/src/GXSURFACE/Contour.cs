/*
 * Holds a native contour handle in m_pUnMngdObject and lets managed code reach it.
 * GetInternalObject reads the interface pointer out of that handle, toObject wraps the pointer as
 * a runtime-callable object, and Detach passes the handle to Module1.ClearContourSlot. Explicit
 * Dispose and the finalizer both end in FreeUnmanaged. FreeUnmanaged frees the handle only when
 * the reference release returns true, and clears the field either way.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GXSURFACE
{
    public partial class Contour : System.IDisposable
    {
        private static ulong sm_nNextID;

        /// <summary>
        /// Null means no native object is held; GetInternalObject then returns null and
        /// FreeUnmanaged returns at once.
        /// </summary>
        private unsafe ContourHandle* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        static Contour()
        {
            Contour.sm_nNextID = (ulong)1;
        }

        ~Contour()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// The field stays set after this call, so a later Dispose still runs the release path on
        /// the same handle.
        /// </summary>
        internal unsafe void Detach()
        {
            if ((void*)this.m_pUnMngdObject != null)
            {
                Module1.ClearContourSlot(this.m_pUnMngdObject);
            }
        }

        internal unsafe PRILENOR.IContour* GetInternalObject()
        {
            PRILENOR.IContour* pUnMngd;
            if ((void*)this.m_pUnMngdObject == null)
            {
                pUnMngd = null;
            }
            else
            {
                pUnMngd = Module1.PeekContourHandle(this.m_pUnMngdObject);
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
                // The field is nulled even when this returns false, so a repeated Dispose or the
                // finalizer finds null and does nothing more.
                if (Module1.ReleaseContourRef(this.m_pUnMngdObject))
                {
                    Module1.DestroyContourHandle(this.m_pUnMngdObject);
                    void* pDealloc = Module1.DeleteContourHandle(this.m_pUnMngdObject, 1);
                }
                this.m_pUnMngdObject = null;
            }
        }

        public unsafe object toObject()
        {
            object objectForIUnknown;
            PRILENOR.IContour* pUnMngd = GetInternalObject();
            // After disposal the pointer is null, and Marshal.GetObjectForIUnknown throws
            // ArgumentNullException when given IntPtr.Zero.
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
