/*
 * Bridges a native IDrawing pointer to a managed Drawing. The caller supplies the address as an
 * IntPtr plus the bXApp flag, and CreateFromDispatch reinterprets the address and delegates
 * construction to Module1.CreateDrawing. The creator itself keeps no state.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorDrawing : IDisposable
    {
        public GXMGDCreatorDrawing()
        {
        }

        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        private void DisposeUnmanaged()
        {
        }

        public unsafe Drawing CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            Drawing drawing;
            PRILENOR.IDrawing* pointer = (PRILENOR.IDrawing*) intptrDispObj.ToPointer();
            drawing = Module1.CreateDrawing(pointer, bXApp);
            return drawing;
        }

        /// <summary>
        /// Both branches end in DisposeUnmanaged, the managed branch reaching it through
        /// DisposeManaged. Since that method has an empty body, disposing releases nothing.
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
