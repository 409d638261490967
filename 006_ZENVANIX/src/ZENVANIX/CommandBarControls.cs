/*
 * Wraps a native CommandBarControls collection held through a NativeBuffer32J slot pointer.
 * Disposal releases and deletes the slot only when Module1 says it is owned, and it always nulls
 * the field afterwards. Detach clears the slot but keeps the pointer. GetInternalObject resolves
 * the slot to the collection interface, and toObject hands that interface to managed code as a
 * runtime-callable object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;


namespace ZENVANIX
{
#pragma warning disable IDE1006 // Naming Styles
public partial class CommandBarControls : IDisposable, IEnumerable
#pragma warning restore IDE1006 // Naming Styles
{
	#region IDisposable Members

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
#pragma warning disable IDE1006 // Naming Styles
	protected virtual void Dispose(bool A_0)
#pragma warning restore IDE1006 // Naming Styles
	{
		// The true path forwards through OriginateDispose to AggregateDispose, the same method the
		// false path calls.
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

			// Ownership gates both ReleaseCommandBarControlsSlot and DeleteCommandBarControlsSlot;
			// without it, neither runs.
			if (Module1.IsCommandBarControlsSlotOwned(m_pUnMngdObject))
			{
				Module1.ReleaseCommandBarControlsSlot(m_pUnMngdObject);
				NativeBuffer32J* pVOCOMPOB = m_pUnMngdObject;
				void* pVORetVal;

				if (pVOCOMPOB != null)
					pVORetVal = Module1.DeleteCommandBarControlsSlot(pVOCOMPOB, 1u);
				else
					pVORetVal = null;
			}
			// Runs whether or not the slot was owned, so a repeated Dispose finds null and does
			// nothing.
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
    /// A process-wide counter for this class, starting at 1.
    /// </summary>
    private static ulong sm_nNextID = 1;


	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
		{
			// Only the slot is cleared; m_pUnMngdObject still points at it afterwards.
			Module1.ClearCommandBarControlsSlot(m_pUnMngdObject);
		}
	}
	internal unsafe PRILENOR.CommandBarControls* GetInternalObject()
	{
		if (m_pUnMngdObject != null)
		{
			return Module1.GetCommandBarControlsAt(m_pUnMngdObject);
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

		PRILENOR.CommandBarControls* pThis = this.GetInternalObject();
		// If GetInternalObject returned null, this call throws ArgumentNullException instead of
		// returning null.
		oRetVal = (object)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((System.IntPtr)((void*)pThis));

		return oRetVal;
	}
	#endregion

	private unsafe NativeBuffer32J* m_pUnMngdObject;

	private bool m_bXApp;

	private ulong m_nMyID;
}

}

// ZENVANIX
