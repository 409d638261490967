namespace ObteRex
{
    /// <summary>
    /// Holds a 4 x 4 array filled with zeros; MATRIX returns the array itself, and
    /// ModelParser.LoadMatrix fills it in place.
    /// </summary>
    class Matrix 
    {
        /// <summary>
        /// Two dimentional 4 x 4 array to store perspective Matrix
        /// </summary>
        private double[,] mat;

        /// <summary>
        /// Matrix class constructor.
        /// </summary>
        public Matrix()
        {
            mat = new double[4, 4];
        }

        /// <summary>
        /// MATRIX Property
        /// </summary>
        public double[,] MATRIX
        {
            get
            {
                return mat;
            }

        }
    }
}
