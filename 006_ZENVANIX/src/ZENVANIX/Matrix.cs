using System;
using System.Collections;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeInterop;

namespace ZENVANIX
{
	/// <summary>
	/// Managed wrapper of the host's Matrix: the native slot holds the interface pointer in its first
	/// 8 bytes, with a reference of its own that Dispose drops.
	/// </summary>
	public partial class Matrix : IDisposable
	{
		private unsafe PRILENOR.IMatrix** m_pUnMngdObject;
		private bool m_bXApp;
		private ulong m_nMyID;
		private static ulong sm_nNextID = 1;

		internal unsafe Matrix(PRILENOR.IMatrix* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (PRILENOR.IMatrix**)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		~Matrix()
		{
			Dispose(false);
		}

		/// <summary>
		/// Releases the pointer, so a later dispose frees only the slot.
		/// </summary>
		internal unsafe void Detach()
		{
			if (m_pUnMngdObject != null)
			{
				Module1.ReleaseComPointer(*m_pUnMngdObject);
				*m_pUnMngdObject = null;
			}
		}

		internal unsafe PRILENOR.IMatrix* GetInternalObject()
		{
			return m_pUnMngdObject == null ? null : *m_pUnMngdObject;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		internal bool IsXApp()
		{
			return m_bXApp;
		}

		/// <summary>
		/// Throws after Dispose, because GetObjectForIUnknown rejects the null pointer.
		/// </summary>
		public unsafe object toObject()
		{
			return Marshal.GetObjectForIUnknown((IntPtr)GetInternalObject());
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (m_pUnMngdObject != null)
			{
				Module1.ReleaseComPointer(*m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 8ul);
				m_pUnMngdObject = null;
			}
		}
	}
}
