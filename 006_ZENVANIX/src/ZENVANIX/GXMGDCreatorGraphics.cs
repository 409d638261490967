/*
 * Wraps a native Graphics object as a managed Graphics. CreateFromDispatch treats the incoming
 * IntPtr as a PRILENOR.Graphics pointer and returns the object Module1.WrapGraphicsObject builds
 * from it and bXApp. The class keeps no fields, and its dispose methods release nothing.
 */
namespace ZENVANIX
{
    using System;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorGraphics : IDisposable
    {
        public GXMGDCreatorGraphics()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        public unsafe Graphics CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            Graphics graphics;
            // ToPointer only reinterprets the address. No type check or null check happens before
            // WrapGraphicsObject receives it.
            PRILENOR.Graphics* pointer = (PRILENOR.Graphics*) intptrDispObj.ToPointer();
            graphics = Module1.WrapGraphicsObject(pointer, bXApp);
            return graphics;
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
