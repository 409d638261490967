/*
 * Builds a managed LayersSet from the address of a native one. CreateFromDispatch casts the IntPtr
 * to PRILENOR.LayersSet* and returns what Module1.CreateLayersSet produces for that pointer and
 * bXApp. No state is kept on the creator.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorLayersSet : IDisposable
    {
        public GXMGDCreatorLayersSet()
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
        /// bXApp crosses interop as a one-byte value (U1) and is forwarded as given. The address
        /// must point to a live PRILENOR.LayersSet, since nothing checks it.
        /// </summary>
        public unsafe LayersSet CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            LayersSet set;
            PRILENOR.LayersSet* pointer = (PRILENOR.LayersSet*) intptrDispObj.ToPointer();
            set = Module1.CreateLayersSet(pointer, bXApp);
            return set;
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
