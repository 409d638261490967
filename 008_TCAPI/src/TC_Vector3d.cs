using System;

namespace TC_API
{
    /// <summary>
    /// A point or direction in model space; the transformations treat it as a row vector.
    /// </summary>
    public class TC_Vector3d
    {
        public double x, y, z;

        public TC_Vector3d()
        {
        }

        public TC_Vector3d(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public TC_Vector3d(TC_Vector3d v) : this(v.x, v.y, v.z)
        {
        }

        /// <summary>
        /// Scales this vector to length 1; a zero vector gives NaN entries.
        /// </summary>
        public void set_normalised()
        {
            double length = Math.Sqrt(x * x + y * y + z * z);
            x /= length;
            y /= length;
            z /= length;
        }

        public TC_Vector3d tc_plus(TC_Vector3d v)
        {
            return new TC_Vector3d(x + v.x, y + v.y, z + v.z);
        }

        public static TC_Vector3d operator *(TC_Vector3d v, double factor)
        {
            return new TC_Vector3d(v.x * factor, v.y * factor, v.z * factor);
        }
    }
}
