/*
 * Wraps a native layers handle for managed callers. GetInternalObject turns the handle into the
 * native layers pointer, and toObject turns that pointer into a managed COM object. Both Dispose
 * paths end in ReleaseUnmanaged, which clears the handle, so a second call does nothing.
 */
namespace ZENVANIX {
    using System;
    using System.Collections;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using PRILENOR;

    public partial class Layers : IDisposable, IEnumerable {
        private static ulong sm_nNextID = 1UL;

        private ulong m_nMyID;
        private unsafe NativeLayersHandle* m_pUnMngdObject;
        private bool m_bXApp;

        /// <summary>
        /// Unlike ReleaseUnmanaged, Detach does not consult ShouldDeleteLayers and leaves
        /// m_pUnMngdObject set.
        /// </summary>
        internal unsafe void Detach() {
            if (this.m_pUnMngdObject != null) {
                Module1.ReleaseLayers(this.m_pUnMngdObject);
            }
        }

        /// <summary>
        /// Returns null once the handle has been cleared by ReleaseUnmanaged, so callers must allow
        /// for a released wrapper.
        /// </summary>
        internal unsafe PRILENOR.Layers* GetInternalObject() {
            PRILENOR.Layers* layersPtr;
            if (this.m_pUnMngdObject != null) {
                layersPtr = Module1.GetLayersPointer(this.m_pUnMngdObject);
            } else {
                layersPtr = null;
            }
            return layersPtr;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp() {
            bool flag = this.m_bXApp;
            return flag;
        }

        private void OnDispose() {
            this.ReleaseUnmanaged();
        }

        private unsafe void ReleaseUnmanaged() {
            if (this.m_pUnMngdObject != null) {
                // ShouldDeleteLayers gates native teardown; when it returns false the handle is only forgotten,
                // not freed here.
                if (Module1.ShouldDeleteLayers(this.m_pUnMngdObject)) {
                    Module1.ReleaseLayers(this.m_pUnMngdObject);
                    NativeLayersHandle* m_pUnMngdObject = this.m_pUnMngdObject;
                    void* voidPtr;
                    if (m_pUnMngdObject != null) {
                        // The result of DeleteLayersHandle is never read; the call matters only for its side
                        // effect.
                        voidPtr = Module1.DeleteLayersHandle(m_pUnMngdObject, 1);
                    } else {
                        voidPtr = null;
                    }
                }
                // Cleared whether or not ShouldDeleteLayers allowed teardown, so later calls see a released
                // object.
                this.m_pUnMngdObject = null;
            }
        }

        public unsafe object toObject() {
            object objectForIUnknown;
            PRILENOR.Layers* internalObject = this.GetInternalObject();
            // After disposal the pointer is null, and GetObjectForIUnknown throws
            // ArgumentNullException on IntPtr.Zero, so toObject fails rather than returning null.
            objectForIUnknown = Marshal.GetObjectForIUnknown(new IntPtr((void*) internalObject));
            return objectForIUnknown;
        }

        public void Dispose() {
            this.Dispose(true);
            // Cleanup has already run, so the finalizer is suppressed to avoid a second pass
            // through Dispose(false).
            GC.SuppressFinalize(this);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([In, MarshalAs(UnmanagedType.U1)] bool disposing) {
            // Both branches reach ReleaseUnmanaged; the true branch goes there through OnDispose.
            if (disposing) {
                this.OnDispose();
            } else {
                this.ReleaseUnmanaged();
            }
        }
    }
}
