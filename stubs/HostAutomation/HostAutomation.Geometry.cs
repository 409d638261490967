// Part of the stand-in for the host CAD application (see HostAutomation.cs): the geometry that
// 006's Graphic, Graphics, GraphicSet, Vertices, Vertex, Properties, Property, View, Matrix and
// BoundingBox members reach. Plain in-memory objects, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace HostAutomation
{
    public partial interface IDrawing
    {
        IProperties Properties { get; }
        IView ActiveView { get; }
        IGraphicSets GraphicSets { get; }
    }

    public partial interface IGraphics
    {
        IGraphic this[int index] { get; }
        IGraphic Add(object typeByValue, string type);
        IGraphic AddCircleCenterAndPoint(double xc, double yc, double zc, double x, double y, double z);
        IGraphic AddArcTriplePoint(double x1, double y1, double z1, double x2, double y2, double z2, double x3, double y3, double z3);
        IGraphic AddArcRotatedElliptical(double xc, double yc, double zc, double xMajor, double yMajor, double zMajor, double xMinor, double yMinor, double zMinor, double start, double end);
    }

    public partial interface IGraphicSets { IGraphicSet Add(string name); }

    public partial interface IGraphicSet
    {
        int Count { get; }
        IGraphic this[int index] { get; }
        IGraphic Add(object typeByValue, object type);
        IGraphic AddCircleCenterAndPoint(double xc, double yc, double zc, double x, double y, double z);
        IGraphic AddArcTriplePoint(double x1, double y1, double z1, double x2, double y2, double z2, double x3, double y3, double z3);
        void AddGraphic(IGraphic graphic);
    }

    public partial interface IGraphic
    {
        int ID { get; }
        string Name { get; set; }
        bool Closed { get; set; }
        bool Deleted { get; set; }
        IGraphics Graphics { get; }
        IVertices Vertices { get; }
        IProperties Properties { get; }
        void GetArcData(double[] data);
        void Delete();
        IGraphic Clone();
        IGraphicSet Explode();
        void Transform(IMatrix matrix);
        IBoundingBox CalcBoundingBox();
    }

    public partial interface IVertices
    {
        int Count { get; }
        bool UseWorldCS { get; set; }
        IVertex this[int index] { get; }
        IVertex Add(double x, double y, double z);
    }

    public partial interface IVertex
    {
        double X { get; set; }
        double Y { get; set; }
        double Z { get; set; }
        bool Bulge { get; set; }
        bool PenDown { get; set; }
    }

    public partial interface IProperties
    {
        int Count { get; }
        IProperty this[string name] { get; }
        IProperty this[int index] { get; }
        IProperty Add(string name, object value);
    }

    public partial interface IProperty
    {
        string Name { get; }
        object Value { get; set; }
    }

    public partial interface IView
    {
        int ScreenWidth { get; }
        int ScreenHeight { get; }
        IDrawing Drawing { get; }
        void ScreenToWorld(int x, int y, out double xw, out double yw, out double zw);
        void Refresh();
        void ZoomToExtents();
    }

    public partial interface IMatrix
    {
        double GetEntry(int row, int column);
        void SetEntry(int row, int column, double value);
        IMatrix Duplicate();
    }

    public partial interface IBoundingBox
    {
        IVertex Min { get; }
        IVertex Max { get; }
    }

    public partial class HostDrawing : IDrawing
    {
        public readonly Dictionary<string, object> PropertyValues = new Dictionary<string, object> { { "TileMode", 1 } };
        HostView view;
        public IProperties Properties { get { return new HostProperties(PropertyValues); } }
        public IView ActiveView { get { return view ?? (view = new HostView(this)); } }
        public IGraphicSets GraphicSets { get { return new HostGraphicSets(GraphicList); } }
    }

    public partial class HostGraphics : IGraphics
    {
        public IGraphic this[int index] { get { return Items[index]; } }
        public IGraphic Add(object typeByValue, string type) { return Add(new HostGraphic(type)); }
        public IGraphic AddCircleCenterAndPoint(double xc, double yc, double zc, double x, double y, double z) { return Add(HostGraphic.CircleCenterAndPoint(xc, yc, x, y)); }
        public IGraphic AddArcTriplePoint(double x1, double y1, double z1, double x2, double y2, double z2, double x3, double y3, double z3) { return Add(HostGraphic.ArcThreePoints(x1, y1, x2, y2, x3, y3)); }

        public IGraphic AddArcRotatedElliptical(double xc, double yc, double zc, double xMajor, double yMajor, double zMajor, double xMinor, double yMinor, double zMinor, double start, double end)
        {
            double ratio = Math.Sqrt(Math.Pow(xMinor - xc, 2) + Math.Pow(yMinor - yc, 2)) / Math.Sqrt(Math.Pow(xMajor - xc, 2) + Math.Pow(yMajor - yc, 2));
            return Add(HostGraphic.EllipticalArc(xc, yc, xMajor, yMajor, ratio, start, end));
        }
    }

    /// <summary>
    /// A drawing's named graphic sets: Add gives a new empty set (replacing one of that name) whose
    /// Add* put new graphics into the drawing and the set.
    /// </summary>
    [ComVisible(true)]
    public partial class HostGraphicSets : IGraphicSets
    {
        static readonly Dictionary<HostGraphics, Dictionary<string, HostGraphicSet>> sets = new Dictionary<HostGraphics, Dictionary<string, HostGraphicSet>>();
        readonly HostGraphics drawing;
        public HostGraphicSets(HostGraphics drawing) { this.drawing = drawing; }

        public IGraphicSet Add(string name)
        {
            if (!sets.ContainsKey(drawing))
                sets[drawing] = new Dictionary<string, HostGraphicSet>();
            return sets[drawing][name ?? ""] = new HostGraphicSet(drawing);
        }
    }

    [ComVisible(true)]
    public partial class HostGraphicSet : IGraphicSet
    {
        public readonly List<HostGraphic> Items = new List<HostGraphic>();
        readonly HostGraphics drawing;
        public HostGraphicSet(HostGraphics drawing) { this.drawing = drawing; }

        public int Count { get { return Items.Count; } }
        public IGraphic this[int index] { get { return Items[index]; } }
        public void AddGraphic(IGraphic graphic) { Items.Add((HostGraphic)graphic); }
        HostGraphic Put(HostGraphic graphic) { Items.Add(drawing != null ? drawing.Add(graphic) : graphic); return graphic; }
        public IGraphic Add(object typeByValue, object type) { return Put(new HostGraphic((string)type)); }
        public IGraphic AddCircleCenterAndPoint(double xc, double yc, double zc, double x, double y, double z) { return Put(HostGraphic.CircleCenterAndPoint(xc, yc, x, y)); }
        public IGraphic AddArcTriplePoint(double x1, double y1, double z1, double x2, double y2, double z2, double x3, double y3, double z3) { return Put(HostGraphic.ArcThreePoints(x1, y1, x2, y2, x3, y3)); }
    }

    /// <summary>
    /// How each type is held (what 001's InitializeContour and CreatePlaneGraphic read and write):
    /// - "GRAPHIC" (a line, an open or closed polyline) and "TCW50Polyline": its vertices in drawing
    ///   order, a line has two (begin, end). A circular piece of a polyline is four vertices: its
    ///   begin, then two with Bulge set (the centre, then a point on the arc, its middle), then its end.
    /// - "ARC" (circular): vertex 0 the centre, 1 the begin, 2 the end, 3 the direction point (the
    ///   begin turned 90 degrees about the centre in the sense of travel: to the left of the ray
    ///   centre-begin for counterclockwise).
    /// - "CIRCLE": the same four vertices, begin and end being one point on the circle.
    /// - Ellipses are "CIRCLE", elliptical arcs "ARC", with Ratio below 1 and the angles set.
    /// GetArcData fills: 0-2 the centre, 3-5 the end point of the major axis (absolute), 6 the ratio
    /// minor/major (1 for circles and circular arcs), 7 and 8 the angles of the begin and end points
    /// seen from the centre, from the major axis, counterclockwise (radians), 9 1 when closed.
    /// </summary>
    public partial class HostGraphic
    {
        public double Ratio = 1, StartAngle, EndAngle;
        public string Name { get; set; } = "";
        public bool Closed { get; set; }
        public bool Deleted { get; set; }
        public HostVertices Vertices { get { return new HostVertices(VertexList); } }
        public IGraphics Graphics { get { return Children; } }
        public IProperties Properties { get { return new HostProperties(PropertyValues); } }
        IVertices IGraphic.Vertices { get { return Vertices; } }
        int IGraphic.ID { get { return ID; } }

        public HostVertex V(int i) { return VertexList[i]; }
        HostGraphic Add(double x, double y) { VertexList.Add(new HostVertex(x, y, 0)); return this; }

        public static HostGraphic Polyline(string type, params double[] xy)
        {
            HostGraphic g = new HostGraphic(type);
            for (int i = 0; i + 1 < xy.Length; i += 2)
                g.Add(xy[i], xy[i + 1]);
            return g;
        }

        /// <summary>
        /// A circular arc from (xb,yb) to (xe,ye) about (xc,yc), counterclockwise when ccw.
        /// </summary>
        public static HostGraphic Arc(string type, double xc, double yc, double xb, double yb, double xe, double ye, bool ccw)
        {
            double s = ccw ? 1 : -1;
            return new HostGraphic(type).Add(xc, yc).Add(xb, yb).Add(xe, ye).Add(xc - s * (yb - yc), yc + s * (xb - xc));
        }

        public static HostGraphic CircleCenterAndPoint(double xc, double yc, double x, double y) { return Arc("CIRCLE", xc, yc, x, y, x, y, true); }

        public static HostGraphic ArcThreePoints(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            double d = 2 * (x1 * (y2 - y3) + x2 * (y3 - y1) + x3 * (y1 - y2));
            double q1 = x1 * x1 + y1 * y1, q2 = x2 * x2 + y2 * y2, q3 = x3 * x3 + y3 * y3;
            double xc = (q1 * (y2 - y3) + q2 * (y3 - y1) + q3 * (y1 - y2)) / d;
            double yc = (q1 * (x3 - x2) + q2 * (x1 - x3) + q3 * (x2 - x1)) / d;
            return Arc("ARC", xc, yc, x1, y1, x3, y3, d > 0);
        }

        /// <summary>
        /// An ellipse ("CIRCLE") or elliptical arc ("ARC") about (xc,yc), the major axis ending at
        /// (xMajor,yMajor), from angle start to end counterclockwise; vertices: centre, begin, end.
        /// </summary>
        public static HostGraphic EllipticalArc(double xc, double yc, double xMajor, double yMajor, double ratio, double start, double end)
        {
            bool full = Math.Abs(end - start) < 1e-9 || Math.Abs(Math.Abs(end - start) - 2 * Math.PI) < 1e-9;
            HostGraphic g = new HostGraphic(full ? "CIRCLE" : "ARC") { Ratio = ratio, StartAngle = start, EndAngle = full ? start + 2 * Math.PI : end, majorX = xMajor, majorY = yMajor };
            g.Add(xc, yc);
            foreach (double t in new[] { g.StartAngle, g.EndAngle })
                g.Add(g.EllipsePoint(t)[0], g.EllipsePoint(t)[1]);
            return g;
        }

        double[] EllipsePoint(double angle)
        {
            double[] a = new double[10];
            GetArcData(a);
            double t = Math.Atan2(Math.Sin(angle), a[6] * Math.Cos(angle));
            double ux = a[3] - a[0], uy = a[4] - a[1];
            return new[] { a[0] + Math.Cos(t) * ux - Math.Sin(t) * uy * a[6], a[1] + Math.Cos(t) * uy + Math.Sin(t) * ux * a[6] };
        }

        double majorX, majorY;

        public void GetArcData(double[] data)
        {
            double xc = V(0).X, yc = V(0).Y;
            bool circular = Ratio == 1;
            double r = circular ? Math.Sqrt(Math.Pow(V(1).X - xc, 2) + Math.Pow(V(1).Y - yc, 2)) : 0;
            double[] values = { xc, yc, 0, circular ? xc + r : majorX, circular ? yc : majorY, 0, Ratio,
                circular ? Math.Atan2(V(1).Y - yc, V(1).X - xc) : StartAngle, circular ? Math.Atan2(V(2).Y - yc, V(2).X - xc) : EndAngle, Type == "CIRCLE" ? 1 : 0 };
            Array.Copy(values, data, Math.Min(data.Length, values.Length));
        }

        public HostGraphics Owner;

        public void Delete()
        {
            Deleted = true;
            if (Owner != null)
                Owner.Items.Remove(this);
        }

        public IGraphic Clone()
        {
            HostGraphic copy = new HostGraphic(Type) { Ratio = Ratio, StartAngle = StartAngle, EndAngle = EndAngle, majorX = majorX, majorY = majorY, Name = Name, Closed = Closed };
            foreach (HostVertex v in VertexList)
                copy.VertexList.Add(new HostVertex(v.X, v.Y, v.Z) { Bulge = v.Bulge, PenDown = v.PenDown });
            foreach (HostGraphic child in Children.Items)
                copy.Children.Add((HostGraphic)child.Clone());
            return copy;
        }

        /// <summary>
        /// An arc, circle or ellipse explodes into one "GRAPHIC" of 64 pieces along it; anything
        /// else into one "GRAPHIC" line a pair of consecutive vertices.
        /// </summary>
        public IGraphicSet Explode()
        {
            HostGraphicSet set = new HostGraphicSet(null);
            if (Type == "ARC" || Type == "CIRCLE")
            {
                double[] a = new double[10];
                GetArcData(a);
                double end = a[8] <= a[7] ? a[8] + 2 * Math.PI : a[8];
                bool ccw = Ratio != 1 || (V(3).Y - a[1]) * (V(1).X - a[0]) - (V(3).X - a[0]) * (V(1).Y - a[1]) > 0;
                if (!ccw)
                    end = a[8] >= a[7] ? a[8] - 2 * Math.PI : a[8];
                HostGraphic line = new HostGraphic("GRAPHIC");
                for (int i = 0; i <= 64; i++)
                {
                    double t = a[7] + (end - a[7]) * i / 64;
                    double[] p = Ratio == 1 ? new[] { a[0] + (a[3] - a[0]) * Math.Cos(t), a[1] + (a[3] - a[0]) * Math.Sin(t) } : EllipsePoint(t);
                    line.Add(p[0], p[1]);
                }
                set.Items.Add(line);
            }
            else
                for (int i = 0; i + 1 < VertexList.Count; i++)
                    set.Items.Add(Polyline("GRAPHIC", V(i).X, V(i).Y, V(i + 1).X, V(i + 1).Y));
            return set;
        }

        public void Transform(IMatrix matrix)
        {
            HostMatrix m = (HostMatrix)matrix;
            foreach (HostVertex v in VertexList)
            {
                double x = v.X, y = v.Y, z = v.Z;
                v.X = m.M[0, 0] * x + m.M[0, 1] * y + m.M[0, 2] * z + m.M[0, 3];
                v.Y = m.M[1, 0] * x + m.M[1, 1] * y + m.M[1, 2] * z + m.M[1, 3];
                v.Z = m.M[2, 0] * x + m.M[2, 1] * y + m.M[2, 2] * z + m.M[2, 3];
            }
            foreach (HostGraphic child in Children.Items)
                child.Transform(matrix);
            Ucs = HostMatrix.Product(m, Ucs);
        }

        public IBoundingBox CalcBoundingBox()
        {
            List<HostVertex> all = new List<HostVertex>();
            foreach (HostGraphic g in Type == "ARC" || Type == "CIRCLE" ? ((HostGraphicSet)Explode()).Items : new List<HostGraphic> { this })
                all.AddRange(g.VertexList);
            foreach (HostGraphic child in Children.Items)
                all.AddRange(child.VertexList);
            return new HostBoundingBox(new HostVertex(all.Min(v => v.X), all.Min(v => v.Y), all.Min(v => v.Z)), new HostVertex(all.Max(v => v.X), all.Max(v => v.Y), all.Max(v => v.Z)));
        }
    }

    [ComVisible(true)]
    public partial class HostVertices : IVertices, System.Collections.IEnumerable
    {
        readonly List<HostVertex> list;
        public HostVertices(List<HostVertex> list) { this.list = list; }
        public int Count { get { return list.Count; } }
        public bool UseWorldCS { get; set; }
        public IVertex this[int index] { get { return list[index]; } }
        public IVertex Add(double x, double y, double z) { HostVertex v = new HostVertex(x, y, z); list.Add(v); return v; }
        public System.Collections.IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    [ComVisible(true)]
    public partial class HostVertex : IVertex
    {
        double IVertex.X { get { return X; } set { X = value; } }
        double IVertex.Y { get { return Y; } set { Y = value; } }
        double IVertex.Z { get { return Z; } set { Z = value; } }
        bool IVertex.Bulge { get { return Bulge; } set { Bulge = value; } }
        bool IVertex.PenDown { get { return PenDown; } set { PenDown = value; } }
    }

    /// <summary>
    /// A graphic's or drawing's properties, by name; a name not yet set reads as null.
    /// </summary>
    [ComVisible(true)]
    public partial class HostProperties : IProperties
    {
        readonly Dictionary<string, object> values;
        public HostProperties(Dictionary<string, object> values) { this.values = values; }
        public int Count { get { return values.Count; } }
        public IProperty this[string name] { get { return new HostProperty(values, name); } }
        public IProperty this[int index] { get { return new HostProperty(values, values.Keys.ElementAt(index)); } }
        public IProperty Add(string name, object value) { values[name] = value; return this[name]; }
    }

    [ComVisible(true)]
    public partial class HostProperty : IProperty
    {
        readonly Dictionary<string, object> values;
        public HostProperty(Dictionary<string, object> values, string name) { this.values = values; Name = name; }
        public string Name { get; private set; }
        public object Value { get { object v; return values.TryGetValue(Name, out v) ? v : null; } set { values[Name] = value; } }
    }

    /// <summary>
    /// The drawing's view: a window of ScreenWidth x ScreenHeight pixels, Scale world units a
    /// pixel, its centre on the world point (CenterX, CenterY), screen y growing downwards.
    /// </summary>
    [ComVisible(true)]
    public partial class HostView : IView
    {
        public double Scale = 0.01, CenterX, CenterY;
        readonly HostDrawing drawing;
        public HostView(HostDrawing drawing) { this.drawing = drawing; ScreenWidth = 4000; ScreenHeight = 3000; }
        public int ScreenWidth { get; set; }
        public int ScreenHeight { get; set; }
        public IDrawing Drawing { get { return drawing; } }
        public int Refreshed;

        public void ScreenToWorld(int x, int y, out double xw, out double yw, out double zw)
        {
            xw = CenterX + (x - ScreenWidth / 2) * Scale;
            yw = CenterY - (y - ScreenHeight / 2) * Scale;
            zw = 0;
        }

        public void WorldToScreen(double xw, double yw, out int x, out int y)
        {
            x = (int)Math.Round((xw - CenterX) / Scale) + ScreenWidth / 2;
            y = ScreenHeight / 2 - (int)Math.Round((yw - CenterY) / Scale);
        }

        public void Refresh() { Refreshed++; }

        public void ZoomToExtents()
        {
            List<IBoundingBox> boxes = drawing.GraphicList.Items.Where(g => !g.Deleted && g.VertexList.Count > 0).Select(g => g.CalcBoundingBox()).ToList();
            if (boxes.Count == 0)
                return;
            double x0 = boxes.Min(b => b.Min.X), x1 = boxes.Max(b => b.Max.X), y0 = boxes.Min(b => b.Min.Y), y1 = boxes.Max(b => b.Max.Y);
            CenterX = (x0 + x1) / 2;
            CenterY = (y0 + y1) / 2;
            Scale = Math.Max(Math.Max((x1 - x0) / ScreenWidth, (y1 - y0) / ScreenHeight), 1e-6);
        }
    }

    /// <summary>
    /// A 4x4 transformation, rows by columns, acting on column vectors (translation in column 3).
    /// </summary>
    [ComVisible(true)]
    public partial class HostMatrix : IMatrix
    {
        public readonly double[,] M = { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };
        public double GetEntry(int row, int column) { return M[row, column]; }
        public void SetEntry(int row, int column, double value) { M[row, column] = value; }
        public IMatrix Duplicate() { HostMatrix m = new HostMatrix(); Array.Copy(M, m.M, 16); return m; }
    }

    [ComVisible(true)]
    public partial class HostBoundingBox : IBoundingBox
    {
        public HostBoundingBox(IVertex min, IVertex max) { Min = min; Max = max; }
        public IVertex Min { get; private set; }
        public IVertex Max { get; private set; }
    }
}
