/*
 * Provides a managed IGlobal for a native IGlobal interface. The address arrives as an IntPtr, is
 * cast to PRILENOR.IGlobal*, and is passed with bXApp to Module1.CreateGlobal, whose result is
 * returned unchanged. Nothing is stored on the creator.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorIGlobal : IDisposable
    {
        public GXMGDCreatorIGlobal()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        public unsafe IGlobal CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            IGlobal global;
            PRILENOR.IGlobal* pointer = (PRILENOR.IGlobal*) intptrDispObj.ToPointer();
            global = Module1.CreateGlobal(pointer, bXApp);
            return global;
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

        /// <summary>
        /// SuppressFinalize after Dispose(true) keeps the runtime from finalizing this object. The
        /// disposal work itself reduces to DisposeManaged calling the empty DisposeUnmanaged.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
