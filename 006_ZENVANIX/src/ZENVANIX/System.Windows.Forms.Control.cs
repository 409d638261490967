/*
 * Defines managed wrappers for native blocks, block collections, a block enumerator and bounding
 * boxes, each with a creator class. Block, Blocks and BoundingBox hold one native handle each.
 * GetInternalObject reads it through Module1 or yields null, toObject turns the result into a
 * runtime COM object, and Dispose runs a guarded DoDispose that clears the field. The GXMGDCreator
 * classes hold nothing; they cast a raw dispatch pointer and let Module1 build the wrapper,
 * passing the XApp flag along. Blocks.Add adds a short overload that fills in defaults for the
 * longer one.
 */
using System;
using System.Runtime.ExceptionServices;

namespace ZENVANIX {

public partial class Block : System.IDisposable {
  /// <summary>
  /// Native handle for this Block. Detach and GetInternalObject check it for null before calling
  /// Module1, and toObject reaches it only through GetInternalObject.
  /// </summary>
  unsafe NativeBuffer32C* m_pUnMngdObject;

  bool m_bXApp;
  ulong m_nMyID;
  static ulong sm_nNextID = 1;

  internal unsafe void Detach() {
    if (m_pUnMngdObject != null) {
      Module1.ReleaseBlock(m_pUnMngdObject);
    }
  }

