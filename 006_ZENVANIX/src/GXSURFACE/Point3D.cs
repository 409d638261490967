/*
 * Mutable 3D point with public x, y and z fields; the parameterless constructor starts at the
 * origin (0, 0, 0), and Set replaces all three coordinates on the same object instead of creating
 * a new one.
 */
namespace GXSURFACE
{
    public class Point3D
    {
        public double x;

        public double y;

        public double z;

        public Point3D(double _x,
                       double _y,
                       double _z)
        {
            this.x = _x;
            this.y = _y;
            this.z = _z;
        }

        public Point3D()
        {
            this.x =  0d;
            this.y = 0d;
            this.z =  0d;
        }

        public void Set(double X,
                        double Y,
                        double Z)
        {
            this.x = X;
            this.y = Y;
            this.z = Z;
        }
    }
}
