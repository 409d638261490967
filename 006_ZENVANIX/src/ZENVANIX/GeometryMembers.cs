using System;
using System.Runtime.InteropServices;
using HostAutomation;

// The wrappers' geometry, view and event members (graphics, vertices, properties, graphic sets,
// views, matrices, bounding boxes, tool events, application events), reaching the host object
// through the pointer each wrapper holds.
namespace ZENVANIX
{
	public partial class Application
	{
		/// <summary>
		/// Connects a typed event handler through an AppEventsSink; the id disconnects it.
		/// </summary>
		public int ConnectEvents(IAppEvents sink, VelrilinEventMask mask)
		{
			// The mask goes to the host as its int value. The id returned here is the one
			// DisconnectEvents takes, and the AppEventsSink built here is what the host calls.
			return HostApp.ConnectEvents(new AppEventsSink(sink, m_bXApp), (int)mask);
		}

		public void DisconnectEvents(int id)
		{
			HostApp.DisconnectEvents(id);
		}
	}

	public partial class ToolEvents
	{
		/// <summary>
		/// Fetched through toObject on every access, so once the wrapper is disposed each member
		/// throws instead of reaching a freed pointer.
		/// </summary>
		private IToolEvents Host => (IToolEvents)toObject();

		/// <summary>
		/// Connects an object whose event methods the host calls by name (BeforeExit, DrawingNew,
		/// DrawingOpen, DrawingActivate, DrawingDeactivate, DrawingBeforeClose, DrawingBeforeSave,
		/// Cancel, UpdateUndo); the id disconnects it.
		/// </summary>
		public int Connect(object sink, int mask)
		{
			// Keep the returned id, because Disconnect needs it. The mask is passed through as
			// given.
			return Host.Connect(sink, mask);
		}

		public void Disconnect(int id)
		{
			Host.Disconnect(id);
		}

		public void ToolChangeProperties(Tool tool, int change)
		{
			// tool must not be null, since its host object is taken before the call. The host
			// receives that object, not the wrapper.
			Host.ToolChangeProperties((ITool)tool.toObject(), change);
		}

		/// <summary>
		/// add crosses as a one-byte boolean (U1). The other arguments pass through untouched.
		/// </summary>
		public void ToolChangeCommands(object tool, int count, object captions, object prompts, object enabled, object isChecked, [MarshalAs(UnmanagedType.U1)] bool add)
		{
			Host.ToolChangeCommands(tool, count, captions, prompts, enabled, isChecked, add);
		}
	}

	public partial class Drawing
	{
		/// <summary>
		/// FromHost turns a null from the host into null, so a drawing without properties, an
		/// active view or graphic sets yields null here.
		/// </summary>
		public unsafe Properties Properties => Module1.FromHost(((IDrawing)toObject()).Properties, p => Module1.WrapProperties((PRILENOR.Properties*)p, m_bXApp));

		public unsafe View ActiveView => Module1.FromHost(((IDrawing)toObject()).ActiveView, p => Module1.WrapView((PRILENOR.View*)p, m_bXApp));

		public unsafe GraphicSets GraphicSets => Module1.FromHost(((IDrawing)toObject()).GraphicSets, p => Module1.CreateGraphicSets((PRILENOR.GraphicSets*)p, m_bXApp));
	}

	public partial class Graphics
	{
		private IGraphics Host => (IGraphics)toObject();

		/// <summary>
		/// Each read goes to the host and wraps its result again. A null from the host gives null.
		/// </summary>
		public unsafe Graphic this[int index] => Module1.FromHost(Host[index], p => Module1.WrapGraphic((PRILENOR.IGraphic*)p, m_bXApp));

		public unsafe Graphic Add(object Type, string GraphicType)
		{
			return Module1.FromHost(Host.Add(Type, GraphicType), p => Module1.WrapGraphic((PRILENOR.IGraphic*)p, m_bXApp));
		}

		public unsafe Graphic AddCircleCenterAndPoint(double xc, double yc, double zc, double x, double y, double z)
		{
			return Module1.FromHost(Host.AddCircleCenterAndPoint(xc, yc, zc, x, y, z), p => Module1.WrapGraphic((PRILENOR.IGraphic*)p, m_bXApp));
		}

