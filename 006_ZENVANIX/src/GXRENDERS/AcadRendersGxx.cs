/*
 * Exposes native render objects to managed code. GXMGDCreatorRender casts an IntPtr to
 * PRILENOR.Render and hands it with bXApp to Module1.CreateRender, keeping no state. RendersEnum
 * holds raw native pointers and the bXApp flag that IsXApp reads.
 */
namespace GXRENDERS
{
  using System.Collections ;
  using System.Runtime.InteropServices ;
  using System.Runtime.ExceptionServices ;
  using PRILENOR ;
  using GXRENDERS ;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using System;
  public class GXMGDCreatorRender : System.IDisposable
  {
    private void Destroy()
    {
      this.Cleanup();
    }

    private void Cleanup()
    {
    }

    /// <summary>
    /// IntPtr.Zero is not rejected and reaches Module1.CreateRender as a null pointer.
    /// </summary>
    public unsafe Render CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
      Render render ;
      // The caller must supply an PRILENOR.Render pointer; the type is not checked.
      PRILENOR.Render* ptrPtr = (PRILENOR.Render*) intptrDispObj.ToPointer() ;
      render = Module1.CreateRender(ptrPtr, bXApp) ;
      return render ;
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

  public partial class RendersEnum : System.IDisposable, System.Collections.IEnumerator
  {
    /// <summary>
    /// A raw pointer that the garbage collector neither tracks nor frees.
    /// </summary>
    private unsafe NativeBuffer32B* m_pUnMngdObject ;

    private unsafe PRILENOR.Render* pCurrent ;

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
    /// Destroy only calls Cleanup, so both branches end in the same call.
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

    /// <summary>
    /// Calls the virtual overload with true so that a derived class's override also runs, then
    /// tells the runtime to skip finalization.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
