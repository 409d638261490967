/*
 * Holds state shared across the program as static fields: the host application object, the active
 * drawing with its graphics, view, layer and graphic sets, a coordinate matrix, numeric constants
 * and type-name strings. It also offers factory methods that create new graphic and vertex
 * objects.
 */
using System;
using System.Reflection;
using Microsoft.VisualBasic.CompilerServices;

namespace ChainTool
{
    [StandardModule]
    internal sealed class Module1
    {
        public static ZENVANIX.Application objApp;
        public static ZENVANIX.Drawing ActDr;
        public static ZENVANIX.Graphics Grs;
        public static ZENVANIX.View Vi;
        public static ZENVANIX.Layer Layer1;
        public static ZENVANIX.GraphicSets GrSets;
        public static ZENVANIX.Matrix UCSGr0;             // UCS
        public const double Pi = 3.14159265358979;
        public const double Eps = 0.000001;

        // Type names.
        public static string GRAPHICTYPE;
        public static string ARCTYPE;
        public static string CIRCLETYPE;

        /// <summary>
        /// Missing.Value stands for an omitted optional argument in COM or late-bound calls.
        /// </summary>
        public static object oMissing = Missing.Value;

        public static GXMDHELPERS GXMD = new GXMDHELPERS();

        public static ZENVANIX.Graphic MakeGraphic()
        {
            return new ZENVANIX.Graphic();
        }

        public static ZENVANIX.Vertex MakeVertex()
        {
            return new ZENVANIX.Vertex();
        }

        public static void Main_Renamed()
        {
        }
    }
}
