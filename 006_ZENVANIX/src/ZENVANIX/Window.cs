/*
 * Provides disposable managed wrappers for native windows and window collections, pick entries and
 * pick results, vertices and command bar controls. It also has enumerator classes for pick results
 * and windows, and a creator that builds an Application wrapper from a dispatch pointer. Each
 * handle class stores one native pointer, unwraps it through a Module1 getter, and hands it to
 * managed callers as a runtime COM object. Each releases it with a guarded teardown that clears
 * the pointer. The enumerator classes pair an enumeration handle with a typed element pointer and
 * share the same Dispose entry points.
 */
using System;
using System.Runtime.ExceptionServices;

namespace ZENVANIX {

public partial class Window : System.IDisposable {

  /// <summary>
  /// The only native resource this wrapper owns; DoDispose is the one place that sets it to null.
  /// </summary>
  unsafe WindowHandle* m_pUnMngdObject; 

  bool m_bXApp; 
  ulong m_nMyID; 
  static  ulong sm_nNextID = 1; 

  /// <summary>
  /// Releases through Module1.ReleaseWindow and leaves m_pUnMngdObject unchanged, so
  /// GetInternalObject still goes to Module1.GetWindow afterwards.
  /// </summary>
  internal unsafe void Detach() {
    if (m_pUnMngdObject != null) {
      Module1.ReleaseWindow(m_pUnMngdObject); 
    }
  }

  internal unsafe PRILENOR.Window* GetInternalObject() {
    if (m_pUnMngdObject != null) {
       return (Module1.GetWindow(m_pUnMngdObject));
    } else {
       return null;
    }
  }

  internal bool IsXApp() {
    return m_bXApp;
  }

  private void NaturalDispose() {
    DoDispose();
  }

  /// <summary>
  /// Example: if CanDeleteWindow returns true, DestroyWindow and then DeleteWindow(handle, 1) run
  /// and the field becomes null. If it returns false, neither runs, the field still becomes null,
  /// and a second Dispose skips everything.
  /// </summary>
  private unsafe void DoDispose() {
    if (m_pUnMngdObject!=null) {
      if ( Module1.CanDeleteWindow(m_pUnMngdObject) ) {
        Module1.DestroyWindow(m_pUnMngdObject);
        Module1.DeleteWindow(m_pUnMngdObject, 1);
      }
      m_pUnMngdObject=null;
    }
  }

  /// <summary>
  /// The pointer passed to Marshal.GetObjectForIUnknown is exactly what Module1.GetWindow returned
  /// for the current handle.
  /// </summary>
  public unsafe object toObject() {
    PRILENOR.Window* pRet = GetInternalObject();
    return System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((IntPtr) pRet);
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool A_0) {
    if(A_0) {
        NaturalDispose();
        return;
    }
    DoDispose();
  }
  /// <summary>
  /// Public entry point: it runs the disposing path, then asks the runtime not to call a finalizer
  /// for this object.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

}

public partial class PickEntry : System.IDisposable {

  /// <summary>
  /// Native handle for one pick entry, unwrapped by Module1.GetPickEntry.
  /// </summary>
  unsafe PickEntryHandle* m_pUnMngdObject; 

  bool m_bXApp; 
  ulong m_nMyID; 
  static  ulong sm_nNextID = 1; 

  internal unsafe void Detach() {
    if (m_pUnMngdObject != null) {
      Module1.ReleasePickEntry(m_pUnMngdObject); 
    }
  }

  internal unsafe PRILENOR.PickEntry* GetInternalObject() {
    if (m_pUnMngdObject != null) {
       return (Module1.GetPickEntry(m_pUnMngdObject));
    } else {
       return null;
    }
  }

  internal bool IsXApp() {
    return m_bXApp;
  }

  private void NaturalDispose() {
    DoDispose();
  }

  /// <summary>
  /// Guarded teardown: CanDeletePickEntry decides whether destroy and delete run, and the pointer
  /// is cleared in both cases.
  /// </summary>
  private unsafe void DoDispose() {
    if (m_pUnMngdObject!=null) {
      if ( Module1.CanDeletePickEntry(m_pUnMngdObject) ) {
        Module1.DestroyPickEntry(m_pUnMngdObject);
        Module1.DeletePickEntry(m_pUnMngdObject, 1);
      }
      m_pUnMngdObject=null;
    }
  }

