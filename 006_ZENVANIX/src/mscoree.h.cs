/*
 * Declares thirteen 32-byte opaque value types marked as native C++ classes, each holding one
 * long. The names differ but the layouts match, so each one, like the NativeBuffer32B used by
 * NormalsEnum, is just a block sized by StructLayout.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size=32)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBuffer32B
{
	/// <summary>
	/// The long covers 8 of the declared 32 bytes; the other 24 have no managed field.
	/// </summary>
	private long data;
}

/// <summary>
/// The attribute order differs from its neighbours but has no effect, and the layout matches
/// NativeBuffer32B.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size=32)]
internal struct NativeBuffer32C
{
	private long data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=32)]
internal struct NativeBuffer32D
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBuffer32E
{
	private long data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=32)]
internal struct NativeBuffer32F
{
	private long data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=32)]
[UnsafeValueType]
internal struct NativeBuffer32G
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBuffer32H
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBuffer32I
{
	private long data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=32)]
[UnsafeValueType]
internal struct NativeBuffer32J
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBuffer32K
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBuffer32L
{
	private long data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size=32)]
internal struct NativeBuffer32M
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBuffer32N
{
	private long data;
}
