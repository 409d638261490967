/*
 * Wraps native paper-space objects for managed callers. Each creator casts an IntPtr to the
 * PRILENOR PaperSpace or PaperSpaces type and passes it with the bXApp flag to a Module1 factory,
 * returning the result as is. The creators hold no state. PaperSpacesEnum, an IEnumerator, keeps
 * two raw native pointers and the bXApp flag, which the internal IsXApp reads back.
 */
namespace GXMPS
{
  using System.Collections ;
  using System.Runtime.InteropServices ;
  using System.Runtime.ExceptionServices ;
  using PRILENOR ;
  using GXMPS ;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using System;
  public class GXMGDCreatorPaperSpace : System.IDisposable
  {
    private void Destroy()
    {
      this.Cleanup();
    }

    private void Cleanup()
    {
    }

    /// <summary>
    /// A zero IntPtr is not rejected here; it becomes a null pointer argument to
    /// Module1.CreatePaperSpace.
    /// </summary>
    public unsafe PaperSpace CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
      PaperSpace space ;
      // The caller must pass a pointer that really refers to an PRILENOR.PaperSpace; the cast
      // does not check the type.
      PRILENOR.PaperSpace* ptrPtr = (PRILENOR.PaperSpace*) intptrDispObj.ToPointer() ;
      space = Module1.CreatePaperSpace(ptrPtr, bXApp) ;
      return space ;
    }
 
    [HandleProcessCorruptedStateExceptions()] 
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        this.Destroy();
      }
      else
      {
        this.Cleanup();
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  public partial class PaperSpacesEnum : System.IDisposable, System.Collections.IEnumerator
  {
    /// <summary>
    /// This is a raw unmanaged pointer, so the garbage collector neither tracks nor frees what it
    /// points to.
    /// </summary>
    private unsafe NativeBuffer32B* m_pUnMngdObject ;

    /// <summary>
    /// Has the same pointer type that CreatePaperSpace accepts.
    /// </summary>
    private unsafe PRILENOR.PaperSpace* pCurrent ;

    private bool m_bXApp ;

    private void Destroy()
    {
      this.Cleanup();
    }

    [return : MarshalAs(UnmanagedType.U1)] 
    internal bool IsXApp()
    {
      bool flag ;
      flag = this.m_bXApp;
      return flag ;
    }

    /// <summary>
    /// Both the disposing and the non-disposing path end in Cleanup, because Destroy does nothing
    /// else.
    /// </summary>
    [HandleProcessCorruptedStateExceptions()] 
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        this.Destroy();
      }
      else
      {
        this.Cleanup();
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  public class GXMGDCreatorPaperSpaces : System.IDisposable
  {
    private void Destroy()
    {
      this.Cleanup();
    }

    private void Cleanup()
    {
    }

    public unsafe PaperSpaces CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
      PaperSpaces spaceses ;
      // This cast is unchecked, as in CreatePaperSpace, so the address must refer to a PaperSpaces
      // object.
      PRILENOR.PaperSpaces* ptrPtr = (PRILENOR.PaperSpaces*) intptrDispObj.ToPointer() ;
      spaceses = Module1.CreatePaperSpaces(ptrPtr, bXApp) ;
      return spaceses ;
    }
 
    [HandleProcessCorruptedStateExceptions()] 
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        this.Destroy();
      }
      else
      {
        this.Cleanup();
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
