/*
 * Wraps native objects in disposable managed classes. RegenMethods and Application each own one
 * native handle. GetInternalObject unwraps that handle to the interface pointer, toObject exposes
 * the pointer as a runtime COM object, and a single Dispose path asks Module1 whether deletion is
 * allowed before destroying and deleting. GXMGDCreatorToolEvents keeps no state and only turns a
 * raw dispatch pointer into a ToolEvents wrapper. Every native call goes through Module1.
 */
using System;
using System.Runtime.ExceptionServices;

namespace ZENVANIX {

public partial class RegenMethods : System.IDisposable, System.Collections.IEnumerable {
  /// <summary>
  /// Owned native handle. DoDispose sets it to null, after which GetInternalObject returns null and
  /// a repeated Dispose does nothing.
  /// </summary>
  unsafe KeyValueHandle2* m_pUnMngdObject; 

  bool m_bXApp; 
  ulong m_nMyID; 
  /// <summary>
  /// Static, so one value is shared by every RegenMethods instance; it starts at 1.
  /// </summary>
  static  ulong sm_nNextID = 1; 

  /// <summary>
  /// Passes the handle to Module1.ResetHandle but leaves the field as it is; only DoDispose sets it
  /// to null.
  /// </summary>
  internal unsafe void Detach() {
    if (m_pUnMngdObject != null) {
      Module1.ResetHandle(m_pUnMngdObject); 
    }
  }

  internal unsafe PRILENOR.RegenMethods* GetInternalObject() {
    if (m_pUnMngdObject != null) {
       return (Module1.GetNodeAddress(m_pUnMngdObject));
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
  /// Destroy runs before delete, and both run only when Module1.CanDeleteRegenMethods agrees. The
  /// field is nulled either way, so this wrapper offers the handle for deletion at most once.
  /// </summary>
  private unsafe void DoDispose() {
    if (m_pUnMngdObject!=null) {
      if ( Module1.CanDeleteRegenMethods(m_pUnMngdObject) ) {
        Module1.DestroyRegenMethods(m_pUnMngdObject);
        Module1.DeleteRegenMethods(m_pUnMngdObject, 1);
      }
      m_pUnMngdObject=null;
    }
  }

  public unsafe object toObject() {
    PRILENOR.RegenMethods* pRet = GetInternalObject();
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

public partial class Application : System.IDisposable {
  unsafe ApplicationRef* m_pUnMngdObject; 

  bool m_bXApp; 
  ulong m_nMyID; 
  static  ulong sm_nNextID = 1; 
  /// <summary>
  /// Shared by all Application instances and read or written only through the static LCID property;
  /// it starts at 0.
  /// </summary>
  static int m_LCID = 0;

  bool m_bEmbedded;

  internal unsafe void Detach() {
    if (m_pUnMngdObject != null) {
      Module1.ReleaseApplication(m_pUnMngdObject); 
    }
  }

  internal unsafe PRILENOR.IApplication* GetInternalObject() {
    if (m_pUnMngdObject != null) {
       return (Module1.GetApplication(m_pUnMngdObject));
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
      if ( Module1.CanDeleteApplication(m_pUnMngdObject) ) {
        Module1.DestroyApplication(m_pUnMngdObject);
        Module1.DeleteApplication(m_pUnMngdObject, 1);
      }
      m_pUnMngdObject=null;
    }
  }

  public unsafe object toObject() {
    PRILENOR.IApplication* pRet = GetInternalObject();
    return System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((IntPtr) pRet);
  }

  public static int LCID { get { return m_LCID; } set { m_LCID = value; } }

  public bool Embedded { get { return m_bEmbedded; } }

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

public class GXMGDCreatorToolEvents : System.IDisposable {
    public GXMGDCreatorToolEvents() {
    }
    
    private void NaturalDispose() {
        DoDispose();
    }
    
    private void DoDispose() {
    }
    
    /// <summary>
    /// The IntPtr is reinterpreted as an IToolEvents pointer with no type check, so the caller must
    /// pass a pointer of that interface. bXApp is handed unchanged to Module1.CreateToolEvents.
    /// </summary>
    public unsafe ToolEvents CreateFromDispatch(IntPtr intptrDispObj, bool bXApp) {
        PRILENOR.IToolEvents* p = (PRILENOR.IToolEvents*)intptrDispObj.ToPointer();
        return Module1.CreateToolEvents(p, bXApp);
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
        GC.SuppressFinalize(this);
    }
    
}
}
