using System;
using System.Collections;
using System.Runtime.InteropServices;
using NativeInterop;

// Constructors and enumeration of the wrapper classes declared in the files beside this one.
namespace GXMPS
{
	public partial class PaperSpacesEnum
	{
		internal unsafe PaperSpacesEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// The 32-byte slot holds the enumerator pointer in its first 8 bytes and is deleted
			// with the same size.
			m_pUnMngdObject = (NativeBuffer32B*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~PaperSpacesEnum()
		{
			Dispose(false);
		}

		private unsafe void Cleanup()
		{
			if (m_pUnMngdObject != null)
			{
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// Each read wraps the element in a new PaperSpace, which is disposed on its own.
			get { return pCurrent == null ? null : new GXMPS.PaperSpace(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.PaperSpace*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}
}
