namespace ChainTool
{
    internal class BiSplineToBezier
    {
        // structure for given bi-spline base line
        private struct BiSplinBasePoint
        {
            /// <summary>
            /// nPoints is a separate field; nothing here keeps it equal to the array lengths.
            /// </summary>
            public int nPoints;
            public double[] xP;
            public double[] yP;
            public double[] dxP;
            public double[] dyP;
            public double[] ddxP;
            public double[] ddyP;
        }

        // structure for the resulting Bezier polyline / curve contour
        private struct CurveBezContour
        {
            /// <summary>
            /// Being a struct, a copied contour gets its own NumSegm but shares the Segm array with
            /// the original.
            /// </summary>
            public int NumSegm;
            public CurveBezSegment[] Segm;
        }

        /// <summary>
        /// Being a struct, each element is stored inline in Segm, so changes must go through the
        /// indexed element, not a local copy.
        /// </summary>
        private struct CurveBezSegment
        {
            // point and direction data (tangent directions at the start-point
            // and at the end-point of each Bezier curve)
            public double xBeg;
            public double yBeg;
            public double xEnd;
            public double yEnd;
            public double xDirBeg;
            public double yDirBeg;
            public double xDirEnd;
            public double yDirEnd;

            // other support data (first and second derivatives of bi-spline at the
            // start- and end-point of each curve)
            public double dxBeg;
            public double dyBeg;
            public double ddxBeg;
            public double ddyBeg;
            public double dxEnd;
            public double dyEnd;
            public double ddxEnd;
            public double ddyEnd;

            // reference data to matching base-line data (point number)
            public int jBeg;
            public int jEnd;
        }
    }
}
