using System;
using System.Runtime.InteropServices;
using HostAutomation;

// The wrappers' members that the scripting model (008) and the bridge (004) call: the application's
// profile, undo and filters, the drawing's layers, selection, blocks, tables, undo records and
// files, the graphics' own Add methods, a graphic's UCS and its copies. Each reaches the host
// object through its pointer.
namespace ZENVANIX
{
	public partial class Application
	{
		public string Name => HostApp.Name;

		public string Version => HostApp.Version;

		/// <summary>
		/// Every wrapper here goes through FromHost, so a null from the host comes back as null
		/// rather than as an empty wrapper.
		/// </summary>
		public unsafe Drawings Drawings => Module1.FromHost(HostApp.Drawings, p => Module1.CreateDrawings((PRILENOR.Drawings*)p, m_bXApp));

		public unsafe Filters Filters => Module1.FromHost(HostApp.Filters, p => Module1.CreateComFilters((PRILENOR.Filters*)p, m_bXApp));

		public void Undo(int count) => HostApp.Undo(count);

		/// <summary>
		/// section, key and defaultValue reach the host unchanged. The host decides what is
		/// returned when the key is absent.
		/// </summary>
		public string GetProfileString(string section, string key, string defaultValue) => HostApp.GetProfileString(section, key, defaultValue);

		public void PutProfileString(string section, string key, string value) => HostApp.PutProfileString(section, key, value);

		public int GetProfileInt(string section, string key, int defaultValue) => HostApp.GetProfileInt(section, key, defaultValue);

		public void PutProfileInt(string section, string key, int value) => HostApp.PutProfileInt(section, key, value);
	}

	public partial class Drawings
	{
		public unsafe Drawing Add() => Module1.FromHost(((IDrawings)toObject()).Add(), p => Module1.CreateDrawing((PRILENOR.IDrawing*)p, m_bXApp));
	}

	public partial class Drawing
	{
		private IDrawing HostDrawing => (IDrawing)toObject();

		public void Activate() => HostDrawing.Activate();

		public string Name => HostDrawing.Name;

		public string FullName => HostDrawing.FullName;

		public unsafe Application Application => Module1.FromHost(HostDrawing.Application, p => Module1.CreateApplication((PRILENOR.IApplication*)p, m_bXApp));

		public unsafe Layers Layers => Module1.FromHost(HostDrawing.Layers, p => Module1.CreateLayers((PRILENOR.Layers*)p, m_bXApp));

		public unsafe Layer ActiveLayer => Module1.FromHost(HostDrawing.ActiveLayer, p => Module1.CreateLayer((PRILENOR.Layer*)p, m_bXApp));

		public unsafe Selection Selection => Module1.FromHost(HostDrawing.Selection, p => Module1.CreateSelectionWrapper((PRILENOR.Selection*)p, m_bXApp));

		public unsafe Blocks Blocks => Module1.FromHost(HostDrawing.Blocks, p => Module1.CreateBlocks((PRILENOR.Blocks*)p, m_bXApp));

		public unsafe CustomTables CustomTables => Module1.FromHost(HostDrawing.CustomTables, p => Module1.CreateCustomTables((PRILENOR.ICustomTables*)p, m_bXApp));

		/// <summary>
		/// menuText is the label the new record carries, and MenuText can change it later.
		/// </summary>
		public unsafe UndoRecord AddUndoRecord(string menuText) => Module1.FromHost(HostDrawing.AddUndoRecord(menuText), p => Module1.WrapUndoRecord((PRILENOR.UndoRecord*)p, m_bXApp));

		/// <summary>
		/// option crosses as a one-byte boolean.
		/// </summary>
		public void InsertFile(string fileName, [MarshalAs(UnmanagedType.U1)] bool option) => HostDrawing.InsertFile(fileName, option);

		/// <summary>
		/// Calls the host directly with a null filter name, so a subclass that overrides only the
		/// two-argument SaveAs does not change this one.
		/// </summary>
		public virtual void SaveAs(string filename) => HostDrawing.SaveAs(filename, null);
	}

	public partial class UndoRecord
	{
		public string MenuText
		{
			get => ((IUndoRecord)toObject()).MenuText;
			set => ((IUndoRecord)toObject()).MenuText = value;
		}

		public void Close() => ((IUndoRecord)toObject()).Close();

		public void Delete() => ((IUndoRecord)toObject()).Delete();
	}

