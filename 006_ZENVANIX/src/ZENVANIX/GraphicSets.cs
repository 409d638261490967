/*
 * Wraps a native GraphicSets collection held through a ValueSlot pointer. When
 * IsGraphicSetsSlotOwned is true, Dispose destroys the slot and then deletes it with 1u, and it
 * clears the field whatever the ownership. Detach calls ReleaseValueSlot but keeps the pointer.
 * GetInternalObject resolves the slot to the GraphicSets interface, and toObject turns that into a
 * runtime-callable object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;


namespace ZENVANIX
{
#pragma warning disable IDE1006 // Naming Styles
public partial class GraphicSets : IEnumerable, IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	#region IDisposable Members

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
#pragma warning disable IDE1006 // Naming Styles
	protected virtual void Dispose(bool A_0)
#pragma warning restore IDE1006 // Naming Styles
	{
		// Whichever branch runs, cleanup ends in AggregateDispose.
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

			// A slot that is not owned is neither destroyed nor deleted, only forgotten.
			if (Module1.IsGraphicSetsSlotOwned(m_pUnMngdObject))
			{
				Module1.DestroyGraphicSetsSlot(m_pUnMngdObject);
				ValueSlot* pVOCOMPOB = m_pUnMngdObject;
				void* pVORetVal;

				if (pVOCOMPOB != null)
					pVORetVal = Module1.DeleteGraphicSetsSlot(pVOCOMPOB, 1u);
				else
					pVORetVal = null;
			}
			// Nulling guards against destroying the same slot twice on repeated Dispose calls.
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
    /// Counter shared across all GraphicSets instances, starting at 1.
    /// </summary>
    private static ulong sm_nNextID = 1;


	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
		{
			// ReleaseValueSlot runs, but the pointer is kept, so GetInternalObject still resolves
			// it afterwards.
			Module1.ReleaseValueSlot(m_pUnMngdObject);
		}
	}
	internal unsafe PRILENOR.GraphicSets* GetInternalObject()
	{
		if (m_pUnMngdObject != null)
		{
			return Module1.GetGraphicSetsAt(m_pUnMngdObject);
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

		PRILENOR.GraphicSets* pThis = this.GetInternalObject();
		// GetObjectForIUnknown throws ArgumentNullException for the zero pointer GetInternalObject
		// gives after Dispose.
		oRetVal = (object)System.Runtime.InteropServices.Marshal.GetObjectForIUnknown((System.IntPtr)((void*)pThis));

		return oRetVal;
	}
	#endregion

	private unsafe ValueSlot* m_pUnMngdObject;

	private bool m_bXApp;

	private ulong m_nMyID;
}

}

// ZENVANIX
