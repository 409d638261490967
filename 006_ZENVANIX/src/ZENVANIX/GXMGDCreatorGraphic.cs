/*
 * Turns a native IGraphic address into a managed Graphic. CreateFromDispatch reinterprets the
 * IntPtr as PRILENOR.IGraphic* and hands it, along with bXApp, to Module1.WrapGraphic, returning
 * that result directly. The creator has no fields and holds nothing open between calls.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorGraphic : IDisposable
    {
        public GXMGDCreatorGraphic()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        public unsafe Graphic CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            Graphic graphic;
            // IntPtr.Zero turns into a null pointer here and reaches WrapGraphic unchecked, so
            // whatever happens on null is up to WrapGraphic.
            PRILENOR.IGraphic* pointer = (PRILENOR.IGraphic*) intptrDispObj.ToPointer();
            graphic = Module1.WrapGraphic(pointer, bXApp);
            return graphic;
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
