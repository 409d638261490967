/*
 * Module1 sets up two exit-callback lists, one for the module and one for the app domain. Each
 * list is a 256-byte unmanaged block whose start address is stored only in the form returned by
 * the Windows EncodePointer call, and each is built only after a Monitor-based lock reports ready.
 * Every wrapper class in the ZENVANIX and GXTIES namespaces holds one pointer to a native
 * reference, hands out the underlying interface through GetInternalObject, and turns it into a
 * runtime object with toObject. Release always runs in one order: Module1 is asked whether the
 * handle can be destroyed, then it is destroyed and deleted, and then the field is nulled so a
 * repeat call does nothing.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using PRILENOR;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>
    /// App-domain counterpart of onExitListEnd. _initatexit_app_domain sets it to the same encoded
    /// value as the begin pointer, marking an empty list. FixedAddressValueType keeps this static
    /// at one fixed address.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Capacity of the app-domain list counted in entries, not bytes. It is set to 32 for a
    /// 256-byte block, which gives 8 bytes per entry, the pointer size of a 64-bit process.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit list. It holds the EncodePointer result rather than the raw
    /// block address, so it must be passed through DecodePointer before being dereferenced.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// The module-level exit list that _initatexit_m sets up; the pointers are stored encoded.
    /// </summary>
    internal unsafe static delegate*<void>* onExitListBegin;

    /// <summary>
    /// Set to the same encoded value as onExitListBegin at init, so begin equal to end means the
    /// list holds no entries.
    /// </summary>
    internal unsafe static delegate*<void>* onExitListEnd;

    /// <summary>
    /// Entry count for the 256-byte block: 256 / 8 = 32 pointer-sized slots.
    /// </summary>
    internal static ulong onExitListSize;

    /// <summary>
    /// Windows API that scrambles a pointer with a per-process value. Only the matching
    /// DecodePointer call gives back a usable address, so stored list pointers are opaque until
    /// decoded.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SecurityCritical]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Blocks until the Monitor returned by GetAtExitLock is held. Each call must be balanced by
    /// ExitAtExitLock on the same thread.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterAtExitLock()
    {
        System.Threading.Monitor.Enter(GetAtExitLock());
    }

    /// <summary>
    /// Monitor.Exit throws SynchronizationLockException if the calling thread does not hold the
    /// lock, so call this only after a successful enter.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitAtExitLock()
    {
        System.Threading.Monitor.Exit(GetAtExitLock());
    }

    /// <summary>
    /// Enters only when IsAtExitLockReady is true and reports whether it did. A caller should call
    /// TryExitAtExitLock only after getting true here.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterAtExitLock()
    {
        bool d = false;
        if (IsAtExitLockReady())
        {
            EnterAtExitLock();
            d = true;
        }

        return d;
    }

    /// <summary>
    /// Mirror of TryEnterAtExitLock: it exits only when the lock is ready. Otherwise it returns
    /// false and touches nothing.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitAtExitLock()
    {
        bool d = false;
        if (IsAtExitLockReady())
        {
            ExitAtExitLock();
            d = true;
        }

        return d;
    }

    /// <summary>
    /// Initializes the lock, then reports whether it is ready. Both _initatexit_ methods build
    /// their list only when this returns true.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool PrepareAtExitLock()
    {
        InitializeAtExitLock();
        return IsAtExitLockReady();
    }

    /// <summary>
    /// Forwards to DisposeAtExitLock. TryEnterAtExitLock and TryExitAtExitLock check
    /// IsAtExitLockReady before touching the lock.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseAtExitState()
    {
        DisposeAtExitLock();
    }

    /// <summary>
    /// Returns 1 after allocating the module list. It returns 0 when the lock is not ready; in that
    /// case nothing is allocated and the three list fields keep their previous values.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static int _initatexit_m()
    {
        bool flag = true;
        int result = default(int);
        if (PrepareAtExitLock() == flag)
        {
            // AllocHGlobal takes memory from the process heap, which the garbage collector never
            // frees. Here 32 slots of 8 bytes make 256 bytes.
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            // Only the encoded address is kept; the raw IntPtr is not stored anywhere else.
            onExitListBegin = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            onExitListEnd = onExitListBegin;
            onExitListSize = 32uL;
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Same setup as _initatexit_m for the app-domain list, but it returns 1 even when the lock is
    /// not ready and nothing was allocated.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        bool flag = true;
        if (PrepareAtExitLock() == flag)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32uL;
        }

        return 1;
    }

    /// <summary>
    /// Returns the handle of the module that declares ModuleDetails.ThisModule, which is this
    /// assembly's module. ResolveFunctionPointer resolves its tokens against this module.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(ModuleDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Takes a method metadata token carried in a function-pointer value, resolves it in this
    /// module, and returns that method's native entry point as a callable pointer.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        // The int cast keeps only the low 32 bits of the pointer value, so the token must sit
        // there. ResolveMethodHandle throws if the token does not name a method in this module.
        IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}

/// <summary>
/// ThisModule is never instantiated; typeof(ModuleDetails.ThisModule).Module names this assembly's module.
/// </summary>
internal static class ModuleDetails
{
    internal sealed class ThisModule
    {
    }
}

namespace msclr
{
    /// <summary>
    /// _safe_true is copied from dummy_string and is therefore non-null, while _safe_false is null,
    /// so the two values differ only in nullness.
    /// </summary>
    internal struct _detail_class
    {
        public static string _safe_true = dummy_struct.dummy_string;
        public static string _safe_false = null;

        public struct dummy_struct
        {
            public static readonly string dummy_string = "";
        }
    }
}

namespace ZENVANIX
{
    /// <summary>
    /// Disposable shell whose own cleanup does nothing. The static RemoveAll is the member that
    /// reaches Module1 state.
    /// </summary>
    internal class CObjsMngr : IDisposable
    {
        public CObjsMngr()
        {
        }

        private void ReleaseManaged()
        {
        }

        /// <summary>
        /// The body is empty, so calling this changes no state.
        /// </summary>
        public static void OnAddObject()
        {
        }

        /// <summary>
        /// Passes the flag unchanged to Module1.RunAllFinalizeGroups, with no locking or checks
        /// added here.
        /// </summary>
        public static void RemoveAll([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            Module1.RunAllFinalizeGroups(A_0);
        }

        /// <summary>
        /// With A_0 true this calls the empty ReleaseManaged, and with false it does nothing.
        /// Disposing therefore has no effect beyond GC.SuppressFinalize.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
            }
        }

        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class TCObject : IDisposable
    {
    	/// <summary>
    	/// Native reference behind this wrapper; null means nothing is held. Every method here
    	/// checks for null except GetInterface.
    	/// </summary>
    	private unsafe UnknownRef* m_pUnMngdObject;

        /// <summary>
        /// Returned unchanged by IsXApp; no method here sets it.
        /// </summary>
        private bool m_bXApp;

        private ulong m_nMyID;

        /// <summary>
        /// This counter is static, so TCObject and each other wrapper class keep separate counters,
        /// each starting at 1.
        /// </summary>
        private static ulong sm_nNextID = 1uL;

        /// <summary>
        /// Releases the reference through Module1.ReleaseUnknownRef but leaves m_pUnMngdObject set,
        /// so a later Dispose still runs ReleaseUnmanaged on the same pointer.
        /// </summary>
        internal unsafe void Detach()
        {
            if (m_pUnMngdObject != null)
            {
                Module1.ReleaseUnknownRef(m_pUnMngdObject);
            }
        }

        /// <summary>
        /// Returns the IUnknown held by the reference, or null when no reference is attached.
        /// </summary>
        internal unsafe global::PRILENOR.IUnknown* GetInternalObject()
        {
            if (m_pUnMngdObject != null)
            {
                return Module1.GetUnknownPtr(m_pUnMngdObject);
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        /// <summary>
        /// Both Dispose paths end in ReleaseUnmanaged; this method does no managed-only cleanup of
        /// its own.
        /// </summary>
        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Destroy and delete run only when Module1.CanDestroyUnknownRef agrees, but the field is
        /// nulled either way. For example, a first Dispose destroys, deletes with argument 1 and
        /// nulls the field; a second Dispose sees null and returns at once.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (m_pUnMngdObject != null)
            {
                if (Module1.CanDestroyUnknownRef(m_pUnMngdObject))
                {
                    Module1.DestroyUnknownRef(m_pUnMngdObject);
                    // The field is still non-null at this point, so the ternary always takes the
                    // DeleteUnknownRef branch.
                    UnknownRef* unMngdObject = m_pUnMngdObject;
                    void* pUnk = ((unMngdObject == null) ? null : Module1.DeleteUnknownRef(unMngdObject, 1));
                }
                m_pUnMngdObject = null;
            }
        }

        /// <summary>
        /// Wraps the native interface in a runtime-callable object. With no reference attached the
        /// pointer is null, and Marshal.GetObjectForIUnknown throws ArgumentNullException.
        /// </summary>
        public unsafe object toObject()
        {
            global::PRILENOR.IUnknown* ptr = GetInternalObject();
            object result = Marshal.GetObjectForIUnknown((IntPtr)ptr);
            return result;
        }

        /// <summary>
        /// Unlike GetInternalObject, this passes m_pUnMngdObject without a null check, so a null
        /// handle goes straight to Module1.GetUnknownPtr.
        /// </summary>
        public unsafe void* GetInterface()
        {
            return (void*)Module1.GetUnknownPtr(m_pUnMngdObject);
        }

        /// <summary>
        /// Dispose() passes true, which routes through ReleaseManaged; false releases native state
        /// directly. Both branches reach ReleaseUnmanaged.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Releases the native state first, then tells the GC to skip finalization of this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class ToolEvents : IDisposable
    {
    	/// <summary>
    	/// Native events reference, null when nothing is attached.
    	/// </summary>
    	private unsafe ToolEventsRef* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        private static ulong sm_nNextID = 1uL;

        /// <summary>
        /// Releases through Module1.ReleaseToolEvents but keeps the pointer, so a Dispose
        /// afterwards still reaches it.
        /// </summary>
        internal unsafe void Detach()
        {
            if (m_pUnMngdObject != null)
            {
                Module1.ReleaseToolEvents(m_pUnMngdObject);
            }
        }

        /// <summary>
        /// Returns null when nothing is attached, and toObject passes that null on to the
        /// marshaller.
        /// </summary>
        internal unsafe global::PRILENOR.IToolEvents* GetInternalObject()
        {
            if (m_pUnMngdObject != null)
            {
                return Module1.GetToolEvents(m_pUnMngdObject);
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Steps run as gate, destroy, delete, then null. Nulling last keeps the pointer available
        /// for the Module1 calls that come before it.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (m_pUnMngdObject != null)
            {
                if (Module1.CanDestroyToolEventsRef(m_pUnMngdObject))
                {
                    Module1.DestroyToolEventsRef(m_pUnMngdObject);
                    ToolEventsRef* unMngdObject = m_pUnMngdObject;
                    void* pUnk = ((unMngdObject == null) ? null : Module1.DeleteToolEventsRef(unMngdObject, 1));
                }
                m_pUnMngdObject = null;
            }
        }

        /// <summary>
        /// Marshal.GetObjectForIUnknown throws ArgumentNullException when no events reference is
        /// attached.
        /// </summary>
        public unsafe object toObject()
        {
            global::PRILENOR.IToolEvents* ptr = GetInternalObject();
            object result = Marshal.GetObjectForIUnknown((IntPtr)ptr);
            return result;
        }

        /// <summary>
        /// Both values of A_0 end in ReleaseUnmanaged; true takes the extra hop through
        /// ReleaseManaged.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class Tool : IDisposable
    {
    	/// <summary>
    	/// Native tool reference; the same null-means-empty rule as the other wrappers applies.
    	/// </summary>
    	private unsafe ToolRef* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        private static ulong sm_nNextID = 1uL;

        /// <summary>
        /// Calls ReleaseToolRef only; the field stays set for a later ReleaseUnmanaged.
        /// </summary>
        internal unsafe void Detach()
        {
            if (m_pUnMngdObject != null)
            {
                Module1.ReleaseToolRef(m_pUnMngdObject);
            }
        }

        internal unsafe global::PRILENOR.Tool* GetInternalObject()
        {
            if (m_pUnMngdObject != null)
            {
                return Module1.GetToolPointer(m_pUnMngdObject);
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Destroy and delete run only when CanDestroyToolRef returns true. The field is nulled
        /// even when it returns false, so the reference is then dropped without being destroyed
        /// here.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (m_pUnMngdObject != null)
            {
                if (Module1.CanDestroyToolRef(m_pUnMngdObject))
                {
                    Module1.DestroyToolRef(m_pUnMngdObject);
                    ToolRef* unMngdObject = m_pUnMngdObject;
                    void* pUnk = ((unMngdObject == null) ? null : Module1.DeleteToolRef(unMngdObject, 1));
                }
                m_pUnMngdObject = null;
            }
        }

        /// <summary>
        /// The result comes from GetInternalObject, so a detached-but-not-disposed Tool still
        /// yields whatever GetToolPointer returns.
        /// </summary>
        public unsafe object toObject()
        {
            global::PRILENOR.Tool* ptr = GetInternalObject();
            object result = Marshal.GetObjectForIUnknown((IntPtr)ptr);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class Property : IDisposable
    {
    	/// <summary>
    	/// Native property reference; null after ReleaseUnmanaged.
    	/// </summary>
    	private unsafe PropertyRef* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        private static ulong sm_nNextID = 1uL;

        /// <summary>
        /// Calls ReleasePropertyRef without clearing the field.
        /// </summary>
        internal unsafe void Detach()
        {
            if (m_pUnMngdObject != null)
            {
                Module1.ReleasePropertyRef(m_pUnMngdObject);
            }
        }

        internal unsafe global::PRILENOR.Property* GetInternalObject()
        {
            if (m_pUnMngdObject != null)
            {
                return Module1.GetPropertyPointer(m_pUnMngdObject);
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Runs once per attached reference: after the field is nulled, later calls return
        /// immediately.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (m_pUnMngdObject != null)
            {
                if (Module1.CanDestroyPropertyRef(m_pUnMngdObject))
                {
                    Module1.DestroyPropertyRef(m_pUnMngdObject);
                    PropertyRef* unMngdObject = m_pUnMngdObject;
                    void* pUnk = ((unMngdObject == null) ? null : Module1.DeletePropertyRef(unMngdObject, 1));
                }
                m_pUnMngdObject = null;
            }
        }

        /// <summary>
        /// Throws through Marshal.GetObjectForIUnknown if no property reference is attached.
        /// </summary>
        public unsafe object toObject()
        {
            global::PRILENOR.Property* ptr = GetInternalObject();
            object result = Marshal.GetObjectForIUnknown((IntPtr)ptr);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class View : IDisposable
    {
    	/// <summary>
    	/// View handle; Detach calls Module1.ResetViewHandle, and GetInternalObject reads it
    	/// through Module1.ViewHandleValue.
    	/// </summary>
    	private unsafe ViewHandle* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        private static ulong sm_nNextID = 1uL;

        /// <summary>
        /// Resets the handle but keeps the pointer, so Dispose still destroys and deletes it
        /// afterward if CanDestroyViewHandle allows.
        /// </summary>
        internal unsafe void Detach()
        {
            if (m_pUnMngdObject != null)
            {
                Module1.ResetViewHandle(m_pUnMngdObject);
            }
        }

        internal unsafe global::PRILENOR.View* GetInternalObject()
        {
            if (m_pUnMngdObject != null)
            {
                return Module1.ViewHandleValue(m_pUnMngdObject);
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Same gate-destroy-delete-null sequence, using the ViewHandle functions of Module1.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (m_pUnMngdObject != null)
            {
                if (Module1.CanDestroyViewHandle(m_pUnMngdObject))
                {
                    Module1.DestroyViewHandle(m_pUnMngdObject);
                    ViewHandle* unMngdObject = m_pUnMngdObject;
                    void* pUnk = ((unMngdObject == null) ? null : Module1.DeleteViewHandle(unMngdObject, 1));
                }
                m_pUnMngdObject = null;
            }
        }

        public unsafe object toObject()
        {
            global::PRILENOR.View* ptr = GetInternalObject();
            object result = Marshal.GetObjectForIUnknown((IntPtr)ptr);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class Graphic : IDisposable
    {
    	/// <summary>
    	/// Graphic handle; GetInternalObject hands out an IGraphic pointer.
    	/// </summary>
    	private unsafe GraphicHandle* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        private static ulong sm_nNextID = 1uL;

        /// <summary>
        /// Calls ReleaseGraphicPointer on the handle and leaves the field set.
        /// </summary>
        internal unsafe void Detach()
        {
            if (m_pUnMngdObject != null)
            {
                Module1.ReleaseGraphicPointer(m_pUnMngdObject);
            }
        }

        internal unsafe global::PRILENOR.IGraphic* GetInternalObject()
        {
            if (m_pUnMngdObject != null)
            {
                return Module1.GetGraphicPointer(m_pUnMngdObject);
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>
        /// The field is nulled even if CanDestroyGraphicHandle refuses, so after this the wrapper
        /// never reaches that handle again.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (m_pUnMngdObject != null)
            {
                if (Module1.CanDestroyGraphicHandle(m_pUnMngdObject))
                {
                    Module1.DestroyGraphicHandle(m_pUnMngdObject);
                    GraphicHandle* unMngdObject = m_pUnMngdObject;
                    void* pUnk = ((unMngdObject == null) ? null : Module1.DeleteGraphicHandle(unMngdObject, 1));
                }
                m_pUnMngdObject = null;
            }
        }

        /// <summary>
        /// Converts the IGraphic pointer to a runtime object; it throws when no handle is attached.
        /// </summary>
        public unsafe object toObject()
        {
            global::PRILENOR.IGraphic* ptr = GetInternalObject();
            object result = Marshal.GetObjectForIUnknown((IntPtr)ptr);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class Style : IDisposable
    {
    	/// <summary>
    	/// NodeValue pointer; GetInternalObject reads a Style pointer from it through
    	/// Module1.GetStylePointer.
    	/// </summary>
    	private unsafe NodeValue* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        private static ulong sm_nNextID = 1uL;

        /// <summary>
        /// Resets through Module1.ResetStyle; the field stays set.
        /// </summary>
        internal unsafe void Detach()
        {
            if (m_pUnMngdObject != null)
            {
                Module1.ResetStyle(m_pUnMngdObject);
            }
        }

        internal unsafe global::PRILENOR.Style* GetInternalObject()
        {
            if (m_pUnMngdObject != null)
            {
                return Module1.GetStylePointer(m_pUnMngdObject);
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Uses the NodeValue functions of Module1 for the gate, destroy and delete steps.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (m_pUnMngdObject != null)
            {
                if (Module1.CanDestroyNodeValue(m_pUnMngdObject))
                {
                    Module1.DestroyNodeValue(m_pUnMngdObject);
                    NodeValue* unMngdObject = m_pUnMngdObject;
                    void* pUnk = ((unMngdObject == null) ? null : Module1.DeleteNodeValue(unMngdObject, 1));
                }
                m_pUnMngdObject = null;
            }
        }

        public unsafe object toObject()
        {
            global::PRILENOR.Style* ptr = GetInternalObject();
            object result = Marshal.GetObjectForIUnknown((IntPtr)ptr);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class GraphicsEnum : IDisposable, IEnumerator
    {
        /// <summary>
        /// Enumeration handle; the same null-means-empty rule applies, and IsXApp returns m_bXApp
        /// unchanged.
        /// </summary>
        private unsafe NativeEnumHandle* m_pUnMngdObject;

        private unsafe global::PRILENOR.IGraphic* pCurrent;

        private bool m_bXApp;

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        /// <summary>
        /// A_0 true goes through ReleaseManaged, which calls ReleaseUnmanaged; false calls
        /// ReleaseUnmanaged directly, so both dispose paths do the same native release.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class Graphics : IDisposable, IEnumerable
    {
    	/// <summary>
    	/// Collection handle; GetInternalObject reads the Graphics pointer through
    	/// Module1.GetGraphicsHandle.
    	/// </summary>
    	private unsafe GraphicHandleSlot* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        private static ulong sm_nNextID = 1uL;

        /// <summary>
        /// Calls ReleaseGraphicsHandle and keeps the pointer, so Dispose afterward can still
        /// destroy the slot.
        /// </summary>
        internal unsafe void Detach()
        {
            if (m_pUnMngdObject != null)
            {
                Module1.ReleaseGraphicsHandle(m_pUnMngdObject);
            }
        }

        internal unsafe global::PRILENOR.Graphics* GetInternalObject()
        {
            if (m_pUnMngdObject != null)
            {
                return Module1.GetGraphicsHandle(m_pUnMngdObject);
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Destroys and deletes the slot only when CanDestroyGraphicHandleSlot allows, then always
        /// nulls the field.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (m_pUnMngdObject != null)
            {
                if (Module1.CanDestroyGraphicHandleSlot(m_pUnMngdObject))
                {
                    Module1.DestroyGraphicHandleSlot(m_pUnMngdObject);
                    GraphicHandleSlot* unMngdObject = m_pUnMngdObject;
                    void* pUnk = ((unMngdObject == null) ? null : Module1.DeleteGraphicHandleSlot(unMngdObject, 1));
                }
                m_pUnMngdObject = null;
            }
        }

        public unsafe object toObject()
        {
            global::PRILENOR.Graphics* ptr = GetInternalObject();
            object result = Marshal.GetObjectForIUnknown((IntPtr)ptr);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class Filter : IDisposable
    {
    	/// <summary>
    	/// Filter slot pointer; null means no filter is attached.
    	/// </summary>
    	private unsafe FilterSlot* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        private static ulong sm_nNextID = 1uL;

        /// <summary>
        /// Calls ReleaseFilterSlot and leaves m_pUnMngdObject unchanged.
        /// </summary>
        internal unsafe void Detach()
        {
            if (m_pUnMngdObject != null)
            {
                Module1.ReleaseFilterSlot(m_pUnMngdObject);
            }
        }

        internal unsafe global::PRILENOR.Filter* GetInternalObject()
        {
            if (m_pUnMngdObject != null)
            {
                return Module1.GetFilterPointer(m_pUnMngdObject);
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Uses the FilterSlot functions of Module1 for the gate, destroy and delete steps, nulling
        /// the field last either way.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (m_pUnMngdObject != null)
            {
                if (Module1.CanDestroyFilterSlot(m_pUnMngdObject))
                {
                    Module1.DestroyFilterSlot(m_pUnMngdObject);
                    FilterSlot* unMngdObject = m_pUnMngdObject;
                    void* pUnk = ((unMngdObject == null) ? null : Module1.DeleteFilterSlot(unMngdObject, 1));
                }
                m_pUnMngdObject = null;
            }
        }

        public unsafe object toObject()
        {
            global::PRILENOR.Filter* ptr = GetInternalObject();
            object result = Marshal.GetObjectForIUnknown((IntPtr)ptr);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class FiltersEnum : IDisposable, IEnumerator
    {
    	/// <summary>
    	/// Enumeration handle of the filter enumerator, alongside a raw Filter pointer in pCurrent.
    	/// </summary>
    	private unsafe NativeEnumHandle* m_pUnMngdObject;

        private unsafe global::PRILENOR.Filter* pCurrent;

        private bool m_bXApp;

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        /// <summary>
        /// Both dispose paths reach ReleaseUnmanaged; true just passes through ReleaseManaged
        /// first.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class Filters : IDisposable, IEnumerable
    {
    	/// <summary>
    	/// Filters collection slot; null means no collection is attached.
    	/// </summary>
    	private unsafe FiltersSlot* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        private static ulong sm_nNextID = 1uL;

        /// <summary>
        /// Calls ReleaseFiltersSlot without clearing the pointer.
        /// </summary>
        internal unsafe void Detach()
        {
            if (m_pUnMngdObject != null)
            {
                Module1.ReleaseFiltersSlot(m_pUnMngdObject);
            }
        }

        internal unsafe global::PRILENOR.Filters* GetInternalObject()
        {
            if (m_pUnMngdObject != null)
            {
                return Module1.GetFiltersPointer(m_pUnMngdObject);
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Uses the FiltersSlot functions of Module1; the field is nulled even when destruction is
        /// refused.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (m_pUnMngdObject != null)
            {
                if (Module1.CanDestroyFiltersSlot(m_pUnMngdObject))
                {
                    Module1.DestroyFiltersSlot(m_pUnMngdObject);
                    FiltersSlot* unMngdObject = m_pUnMngdObject;
                    void* pUnk = ((unMngdObject == null) ? null : Module1.DeleteFiltersSlot(unMngdObject, 1));
                }
                m_pUnMngdObject = null;
            }
        }

        /// <summary>
        /// Throws through Marshal.GetObjectForIUnknown when no collection is attached.
        /// </summary>
        public unsafe object toObject()
        {
            global::PRILENOR.Filters* ptr = GetInternalObject();
            object result = Marshal.GetObjectForIUnknown((IntPtr)ptr);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }
}

namespace GXTIES
{
    public partial class Tie : IDisposable
    {
    	/// <summary>
    	/// Native tie reference, following the same pattern as the ZENVANIX wrappers but in the
    	/// GXTIES namespace.
    	/// </summary>
    	private unsafe TieRef* m_pUnMngdObject;

        private bool m_bXApp;

        private ulong m_nMyID;

        private static ulong sm_nNextID = 1uL;

        /// <summary>
        /// Calls ReleaseTieRef and keeps the pointer, so a later Dispose still reaches it.
        /// </summary>
        internal unsafe void Detach()
        {
            if (m_pUnMngdObject != null)
            {
                Module1.ReleaseTieRef(m_pUnMngdObject);
            }
        }

        /// <summary>
        /// Returns the Tie pointer held by the reference, or null when none is attached.
        /// </summary>
        internal unsafe global::PRILENOR.Tie* GetInternalObject()
        {
            if (m_pUnMngdObject != null)
            {
                return Module1.GetTiePointer(m_pUnMngdObject);
            }
            return null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsXApp()
        {
            bool bXApp = m_bXApp;
            return bXApp;
        }

        private void ReleaseManaged()
        {
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Destroy and delete run only when CanDestroyTieRef returns true; the field is always
        /// nulled afterward, so a repeat call does nothing.
        /// </summary>
        private unsafe void ReleaseUnmanaged()
        {
            if (m_pUnMngdObject != null)
            {
                if (Module1.CanDestroyTieRef(m_pUnMngdObject))
                {
                    Module1.DestroyTieRef(m_pUnMngdObject);
                    TieRef* unMngdObject = m_pUnMngdObject;
                    void* pUnk = ((unMngdObject == null) ? null : Module1.DeleteTieRef(unMngdObject, 1));
                }
                m_pUnMngdObject = null;
            }
        }

        /// <summary>
        /// Marshal.GetObjectForIUnknown throws ArgumentNullException when GetInternalObject returns
        /// null.
        /// </summary>
        public unsafe object toObject()
        {
            global::PRILENOR.Tie* ptr = GetInternalObject();
            object result = Marshal.GetObjectForIUnknown((IntPtr)ptr);
            return result;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        /// <summary>
        /// Runs the release through Dispose(true), then stops the GC from finalizing this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(A_0: true);
            GC.SuppressFinalize(this);
        }
    }
}
