/*
 * Wraps a native ICamera reached through a ValueHandle pointer. Dispose checks ownership with
 * IsCameraHandleOwned, and only an owned handle is destroyed and then deleted; the field is
 * cleared either way. GetInternalObject maps the handle to the ICamera pointer, and toObject
 * exposes that pointer as a runtime-callable object.
 */
using System;
using System.Xml.Serialization;


namespace ZENVANIX
{
#pragma warning disable IDE1006 // Naming Styles
public partial class Camera : IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	#region IDisposable Members

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
#pragma warning disable IDE1006 // Naming Styles
	protected virtual void Dispose(bool A_0)
#pragma warning restore IDE1006 // Naming Styles
	{
		// Either value of the flag leads to AggregateDispose, so there is no separate managed-only
		// cleanup.
		if (A_0)
		{
			this.OriginateDispose();
		}
		else
		{
			this.AggregateDispose();
		}
	}

#pragma warning disable IDE1006 // Naming Styles
	private void OriginateDispose()
#pragma warning restore IDE1006 // Naming Styles
	{
		this.AggregateDispose();
	}
#pragma warning disable IDE1006 // Naming Styles
	private unsafe void AggregateDispose()
#pragma warning restore IDE1006 // Naming Styles
	{
		if (m_pUnMngdObject != null)
		{

			// An unowned handle is dropped without DestroyCameraHandle or DeleteCameraHandle being
			// called.
			if (Module1.IsCameraHandleOwned(m_pUnMngdObject))
			{
				Module1.DestroyCameraHandle(m_pUnMngdObject);
				ValueHandle* pVOCOMPOB = m_pUnMngdObject;
				void* pVORetVal;

				if (pVOCOMPOB != null)
					pVORetVal = Module1.DeleteCameraHandle(pVOCOMPOB, 1u);
				else
					pVORetVal = null;
			}
			// Nulling the field guards against double destruction on repeated Dispose calls.
			m_pUnMngdObject = null;
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion
	
	#region XApp features


    /// <summary>
    /// Static and shared by all Camera instances; the first value is 1.
    /// </summary>
    private static ulong sm_nNextID = 1;


	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
		{
			// ReleaseCamera is called, but the handle field is kept, so Dispose still inspects it
			// afterwards.
			Module1.ReleaseCamera(m_pUnMngdObject);
		}
	}
	internal unsafe PRILENOR.ICamera* GetInternalObject()
	{
		if (m_pUnMngdObject != null)
		{
			return Module1.GetCameraPointer(m_pUnMngdObject);
		}
		else
		{
			return null;
		}
	}
	internal unsafe bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		object oRetVal;

		PRILENOR.ICamera* pThis = this.GetInternalObject();
		// Fails with ArgumentNullException once Dispose has nulled the handle, because the pointer
		// is then zero.
		oRetVal = (object)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((System.IntPtr)((void*)pThis));

		return oRetVal;
	}
	#endregion

	private unsafe ValueHandle* m_pUnMngdObject;

	private bool m_bXApp;

	private ulong m_nMyID;
}

}

// ZENVANIX
