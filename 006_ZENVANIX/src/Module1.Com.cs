using System;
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
	/// The collection's enumerator (IDispatch::Invoke with DISPID_NEWENUM), queried for
	/// IEnumVARIANT; the caller owns the reference. Null when the host gives none.
	/// </summary>
	internal static unsafe IEnumVARIANT* NewEnumOf(void* pDisp)
	{
		if (pDisp == null)
		{
			return null;
		}
		long* result = stackalloc long[3];
		long* dispParams = stackalloc long[3];
		result[0] = result[1] = result[2] = 0L;
		dispParams[0] = dispParams[1] = dispParams[2] = 0L;
		Guid iidNull = Guid.Empty;
		int hr = ((delegate* unmanaged[Stdcall]<void*, int, Guid*, uint, ushort, long*, long*, void*, uint*, int>)(*(void***)pDisp)[6])(pDisp, -4, &iidNull, 0u, 3, dispParams, result, null, null);
		if (hr < 0 || result[1] == 0L)
		{
			return null;
		}
		Guid iid = new Guid("00020404-0000-0000-C000-000000000046");
		IntPtr pEnum;
		Marshal.QueryInterface((IntPtr)result[1], ref iid, out pEnum);
		Marshal.Release((IntPtr)result[1]);
		return (IEnumVARIANT*)(void*)pEnum;
	}

	/// <summary>
	/// IEnumVARIANT::Next for one element. Like a _variant_t going out of scope, the element's
	/// reference is dropped, so the pointer returned is the enumerated object as the collection
	/// holds it; null at the end or for an element that is no object.
	/// </summary>
	internal static unsafe void* NextEnumElement(IEnumVARIANT* pEnum)
	{
		if (pEnum == null)
		{
			return null;
		}
		long* v = stackalloc long[3];
		v[0] = v[1] = v[2] = 0L;
		int hr = ((delegate* unmanaged[Stdcall]<void*, uint, long*, uint*, int>)(*(void***)pEnum)[3])(pEnum, 1u, v, null);
		ushort vt = (ushort)v[0];
		if (hr != 0 || (vt != 9 && vt != 13) || v[1] == 0L)
		{
			return null;
		}
		Marshal.Release((IntPtr)v[1]);
		return (void*)v[1];
	}

	internal static unsafe void ResetEnum(IEnumVARIANT* pEnum)
	{
		if (pEnum != null)
		{
			((delegate* unmanaged[Stdcall]<void*, int>)(*(void***)pEnum)[5])(pEnum);
		}
	}

	/// <summary>
	/// IDispatch call by name (GetIDsOfNames, then Invoke) with no argument or one integer one; the
	/// result VARIANT (24 bytes) is written to result and the HRESULT returned.
	/// </summary>
	internal static unsafe int InvokeByName(void* pDisp, string name, ushort flags, int* arg, long* result)
	{
		void** vtbl = *(void***)pDisp;
		Guid iidNull = Guid.Empty;
		int dispid = 0;
		fixed (char* pName = name)
		{
			char* names = pName;
			int hr = ((delegate* unmanaged[Stdcall]<void*, Guid*, char**, uint, uint, int*, int>)vtbl[5])(pDisp, &iidNull, &names, 1u, 0u, &dispid);
			if (hr < 0)
			{
				return hr;
			}
		}
		long* argv = stackalloc long[3];
		long* dispParams = stackalloc long[3];
		argv[0] = 3L;
		argv[1] = arg == null ? 0L : *arg;
		argv[2] = 0L;
		dispParams[0] = (long)argv;
		dispParams[1] = 0L;
		dispParams[2] = arg == null ? 0L : 1L;
		result[0] = result[1] = result[2] = 0L;
		return ((delegate* unmanaged[Stdcall]<void*, int, Guid*, uint, ushort, long*, long*, void*, uint*, int>)vtbl[6])(pDisp, dispid, &iidNull, 0u, flags, dispParams, result, null, null);
	}

	internal static unsafe void ReleaseComPointer(void* p)
	{
		if (p != null)
		{
			Marshal.Release((IntPtr)p);
		}
	}
}
