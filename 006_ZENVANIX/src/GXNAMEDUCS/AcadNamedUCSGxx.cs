/*
 * Gives managed code wrappers for native named UCS objects and their collection.
 * GXMGDCreatorNamedUCS and GXMGDCreatorNamedUCSs are stateless. Their CreateFromDispatch reads the
 * incoming IntPtr as the PRILENOR type and lets a Module1 factory build the object, passing bXApp
 * along untouched. NamedUCSsEnum implements IEnumerator and stores raw native pointers together
 * with the bXApp value, which IsXApp returns.
 */
namespace GXNAMEDUCS
{
  using System.Collections ;
  using System.Runtime.InteropServices ;
  using System.Runtime.ExceptionServices ;
  using PRILENOR ;
  using GXNAMEDUCS ;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using System;
  public class GXMGDCreatorNamedUCS : System.IDisposable
  {
    private void Destroy()
    {
      this.Cleanup();
    }

    private void Cleanup()
    {
    }

    /// <summary>
    /// The method is unsafe only inside, since callers supply a plain IntPtr. IntPtr.Zero is
    /// forwarded as a null pointer.
    /// </summary>
    public unsafe NamedUCS CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
      NamedUCS ucs ;
      // The caller must pass an PRILENOR.NamedUCS pointer; the cast does not check the type.
      PRILENOR.NamedUCS* ptrPtr = (PRILENOR.NamedUCS*) intptrDispObj.ToPointer() ;
      ucs = Module1.CreateNamedUCS(ptrPtr, bXApp) ;
      return ucs ;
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

  public partial class NamedUCSsEnum : System.IDisposable, System.Collections.IEnumerator
  {
    /// <summary>
    /// Points to unmanaged memory the runtime does not track, so its lifetime is outside the
    /// garbage collector's control.
    /// </summary>
    private unsafe NativeBuffer32B* m_pUnMngdObject ;

    /// <summary>
    /// Holds a native NamedUCS pointer, the type that CreateNamedUCS also takes.
    /// </summary>
    private unsafe PRILENOR.NamedUCS* pCurrent ;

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
    /// Whichever branch runs, Cleanup is reached, since Destroy calls nothing else.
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

  public class GXMGDCreatorNamedUCSs : System.IDisposable
  {
    private void Destroy()
    {
      this.Cleanup();
    }

    private void Cleanup()
    {
    }

    public unsafe NamedUCSs CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
      NamedUCSs ucss ;
      // There is no type check, so the pointer must really address a NamedUCSs collection.
      PRILENOR.NamedUCSs* ptrPtr = (PRILENOR.NamedUCSs*) intptrDispObj.ToPointer() ;
      ucss = Module1.CreateNamedUCSs(ptrPtr, bXApp) ;
      return ucss ;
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
