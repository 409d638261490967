using System;
using System.Collections;
using System.Runtime.InteropServices;
using NativeInterop;

// Constructors and enumeration of the wrapper classes declared in the files beside this one.
namespace GXSURFACE
{
	public partial class Contour
	{
		internal unsafe Contour(PRILENOR.IContour* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// An 8-byte slot, one interface pointer; the size given when it is freed must be the
			// same.
			m_pUnMngdObject = (ContourHandle*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Contours
	{
		internal unsafe Contours(PRILENOR.Contours* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// Contours takes a 32-byte slot where Contour takes 8; keep the freeing size in step
			// with this one.
			m_pUnMngdObject = (NativeBuffer32L*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class ContoursEnum
	{
		internal unsafe ContoursEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// The enumerator pointer sits in the first 8 bytes of this 32-byte slot, which is
			// where MoveNext and Reset read it.
			m_pUnMngdObject = (NativeBuffer32B*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~ContoursEnum()
		{
			Dispose(false);
		}

		/// <summary>
		/// Release reads through the slot, so it has to come before delete; null-guarded, so a
		/// repeat call does nothing.
		/// </summary>
		private unsafe void FreeUnmanaged()
		{
			if (m_pUnMngdObject != null)
			{
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// Builds a new Contour on every read, each with its own slot for the caller to
			// dispose.
			get { return pCurrent == null ? null : new GXSURFACE.Contour(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			// A null element ends the walk: MoveNext returns false and Current then yields null.
			pCurrent = (PRILENOR.IContour*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			// Cleared before the native reset, so Current yields null until the next MoveNext.
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Edge
	{
		internal unsafe Edge(PRILENOR.IEdge* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (Element*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Edges
	{
		internal unsafe Edges(PRILENOR.Edges* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// Edges, like Contours, takes a 32-byte slot; Edge and the other element wrappers take
			// 8.
			m_pUnMngdObject = (NativeBuffer32N*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class EdgesEnum
	{
		internal unsafe EdgesEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeBuffer32B*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~EdgesEnum()
		{
			Dispose(false);
		}

		private unsafe void FreeUnmanaged()
		{
			if (m_pUnMngdObject != null)
			{
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			// As with Contours, every read gives a fresh Edge wrapper.
			get { return pCurrent == null ? null : new GXSURFACE.Edge(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.IEdge*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Facet
	{
		internal unsafe Facet(PRILENOR.IFacet* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (FacetSlot*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Facets
	{
		internal unsafe Facets(PRILENOR.Facets* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// Facets takes an 8-byte slot, unlike the 32 of Contours and Edges.
			m_pUnMngdObject = (FacetsPtr*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class FacetsEnum
	{
		internal unsafe FacetsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeBuffer32B*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~FacetsEnum()
		{
			Dispose(false);
		}

		private unsafe void FreeUnmanaged()
		{
			if (m_pUnMngdObject != null)
			{
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			get { return pCurrent == null ? null : new GXSURFACE.Facet(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.IFacet*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Node
	{
		internal unsafe Node(PRILENOR.INode* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeNode*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Nodes
	{
		internal unsafe Nodes(PRILENOR.Nodes* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// Nodes, Normals and Facets all take 8-byte slots.
			m_pUnMngdObject = (NativeNodes*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class NodesEnum
	{
		internal unsafe NodesEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeBuffer32B*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~NodesEnum()
		{
			Dispose(false);
		}

		private unsafe void FreeUnmanaged()
		{
			if (m_pUnMngdObject != null)
			{
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			get { return pCurrent == null ? null : new GXSURFACE.Node(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.INode*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Normal
	{
		internal unsafe Normal(PRILENOR.INormal* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NormalNative*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class Normals
	{
		internal unsafe Normals(PRILENOR.Normals* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NormalsNative*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}

	public partial class NormalsEnum
	{
		internal unsafe NormalsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			m_pUnMngdObject = (NativeBuffer32B*)Module1.NewComSlot(pObj, 32ul);
			m_bXApp = bXApp;
		}

		~NormalsEnum()
		{
			Dispose(false);
		}

		/// <summary>
		/// Same release-then-delete order as the other enumerators, under its own method name.
		/// </summary>
		private unsafe void DisposeNative()
		{
			if (m_pUnMngdObject != null)
			{
				Module1.ReleaseComPointer(*(void**)m_pUnMngdObject);
				Module1.delete(m_pUnMngdObject, 32ul);
				m_pUnMngdObject = null;
			}
		}

		public unsafe object Current
		{
			get { return pCurrent == null ? null : new GXSURFACE.Normal(pCurrent, m_bXApp); }
		}

		public unsafe bool MoveNext()
		{
			pCurrent = (PRILENOR.INormal*)Module1.NextEnumElement(*(IEnumVARIANT**)m_pUnMngdObject);
			return pCurrent != null;
		}

		public unsafe void Reset()
		{
			pCurrent = null;
			Module1.ResetEnum(*(IEnumVARIANT**)m_pUnMngdObject);
		}
	}

	public partial class Surface
	{
		internal unsafe Surface(PRILENOR.ISurface* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
		{
			// An 8-byte slot, like the other single-element wrappers here.
			m_pUnMngdObject = (NativeSurface*)Module1.NewComSlot(pObj, 8ul);
			m_bXApp = bXApp;
			m_nMyID = sm_nNextID++;
		}
	}
}
