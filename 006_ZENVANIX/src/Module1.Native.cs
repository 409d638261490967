using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using NativeInterop;

/// <summary>
/// The CRT, Win32 and OLE Automation primitives the module calls, written in managed code so they
/// run where kernel32/oleaut32 do not exist: heap blocks come from the process heap
/// (Marshal.AllocHGlobal), BSTRs from Marshal, COM references through Marshal.AddRef/Release.
/// </summary>
internal partial class Module1
{
	// operator new/delete and the STL allocator's _Allocate/_Deallocate (count * size bytes).
	internal static unsafe void* @new(ulong size)
	{
		return Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1UL)).ToPointer();
	}

	internal static unsafe void delete(void* p)
	{
		if (p != null)
		{
			Marshal.FreeHGlobal((IntPtr)p);
		}
	}

	internal static unsafe void delete(void* p, ulong size) => delete(p);

	internal static unsafe void* AllocateCounted(ulong count, ulong size, [MarshalAs(UnmanagedType.U1)] bool tryAligned) => @new(checked(count * size));

	internal static unsafe void DeallocateCounted(void* p, ulong count, ulong size) => delete(p);

	internal static unsafe void* AllocateMemory(ulong count, ulong size, [MarshalAs(UnmanagedType.U1)] bool tryAligned) => AllocateCounted(count, size, tryAligned);

	internal static unsafe void DeallocateMemory(void* p, ulong count, ulong size) => DeallocateCounted(p, count, size);

	internal static unsafe int memcmp(void* left, void* right, ulong count)
	{
		byte* a = (byte*)left, b = (byte*)right;
		for (ulong i = 0; i < count; i++)
		{
			if (a[i] != b[i])
			{
				return a[i] - b[i];
			}
		}
		return 0;
	}

	/// <summary>
	/// The last occurrence of c in the string, or null; a '\0' c finds the terminator.
	/// </summary>
	internal static unsafe char* FindLastCharCore(char* s, char c)
	{
		char* last = null;
		do
		{
			if (*s == c)
			{
				last = s;
			}
		}
		while (*s++ != '\0');
		return last;
	}

	/// <summary>
	/// The file system attributes of the path, or INVALID_FILE_ATTRIBUTES (0xFFFFFFFF) when nothing
	/// is there.
	/// </summary>
	internal static unsafe uint GetFileAttributesW(char* lpFileName)
	{
		string path = new string(lpFileName);
		return (File.Exists(path) || Directory.Exists(path)) ? (uint)File.GetAttributes(path) : uint.MaxValue;
	}

	/// <summary>
	/// _com_error carries the failing HRESULT; COMException is its managed form.
	/// </summary>
	internal static void _com_issue_error(int hr)
	{
		throw new COMException(null, hr);
	}

	// std::exception_ptr: the first word holds a GCHandle to the exception; each copy owns its own handle.
	internal static unsafe void __ExceptionPtrDestroy(void* p)
	{
		IntPtr* slot = (IntPtr*)p;
		if (*slot != IntPtr.Zero)
		{
			GCHandle.FromIntPtr(*slot).Free();
		}
		slot[0] = slot[1] = IntPtr.Zero;
	}

	internal static unsafe void __ExceptionPtrCopy(void* dest, void* src)
	{
		if (dest == src)
		{
			return;
		}
		IntPtr from = *(IntPtr*)src;
		__ExceptionPtrDestroy(dest);
		if (from != IntPtr.Zero)
		{
			*(IntPtr*)dest = GCHandle.ToIntPtr(GCHandle.Alloc(GCHandle.FromIntPtr(from).Target));
		}
	}

	// _bstr_t::Data_t: shared by the _bstr_t objects that count themselves in m_RefCount.
	internal static unsafe void AddBstrDataRef(_bstr_t.Data_t* data)
	{
		Interlocked.Increment(ref *(int*)&data->m_RefCount);
	}

	/// <summary>
	/// The last owner to let go frees the strings and the Data_t block.
	/// </summary>
	internal static unsafe void ReleaseBstrDataRef(_bstr_t.Data_t* data)
	{
		if (Interlocked.Decrement(ref *(int*)&data->m_RefCount) == 0)
		{
			DestroyBstrData(data, 1u);
		}
	}

	internal static unsafe void FreeBstrData(_bstr_t.Data_t* data)
	{
		if (data->m_wstr != null)
		{
			Marshal.FreeBSTR((IntPtr)data->m_wstr);
			data->m_wstr = null;
		}
		delete(data->m_str);
		data->m_str = null;
	}

	// msclr's __global_lock: the one object the module's at-exit list is guarded by.
	private static object atExitLock;

	internal static void InitializeAtExitLock()
	{
		Interlocked.CompareExchange(ref atExitLock, new object(), null);
	}

	internal static object GetAtExitLock() => atExitLock;

	internal static bool IsAtExitLockReady() => atExitLock != null;

	internal static void DisposeAtExitLock()
	{
		atExitLock = null;
	}

	// OLE Automation VARIANTs: vt at offset 0, the value at offset 8 (DECIMAL fills all 16 bytes).
	private const ushort VT_EMPTY = 0, VT_NULL = 1, VT_I2 = 2, VT_I4 = 3, VT_R4 = 4, VT_R8 = 5, VT_CY = 6, VT_DATE = 7, VT_BSTR = 8,
		VT_DISPATCH = 9, VT_BOOL = 11, VT_VARIANT = 12, VT_UNKNOWN = 13, VT_DECIMAL = 14, VT_I1 = 16, VT_UI1 = 17, VT_UI2 = 18,
		VT_UI4 = 19, VT_I8 = 20, VT_UI8 = 21, VT_INT = 22, VT_UINT = 23, VT_BYREF = 0x4000;

	private const int DISP_E_TYPEMISMATCH = unchecked((int)0x80020005), DISP_E_OVERFLOW = unchecked((int)0x8002000A);

	internal static unsafe void VariantInit(tagVARIANT* v)
	{
		((long*)v)[0] = ((long*)v)[1] = ((long*)v)[2] = 0L;
	}

	/// <summary>
	/// Frees what the VARIANT owns (a BSTR, an interface reference) and leaves it VT_EMPTY; by-reference
	/// values belong to someone else.
	/// </summary>
	internal static unsafe int VariantClear(tagVARIANT* v)
	{
		IntPtr value = *(IntPtr*)((byte*)v + 8);
		switch (*(ushort*)v)
		{
			case VT_BSTR:
				if (value != IntPtr.Zero)
				{
					Marshal.FreeBSTR(value);
				}
				break;
			case VT_DISPATCH:
			case VT_UNKNOWN:
				if (value != IntPtr.Zero)
				{
					Marshal.Release(value);
				}
				break;
		}
		*(ushort*)v = VT_EMPTY;
		return 0;
	}

	/// <summary>
	/// Clears the destination, then copies the source, giving the copy its own BSTR or interface
	/// reference.
	/// </summary>
	internal static unsafe int VariantCopy(tagVARIANT* destination, tagVARIANT* source)
	{
		if (destination == source)
		{
			return 0;
		}
		VariantClear(destination);
		((long*)destination)[0] = ((long*)source)[0];
		((long*)destination)[1] = ((long*)source)[1];
		((long*)destination)[2] = ((long*)source)[2];
		IntPtr* value = (IntPtr*)((byte*)destination + 8);
		if (*(ushort*)source == VT_BSTR && *value != IntPtr.Zero)
		{
			*value = Marshal.StringToBSTR(Marshal.PtrToStringBSTR(*value));
		}
		else if ((*(ushort*)source == VT_DISPATCH || *(ushort*)source == VT_UNKNOWN) && *value != IntPtr.Zero)
		{
			Marshal.AddRef(*value);
		}
		return 0;
	}

	/// <summary>
	/// Converts source (in place when both pointers are the same) to type vt with the user's locale:
	/// numbers, currency, decimal, dates, booleans (VARIANT_TRUE is -1) and strings among themselves,
	/// and interfaces to IUnknown/IDispatch through QueryInterface. Out-of-range values give
	/// DISP_E_OVERFLOW, anything else that does not convert DISP_E_TYPEMISMATCH; the destination is
	/// left as it was on failure.
	/// </summary>
	internal static unsafe int VariantChangeType(tagVARIANT* dest, tagVARIANT* source, ushort wFlags, ushort vt)
	{
		ushort svt = *(ushort*)source;
		// The value follows the tag, but a DECIMAL is the whole VARIANT and a by-reference value lies
		// where the pointer in the value points.
		byte* p = svt == VT_DECIMAL ? (byte*)source : (byte*)source + 8;
		if ((svt & VT_BYREF) != 0)
		{
			svt &= unchecked((ushort)~VT_BYREF);
			p = *(byte**)p;
			if (svt == VT_VARIANT)
			{
				return VariantChangeType(dest, (tagVARIANT*)p, wFlags, vt);
			}
		}
		if (vt == VT_DISPATCH || vt == VT_UNKNOWN)
		{
			if (svt != VT_DISPATCH && svt != VT_UNKNOWN)
			{
				return DISP_E_TYPEMISMATCH;
			}
			IntPtr itf = *(IntPtr*)p, result = IntPtr.Zero;
			Guid iid = new Guid(vt == VT_DISPATCH ? "00020400-0000-0000-C000-000000000046" : "00000000-0000-0000-C000-000000000046");
			int hr = itf != IntPtr.Zero ? Marshal.QueryInterface(itf, ref iid, out result) : 0;
			if (hr < 0)
			{
				return hr;
			}
			VariantClear(dest);
			*(ushort*)dest = vt;
			*(IntPtr*)((byte*)dest + 8) = result;
			return 0;
		}
		object value;
		try
		{
			value = vt == VT_EMPTY ? null : ToVariantValue(ReadVariantValue(svt, p, vt), vt);
		}
		catch (OverflowException)
		{
			return DISP_E_OVERFLOW;
		}
		catch (Exception e) when (e is InvalidCastException || e is FormatException || e is ArgumentException)
		{
			return DISP_E_TYPEMISMATCH;
		}
		VariantClear(dest);
		WriteVariantValue(dest, vt, value);
		return 0;
	}

	private static unsafe object ReadVariantValue(ushort svt, byte* p, ushort vt)
	{
		switch (svt)
		{
			case VT_EMPTY: return vt == VT_BSTR ? (object)"" : 0;
			case VT_I2: case VT_BOOL: return *(short*)p;
			case VT_I4: case VT_INT: return *(int*)p;
			case VT_R4: return *(float*)p;
			case VT_R8: return *(double*)p;
			case VT_CY: return decimal.FromOACurrency(*(long*)p);
			case VT_DATE: return DateTime.FromOADate(*(double*)p);
			case VT_BSTR: return *(IntPtr*)p == IntPtr.Zero ? "" : Marshal.PtrToStringBSTR(*(IntPtr*)p);
			case VT_DECIMAL: return new decimal((int)*(ulong*)(p + 8), (int)(*(ulong*)(p + 8) >> 32), *(int*)(p + 4), p[3] != 0, p[2]);
			case VT_I1: return *(sbyte*)p;
			case VT_UI1: return *p;
			case VT_UI2: return *(ushort*)p;
			case VT_UI4: case VT_UINT: return *(uint*)p;
			case VT_I8: return *(long*)p;
			case VT_UI8: return *(ulong*)p;
			case VT_NULL: return vt == VT_NULL ? DBNull.Value : throw new InvalidCastException();
			default: throw new InvalidCastException();
		}
	}

	private static object ToVariantValue(object value, ushort vt)
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		if (value is DateTime date && vt != VT_DATE && vt != VT_BSTR)
		{
			value = date.ToOADate();
		}
		switch (vt)
		{
			case VT_NULL: return value is DBNull ? value : throw new InvalidCastException();
			case VT_BOOL: return value is string s ? (bool.TryParse(s.Trim(), out bool b) ? b : double.Parse(s, culture) != 0.0) : Convert.ToDouble(value, culture) != 0.0;
			case VT_DATE: return value is DateTime ? value : value is string t ? DateTime.Parse(t, culture) : DateTime.FromOADate(Convert.ToDouble(value, culture));
			case VT_I2: return Convert.ToInt16(value, culture);
			case VT_I4: case VT_INT: return Convert.ToInt32(value, culture);
			case VT_R4: return Convert.ToSingle(value, culture);
			case VT_R8: return Convert.ToDouble(value, culture);
			case VT_CY: case VT_DECIMAL: return Convert.ToDecimal(value, culture);
			case VT_BSTR: return Convert.ToString(value, culture);
			case VT_I1: return Convert.ToSByte(value, culture);
			case VT_UI1: return Convert.ToByte(value, culture);
			case VT_UI2: return Convert.ToUInt16(value, culture);
			case VT_UI4: case VT_UINT: return Convert.ToUInt32(value, culture);
			case VT_I8: return Convert.ToInt64(value, culture);
			case VT_UI8: return Convert.ToUInt64(value, culture);
			default: throw new InvalidCastException();
		}
	}

	private static unsafe void WriteVariantValue(tagVARIANT* v, ushort vt, object value)
	{
		byte* p = (byte*)v + 8;
		switch (value)
		{
			case short x: *(short*)p = x; break;
			case int x: *(int*)p = x; break;
			case float x: *(float*)p = x; break;
			case double x: *(double*)p = x; break;
			case decimal x when vt == VT_CY: *(long*)p = decimal.ToOACurrency(x); break;
			case decimal x:
				int[] bits = decimal.GetBits(x);
				byte* d = (byte*)v;
				d[2] = (byte)(bits[3] >> 16);
				d[3] = (byte)(bits[3] < 0 ? 0x80 : 0);
				*(int*)(d + 4) = bits[2];
				*(ulong*)(d + 8) = (uint)bits[0] | ((ulong)(uint)bits[1] << 32);
				break;
			case DateTime x: *(double*)p = x.ToOADate(); break;
			case string x: *(IntPtr*)p = Marshal.StringToBSTR(x); break;
			case bool x: *(short*)p = (short)(x ? -1 : 0); break;
			case sbyte x: *(sbyte*)p = x; break;
			case byte x: *p = x; break;
			case ushort x: *(ushort*)p = x; break;
			case uint x: *(uint*)p = x; break;
			case long x: *(long*)p = x; break;
			case ulong x: *(ulong*)p = x; break;
		}
		*(ushort*)v = vt;
	}
}
