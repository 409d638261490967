/*
 * Wraps a native Filter behind the managed Filter type. CreateFromDispatch casts the IntPtr to
 * PRILENOR.Filter* and calls Module1.CreateComFilter with that pointer and bXApp. The class has no
 * fields, so calls on one instance do not affect each other.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorFilter : IDisposable
    {
        public GXMGDCreatorFilter()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        public unsafe Filter CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            Filter filter;
            // The address must really point to a PRILENOR.Filter, because this cast checks neither
            // its type nor whether it is zero.
            PRILENOR.Filter* pointer = (PRILENOR.Filter*) intptrDispObj.ToPointer();
            filter = Module1.CreateComFilter(pointer, bXApp);
            return filter;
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
