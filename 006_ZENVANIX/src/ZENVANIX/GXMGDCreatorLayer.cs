/*
 * Wraps a native Layer in a managed Layer. CreateFromDispatch casts the IntPtr to PRILENOR.Layer*
 * and returns Module1.CreateLayer's result for that pointer and bXApp. The class has no fields, so
 * its constructor and dispose methods have nothing to set up or tear down.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorLayer : IDisposable
    {
        public GXMGDCreatorLayer()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        public unsafe Layer CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            Layer layer;
            // A zero IntPtr becomes a null PRILENOR.Layer pointer and is passed on without a
            // check.
            PRILENOR.Layer* pointer = (PRILENOR.Layer*) intptrDispObj.ToPointer();
            layer = Module1.CreateLayer(pointer, bXApp);
            return layer;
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
