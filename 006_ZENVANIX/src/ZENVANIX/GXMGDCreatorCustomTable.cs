/*
 * Wraps a native CustomTable interface in a managed CustomTable object. The caller passes the
 * interface address as an IntPtr. CreateFromDispatch reinterprets it as a PRILENOR.ICustomTable
 * pointer and forwards it, together with bXApp, to Module1.CreateCustomTable. The class keeps no
 * fields, so one instance can serve many calls.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorCustomTable : IDisposable
    {
        public GXMGDCreatorCustomTable()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        public unsafe CustomTable CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            CustomTable table;
            // ToPointer does no validation, so IntPtr.Zero becomes a null pointer and is passed on
            // unchecked.
            PRILENOR.ICustomTable* pointer = (PRILENOR.ICustomTable*) intptrDispObj.ToPointer();
            table = Module1.CreateCustomTable(pointer, bXApp);
            return table;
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
