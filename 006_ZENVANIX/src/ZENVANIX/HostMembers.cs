using System;
using System.Runtime.InteropServices;
using HostAutomation;

internal partial class Module1
{
	/// <summary>
	/// Wraps an object the host hands back: its COM pointer goes to the wrapper's factory, which
	/// takes a reference of its own. Null stays null.
	/// </summary>
	internal static T FromHost<T>(object obj, Func<IntPtr, T> create) where T : class
	{
		if (obj == null)
		{
			return null;
		}
		IntPtr p = Marshal.GetIUnknownForObject(obj);
		try
		{
			return create(p);
		}
		finally
		{
			Marshal.Release(p);
		}
	}
}

// The wrappers' members that reach the host object through the pointer each wrapper holds.
namespace ZENVANIX
{
	public partial class Application
	{
		/// <summary>
		/// Runs the finalizers of the wrappers no add-in holds any more, which free their native
		/// slots (CObjsMngr.RemoveAll): the pending ones alone when bPendingFinalizeOnly, else after
		/// a collection.
		/// </summary>
		public static void DetachCore([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly)
		{
			CObjsMngr.RemoveAll(bPendingFinalizeOnly);
		}

		private IApplication HostApp => (IApplication)toObject();

		public unsafe Tools Tools => Module1.FromHost(HostApp.Tools, p => Module1.WrapTools((PRILENOR.Tools*)p, m_bXApp));

		public unsafe Drawing ActiveDrawing => Module1.FromHost(HostApp.ActiveDrawing, p => Module1.CreateDrawing((PRILENOR.IDrawing*)p, m_bXApp));

		public unsafe ToolEvents ToolEvents => Module1.FromHost(HostApp.ToolEvents, p => Module1.CreateToolEvents((PRILENOR.IToolEvents*)p, m_bXApp));
	}

	public partial class Tools
	{
		public unsafe Tool this[int index] => Module1.FromHost(((ITools)toObject())[index], p => Module1.WrapTool((PRILENOR.Tool*)p, m_bXApp));
	}

	public partial class Tool
	{
		public int Id => ((ITool)toObject()).Id;

		public unsafe Application Application => Module1.FromHost(((ITool)toObject()).Application, p => Module1.CreateApplication((PRILENOR.IApplication*)p, m_bXApp));
	}

	public partial class Drawing
	{
		public unsafe Graphics Graphics => Module1.FromHost(((IDrawing)toObject()).Graphics, p => new Graphics((PRILENOR.Graphics*)p, m_bXApp));

		public virtual void SaveAs(string filename, string filterName)
		{
			((IDrawing)toObject()).SaveAs(filename, filterName);
		}

		public virtual void SaveCopyAs(string filename, string filterName)
		{
			((IDrawing)toObject()).SaveCopyAs(filename, filterName);
		}
	}

	public partial class Drawings
	{
		public unsafe Drawing Open(string fileName, [MarshalAs(UnmanagedType.U1)] bool readOnly, string filterName)
		{
			return Module1.FromHost(((IDrawings)toObject()).Open(fileName, readOnly, filterName), p => Module1.CreateDrawing((PRILENOR.IDrawing*)p, m_bXApp));
		}
	}

	public partial class Graphics
	{
		public int Count => ((IGraphics)toObject()).Count;
	}

	public partial class Filter
	{
		public string Name => ((IFilter)toObject()).Name;
	}

	public partial class Blocks
	{
		public unsafe Block Add(string Name, Graphic Graphic, double XRef, double YRef, double ZRef, [MarshalAs(UnmanagedType.U1)] bool bOption1, [MarshalAs(UnmanagedType.U1)] bool bOption2, out Graphic Insertion)
		{
			IGraphic hostInsertion;
			IBlock block = ((IBlocks)toObject()).Add(Name, (IGraphic)Graphic.toObject(), XRef, YRef, ZRef, bOption1, bOption2, out hostInsertion);
			Insertion = Module1.FromHost(hostInsertion, p => Module1.WrapGraphic((PRILENOR.IGraphic*)p, m_bXApp));
			return Module1.FromHost(block, p => Module1.CreateBlock((PRILENOR.Block*)p, m_bXApp));
		}
	}
}
