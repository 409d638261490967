/*
 * Wraps a native handle to a contour collection and exposes it as a disposable managed object.
 * GetInternalObject returns null or the pointer from Module1.PeekContoursHandle, and toObject
 * turns that pointer into a runtime-callable object. Detach hands the handle to
 * Module1.ClearContoursSlot without dropping it. Dispose(true), which comes from Dispose(), and
 * Dispose(false), which comes from the finalizer, both reach FreeUnmanaged. FreeUnmanaged destroys
 * and deletes the handle only if ReleaseContoursRef returns true.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GXSURFACE
{
    public partial class Contours : System.IDisposable
    {
        private static ulong sm_nNextID;

        /// <summary>
        /// A null value marks the wrapper as empty or already released, and every method here
        /// checks for it before use.
        /// </summary>
        private unsafe NativeBuffer32L* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        static Contours()
        {
            Contours.sm_nNextID = (ulong)1;
        }

        ~Contours()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// m_pUnMngdObject is not cleared here, so FreeUnmanaged still sees the handle afterwards.
        /// </summary>
        internal unsafe void Detach()
        {
            if ((void*)this.m_pUnMngdObject != null)
            {
                Module1.ClearContoursSlot(this.m_pUnMngdObject);
            }
        }

        internal unsafe PRILENOR.Contours* GetInternalObject()
        {
            PRILENOR.Contours* pUnMngd;
            if ((void*)this.m_pUnMngdObject == null)
            {
                pUnMngd = null;
            }
            else
            {
                pUnMngd = Module1.PeekContoursHandle(this.m_pUnMngdObject);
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
                // The pointer is set to null whatever this returns, which makes a second
                // FreeUnmanaged call a no-op.
                if (Module1.ReleaseContoursRef(this.m_pUnMngdObject))
                {
                    Module1.DestroyContoursHandle(this.m_pUnMngdObject);
                    void* pDealloc = Module1.DeleteContoursHandle(this.m_pUnMngdObject, 1);
                }
                this.m_pUnMngdObject = null;
            }
        }

        public unsafe object toObject()
        {
            object objectForIUnknown;
            PRILENOR.Contours* pUnMngd = GetInternalObject();
            // A disposed wrapper passes IntPtr.Zero here, which makes Marshal.GetObjectForIUnknown
            // throw ArgumentNullException.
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
