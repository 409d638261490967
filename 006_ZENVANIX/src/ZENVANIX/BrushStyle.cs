/*
 * Wraps a native BrushStyle that is reached through a NativeBuffer32F slot pointer. Dispose
 * releases and deletes the slot only when Module1 reports this wrapper owns it, and then forgets
 * the pointer. GetInternalObject resolves the slot to the interface pointer, and toObject turns
 * that pointer into a runtime-callable object.
 */
using System;
using System.Xml.Serialization;


namespace ZENVANIX
{
#pragma warning disable IDE1006 // Naming Styles
public partial class BrushStyle : IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	#region IDisposable Members

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
#pragma warning disable IDE1006 // Naming Styles
	protected virtual void Dispose(bool A_0)
#pragma warning restore IDE1006 // Naming Styles
	{
		// Both branches end in AggregateDispose, so the flag does not change what gets freed.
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

			// A slot that is not owned here is never released or deleted; it is only forgotten
			// below.
			if (Module1.IsBrushStyleSlotOwned(m_pUnMngdObject))
			{
				Module1.ReleaseBrushStyleSlot(m_pUnMngdObject);
				NativeBuffer32F* pVOCOMPOB = m_pUnMngdObject;
				void* pVORetVal;

				if (pVOCOMPOB != null)
					pVORetVal = Module1.DeleteBrushStyleSlot(pVOCOMPOB, 1u);
				else
					pVORetVal = null;
			}
			// Clearing the field makes a second Dispose a no-op, and GetInternalObject then
			// returns null.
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
    /// Static, so one counter is shared by every BrushStyle instance in the process, starting at 1.
    /// </summary>
    private static ulong sm_nNextID = 1;


	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
		{
			// The field stays set, so Dispose still runs its ownership check after Detach.
			Module1.ClearSlot(m_pUnMngdObject);
		}
	}
	internal unsafe PRILENOR.BrushStyle* GetInternalObject()
	{
		if (m_pUnMngdObject != null)
		{
			return Module1.GetBrushStyleAt(m_pUnMngdObject);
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

		PRILENOR.BrushStyle* pThis = this.GetInternalObject();
		// After Dispose the pointer is null, and GetObjectForIUnknown throws ArgumentNullException
		// for a zero pointer.
		oRetVal = (object)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((System.IntPtr)((void*)pThis));

		return oRetVal;
	}
	#endregion

	private unsafe NativeBuffer32F* m_pUnMngdObject;

	private bool m_bXApp;

	private ulong m_nMyID;
}

}

// ZENVANIX