  public unsafe object toObject() {
    PRILENOR.PickEntry* pRet = GetInternalObject();
    return System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((IntPtr) pRet);
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool A_0) {
    if(A_0) {
        NaturalDispose();
        return;
    }
    DoDispose();
  }
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

}

public partial class PickResultEnum : System.IDisposable, System.Collections.IEnumerator {
  /// <summary>
  /// Enumeration handle of the same type used by BlocksEnum and WindowsEnum.
  /// </summary>
  unsafe NativeEnumHandle* m_pUnMngdObject; 

  /// <summary>
  /// The pCurrent pointer is typed as a native PickEntry, matching the entries the PickResult
  /// collection wraps.
  /// </summary>
  unsafe PRILENOR.PickEntry* pCurrent; 

  bool m_bXApp; 

  private void NaturalDispose() {
    DoDispose();
  }

  internal bool IsXApp() {
    return m_bXApp;
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool A_0) {
    if(A_0) {
        NaturalDispose();
        return;
    }
    DoDispose();
  }
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }
}

public partial class PickResult : System.IDisposable, System.Collections.IEnumerable {
  /// <summary>
  /// Native handle for the pick result collection; Module1.GetPickResult unwraps it.
  /// </summary>
  unsafe PickResultHandle* m_pUnMngdObject; 

  bool m_bXApp; 
  ulong m_nMyID; 
  static  ulong sm_nNextID = 1; 

  internal unsafe void Detach() {
    if (m_pUnMngdObject != null) {
      Module1.ReleasePickResult(m_pUnMngdObject); 
    }
  }

  /// <summary>
  /// Returns null instead of calling Module1 once the handle is cleared, so callers such as
  /// toObject receive a null pointer then.
  /// </summary>
  internal unsafe PRILENOR.PickResult* GetInternalObject() {
    if (m_pUnMngdObject != null) {
       return (Module1.GetPickResult(m_pUnMngdObject));
    } else {
       return null;
    }
  }

  internal bool IsXApp() {
    return m_bXApp;
  }

  private void NaturalDispose() {
    DoDispose();
  }

  private unsafe void DoDispose() {
    if (m_pUnMngdObject!=null) {
      if ( Module1.CanDeletePickResult(m_pUnMngdObject) ) {
        Module1.DestroyPickResult(m_pUnMngdObject);
        Module1.DeletePickResult(m_pUnMngdObject, 1);
      }
      m_pUnMngdObject=null;
    }
  }

  public unsafe object toObject() {
    PRILENOR.PickResult* pRet = GetInternalObject();
    return System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((IntPtr) pRet);
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool A_0) {
    if(A_0) {
        NaturalDispose();
        return;
    }
    DoDispose();
  }
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

}

public partial class Vertex : System.IDisposable {

  /// <summary>
  /// The handle type differs from the IVertex pointer handed out; Module1.GetVertex takes this
  /// handle and returns the interface pointer.
  /// </summary>
  unsafe TreeValue* m_pUnMngdObject; 

  bool m_bXApp; 
  ulong m_nMyID; 
  static  ulong sm_nNextID = 1; 

  internal unsafe void Detach() {
    if (m_pUnMngdObject != null) {
      Module1.ReleaseVertex(m_pUnMngdObject); 
    }
  }

  internal unsafe PRILENOR.IVertex* GetInternalObject() {
    if (m_pUnMngdObject != null) {
       return (Module1.GetVertex(m_pUnMngdObject));
    } else {
       return null;
    }
  }

  internal bool IsXApp() {
    return m_bXApp;
  }

  private void NaturalDispose() {
    DoDispose();
  }

  /// <summary>
  /// Check, destroy, delete with argument 1, then clear: the same order as every other handle class
  /// here.
  /// </summary>
  private unsafe void DoDispose() {
    if (m_pUnMngdObject!=null) {
      if ( Module1.CanDeleteVertex(m_pUnMngdObject) ) {
        Module1.DestroyVertex(m_pUnMngdObject);
        Module1.DeleteVertex(m_pUnMngdObject, 1);
      }
      m_pUnMngdObject=null;
    }
  }

  public unsafe object toObject() {
    PRILENOR.IVertex* pRet = GetInternalObject();
    return System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((IntPtr) pRet);
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool A_0) {
    if(A_0) {
        NaturalDispose();
        return;
    }
    DoDispose();
  }
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

}

public partial class CommandBarControl : System.IDisposable {
  /// <summary>
  /// Native handle for a command bar control; all access goes through Module1 getters and release
  /// calls.
  /// </summary>
  unsafe NativeBuffer32I* m_pUnMngdObject;

  bool m_bXApp;
  ulong m_nMyID;
  static ulong sm_nNextID = 1;

