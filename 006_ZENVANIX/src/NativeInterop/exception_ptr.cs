/*
 * Declares a 16-byte sequential native exception_ptr layout whose copy and destroy operations are
 * both handed to Module1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeInterop {

[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct exception_ptr {
  private long m_value;

  [SpecialName]
  public unsafe static void CopyFrom(exception_ptr* A_0, exception_ptr* A_1) {
    Module1.AssignExceptionPtr(A_0, A_1);
  }

  [SpecialName]
  public unsafe static void Destroy(exception_ptr* A_0) {
    Module1.DestroyExceptionPtr(A_0);
  }
}
}
