/*
 * Turns one drawing graphic into a Contour of line and arc segments, then orients it using a
 * picked point. RunInitialize calls InitStruct, which branches on the graphic type. True circles
 * and arcs are built directly as arc segments. Bulged polylines go through InitializePoly and then
 * InitializeSegmForPolyline. Ellipses and curves are either exploded into short lines or rebuilt
 * by SmoothEllipse or SmoothCurve, which end in SmoothContour. The instance fields Segm, nSegm,
 * Cosm and nVCosm carry results between these steps, so InitStruct must run before RunInitialize
 * copies segments or InitializeCosm samples them.
 */
using static ChainTool.ChainTool;
using System;
using Microsoft.VisualBasic;
namespace ChainTool
{
	/// <summary>
	/// State in the fields below persists between RunInitialize calls on the same instance.
	/// InitStruct rewrites Segm and nSegm for the handled types, but Cosm is rewritten only on the
	/// paths that call InitializeSegmForSmallSegmentObject or InitializeCosm.
	/// </summary>
	internal class InitializeContour
	{


		/// <summary>
		/// Vertex arrays of the polyline source read by InitializePoly; only the polyline-like
		/// branch of InitStruct fills it.
		/// </summary>
		private Polyline Poly;

		/// <summary>
		/// Sampled point chain. InitializeSegmForSmallSegmentObject fills it from exploded
		/// vertices, and InitializeCosm rebuilds it from the segments with arcs split into short
		/// chords for the click-side test.
		/// </summary>
		private Cosmetic Cosm;

		/// <summary>
		/// Segments built by InitStruct. The array can be longer than nSegm, because the polyline
		/// and exploded paths allocate spare entries and dropped zero-length pieces leave trailing
		/// slots, so only the first nSegm entries are valid.
		/// </summary>
		private Segment[] Segm;

		/// <summary>
		/// Count of valid entries in Segm.
		/// </summary>
		private int nSegm;

		/// <summary>
		/// Vertex count of the polyline source, set by InitializePoly.
		/// </summary>
		private int nVBase;

		/// <summary>
		/// Number of valid points in Cosm.xV and Cosm.yV.
		/// </summary>
		private int nVCosm;

		/// <summary>
		/// Selects the ellipse and curve path in InitStruct: 0 builds segments from the graphic's
		/// own vertices, and any other value rebuilds the shape with SmoothEllipse or SmoothCurve.
		/// </summary>
		private short Smooth;

		/// <summary>
		/// Type name of the graphic. InitStruct replaces it with "Ellipse" when a circle or arc
		/// graphic has an axis ratio other than 1, and RunInitialize stores it as Cont.ConType.
		/// </summary>
		private string GrType;

		/// <summary>
		/// Fills Cont from Gr and orients it. The point (xP, yP) decides two things: whether a full
		/// circle is inverted because the point lies outside its radius, and the sign of
		/// Cont.ClickDirection for an open contour. A closed shape is first oriented so that
		/// ContourDirection reports 1. A full circle then returns early and skips the open-contour
		/// test.
		/// </summary>
		public void RunInitialize(ref ZENVANIX.Graphic Gr, ref Contour Cont, ref double xP, ref double yP)
		{
			// Smooth ends at 0 before InitStruct runs, so ellipses and curves take the
			// exploded-vertex path.
			Smooth = 1;
			Smooth = 0;
			InitStruct(ref Gr);
			Cont.NumSegm = nSegm;
			Cont.GrID = Gr.ID;
			Cont.ConType = GrType;
			// Cont gets an array of exactly nSegm entries, which drops any spare trailing slots
			// that Segm carries.
			Cont.Segm = new Segment[nSegm - 1 + 1];
			int i = 0;
            int loopTo = nSegm - 1;
			for (i = 0; i <= loopTo; i++)
				Cont.Segm[i] = Segm[i];
			// Closure is judged on the first segment's start and the last segment's end, with a
			// fixed tolerance of 0.00001 on each axis rather than Module1.Eps.
			double x0 = Segm[0].xyBeg.v0;
			double y0 = Segm[0].xyBeg.v1;
			double x1 = Segm[nSegm - 1].xyEnd.v0;
			double y1 = Segm[nSegm - 1].xyEnd.v1;
			Cont.Closed = (Math.Abs(x0 - x1) < 0.0000099999999999999995) & (Math.Abs(y0 - y1) < 0.0000099999999999999995);
			// ClickDirection defaults to 1; only the open-contour branch below can set it to -1.
			Cont.ClickDirection = 1;
			if (Cont.Closed)
			{
				short direc;
				// ContourDirection returns 1 when a point just left of the first segment lies
				// inside, meaning the interior is on the left. Any other result reverses the
				// segment order and direction.
				direc = ContourDirection(ref Cont);
				if (direc != 1)
					InvertContour(ref Cont);
			}

			double[] ad = new double[10];
			// For a true circle (element 6 of the arc data within Eps of 1), the click decides the
			// final orientation. A click farther from vertex 0 than vertex 1 is reversed once more
			// after the closed-contour step. Example: centre (0,0), vertex 1 at (5,0) and click at
			// (6,1) give lClick of about 6.08, which is above 5, so the contour is inverted.
			if ((Gr.Type.CompareTo(Module1.CIRCLETYPE) == 0))
			{
				object arcData = ad;
				Gr.GetArcData(ref arcData);
				ad = (double[])arcData;
				double ClosedEll = ad[6];
				if (Math.Abs(ClosedEll - 1) < Module1.Eps)
				{
					ZENVANIX.Vertices vert;
					vert = Gr.Vertices;
					double xc = vert[0].X;
					double yc = vert[0].Y;
					double xB = vert[1].X;
					double yB = vert[1].Y;
					double l = Math.Sqrt(Math.Pow(xB - xc, 2) + Math.Pow(yB - yc, 2));
					double lClick = Math.Sqrt(Math.Pow(xP - xc, 2) + Math.Pow(yP - yc, 2));
					if (lClick > l)
						InvertContour(ref Cont);
					vert = null;
					return;
				}
			}
			// An open contour is tested against the sampled chain rather than the segments, so
			// arcs are handled as runs of short chords.
			if (!Cont.Closed)
			{
				InitializeCosm();
				// h0 holds the signed perpendicular offset of the closest qualifying chord. Its
				// starting value of 1000000 keeps it positive when no chord qualifies, which
				// leaves ClickDirection at 1.
				double h0 = 1000000;
				short u0 = 1;
				int ClickIndex = -1;
				for (i = 0; i <= nVCosm - 2; i++)
				{
					x0 = Cosm.xV[i];
					y0 = Cosm.yV[i];
					x1 = Cosm.xV[i + 1];
					y1 = Cosm.yV[i + 1];
					double li = Math.Sqrt(Math.Pow(x1 - x0, 2) + Math.Pow(y1 - y0, 2));
					if (li > 0.0000099999999999999995)
					{
						double sinA = (y1 - y0) / li;
						double cosA = (x1 - x0) / li;
						// dx is the click's projection onto the chord direction, measured from the
						// chord start, and dy is its signed offset, positive when the click lies
						// left of the chord. Example: chord (0,0)→(10,0) and click (5,-2) give
						// sinA 0, cosA 1, dx 5 and dy -2.
						double dx = (yP - y0) * sinA + (xP - x0) * cosA;
						double dy = (yP - y0) * cosA - (xP - x0) * sinA;
						// Only chords whose span covers the click's projection compete, from -Eps
						// up to the chord length. The smallest absolute offset wins, and ties keep
						// the earlier chord.
						if ((dx > -Module1.Eps) & (dx < li))
						{
							if (Math.Abs(dy) < Math.Abs(h0))
							{
								ClickIndex = i;
								h0 = dy;
							}
						}
					}
				}

				// A winning offset of 0 or less counts as the right side. In the example above, h0
				// = -2 gives u0 = -1 and ClickDirection -1.
				if (h0 > 0)
					u0 = 1;
				else
					u0 = -1;
				if ((ClickIndex > -1) & (u0 == -1))
					Cont.ClickDirection = -1;
			}
		}

