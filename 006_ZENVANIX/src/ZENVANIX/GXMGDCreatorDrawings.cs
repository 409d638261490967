/*
 * Produces a managed Drawings object from a native one. CreateFromDispatch takes the address as an
 * IntPtr, treats it as a PRILENOR.Drawings pointer, and returns what Module1.CreateDrawings builds
 * from that pointer and the bXApp flag. The class holds no fields between calls.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorDrawings : IDisposable
    {
        public GXMGDCreatorDrawings()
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
        /// bXApp is marshalled as a single byte (U1) and is forwarded exactly as given. This method
        /// neither reads nor stores it itself.
        /// </summary>
        public unsafe Drawings CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            Drawings drawings;
            PRILENOR.Drawings* pointer = (PRILENOR.Drawings*) intptrDispObj.ToPointer();
            drawings = Module1.CreateDrawings(pointer, bXApp);
            return drawings;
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
