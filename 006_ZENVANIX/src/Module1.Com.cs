using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using NativeInterop;

internal partial class Module1
{
	/// <summary>
	/// New native slot of size bytes for a wrapper: the interface pointer goes into its first 8
	/// bytes and gets its own reference, which the wrapper's release drops.
	/// </summary>
	internal static unsafe void* NewComSlot(void* pObj, ulong size)
	{
		void* slot = @new(size);
		for (ulong i = 0; i < size; i++)
		{
			((byte*)slot)[i] = 0;
		}
		*(void**)slot = pObj;
		if (pObj != null)
		{
			Marshal.AddRef((IntPtr)pObj);
		}
		return slot;
	}

	/// <summary>
	/// The collection's enumerator (the host object's _NewEnum, reached through the pointer), as
	/// a pointer the caller owns. Null when the host gives none.
	/// </summary>
	internal static unsafe IEnumVARIANT* NewEnumOf(void* pDisp)
	{
		if (pDisp == null)
		{
			return null;
		}
		IEnumerator e = ((IEnumerable)Marshal.GetObjectForIUnknown((IntPtr)pDisp)).GetEnumerator();
		return e == null ? null : (IEnumVARIANT*)(void*)Marshal.GetIUnknownForObject(e);
	}

	/// <summary>
	/// Next for one element. Like a _variant_t going out of scope, the element's reference is
	/// dropped, so the pointer returned is the enumerated object as the collection holds it; null
	/// at the end or for an element that is no object.
	/// </summary>
	internal static unsafe void* NextEnumElement(IEnumVARIANT* pEnum)
	{
		if (pEnum == null)
		{
			return null;
		}
		IEnumerator e = (IEnumerator)Marshal.GetObjectForIUnknown((IntPtr)pEnum);
		if (!e.MoveNext() || e.Current == null || e.Current.GetType().IsValueType || e.Current is string)
		{
			return null;
		}
		IntPtr p = Marshal.GetIUnknownForObject(e.Current);
		Marshal.Release(p);
		return (void*)p;
	}

	internal static unsafe void ResetEnum(IEnumVARIANT* pEnum)
	{
		if (pEnum != null)
		{
			((IEnumerator)Marshal.GetObjectForIUnknown((IntPtr)pEnum)).Reset();
		}
	}

	/// <summary>
	/// Late-bound call by name with no argument or one integer one; the result VARIANT (24 bytes:
	/// VT_I4 or VT_UNKNOWN with its own reference) is written to result and the HRESULT returned.
	/// </summary>
	internal static unsafe int InvokeByName(void* pDisp, string name, ushort flags, int* arg, long* result)
	{
		object obj = Marshal.GetObjectForIUnknown((IntPtr)pDisp);
		object ret = obj.GetType().InvokeMember(name, flags == 2 ? BindingFlags.GetProperty : BindingFlags.InvokeMethod | BindingFlags.GetProperty, null, obj, arg == null ? null : new object[] { *arg });
		result[0] = result[1] = result[2] = 0L;
		if (ret is int)
		{
			result[0] = 3L;
			result[1] = (int)ret;
		}
		else if (ret != null)
		{
			result[0] = 13L;
			result[1] = (long)Marshal.GetIUnknownForObject(ret);
		}
		return 0;
	}

	internal static unsafe void ReleaseComPointer(void* p)
	{
		// Once the runtime shuts down, finalizers reach here and the host's objects are going away
		// too; Mono aborts when a finalizer releases a COM reference then, so none is released.
		if (p != null && !Environment.HasShutdownStarted)
		{
			ReleaseOrDefer((IntPtr)p);
		}
	}
}
