/*
 * Creates managed GraphicSets wrappers from native addresses. CreateFromDispatch casts the IntPtr
 * to PRILENOR.GraphicSets* and delegates to Module1.CreateGraphicSets with bXApp. Instances carry
 * no state, so a single creator can be reused for any number of conversions.
 */
namespace ZENVANIX
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public class GXMGDCreatorGraphicSets : IDisposable
    {
        public GXMGDCreatorGraphicSets()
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
        /// intptrDispObj must be the address of a live PRILENOR.GraphicSets object. A wrong type or
        /// a freed address is not detected before the factory call.
        /// </summary>
        public unsafe GraphicSets CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
        {
            GraphicSets sets;
            PRILENOR.GraphicSets* pointer = (PRILENOR.GraphicSets*) intptrDispObj.ToPointer();
            sets = Module1.CreateGraphicSets(pointer, bXApp);
            return sets;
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