		/// <summary>
		/// Builds Segm and nSegm from Gr according to its type. The type tests are separate ifs
		/// rather than an else chain. GrType may be rewritten to "Ellipse" inside the first two,
		/// and the later tests compare that value. A type that matches none of the tests leaves
		/// Segm and nSegm as they were.
		/// </summary>
		private void InitStruct(ref ZENVANIX.Graphic Gr)
		{
			double BetBeg = default, BetEnd = default, xMid = default, yMid = default;
			double[] ad = new double[10];
			Contour SmoothCont = default;
			double l;
			ZENVANIX.Graphic Cp;
			int numGr;
			string TypeGr;
			GrType = Gr.Type;
			// For circle graphics, element 6 of the arc data separates a true circle (within Eps
			// of 1) from an ellipse. Every ellipse segment gets UpDown 1.
			if ((GrType.CompareTo(Module1.CIRCLETYPE) == 0))
			{
				object arcData = ad;
				Gr.GetArcData(ref arcData);
				ad = (double[])arcData;
				double ClosedEll = ad[6];
				if (Math.Abs(ClosedEll - 1) > Module1.Eps)
				{
					GrType = "Ellipse";
					if (Smooth == 0)
					{
						// Builds straight pieces between the graphic's own vertices, and also
						// fills Cosm and nVCosm.
						InitializeSegmForSmallSegmentObject(ref Gr, ref Segm, ref Cosm, ref nSegm, ref nVCosm);
						int i = 0;
						int loopTo = nSegm - 1;
						for (i = 0; i <= loopTo; i++)
							Segm[i].UpDown = 1;
					}
					else
					{
						// SmoothEllipse returns its contour in SmoothCont, whose segments are
						// copied here with UpDown forced to 1.
						SmoothEllipse(ref Gr, ref SmoothCont);
						nSegm = SmoothCont.NumSegm;
						Segm = new Segment[nSegm - 1 + 1];
						int i = 0;
						int loopTo1 = nSegm - 1;
						for (i = 0; i <= loopTo1; i++)
						{
							Segm[i] = SmoothCont.Segm[i];
							Segm[i].UpDown = 1;
						}
					}
				}
				else
				{
					// A full circle becomes two half-circle arcs around vertex 0, with the radius
					// taken as the distance to vertex 1; only that distance is used, not the
					// direction of vertex 1. Both arcs turn counter-clockwise (Rot 1). The first
					// runs from 0.15 rad to π+0.15 and the second runs back to 0.15. Both ends
					// come from the same expressions, so the chain closes exactly.
					nSegm = 2;
					Segm = new Segment[2];
					ZENVANIX.Vertices vert;
					vert = Gr.Vertices;
					double xc = vert[0].X;
					double yc = vert[0].Y;
					double xB = vert[1].X;
					double yB = vert[1].Y;
					vert = null;
					l = Math.Sqrt(Math.Pow(xB - xc, 2) + Math.Pow(yB - yc, 2));
					xB = xc + l * Math.Cos(0.15D);
					yB = yc + l * Math.Sin(0.15D);
					double xE = xc + l * Math.Cos(3.29159265358979D);
					double yE = yc + l * Math.Sin(3.29159265358979D);
					// The midpoint sits a quarter turn past the start, at π/2 + 0.15.
					xMid = xc + l * Math.Cos(1.720796326794895D);
					yMid = yc + l * Math.Sin(1.720796326794895D);
					ref Segment firstArc = ref Segm[0];
					firstArc.SegType = "Arc";
					firstArc.xyBeg.v0 = xB;
					firstArc.xyBeg.v1 = yB;
					firstArc.xyEnd.v0 = xE;
					firstArc.xyEnd.v1 = yE;
					firstArc.xyCent.v0 = xc;
					firstArc.xyCent.v1 = yc;
					firstArc.R = l;
					firstArc.Rot = 1;
					firstArc.Distinct = 1;
					firstArc.xyMid.v0 = xMid;
					firstArc.xyMid.v1 = yMid;
					// Alp holds the tangent directions at the two ends. For a counter-clockwise
					// arc the tangent is the radius angle plus π/2, so 0.15 gives 1.7208 and
					// π+0.15 gives 4.8624, which matches AnglesForArc with Rot 1.
					firstArc.Alp.v0 = 1.720796326794895D;
					firstArc.Alp.v1 = 4.862388980384686D;
					firstArc.UpDown = 1;
					xB = xc + l * Math.Cos(3.29159265358979D);
					yB = yc + l * Math.Sin(3.29159265358979D);
					xE = xc + l * Math.Cos(0.15D);
					yE = yc + l * Math.Sin(0.15D);
					xMid = xc + l * Math.Cos(4.862388980384686D);
					yMid = yc + l * Math.Sin(4.862388980384686D);
					ref Segment secondArc = ref Segm[1];
					secondArc.SegType = "Arc";
					secondArc.xyBeg.v0 = xB;
					secondArc.xyBeg.v1 = yB;
					secondArc.xyEnd.v0 = xE;
					secondArc.xyEnd.v1 = yE;
					secondArc.xyCent.v0 = xc;
					secondArc.xyCent.v1 = yc;
					secondArc.R = l;
					secondArc.Rot = 1;
					secondArc.Distinct = 1;
					secondArc.xyMid.v0 = xMid;
					secondArc.xyMid.v1 = yMid;
					secondArc.Alp.v0 = 4.862388980384686D;
					secondArc.Alp.v1 = 1.720796326794895D;
					secondArc.UpDown = 1;
				}
			}
			// Arc graphics use the same ellipse test; a circular arc becomes one segment.
			if ((GrType.CompareTo(Module1.ARCTYPE) == 0))
			{
				object arcData = ad;
				Gr.GetArcData(ref arcData);
				ad = (double[])arcData;
				double ClosedEll = ad[6];
				if (Math.Abs(ClosedEll - 1) > Module1.Eps)
				{
					GrType = "Ellipse";
					if (Smooth == 0)
					{
						InitializeSegmForSmallSegmentObject(ref Gr, ref Segm, ref Cosm, ref nSegm, ref nVCosm);
						int i = 0;
						int loopTo2 = nSegm - 1;
						for (i = 0; i <= loopTo2; i++)
							Segm[i].UpDown = 1;
					}
					else
					{
						SmoothEllipse(ref Gr, ref SmoothCont);
						nSegm = SmoothCont.NumSegm;
						Segm = new Segment[nSegm - 1 + 1];
						int i = 0;
						int loopTo3 = nSegm - 1;
						for (i = 0; i <= loopTo3; i++)
						{
							Segm[i] = SmoothCont.Segm[i];
							Segm[i].UpDown = 1;
						}
					}
				}
				else
				{
					// Vertex 0 is the centre, vertices 1 and 2 are the ends, and the radius is the
					// distance to vertex 1. Vertex 3 is a further point whose side of the radius
					// through vertex 1 gives the sweep direction.
					nSegm = 1;
					Segm = new Segment[1];
					ZENVANIX.Vertices vert;
					vert = Gr.Vertices;
					double xc = vert[0].X;
					double yc = vert[0].Y;
					double xB = vert[1].X;
					double yB = vert[1].Y;
					double xE = vert[2].X;
					double yE = vert[2].Y;
					double xi = vert[3].X;
					double yi = vert[3].Y;
					vert = null;
					l = Math.Sqrt(Math.Pow(xB - xc, 2) + Math.Pow(yB - yc, 2));
					double cosA = (xB - xc) / l;
					double sinA = (yB - yc) / l;
					// cross is positive when vertex 3 lies counter-clockwise from the radius to
					// vertex 1. Example: centre (0,0), vertex 1 at (1,0) and vertex 3 at (0,1)
					// give cosA 1, sinA 0 and cross 1, so the arc runs counter-clockwise from
					// vertex 1 to vertex 2.
					double cross = (yi - yc) * cosA - (xi - xc) * sinA;
					if (cross > 0)
					{
						ArcMiddlePoint(xc, yc, xB, yB, xE, yE, l, 1, out xMid, out yMid);
					}
					else
					{
						ArcMiddlePoint(xc, yc, xB, yB, xE, yE, l, -1, out xMid, out yMid);
					}

					ref Segment arc = ref Segm[0];
					arc.SegType = "Arc";
					// When cross is not positive the ends are swapped, so the stored arc always
					// turns counter-clockwise (Rot 1). The midpoint computed above with Rot -1
					// from vertex 1 lies on the same arc either way.
					if (cross > 0)
					{
						arc.xyBeg.v0 = xB;
						arc.xyBeg.v1 = yB;
						arc.xyEnd.v0 = xE;
						arc.xyEnd.v1 = yE;
					}
					else
					{
						arc.xyBeg.v0 = xE;
						arc.xyBeg.v1 = yE;
						arc.xyEnd.v0 = xB;
						arc.xyEnd.v1 = yB;
					}

					xB = arc.xyBeg.v0;
					yB = arc.xyBeg.v1;
					xE = arc.xyEnd.v0;
					yE = arc.xyEnd.v1;
					arc.xyCent.v0 = xc;
					arc.xyCent.v1 = yc;
					arc.R = l;
					arc.xyMid.v0 = xMid;
					arc.xyMid.v1 = yMid;
					arc.Rot = 1;
					arc.Distinct = 1;
					// The tangent angles use the ends read back just above, which may have been
					// swapped.
					AnglesForArc(xB, yB, xE, yE, xc, yc, l, 1, out BetBeg, out BetEnd);
					arc.Alp.v0 = BetBeg;
					arc.Alp.v1 = BetEnd;
					arc.UpDown = 1;
				}
			}
			// For polyline-like types, the vertices come either from Gr itself or from one child
			// graphic chosen below.
			if ((GrType.CompareTo(Module1.GRAPHICTYPE) == 0) | (GrType.CompareTo("TCW50Polyline") == 0) | (GrType.CompareTo("TCW25DblLine") == 0) | (GrType.CompareTo("TCW60Wall") == 0) | (GrType.CompareTo("TCW50IntProp") == 0))
			{
				Cp = Gr;
				// Takes the child named "Line_Width_Cosmetic". If no child matches, Cp is left at
				// the last child examined, or at Gr when there are no children.
				if ((GrType.CompareTo("TCW50Polyline") == 0) | (GrType.CompareTo("TCW50IntProp") == 0))
				{
					numGr = Gr.Graphics.Count;
					int i = 0;
					int loopTo4 = numGr - 1;
					for (i = 0; i <= loopTo4; i++)
					{
						Cp = Gr.Graphics[i];
						TypeGr = Cp.Name;
						if ((TypeGr.CompareTo("Line_Width_Cosmetic") == 0))
						{
							break;
						}
					}
				}
				// For double-line and wall types, takes the first child whose type is GRAPHICTYPE
				// and whose name is empty, with the same fallback as above.
				if ((GrType.CompareTo("TCW25DblLine") == 0) | (GrType.CompareTo("TCW60Wall") == 0))
				{
					numGr = Gr.Graphics.Count;
					int i = 0;
					int loopTo5 = numGr - 1;
					for (i = 0; i <= loopTo5; i++)
					{
						Cp = Gr.Graphics[i];
						TypeGr = Cp.Name;
						if ((Cp.Type.CompareTo(Module1.GRAPHICTYPE) == 0) & (TypeGr.CompareTo("") == 0))
						{
							break;
						}
					}
				}
				// InitializePoly must run first: it counts segments into nSegm and fills Poly.
				// InitializeSegmForPolyline then turns Poly into segments and lowers nSegm by any
				// zero-length pieces it drops.
				InitializePoly(ref Cp, ref Poly, ref nSegm, ref nVBase);
				InitializeSegmForPolyline(ref Segm, ref Poly, ref nSegm);
			}
			// Curve graphics use the same Smooth switch, with SmoothCurve in place of
			// SmoothEllipse.
			if ((GrType.CompareTo("TCW30CURVE") == 0))
			{
				if (Smooth == 0)
				{
					InitializeSegmForSmallSegmentObject(ref Gr, ref Segm, ref Cosm, ref nSegm, ref nVCosm);
					int i = 0;
					int loopTo6 = nSegm - 1;
					for (i = 0; i <= loopTo6; i++)
						Segm[i].UpDown = 1;
				}
				else
				{
					SmoothCurve(ref Gr, ref SmoothCont);
					nSegm = SmoothCont.NumSegm;
					Segm = new Segment[nSegm - 1 + 1];
					int i = 0;
					int loopTo7 = nSegm - 1;
					for (i = 0; i <= loopTo7; i++)
					{
						Segm[i] = SmoothCont.Segm[i];
						Segm[i].UpDown = 1;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds Cosm as a point chain along Segm. It records the start of segment 0, then the
		/// end of each line, and splits each arc into chords of about 6 degrees. Both arrays grow
		/// by one per point, so their length equals nVCosm afterwards. With nSegm 0 nothing is
		/// written and nVCosm stays 0.
		/// </summary>
		private void InitializeCosm()
		{
			nVCosm = 0;
			double alp, alp0, R, xc, yc, x0, y0, x1, y1;
			int i;
			short Rot;
			if ((nSegm == 0))
			{
			}
			else
			{
				x0 = Segm[0].xyBeg.v0;
				y0 = Segm[0].xyBeg.v1;
				Array.Resize(ref Cosm.xV, nVCosm + 1);
				Array.Resize(ref Cosm.yV, nVCosm + 1);
				Cosm.xV[nVCosm] = x0;
				Cosm.yV[nVCosm] = y0;
				nVCosm = nVCosm + 1;
				int loopTo = nSegm - 1;
				for (i = 0; i <= loopTo; i++)
				{
					string SegType = Segm[i].SegType;
					x0 = Segm[i].xyBeg.v0;
					y0 = Segm[i].xyBeg.v1;
					x1 = Segm[i].xyEnd.v0;
					y1 = Segm[i].xyEnd.v1;
					xc = Segm[i].xyCent.v0;
					yc = Segm[i].xyCent.v1;
					R = Segm[i].R;
					Rot = Segm[i].Rot;
					if ((SegType.CompareTo("Line") == 0))
					{
						Array.Resize(ref Cosm.xV, nVCosm + 1);
						Array.Resize(ref Cosm.yV, nVCosm + 1);
						Cosm.xV[nVCosm] = x1;
						Cosm.yV[nVCosm] = y1;
						nVCosm = nVCosm + 1;
					}
					if ((SegType.CompareTo("Arc") == 0))
					{
						// alp0 is the polar angle of the arc's start point. h and d are the end
						// point's coordinates in a frame turned to that start radius, so alp is
						// the counter-clockwise sweep from start to end, in [0, 2π).
						double sinA0 = (y0 - yc) / R;
						double cosA0 = (x0 - xc) / R;
						alp0 = Angle(sinA0, cosA0);
						double h = (y1 - yc) * cosA0 - (x1 - xc) * sinA0;
						double d = (y1 - yc) * sinA0 + (x1 - xc) * cosA0;
						sinA0 = h / R;
						cosA0 = d / R;
						alp = Angle(sinA0, cosA0);
						// For a clockwise arc the sweep is measured the other way round.
						if (Rot == -1)
							alp = 6.28318530717958D - alp;
						// The arc gets one chord per whole 6 degrees of sweep, and at least one.
						// Example: a quarter arc (alp π/2) gives Int(15) = 15 chords of π/30 each.
						// A 4-degree sweep gives 0, which is raised to 1.
						short number = (short)Math.Round(Conversion.Int(60 * alp / 6.28318530717958D));
						if (number == (short)0)
							number = 1;
						double dAlp = alp / number;
						int ii;
						var loopTo1 = number;
						for (ii = 1; ii <= loopTo1; ii++)
						{
							// Points step from alp0 in the arc's turning direction. The last one,
							// at ii = number, lands on the end angle, so no separate end point is
							// added.
							double NewAlp = alp0 + Rot * ii * dAlp;
							x1 = xc + R * Math.Cos(NewAlp);
							y1 = yc + R * Math.Sin(NewAlp);
							Array.Resize(ref Cosm.xV, nVCosm + 1);
							Array.Resize(ref Cosm.yV, nVCosm + 1);
							Cosm.xV[nVCosm] = x1;
							Cosm.yV[nVCosm] = y1;
							nVCosm = nVCosm + 1;
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies Gr's vertices into PolyTem and counts the segments. A vertex i+1 flagged Bulge
		/// starts an arc that uses vertices i+1 to i+3 and ends on i+3; otherwise vertex i+1 ends a
		/// line. Example: five vertices with vertex 1 bulged and vertex 4 plain step i from 0 to 3
		/// (arc), then 3 to 4 (line), for a count of 2.
		/// </summary>
		private void InitializePoly(ref ZENVANIX.Graphic Gr, ref Polyline PolyTem, ref int nSegmTem, ref int nVBaseTem)
		{
			int i;
			ZENVANIX.Vertices vert;
			vert = Gr.Vertices;
			nVBaseTem = vert.Count;
			nSegmTem = 0;
			i = 0;
			// The body runs before the loop test, so at least two vertices are needed for vert[i +
			// 1] to exist.
			do
			{
				if (vert[i + 1].Bulge)
				{
					nSegmTem = nSegmTem + 1;
					i = i + 3;
				}
				else
				{
					nSegmTem = nSegmTem + 1;
					i = i + 1;
				}
			}
			while (i < nVBaseTem - 1);
			PolyTem.xV = new double[nVBaseTem - 1 + 1];
			PolyTem.yV = new double[nVBaseTem - 1 + 1];
			// vType records "Bulge" or "Stan" for each vertex, and InitializeSegmForPolyline reads
			// it in place of the Bulge flag.
			PolyTem.vType = new string[nVBaseTem - 1 + 1];
			PolyTem.iCosm = new int[nVBaseTem - 1 + 1];
			PolyTem.UpDown = new bool[nVBaseTem - 1 + 1];
			PolyTem.nV = nVBaseTem;
			PolyTem.nSeg = nSegmTem;
			ZENVANIX.Vertices vt;
			vt = vert;
			int loopTo = nVBaseTem - 1;
			for (i = 0; i <= loopTo; i++)
			{
				PolyTem.xV[i] = vt[i].X;
				PolyTem.yV[i] = vt[i].Y;
				if (vt[i].Bulge)
					PolyTem.vType[i] = "Bulge";
				else
					PolyTem.vType[i] = "Stan";
				// UpDown mirrors PenDown; a false value later marks the line ending at that vertex
				// as pen-up.
				if (vt[i].PenDown == false)
					PolyTem.UpDown[i] = false;
				else
					PolyTem.UpDown[i] = true;
			}

			vt = null;

			Module1.GXMD.Release(ref vert);
			Module1.GXMD.Collect();
		}

		/// <summary>
		/// Walks PolyTem with the same vertex steps as InitializePoly and writes one segment per
		/// step into SegmTem. Lines shorter than Eps, and arcs whose ends coincide within Eps, are
		/// stepped over without advancing j. nSegmTem therefore ends as the count of kept segments
		/// and may be below the allocated size.
		/// </summary>
		private void InitializeSegmForPolyline(ref Segment[] SegmTem, ref Polyline PolyTem, ref int nSegmTem)
		{
			double betBeg, betEnd;
			double l, Alp, x0, y0, x1, y1, x2, y2;
			int i, j;
			short Rot;
			int nVTem = PolyTem.nV;
			SegmTem = new Segment[nSegmTem + 1];
			j = 0;
			i = 0;
			do
			{
				// The type of vertex i+1 picks the segment kind, matching the count made in
				// InitializePoly.
				if (PolyTem.vType[i + 1].CompareTo("Stan") == 0)
				{
					SegmTem[j].Initialize();
					SegmTem[j].SegType = "Line";
					x0 = PolyTem.xV[i];
					y0 = PolyTem.yV[i];
					x1 = PolyTem.xV[i + 1];
					y1 = PolyTem.yV[i + 1];
					SegmTem[j].xyBeg.v0 = x0;
					SegmTem[j].xyBeg.v1 = y0;
					SegmTem[j].xyEnd.v0 = x1;
					SegmTem[j].xyEnd.v1 = y1;
					LineSegmPar(x0, y0, x1, y1, out l, out Alp);
					SegmTem[j].l = l;
					// A degenerate line is dropped, and its slot j is reused by the next segment
					// after Initialize.
					if (Math.Abs(l) < Module1.Eps)
						i = i + 1;
					else
					{
						SegmTem[j].Alp.v0 = Alp;
						SegmTem[j].Alp.v1 = Alp;
						SegmTem[j].UpDown = 1;
						// A line takes its pen state from its end vertex; arcs are always
						// pen-down.
						if (!PolyTem.UpDown[i + 1])
							SegmTem[j].UpDown = 0;
						i = i + 1;
						j = j + 1;
					}
				}
				else
				{
					SegmTem[j].Initialize();
					SegmTem[j].SegType = "Arc";
					x0 = PolyTem.xV[i];
					y0 = PolyTem.yV[i];
					x1 = PolyTem.xV[i + 3];
					y1 = PolyTem.yV[i + 3];
					if ((Math.Abs(x1 - x0) < Module1.Eps) & (Math.Abs(y1 - y0) < Module1.Eps))
					{
						i = i + 3;
					}
					else
					{
						// The arc's centre is vertex i+1 and its radius is measured from the start
						// point. Vertex i+2 only decides the turning direction; the stored
						// midpoint is recomputed from the ends rather than taken from that vertex.
						x2 = PolyTem.xV[i + 1];
						y2 = PolyTem.yV[i + 1];
						l = Math.Sqrt((x0 - x2) * (x0 - x2) + (y0 - y2) * (y0 - y2));
						SegmTem[j].xyBeg.v0 = x0;
						SegmTem[j].xyBeg.v1 = y0;
						SegmTem[j].xyEnd.v0 = x1;
						SegmTem[j].xyEnd.v1 = y1;
						SegmTem[j].xyCent.v0 = x2;
						SegmTem[j].xyCent.v1 = y2;
						SegmTem[j].R = l;
						SegmTem[j].UpDown = 1;
						double x = PolyTem.xV[i + 2];
						double y = PolyTem.yV[i + 2];
						Rot = ArcRotation(x0, y0, x, y, x2, y2, l);
						ArcMiddlePoint(x2, y2, x0, y0, x1, y1, l, Rot, out x, out y);
						SegmTem[j].Rot = Rot;
						SegmTem[j].xyMid.v0 = x;
						SegmTem[j].xyMid.v1 = y;
						// Distinct tells whether the arc spans at most a half turn (1) or more
						// (-1); see ArcDictinct.
						short dist = ArcDictinct(x0, y0, x1, y1, x, y, Rot);
						SegmTem[j].Distinct = dist;
						AnglesForArc(x0, y0, x1, y1, x2, y2, l, Rot, out betBeg, out betEnd);
						SegmTem[j].Alp.v0 = betBeg;
						SegmTem[j].Alp.v1 = betEnd;
						i = i + 3;
						j = j + 1;
					}
				}
			}
			while (i < nVTem - 1);
			nSegmTem = j;
		}

		/// <summary>
		/// Returns the tangent directions at the start and end of an arc. The locals are named
		/// crosswise: cosA holds the vertical component and sinA the horizontal one, so Angle(cosA,
		/// sinA) receives (sine, cosine) and yields the polar angle of the radius. The tangent adds
		/// π/2 to that angle for Rot 1 and 3π/2 for Rot -1. Example: a start at (R, 0) from the
		/// centre has angle 0, giving BetBeg π/2 for Rot 1 and 3π/2 for Rot -1.
		/// </summary>
		private void AnglesForArc(double xB, double yB, double xE, double yE, double xc, double yc, double R, short Rot, out double BetBeg, out double BetEnd)
        {
            double sinA;
			double cosA = (yB - yc) / R;
			sinA = (xB - xc) / R;
			double cosAlp = Angle(cosA, sinA);
			if (Rot == 1)
				BetBeg = Module1.Pi / 2 + cosAlp;
			else
				BetBeg = 3 * Module1.Pi / 2 + cosAlp;
			// The sum stays below 4π, so one subtraction of 2π is enough.
			if (BetBeg > 6.28318530717958D)
				BetBeg = BetBeg - 6.28318530717958D;
			cosA = (yE - yc) / R;
			sinA = (xE - xc) / R;
			cosAlp = Angle(cosA, sinA);
			if (Rot == 1)
				BetEnd = Module1.Pi / 2 + cosAlp;
			else
				BetEnd = 3 * Module1.Pi / 2 + cosAlp;
			if (BetEnd > 6.28318530717958D)
				BetEnd = BetEnd - 6.28318530717958D;
		}

		/// <summary>
		/// Turns a curve, circle or arc graphic into straight segments between its own vertices.
		/// For a curve, the vertex source is the first child of type GRAPHICTYPE, or the last child
		/// if none matches. For a circle or arc, it is the first result of exploding a clone. When
		/// no source is found nothing is written, and the count arguments keep their old values.
		/// </summary>
		private void InitializeSegmForSmallSegmentObject(ref ZENVANIX.Graphic Gr, ref Segment[] SegmTem, ref Cosmetic CosmTem, ref int nSegmTem, ref int nVCosmTem)
		{
			double x, y;
			double l, alp;
			ZENVANIX.Graphic Gp = default;
			ZENVANIX.Vertex v = default;
			string type = Gr.Type;
			int i, tem;
			ZENVANIX.Vertices vert;
			if ((type.CompareTo("TCW30CURVE") == 0))
			{
				tem = Gr.Graphics.Count;
                int loopTo = tem - 1;
				for (i = 0; i <= loopTo; i++)
				{
					Gp = Gr.Graphics[i];
					if ((Gp.Type.CompareTo(Module1.GRAPHICTYPE) == 0))
						break;
				}
			}
			if ((type.CompareTo(Module1.CIRCLETYPE) == 0) | (type.CompareTo(Module1.ARCTYPE) == 0))
			{
				// The explode works on a clone. A single child of type "DATA" is flagged deleted
				// on the clone before exploding.
				Gp = Gr.Clone(ref Module1.oMissing);
				if (Gp.Graphics.Count == 1)
				{
					if ((Gp.Graphics[0].Type.CompareTo("DATA") == 0))
						Gp.Graphics[0].Deleted = true;
				}
				Gp = Gp.Explode()[0];
			}
			if ((Gp is null))
			{
			}
			else
			{
				vert = Gp.Vertices;
				// The CosmTem arrays get one spare slot beyond the vertex count, and nV records
				// the count.
				nVCosmTem = vert.Count;
				CosmTem.nV = nVCosmTem;
				CosmTem.xV = new double[nVCosmTem + 1];
				CosmTem.yV = new double[nVCosmTem + 1];
				i = 0;
				var vt = vert.GetEnumerator();
				try
				{
					while (vt.MoveNext())
					{
						v = (ZENVANIX.Vertex)vt.Current;
						CosmTem.xV[i] = v.X;
						CosmTem.yV[i] = v.Y;
						i = i + 1;
					}
				}
				finally
				{
					// The enumerator is disposed in finally, so it is released even if reading a
					// vertex throws.
					if (vt is IDisposable disposable)
						disposable.Dispose();
				}

				Module1.GXMD.Release(ref v);
				Module1.GXMD.Collect();
				// n vertices give n-1 lines, and zero-length pieces are kept here, unlike on the
				// polyline path. With fewer than two vertices no line is made and nSegmTem becomes
				// 0.
				SegmTem = new Segment[nVCosmTem + 1];
				var nElemTem = 0;
				int loopTo4 = nVCosmTem - 2;
				for (i = 0; i <= loopTo4; i++)
				{
					SegmTem[nElemTem].SegType = "Line";
					x = CosmTem.xV[i];
					y = CosmTem.yV[i];
					double x1 = CosmTem.xV[i + 1];
					double y1 = CosmTem.yV[i + 1];
					SegmTem[nElemTem].xyBeg.v0 = x;
					SegmTem[nElemTem].xyBeg.v1 = y;
					SegmTem[nElemTem].xyEnd.v0 = x1;
					SegmTem[nElemTem].xyEnd.v1 = y1;
					LineSegmPar(x, y, x1, y1, out l, out alp);
					SegmTem[nElemTem].l = l;
					SegmTem[nElemTem].Alp.v0 = alp;
					SegmTem[nElemTem].Alp.v1 = alp;
					SegmTem[nElemTem].UpDown = 1;
					nElemTem = nElemTem + 1;
				}
				if ((type.CompareTo(Module1.CIRCLETYPE) == 0) | (type.CompareTo(Module1.ARCTYPE) == 0))
				{
					// The exploded copy of a circle or arc is flagged deleted once its vertices
					// have been read.
					Gp.Deleted = true;
				}
				nSegmTem = nElemTem;
				Module1.GXMD.Release(ref vert);
				Module1.GXMD.Release(ref Gp);
				Module1.GXMD.Collect();
			}
		}

		/// <summary>
		/// Returns the length and direction of the line from (x0,y0) to (x1,y1), with the direction
		/// from Angle in [0, 2π). Below Eps both come back as 0. Example: (0,0)→(0,2) gives l 2 and
		/// Alp π/2.
		/// </summary>
		private void LineSegmPar(double x0, double y0, double x1, double y1, out double l, out double Alp)
		{
			double sinA;
			double cosA;
            l = Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));
			if (Math.Abs(l) < Module1.Eps)
			{
				l = 0D;
				Alp = 0D;
			}
			else
			{
				sinA = (y1 - y0) / l;
				cosA = (x1 - x0) / l;
				Alp = Angle(sinA, cosA);
			}
		}

		/// <summary>
		/// Returns 1 when (x1,y1) lies counter-clockwise from the radius through (x0,y0), otherwise
		/// -1. It takes the cross component of (x1,y1) in a frame turned to that radius, so a point
		/// exactly on the radius line gives -1. Example: centre (0,0), R 1, start (1,0) and point
		/// (0,1) give cN = 1 and a result of 1.
		/// </summary>
		private short ArcRotation(double x0, double y0, double x1, double y1, double xc, double yc, double R)
        {
            double cosA;
			double sinA = (y0 - yc) / R;
			cosA = (x0 - xc) / R;
			double sN = (y1 - yc) * sinA + (x1 - xc) * cosA;
			double cN = (y1 - yc) * cosA - (x1 - xc) * sinA;
			if (cN > 0)
				return 1;
			return -1;
		}

		/// <summary>
		/// Returns the point on the arc halfway between its start and end angles in the given
		/// direction. The end angle is lowered by 2π when the raw order disagrees with Rot, so the
		/// average lands on the traversed side. Example: Rot 1 with start 350° and end 10° turns
		/// the end into -350°, averaging to 0°. Rot 1 with start 10° and end 350° keeps the order
		/// and gives 180°. A radius under Eps returns the centre.
		/// </summary>
		private void ArcMiddlePoint(double xc, double yc, double xB, double yB, double xE, double yE, double R, short Rot, out double xMid, out double yMid)
		{
			double alp, BetBeg, BetEnd;
			if (Math.Abs(R) < Module1.Eps)
			{
				xMid = xc;
				yMid = yc;
			}
			else
			{
				double sinAlp = (yB - yc) / R;
				alp = (xB - xc) / R;
				BetBeg = Angle(sinAlp, alp);
				sinAlp = (yE - yc) / R;
				alp = (xE - xc) / R;
				BetEnd = Angle(sinAlp, alp);
				if (Rot == 1)
				{
					if (BetBeg > BetEnd)
						BetEnd = BetEnd - 6.28318530717958D;
				}
				else if (BetBeg < BetEnd)
					BetEnd = BetEnd - 6.28318530717958D;
				double bet = (BetBeg + BetEnd) / 2;
				xMid = xc + R * Math.Cos(bet);
				yMid = yc + R * Math.Sin(bet);
			}
		}

		/// <summary>
		/// Uses a point on the arc to tell whether the arc covers at most half a turn (1) or more
		/// (-1). s is positive when the point lies left of the chord from start to end; for a
		/// counter-clockwise arc, a point on the shorter arc lies right of it. Example: on the unit
		/// circle with start (1,0), end (0,1) and Rot 1, the point (0.707,0.707) gives s ≈ -0.29
		/// and 1, while (-0.707,-0.707) gives s ≈ 1.71 and -1. Coincident ends return 1.
		/// </summary>
		private short ArcDictinct(double xB, double yB, double xE, double yE, double xj, double yj, short Rot)
		{
			double l = Math.Sqrt((xE - xB) * (xE - xB) + (yE - yB) * (yE - yB));
			if (Math.Abs(l) < Module1.Eps)
				return 1;
			double sinA = (yE - yB) / l;
			double cosA = (xE - xB) / l;
			double s = (yj - yB) * cosA - (xj - xB) * sinA;
			if (s > 0)
			{
				if ((Rot == -1))
					return 1;
				return -1;
			}

			if ((Rot == -1))
				return -1;
			return 1;
		}

		/// <summary>
		/// Returns 1 when the interior of the closed contour lies left of its first segment. It
		/// nudges a point 0.000001 to the left of that segment's middle and asks
		/// PointInsideContour. A first segment of type "Circle" is taken as 1 without a test.
		/// </summary>
		private short ContourDirection(ref Contour Cont)
		{
			short val;
			double l, Alp, xB, yB, xE, yE, xM, yM, sinA, cosA, xi = default, yi = default;
			if ((Cont.Segm[0].SegType.CompareTo("Circle") == 0))
			{
				val = 1;
			}
			else
			{
				if ((Cont.Segm[0].SegType.CompareTo("Line") == 0))
				{
					xB = Cont.Segm[0].xyBeg.v0;
					yB = Cont.Segm[0].xyBeg.v1;
					xE = Cont.Segm[0].xyEnd.v0;
					yE = Cont.Segm[0].xyEnd.v1;
					l = Cont.Segm[0].l;
					Alp = Cont.Segm[0].Alp.v0;
					sinA = Math.Sin(Alp);
					cosA = Math.Cos(Alp);
					double dl = 0D;
					double d = 0.000001D;
                    xM = (xE + xB) / 2;
					yM = (yE + yB) / 2;
					// (-sinA, cosA) is the left normal of the direction, so the midpoint moves
					// left by d. dl is 0, so there is no shift along the line.
					xi = xM + dl * cosA - d * sinA;
					yi = yM + dl * sinA + d * cosA;
				}
				if ((Cont.Segm[0].SegType.CompareTo("Arc") == 0))
				{
					xB = Cont.Segm[0].xyBeg.v0;
					yB = Cont.Segm[0].xyBeg.v1;
					xE = Cont.Segm[0].xyEnd.v0;
					yE = Cont.Segm[0].xyEnd.v1;
					xM = Cont.Segm[0].xyMid.v0;
					yM = Cont.Segm[0].xyMid.v1;
					// For an arc, the offset starts from the stored arc midpoint and uses the
					// chord direction.
					l = Math.Sqrt(Math.Pow(xE - xB, 2) + Math.Pow(yE - yB, 2));
					sinA = (yE - yB) / l;
					cosA = (xE - xB) / l;
					double dl = 0D;
					double d = 0.000001D;
					xi = xM + dl * cosA - d * sinA;
					yi = yM + dl * sinA + d * cosA;
				}
				PointIntoContour pic;
				pic = new PointIntoContour();
				// Any result other than 1 counts as outside and gives -1.
				short ret = pic.PointInsideContour(ref Cont, ref xi, ref yi);
				if (ret == 1)
					val = 1;
				else
					val = -1;
				pic = null;
				Module1.GXMD.Collect();
			}
			return val;
		}

		/// <summary>
		/// Reverses the contour in place, reading from a copy. The segment at position i moves to
		/// NumSegm-1-i, its ends swap, Rot changes sign, and each tangent angle turns by π with the
		/// start and end angles exchanged. Centre, midpoint, radius, length and Distinct keep their
		/// stored values. Example: a line (0,0)→(1,0) with Alp 0 becomes (1,0)→(0,0) with Alp π.
		/// </summary>
		private void InvertContour(ref Contour Cont)
		{
			Contour SegmTemp = new Contour();
			SegmTemp.CopyFrom(Cont);
			double l, Alp, AlpEnd, xB, yB, xE, yE, xc, yc, R, xMid, yMid;
			short Rot;
			short Distinct;
			Segment sg;
			sg = new Segment();
			int i;
			int loopTo = 0;
			for (i = SegmTemp.NumSegm - 1; i >= loopTo; i--)
			{
				Segment justTakeASegment = SegmTemp.Segm[i];
				sg = justTakeASegment;
				string SegType = sg.SegType;
                xB = sg.xyBeg.v0;
				yB = sg.xyBeg.v1;
				xE = sg.xyEnd.v0;
				yE = sg.xyEnd.v1;
				l = sg.l;
				Alp = sg.Alp.v0;
				AlpEnd = sg.Alp.v1;
				xc = sg.xyCent.v0;
				yc = sg.xyCent.v1;
				xMid = sg.xyMid.v0;
				yMid = sg.xyMid.v1;
				R = sg.R;
				Rot = sg.Rot;
				Distinct = sg.Distinct;
				// A line's end angle is taken from its start angle before both are turned,
				// whatever Alp.v1 held.
				if ((SegType.CompareTo("Line") == 0))
					AlpEnd = Alp;
				sg.xyBeg.v0 = xE;
				sg.xyBeg.v1 = yE;
				sg.xyEnd.v0 = xB;
				sg.xyEnd.v1 = yB;
				// Adding π reverses a direction, and one subtraction of 2π brings it back into
				// range. Example: an arc with tangents (0.5, 1.0) gets (1.0+π, 0.5+π).
				Alp = Alp + Module1.Pi;
				if (Alp > 6.28318530717958D)
					Alp = Alp - 6.28318530717958D;
				sg.Alp.v1 = Alp;
				AlpEnd = AlpEnd + Module1.Pi;
				if (AlpEnd > 6.28318530717958D)
					AlpEnd = AlpEnd - 6.28318530717958D;
				sg.Alp.v0 = AlpEnd;
				sg.Rot = (short)-Rot;
				xB = sg.xyBeg.v0;
				yB = sg.xyBeg.v1;
				xE = sg.xyEnd.v0;
				yE = sg.xyEnd.v1;
				l = sg.l;
				Alp = sg.Alp.v0;
				AlpEnd = sg.Alp.v1;
				xc = sg.xyCent.v0;
				yc = sg.xyCent.v1;
				xMid = sg.xyMid.v0;
				yMid = sg.xyMid.v1;
				R = sg.R;
				Rot = sg.Rot;
				Distinct = ArcDictinct(xB, yB, xE, yE, xMid, yMid, Rot);
				Distinct = sg.Distinct;
				// Writing to the mirrored index puts the old last segment first.
				Cont.Segm[SegmTemp.NumSegm - 1 - i] = sg;
			}
		}

		/// <summary>
		/// Returns the polar angle in [0, 2π) from a sine and cosine, using Atan of their ratio
		/// plus a quadrant offset. Values within 1e-13 of zero are treated as lying on an axis, and
		/// when both are that small the result is 3π/2. Example: sin -0.5 and cos 0.866 fall in the
		/// last branch, giving 2π + Atan(-0.577), about 11π/6.
		/// </summary>
		private double Angle(double sinB, double cosB)
		{
			double a = default;
			var eps = 0.0000000000001D;
			if (Math.Abs(cosB) < eps)
			{
				if (sinB > eps)
					a = Module1.Pi / 2;
				else
					a = 3 * Module1.Pi / 2;
			}
			else if (Math.Abs(sinB) < eps)
			{
				if (cosB > eps)
					a = 0D;
				else
					a = Module1.Pi;
			}
			else if ((sinB >= 0D) & (cosB > 0D))
				a = Math.Atan(sinB / cosB);
			else if ((sinB >= 0D) & (cosB < 0D))
				a = Module1.Pi + Math.Atan(sinB / cosB);
			else if ((sinB < 0D) & (cosB < 0D))
				a = Module1.Pi + Math.Atan(sinB / cosB);
			else if ((sinB < 0D) & (cosB > 0D))
				a = 2 * Module1.Pi + Math.Atan(sinB / cosB);
			return a;
		}

		/// <summary>
		/// Returns -1, 0 or 1, treating magnitudes below Module1.Eps as 0.
		/// </summary>
		private double Sign(double y)
		{
			double a = default;
			if (Math.Abs(y) < Module1.Eps)
				a = 0D;
			else if (y < 0D)
				a = -1D;
			else if (y > 0D)
				a = 1D;
			return a;
		}

		/// <summary>
		/// Solves a1·x + b1·y = d1 and a2·x + b2·y = d2 by Cramer's rule. A determinant smaller
		/// than 1e-8 in size, as for parallel or near-parallel lines, returns false and leaves xRes
		/// and yRes unchanged. An exception also returns false, after the Visual Basic project
		/// error state is set and cleared. Example: a1 1, b1 0, d1 2, a2 0, b2 1, d2 3 give ua 1,
		/// ub 2 and uc 3, so the result is (2, 3).
		/// </summary>
		private bool SysLine(double a1, double b1, double d1, double a2, double b2, double d2, ref double xRes, ref double yRes)
		{
			Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            try
			{
				double ua = a1 * b2 - a2 * b1;
                double ub = d1 * b2 - b1 * d2;
				double uc = a1 * d2 - a2 * d1;
				if (Math.Abs(ua) < 0.00000001D)
				{
					return false;
				}

				xRes = ub / ua;
				yRes = uc / ua;
				return true;
			}
			catch (Exception ex)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				return false;
			}
		}

		/// <summary>
		/// Rotates the segment order so that the pen-down segment whose start is nearest (x0,y0)
		/// comes first, keeping the cyclic order. Ties keep the earlier segment. With no pen-down
		/// segment, j0 stays 0 and the order is unchanged. Example: four segments with j0 = 2
		/// become 2, 3, 0, 1, and NumSegm stays 4.
		/// </summary>
		private void ReEnumContour(ref Contour Cont, double x0, double y0)
		{
			int j;
			Contour ContTemp;
			int j0 = 0, i;
			Segment SegmTemp = new Segment();
			double l;
			double l0 = 10000000;
			var loopTo = Cont.NumSegm - 1;
			for (j = 0; j <= loopTo; j++)
			{
				if ((Cont.Segm[j].UpDown == 1))
				{
					double xj = Cont.Segm[j].xyBeg.v0;
					double yj = Cont.Segm[j].xyBeg.v1;
					l = Math.Sqrt(Math.Pow(xj - x0, 2) + Math.Pow(yj - y0, 2));
					if (l < l0)
					{
						l0 = l;
						j0 = j;
					}
				}
			}

			ContTemp = new Contour();
			ContTemp.CopyFrom(Cont);
			// Cont.Segm restarts as a one-element array and grows by one per copied segment.
			Cont.Segm = new Segment[0 + 1];
			int nElem;
			nElem = 0;
			var loopTo1 = ContTemp.NumSegm - 1;
			for (i = j0; i <= loopTo1; i++)
			{
				SegmTemp = ContTemp.Segm[i];
				Array.Resize(ref Cont.Segm, nElem + 1);
				Cont.Segm[nElem] = SegmTemp;
				nElem = nElem + 1;
			}

			var loopTo2 = j0 - 1;
			for (i = 0; i <= loopTo2; i++)
			{
				SegmTemp = ContTemp.Segm[i];
				Array.Resize(ref Cont.Segm, nElem + 1);
				Cont.Segm[nElem] = SegmTemp;
				nElem = nElem + 1;
			}

			Cont.NumSegm = nElem;
		}

		/// <summary>
		/// Replaces short lines with arcs so that the chain runs tangentially into its neighbours.
		/// Only lines no longer than MaxExt/5 are considered. Each line bends to match the previous
		/// segment's end tangent when its direction turns little from it; failing that, it bends
		/// toward the next segment when that one is a line turning little. Converted segments are
		/// written through Cont0, and CalcSegmParam then refreshes lengths, angles and Distinct
		/// across the whole array.
		/// </summary>
		private void SmoothContour(ref Contour Cont0, ref double MaxExt)
		{
			double xBg, xEg, yBg, yEg, l, R, xc, yc, alp, AlpEnd, xMid, yMid;
			double xBg1, xEg1, yBg1, yEg1, xc1, yc1, R1, l1, Alp1, AlpEnd1, xMid1, yMid1;
			double xBg2, xEg2, yBg2, yEg2, xc2, yc2, R2, l2, Alp2, AlpEnd2, xMid2, yMid2;
			short Rot, Rot1, Rot2, Distinct, Distinct1, Distinct2;
			double turnAngle, a1, b1, d1, a2, b2, d2;
			string SegmType, SegmType1, SegmType2;
			// ContTemp refers to the same segment array as Cont0. A segment converted earlier in
			// this pass is therefore read back as an arc when it is the previous neighbour of a
			// later line.
			Contour ContTemp = Cont0;
			bool Closed;
			double sinA, cosA;
            Segment Segm, Segm1, Segm2;
			int i, i1, i2, i3;
			double xBg0 = ContTemp.Segm[0].xyBeg.v0;
			double yBg0 = ContTemp.Segm[0].xyBeg.v1;
			double xEg0 = ContTemp.Segm[ContTemp.NumSegm - 1].xyEnd.v0;
			double yEg0 = ContTemp.Segm[ContTemp.NumSegm - 1].xyEnd.v1;
			// Closure here uses Module1.Eps, not the fixed tolerance used in RunInitialize.
			Closed = false;
			if ((Math.Abs(xBg0 - xEg0) < Module1.Eps) & (Math.Abs(yBg0 - yEg0) < Module1.Eps))
				Closed = true;
			int loopTo = ContTemp.NumSegm - 1;
			for (i = 0; i <= loopTo; i++)
			{
				// i2 and i3 are the previous and next indices. Example with 5 segments: on a
				// closed contour, i=0 pairs with 4 and 1; on an open one it pairs with 0 (itself)
				// and 1, and the self-pairing switches off that side below.
				i1 = i;
				i2 = i1 - 1;
				if ((i2 == -1))
				{
					if ((Closed))
						i2 = ContTemp.NumSegm - 1;
					else
						i2 = 0;
				}
				i3 = i1 + 1;
				if ((i3 == ContTemp.NumSegm))
				{
					if ((Closed))
						i3 = 0;
					else
						i3 = ContTemp.NumSegm - 1;
				}
				Segm = ContTemp.Segm[i1];
				Segm1 = ContTemp.Segm[i2];
				Segm2 = ContTemp.Segm[i3];
				SegmType = Segm.SegType;
				xBg = Segm.xyBeg.v0;
				yBg = Segm.xyBeg.v1;
				xEg = Segm.xyEnd.v0;
				yEg = Segm.xyEnd.v1;
				xc = Segm.xyCent.v0;
				yc = Segm.xyCent.v1;
				xMid = Segm.xyMid.v0;
				yMid = Segm.xyMid.v1;
				l = Segm.l;
				R = Segm.R;
				Rot = Segm.Rot;
				Distinct = Segm.Distinct;
				alp = Segm.Alp.v0;
				AlpEnd = Segm.Alp.v1;
				// A line may carry only Alp.v0, so its end angle is taken from its start angle;
				// the same is done for both neighbours.
				if ((SegmType.CompareTo("Line") == 0))
					AlpEnd = alp;
				SegmType1 = Segm1.SegType;
				xBg1 = Segm1.xyBeg.v0;
				yBg1 = Segm1.xyBeg.v1;
				xEg1 = Segm1.xyEnd.v0;
				yEg1 = Segm1.xyEnd.v1;
				xc1 = Segm1.xyCent.v0;
				yc1 = Segm1.xyCent.v1;
				xMid1 = Segm1.xyMid.v0;
				yMid1 = Segm1.xyMid.v1;
				l1 = Segm1.l;
				R1 = Segm1.R;
				Rot1 = Segm1.Rot;
				Distinct1 = Segm1.Distinct;
				Alp1 = Segm1.Alp.v0;
				AlpEnd1 = Segm1.Alp.v1;
				if ((SegmType1.CompareTo("Line") == 0))
					AlpEnd1 = Alp1;
				SegmType2 = Segm2.SegType;
				xBg2 = Segm2.xyBeg.v0;
				yBg2 = Segm2.xyBeg.v1;
				xEg2 = Segm2.xyEnd.v0;
				yEg2 = Segm2.xyEnd.v1;
				xc2 = Segm2.xyCent.v0;
				yc2 = Segm2.xyCent.v1;
				xMid2 = Segm2.xyMid.v0;
				yMid2 = Segm2.xyMid.v1;
				l2 = Segm2.l;
				R2 = Segm2.R;
				Rot2 = Segm2.Rot;
				Distinct2 = Segm2.Distinct;
				Alp2 = Segm2.Alp.v0;
				AlpEnd2 = Segm2.Alp.v1;
				if ((SegmType2.CompareTo("Line") == 0))
					AlpEnd2 = Alp2;
				if ((SegmType.CompareTo("Line") == 0))
				{
					// Example: with MaxExt 100, lines longer than 20 are left straight.
					if (l > MaxExt / 5)
						continue;
					bool addBeg, addEnd;
					addEnd = false;
					addBeg = false;
					if (i2 != i1)
					{
						// cosA and sinA are the cosine and sine of alp − AlpEnd1, the turn from
						// the previous segment's end tangent into this line. The test accepts a
						// turn whose cosine is within 0.1745 of 1, which is up to about 34 degrees
						// either way.
						cosA = Math.Sin(alp) * Math.Sin(AlpEnd1) + Math.Cos(alp) * Math.Cos(AlpEnd1);
						sinA = Math.Sin(alp) * Math.Cos(AlpEnd1) - Math.Cos(alp) * Math.Sin(AlpEnd1);
						turnAngle = Angle(sinA, cosA);
						if (Math.Abs(Math.Cos(turnAngle) - 1) < 0.17453292519943278D)
							addEnd = true;
					}
					if (i3 != i1)
					{
						// The same test is applied between the next segment's start direction and
						// this line's direction.
						cosA = Math.Sin(Alp2) * Math.Sin(AlpEnd) + Math.Cos(Alp2) * Math.Cos(AlpEnd);
						sinA = Math.Sin(Alp2) * Math.Cos(AlpEnd) - Math.Cos(Alp2) * Math.Sin(AlpEnd);
						double turnAngle2 = Angle(sinA, cosA);
						if (Math.Abs(Math.Cos(turnAngle2) - 1) < 0.17453292519943278D)
							addBeg = true;
					}
					if ((addEnd))
					{
						// When the previous segment is also a line, its end tangent is replaced by
						// that of the circle through its start, the shared corner and this line's
						// end. The perpendicular bisectors of both lines meet at that circle's
						// centre. If they are parallel, the previous line's own direction stays.
						if ((SegmType1.CompareTo("Line") == 0))
						{
							xMid = (xBg + xEg) / 2;
							yMid = (yBg + yEg) / 2;
							// (a1, b1) = (-cos alp, -sin alp) is parallel to the line, so a1·x +
							// b1·y = d1 through the midpoint is the line's perpendicular bisector.
							a1 = -Math.Sin(alp + Module1.Pi / 2);
							b1 = Math.Cos(alp + Module1.Pi / 2);
							d1 = a1 * xMid + b1 * yMid;
							xMid1 = (xBg1 + xEg1) / 2;
							yMid1 = (yBg1 + yEg1) / 2;
							a2 = -Math.Sin(Alp1 + Module1.Pi / 2);
							b2 = Math.Cos(Alp1 + Module1.Pi / 2);
							d2 = a2 * xMid1 + b2 * yMid1;
							if ((SysLine(a1, b1, d1, a2, b2, d2, ref xc, ref yc)))
							{
								R = Math.Sqrt(Math.Pow(xBg - xc, 2) + Math.Pow(yBg - yc, 2));
								Rot = ArcRotation(xBg1, yBg1, xBg, yBg, xc, yc, R);
								AnglesForArc(xBg1, yBg1, xEg1, yEg1, xc, yc, R, Rot, out Alp1, out AlpEnd1);
							}
						}
						xMid = (xBg + xEg) / 2;
						yMid = (yBg + yEg) / 2;
						// The new arc's centre is where the normal to the incoming tangent AlpEnd1
						// at this line's start meets the line's perpendicular bisector. That
						// circle passes through both ends and is tangent to the previous segment
						// at the start. A failed solve skips this line entirely, including the
						// next-neighbour rule.
						a1 = -Math.Sin(AlpEnd1 + Module1.Pi / 2);
						b1 = Math.Cos(AlpEnd1 + Module1.Pi / 2);
						d1 = a1 * xBg + b1 * yBg;
						a2 = -Math.Sin(alp + Module1.Pi / 2);
						b2 = Math.Cos(alp + Module1.Pi / 2);
						d2 = a2 * xMid + b2 * yMid;
						bool ret;
						ret = false;
						ret = SysLine(a1, b1, d1, a2, b2, d2, ref xc, ref yc);
						if (!ret)
							continue;
						R = Math.Sqrt(Math.Pow(xBg - xc, 2) + Math.Pow(yBg - yc, 2));
						// The turning direction is read from the start toward the chord midpoint,
						// and the arc midpoint, Distinct and tangent angles follow from it.
						Rot = ArcRotation(xBg, yBg, xMid, yMid, xc, yc, R);
						ArcMiddlePoint(xc, yc, xBg, yBg, xEg, yEg, R, Rot, out xMid, out yMid);
						Distinct = ArcDictinct(xBg, yBg, xEg, yEg, xMid, yMid, Rot);
						// Bending is dropped when the previous arc turns the other way, which lets
						// the next-neighbour rule below run instead.
						if ((SegmType1.CompareTo("Arc") == 0))
						{
							if ((Rot1 != Rot))
								addEnd = false;
						}
						if ((addEnd))
						{
							AnglesForArc(xBg, yBg, xEg, yEg, xc, yc, R, Rot, out alp, out AlpEnd);
							Cont0.Segm[i1].SegType = "Arc";
							Cont0.Segm[i1].xyCent.v0 = xc;
							Cont0.Segm[i1].xyCent.v1 = yc;
							Cont0.Segm[i1].xyMid.v0 = xMid;
							Cont0.Segm[i1].xyMid.v1 = yMid;
							Cont0.Segm[i1].R = R;
							Cont0.Segm[i1].Rot = Rot;
							Cont0.Segm[i1].Distinct = Distinct;
							Cont0.Segm[i1].Alp.v0 = alp;
							Cont0.Segm[i1].Alp.v1 = AlpEnd;
							continue;
						}
					}
					// The next-neighbour rule runs only when the previous rule did not convert the
					// line, and only against a following line. The centre is where the
					// perpendicular bisectors of both lines meet.
					if ((!addEnd) & (addBeg))
					{
						if ((SegmType2.CompareTo("Line") == 0))
						{
							xMid = (xBg + xEg) / 2;
							yMid = (yBg + yEg) / 2;
							a1 = -Math.Sin(alp + Module1.Pi / 2);
							b1 = Math.Cos(alp + Module1.Pi / 2);
							d1 = a1 * xMid + b1 * yMid;
							xMid2 = (xBg2 + xEg2) / 2;
							yMid2 = (yBg2 + yEg2) / 2;
							a2 = -Math.Sin(Alp2 + Module1.Pi / 2);
							b2 = Math.Cos(Alp2 + Module1.Pi / 2);
							d2 = a2 * xMid2 + b2 * yMid2;
							if ((SysLine(a1, b1, d1, a2, b2, d2, ref xc, ref yc)))
							{
								R = Math.Sqrt(Math.Pow(xBg - xc, 2) + Math.Pow(yBg - yc, 2));
								Rot = ArcRotation(xBg, yBg, xEg, yEg, xc, yc, R);
								ArcMiddlePoint(xc, yc, xBg, yBg, xEg, yEg, R, Rot, out xMid, out yMid);
								Distinct = ArcDictinct(xBg, yBg, xEg, yEg, xMid, yMid, Rot);
								AnglesForArc(xBg, yBg, xEg, yEg, xc, yc, R, Rot, out alp, out AlpEnd);
								Cont0.Segm[i1].SegType = "Arc";
								Cont0.Segm[i1].xyCent.v0 = xc;
								Cont0.Segm[i1].xyCent.v1 = yc;
								Cont0.Segm[i1].xyMid.v0 = xMid;
								Cont0.Segm[i1].xyMid.v1 = yMid;
								Cont0.Segm[i1].R = R;
								Cont0.Segm[i1].Rot = Rot;
								Cont0.Segm[i1].Distinct = Distinct;
								Cont0.Segm[i1].Alp.v0 = alp;
								Cont0.Segm[i1].Alp.v1 = AlpEnd;
							}
						}
					}
				}
			}

			// Refreshes the derived values of every segment, including the lines left straight.
			CalcSegmParam(ref ContTemp);
			Cont0 = ContTemp;
		}

		/// <summary>
		/// Rebuilds an ellipse or elliptical arc as a chain of chords, some of which SmoothContour
		/// turns into arcs. The first quadrant is sampled in a local frame with the longer
		/// semi-axis on x, and the other three quadrants are mirrored from it. The whole chain is
		/// then rotated to the axis angle and moved to the centre. Unless element 9 of the arc data
		/// is 1, the result is cut to the part running from vertex 1 to vertex 2.
		/// </summary>
		private void SmoothEllipse(ref ZENVANIX.Graphic GrCont, ref Contour Cont)
		{
			Contour ContSegm = new Contour();
			ContSegm.Segm = new Segment[1];
			ContSegm.NumSegm = 0;
			Contour ContSegmTer = new Contour();
			ContSegmTer.Segm = new Segment[1];
			ContSegmTer.NumSegm = 0;
			Contour ContSegmQua = new Contour();
			ContSegmQua.Segm = new Segment[1];
			ContSegmQua.NumSegm = 0;
			Contour ContSegmQui = new Contour();
			ContSegmQui.Segm = new Segment[1];
			ContSegmQui.NumSegm = 0;
			Segment Segm, SegmMin, SegmTemp;
			Cont.Segm = new Segment[1];
			Cont.NumSegm = 0;
			double l, alp, AlpEnd, xBg, yBg, xEg, yEg, R;
			double xBeg, yBeg, xEnd, yEnd, xCent, yCent, xMid, yMid, sinA, cosA;
			short Rot;
			int i;
			bool Pos;
			double[] ad = new double[10];
			Pos = false;
			Segm = new Segment();
			Segm.Initialize();
			object arcData = ad;
			GrCont.GetArcData(ref arcData);
			ad = (double[])arcData;
			double ClosedEll;
			double xc;
			double yc;
			double xB;
			double yB;
			// In the arc data, elements 0 and 1 are the centre, elements 3 and 4 a point at
			// distance l from it, and element 6 serves as the ratio of the other semi-axis to l.
			xc = ad[0];
			yc = ad[1];
			xB = ad[3];
			yB = ad[4];
			ClosedEll = ad[6];
			double Rx = ad[7];
			double Ry = ad[8];
			Pos = false;
			// Element 9 equal to 1 sets Pos, which skips the trimming at the end.
			if ((ad[9]) == 1)
				Pos = true;

			l = Math.Sqrt(Math.Pow(xB - xc, 2) + Math.Pow(yB - yc, 2));
			double minorSemiAxis = l * ClosedEll;
			// With a value above 1 the axes swap. The start point is turned 90° about the centre
			// so that l is the longer semi-axis, and minorSemiAxis becomes the shorter one.
			if (ClosedEll > 1)
			{
				sinA = (yB - yc) / l;
				cosA = (xB - xc) / l;
				double xs = 0;
				double ys = minorSemiAxis;
				xB = xc + xs * cosA - ys * sinA;
				yB = yc + xs * sinA + ys * cosA;
				l = minorSemiAxis;
				minorSemiAxis = l / ClosedEll;
			}
			// Alp, the polar angle of the longer axis, is the rotation applied later to every
			// sampled point.
			double sinAA = (yB - yc) / l;
			double cosAA = (xB - xc) / l;
			double Alp = Angle(sinAA, cosAA);
			ZENVANIX.Vertices vert;
			vert = GrCont.Vertices;
			// Vertices 1 and 2 are the trim points used when Pos is false.
			double xA = vert[1].X;
			double yA = vert[1].Y;
			double xD = vert[2].X;
			double yD = vert[2].Y;
			double xC = vert[3].X;
			double yC = vert[3].Y;
			vert = null;
			double lA = Math.Sqrt(Math.Pow(xA - xc, 2) + Math.Pow(yA - yc, 2));
			sinAA = (yA - yc) / lA;
			cosAA = (xA - xc) / lA;
			double s = (yC - yc) * cosAA - (xC - xc) * sinAA;
			short sign = 1;
			if (s < 0)
				sign = -1;
			sinAA = Math.Sin(Alp);
			cosAA = Math.Cos(Alp);
			lA = Math.Sqrt(Math.Pow(xA - xc, 2) + Math.Pow(yA - yc, 2));
			s = (yA - yc) * cosAA - (xA - xc) * sinAA;
			double c = (yA - yc) * sinAA + (xA - xc) * cosAA;
			double sinB = s / lA;
			double cosB = c / lA;
			double BA = Angle(sinB, cosB);
			lA = Math.Sqrt(Math.Pow(xD - xc, 2) + Math.Pow(yD - yc, 2));
			s = (yD - yc) * cosAA - (xD - xc) * sinAA;
			c = (yD - yc) * sinAA + (xD - xc) * cosAA;
			sinB = s / lA;
			cosB = c / lA;
			double BD = Angle(sinB, cosB);
			if ((Pos))
			{
				BA = 0D;
				BD = 0D;
			}
			// The chord count per full turn grows with the longer diameter 2l: 36 below 1, 60
			// below 20, 100 below 100, 164 below 1000, and 180 otherwise. Example: l = 30 gives 2l
			// = 60 and Np = 100.
			short Np = 60;
			if (2 * l < 1)
				Np = 36;
			else if (2 * l < 20)
				Np = 60;
			else if (2 * l < 100)
				Np = 100;
			else if (2 * l < 1000)
				Np = 164;
			else
				Np = 180;
			double dBet = 2 * Module1.Pi / Np;
			double BMin = 0D;
			double N = 3.8D;
			// N is the exponent that bunches the samples. A smaller axis ratio gives a larger N,
			// and N is never below 1. Example: ratio 0.5 gives 1.3, ratio 0.05 gives 3.8, and
			// ratio 0.8 gives 0.25, which is raised to 1.
			if (ClosedEll > 0.1D)
				N = -3.5 * ClosedEll + 3.05;
			else
				N = -22 * ClosedEll + 4.9;
			if (N < 1)
				N = 1;
			double BetC;
			// The bound is 0.000001 above π/2, so a last step that lands on π/2 with rounding
			// error still runs. With Np 60, dBet is π/30 and the loop makes 15 chords.
			for (BetC = dBet; BetC <= 1.570797326794895D; BetC = BetC + dBet)
			{
				// 0.636619772367582 equals 2/π, so alpC = (π/2)·(BetC/(π/2))^N, which maps 0..π/2
				// onto itself. For N above 1 the early steps are small, which packs points near
				// the end of the longer axis at (l, 0). Example: N 2 and BetC π/4 give π/8.
				double alpC = 1.570796326794895D * Math.Pow(0.636619772367582D, N) * Math.Pow(BetC, N);
				double BetC1 = BetC - dBet;
				double alpC1 = 1.570796326794895D * Math.Pow(0.636619772367582D, N) * Math.Pow(BetC1, N);
				// Point on the ellipse in the local frame: x scales with the longer semi-axis and
				// y with the other.
				double xCur1 = l * Math.Cos(alpC1);
				double yCur1 = minorSemiAxis * Math.Sin(alpC1);
				double xCur = l * Math.Cos(alpC);
				double yCur = minorSemiAxis * Math.Sin(alpC);
				Segm.SegType = "Line";
				Segm.xyBeg.v0 = xCur1;
				Segm.xyBeg.v1 = yCur1;
				Segm.xyEnd.v0 = xCur;
				Segm.xyEnd.v1 = yCur;
				LineSegmPar(xCur1, yCur1, xCur, yCur, out Segm.l, out Segm.Alp.v0);
				Array.Resize(ref ContSegm.Segm, ContSegm.NumSegm + 1);
				ContSegm.Segm[ContSegm.NumSegm] = Segm;
				ContSegm.NumSegm = ContSegm.NumSegm + 1;
				Array.Resize(ref Cont.Segm, Cont.NumSegm + 1);
				Cont.Segm[Cont.NumSegm] = Segm;
				Cont.NumSegm = Cont.NumSegm + 1;
			}
            // Builds the second quadrant from the first-quadrant chords in reverse, with x negated
            // and ends swapped, so the chain continues counter-clockwise toward (-l, 0).
            var loopTo = ContSegm.NumSegm - 1;
			for (i = loopTo; i >= 0; i--)
			{
				Segm = ContSegm.Segm[i];
				xBeg = Segm.xyBeg.v0;
				yBeg = Segm.xyBeg.v1;
				xEnd = Segm.xyEnd.v0;
				yEnd = Segm.xyEnd.v1;
				Segm.xyBeg.v0 = -xEnd;
				Segm.xyBeg.v1 = yEnd;
				Segm.xyEnd.v0 = -xBeg;
				Segm.xyEnd.v1 = yBeg;
				xBeg = Segm.xyBeg.v0;
				yBeg = Segm.xyBeg.v1;
				xEnd = Segm.xyEnd.v0;
				yEnd = Segm.xyEnd.v1;
				LineSegmPar(xBeg, yBeg, xEnd, yEnd, out l, out alp);
				Segm.l = l;
				Segm.Alp.v0 = alp;
				Array.Resize(ref ContSegmTer.Segm, ContSegmTer.NumSegm + 1);
				ContSegmTer.Segm[ContSegmTer.NumSegm] = Segm;
				ContSegmTer.NumSegm = ContSegmTer.NumSegm + 1;
				Array.Resize(ref Cont.Segm, Cont.NumSegm + 1);
				Cont.Segm[Cont.NumSegm] = Segm;
				Cont.NumSegm = Cont.NumSegm + 1;
			}

			// The third quadrant mirrors the second in y, again reversed so the chain continues.
			var loopTo1 = ContSegmTer.NumSegm - 1;
			for (i = loopTo1; i >= 0; i--)
			{
				Segm = ContSegmTer.Segm[i];
				xBeg = Segm.xyBeg.v0;
				yBeg = Segm.xyBeg.v1;
				xEnd = Segm.xyEnd.v0;
				yEnd = Segm.xyEnd.v1;
				Segm.xyBeg.v0 = xEnd;
				Segm.xyBeg.v1 = -yEnd;
				Segm.xyEnd.v0 = xBeg;
				Segm.xyEnd.v1 = -yBeg;
				xBeg = Segm.xyBeg.v0;
				yBeg = Segm.xyBeg.v1;
				xEnd = Segm.xyEnd.v0;
				yEnd = Segm.xyEnd.v1;
				LineSegmPar(xBeg, yBeg, xEnd, yEnd, out l, out alp);
				Segm.l = l;
				Segm.Alp.v0 = alp;
				Array.Resize(ref ContSegmQua.Segm, ContSegmQua.NumSegm + 1);
				ContSegmQua.Segm[ContSegmQua.NumSegm] = Segm;
				ContSegmQua.NumSegm = ContSegmQua.NumSegm + 1;
				Array.Resize(ref Cont.Segm, Cont.NumSegm + 1);
				Cont.Segm[Cont.NumSegm] = Segm;
				Cont.NumSegm = Cont.NumSegm + 1;
			}

			// The fourth quadrant mirrors the third in x, which brings the chain back to (l, 0).
			var loopTo2 = ContSegmQua.NumSegm - 1;
			for (i = loopTo2; i >= 0; i--)
			{
				Segm = ContSegmQua.Segm[i];
				xBeg = Segm.xyBeg.v0;
				yBeg = Segm.xyBeg.v1;
				xEnd = Segm.xyEnd.v0;
				yEnd = Segm.xyEnd.v1;
				Segm.xyBeg.v0 = -xEnd;
				Segm.xyBeg.v1 = yEnd;
				Segm.xyEnd.v0 = -xBeg;
				Segm.xyEnd.v1 = yBeg;
				xBeg = Segm.xyBeg.v0;
				yBeg = Segm.xyBeg.v1;
				xEnd = Segm.xyEnd.v0;
				yEnd = Segm.xyEnd.v1;
				LineSegmPar(xBeg, yBeg, xEnd, yEnd, out l, out alp);
				Segm.l = l;
				Segm.Alp.v0 = alp;
				Array.Resize(ref ContSegmQui.Segm, ContSegmQui.NumSegm + 1);
				ContSegmQui.Segm[ContSegmQui.NumSegm] = Segm;
				ContSegmQui.NumSegm = ContSegmQui.NumSegm + 1;
				Array.Resize(ref Cont.Segm, Cont.NumSegm + 1);
				Cont.Segm[Cont.NumSegm] = Segm;
				Cont.NumSegm = Cont.NumSegm + 1;
			}

			double MaxExt = 2 * l;
			// SmoothContour runs on the local, unrotated chain.
			SmoothContour(ref Cont, ref MaxExt);
			// Rotates every stored point about the origin by Alp by converting it to polar form.
			// Points within Eps of the origin are left as they are. Tangent angles gain Alp and
			// are wrapped once.
			var loopTo3 = Cont.NumSegm - 1;
			for (i = 0; i <= loopTo3; i++)
			{
				SegmTemp = Cont.Segm[i];
				string SegType = SegmTemp.SegType;
				xBeg = SegmTemp.xyBeg.v0;
				yBeg = SegmTemp.xyBeg.v1;
				l = Math.Sqrt(Math.Pow(xBeg, 2) + Math.Pow(yBeg, 2));
				if (Math.Abs(l) > Module1.Eps)
				{
					sinA = yBeg / l;
					cosA = xBeg / l;
					alp = Angle(sinA, cosA);
					alp = alp + Alp;
					xBeg = l * Math.Cos(alp);
					yBeg = l * Math.Sin(alp);
					Cont.Segm[i].xyBeg.v0 = xBeg;
					Cont.Segm[i].xyBeg.v1 = yBeg;
				}
				xEnd = SegmTemp.xyEnd.v0;
				yEnd = SegmTemp.xyEnd.v1;
				l = Math.Sqrt(Math.Pow(xEnd, 2) + Math.Pow(yEnd, 2));
				if (Math.Abs(l) > Module1.Eps)
				{
					sinA = yEnd / l;
					cosA = xEnd / l;
					alp = Angle(sinA, cosA);
					alp = alp + Alp;
					xEnd = l * Math.Cos(alp);
					yEnd = l * Math.Sin(alp);
					Cont.Segm[i].xyEnd.v0 = xEnd;
					Cont.Segm[i].xyEnd.v1 = yEnd;
				}
				xCent = SegmTemp.xyCent.v0;
				yCent = SegmTemp.xyCent.v1;
				l = Math.Sqrt(Math.Pow(xCent, 2) + Math.Pow(yCent, 2));
				if (Math.Abs(l) > Module1.Eps)
				{
					sinA = yCent / l;
					cosA = xCent / l;
					alp = Angle(sinA, cosA);
					alp = alp + Alp;
					xCent = l * Math.Cos(alp);
					yCent = l * Math.Sin(alp);
					Cont.Segm[i].xyCent.v0 = xCent;
					Cont.Segm[i].xyCent.v1 = yCent;
				}
				xMid = SegmTemp.xyMid.v0;
				yMid = SegmTemp.xyMid.v1;
				l = Math.Sqrt(Math.Pow(xMid, 2) + Math.Pow(yMid, 2));
				if (Math.Abs(l) > Module1.Eps)
				{
					sinA = yMid / l;
					cosA = xMid / l;
					alp = Angle(sinA, cosA);
					alp = alp + Alp;
					xMid = l * Math.Cos(alp);
					yMid = l * Math.Sin(alp);
					Cont.Segm[i].xyMid.v0 = xMid;
					Cont.Segm[i].xyMid.v1 = yMid;
				}
				alp = SegmTemp.Alp.v0 + Alp;
				if (alp > 6.28318530717958D)
					alp = alp - 6.28318530717958D;
				Cont.Segm[i].Alp.v0 = alp;
				AlpEnd = SegmTemp.Alp.v1 + Alp;
				if (AlpEnd > 6.28318530717958D)
					AlpEnd = AlpEnd - 6.28318530717958D;
				Cont.Segm[i].Alp.v1 = AlpEnd;
			}

			// The translation by the centre must follow the rotation, because the rotation is
			// about the origin.
			var loopTo4 = Cont.NumSegm - 1;
			for (i = 0; i <= loopTo4; i++)
			{
				SegmTemp = Cont.Segm[i];
				string SegType = SegmTemp.SegType;
				Cont.Segm[i].xyBeg.v0 = Cont.Segm[i].xyBeg.v0 + xc;
				Cont.Segm[i].xyBeg.v1 = Cont.Segm[i].xyBeg.v1 + yc;
				Cont.Segm[i].xyEnd.v0 = Cont.Segm[i].xyEnd.v0 + xc;
				Cont.Segm[i].xyEnd.v1 = Cont.Segm[i].xyEnd.v1 + yc;
				Cont.Segm[i].xyCent.v0 = Cont.Segm[i].xyCent.v0 + xc;
				Cont.Segm[i].xyCent.v1 = Cont.Segm[i].xyCent.v1 + yc;
				Cont.Segm[i].xyMid.v0 = Cont.Segm[i].xyMid.v0 + xc;
				Cont.Segm[i].xyMid.v1 = Cont.Segm[i].xyMid.v1 + yc;
			}

			DefineIntersections definter;
			Contour cont;
			Contour ContInt;
			IntersTwoCont Inters;
			definter = new DefineIntersections();
			cont = new Contour();
			ContInt = new Contour();
			Inters = default;
			// Trimming: rays from the centre through vertices 1 and 2, 1.5 times as long, are
			// intersected with the chain. The first segment index each ray reports is taken as the
			// segment that holds that trim point.
			if (!Pos)
			{
				ContInt.Segm = new Segment[1];
				ContInt.NumSegm = 1;
				ContInt.Segm[0].SegType = "Line";
				xBg = xc;
				yBg = yc;
				ContInt.Segm[0].xyBeg.v0 = xBg;
				ContInt.Segm[0].xyBeg.v1 = yBg;
				xEg = xc + (xA - xc) * 1.5D;
				yEg = yc + (yA - yc) * 1.5D;
				ContInt.Segm[0].xyEnd.v0 = xEg;
				ContInt.Segm[0].xyEnd.v1 = yEg;
				LineSegmPar(xBg, yBg, xEg, yEg, out ContInt.Segm[0].l, out ContInt.Segm[0].Alp.v0);
				definter.RunIntersect(ref Cont, ref ContInt, ref Inters);
				int ind1 = Inters.IndInt1[0];
				ContInt.Segm[0].SegType = "Line";
				xBg = xc;
				yBg = yc;
				ContInt.Segm[0].xyBeg.v0 = xBg;
				ContInt.Segm[0].xyBeg.v1 = yBg;
				xEg = xc + (xD - xc) * 1.5D;
				yEg = yc + (yD - yc) * 1.5D;
				ContInt.Segm[0].xyEnd.v0 = xEg;
				ContInt.Segm[0].xyEnd.v1 = yEg;
				LineSegmPar(xBg, yBg, xEg, yEg, out ContInt.Segm[0].l, out ContInt.Segm[0].Alp.v0);
				definter.RunIntersect(ref Cont, ref ContInt, ref Inters);
				int ind2 = Inters.IndInt1[0];
				cont.CopyFrom(Cont);
				Cont.Segm = new Segment[1];
				Cont.NumSegm = 0;
				// If ind1 comes before ind2, that run is kept. If ind2 comes first, the chain is
				// kept from ind1 to the end and then wraps round to ind2. Example with 60 chords,
				// ind1 50 and ind2 5: segments 50..59 then 0..5, 16 in all.
				if (ind2 > ind1)
				{
					var loopTo5 = ind2;
					for (i = ind1; i <= loopTo5; i++)
					{
						Array.Resize(ref Cont.Segm, Cont.NumSegm + 1);
						Cont.Segm[Cont.NumSegm] = cont.Segm[i];
						Cont.NumSegm = Cont.NumSegm + 1;
					}
				}

				if (ind2 < ind1)
				{
					var loopTo6 = cont.NumSegm - 1;
					for (i = ind1; i <= loopTo6; i++)
					{
						Array.Resize(ref Cont.Segm, Cont.NumSegm + 1);
						Cont.Segm[Cont.NumSegm] = cont.Segm[i];
						Cont.NumSegm = Cont.NumSegm + 1;
					}

					var loopTo7 = ind2;
					for (i = 0; i <= loopTo7; i++)
					{
						Array.Resize(ref Cont.Segm, Cont.NumSegm + 1);
						Cont.Segm[Cont.NumSegm] = cont.Segm[i];
						Cont.NumSegm = Cont.NumSegm + 1;
					}
				}

				// When both trim points fall in one segment, the code checks whether vertex 2 lies
				// further along it than vertex 1. If so, that segment alone is kept. Otherwise the
				// whole chain is rotated by ReEnumContour to start at that segment's start point,
				// and the first segment is repeated at the end so that both trims can be applied.
				if (ind2 == ind1)
				{
					SegmMin = cont.Segm[ind1];
					string SegType = SegmMin.SegType;
					xBg = SegmMin.xyBeg.v0;
					yBg = SegmMin.xyBeg.v1;
					xEg = SegmMin.xyEnd.v0;
					yEg = SegmMin.xyEnd.v1;
					xCent = SegmMin.xyCent.v0;
					yCent = SegmMin.xyCent.v1;
					R = SegmMin.R;
					Rot = SegmMin.Rot;
					alp = SegmMin.Alp.v0;
					AlpEnd = SegmMin.Alp.v1;
					if ((SegType.CompareTo("Line") == 0))
					{
						// s1 and s2 project vertices 1 and 2 onto the line's direction, measured
						// from its start.
						sinAA = Math.Sin(alp);
						cosAA = Math.Cos(alp);
						double s1 = (yA - yBg) * sinAA + (xA - xBg) * cosAA;
						double s2 = (yD - yBg) * sinAA + (xD - xBg) * cosAA;
						if (s2 > s1)
						{
							Cont.NumSegm = 1;
							Segment onlySegm = cont.Segm[ind1];
							Cont.Segm[0] = onlySegm;
						}
						else
						{
							ReEnumContour(ref cont, xBg, yBg);
							Array.Resize(ref cont.Segm, cont.NumSegm + 1);
							cont.Segm[cont.NumSegm] = cont.Segm[0];
							cont.NumSegm = cont.NumSegm + 1;
							Cont = cont;
						}
					}
					if ((SegType.CompareTo("Arc") == 0))
					{
						// For an arc, al1 and al2 are the sweeps from its start to vertices 1 and
						// 2 in its turning direction.
						sinAA = (yBg - yCent) / R;
						cosAA = (xBg - xCent) / R;
						double la = Math.Sqrt(Math.Pow(xA - xCent, 2) + Math.Pow(yA - yCent, 2));
						sinB = (yA - yCent) * cosAA - (xA - xCent) * sinAA;
						double cosBB = (yA - yCent) * sinAA + (xA - xCent) * cosAA;
						sinB = sinB / la;
						cosB = cosBB / la;
						double al1 = Angle(sinB, cosB);
						if ((Rot) == -1)
							al1 = 6.28318530717958D - al1;
						double ld = Math.Sqrt(Math.Pow(xD - xCent, 2) + Math.Pow(yD - yCent, 2));
						double sinBD = (yD - yCent) * cosAA - (xD - xCent) * sinAA;
						double cosBD = (yD - yCent) * sinAA + (xD - xCent) * cosAA;
						sinB = sinBD / ld;
						cosB = cosBD / ld;
						double al2 = Angle(sinB, cosB);
						if ((Rot) == -1)
							al2 = 6.28318530717958D - al2;
						if (al2 > al1)
						{
							Cont.NumSegm = 1;
							Segment onlySegm = cont.Segm[ind1];
							Cont.Segm[0] = onlySegm;
						}
						else
						{
							ReEnumContour(ref cont, xBg, yBg);
							Array.Resize(ref cont.Segm, cont.NumSegm + 1);
							cont.Segm[cont.NumSegm] = cont.Segm[0];
							cont.NumSegm = cont.NumSegm + 1;
							Cont = cont;
						}
					}
				}
				// The first kept segment is cut to start at vertex 1 and the last to end at vertex
				// 2. A line gets a fresh length and angle; an arc gets a fresh midpoint and
				// tangent angles, keeping its centre, radius and direction.
				ref Segment firstSegm = ref Cont.Segm[0];
				string SegType0 = firstSegm.SegType;
				xBg = xA;
				yBg = yA;
				firstSegm.xyBeg.v0 = xBg;
				firstSegm.xyBeg.v1 = yBg;
				xEg = firstSegm.xyEnd.v0;
				yEg = firstSegm.xyEnd.v1;
				xCent = firstSegm.xyCent.v0;
				yCent = firstSegm.xyCent.v1;
				R = firstSegm.R;
				Rot = firstSegm.Rot;
				if ((SegType0.CompareTo("Line") == 0))
					LineSegmPar(xBg, yBg, xEg, yEg, out firstSegm.l, out firstSegm.Alp.v0);
				else
				{
					ArcMiddlePoint(xCent, yCent, xBg, yBg, xEg, yEg, R, Rot, out firstSegm.xyMid.v0, out firstSegm.xyMid.v1);
					AnglesForArc(xBg, yBg, xEg, yEg, xCent, yCent, R, Rot, out firstSegm.Alp.v0, out firstSegm.Alp.v1);
				}
				ref Segment lastSegm = ref Cont.Segm[Cont.NumSegm - 1];
				string SegType1 = lastSegm.SegType;
				xBg = lastSegm.xyBeg.v0;
				yBg = lastSegm.xyBeg.v1;
				xEg = xD;
				yEg = yD;
				lastSegm.xyEnd.v0 = xEg;
				lastSegm.xyEnd.v1 = yEg;
				xCent = lastSegm.xyCent.v0;
				yCent = lastSegm.xyCent.v1;
				R = lastSegm.R;
				Rot = lastSegm.Rot;
				if ((SegType1.CompareTo("Line") == 0))
					LineSegmPar(xBg, yBg, xEg, yEg, out lastSegm.l, out lastSegm.Alp.v0);
				else
				{
					ArcMiddlePoint(xCent, yCent, xBg, yBg, xEg, yEg, R, Rot, out lastSegm.xyMid.v0, out lastSegm.xyMid.v1);
					AnglesForArc(xBg, yBg, xEg, yEg, xCent, yCent, R, Rot, out lastSegm.Alp.v0, out lastSegm.Alp.v1);
				}
			}
		}

		/// <summary>
		/// Builds a line chain from the vertices of the curve's first GRAPHICTYPE child, skipping
		/// consecutive vertices closer than Eps. The chain is passed to SmoothContour with MaxExt
		/// set to the larger side of the curve's bounding box. With no such child, Cont is left
		/// empty (NumSegm 0).
		/// </summary>
		private void SmoothCurve(ref ZENVANIX.Graphic GrCont, ref Contour Cont)
		{
			double alp, l;
			double xBeg, yBeg, xM, ym1;
			int nVert;
			ZENVANIX.Graphic Gl = default;
			ZENVANIX.Vertices vert;
			Segment LTem;
			Contour ContTem;
			int i;

            Cont.Segm = new Segment[1];
            Cont.NumSegm = 0;

			Module1.GXMD.Release(ref Gl);
			Module1.GXMD.Collect();
            var loopTo = GrCont.Graphics.Count - 1;
			for (i = 0; i <= loopTo; i++)
			{
				if ((GrCont.Graphics[i].Type.CompareTo(Module1.GRAPHICTYPE) == 0))
				{
					Gl = GrCont.Graphics[i];
					break;
				}
			}

			if ((Gl is null))
			{
			}
			else
			{
				LTem = new Segment();
				LTem.Initialize();
				nVert = Gl.Vertices.Count;
				vert = Gl.Vertices;
				int loopTo1 = nVert - 1;
				for (i = 1; i <= loopTo1; i++)
				{
					xM = vert[i].X;
					ym1 = vert[i].Y;
					xBeg = vert[i - 1].X;
					yBeg = vert[i - 1].Y;
					LineSegmPar(xM, ym1, xBeg, yBeg, out l, out alp);
					// Coincident vertices add no segment.
					if (l > Module1.Eps)
					{
						LTem.SegType = "Line";
						LTem.xyBeg.v0 = xBeg;
						LTem.xyBeg.v1 = yBeg;
						LTem.xyEnd.v0 = xM;
						LTem.xyEnd.v1 = ym1;
						LTem.l = l;
						LTem.Alp.v0 = alp;
						Array.Resize(ref Cont.Segm, Cont.NumSegm + 1);
						Cont.Segm[Cont.NumSegm] = LTem;
						Cont.NumSegm = Cont.NumSegm + 1;
					}
				}

				vert = null;
				// Example: a bounding box 100 wide and 40 high gives MaxExt 100, so lines up to 20
				// long may become arcs.
				double MaxExt = 0;
				ZENVANIX.BoundingBox bb;
				bb = GrCont.CalcBoundingBox(ref Module1.oMissing);
				double hor = bb.Max.X - bb.Min.X;
				double ver = bb.Max.Y - bb.Min.Y;
				if (hor > MaxExt)
					MaxExt = hor;
				if (ver > MaxExt)
					MaxExt = ver;
				bb = null;
				ContTem = Cont;
				SmoothContour(ref ContTem, ref MaxExt);
				Cont = ContTem;
			}
		}

		/// <summary>
		/// Recomputes derived values from the stored geometry. Lines get their length and equal
		/// start and end angles. Arcs get Distinct from the stored midpoint, and tangent angles
		/// from the centre, radius and Rot. Writes go straight into Cont.Segm. A segment of type
		/// "Circle" ends the whole pass, so later segments keep their old values.
		/// </summary>
		private void CalcSegmParam(ref Contour Cont)
		{

			double xBeg, yBeg, xEnd, yEnd, xc, yc, R, l, alp, BetBeg, BetEnd, xMid, yMid;
			short Rot, dist;
			string SegType;
			int i;
			for (i = 0; i <= Cont.NumSegm - 1; i++)
			{
				Segment[] SegmTem;
				SegmTem = Cont.Segm;
				SegType = SegmTem[i].SegType;
				if ((SegType.CompareTo("Circle") == 0))
					return;
				xBeg = SegmTem[i].xyBeg.v0;
				yBeg = SegmTem[i].xyBeg.v1;
				xEnd = SegmTem[i].xyEnd.v0;
				yEnd = SegmTem[i].xyEnd.v1;
				l = SegmTem[i].l;
				alp = SegmTem[i].Alp.v0;
				BetEnd = SegmTem[i].Alp.v1;
				xc = SegmTem[i].xyCent.v0;
				yc = SegmTem[i].xyCent.v1;
				xMid = SegmTem[i].xyMid.v0;
				yMid = SegmTem[i].xyMid.v1;
				R = SegmTem[i].R;
				Rot = SegmTem[i].Rot;
				dist = SegmTem[i].Distinct;
				if ((SegType.CompareTo("Line") == 0))
				{
					LineSegmPar(xBeg, yBeg, xEnd, yEnd, out l, out alp);
					SegmTem[i].l = l;
					SegmTem[i].Alp.v0 = alp;
					SegmTem[i].Alp.v1 = alp;
				}
				if ((SegType.CompareTo("Arc") == 0))
				{
					SegmTem[i].Distinct = ArcDictinct(xBeg, yBeg, xEnd, yEnd, xMid, yMid, Rot);
					AnglesForArc(xBeg, yBeg, xEnd, yEnd, xc, yc, R, Rot, out alp, out BetEnd);
					SegmTem[i].Alp.v0 = alp;
					SegmTem[i].Alp.v1 = BetEnd;
				}
			}
		}

		/// <summary>
		/// Point chain with its count. The count field nV is set only by
		/// InitializeSegmForSmallSegmentObject; InitializeCosm keeps its count in nVCosm instead.
		/// </summary>
		private struct Cosmetic
		{
			public int nV;
			public double[] xV;
			public double[] yV;
		}

		/// <summary>
		/// Per-vertex copy of a polyline: coordinates, the "Bulge" or "Stan" kind and the pen
		/// state, with the vertex count nV and the segment count nSeg counted by InitializePoly.
		/// </summary>
		private struct Polyline
		{
			public int nSeg;
			public int nV;
			public double[] xV;
			public double[] yV;
			public string[] vType;
			public int[] iCosm;
			public bool[] UpDown;
		}
	}
}