		public unsafe Graphic AddArcRotatedElliptical(double xc, double yc, double zc, double xMajor, double yMajor, double zMajor, double xMinor, double yMinor, double zMinor, double StartAngle, double EndAngle)
		{
			return Module1.FromHost(Host.AddArcRotatedElliptical(xc, yc, zc, xMajor, yMajor, zMajor, xMinor, yMinor, zMinor, StartAngle, EndAngle), p => Module1.WrapGraphic((PRILENOR.IGraphic*)p, m_bXApp));
		}
	}

	public partial class GraphicSets
	{
		public unsafe GraphicSet Add(string Name)
		{
			return Module1.FromHost(((IGraphicSets)toObject()).Add(Name), p => Module1.CreateGraphicSet((PRILENOR.GraphicSet*)p, m_bXApp));
		}
	}

	public partial class GraphicSet
	{
		private IGraphicSet Host => (IGraphicSet)toObject();

		public int Count => Host.Count;

		public unsafe Graphic this[int index] => Module1.FromHost(Host[index], p => Module1.WrapGraphic((PRILENOR.IGraphic*)p, m_bXApp));

		private unsafe Graphic Wrap(IGraphic graphic) => Module1.FromHost(graphic, p => Module1.WrapGraphic((PRILENOR.IGraphic*)p, m_bXApp));

		public Graphic Add(ref object TypeByValue, ref object GraphicType, ref object a, ref object b, ref object c, ref object d)
		{
			return Wrap(Host.Add(TypeByValue, GraphicType));
		}

		public void AddGraphic(Graphic graphic)
		{
			Host.AddGraphic((IGraphic)graphic.toObject());
		}

		public Graphic AddCircleCenterAndPoint(double xc, double yc, double zc, double x, double y, double z)
		{
			return Wrap(Host.AddCircleCenterAndPoint(xc, yc, zc, x, y, z));
		}

		public Graphic AddArcTriplePoint(double x1, double y1, double z1, double x2, double y2, double z2, double x3, double y3, double z3)
		{
			return Wrap(Host.AddArcTriplePoint(x1, y1, z1, x2, y2, z2, x3, y3, z3));
		}
	}

	public partial class Graphic
	{
		/// <summary>
		/// GetIUnknownForObject hands back a pointer with one reference added, and the constructor
		/// drops that reference once the slot holds its own.
		/// </summary>
		private static IntPtr NewHost() => Marshal.GetIUnknownForObject(new HostGraphic("GRAPHIC"));

		/// <summary>
		/// A new graphic that belongs to no drawing.
		/// </summary>
		public unsafe Graphic() : this((PRILENOR.IGraphic*)NewHost(), false)
		{
			// Drops the reference NewHost added, leaving the slot's own reference as the one that
			// keeps the new graphic alive.
			Marshal.Release((IntPtr)(*(void**)m_pUnMngdObject));
		}

		private IGraphic Host => (IGraphic)toObject();

		private unsafe Graphic Wrap(IGraphic graphic) => Module1.FromHost(graphic, p => Module1.WrapGraphic((PRILENOR.IGraphic*)p, m_bXApp));

		public int ID => Host.ID;

		public string Type => Host.Type;

		public string Name { get => Host.Name; set => Host.Name = value; }

		public bool Closed { get => Host.Closed; [param: MarshalAs(UnmanagedType.U1)] set => Host.Closed = value; }

		public bool Deleted { get => Host.Deleted; [param: MarshalAs(UnmanagedType.U1)] set => Host.Deleted = value; }

		public unsafe Graphics Graphics => Module1.FromHost(Host.Graphics, p => new Graphics((PRILENOR.Graphics*)p, m_bXApp));

		public unsafe Vertices Vertices => Module1.FromHost(Host.Vertices, p => Module1.WrapVertices((PRILENOR.Vertices*)p, m_bXApp));

		public unsafe Properties Properties => Module1.FromHost(Host.Properties, p => Module1.WrapProperties((PRILENOR.Properties*)p, m_bXApp));

		/// <summary>
		/// Fills the double array held in ArcData (see the host's GetArcData for its layout).
		/// </summary>
		public void GetArcData(ref object ArcData)
		{
			// ArcData must hold a double[], or this cast throws InvalidCastException. The host
			// fills that same array.
			Host.GetArcData((double[])ArcData);
		}