  internal unsafe PRILENOR.Block* GetInternalObject() {
    if (m_pUnMngdObject != null) {
       return (Module1.GetBlock(m_pUnMngdObject));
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
  /// Deletion is gated by Module1.CanDeleteBlock. When that returns false, the native object is
  /// left untouched, but the wrapper still drops its pointer and will not try again.
  /// </summary>
  private unsafe void DoDispose() {
    if (m_pUnMngdObject!=null) {
      if ( Module1.CanDeleteBlock(m_pUnMngdObject) ) {
        Module1.DestroyBlock(m_pUnMngdObject);
        Module1.DeleteBlock(m_pUnMngdObject, 1);
      }
      m_pUnMngdObject=null;
    }
  }

  public unsafe object toObject() {
    PRILENOR.Block* pRet = GetInternalObject();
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

public class GXMGDCreatorBlock : System.IDisposable {
    public GXMGDCreatorBlock() {
    }
    
    private void NaturalDispose() {
        DoDispose();
    }
    
    /// <summary>
    /// Empty because the creator owns nothing, so Dispose on a creator only suppresses
    /// finalization.
    /// </summary>
    private void DoDispose() {
    }
    
    /// <summary>
    /// Casts the dispatch IntPtr straight to a Block pointer without checking its type.
    /// Module1.CreateBlock builds the returned wrapper, and bXApp is forwarded unchanged.
    /// </summary>
    public unsafe Block CreateFromDispatch(IntPtr intptrDispObj, bool bXApp) {
        PRILENOR.Block* p = (PRILENOR.Block*)intptrDispObj.ToPointer();
        return Module1.CreateBlock(p, bXApp);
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

public partial class BlocksEnum : System.IDisposable, System.Collections.IEnumerator {
  unsafe NativeEnumHandle* m_pUnMngdObject;

  /// <summary>
  /// Raw native Block pointer, kept separately from the enumeration handle above.
  /// </summary>
  unsafe PRILENOR.Block* pCurrent;

  bool m_bXApp;

  private void NaturalDispose() {
    DoDispose();
  }

  internal bool IsXApp() {
    return m_bXApp;
  }

  /// <summary>
  /// Same converging Dispose shape as the handle classes; both flag values end in DoDispose.
  /// </summary>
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

public partial class Blocks : System.IDisposable, System.Collections.IEnumerable {
  /// <summary>
  /// Handle for the collection; Module1.ReadBlocks unwraps it to the Blocks interface pointer.
  /// </summary>
  unsafe NativeBuffer32D* m_pUnMngdObject;

  bool m_bXApp;
  ulong m_nMyID;
  static ulong sm_nNextID = 1;

  internal unsafe void Detach() {
    if (m_pUnMngdObject != null) {
      Module1.ReleaseBlocks(m_pUnMngdObject);
    }
  }

  internal unsafe PRILENOR.Blocks* GetInternalObject() {
    if (m_pUnMngdObject != null) {
       return (Module1.ReadBlocks(m_pUnMngdObject));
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
      // Same guarded teardown as Block: check, destroy, then delete with argument 1, and clear the
      // field whatever the check returned.
      if ( Module1.CanDeleteBlocks(m_pUnMngdObject) ) {
        Module1.DestroyBlocks(m_pUnMngdObject);
        Module1.DeleteBlocks(m_pUnMngdObject, 1);
      }
      m_pUnMngdObject=null;
    }
  }

  public unsafe object toObject() {
    PRILENOR.Blocks* pRet = GetInternalObject();
    return System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((IntPtr) pRet);
  }

  /// <summary>
  /// Short form of Add. It calls the longer overload with both flags false and drops its out
  /// Graphic, so Add("A", g, 0, 0, 0) returns the Block from Add("A", g, 0, 0, 0, false, false, out
  /// tmp), with tmp discarded.
  /// </summary>
  public Block Add(string Name, Graphic Graphic, double XRef, double YRef, double ZRef) {
    Graphic tmp = null;
    Block pRet = default(Block);
    tmp = null;
    pRet = Add(Name, Graphic, XRef, YRef, ZRef, false, false, out tmp);
    return pRet;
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

public class GXMGDCreatorBlocks : System.IDisposable {
    public GXMGDCreatorBlocks() {
    }
    
    private void NaturalDispose() {
        DoDispose();
    }
    
    private void DoDispose() {
    }
    
    /// <summary>
    /// Reinterprets the pointer as a Blocks collection, so the caller must pass that type;
    /// Module1.CreateBlocks builds the wrapper.
    /// </summary>
    public unsafe Blocks CreateFromDispatch(IntPtr intptrDispObj, bool bXApp) {
        PRILENOR.Blocks* p = (PRILENOR.Blocks*)intptrDispObj.ToPointer();
        return Module1.CreateBlocks(p, bXApp);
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

public partial class BoundingBox : System.IDisposable {
  unsafe NativeBuffer32E* m_pUnMngdObject;

  bool m_bXApp;
  ulong m_nMyID;
  static ulong sm_nNextID = 1;

  internal unsafe void Detach() {
    if (m_pUnMngdObject != null) {
      Module1.ReleaseBoundingBox(m_pUnMngdObject);
    }
  }

  /// <summary>
  /// Uses Module1.ReadBoundingBox to unwrap; returns null without any native call once the handle
  /// has been cleared.
  /// </summary>
  internal unsafe PRILENOR.BoundingBox* GetInternalObject() {
    if (m_pUnMngdObject != null) {
       return (Module1.ReadBoundingBox(m_pUnMngdObject));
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
      // Teardown is skipped when Module1.CanDeleteBoundingBox refuses, yet the pointer is still
      // cleared on the following line.
      if ( Module1.CanDeleteBoundingBox(m_pUnMngdObject) ) {
        Module1.DestroyBoundingBox(m_pUnMngdObject);
        Module1.DeleteBoundingBox(m_pUnMngdObject, 1);
      }
      m_pUnMngdObject=null;
    }
  }

  public unsafe object toObject() {
    PRILENOR.BoundingBox* pRet = GetInternalObject();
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

public class GXMGDCreatorBoundingBox : System.IDisposable {
    public GXMGDCreatorBoundingBox() {
    }
    
    private void NaturalDispose() {
        DoDispose();
    }
    
    private void DoDispose() {
    }
    
    /// <summary>
    /// Unlike the other creators in this file, this one builds the wrapper with
    /// Module1.WrapBoundingBox rather than a Create call.
    /// </summary>
    public unsafe BoundingBox CreateFromDispatch(IntPtr intptrDispObj, bool bXApp) {
        PRILENOR.BoundingBox* p = (PRILENOR.BoundingBox*)intptrDispObj.ToPointer();
        return Module1.WrapBoundingBox(p, bXApp);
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
