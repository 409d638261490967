/*
 * Holds the raw native state behind an enumerator that implements IEnumerator and IDisposable: a
 * NativeEnumHandle pointer, a PRILENOR.IVertex pointer, and the m_bXApp flag, which IsXApp exposes
 * inside the assembly. Dispose routes both the managed and the unmanaged path into
 * DisposeUnmanaged.
 */
namespace ZENVANIX
{
    using System;
    using System.Collections;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Windows.Forms;

    public partial class VerticesEnum : IDisposable, IEnumerator
    {
        private void DisposeManaged()
        {
            this.DisposeUnmanaged();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            return this.m_bXApp;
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

        /// <summary>
        /// The garbage collector does not track raw pointers, so the objects they address stay
        /// valid only as long as native code keeps them alive.
        /// </summary>
        private unsafe NativeEnumHandle* m_pUnMngdObject;
        private unsafe PRILENOR.IVertex* pCurrent;
        private bool m_bXApp;
    }
}