  internal unsafe void Detach() {
    if (m_pUnMngdObject != null) {
      Module1.ReleaseCommandBarControl(m_pUnMngdObject);
    }
  }

  internal unsafe PRILENOR.CommandBarControl* GetInternalObject() {
    if (m_pUnMngdObject != null) {
       return (Module1.GetCommandBarControl(m_pUnMngdObject));
    } else {
       return null;
    }
  }

  internal bool IsXApp() {
    return m_bXApp;
  }

  private void NaturalDispose() {
    DoDispose();
  }

  private unsafe void DoDispose() {
    if (m_pUnMngdObject!=null) {
      if ( Module1.CanDeleteCommandBarControl(m_pUnMngdObject) ) {
        Module1.DestroyCommandBarControl(m_pUnMngdObject);
        Module1.DeleteCommandBarControl(m_pUnMngdObject, 1);
      }
      m_pUnMngdObject=null;
    }
  }

  public unsafe object toObject() {
    PRILENOR.CommandBarControl* pRet = GetInternalObject();
    return System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((IntPtr) pRet);
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool A_0) {
    if(A_0) {
        NaturalDispose();
        return;
    }
    DoDispose();
  }
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

}

public partial class Windows : System.Collections.IEnumerable, System.IDisposable {
  /// <summary>
  /// Windows stores a BlockHandle rather than a WindowHandle; Module1.GetWindows turns it into the
  /// Windows interface pointer.
  /// </summary>
  unsafe BlockHandle* m_pUnMngdObject; 

  bool m_bXApp; 
  ulong m_nMyID; 
  static  ulong sm_nNextID = 1; 

  internal unsafe void Detach() {
    if (m_pUnMngdObject != null) {
      Module1.ReleaseWindows(m_pUnMngdObject); 
    }
  }

  /// <summary>
  /// Yields null without a native call when the handle has been cleared; otherwise it returns
  /// whatever Module1.GetWindows gives.
  /// </summary>
  internal unsafe PRILENOR.Windows* GetInternalObject() {
    if (m_pUnMngdObject != null) {
       return (Module1.GetWindows(m_pUnMngdObject));
    } else {
       return null;
    }
  }

  internal bool IsXApp() {
    return m_bXApp;
  }

  private void NaturalDispose() {
    DoDispose();
  }

  private unsafe void DoDispose() {
    if (m_pUnMngdObject!=null) {
      if ( Module1.CanDeleteWindows(m_pUnMngdObject) ) {
        Module1.DestroyWindows(m_pUnMngdObject);
        Module1.DeleteWindows(m_pUnMngdObject, 1);
      }
      m_pUnMngdObject=null;
    }
  }

  public unsafe object toObject() {
    PRILENOR.Windows* pRet = GetInternalObject();
    return System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((IntPtr) pRet);
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool A_0) {
    if(A_0) {
        NaturalDispose();
        return;
    }
    DoDispose();
  }
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }

}

public partial class WindowsEnum : System.IDisposable, System.Collections.IEnumerator {
  unsafe NativeEnumHandle* m_pUnMngdObject; 

  /// <summary>
  /// Typed as a native Window, the element type of the Windows collection.
  /// </summary>
  unsafe PRILENOR.Window* pCurrent; 

  bool m_bXApp; 

  private void NaturalDispose() {
    DoDispose();
  }

  internal bool IsXApp() {
    return m_bXApp;
  }

  [HandleProcessCorruptedStateExceptions]
  protected virtual void Dispose(bool A_0) {
    if(A_0) {
        NaturalDispose();
        return;
    }
    DoDispose();
  }
  public void Dispose() {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }
}

public class GXMGDCreatorApplication : System.IDisposable {
    public GXMGDCreatorApplication() {
    }
    
    private void NaturalDispose() {
        DoDispose();
    }
    
    private void DoDispose() {
    }
    
    /// <summary>
    /// Counterpart to the Application class in RegenMethods.cs. The raw pointer is cast to
    /// IApplication without a check, and Module1.CreateApplication builds the wrapper with bXApp.
    /// </summary>
    public unsafe Application CreateFromDispatch(IntPtr intptrDispObj, bool bXApp) {
        PRILENOR.IApplication* p = (PRILENOR.IApplication*)intptrDispObj.ToPointer();
        return Module1.CreateApplication(p, bXApp);
    }
    
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool A_0) {
        if(A_0) {
            NaturalDispose();
            return;
        }
        
        DoDispose();
    }
    /// <summary>
    /// DoDispose is empty here, so this call only suppresses finalization.
    /// </summary>
    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    
}
}
