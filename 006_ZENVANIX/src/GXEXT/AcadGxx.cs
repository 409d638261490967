/*
 * Three stateless creators turn a native interface pointer, handed over as an IntPtr, into a
 * managed object. CreateFromDispatch reads the address as the matching PRILENOR interface and
 * passes it, with the bXApp flag, to a Module1 factory, returning that object unchanged. Disposal
 * in each class reaches only an empty Cleanup, so an instance works the same before or after
 * Dispose.
 */
namespace GXEXT
{
  using PRILENOR ;
  using GXEXT ;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using System.Runtime.ExceptionServices;
  using System;
  using System.Windows.Forms;

  public class GXMGDCreatorBoolean3D : System.IDisposable
  {
    private void Destroy()
    {
      this.Cleanup();
    }

    private void Cleanup()
    {
    }

    /// <summary>
    /// Taking an IntPtr keeps callers out of unsafe code. Nothing checks the value, so IntPtr.Zero
    /// reaches Module1.CreateBoolean3D as a null pointer.
    /// </summary>
    public unsafe Boolean3D CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
      Boolean3D boolean3D ;
      // The cast carries no type check, so the address must really point at an IBoolean3D.
      PRILENOR.IBoolean3D* ptrPtr = (PRILENOR.IBoolean3D*) intptrDispObj.ToPointer() ;
      boolean3D = Module1.CreateBoolean3D(ptrPtr, bXApp) ;
      return boolean3D ;
    }
 
    /// <summary>
    /// Destroy only forwards to Cleanup, so both branches do the same work, which is none.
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
      // Follows the standard pattern of telling the runtime not to finalize an object that has
      // already been disposed.
      GC.SuppressFinalize(this);
    }
  }

  public class GXMGDCreatorDwgEx : System.IDisposable
  {
    private void Destroy()
    {
      this.Cleanup();
    }

    private void Cleanup()
    {
    }

    public unsafe DwgEx CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
      DwgEx ex ;
      PRILENOR.IDwgEx* ptrPtr = (PRILENOR.IDwgEx*) intptrDispObj.ToPointer() ;
      ex = Module1.CreateDwgEx(ptrPtr, bXApp) ;
      return ex ;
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

  public class GXMGDCreatorGraphicG3Op : System.IDisposable
  {
    private void Destroy()
    {
      this.Cleanup();
    }

    private void Cleanup()
    {
    }

    public unsafe GraphicG3Op CreateFromDispatch(IntPtr intptrDispObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
      GraphicG3Op g3Op ;
      PRILENOR.IGraphicG3Op* ptrPtr = (PRILENOR.IGraphicG3Op*) intptrDispObj.ToPointer() ;
      g3Op = Module1.CreateGraphicG3Op(ptrPtr, bXApp) ;
      return g3Op ;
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