	public partial class Filters
	{
		public int Count => ((IFilters)toObject()).Count;

		public unsafe Filter this[int index] => Module1.FromHost(((IFilters)toObject())[index], p => Module1.CreateComFilter((PRILENOR.Filter*)p, m_bXApp));
	}

	public partial class Layers
	{
		public int Count => ((ILayers)toObject()).Count;

		public unsafe Layer this[int index] => Module1.FromHost(((ILayers)toObject())[index], p => Module1.CreateLayer((PRILENOR.Layer*)p, m_bXApp));

		/// <summary>
		/// The three flags cross as one-byte booleans. color and zOrder pass through unchecked.
		/// </summary>
		public unsafe Layer Add(string name, [MarshalAs(UnmanagedType.U1)] bool visible, [MarshalAs(UnmanagedType.U1)] bool editable, [MarshalAs(UnmanagedType.U1)] bool frozen, int color, int zOrder)
		{
			return Module1.FromHost(((ILayers)toObject()).Add(name, visible, editable, frozen, color, zOrder), p => Module1.CreateLayer((PRILENOR.Layer*)p, m_bXApp));
		}
	}

	public partial class Layer
	{
		private ILayer HostLayer => (ILayer)toObject();

		public string Name { get => HostLayer.Name; set => HostLayer.Name = value; }

		public bool Visible { get => HostLayer.Visible; set => HostLayer.Visible = value; }

		public int Color { get => HostLayer.Color; set => HostLayer.Color = value; }

		public double Width { get => HostLayer.Width; set => HostLayer.Width = value; }

		public bool Editable { get => HostLayer.Editable; set => HostLayer.Editable = value; }

		public bool Frozen { get => HostLayer.Frozen; set => HostLayer.Frozen = value; }

		public int ZOrder { get => HostLayer.ZOrder; set => HostLayer.ZOrder = value; }
	}

	public partial class Selection
	{
		private ISelection HostSelection => (ISelection)toObject();

		public int Count => HostSelection.Count;

		public unsafe Graphic this[int index] => Module1.FromHost(HostSelection[index], p => Module1.WrapGraphic((PRILENOR.IGraphic*)p, m_bXApp));

		/// <summary>
		/// graphic must not be null, since its host object is taken before the call.
		/// </summary>
		public void AddGraphic(Graphic graphic, int flags, int reserved) => HostSelection.AddGraphic((IGraphic)graphic.toObject(), flags, reserved);

		/// <summary>
		/// The flags go to the host as their int value, so combined enum flags pass through as one
		/// number.
		/// </summary>
		public void Clear(VelrilinGraphicFlags flags) => HostSelection.Clear((int)flags);

		/// <summary>
		/// Returns the removed graphic, wrapped, and null stays null.
		/// </summary>
		public unsafe Graphic Remove(int index) => Module1.FromHost(HostSelection.Remove(index), p => Module1.WrapGraphic((PRILENOR.IGraphic*)p, m_bXApp));
	}

	public partial class Blocks
	{
		public int Count => ((IBlocks)toObject()).Count;

		public unsafe Block this[int index] => Module1.FromHost(((IBlocks)toObject())[index], p => Module1.CreateBlock((PRILENOR.Block*)p, m_bXApp));
	}

	public partial class Block
	{
		public string Name => ((IBlock)toObject()).Name;

		public unsafe Graphics Graphics => Module1.FromHost(((IBlock)toObject()).Graphics, p => new Graphics((PRILENOR.Graphics*)p, m_bXApp));

		public unsafe Vertex Anchor => Module1.FromHost(((IBlock)toObject()).Anchor, p => Module1.WrapVertex((PRILENOR.IVertex*)p, m_bXApp));
	}

	public partial class CustomTables
	{
		private ICustomTables HostTables => (ICustomTables)toObject();

		/// <summary>
		/// location goes by reference, so the value the host leaves there is written back to the
		/// caller.
		/// </summary>
		public int Find(string name, [MarshalAs(UnmanagedType.U1)] bool create, [MarshalAs(UnmanagedType.U1)] bool local, ref int location) => HostTables.Find(name, create, local, ref location);

		public unsafe CustomTable GetItem(int index) => Module1.FromHost(HostTables.GetItem(index), p => new CustomTable((PRILENOR.ICustomTable*)p, m_bXApp));

