/*
 * Converts a native Layers object, given by address, into a managed Layers. CreateFromDispatch
 * reinterprets the IntPtr as PRILENOR.Layers* and forwards it with the bXApp flag to
 * Module1.CreateLayers. Each call is independent because the creator keeps no state.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorLayers : IDisposable
    {
        public GXMGDCreatorLayers()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        public unsafe Layers CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            Layers layers;
            PRILENOR.Layers* pointer = (PRILENOR.Layers*) intptrDispObj.ToPointer();
            layers = Module1.CreateLayers(pointer, bXApp);
            return layers;
        }

        /// <summary>
        /// The disposing flag only picks which private helper runs first. Both routes end in
        /// DisposeUnmanaged, which has an empty body.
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
