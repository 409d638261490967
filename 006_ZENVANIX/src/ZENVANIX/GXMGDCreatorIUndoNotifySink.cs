/*
 * Gives managed code an IUndoNotifySink for a native PRILENOR.IUndoNotifySink. CreateFromDispatch
 * reinterprets the IntPtr argument as that pointer type and returns whatever
 * Module1.CreateUndoNotifySink makes of it and the bXApp flag. The creator holds no state of its
 * own.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorIUndoNotifySink : IDisposable
    {
        public GXMGDCreatorIUndoNotifySink()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        /// <summary>
        /// This method adds or releases no reference on the native object; any such handling is
        /// left to CreateUndoNotifySink.
        /// </summary>
        public unsafe IUndoNotifySink CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            IUndoNotifySink sink;
            PRILENOR.IUndoNotifySink* pointer = (PRILENOR.IUndoNotifySink*) intptrDispObj.ToPointer();
            sink = Module1.CreateUndoNotifySink(pointer, bXApp);
            return sink;
        }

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
