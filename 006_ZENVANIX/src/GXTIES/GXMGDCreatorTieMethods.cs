/*
 * Factory that creates a managed TieMethods wrapper from a raw pointer received as an IntPtr.
 * CreateFromDispatch reinterprets the pointer as a tie-methods object without checking it and
 * forwards it, with bXApp, to Module1.WrapTieMethods. It returns that call's result unchanged. The
 * factory owns nothing, and FreeUnmanaged is empty, so Dispose only suppresses the finalizer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GXTIES
{
    public class GXMGDCreatorTieMethods : System.IDisposable
    {
        public GXMGDCreatorTieMethods()
        {
        }

        ~GXMGDCreatorTieMethods()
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
        /// The caller must pass a pointer to a tie-methods object; a zero IntPtr reaches
        /// WrapTieMethods as null.
        /// </summary>
        public unsafe TieMethods CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            TieMethods tieMethods;
            PRILENOR.TieMethods* pUnMngd = (PRILENOR.TieMethods*)((void*)intptrDispObj);
            TieMethods tieMethod = Module1.WrapTieMethods(pUnMngd, bXApp);
            tieMethods = tieMethod;
            return tieMethods;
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
