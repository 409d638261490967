using System;
using System.Collections;
using System.Runtime.InteropServices;
using NativeInterop;

// Constructors and enumeration of the wrapper classes declared in the files beside this one.
namespace ZENVANIX
{
	public partial class Application
	{
		internal unsafe Application(PRILENOR.IApplication* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// An 8-byte slot, the size most wrappers here use. The size later given to delete must
			// be the same.
			m_pUnMngdObject = (ApplicationRef*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Block
	{
		internal unsafe Block(PRILENOR.Block* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// A 32-byte slot, unlike the 8-byte ones, so whatever frees it must pass 32 as well.
			m_pUnMngdObject = (NativeBuffer32C*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Blocks
	{
		internal unsafe Blocks(PRILENOR.Blocks* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// Also 32 bytes, so the delete that frees this slot must use 32.
			m_pUnMngdObject = (NativeBuffer32D*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			// The wrapper is built before the release below, so the enumerator survives through
			// its slot's own reference rather than the local one from NewEnumOf.
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			BlocksEnum result = new BlocksEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class BlocksEnum
	{
		internal unsafe BlocksEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// Enumerator slots are 32 bytes and take no ID. Their first 8 bytes hold the
			// IEnumVARIANT pointer, which MoveNext and Reset read through.
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~BlocksEnum()
		{
			Dispose(false);
		}

		private unsafe void DoDispose()
		{
			if (m_pUnMngdObject != null)
			{
				// The pointer is read out before delete frees the slot that holds it, and the 32
				// matches the size used in the constructor.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				// A second call, or the finalizer after an explicit dispose, then finds null and
				// does nothing.
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// Each read makes a new Block with its own slot, so repeated reads give separate
			// wrappers, each needing its own disposal. The result is null before the first
			// MoveNext, after Reset, and once MoveNext has returned false.
			get { return pCurrent == null ? null : new ZENVANIX.Block(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			// A null element marks the end of the sequence and also leaves Current null.
			pCurrent = (PRILENOR.Block*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			// Cleared before rewinding, so Current reads null until the next MoveNext.
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class BoundingBox
	{
		internal unsafe BoundingBox(PRILENOR.BoundingBox* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// A 32-byte slot, so the size given to delete must match.
			m_pUnMngdObject = (NativeBuffer32E*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class BrushStyle
	{
		internal unsafe BrushStyle(PRILENOR.BrushStyle* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// A 32-byte slot, as for Block.
			m_pUnMngdObject = (NativeBuffer32F*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class BrushStyles
	{
		internal unsafe BrushStyles(PRILENOR.BrushStyles* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// 32 bytes as well.
			m_pUnMngdObject = (NativeBuffer32G*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			// The wrapper is created first and the local reference dropped after, as in Blocks.
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			BrushStylesEnum result = new BrushStylesEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class BrushStylesEnum
	{
		internal unsafe BrushStylesEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// 32 bytes, with the enumerator pointer in the first 8, as in every enumerator here.
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~BrushStylesEnum()
		{
			Dispose(false);
		}

		private unsafe void AggregateDispose()
		{
			if (m_pUnMngdObject != null)
			{
				// Release first, then free the 32 bytes that held the pointer.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A fresh BrushStyle on every read, and null before MoveNext or past the end.
			get { return pCurrent == null ? null : new ZENVANIX.BrushStyle(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			// Null here ends the walk.
			pCurrent = (PRILENOR.BrushStyle*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Camera
	{
		internal unsafe Camera(PRILENOR.ICamera* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// An 8-byte slot, unlike the 32-byte one used by BrushStyle.
			m_pUnMngdObject = (ValueHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class CommandBar
	{
		internal unsafe CommandBar(PRILENOR.CommandBar* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// A 32-byte slot, freed with the same size.
			m_pUnMngdObject = (NativeBuffer32H*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class CommandBarControl
	{
		internal unsafe CommandBarControl(PRILENOR.CommandBarControl* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// A 32-byte slot.
			m_pUnMngdObject = (NativeBuffer32I*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class CommandBarControls
	{
		internal unsafe CommandBarControls(PRILENOR.CommandBarControls* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeBuffer32J*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			// Wrapped before the release, so the enumerator keeps a reference through its slot.
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			CommandBarControlsEnum result = new CommandBarControlsEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class CommandBarControlsEnum
	{
		internal unsafe CommandBarControlsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~CommandBarControlsEnum()
		{
			Dispose(false);
		}

		private unsafe void AggregateDispose()
		{
			if (m_pUnMngdObject != null)
			{
				// The pointer is taken out first, and the slot is freed with the 32 bytes it was
				// created with.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new CommandBarControl on each read, and null before MoveNext or at the end.
			get { return pCurrent == null ? null : new ZENVANIX.CommandBarControl(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.CommandBarControl*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class CommandBars
	{
		internal unsafe CommandBars(PRILENOR.CommandBars* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// A 32-byte slot, like the other CommandBar wrappers.
			m_pUnMngdObject = (NativeBuffer32K*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// The wrapper is created first, then the local reference is dropped.
			CommandBarsEnum result = new CommandBarsEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class CommandBarsEnum
	{
		internal unsafe CommandBarsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		private unsafe void CleanUpManagedData()
		{
			if (m_pUnMngdObject != null)
			{
				// Release comes before delete, because the pointer is read from the slot being
				// freed.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				// Later calls skip the block once this is null.
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new CommandBar on each read, and null until MoveNext finds an element.
			get { return pCurrent == null ? null : new ZENVANIX.CommandBar(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.CommandBar*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class CustomTable
	{
		internal unsafe CustomTable(PRILENOR.ICustomTable* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (MapValueSlot*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Drawing
	{
		internal unsafe Drawing(PRILENOR.IDrawing* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (DrawingHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Drawings
	{
		internal unsafe Drawings(PRILENOR.Drawings* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// A 32-byte slot.
			m_pUnMngdObject = (NativeBuffer32M*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// The enumerator wrapper holds its own reference before the local one is dropped.
			DrawingsEnum result = new DrawingsEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class DrawingsEnum
	{
		internal unsafe DrawingsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		private unsafe void CleanUpManagedData()
		{
			if (m_pUnMngdObject != null)
			{
				// The same release-then-free order as the other enumerators.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// Each read wraps the element in a new Drawing.
			get { return pCurrent == null ? null : new ZENVANIX.Drawing(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			// Elements arrive as IDrawing and are wrapped as Drawing only when Current is read.
			pCurrent = (PRILENOR.IDrawing*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Filter
	{
		internal unsafe Filter(PRILENOR.Filter* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (FilterSlot*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Filters
	{
		internal unsafe Filters(PRILENOR.Filters* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (FiltersSlot*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// The wrapper is made first, then the local reference is released.
			FiltersEnum result = new FiltersEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class FiltersEnum
	{
		internal unsafe FiltersEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~FiltersEnum()
		{
			Dispose(false);
		}

		private unsafe void ReleaseUnmanaged()
		{
			if (m_pUnMngdObject != null)
			{
				// The pointer is released before the slot holding it is freed.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new Filter wrapper per read, and null past the end.
			get { return pCurrent == null ? null : new ZENVANIX.Filter(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.Filter*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Graphic
	{
		internal unsafe Graphic(PRILENOR.IGraphic* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (GraphicHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class GraphicSet
	{
		internal unsafe GraphicSet(PRILENOR.GraphicSet* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (GraphicSetSlot*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// The wrapper is made first and the release comes second.
			GraphicSetEnum result = new GraphicSetEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class GraphicSetEnum
	{
		internal unsafe GraphicSetEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~GraphicSetEnum()
		{
			Dispose(false);
		}

		private unsafe void AggregateDispose()
		{
			if (m_pUnMngdObject != null)
			{
				// Release, then delete the 32-byte slot.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// Items come back as Graphic wrappers, a new one on each read.
			get { return pCurrent == null ? null : new ZENVANIX.Graphic(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.IGraphic*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class GraphicSets
	{
		internal unsafe GraphicSets(PRILENOR.GraphicSets* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (ValueSlot*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// Wrapped before the local reference is dropped.
			GraphicSetsEnum result = new GraphicSetsEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class GraphicSetsEnum
	{
		internal unsafe GraphicSetsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~GraphicSetsEnum()
		{
			Dispose(false);
		}

		private unsafe void AggregateDispose()
		{
			if (m_pUnMngdObject != null)
			{
				// The pointer is released before its slot is deleted.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// Each read wraps the element in a new GraphicSet.
			get { return pCurrent == null ? null : new ZENVANIX.GraphicSet(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.GraphicSet*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Graphics
	{
		internal unsafe Graphics(PRILENOR.Graphics* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (GraphicHandleSlot*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// Wrap first, then release.
			GraphicsEnum result = new GraphicsEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class GraphicsEnum
	{
		internal unsafe GraphicsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~GraphicsEnum()
		{
			Dispose(false);
		}

		private unsafe void ReleaseUnmanaged()
		{
			if (m_pUnMngdObject != null)
			{
				// Release comes before delete, since the slot holds the pointer.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// Graphic items, as in GraphicSetEnum, with a new wrapper on each read.
			get { return pCurrent == null ? null : new ZENVANIX.Graphic(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.IGraphic*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Layer
	{
		internal unsafe Layer(PRILENOR.Layer* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (LayerSlot*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// Wrapping comes before the release, as in the other collections.
			LayerEnum result = new LayerEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class LayerEnum
	{
		internal unsafe LayerEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~LayerEnum()
		{
			Dispose(false);
		}

		private unsafe void AggregateDispose()
		{
			if (m_pUnMngdObject != null)
			{
				// The pointer is released before the 32-byte slot is freed.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A Layer's items are Graphic wrappers, not Layer ones.
			get { return pCurrent == null ? null : new ZENVANIX.Graphic(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			// Elements are typed as IGraphic, and a null one ends the walk.
			pCurrent = (PRILENOR.IGraphic*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Layers
	{
		internal unsafe Layers(PRILENOR.Layers* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeLayersHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// The wrapper is made before the local reference is released.
			LayersEnum result = new LayersEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class LayersEnum
	{
		internal unsafe LayersEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~LayersEnum()
		{
			Dispose(false);
		}

		private unsafe void ReleaseEnumerator()
		{
			if (m_pUnMngdObject != null)
			{
				// Release, then free the slot that held the pointer.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new Layer on each read, and null outside a live position.
			get { return pCurrent == null ? null : new ZENVANIX.Layer(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.Layer*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class LayersSetsEnum
	{
		internal unsafe LayersSetsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~LayersSetsEnum()
		{
			Dispose(false);
		}

		private unsafe void ReleaseEnumerator()
		{
			if (m_pUnMngdObject != null)
			{
				// The pointer is released before its slot is deleted.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new LayersSet on each read, and null before MoveNext or after the end.
			get { return pCurrent == null ? null : new ZENVANIX.LayersSet(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			// The element is wrapped only when Current is read, not here.
			pCurrent = (PRILENOR.LayersSet*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class LineStylesEnum
	{
		internal unsafe LineStylesEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~LineStylesEnum()
		{
			Dispose(false);
		}

		private unsafe void ReleaseEnumerator()
		{
			if (m_pUnMngdObject != null)
			{
				// Release before delete, with the same 32 bytes used at construction.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new LineStyle on each read.
			get { return pCurrent == null ? null : new ZENVANIX.LineStyle(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.LineStyle*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class MacrosEnum
	{
		internal unsafe MacrosEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~MacrosEnum()
		{
			Dispose(false);
		}

		private unsafe void ReleaseEnumerator()
		{
			if (m_pUnMngdObject != null)
			{
				// The pointer is released before the slot that holds it is freed.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new Macro on each read, and null past the end.
			get { return pCurrent == null ? null : new ZENVANIX.Macro(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.Macro*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class NamedColor
	{
		internal unsafe NamedColor(PRILENOR.NamedColor* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NamedColorHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class NamedColors
	{
		internal unsafe NamedColors(PRILENOR.NamedColors* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// An 8-byte slot, unlike the 32-byte enumerator slots.
			m_pUnMngdObject = (NamedColorsHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// The wrapper is created before the local reference is released.
			NamedColorsEnum result = new NamedColorsEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class NamedColorsEnum
	{
		internal unsafe NamedColorsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		private unsafe void CleanUpManagedData()
		{
			if (m_pUnMngdObject != null)
			{
				// Release comes first, then the 32-byte slot is freed.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new NamedColor on each read.
			get { return pCurrent == null ? null : new ZENVANIX.NamedColor(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.NamedColor*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class NamedViewsEnum
	{
		internal unsafe NamedViewsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~NamedViewsEnum()
		{
			Dispose(false);
		}

		private unsafe void ReleaseEnumerator()
		{
			if (m_pUnMngdObject != null)
			{
				// The pointer is released before its slot is deleted.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new NamedView on each read, and null outside a live position.
			get { return pCurrent == null ? null : new ZENVANIX.NamedView(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.NamedView*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class PickEntry
	{
		internal unsafe PickEntry(PRILENOR.PickEntry* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (PickEntryHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class PickResult
	{
		internal unsafe PickResult(PRILENOR.PickResult* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (PickResultHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// Wrapped before the release, so the enumerator survives through its slot.
			PickResultEnum result = new PickResultEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class PickResultEnum
	{
		internal unsafe PickResultEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~PickResultEnum()
		{
			Dispose(false);
		}

		private unsafe void DoDispose()
		{
			if (m_pUnMngdObject != null)
			{
				// Release, then free the 32 bytes.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// Elements of a PickResult are wrapped as PickEntry, a new one on each read.
			get { return pCurrent == null ? null : new ZENVANIX.PickEntry(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.PickEntry*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Properties
	{
		internal unsafe Properties(PRILENOR.Properties* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (PropertiesHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// The wrapper is made first, then the local reference is dropped.
			PropertiesEnum result = new PropertiesEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class PropertiesEnum
	{
		internal unsafe PropertiesEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		private unsafe void CleanUpManagedData()
		{
			if (m_pUnMngdObject != null)
			{
				// The pointer is released before the slot holding it is freed.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// Items are wrapped as Property, a new one on each read.
			get { return pCurrent == null ? null : new ZENVANIX.Property(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.Property*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Property
	{
		internal unsafe Property(PRILENOR.Property* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (PropertyRef*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class RegenMethod
	{
		internal unsafe RegenMethod(PRILENOR.RegenMethod* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (KeyHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class RegenMethods
	{
		internal unsafe RegenMethods(PRILENOR.RegenMethods* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (KeyValueHandle2*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// Wrapping comes before the release.
			RegenMethodsEnum result = new RegenMethodsEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class RegenMethodsEnum
	{
		internal unsafe RegenMethodsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		private unsafe void CleanUpManagedData()
		{
			if (m_pUnMngdObject != null)
			{
				// Release comes before delete, because the pointer lives in the slot.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new RegenMethod on each read.
			get { return pCurrent == null ? null : new ZENVANIX.RegenMethod(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.RegenMethod*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Selection
	{
		internal unsafe Selection(PRILENOR.Selection* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (SelectionHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// The wrapper is created before the local reference is released.
			SelectionEnum result = new SelectionEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class SelectionEnum
	{
		internal unsafe SelectionEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		private unsafe void CleanUpManagedData()
		{
			if (m_pUnMngdObject != null)
			{
				// The pointer is released first, then its 32-byte slot is freed.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// Selection items are Graphic wrappers, a new one on each read.
			get { return pCurrent == null ? null : new ZENVANIX.Graphic(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.IGraphic*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Style
	{
		internal unsafe Style(PRILENOR.Style* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NodeValue*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class StylesEnum
	{
		internal unsafe StylesEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~StylesEnum()
		{
			Dispose(false);
		}

		private unsafe void ReleaseEnumerator()
		{
			if (m_pUnMngdObject != null)
			{
				// Release, then delete the slot that held the pointer.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new Style on each read, and null past the end.
			get { return pCurrent == null ? null : new ZENVANIX.Style(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.Style*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class TCObject
	{
		internal unsafe TCObject(PRILENOR.IUnknown* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// The only constructor here that takes a plain IUnknown rather than a specific
			// interface.
			m_pUnMngdObject = (UnknownRef*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Tool
	{
		internal unsafe Tool(PRILENOR.Tool* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (ToolRef*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class ToolEvents
	{
		internal unsafe ToolEvents(PRILENOR.IToolEvents* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (ToolEventsRef*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Tools
	{
		internal unsafe Tools(PRILENOR.Tools* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (ToolsHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// Wrapped before the release, so the enumerator keeps a reference.
			ToolsEnum result = new ToolsEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class ToolsEnum
	{
		internal unsafe ToolsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		private unsafe void CleanUpManagedData()
		{
			if (m_pUnMngdObject != null)
			{
				// The pointer is released before the slot is freed.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new Tool on each read.
			get { return pCurrent == null ? null : new ZENVANIX.Tool(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.Tool*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Vertex
	{
		internal unsafe Vertex(PRILENOR.IVertex* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (TreeValue*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class VerticesEnum
	{
		internal unsafe VerticesEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~VerticesEnum()
		{
			Dispose(false);
		}

		private unsafe void DisposeUnmanaged()
		{
			if (m_pUnMngdObject != null)
			{
				// Release comes before delete, with the 32 bytes used at construction.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// Elements typed as IVertex are wrapped as Vertex, a new one on each read.
			get { return pCurrent == null ? null : new ZENVANIX.Vertex(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.IVertex*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class View
	{
		internal unsafe View(PRILENOR.View* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (ViewHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class ViewsEnum
	{
		internal unsafe ViewsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~ViewsEnum()
		{
			Dispose(false);
		}

		private unsafe void ReleaseEnumerator()
		{
			if (m_pUnMngdObject != null)
			{
				// The pointer is released before its slot is deleted.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new View on each read, and null before MoveNext or at the end.
			get { return pCurrent == null ? null : new ZENVANIX.View(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.View*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Window
	{
		internal unsafe Window(PRILENOR.Window* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (WindowHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Windows
	{
		internal unsafe Windows(PRILENOR.Windows* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (BlockHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		public unsafe IEnumerator GetEnumerator()
		{
			IEnumVARIANT* pEnum = Module1.NewEnumOf(GetInternalObject());
			// The wrapper is made first, then the local reference is released.
			WindowsEnum result = new WindowsEnum(pEnum, m_bXApp);
			Module1.ReleaseComPointer(pEnum);
			return result;
		}
	}

	public partial class WindowsEnum
	{
		internal unsafe WindowsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeEnumHandle*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~WindowsEnum()
		{
			Dispose(false);
		}

		private unsafe void DoDispose()
		{
			if (m_pUnMngdObject != null)
			{
				// Release, then free the 32-byte slot.
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// A new Window on each read.
			get { return pCurrent == null ? null : new ZENVANIX.Window(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.Window*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}
	public partial class CustomTables
	{
		internal unsafe CustomTables(PRILENOR.ICustomTables* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// An 8-byte slot.
			m_pUnMngdObject = (CustomTablesSlot*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}

		/// <summary>
		/// The host collection's Count property.
		/// </summary>
		private unsafe int Count
		{
			get
			{
				// Three longs give 24 bytes for the result. The value is taken from result[1], the
				// 8 bytes after the first 8.
				long* result = stackalloc long[3];
				Module1.InvokeByName(GetInternalObject(), "Count", 2, null, result);
				// The cast is unchecked and keeps only the low 32 bits, so 4294967297 would come
				// back as 1 rather than throwing.
				return (int)result[1];
			}
		}

		/// <summary>
		/// The host's Item at the cursor, as a new CustomTable wrapper.
		/// </summary>
		public unsafe object Current
		{
			get
			{
				long* result = stackalloc long[3];
				// Copied to a local because &index needs a fixed address, which a field of a
				// movable object cannot give here.
				int index = m_curIndex;
				Module1.InvokeByName(GetInternalObject(), "Item", 3, &index, result);
				// The item's interface pointer is read from the same result[1] position as Count.
				PRILENOR.ICustomTable* pItem = (PRILENOR.ICustomTable*)result[1];
				// A null item gives a null Current.
				CustomTable table = pItem == null ? null : new CustomTable(pItem, m_bXApp);
				// The new CustomTable holds its own reference, so the one returned by Item is
				// dropped after wrapping.
				Module1.ReleaseComPointer(pItem);
				return table;
			}
		}
	}
}
