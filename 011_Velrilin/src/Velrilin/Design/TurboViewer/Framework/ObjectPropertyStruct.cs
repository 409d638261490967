/*
 * Holds one object's drawing settings as a flat value type: colour indices beside raw RGB bytes,
 * line and fill style indices, unit and precision settings, text flags and an embedded MapInfo. A
 * C# struct has sequential layout by default, so when it is marshalled, field order sets the
 * unmanaged layout.
 */
using System.Runtime.InteropServices;

namespace Velrilin.Design.TurboViewer.Framework
{
    public struct ObjectPropertyStruct
    {
        /// <summary>
        /// Each colour is kept both as an index and as separate R, G and B bytes, and nothing here
        /// keeps them in step.
        /// </summary>
        public int LineColorIndex;
        public byte LineColorR;
        public byte LineColorG;
        public byte LineColorB;
        public int LeftArrowIndex;
        public int RightArrowIndex;
        public int LineStyleIndex;
        public int FillColorIndex;
        public byte FillColorR;
        public byte FillColorG;
        public byte FillColorB;
        public int FillPatternIndex;
        public float FillAlpha;
        public int UnitsNameIndex;
        public int LUnits;
        public int Precision;
        public int ZeroSuppressionFlags;
        public int UnitMode;
        public bool DirClock;
        public double ScaleZoom;
        public double ArchDd;
        public int DbSelector;
        public int StyleObjectIndex;
        public int TextSizeIndex;
        public bool ClosedLoop;
        public int AUnits;
        public int AppendUnits;
        public bool Is2D;
        public double HatchRAngl;
        public bool TextNeedClipping;
        public bool TextZoomLock;
        public bool TextRotationLock;

        /// <summary>
        /// Marshals the embedded MapInfo inline as a structure when this struct crosses to
        /// unmanaged code.
        /// </summary>
        [MarshalAs(UnmanagedType.Struct)]
        public MapInfo MapInfo;
        public int StartPointIndex;
        public int HashCode;
        public double Thickness;
        public byte TextColorR;
        public byte TextColorG;
        public byte TextColorB;
        public int LibNameIndex;
        public int TextColorIndex;

        /// <summary>
        /// Sets only the three RGB bytes and leaves TextColorIndex unchanged, so a caller that
        /// relies on the index must set it separately.
        /// </summary>
        public void SetTextColor(byte r, byte g, byte b)
        {
            TextColorR = r;
            TextColorG = g;
            TextColorB = b;
        }
    }
}