		public unsafe CustomTable New(string name) => Module1.FromHost(HostTables.New(name), p => new CustomTable((PRILENOR.ICustomTable*)p, m_bXApp));

		public void Add(CustomTable table, [MarshalAs(UnmanagedType.U1)] bool friend) => HostTables.Add((ICustomTable)table.toObject(), friend);
	}

	public partial class CustomTable
	{
		public void FindEntry(string name, [MarshalAs(UnmanagedType.U1)] bool create, [MarshalAs(UnmanagedType.U1)] bool local, ref int position) => ((ICustomTable)toObject()).FindEntry(name, create, local, ref position);
	}

	public partial class Properties
	{
		public void Remove(int index) => ((IProperties)toObject()).Remove(index);
	}

	public partial class Graphic
	{
		private IGraphic HostGraphic => (IGraphic)toObject();

		/// <summary>
		/// The host's int is cast to VelrilinGraphicType without a range check, so an unknown value
		/// yields an unnamed enum value.
		/// </summary>
		public VelrilinGraphicType TypeByValue => (VelrilinGraphicType)HostGraphic.TypeByValue;

		public bool Visible { get => HostGraphic.Visible; set => HostGraphic.Visible = value; }

		public unsafe Layer Layer
		{
			get => Module1.FromHost(HostGraphic.Layer, p => Module1.CreateLayer((PRILENOR.Layer*)p, m_bXApp));
			// A null layer is passed on as null, whereas the Block setter below throws
			// NullReferenceException on null.
			set => HostGraphic.Layer = value == null ? null : (ILayer)value.toObject();
		}

		public unsafe Block Block
		{
			get => Module1.FromHost(HostGraphic.Block, p => Module1.CreateBlock((PRILENOR.Block*)p, m_bXApp));
			set => HostGraphic.Block = (IBlock)value.toObject();
		}

		/// <summary>
		/// flags go as their int value. The copy comes back wrapped, and a null copy as null.
		/// </summary>
		public unsafe Graphic Clone(VelrilinGraphicCopyFlags flags) => Module1.FromHost(HostGraphic.Clone((int)flags), p => Module1.WrapGraphic((PRILENOR.IGraphic*)p, m_bXApp));

		public unsafe Matrix UCS => Module1.FromHost(HostGraphic.UCS, p => Module1.CreateMatrix((PRILENOR.IMatrix*)p, m_bXApp));

		/// <summary>
		/// Shared by the copy methods below. Each wraps the GraphicSet the host returns, and a null
		/// set gives null.
		/// </summary>
		private unsafe GraphicSet Copies(IGraphicSet set) => Module1.FromHost(set, p => Module1.CreateGraphicSet((PRILENOR.GraphicSet*)p, m_bXApp));

		/// <summary>
		/// copies and option go to the host unchecked, and option crosses as a one-byte boolean.
		/// </summary>
		public GraphicSet LinearCopyRelative(double dx, double dy, double dz, int copies, [MarshalAs(UnmanagedType.U1)] bool option) => Copies(HostGraphic.LinearCopyRelative(dx, dy, dz, copies, option));

		public GraphicSet RadialCopyAbsolute(double x0, double y0, double z0, double x1, double y1, double z1, int copies, [MarshalAs(UnmanagedType.U1)] bool option) => Copies(HostGraphic.RadialCopyAbsolute(x0, y0, z0, x1, y1, z1, copies, option));

		public GraphicSet RadialCopyAngle(double x, double y, double z, double angle, double rotationAngle, int copies, [MarshalAs(UnmanagedType.U1)] bool option) => Copies(HostGraphic.RadialCopyAngle(x, y, z, angle, rotationAngle, copies, option));

		/// <summary>
		/// rows and columns are passed as given, with no check for zero or negative counts.
		/// </summary>
		public GraphicSet ArrayCopyRelative(double dx, double dy, int rows, int columns, [MarshalAs(UnmanagedType.U1)] bool option) => Copies(HostGraphic.ArrayCopyRelative(dx, dy, rows, columns, option));

		public GraphicSet MirrorCopyLine(double x0, double y0, double z0, double x1, double y1, double z1) => Copies(HostGraphic.MirrorCopyLine(x0, y0, z0, x1, y1, z1));

		public GraphicSet MirrorCopyAngle(double x, double y, double z, double angle) => Copies(HostGraphic.MirrorCopyAngle(x, y, z, angle));
	}

