/*
 * Wraps a native ICustomTables held through a CustomTablesSlot pointer and acts as its own
 * enumerator. GetEnumerator rewinds m_curIndex and returns this object, and MoveNext advances the
 * index and compares it with Count. Dispose releases and deletes the slot only when it is owned,
 * then nulls the field. GetInternalObject and toObject expose the native interface.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;


namespace ZENVANIX
{
#pragma warning disable IDE1006 // Naming Styles
public partial class CustomTables : IEnumerable, IEnumerator, IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	#region IDisposable Members

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
#pragma warning disable IDE1006 // Naming Styles
	protected virtual void Dispose(bool A_0)
#pragma warning restore IDE1006 // Naming Styles
	{
		// True and false both end in AggregateDispose, so the flag does not change what is freed.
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

			// Unowned slots skip ReleaseCustomTablesSlot and DeleteCustomTablesSlot entirely.
			if (Module1.IsCustomTablesSlotOwned(m_pUnMngdObject))
			{
				Module1.ReleaseCustomTablesSlot(m_pUnMngdObject);
				CustomTablesSlot* pVOCOMPOB = m_pUnMngdObject;
				void* pVORetVal;

				if (pVOCOMPOB != null)
					pVORetVal = Module1.DeleteCustomTablesSlot(pVOCOMPOB, 1u);
				else
					pVORetVal = null;
			}
			// Afterwards GetInternalObject returns null and a second Dispose does nothing.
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
    /// Shared by all CustomTables instances through static storage, starting at 1.
    /// </summary>
    private static ulong sm_nNextID = 1;


	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
		{
			// The pointer is kept after clearing, so later calls still pass this slot to Module1.
			Module1.ClearCustomTablesSlot(m_pUnMngdObject);
		}
	}
	internal unsafe PRILENOR.ICustomTables* GetInternalObject()
	{
		if (m_pUnMngdObject != null)
		{
			return Module1.GetCustomTablesAt(m_pUnMngdObject);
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

		PRILENOR.ICustomTables* pThis = this.GetInternalObject();
		// A null interface pointer here makes GetObjectForIUnknown throw ArgumentNullException.
		oRetVal = (object)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((System.IntPtr)((void*)pThis));

		return oRetVal;
	}

	/// <summary>
	/// Returns this same instance after resetting the cursor, so each foreach starts from the first
	/// element.
	/// </summary>
	public virtual IEnumerator GetEnumerator()
	{
		Reset();
		// Since the cursor lives on this object, nested foreach loops over one instance reset and
		// share one index.
		IEnumerator oRetVal = this;
		return oRetVal;
	}
	public virtual bool MoveNext()
	{
		// The index is incremented before the test. With Count 2, it goes from -1 to 0 (true),
		// then to 1 (true), then to 2 (false). With Count 0, the first call already returns false.
		m_curIndex = m_curIndex + 1;

		// After the end is reached, further calls keep incrementing the index and keep returning
		// false until Reset.
		if (m_curIndex < Count)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	public virtual void Reset()
	{
		m_curIndex = -1;
	}
	#endregion

	private unsafe CustomTablesSlot* m_pUnMngdObject;

	private bool m_bXApp;

	private ulong m_nMyID;

	/// <summary>
	/// A new instance starts with this field at -1, the position just before the first element.
	/// </summary>
	private int m_curIndex = -1;
}

}

// ZENVANIX
