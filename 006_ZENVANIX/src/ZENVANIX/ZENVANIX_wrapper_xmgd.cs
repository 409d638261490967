/*
 * Wraps native drawing, property, named color, selection, tool, command bar and regen method
 * objects in disposable managed classes, each holding one native handle pointer. The collection
 * wrappers (Drawings, Properties, NamedColors, Selection, Tools and CommandBars) implement
 * IEnumerable. The Enum classes implement IEnumerator over a NativeEnumHandle and hold a pCurrent
 * pointer of an element type such as IDrawing or Tool. Each non-enumerator wrapper resolves its
 * handle to a native interface pointer through Module1 and exposes it through toObject. On
 * Dispose, each one asks Module1 whether to destroy and delete the native side, then forgets the
 * handle. Properties carries PropertiesConverter, a TypeConverter subclass that adds no members.
 * The Enum classes also define finalizers, so they run cleanup even when never disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using ZENVANIX;
using GXTIES;
using System.ComponentModel;
using System.Drawing.Design;

namespace ZENVANIX
{
///////////////////////
//Drawing Class:

public partial class Drawing : IDisposable
{
	// Attributes
	private unsafe DrawingHandle*	m_pUnMngdObject;
	private bool		m_bXApp;
	private ulong		m_nMyID;
	static private ulong		sm_nNextID = 1; // To be sync with native objects

	// Operations
	public virtual void SaveAs(string filename, Filter filter)
	{
		// Forwards only filter.Name to the string overload, so a null filter throws
		// NullReferenceException before any save is attempted.
		SaveAs(filename, filter.Name);
	}

	public virtual void SaveCopyAs(string filename, Filter filter)
	{
		// Resolves the filter the same way as SaveAs: the Filter object itself never reaches the
		// string overload.
		SaveCopyAs(filename, filter.Name);
	}

	internal unsafe void Detach()
	{
		// Resets the native handle but keeps the pointer, so GetInternalObject and Dispose still
		// work through it afterwards.
		if (m_pUnMngdObject != null)
			Module1.ResetDrawing(m_pUnMngdObject);
	}

	internal unsafe PRILENOR.IDrawing* GetInternalObject()
	{
		// Returns null without calling Module1 once cleanup has cleared the handle. Otherwise
		// Module1 maps the DrawingHandle to its IDrawing pointer.
		return (null == m_pUnMngdObject) ? (PRILENOR.IDrawing   *)null : Module1.GetDrawingPointer(m_pUnMngdObject);
	}

	internal bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		PRILENOR.IDrawing   *pInternal = GetInternalObject();
		// GetObjectForIUnknown wraps the IUnknown pointer in a runtime callable wrapper. After
		// Dispose the pointer is null, and this call throws ArgumentNullException.
		return Marshal.GetObjectForIUnknown((IntPtr)pInternal);
	}

	// Private functionality
	unsafe private void CleanUpManagedData()
	{
		if (null != m_pUnMngdObject)
		{
			// DestroyDrawing and the handle deletion run only when Module1 says this handle should
			// be deleted. Otherwise the wrapper just lets go of the pointer below.
			if (Module1.ShouldDeleteDrawing(m_pUnMngdObject))
			{
				Module1.DestroyDrawing(m_pUnMngdObject);

				DrawingHandle* pInstanceObject = m_pUnMngdObject;
				// This follows DestroyDrawing, so the native object is torn down before the handle
				// that refers to it is deleted. The 1 is passed to DeleteDrawingHandle unchanged.
				if (null != pInstanceObject) Module1.DeleteDrawingHandle(pInstanceObject, 1);
			}

			// Cleared on both branches. A repeated Dispose is therefore a no-op, and toObject
			// after disposal receives a null pointer.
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
		// Both branches run identical cleanup, so explicit disposal and finalization release the
		// native object the same way.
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

///////////////////////
//DrawingsEnum Class:

public partial class DrawingsEnum : IDisposable, System.Collections.IEnumerator
{
	// Attributes
	private unsafe NativeEnumHandle*	m_pUnMngdObject;
	/// <summary>
	/// Native IDrawing pointer held for the IEnumerator implementation, separate from the
	/// enumeration handle in m_pUnMngdObject.
	/// </summary>
	private unsafe PRILENOR.IDrawing*	pCurrent;
	private bool		m_bXApp;

	/////////////////////////////////////////////////////////////////////////////
	// Construction/Destruction

	~DrawingsEnum()
	{
		// Runs the same CleanUpManagedData as Dispose(true). An explicit Dispose calls
		// GC.SuppressFinalize, so this does not run a second time afterwards.
		Dispose(false); //Finalizer has been called.
	}

	// Operations
	internal bool IsXApp()
	{
		return m_bXApp;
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
			// The disposing flag does not change what is released here; it only records which path
			// made the call.
			CleanUpManagedData();
		}
		else //Finalizer has been called.
		{
			CleanUpManagedData();
		}
	}
	#endregion
}

///////////////////////
//Drawings Class:

public partial class Drawings : IDisposable, System.Collections.IEnumerable
{
	// Attributes
	private unsafe NativeBuffer32M*	m_pUnMngdObject;
	private bool		m_bXApp;
	private ulong		m_nMyID;
	static private ulong		sm_nNextID = 1; // To be sync with native objects

	// Operations
	public Drawing Open(string fileName, [MarshalAs(UnmanagedType.U1)] bool readOnly, Filter filter)
	{
		Drawing retval;
		// Only filter.Name is forwarded to the string overload. A null filter throws
		// NullReferenceException before any file is opened.
		retval = Open(fileName, readOnly, filter.Name);
		return retval;
	}

	internal unsafe void Detach()
	{
		// Only resets the NativeBuffer32M handle; the pointer stays set until CleanUpManagedData
		// clears it.
		if (m_pUnMngdObject != null)
			Module1.ResetDrawings(m_pUnMngdObject);
	}

	internal unsafe PRILENOR.Drawings* GetInternalObject()
	{
		// A null handle gives a null Drawings pointer, and toObject then fails on it.
		return (null == m_pUnMngdObject) ? (PRILENOR.Drawings   *)null : Module1.GetDrawingsPointer(m_pUnMngdObject);
	}

	internal bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		PRILENOR.Drawings   *pInternal = GetInternalObject();
		return Marshal.GetObjectForIUnknown((IntPtr)pInternal);
	}

	// Private functionality
	unsafe private void CleanUpManagedData()
	{
		if (null != m_pUnMngdObject)
		{
			// ShouldDeleteDrawings decides whether this wrapper destroys the native Drawings
			// object. When it returns false, only the pointer below is dropped.
			if (Module1.ShouldDeleteDrawings(m_pUnMngdObject))
			{
				Module1.DestroyDrawings(m_pUnMngdObject);

				NativeBuffer32M* pInstanceObject = m_pUnMngdObject;
				if (null != pInstanceObject) Module1.DeleteDrawingsHandle(pInstanceObject, 1);
			}

			// Clearing the handle here makes a second Dispose or a finalizer call return at the
			// null test.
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

///////////////////////
//PropertiesEnum Class:

public partial class PropertiesEnum : IDisposable, System.Collections.IEnumerator
{
	// Attributes
	private unsafe NativeEnumHandle*	m_pUnMngdObject;
	/// <summary>
	/// Native Property pointer held for the enumerator, kept next to its NativeEnumHandle.
	/// </summary>
	private unsafe PRILENOR.Property*	pCurrent;
	private bool		m_bXApp;

	/////////////////////////////////////////////////////////////////////////////
	// Construction/Destruction

	~PropertiesEnum()
	{
		// Finalization reaches the same cleanup as an explicit Dispose. Dispose suppresses this
		// finalizer so the cleanup is not repeated.
		Dispose(false); //Finalizer has been called.
	}

	// Operations
	internal bool IsXApp()
	{
		return m_bXApp;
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

///////////////////////
//Properties Class:

[TypeConverter(typeof(PropertiesConverter))]
public partial class Properties : System.Collections.IEnumerable, IDisposable
{
	// Attributes
	private unsafe PropertiesHandle*	m_pUnMngdObject;
	private bool		m_bXApp;
	private ulong		m_nMyID;
	static private ulong		sm_nNextID = 1; // To be sync with native objects

	// Operations
	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
			Module1.ResetProperties(m_pUnMngdObject);
	}

	internal unsafe PRILENOR.Properties* GetInternalObject()
	{
		// Module1 maps the PropertiesHandle to the native Properties pointer. A cleared handle
		// short-circuits to null instead.
		return (null == m_pUnMngdObject) ? (PRILENOR.Properties   *)null : Module1.GetPropertiesPointer(m_pUnMngdObject);
	}

	internal bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		PRILENOR.Properties   *pInternal = GetInternalObject();
		// Throws ArgumentNullException when the wrapper has been disposed, because the pointer
		// passed in is then null.
		return Marshal.GetObjectForIUnknown((IntPtr)pInternal);
	}
	
	//////////////////////////////////
	// Private functionality
	unsafe private void CleanUpManagedData()
	{
		if (null != m_pUnMngdObject)
		{
			// Same teardown order as the other wrappers: ShouldDeleteProperties gates
			// DestroyProperties, and DeletePropertiesHandle then receives the same handle with 1.
			if (Module1.ShouldDeleteProperties(m_pUnMngdObject))
			{
				Module1.DestroyProperties(m_pUnMngdObject);

				PropertiesHandle* pInstanceObject = m_pUnMngdObject;
				if (null != pInstanceObject) Module1.DeletePropertiesHandle(pInstanceObject, 1);
			}

			// Reached whether or not deletion happened, so later cleanup calls see null and skip
			// everything.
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

///////////////////////
//PropertiesConverter Class:

public class PropertiesConverter : System.ComponentModel.TypeConverter
{
}

///////////////////////
//NamedColor Class:

public partial class NamedColor : IDisposable
{
	// Attributes
	private unsafe NamedColorHandle*	m_pUnMngdObject;
	private bool		m_bXApp;
	private ulong		m_nMyID;
	static private ulong		sm_nNextID = 1; // To be sync with native objects

	// Operations
	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
			Module1.ResetNamedColor(m_pUnMngdObject);
	}

	internal unsafe PRILENOR.NamedColor* GetInternalObject()
	{
		// Null after Dispose; otherwise the NamedColorHandle is resolved through
		// GetNamedColorPointer.
		return (null == m_pUnMngdObject) ? (PRILENOR.NamedColor   *)null : Module1.GetNamedColorPointer(m_pUnMngdObject);
	}

	internal bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		PRILENOR.NamedColor   *pInternal = GetInternalObject();
		// Wraps the native NamedColor pointer as a COM object for callers that need the raw
		// interface.
		return Marshal.GetObjectForIUnknown((IntPtr)pInternal);
	}

	// Private functionality
	unsafe private void CleanUpManagedData()
	{
		if (null != m_pUnMngdObject)
		{
			if (Module1.ShouldDeleteNamedColor(m_pUnMngdObject))
			{
				// Runs only when ShouldDeleteNamedColor returns true. The native color object is
				// destroyed before its handle is deleted on the next line.
				Module1.DestroyNamedColor(m_pUnMngdObject);

				NamedColorHandle* pInstanceObject = m_pUnMngdObject;
				if (null != pInstanceObject) Module1.DeleteNamedColorHandle(pInstanceObject, 1);
			}

			// Drops the handle unconditionally, so the wrapper never uses it again after cleanup.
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

///////////////////////
//NamedColorsEnum Class:

public partial class NamedColorsEnum : IDisposable, System.Collections.IEnumerator
{
	// Attributes
	private unsafe NativeEnumHandle*	m_pUnMngdObject;
	/// <summary>
	/// Holds a native NamedColor pointer for the enumerator alongside the NativeEnumHandle.
	/// </summary>
	private unsafe PRILENOR.NamedColor*	pCurrent;
	private bool		m_bXApp;

	/////////////////////////////////////////////////////////////////////////////
	// Construction/Destruction

	~NamedColorsEnum()
	{
		// Lets an undisposed enumerator still release its native enumeration handle when
		// collected.
		Dispose(false); //Finalizer has been called.
	}

	// Operations
	internal bool IsXApp()
	{
		return m_bXApp;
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

///////////////////////
//NamedColors Class:

public partial class NamedColors : IDisposable, System.Collections.IEnumerable
{
	// Attributes
	private unsafe NamedColorsHandle*	m_pUnMngdObject;
	private bool		m_bXApp;
	private ulong		m_nMyID;
	static private ulong		sm_nNextID = 1; // To be sync with native objects

	// Operations
	internal unsafe void Detach()
	{
		// ResetNamedColors resets the handle but leaves the pointer in place for Dispose.
		if (m_pUnMngdObject != null)
			Module1.ResetNamedColors(m_pUnMngdObject);
	}

	internal unsafe PRILENOR.NamedColors* GetInternalObject()
	{
		return (null == m_pUnMngdObject) ? (PRILENOR.NamedColors   *)null : Module1.GetNamedColorsPointer(m_pUnMngdObject);
	}

	internal bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		PRILENOR.NamedColors   *pInternal = GetInternalObject();
		// Passes the native NamedColors pointer to GetObjectForIUnknown, which requires it to be
		// non-null.
		return Marshal.GetObjectForIUnknown((IntPtr)pInternal);
	}

	// Private functionality
	unsafe private void CleanUpManagedData()
	{
		if (null != m_pUnMngdObject)
		{
			// Deletion is gated by Module1. If ShouldDeleteNamedColors is false, neither
			// DestroyNamedColors nor DeleteNamedColorsHandle runs.
			if (Module1.ShouldDeleteNamedColors(m_pUnMngdObject))
			{
				Module1.DestroyNamedColors(m_pUnMngdObject);

				NamedColorsHandle* pInstanceObject = m_pUnMngdObject;
				if (null != pInstanceObject) Module1.DeleteNamedColorsHandle(pInstanceObject, 1);
			}

			// Nulling the pointer here makes GetInternalObject return null from now on.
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

///////////////////////
//SelectionEnum Class:

public partial class SelectionEnum : IDisposable, System.Collections.IEnumerator
{
	// Attributes
	private unsafe NativeEnumHandle*	m_pUnMngdObject;
	/// <summary>
	/// Native IGraphic pointer held for the enumerator, next to its NativeEnumHandle.
	/// </summary>
	private unsafe PRILENOR.IGraphic*	pCurrent;
	private bool		m_bXApp;

	/////////////////////////////////////////////////////////////////////////////
	// Construction/Destruction

	~SelectionEnum()
	{
		Dispose(false); //Finalizer has been called.
	}

	// Operations
	internal bool IsXApp()
	{
		return m_bXApp;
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

///////////////////////
//Selection Class:

public partial class Selection : System.Collections.IEnumerable, IDisposable
{
	// Attributes
	private unsafe SelectionHandle*	m_pUnMngdObject;
	private bool		m_bXApp;
	private ulong		m_nMyID;
	static private ulong		sm_nNextID = 1; // To be sync with native objects

	// Operations
	internal unsafe void Detach()
	{
		// This Detach goes through ResetSelectionHandle. As in the other wrappers, the pointer
		// itself stays set.
		if (m_pUnMngdObject != null)
			Module1.ResetSelectionHandle(m_pUnMngdObject);
	}

	internal unsafe PRILENOR.Selection* GetInternalObject()
	{
		// Resolves the handle through GetSelectionNodeAddress rather than a Get...Pointer call,
		// and returns null once the handle is cleared.
		return (null == m_pUnMngdObject) ? (PRILENOR.Selection   *)null : Module1.GetSelectionNodeAddress(m_pUnMngdObject);
	}

	internal bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		PRILENOR.Selection   *pInternal = GetInternalObject();
		return Marshal.GetObjectForIUnknown((IntPtr)pInternal);
	}
	
	//////////////////////////////////
	// Private functionality
	unsafe private void CleanUpManagedData()
	{
		if (null != m_pUnMngdObject)
		{
			// Only when ShouldDeleteSelection agrees are DestroySelection and
			// DeleteSelectionHandle called, in that order.
			if (Module1.ShouldDeleteSelection(m_pUnMngdObject))
			{
				Module1.DestroySelection(m_pUnMngdObject);

				SelectionHandle* pInstanceObject = m_pUnMngdObject;
				if (null != pInstanceObject) Module1.DeleteSelectionHandle(pInstanceObject, 1);
			}

			// Cleared on both branches, so a repeated Dispose does nothing.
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

///////////////////////
//ToolsEnum Class:

public partial class ToolsEnum : IDisposable, System.Collections.IEnumerator
{
	// Attributes
	private unsafe NativeEnumHandle*	m_pUnMngdObject;
	/// <summary>
	/// Native Tool pointer held for the enumerator, separate from its NativeEnumHandle.
	/// </summary>
	private unsafe PRILENOR.Tool*	pCurrent;
	private bool		m_bXApp;

	/////////////////////////////////////////////////////////////////////////////
	// Construction/Destruction

	~ToolsEnum()
	{
		// Same cleanup as Dispose(true); an explicit Dispose suppresses this finalizer.
		Dispose(false); //Finalizer has been called.
	}

	// Operations
	internal bool IsXApp()
	{
		return m_bXApp;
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

///////////////////////
//Tools Class:

public partial class Tools : System.Collections.IEnumerable, IDisposable
{
	// Attributes
	private unsafe ToolsHandle*	m_pUnMngdObject;
	private bool		m_bXApp;
	private ulong		m_nMyID;
	static private ulong		sm_nNextID = 1; // To be sync with native objects

	// Operations
	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
			Module1.ResetTools(m_pUnMngdObject);
	}

	internal unsafe PRILENOR.Tools* GetInternalObject()
	{
		// Maps the ToolsHandle through GetToolsPointer, or returns null after cleanup.
		return (null == m_pUnMngdObject) ? (PRILENOR.Tools   *)null : Module1.GetToolsPointer(m_pUnMngdObject);
	}

	internal bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		PRILENOR.Tools   *pInternal = GetInternalObject();
		return Marshal.GetObjectForIUnknown((IntPtr)pInternal);
	}
	
	//////////////////////////////////
	// Private functionality
	unsafe private void CleanUpManagedData()
	{
		if (null != m_pUnMngdObject)
		{
			// ShouldDeleteTools decides whether DestroyTools and DeleteToolsHandle run. The handle
			// is dropped below either way.
			if (Module1.ShouldDeleteTools(m_pUnMngdObject))
			{
				Module1.DestroyTools(m_pUnMngdObject);

				ToolsHandle* pInstanceObject = m_pUnMngdObject;
				if (null != pInstanceObject) Module1.DeleteToolsHandle(pInstanceObject, 1);
			}

			// After this, toObject receives a null pointer and throws ArgumentNullException.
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

///////////////////////
//CommandBar Class:

public partial class CommandBar : IDisposable
{
	// Attributes
	private unsafe NativeBuffer32H*	m_pUnMngdObject;
	private bool		m_bXApp;
	private ulong		m_nMyID;
	static private ulong		sm_nNextID = 1; // To be sync with native objects

	// Operations
	internal unsafe void Detach()
	{
		// Unlike the other Detach methods, this one calls ReleaseCommandBar, but the pointer is
		// still kept for Dispose.
		if (m_pUnMngdObject != null)
			Module1.ReleaseCommandBar(m_pUnMngdObject);
	}

	internal unsafe PRILENOR.CommandBar* GetInternalObject()
	{
		// Resolves the NativeBuffer32H handle through GetCommandBarPointer, or returns null once
		// it has been cleared.
		return (null == m_pUnMngdObject) ? (PRILENOR.CommandBar   *)null : Module1.GetCommandBarPointer(m_pUnMngdObject);
	}

	internal bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		PRILENOR.CommandBar   *pInternal = GetInternalObject();
		return Marshal.GetObjectForIUnknown((IntPtr)pInternal);
	}

	// Private functionality
	unsafe private void CleanUpManagedData()
	{
		if (null != m_pUnMngdObject)
		{
			// DestroyCommandBar and DeleteCommandBarHandle run only when ShouldDeleteCommandBar
			// returns true.
			if (Module1.ShouldDeleteCommandBar(m_pUnMngdObject))
			{
				Module1.DestroyCommandBar(m_pUnMngdObject);

				NativeBuffer32H* pInstanceObject = m_pUnMngdObject;
				if (null != pInstanceObject) Module1.DeleteCommandBarHandle(pInstanceObject, 1);
			}

			// Cleared on both branches so cleanup happens at most once per wrapper.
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

///////////////////////
//CommandBarsEnum Class:

public partial class CommandBarsEnum : IDisposable, System.Collections.IEnumerator
{
	// Attributes
	private unsafe NativeEnumHandle*	m_pUnMngdObject;
	/// <summary>
	/// Native CommandBar pointer held for the enumerator beside its NativeEnumHandle.
	/// </summary>
	private unsafe PRILENOR.CommandBar*	pCurrent;
	private bool		m_bXApp;

	/////////////////////////////////////////////////////////////////////////////
	// Construction/Destruction

	~CommandBarsEnum()
	{
		// Makes an undisposed enumerator release its native state during finalization.
		Dispose(false); //Finalizer has been called.
	}

	// Operations
	internal bool IsXApp()
	{
		return m_bXApp;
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

///////////////////////
//CommandBars Class:

public partial class CommandBars : IDisposable, System.Collections.IEnumerable
{
	// Attributes
	private unsafe NativeBuffer32K*	m_pUnMngdObject;
	private bool		m_bXApp;
	private ulong		m_nMyID;
	static private ulong		sm_nNextID = 1; // To be sync with native objects

	// Operations
	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
			Module1.ResetCommandBars(m_pUnMngdObject);
	}

	internal unsafe PRILENOR.CommandBars* GetInternalObject()
	{
		// Uses GetCommandBarsPointer on the NativeBuffer32K handle, and returns null after
		// cleanup.
		return (null == m_pUnMngdObject) ? (PRILENOR.CommandBars   *)null : Module1.GetCommandBarsPointer(m_pUnMngdObject);
	}

	internal bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		PRILENOR.CommandBars   *pInternal = GetInternalObject();
		return Marshal.GetObjectForIUnknown((IntPtr)pInternal);
	}
	
	//////////////////////////////////
	// Private functionality
	unsafe private void CleanUpManagedData()
	{
		if (null != m_pUnMngdObject)
		{
			// Both the destroy and the handle deletion depend on ShouldDeleteCommandBars; neither
			// runs when it returns false.
			if (Module1.ShouldDeleteCommandBars(m_pUnMngdObject))
			{
				Module1.DestroyCommandBars(m_pUnMngdObject);

				NativeBuffer32K* pInstanceObject = m_pUnMngdObject;
				if (null != pInstanceObject) Module1.DeleteCommandBarsHandle(pInstanceObject, 1);
			}

			// Dropping the handle keeps a second Dispose from calling into Module1 again.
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

///////////////////////
//RegenMethod Class:

public partial class RegenMethod : IDisposable
{
	// Attributes
	private unsafe KeyHandle*	m_pUnMngdObject;
	private bool		m_bXApp;
	private ulong		m_nMyID;
	static private ulong		sm_nNextID = 1; // To be sync with native objects

	// Operations
	internal unsafe void Detach()
	{
		if (m_pUnMngdObject != null)
			Module1.ResetRegenMethod(m_pUnMngdObject);
	}

	internal unsafe PRILENOR.RegenMethod* GetInternalObject()
	{
		// A KeyHandle backs this wrapper. GetRegenMethodPointer maps it to the native RegenMethod
		// pointer, and a cleared handle gives null.
		return (null == m_pUnMngdObject) ? (PRILENOR.RegenMethod   *)null : Module1.GetRegenMethodPointer(m_pUnMngdObject);
	}

	internal bool IsXApp()
	{
		return m_bXApp;
	}

	public unsafe object toObject()
	{
		PRILENOR.RegenMethod   *pInternal = GetInternalObject();
		return Marshal.GetObjectForIUnknown((IntPtr)pInternal);
	}

	// Private functionality
	unsafe private void CleanUpManagedData()
	{
		if (null != m_pUnMngdObject)
		{
			if (Module1.ShouldDeleteRegenMethod(m_pUnMngdObject))
			{
				// The native RegenMethod is destroyed first, then its KeyHandle is deleted with 1.
				Module1.DestroyRegenMethod(m_pUnMngdObject);

				KeyHandle* pInstanceObject = m_pUnMngdObject;
				if (null != pInstanceObject) Module1.DeleteRegenMethodHandle(pInstanceObject, 1);
			}

			// Cleared on both branches, so toObject after disposal receives null.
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

///////////////////////
//RegenMethodsEnum Class:

public partial class RegenMethodsEnum : IDisposable, System.Collections.IEnumerator
{
	// Attributes
	private unsafe NativeEnumHandle*	m_pUnMngdObject;
	/// <summary>
	/// Native RegenMethod pointer held for the enumerator beside its NativeEnumHandle.
	/// </summary>
	private unsafe PRILENOR.RegenMethod*	pCurrent;
	private bool		m_bXApp;

	/////////////////////////////////////////////////////////////////////////////
	// Construction/Destruction

	~RegenMethodsEnum()
	{
		// Finalization runs the same cleanup; an explicit Dispose suppresses it.
		Dispose(false); //Finalizer has been called.
	}

	// Operations
	internal bool IsXApp()
	{
		return m_bXApp;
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
			// Both values of disposing lead to the same CleanUpManagedData call.
			CleanUpManagedData();
		}
		else //Finalizer has been called.
		{
			CleanUpManagedData();
		}
	}
	#endregion
}

} //namespace ZENVANIX