	public partial class Graphics
	{
		private IGraphics HostGraphics => (IGraphics)toObject();

		/// <summary>
		/// Same wrapping as Graphic.Wrap: a null from the host gives null.
		/// </summary>
		private unsafe Graphic Wrap(IGraphic graphic) => Module1.FromHost(graphic, p => Module1.WrapGraphic((PRILENOR.IGraphic*)p, m_bXApp));

		public Graphic AddLineSingle(double x1, double y1, double z1, double x2, double y2, double z2) => Wrap(HostGraphics.AddLineSingle(x1, y1, z1, x2, y2, z2));

		public Graphic AddLinePolygon(double xCenter, double yCenter, double zCenter, double x, double y, double z, int sides) => Wrap(HostGraphics.AddLinePolygon(xCenter, yCenter, zCenter, x, y, z, sides));

		public Graphic AddArcCenterAndPoint(double xCenter, double yCenter, double zCenter, double x, double y, double z, double startAngle, double endAngle) => Wrap(HostGraphics.AddArcCenterAndPoint(xCenter, yCenter, zCenter, x, y, z, startAngle, endAngle));

		public Graphic AddConstructionAngularLine(double x1, double y1, double z1, double x2, double y2, double z2) => Wrap(HostGraphics.AddConstructionAngularLine(x1, y1, z1, x2, y2, z2));

		public Graphic AddConstructionHorizontalLine(double x, double y, double z) => Wrap(HostGraphics.AddConstructionHorizontalLine(x, y, z));

		public Graphic AddConstructionVerticalLine(double x, double y, double z) => Wrap(HostGraphics.AddConstructionVerticalLine(x, y, z));

		public Graphic AddConstructionCenterAndPointCircle(double xCenter, double yCenter, double zCenter, double x, double y, double z) => Wrap(HostGraphics.AddConstructionCenterAndPointCircle(xCenter, yCenter, zCenter, x, y, z));

		public Graphic AddConstructionDoublePointCircle(double x1, double y1, double z1, double x2, double y2, double z2) => Wrap(HostGraphics.AddConstructionDoublePointCircle(x1, y1, z1, x2, y2, z2));

		public Graphic AddConstructionTriplePointCircle(double x1, double y1, double z1, double x2, double y2, double z2, double x3, double y3, double z3) => Wrap(HostGraphics.AddConstructionTriplePointCircle(x1, y1, z1, x2, y2, z2, x3, y3, z3));

		public Graphic AddCross(double x, double y, double z) => Wrap(HostGraphics.AddCross(x, y, z));

		public Graphic AddGroup(string name) => Wrap(HostGraphics.AddGroup(name));

		/// <summary>
		/// block must not be null. The position is taken as whole numbers (int), while the scales
		/// are doubles.
		/// </summary>
		public Graphic AddBlockInsertion(Block block, int x, int y, int z, double xScale, double yScale, double zScale, int rotation) => Wrap(HostGraphics.AddBlockInsertion((IBlock)block.toObject(), x, y, z, xScale, yScale, zScale, rotation));

		/// <summary>
		/// points goes to the host as the same array, and type goes as its int value.
		/// </summary>
		public Graphic AddPolys(VelrilinPolyType type, double[] points) => Wrap(HostGraphics.AddPolys((int)type, points));

		public Graphic AddCurveSpline(double x, double y, double z) => Wrap(HostGraphics.AddCurveSpline(x, y, z));

		public Graphic AddText(string text, double x, double y, double z, double height, double rotation, double slant, VelrilinTextJustification justification) => Wrap(HostGraphics.AddText(text, x, y, z, height, rotation, slant, (int)justification));

		public void Clear(VelrilinGraphicFlags flags) => HostGraphics.Clear((int)flags);

		/// <summary>
		/// Returns the removed graphic wrapped, or null when the host returns none.
		/// </summary>
		public Graphic Remove(int index) => Wrap(HostGraphics.Remove(index));

		/// <summary>
		/// graphic must not be null. position and flags pass through unchecked.
		/// </summary>
		public void AddGraphic(Graphic graphic, int position, int flags) => HostGraphics.AddGraphic((IGraphic)graphic.toObject(), position, flags);

		public void RotateAbsolute(double zx, double zy, double zz, int xx, int xy, int xz, int x, int y, int z) => HostGraphics.RotateAbsolute(zx, zy, zz, xx, xy, xz, x, y, z);
	}
}
