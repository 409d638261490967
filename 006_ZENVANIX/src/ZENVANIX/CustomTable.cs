/*
 * Wraps a native ICustomTable reached through a MapValueSlot pointer. Dispose destroys and deletes
 * the slot only when IsCustomTableSlotOwned reports true, and it clears the field in every case.
 * Detach calls ReleaseSetValueSlot and keeps the pointer. GetInternalObject resolves the slot
 * through GetSetValueSlot, and toObject turns the result into a runtime-callable object.
 */
using System;
using System.Xml.Serialization;


namespace ZENVANIX
{
#pragma warning disable IDE1006 // Naming Styles
public partial class CustomTable : IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	#region IDisposable Members

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
#pragma warning disable IDE1006 // Naming Styles
	protected virtual void Dispose(bool A_0)
#pragma warning restore IDE1006 // Naming Styles
	{
		// Both flag values end in AggregateDispose, so callers get identical cleanup.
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

			// Destroy and then delete run only for an owned slot; an unowned slot is only
			// forgotten.
			if (Module1.IsCustomTableSlotOwned(m_pUnMngdObject))
			{
				Module1.DestroyCustomTableSlot(m_pUnMngdObject);
				MapValueSlot* pVOCOMPOB = m_pUnMngdObject;
				void* pVORetVal;

				if (pVOCOMPOB != null)
					pVORetVal = Module1.DeleteCustomTableSlot(pVOCOMPOB, 1u);
				else
					pVORetVal = null;
			}
			// Makes Dispose idempotent: the next call sees null and returns immediately.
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
    /// Static counter starting at 1, shared by every CustomTable.
    /// </summary>
    private static ulong sm_nNextID = 1;


	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
		{
			// The slot pointer survives Detach, so Dispose still runs its ownership check later.
			Module1.ReleaseSetValueSlot(m_pUnMngdObject);
		}
	}
	internal unsafe PRILENOR.ICustomTable* GetInternalObject()
	{
		if (m_pUnMngdObject != null)
		{
			return Module1.GetSetValueSlot(m_pUnMngdObject);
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

		PRILENOR.ICustomTable* pThis = this.GetInternalObject();
		// GetObjectForIUnknown throws ArgumentNullException when the pointer is zero, as it is
		// after Dispose.
		oRetVal = (object)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((System.IntPtr)((void*)pThis));

		return oRetVal;
	}
	#endregion

	private unsafe MapValueSlot* m_pUnMngdObject;

	private bool m_bXApp;

	private ulong m_nMyID;
}

}

// ZENVANIX
