/*
 * Creates managed CustomTables wrappers from native interface addresses. CreateFromDispatch casts
 * the incoming IntPtr to PRILENOR.ICustomTables* and lets Module1.CreateCustomTables build the
 * result, passing bXApp through untouched. Nothing is cached, so each call yields whatever that
 * factory returns.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorCustomTables : IDisposable
    {
        public GXMGDCreatorCustomTables()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        public unsafe CustomTables CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            CustomTables tables;
            PRILENOR.ICustomTables* pointer = (PRILENOR.ICustomTables*) intptrDispObj.ToPointer();
            tables = Module1.CreateCustomTables(pointer, bXApp);
            return tables;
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
        /// This is the public entry of the dispose pattern. SuppressFinalize afterwards stops the
        /// runtime from queueing a finalizer for this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
