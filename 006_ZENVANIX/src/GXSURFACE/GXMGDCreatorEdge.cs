/*
 * Factory that creates a managed Edge wrapper from a raw pointer passed in as an IntPtr.
 * CreateFromDispatch casts it to an edge interface pointer without validation and hands it, with
 * bXApp, to Module1.WrapEdge. The factory keeps no fields, and FreeUnmanaged is empty, so disposal
 * frees nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace GXSURFACE
{
    public class GXMGDCreatorEdge : System.IDisposable
    {
        public GXMGDCreatorEdge()
        {
        }

        ~GXMGDCreatorEdge()
        {
            this.Dispose(false);
        }

        private void DisposeManaged()
        {
            this.FreeUnmanaged();
        }

        private void FreeUnmanaged()
        {
        }

        /// <summary>
        /// intptrDispObj must be an edge interface pointer; a zero IntPtr arrives at WrapEdge as a
        /// null pointer.
        /// </summary>
        public unsafe Edge CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            Edge edge;
            PRILENOR.IEdge* pUnMngd = (PRILENOR.IEdge*)((void*)intptrDispObj);
            Edge edges = Module1.WrapEdge(pUnMngd, bXApp);
            edge = edges;
            return edge;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.DisposeManaged();
            }
            else
            {
                this.FreeUnmanaged();
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
