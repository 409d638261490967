namespace ObteRex
{
    /// <summary>
    /// One point of a markup entity, as ModelParser.LoadBasePoint3d reads it from X, Y and Z.
    /// </summary>
    public class BasePoint3D
    {
        public double X;
        public double Y;
        public double Z;
    }
}
