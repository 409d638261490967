using System;
using System.Collections;
using System.Runtime.InteropServices;
using NativeInterop;

// Constructors and enumeration of the wrapper classes declared in the files beside this one.
namespace GXTIES
{
	public partial class Tie
	{
		internal unsafe Tie(PRILENOR.Tie* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// An 8-byte slot with one interface pointer, as for TieSet and TieSets.
			m_pUnMngdObject = (TieRef*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class TieMethodsEnum
	{
		internal unsafe TieMethodsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// A 32-byte slot with the enumerator pointer in its first 8 bytes, which is where
			// MoveNext and Reset read it.
			m_pUnMngdObject = (NativeBuffer32B*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~TieMethodsEnum()
		{
			Dispose(false);
		}

		/// <summary>
		/// Release reads through the slot, so it must come before delete; a repeat call does
		/// nothing.
		/// </summary>
		private unsafe void ReleaseEnumerator()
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
			// Gives a new TieMethod on every read, for the caller to dispose.
			get { return pCurrent == null ? null : new GXTIES.TieMethod(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.TieMethod*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class TieSet
	{
		internal unsafe TieSet(PRILENOR.TieSet* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (TieSetHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class TieSets
	{
		internal unsafe TieSets(PRILENOR.TieSets* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NodeValue2*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}
}