		/// <summary>
		/// The host keeps a graphic's geometry as it is set, so there is nothing to recompute; drawn
		/// graphics are shown at the next redraw.
		/// </summary>
		public void Update()
		{
		}

		public void Draw()
		{
		}

		public void Delete()
		{
			Host.Delete();
		}

		public Graphic Clone(ref object Matrix)
		{
			return Wrap(Host.Clone());
		}

		public unsafe GraphicSet Explode()
		{
			return Module1.FromHost(Host.Explode(), p => Module1.CreateGraphicSet((PRILENOR.GraphicSet*)p, m_bXApp));
		}

		public void Transform(Matrix m)
		{
			Host.Transform((IMatrix)m.toObject());
		}

		public unsafe BoundingBox CalcBoundingBox(object Matrix)
		{
			return Module1.FromHost(Host.CalcBoundingBox(), p => new BoundingBox((PRILENOR.BoundingBox*)p, m_bXApp));
		}

		/// <summary>
		/// Matrix is passed by value, so this call binds to the by-value overload rather than
		/// recursing into itself.
		/// </summary>
		public BoundingBox CalcBoundingBox(ref object Matrix)
		{
			return CalcBoundingBox((object)Matrix);
		}
	}

	public partial class Vertices
	{
		private IVertices Host => (IVertices)toObject();

		public int Count => Host.Count;

		public bool UseWorldCS { get => Host.UseWorldCS; [param: MarshalAs(UnmanagedType.U1)] set => Host.UseWorldCS = value; }

		public unsafe Vertex this[int index] => Module1.FromHost(Host[index], p => Module1.WrapVertex((PRILENOR.IVertex*)p, m_bXApp));

		public unsafe Vertex Add(double x, double y, double z)
		{
			return Module1.FromHost(Host.Add(x, y, z), p => Module1.WrapVertex((PRILENOR.IVertex*)p, m_bXApp));
		}
	}

	public partial class Vertex
	{
		private static IntPtr NewHost() => Marshal.GetIUnknownForObject(new HostVertex(0, 0, 0));

		/// <summary>
		/// A new vertex at the origin that belongs to no graphic.
		/// </summary>
		public unsafe Vertex() : this((PRILENOR.IVertex*)NewHost(), false)
		{
			// As in the Graphic constructor, this drops the reference NewHost added and leaves the
			// one held by the slot.
			Marshal.Release((IntPtr)GetInternalObject());
		}

		private IVertex Host => (IVertex)toObject();

		public double X { get => Host.X; set => Host.X = value; }

		public double Y { get => Host.Y; set => Host.Y = value; }

		public double Z { get => Host.Z; set => Host.Z = value; }

		public bool Bulge { get => Host.Bulge; [param: MarshalAs(UnmanagedType.U1)] set => Host.Bulge = value; }

		public bool PenDown { get => Host.PenDown; [param: MarshalAs(UnmanagedType.U1)] set => Host.PenDown = value; }
	}

	public partial class Properties
	{
		private IProperties Host => (IProperties)toObject();

		public int Count => Host.Count;

		public unsafe Property this[string name] => Module1.FromHost(Host[name], p => Module1.WrapProperty((PRILENOR.Property*)p, m_bXApp));

		public unsafe Property this[int index] => Module1.FromHost(Host[index], p => Module1.WrapProperty((PRILENOR.Property*)p, m_bXApp));

		public unsafe Property Add(string Name, ref object Value)
		{
			return Module1.FromHost(Host.Add(Name, Value), p => Module1.WrapProperty((PRILENOR.Property*)p, m_bXApp));
		}
	}

	public partial class Property
	{
		public string Name => ((IProperty)toObject()).Name;

		public object Value { get => ((IProperty)toObject()).Value; set => ((IProperty)toObject()).Value = value; }
	}

	public partial class View
	{
		private IView Host => (IView)toObject();

		public int ScreenWidth => Host.ScreenWidth;

		public int ScreenHeight => Host.ScreenHeight;

		public unsafe Drawing Drawing => Module1.FromHost(Host.Drawing, p => Module1.CreateDrawing((PRILENOR.IDrawing*)p, m_bXApp));

