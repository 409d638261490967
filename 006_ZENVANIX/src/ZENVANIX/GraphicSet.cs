/*
 * Wraps a native GraphicSet held through a GraphicSetSlot pointer. On Dispose, an owned slot is
 * released and then deleted with 1u, while an unowned slot is simply dropped; the field is nulled
 * in both cases. Detach clears the slot without forgetting it. GetInternalObject resolves the slot
 * to the GraphicSet interface, and toObject exposes that interface as a runtime-callable object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;


namespace ZENVANIX
{
#pragma warning disable IDE1006 // Naming Styles
public partial class GraphicSet : IEnumerable, IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	#region IDisposable Members

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
#pragma warning disable IDE1006 // Naming Styles
	protected virtual void Dispose(bool A_0)
#pragma warning restore IDE1006 // Naming Styles
	{
		// Both values of the flag reach AggregateDispose, so cleanup is the same from either path.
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

			// Ownership controls whether ReleaseGraphicSetSlot and DeleteGraphicSetSlot run at
			// all.
			if (Module1.IsGraphicSetSlotOwned(m_pUnMngdObject))
			{
				Module1.ReleaseGraphicSetSlot(m_pUnMngdObject);
				GraphicSetSlot* pVOCOMPOB = m_pUnMngdObject;
				void* pVORetVal;

				if (pVOCOMPOB != null)
					pVORetVal = Module1.DeleteGraphicSetSlot(pVOCOMPOB, 1u);
				else
					pVORetVal = null;
			}
			// Once this is null, repeated Dispose calls return at once and GetInternalObject
			// yields null.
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
    /// Static, so all GraphicSet instances share one counter that starts at 1.
    /// </summary>
    private static ulong sm_nNextID = 1;


	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
		{
			// The field keeps its value, so Dispose later still checks ownership of this slot.
			Module1.ClearGraphicSetSlot(m_pUnMngdObject);
		}
	}
	internal unsafe PRILENOR.GraphicSet* GetInternalObject()
	{
		if (m_pUnMngdObject != null)
		{
			return Module1.GetGraphicSetAt(m_pUnMngdObject);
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

		PRILENOR.GraphicSet* pThis = this.GetInternalObject();
		// After Dispose this receives IntPtr.Zero and throws ArgumentNullException.
		oRetVal = (object)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((System.IntPtr)((void*)pThis));

		return oRetVal;
	}
	#endregion

	private unsafe GraphicSetSlot* m_pUnMngdObject;

	private bool m_bXApp;

	private ulong m_nMyID;
}

}

// ZENVANIX
