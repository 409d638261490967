/*
 * Wraps a native BrushStyles collection that is held through a NativeBuffer32G slot pointer.
 * Disposal first asks Module1 whether the slot is owned, and only then releases it and deletes it
 * with the argument 1u. In every case it clears the field, which makes later disposal calls do
 * nothing. GetInternalObject and toObject expose the underlying interface to callers that need a
 * raw or runtime-callable form.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;


namespace ZENVANIX
{
#pragma warning disable IDE1006 // Naming Styles
public partial class BrushStyles : IDisposable, IEnumerable
#pragma warning restore IDE1006 // Naming Styles
{
	#region IDisposable Members

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
#pragma warning disable IDE1006 // Naming Styles
	protected virtual void Dispose(bool A_0)
#pragma warning restore IDE1006 // Naming Styles
	{
		// True goes through OriginateDispose, which only forwards, so both paths free the same
		// things.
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

			// Release comes before delete; a slot reported as not owned skips both steps.
			if (Module1.IsBrushStylesSlotOwned(m_pUnMngdObject))
			{
				Module1.ReleaseBrushStylesSlot(m_pUnMngdObject);
				NativeBuffer32G* pVOCOMPOB = m_pUnMngdObject;
				void* pVORetVal;

				if (pVOCOMPOB != null)
					pVORetVal = Module1.DeleteBrushStylesSlot(pVOCOMPOB, 1u);
				else
					pVORetVal = null;
			}
			// After this line GetInternalObject returns null, and toObject fails on it.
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
    /// One static counter, starting at 1, shared across all BrushStyles instances.
    /// </summary>
    private static ulong sm_nNextID = 1;


	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
		{
			// Detach leaves m_pUnMngdObject non-null, so later calls still reach Module1 with the
			// same slot.
			Module1.ClearBrushStylesSlot(m_pUnMngdObject);
		}
	}
	internal unsafe PRILENOR.BrushStyles* GetInternalObject()
	{
		if (m_pUnMngdObject != null)
		{
			return Module1.GetBrushStylesAt(m_pUnMngdObject);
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

		PRILENOR.BrushStyles* pThis = this.GetInternalObject();
		// A null interface pointer becomes IntPtr.Zero here, which GetObjectForIUnknown rejects
		// with ArgumentNullException.
		oRetVal = (object)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((System.IntPtr)((void*)pThis));

		return oRetVal;
	}
	#endregion

	private unsafe NativeBuffer32G* m_pUnMngdObject;

	private bool m_bXApp;

	private ulong m_nMyID;
}

}

// ZENVANIX
