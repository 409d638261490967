/*
 * Converts a native Filters pointer, handed over as an IntPtr, into a managed Filters instance. It
 * casts the address to PRILENOR.Filters* and calls Module1.CreateComFilters with the pointer and
 * bXApp. No state is kept between calls.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorFilters : IDisposable
    {
        public GXMGDCreatorFilters()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        public unsafe Filters CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            Filters filters;
            PRILENOR.Filters* pointer = (PRILENOR.Filters*) intptrDispObj.ToPointer();
            filters = Module1.CreateComFilters(pointer, bXApp);
            return filters;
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
        /// Calls Dispose(true), which runs DisposeManaged and through it DisposeUnmanaged, then
        /// suppresses finalization. Calling it twice just repeats the same empty work.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
