/*
 * Factory that turns a raw pointer received from unmanaged code into a managed Contour wrapper.
 * CreateFromDispatch casts the IntPtr to a contour interface pointer without checking it and
 * passes it, with bXApp, to Module1.WrapContour. FreeUnmanaged has an empty body, so disposing the
 * factory releases nothing, and Dispose() only suppresses the finalizer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GXSURFACE
{
    public class GXMGDCreatorContour : System.IDisposable
    {
        public GXMGDCreatorContour()
        {
        }

        ~GXMGDCreatorContour()
        {
            this.Dispose(false);
        }

        private void DisposeManaged()
        {
            this.FreeUnmanaged();
        }

        private void FreeUnmanaged()
        {
        }

        /// <summary>
        /// intptrDispObj must already point at a contour interface, because the cast below does not
        /// check it and a zero value is passed on as null.
        /// </summary>
        public unsafe Contour CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            Contour contour;
            PRILENOR.IContour* pUnMngd = (PRILENOR.IContour*)((void*)intptrDispObj);
            Contour contours = Module1.WrapContour(pUnMngd, bXApp);
            contour = contours;
            return contour;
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
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
