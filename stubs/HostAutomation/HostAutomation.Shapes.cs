// Part of the stand-in for the host CAD application's automation objects: the graphics' own Add
// methods (lines, polygons, arcs, construction lines and circles, crosses, splines, text, groups,
// block insertions), removal, and a graphic's type, visibility, layer, block, clone, coordinate
// system (UCS) and copies (linear, radial, array, mirror).
// Lines and polygons are plain vertex lists; arcs and circles take the vertex layout of
// HostAutomation.Geometry.cs (HostGraphic.Arc). A text's string and a group's name are its Name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace HostAutomation
{
    public partial interface IGraphic
    {
        int TypeByValue { get; }
        bool Visible { get; set; }
        ILayer Layer { get; set; }
        IBlock Block { get; set; }
        IGraphic Clone(int flags);
        IMatrix UCS { get; }
        IGraphicSet LinearCopyRelative(double dx, double dy, double dz, int copies, bool option);
        IGraphicSet RadialCopyAbsolute(double x0, double y0, double z0, double x1, double y1, double z1, int copies, bool option);
        IGraphicSet RadialCopyAngle(double x, double y, double z, double angle, double rotationAngle, int copies, bool option);
        IGraphicSet ArrayCopyRelative(double dx, double dy, int rows, int columns, bool option);
        IGraphicSet MirrorCopyLine(double x0, double y0, double z0, double x1, double y1, double z1);
        IGraphicSet MirrorCopyAngle(double x, double y, double z, double angle);
    }

    public partial interface IGraphics
    {
        IGraphic AddLineSingle(double x1, double y1, double z1, double x2, double y2, double z2);
        IGraphic AddLinePolygon(double xc, double yc, double zc, double x, double y, double z, int sides);
        IGraphic AddArcCenterAndPoint(double xc, double yc, double zc, double x, double y, double z, double startAngle, double endAngle);
        IGraphic AddConstructionAngularLine(double x1, double y1, double z1, double x2, double y2, double z2);
        IGraphic AddConstructionHorizontalLine(double x, double y, double z);
        IGraphic AddConstructionVerticalLine(double x, double y, double z);
        IGraphic AddConstructionCenterAndPointCircle(double xc, double yc, double zc, double x, double y, double z);
        IGraphic AddConstructionDoublePointCircle(double x1, double y1, double z1, double x2, double y2, double z2);
        IGraphic AddConstructionTriplePointCircle(double x1, double y1, double z1, double x2, double y2, double z2, double x3, double y3, double z3);
        IGraphic AddCross(double x, double y, double z);
        IGraphic AddGroup(string name);
        IGraphic AddBlockInsertion(IBlock block, int x, int y, int z, double xScale, double yScale, double zScale, int rotation);
        IGraphic AddPolys(int type, double[] points);
        IGraphic AddCurveSpline(double x, double y, double z);
        IGraphic AddText(string text, double x, double y, double z, double height, double rotation, double slant, int justification);
        void Clear(int flags);
        IGraphic Remove(int index);
        void AddGraphic(IGraphic graphic, int position, int flags);
        void RotateAbsolute(double zx, double zy, double zz, int xx, int xy, int xz, int x, int y, int z);
    }

    public partial class HostGraphics : HostObject
    {
        static HostGraphic Shape(string type, params double[] xyz)
        {
            HostGraphic graphic = new HostGraphic(type);
            for (int i = 0; i + 2 < xyz.Length; i += 3)
                graphic.VertexList.Add(new HostVertex(xyz[i], xyz[i + 1], xyz[i + 2]));
            return graphic;
        }

        static HostGraphic Line(string type, double x1, double y1, double z1, double x2, double y2, double z2) { return Shape(type, x1, y1, z1, x2, y2, z2); }

        static HostGraphic AtZ(HostGraphic graphic, double z)
        {
            foreach (HostVertex v in graphic.VertexList)
                v.Z = z;
            return graphic;
        }

        /// <summary>
        /// A counterclockwise arc about the centre at the plane z = zc; the angles count from the
        /// direction of (x, y).
        /// </summary>
        static HostGraphic Arc(double xc, double yc, double zc, double x, double y, double startAngle, double endAngle)
        {
            double r = Math.Sqrt((x - xc) * (x - xc) + (y - yc) * (y - yc)), a = Math.Atan2(y - yc, x - xc);
            return AtZ(HostGraphic.Arc("ARC", xc, yc, xc + r * Math.Cos(a + startAngle), yc + r * Math.Sin(a + startAngle),
                xc + r * Math.Cos(a + endAngle), yc + r * Math.Sin(a + endAngle), true), zc);
        }

        static HostGraphic Circle(string type, double xc, double yc, double zc, double x, double y, double z) { return AtZ(HostGraphic.Arc(type, xc, yc, x, y, x, y, true), zc); }

        /// <summary>
        /// A closed regular polygon around the centre with a corner at (x, y, z).
        /// </summary>
        static HostGraphic Polygon(double xc, double yc, double zc, double x, double y, double z, int sides)
        {
            double r = Math.Sqrt((x - xc) * (x - xc) + (y - yc) * (y - yc)), a = Math.Atan2(y - yc, x - xc);
            HostGraphic graphic = Shape("GRAPHIC");
            for (int i = 0; i <= sides; i++)
                graphic.VertexList.Add(new HostVertex(xc + r * Math.Cos(a + 2 * Math.PI * i / sides), yc + r * Math.Sin(a + 2 * Math.PI * i / sides), z));
            return graphic;
        }

        public IGraphic AddLineSingle(double x1, double y1, double z1, double x2, double y2, double z2) { return Add(Line("GRAPHIC", x1, y1, z1, x2, y2, z2)); }

        public IGraphic AddLinePolygon(double xc, double yc, double zc, double x, double y, double z, int sides) { return sides < 3 ? null : Add(Polygon(xc, yc, zc, x, y, z, sides)); }

        public IGraphic AddArcCenterAndPoint(double xc, double yc, double zc, double x, double y, double z, double startAngle, double endAngle) { return Add(Arc(xc, yc, zc, x, y, startAngle, endAngle)); }

        public IGraphic AddConstructionAngularLine(double x1, double y1, double z1, double x2, double y2, double z2) { return Add(Line("CLINE", x1, y1, z1, x2, y2, z2)); }

        public IGraphic AddConstructionHorizontalLine(double x, double y, double z) { return Add(Line("CLINE", x, y, z, x + 1, y, z)); }

        public IGraphic AddConstructionVerticalLine(double x, double y, double z) { return Add(Line("CLINE", x, y, z, x, y + 1, z)); }

        public IGraphic AddConstructionCenterAndPointCircle(double xc, double yc, double zc, double x, double y, double z) { return Add(Circle("CCIRCLE", xc, yc, zc, x, y, z)); }

        /// <summary>
        /// The circle whose diameter runs between the two points.
        /// </summary>
        public IGraphic AddConstructionDoublePointCircle(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            return Add(Circle("CCIRCLE", (x1 + x2) / 2, (y1 + y2) / 2, (z1 + z2) / 2, x2, y2, z2));
        }

        /// <summary>
        /// The circle through three points of the XY plane; none when they lie on one line.
        /// </summary>
        public IGraphic AddConstructionTriplePointCircle(double x1, double y1, double z1, double x2, double y2, double z2, double x3, double y3, double z3)
        {
            double d = 2 * (x1 * (y2 - y3) + x2 * (y3 - y1) + x3 * (y1 - y2));
            if (d == 0)
                return null;
            double s1 = x1 * x1 + y1 * y1, s2 = x2 * x2 + y2 * y2, s3 = x3 * x3 + y3 * y3;
            return Add(Circle("CCIRCLE", (s1 * (y2 - y3) + s2 * (y3 - y1) + s3 * (y1 - y2)) / d, (s1 * (x3 - x2) + s2 * (x1 - x3) + s3 * (x2 - x1)) / d, z1, x1, y1, z1));
        }

        public IGraphic AddCross(double x, double y, double z) { return Add(Shape("CROSS", x, y, z)); }

        /// <summary>
        /// A group takes the collection's first graphic; with none there, no group is made.
        /// </summary>
        public IGraphic AddGroup(string name)
        {
            if (Items.Count == 0)
                return null;
            HostGraphic group = Shape("GROUP");
            group.Name = name;
            group.Children.Items.Add(Items[0]);
            Items.RemoveAt(0);
            return Add(group);
        }

        public IGraphic AddBlockInsertion(IBlock block, int x, int y, int z, double xScale, double yScale, double zScale, int rotation)
        {
            HostGraphic insertion = Shape("INSERT", x, y, z);
            insertion.InsertedBlock = (HostBlock)block;
            return Add(insertion);
        }

        /// <summary>
        /// One polyline through the points, three coordinates each.
        /// </summary>
        public IGraphic AddPolys(int type, double[] points) { return Add(Shape("GRAPHIC", points)); }

        public IGraphic AddCurveSpline(double x, double y, double z) { return Add(Shape("SPLINE", x, y, z)); }

        public IGraphic AddText(string text, double x, double y, double z, double height, double rotation, double slant, int justification)
        {
            HostGraphic graphic = Shape("TEXT", x, y, z);
            graphic.Name = text;
            graphic.PropertyValues["TextSize"] = height;
            return Add(graphic);
        }

        public void Clear(int flags) { Items.Clear(); }

        public IGraphic Remove(int index)
        {
            HostGraphic graphic = Items[index];
            Items.RemoveAt(index);
            return graphic;
        }

        /// <summary>
        /// Puts a graphic (one taken out with Remove) back, keeping its id.
        /// </summary>
        public void AddGraphic(IGraphic graphic, int position, int flags) { Items.Add((HostGraphic)graphic); }

        /// <summary>
        /// Turns the graphics about (x, y, z) so that the world z axis points along (zx, zy, zz).
        /// </summary>
        public void RotateAbsolute(double zx, double zy, double zz, int xx, int xy, int xz, int x, int y, int z)
        {
            double len = Math.Sqrt(zx * zx + zy * zy + zz * zz);
            double kx = -zy / len, ky = zx / len, s = Math.Sqrt(kx * kx + ky * ky), c = zz / len;
            if (s == 0)
                return;
            kx /= s; ky /= s;
            foreach (HostGraphic graphic in Items)
                foreach (HostVertex v in graphic.VertexList)
                {
                    // Rodrigues' rotation about the unit axis (kx, ky, 0) by the angle whose cosine is c.
                    double px = v.X - x, py = v.Y - y, pz = v.Z - z, dot = kx * px + ky * py;
                    v.X = x + px * c + ky * pz * s + kx * dot * (1 - c);
                    v.Y = y + py * c - kx * pz * s + ky * dot * (1 - c);
                    v.Z = z + pz * c + (kx * py - ky * px) * s;
                }
        }
    }

    public partial class HostGraphic : HostObject
    {
        public bool Visible { get; set; } = true;
        public ILayer Layer { get; set; }
        public HostBlock InsertedBlock;
        public IBlock Block { get { return InsertedBlock; } set { InsertedBlock = (HostBlock)value; } }

        /// <summary>
        /// The kind of graphic: a two-point line, an arc or circle, a text, a group, a closed polygon.
        /// </summary>
        public int TypeByValue
        {
            get
            {
                switch (Type)
                {
                    case "GRAPHIC": return VertexList.Count == 2 ? 0x20 : VertexList.Count > 3 && VertexList[0].ToString() == VertexList[VertexList.Count - 1].ToString() ? 0x24 : 0;
                    case "ARC": case "CIRCLE": return 0x21;
                    case "TEXT": return 0x22;
                    case "GROUP": return 0x23;
                    default: return 0;
                }
            }
        }

        /// <summary>
        /// A copy with its own vertices, children and properties, not yet in any collection.
        /// </summary>
        public IGraphic Clone(int flags)
        {
            HostGraphic copy = (HostGraphic)Clone();
            copy.Visible = Visible;
            copy.Layer = Layer;
            copy.InsertedBlock = InsertedBlock;
            copy.Ucs = (HostMatrix)Ucs.Duplicate();
            foreach (KeyValuePair<string, object> p in PropertyValues)
                copy.PropertyValues[p.Key] = p.Value;
            return copy;
        }

        public HostMatrix Ucs = new HostMatrix();
        public IMatrix UCS { get { return Ucs; } }

        /// <summary>
        /// One copy a placement, each put into the collection that holds the graphic; the set holds
        /// the copies, not the graphic.
        /// </summary>
        HostGraphicSet CopiesAt(IEnumerable<HostMatrix> placements)
        {
            HostGraphicSet set = new HostGraphicSet(null);
            foreach (HostMatrix m in placements)
            {
                HostGraphic copy = (HostGraphic)Clone(0);
                copy.Transform(m);
                set.Items.Add(Owner != null ? Owner.Add(copy) : copy);
            }
            return set;
        }

        /// <summary>
        /// copies counts the graphic itself: copy i (1 to copies-1) lies i steps of (dx, dy, dz) away.
        /// </summary>
        public IGraphicSet LinearCopyRelative(double dx, double dy, double dz, int copies, bool option)
        {
            return CopiesAt(Enumerable.Range(1, Math.Max(copies - 1, 0)).Select(i => HostMatrix.Rows(1, 0, 0, i * dx, 0, 1, 0, i * dy, 0, 0, 1, i * dz)));
        }

        /// <summary>
        /// copies evenly around a full turn about the axis from point 0 to point 1, the graphic the first.
        /// </summary>
        public IGraphicSet RadialCopyAbsolute(double x0, double y0, double z0, double x1, double y1, double z1, int copies, bool option)
        {
            return CopiesAt(Enumerable.Range(1, Math.Max(copies - 1, 0)).Select(i => HostMatrix.Turn(x0, y0, z0, x1 - x0, y1 - y0, z1 - z0, 2 * Math.PI * i / copies)));
        }

        /// <summary>
        /// Copy i is carried i * angle about (x, y, z) in the XY plane and turned i * rotationAngle about
        /// its own first vertex: equal angles turn the copies with the carry, 0 keeps them as they are.
        /// </summary>
        public IGraphicSet RadialCopyAngle(double x, double y, double z, double angle, double rotationAngle, int copies, bool option)
        {
            double px = V(0).X, py = V(0).Y, pz = V(0).Z;
            return CopiesAt(Enumerable.Range(1, Math.Max(copies - 1, 0)).Select(i =>
            {
                HostMatrix carry = HostMatrix.Turn(x, y, z, 0, 0, 1, i * angle);
                HostMatrix m = HostMatrix.Turn(px, py, pz, 0, 0, 1, i * rotationAngle);
                for (int r = 0; r < 3; r++)
                    m.M[r, 3] += carry.M[r, 0] * px + carry.M[r, 1] * py + carry.M[r, 2] * pz + carry.M[r, 3] - new[] { px, py, pz }[r];
                return m;
            }));
        }

        /// <summary>
        /// rows x columns places dx apart along x and dy along y, the graphic at the first one.
        /// </summary>
        public IGraphicSet ArrayCopyRelative(double dx, double dy, int rows, int columns, bool option)
        {
            return CopiesAt(Enumerable.Range(1, Math.Max(rows * columns - 1, 0)).Select(i => HostMatrix.Rows(1, 0, 0, i % columns * dx, 0, 1, 0, i / columns * dy, 0, 0, 1, 0)));
        }

        /// <summary>
        /// One copy mirrored in the XY plane across the line through both points; none when they meet.
        /// </summary>
        public IGraphicSet MirrorCopyLine(double x0, double y0, double z0, double x1, double y1, double z1)
        {
            double len = Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));
            return CopiesAt(len == 0 ? new HostMatrix[0] : new[] { HostMatrix.Mirror(x0, y0, (x1 - x0) / len, (y1 - y0) / len) });
        }

        public IGraphicSet MirrorCopyAngle(double x, double y, double z, double angle)
        {
            return CopiesAt(new[] { HostMatrix.Mirror(x, y, Math.Cos(angle), Math.Sin(angle)) });
        }
    }

    public partial class HostMatrix
    {
        /// <summary>
        /// The first three rows, four entries each; the last row stays 0 0 0 1.
        /// </summary>
        public static HostMatrix Rows(params double[] entries)
        {
            HostMatrix m = new HostMatrix();
            for (int i = 0; i < 12; i++)
                m.M[i / 4, i % 4] = entries[i];
            return m;
        }

        /// <summary>
        /// A turn by angle (counterclockwise seen against the axis) about the axis (kx, ky, kz) through (x, y, z).
        /// </summary>
        public static HostMatrix Turn(double x, double y, double z, double kx, double ky, double kz, double angle)
        {
            double len = Math.Sqrt(kx * kx + ky * ky + kz * kz), c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            kx /= len; ky /= len; kz /= len;
            HostMatrix m = Rows(c + kx * kx * t, kx * ky * t - kz * s, kx * kz * t + ky * s, 0,
                ky * kx * t + kz * s, c + ky * ky * t, ky * kz * t - kx * s, 0,
                kz * kx * t - ky * s, kz * ky * t + kx * s, c + kz * kz * t, 0);
            for (int r = 0; r < 3; r++)
                m.M[r, 3] = new[] { x, y, z }[r] - m.M[r, 0] * x - m.M[r, 1] * y - m.M[r, 2] * z;
            return m;
        }

        /// <summary>
        /// The reflection across the XY line through (x, y) along the unit direction (ux, uy).
        /// </summary>
        public static HostMatrix Mirror(double x, double y, double ux, double uy)
        {
            double a = 2 * ux * ux - 1, b = 2 * ux * uy, d = 2 * uy * uy - 1;
            return Rows(a, b, 0, x - a * x - b * y, b, d, 0, y - b * x - d * y, 0, 0, 1, 0);
        }

        public static HostMatrix Product(HostMatrix a, HostMatrix b)
        {
            HostMatrix m = new HostMatrix();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    m.M[i, j] = a.M[i, 0] * b.M[0, j] + a.M[i, 1] * b.M[1, j] + a.M[i, 2] * b.M[2, j] + a.M[i, 3] * b.M[3, j];
            return m;
        }
    }
}
