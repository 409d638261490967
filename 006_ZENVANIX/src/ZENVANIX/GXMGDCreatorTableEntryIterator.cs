/*
 * Produces a managed TableEntryIterator from a native ITableEntryIterator address.
 * CreateFromDispatch casts the IntPtr to PRILENOR.ITableEntryIterator* and returns
 * Module1.CreateTableEntryIterator's result for that pointer and the bXApp flag. The creator keeps
 * no fields, so a single instance can convert any number of iterators.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorTableEntryIterator : IDisposable
    {
        public GXMGDCreatorTableEntryIterator()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        public unsafe TableEntryIterator CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            TableEntryIterator iterator;
            PRILENOR.ITableEntryIterator* pointer = (PRILENOR.ITableEntryIterator*) intptrDispObj.ToPointer();
            iterator = Module1.CreateTableEntryIterator(pointer, bXApp);
            return iterator;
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
        /// Dispose(true) runs DisposeManaged, which calls the empty DisposeUnmanaged.
        /// SuppressFinalize then tells the runtime not to finalize this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
