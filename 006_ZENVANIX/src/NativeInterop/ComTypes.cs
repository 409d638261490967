global using NativeInterop;
global using IUnknown = PRILENOR.IUnknown;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeInterop {

/// <summary>
/// The COM string wrapper: one pointer to a shared, reference-counted Data_t (null for a null
/// string).
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=8)]
[NativeCppClass]
internal unsafe struct _bstr_t {
  private Data_t* m_Data;

  /// <summary>
  /// The BSTR comes first (GetBstrDataPointer reads it at offset 0), then the lazily made narrow
  /// copy and the count of _bstr_t objects sharing this block.
  /// </summary>
  [StructLayout(LayoutKind.Sequential, Size=24)]
  [NativeCppClass]
  internal struct Data_t {
    internal char* m_wstr;
    internal sbyte* m_str;
    internal uint m_RefCount;
  }
}

/// <summary>
/// A GUID, compared as 16 raw bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
internal struct _GUID {
  private long data;
}

/// <summary>
/// The OLE VARIANT: a 2-byte type tag, three reserved words and 16 bytes of value; only the OLE
/// Variant* functions touch its contents.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=24)]
[NativeCppClass]
internal struct tagVARIANT {
  private long data;
}

/// <summary>
/// The COM wrapper around a VARIANT; it adds no fields, so its pointer is cast to tagVARIANT*.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=24)]
[NativeCppClass]
internal struct _variant_t {
  private long data;
}

[NativeCppClass] internal struct IDispatch { private long data; }
[NativeCppClass] internal struct IEnumVARIANT { private long data; }

/// <summary>
/// Empty tag types the STL passes by value to pick an overload; they carry no data.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=1)] [NativeCppClass] internal struct NilTag { }
[StructLayout(LayoutKind.Sequential, Size=1)] [NativeCppClass] internal struct _Zero_then_variadic_args_t { }
[StructLayout(LayoutKind.Sequential, Size=1)] [NativeCppClass] internal struct _One_then_variadic_args_t { }
}
