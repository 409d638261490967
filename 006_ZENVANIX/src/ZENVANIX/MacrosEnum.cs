namespace ZENVANIX {
    using PRILENOR;
    using System;
    using System.Collections;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public partial class MacrosEnum : IDisposable, IEnumerator {
        /// <summary>
        /// Native enumerator handle owned by this wrapper; both dispose paths hand it to ReleaseEnumerator.
        /// </summary>
        private unsafe NativeEnumHandle* m_pUnMngdObject;
        private unsafe PRILENOR.Macro* pCurrent;
        private bool m_bXApp;

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The attribute lets this method catch corrupted-state exceptions raised while releasing
        /// native memory.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([In, MarshalAs(UnmanagedType.U1)] bool disposing) {
            // Explicit Dispose and the finalizer path both end in ReleaseEnumerator, so cleanup does not depend
            // on who triggers it.
            if (disposing) {
                this.OnDispose();
            } else {
                this.ReleaseEnumerator();
            }
        }

        private void OnDispose() {
            this.ReleaseEnumerator();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp() {
            bool flag = this.m_bXApp;
            return flag;
        }
    }
}
