/*
 * Mutable 2D point with public x and y fields; the parameterless constructor gives the origin and
 * Set overwrites both coordinates in place.
 */
namespace GXSURFACE
{
    public class Point2D
    {
        public double x;

        public double y;

        public Point2D(double _x,
                       double _y)
        {
            this.x = _x;
            this.y = _y;
        }

        public Point2D()
        {
            this.x =  0d;
            this.y = 0d;
        }

        public void Set(double X,
                        double Y)
        {
            this.x = X;
            this.y = Y;
        }
    }
}
