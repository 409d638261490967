/*
 * Wraps the native TieSet and TieSets objects in disposable managed classes, each holding one
 * native handle pointer. GetInternalObject turns that handle into the native interface pointer
 * through Module1, and toObject passes the pointer to COM interop. Detach resets the handle but
 * keeps it. Dispose runs CleanUpManagedData, which destroys and deletes the native side only when
 * Module1 agrees, and then drops the handle in every case.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using ZENVANIX;
using GXTIES;
using System.Drawing.Design;

namespace GXTIES
{
///////////////////////
//TieSet Class:

public partial class TieSet : IDisposable
{
	// Attributes
	private unsafe TieSetHandle*	m_pUnMngdObject;
	private bool		m_bXApp;
	private ulong		m_nMyID;
	static private ulong		sm_nNextID = 1; // To be sync with native objects

	// Operations
	internal unsafe void Detach()
	{
		// Detach leaves m_pUnMngdObject set, so a later Dispose still reaches the
		// ShouldDeleteTieSet check.
		if (m_pUnMngdObject != null)
			Module1.ResetTieSet(m_pUnMngdObject);
	}

	internal unsafe PRILENOR.TieSet* GetInternalObject()
	{
		// Once the handle is cleared, this returns null without calling Module1. toObject then
		// passes IntPtr.Zero, and Marshal.GetObjectForIUnknown rejects that with
		// ArgumentNullException.
		return (null == m_pUnMngdObject) ? (PRILENOR.TieSet   *)null : Module1.GetTieSetPointer(m_pUnMngdObject);
	}

	internal bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		PRILENOR.TieSet   *pInternal = GetInternalObject();
		return Marshal.GetObjectForIUnknown((IntPtr)pInternal);
	}

	// Private functionality
	unsafe private void CleanUpManagedData()
	{
		if (null != m_pUnMngdObject)
		{
			if (Module1.ShouldDeleteTieSet(m_pUnMngdObject))
			{
				Module1.DestroyTieSet(m_pUnMngdObject);

				TieSetHandle* pInstanceObject = m_pUnMngdObject;
				if (null != pInstanceObject) Module1.DeleteTieSetHandle(pInstanceObject, 1);
			}

			// The handle is cleared whether or not ShouldDeleteTieSet allowed deletion, so a
			// second Dispose finds null and does nothing.
			m_pUnMngdObject = null;
		}
	}

	#region IDisposable Members

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this); //Prevent finalize() from running.
	}

	[HandleProcessCorruptedStateExceptions()]
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			CleanUpManagedData();
		}
		else //Finalizer has been called.
		{
			// Finalization runs the same cleanup as an explicit Dispose.
			CleanUpManagedData();
		}
	}
	#endregion
}

///////////////////////
//TieSets Class:

public partial class TieSets : IDisposable
{
	// Attributes
	private unsafe NodeValue2*	m_pUnMngdObject;
	private bool		m_bXApp;
	private ulong		m_nMyID;
	static private ulong		sm_nNextID = 1; // To be sync with native objects

	// Operations
	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
			Module1.ResetTieSets(m_pUnMngdObject);
	}

	internal unsafe PRILENOR.TieSets* GetInternalObject()
	{
		return (null == m_pUnMngdObject) ? (PRILENOR.TieSets   *)null : Module1.GetTieSetsPointer(m_pUnMngdObject);
	}

	internal bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		PRILENOR.TieSets   *pInternal = GetInternalObject();
		return Marshal.GetObjectForIUnknown((IntPtr)pInternal);
	}

	// Private functionality
	unsafe private void CleanUpManagedData()
	{
		if (null != m_pUnMngdObject)
		{
			if (Module1.ShouldDeleteTieSets(m_pUnMngdObject))
			{
				Module1.DestroyTieSets(m_pUnMngdObject);

				NodeValue2* pInstanceObject = m_pUnMngdObject;
				// DestroyTieSets has already run on this handle, so the native object is torn down
				// before the handle that refers to it is deleted.
				if (null != pInstanceObject) Module1.DeleteTieSetsHandle(pInstanceObject, 1);
			}

			m_pUnMngdObject = null;
		}
	}

	#region IDisposable Members

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this); //Prevent finalize() from running.
	}

	[HandleProcessCorruptedStateExceptions()]
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			CleanUpManagedData();
		}
		else //Finalizer has been called.
		{
			CleanUpManagedData();
		}
	}
	#endregion
}

} //namespace GXTIES
