/*
 * A stateless creator turns an IntPtr into a managed Windows object by casting it to
 * PRILENOR.Windows and passing it with bXApp to Module1.CreateWindows.
 */
namespace ZENVANIX
{
  using System.Runtime.InteropServices ;
  using System.Runtime.ExceptionServices ;
  using PRILENOR ;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using System;
  public class GXMGDCreatorWindows : System.IDisposable
  {
    private void Destroy()
    {
      this.Cleanup();
    }

    private void Cleanup()
    {
    }

    public unsafe Windows CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
      Windows windows ;
      // The cast is unchecked, and a zero IntPtr is forwarded as a null pointer, so the caller
      // must pass a valid PRILENOR.Windows address.
      PRILENOR.Windows* ptrPtr = (PRILENOR.Windows*) intptrDispObj.ToPointer() ;
      windows = Module1.CreateWindows(ptrPtr, bXApp) ;
      return windows ;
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
