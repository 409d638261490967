/*
 * Builds a managed GraphicSet around a native one. The caller passes the native object's address
 * as an IntPtr. CreateFromDispatch reads it as a PRILENOR.GraphicSet pointer and returns
 * Module1.CreateGraphicSet's result for that pointer and the bXApp flag.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorGraphicSet : IDisposable
    {
        public GXMGDCreatorGraphicSet()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        public unsafe GraphicSet CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            GraphicSet set;
            PRILENOR.GraphicSet* pointer = (PRILENOR.GraphicSet*) intptrDispObj.ToPointer();
            set = Module1.CreateGraphicSet(pointer, bXApp);
            return set;
        }

        /// <summary>
        /// disposing is true when called from Dispose(). The standard pattern reserves false for a
        /// finalizer, and this class declares none. Both paths reach the empty DisposeUnmanaged.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.DisposeUnmanaged();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
