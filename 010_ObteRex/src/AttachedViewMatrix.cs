namespace ObteRex
{
    /// <summary>
    /// Holds a 4 x 4 array filled with zeros at construction. The property returns the array
    /// itself, so ModelParser writes into it in place.
    /// </summary>
    class AttachedViewMatrix 
    {
        /// <summary>
        /// Two dimentional 4 x 4 array to store Attached view Perspective Matrix
        /// </summary>
        private double[,] attachedViewMat;

        /// <summary>
        /// Attached View Matrix Class Constructor
        /// </summary>
        public AttachedViewMatrix()
        {
            attachedViewMat = new double[4, 4];
        }

        /// <summary>
        /// AttachedViewMat Property
        /// </summary>
        public double[,] AttachedViewMat
        {
            get
            {
                return attachedViewMat;
            }
        }

    }
}
