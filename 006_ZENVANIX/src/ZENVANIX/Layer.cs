/*
 * Wraps a native Layer held through a LayerSlot pointer. Dispose releases and deletes the slot
 * only when IsLayerSlotOwned is true, and it nulls the field in every case. Detach calls
 * ClearLayerSlot and leaves the pointer in place. GetInternalObject resolves the slot to the Layer
 * interface, and toObject converts that interface into a runtime-callable object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;


namespace ZENVANIX
{
#pragma warning disable IDE1006 // Naming Styles
public partial class Layer : IEnumerable, IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	#region IDisposable Members

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
#pragma warning disable IDE1006 // Naming Styles
	protected virtual void Dispose(bool A_0)
#pragma warning restore IDE1006 // Naming Styles
	{
		// The flag does not change the outcome: both paths call AggregateDispose.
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

			// ReleaseLayerSlot and DeleteLayerSlot both depend on this ownership check.
			if (Module1.IsLayerSlotOwned(m_pUnMngdObject))
			{
				Module1.ReleaseLayerSlot(m_pUnMngdObject);
				LayerSlot* pVOCOMPOB = m_pUnMngdObject;
				void* pVORetVal;

				if (pVOCOMPOB != null)
					pVORetVal = Module1.DeleteLayerSlot(pVOCOMPOB, 1u);
				else
					pVORetVal = null;
			}
			// Runs for owned and unowned slots alike, so Dispose can safely be called again as a
			// no-op.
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
    /// Static counter shared by every Layer, beginning at 1.
    /// </summary>
    private static ulong sm_nNextID = 1;


	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
		{
			// Clearing the slot does not null m_pUnMngdObject, so later calls still see it as
			// non-null.
			Module1.ClearLayerSlot(m_pUnMngdObject);
		}
	}
	internal unsafe PRILENOR.Layer* GetInternalObject()
	{
		if (m_pUnMngdObject != null)
		{
			return Module1.GetLayerAt(m_pUnMngdObject);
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

		PRILENOR.Layer* pThis = this.GetInternalObject();
		// A null Layer pointer becomes IntPtr.Zero, which makes this call throw
		// ArgumentNullException.
		oRetVal = (object)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((System.IntPtr)((void*)pThis));

		return oRetVal;
	}
	#endregion

	private unsafe LayerSlot* m_pUnMngdObject;

	private bool m_bXApp;

	private ulong m_nMyID;
}

}

// ZENVANIX