		/// <summary>
		/// Setting Update to true redraws the view.
		/// </summary>
		public bool Update
		{
			// Always reads true. Setting false does nothing, and setting true refreshes the view.
			get => true;
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (value)
				{
					Host.Refresh();
				}
			}
		}

		/// <summary>
		/// The world point under the screen point (x, y) of the view.
		/// </summary>
		public void ScreenToWorld(int x, int y, ref double xWorld, ref double yWorld, ref double zWorld)
		{
			// The host writes all three outputs, so whatever xWorld, yWorld and zWorld held on
			// entry is never passed in.
			Host.ScreenToWorld(x, y, out xWorld, out yWorld, out zWorld);
		}

		public void Refresh()
		{
			Host.Refresh();
		}

		public void ZoomToExtents()
		{
			Host.ZoomToExtents();
		}
	}

	public partial class Matrix
	{
		public double GetEntry(int row, int column) => ((IMatrix)toObject()).GetEntry(row, column);

		public void SetEntry(int row, int column, double value) => ((IMatrix)toObject()).SetEntry(row, column, value);

		public unsafe Matrix Duplicate() => Module1.FromHost(((IMatrix)toObject()).Duplicate(), p => Module1.CreateMatrix((PRILENOR.IMatrix*)p, m_bXApp));
	}

	public partial class BoundingBox
	{
		public unsafe Vertex Min => Module1.FromHost(((IBoundingBox)toObject()).Min, p => Module1.WrapVertex((PRILENOR.IVertex*)p, m_bXApp));

		public unsafe Vertex Max => Module1.FromHost(((IBoundingBox)toObject()).Max, p => Module1.WrapVertex((PRILENOR.IVertex*)p, m_bXApp));
	}

	/// <summary>
	/// The application's event sink for a typed IAppEvents handler: a CDNAppEvents block whose
	/// gcroot (at 16) holds the handler; the host calls it with its own objects, which it wraps.
	/// </summary>
	[ComVisible(true)]
	public sealed class AppEventsSink : IAppEventsSink
	{
		/// <summary>
		/// A native block of 32 bytes from Module1.new. Offset 16 holds the handle to the managed
		/// IAppEvents handler.
		/// </summary>
		private readonly unsafe PRILENOR.CDNAppEvents* sink;

		private readonly bool m_bXApp;

		internal unsafe AppEventsSink(IAppEvents target, bool bXApp)
		{
			// The handle field is zeroed before AllocGcHandle so the fresh block holds no stray
			// bits there. The handle must exist before SetAppEventsTarget stores the handler in
			// it.
			sink = (PRILENOR.CDNAppEvents*)Module1.@new(32ul);
			*(long*)((byte*)sink + 16) = 0L;
			Module1.AllocGcHandle((GcHandleRef*)((byte*)sink + 16));
			Module1.SetAppEventsTarget((GcHandleRef*)((byte*)sink + 16), target);
			m_bXApp = bXApp;
		}

		unsafe ~AppEventsSink()
		{
			// Frees the native block when the sink is collected.
			Module1.DeleteAppEventsSink(sink, 1u);
		}

		/// <summary>
		/// Read through the handle on each event, and the handle keeps the handler reachable for as
		/// long as the block lives.
		/// </summary>
		private unsafe IAppEvents Target => Module1.GetAppEventsTarget((GcHandleRef*)((byte*)sink + 16));

		private unsafe Drawing WrapDrawing(IDrawing drawing) => Module1.FromHost(drawing, p => Module1.CreateDrawing((PRILENOR.IDrawing*)p, m_bXApp));

		private unsafe View WrapView(IView view) => Module1.FromHost(view, p => Module1.WrapView((PRILENOR.View*)p, m_bXApp));

		public void MouseDown(IDrawing drawing, IView view, int button, int shift, int x, int y, ref bool cancel)
		{
			// button is cast to VelrilinMouseButton without a check. cancel goes by reference, so
			// a handler that sets it reaches the host.
			Target.MouseDown(WrapDrawing(drawing), WrapView(view), null, (VelrilinMouseButton)button, shift, x, y, ref cancel);
		}

		public void MouseMove(IDrawing drawing, IView view, int shift, int x, int y, ref bool cancel)
		{
			Target.MouseMove(WrapDrawing(drawing), WrapView(view), null, shift, x, y, ref cancel);
		}
	}
}
