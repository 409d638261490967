/*
 * Factory that produces a managed TieSet wrapper from a raw pointer. CreateFromDispatch casts the
 * IntPtr to a tie-set pointer without validation and passes it, with bXApp, to Module1.WrapTieSet,
 * returning the wrapper it gets back. The factory keeps no state, and its empty FreeUnmanaged
 * means disposal releases nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GXTIES
{
    public class GXMGDCreatorTieSet : System.IDisposable
    {
        public GXMGDCreatorTieSet()
        {
        }

        ~GXMGDCreatorTieSet()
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
        /// intptrDispObj must point at a tie set; the unchecked cast passes any value, including
        /// zero, on as given.
        /// </summary>
        public unsafe TieSet CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            TieSet tieSet;
            PRILENOR.TieSet* pUnMngd = (PRILENOR.TieSet*)((void*)intptrDispObj);
            TieSet tieSetif = Module1.WrapTieSet(pUnMngd, bXApp);
            tieSet = tieSetif;
            return tieSet;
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
