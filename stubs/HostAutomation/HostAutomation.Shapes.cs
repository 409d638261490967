// Part of the stand-in for the host CAD application's automation objects: the graphics' own Add
// methods (lines, polygons, arcs, construction lines and circles, crosses, splines, text, groups,
// block insertions), removal, and a graphic's type, visibility, layer, block and clone.
// Each shape is made in one small helper below: a type and a plain vertex list, the centre first
// for arcs and circles.
using System;
using System.Collections.Generic;

namespace HostAutomation
{
    public partial interface IGraphic
    {
        int TypeByValue { get; }
        bool Visible { get; set; }
        ILayer Layer { get; set; }
        IBlock Block { get; set; }
        IGraphic Clone(int flags);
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
        void AddPolys(int type, double[] points);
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

        /// <summary>
        /// Centre, start and end point in the XY plane; the angles count from the direction of (x, y).
        /// </summary>
        static HostGraphic Arc(double xc, double yc, double zc, double x, double y, double startAngle, double endAngle)
        {
            double r = Math.Sqrt((x - xc) * (x - xc) + (y - yc) * (y - yc)), a = Math.Atan2(y - yc, x - xc);
            return Shape("ARC", xc, yc, zc, xc + r * Math.Cos(a + startAngle), yc + r * Math.Sin(a + startAngle), zc,
                xc + r * Math.Cos(a + endAngle), yc + r * Math.Sin(a + endAngle), zc);
        }

        static HostGraphic Circle(string type, double xc, double yc, double zc, double x, double y, double z) { return Shape(type, xc, yc, zc, x, y, z); }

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
            group.PropertyValues["Name"] = name;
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
        public void AddPolys(int type, double[] points) { Add(Shape("GRAPHIC", points)); }

        public IGraphic AddCurveSpline(double x, double y, double z) { return Add(Shape("SPLINE", x, y, z)); }

        public IGraphic AddText(string text, double x, double y, double z, double height, double rotation, double slant, int justification)
        {
            HostGraphic graphic = Shape("TEXT", x, y, z);
            graphic.PropertyValues["Name"] = text;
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
            HostGraphic copy = new HostGraphic(Type) { Visible = Visible, Layer = Layer, InsertedBlock = InsertedBlock };
            foreach (HostVertex v in VertexList)
                copy.VertexList.Add(new HostVertex(v.X, v.Y, v.Z) { Bulge = v.Bulge, PenDown = v.PenDown });
            foreach (HostGraphic child in Children.Items)
                copy.Children.Items.Add((HostGraphic)child.Clone(flags));
            foreach (KeyValuePair<string, object> p in PropertyValues)
                copy.PropertyValues[p.Key] = p.Value;
            return copy;
        }
    }
}
