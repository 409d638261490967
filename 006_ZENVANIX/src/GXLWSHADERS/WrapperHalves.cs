using System;
using System.Collections;
using System.Runtime.InteropServices;
using NativeInterop;

// Constructors and enumeration of the wrapper classes declared in the files beside this one.
namespace GXLWSHADERS
{
	public partial class ShaderSetEnum
	{
		internal unsafe ShaderSetEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// The 32-byte slot holds the enumerator pointer in its first 8 bytes and is deleted
			// with the same size.
			m_pUnMngdObject = (NativeBuffer32B*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~ShaderSetEnum()
		{
			Dispose(false);
		}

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
			// Each read wraps the element in a new Shader, which is disposed on its own.
			get { return pCurrent == null ? null : new GXLWSHADERS.Shader(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.IShader*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}
}
