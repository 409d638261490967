/*
 * Declares opaque fixed-size value types that stand for native C++ types. Each type's byte count
 * is set by the StructLayout Size rather than by its fields. The buffer structs also carry
 * UnsafeValueType, and the record structs do not.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[StructLayout(LayoutKind.Sequential, Size=31)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBuffer31
{
	/// <summary>
	/// Size=31 declares a 31-byte type, though this long covers only its first 8 bytes; the rest is
	/// storage the managed side never names.
	/// </summary>
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBuffer32A
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=33)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBuffer33
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=36)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBuffer36
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=38)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBuffer38
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=39)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBuffer39
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=40)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBuffer40
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=41)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBuffer41
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=42)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBuffer42
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=43)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBuffer43
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=44)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBuffer44
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=46)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBuffer46
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=47)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBuffer47
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=20)]
[NativeCppClass]
internal struct NativeRecord20
{
	/// <summary>
	/// The int takes 4 bytes of a declared 20; as with the buffers, only the Size fixes the length.
	/// </summary>
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size=28)]
[NativeCppClass]
internal struct NativeRecord28
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size=36)]
[NativeCppClass]
internal struct NativeRecord36
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size=12)]
[NativeCppClass]
internal struct NativeRecord12
{
	/// <summary>
	/// The same pattern at 12 bytes: the int fills the first 4, and the other 8 stay opaque.
	/// </summary>
	private int data;
}
