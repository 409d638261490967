/*
 * Factory that builds a managed Contours wrapper from a raw pointer. CreateFromDispatch
 * reinterprets the IntPtr as a contour collection pointer and forwards it, with bXApp, to
 * Module1.WrapContoursCollection, returning whatever that call gives back. The factory holds no
 * state, and its FreeUnmanaged is empty, so Dispose has nothing to free.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GXSURFACE
{
    public class GXMGDCreatorContours : System.IDisposable
    {
        public GXMGDCreatorContours()
        {
        }

        ~GXMGDCreatorContours()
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
        /// The caller must pass a pointer to a contour collection; the cast is unchecked, so the
        /// value goes on to the wrap call as given.
        /// </summary>
        public unsafe Contours CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            Contours contour;
            PRILENOR.Contours* pUnMngd = (PRILENOR.Contours*)((void*)intptrDispObj);
            Contours contours = Module1.WrapContoursCollection(pUnMngd, bXApp);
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
