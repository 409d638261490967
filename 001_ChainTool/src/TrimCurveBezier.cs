/*
 * Builds cubic Bézier pieces from a vertex list and locates a point on them through a contour
 * ContCosm whose segment ends coincide with the pieces' endpoints. InitializeBezierContour must
 * run first. It takes every third vertex as an endpoint and the two vertices between as control
 * points, stores the end derivatives, and links each piece to the run of contour segments
 * jBeg..jEnd whose ends match. DefNumBezierSegment then picks the contour segment nearest P and
 * the piece that owns it. t_parameter turns P's position into a curve parameter, and
 * DefineCurvParAtPoint evaluates the piece's point and tangent at that parameter.
 */
using static ChainTool.ChainTool;
using ZENVANIX;
using System;

namespace ChainTool
{
	class TrimCurveBezier
	{


		/// <summary>
		/// Returns the segment's length and its direction angle in [0, 2π); a length below
		/// Module1.Eps gives 0 for both.
		/// </summary>
		private void LineSegmPar(ref double x0, ref double y0, ref double x1, ref double y1, ref double l, ref double Alp)
		{

			// параметры отрезка прямой
			l = Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0)); // длина отрезка
			if (Math.Abs(l) < Module1.Eps)
			{
				l = 0.0d; Alp = 0.0d;
			}
			else
			{
				double cosA, sinA;
				sinA = (y1 - y0) / l; cosA = (x1 - x0) / l; // синус и косинус угла наклона отрезка
				Alp = Angle(ref sinA, ref cosA);
			}
		}

		/// <summary>
		/// Uses the same quadrant-based conversion from sine and cosine to an angle in [0, 2π) as
		/// PointIntoContour.Angle.
		/// </summary>
		private double Angle(ref double sinB, ref double cosB)
		{

			double argAngle = default;
			double Eps = 1E-13d;
			if (Math.Abs(cosB) < Eps)
			{
				if (sinB > Eps)
					argAngle = 1.570796326794895d;
				else
				{
					argAngle = 4.712388980384685d;
				}
			}
			else if (Math.Abs(sinB) < Eps)
			{
				if (cosB > Eps)
					argAngle = 0.0d;
				else
				{
					argAngle = Module1.Pi;
				}
			}
			else if (sinB >= 0.0d & cosB > 0.0d)
				argAngle = Math.Atan(sinB / cosB); // 0 - 90
			else if (sinB >= 0.0d & cosB < 0.0d)
				argAngle = Module1.Pi + Math.Atan(sinB / cosB); // 90 - 180
			else if (sinB < 0.0d & cosB < 0.0d)
				argAngle = Module1.Pi + Math.Atan(sinB / cosB); // 180 - 270
			else if (sinB < 0.0d & cosB > 0.0d)
				argAngle = 6.28318530717958d + Math.Atan(sinB / cosB); // 270 - 360
			return argAngle;
		}

		/// <summary>
		/// Returns −1, 0 or 1, treating values within Module1.Eps of zero as zero.
		/// </summary>
		private double Sign(ref double y)
		{

			double argSign = default;
			if (Math.Abs(y) < Module1.Eps)
				argSign = 0.0d;
			else if (y < 0.0d)
				argSign = -1.0d;
			else if (y > 0.0d)
			{
				argSign = 1.0d;
			}

			return argSign;
		}

		private void InitializeBezierContour(ref Graphic GrBezier, ref Contour ContCosm, ref CurveBezContour ContCurvBez)
		{
			// Example: 7 vertices give q = round(9/3) = 3 and a loop over i = 0..1, which yields
			// pieces on vertices 0–3 and 3–6 sharing vertex 3; the array has q + 1 slots, so some
			// stay unused.
			int r = GrBezier.Vertices.Count, q = (int)Math.Round((r + 2) / 3.0d);
			// формируем отрезки исходного огибающего контура
			CurveBezSegment s = new CurveBezSegment();
			ContCurvBez.Segm = new CurveBezSegment[q + 1];
			ContCurvBez.NumSegm = 0;
			var loopTo = checked(q - 2);
			for (int i = 0; i <= loopTo; i++)
			{
				int iBeg = checked(i * 3), iEnd = checked((i + 1) * 3);
				double xBeg = GrBezier.Vertices[iBeg].X, yBeg = GrBezier.Vertices[iBeg].Y, xEnd = GrBezier.Vertices[iEnd].X, yEnd = GrBezier.Vertices[iEnd].Y, xDirBeg = GrBezier.Vertices[checked(iBeg + 1)].X, yDirBeg = GrBezier.Vertices[checked(iBeg + 1)].Y, xDirEnd = GrBezier.Vertices[checked(iEnd - 1)].X, yDirEnd = GrBezier.Vertices[checked(iEnd - 1)].Y;
				double dxBeg, dxEnd, ddxBeg, ddxEnd;
				double dyBeg, dyEnd, ddyBeg, ddyEnd;
				// These are the cubic's first and second derivatives at t = 0, B'(0) = 3(P1 − P0)
				// and B''(0) = 6(P0 − 2P1 + P2), with the symmetric forms at t = 1.
				dxBeg = -3.0d * xBeg + 3.0d * xDirBeg;
				dyBeg = -3.0d * yBeg + 3.0d * yDirBeg;
				ddxBeg = 6.0d * xBeg - 12.0d * xDirBeg + 6.0d * xDirEnd;
				ddyBeg = 6.0d * yBeg - 12.0d * yDirBeg + 6.0d * yDirEnd;
				dxEnd = -3.0d * xDirEnd + 3.0d * xEnd;
				dyEnd = -3.0d * yDirEnd + 3.0d * yEnd;
				ddxEnd = 6.0d * xDirBeg - 12.0d * xDirEnd + 6.0d * xEnd;
				ddyEnd = 6.0d * yDirBeg - 12.0d * yDirEnd + 6.0d * yEnd;
				s.xBeg = xBeg;
				s.yBeg = yBeg;
				s.xEnd = xEnd;
				s.yEnd = yEnd;
				s.xDirBeg = xDirBeg;
				s.yDirBeg = yDirBeg;
				s.xDirEnd = xDirEnd;
				s.yDirEnd = yDirEnd;
				s.dxBeg = dxBeg;
				s.dyBeg = dyBeg;
				s.dxEnd = dxEnd;
				s.dyEnd = dyEnd;
				s.ddxBeg = ddxBeg;
				s.ddyBeg = ddyBeg;
				s.ddxEnd = ddxEnd;
				s.ddyEnd = ddyEnd;
				// s is a struct, so this assignment copies it, and reusing s for later pieces
				// leaves earlier entries unchanged.
				ContCurvBez.Segm[ContCurvBez.NumSegm] = s;
				ContCurvBez.NumSegm = checked(ContCurvBez.NumSegm + 1);
			}
			// define jBeg and jEnd
			var loopTo1 = checked(ContCurvBez.NumSegm - 1);
			for (int i = 0; i <= loopTo1; i++)
			{
				double xBeg, yBeg, xEnd, yEnd;
				xBeg = ContCurvBez.Segm[i].xBeg;
				yBeg = ContCurvBez.Segm[i].yBeg;
				xEnd = ContCurvBez.Segm[i].xEnd;
				yEnd = ContCurvBez.Segm[i].yEnd;
				double xcBeg, ycBeg, xcEnd, ycEnd;
				int jBeg = -1, jEnd = -1;
				var loopTo2 = checked(ContCosm.NumSegm - 1);
				for (int j = 0; j <= loopTo2; j++)
				{
					xcBeg = ContCosm.Segm[j].xyBeg.v0;
					ycBeg = ContCosm.Segm[j].xyBeg.v1;
					if (Math.Abs(xBeg - xcBeg) < Module1.Eps & Math.Abs(yBeg - ycBeg) < Module1.Eps)
					{
						jBeg = j;
						break;
					}
				}
				// jBeg is the first contour segment that starts at the piece's start, or −1 if
				// none does; in that case the end search begins at segment 0.
				ContCurvBez.Segm[i].jBeg = jBeg;
				if (jBeg == -1)
					jBeg = 0;
				var loopTo3 = checked(ContCosm.NumSegm - 1);
				for (int j = jBeg; j <= loopTo3; j++)
				{
					xcEnd = ContCosm.Segm[j].xyEnd.v0;
					ycEnd = ContCosm.Segm[j].xyEnd.v1;
					if (Math.Abs(xEnd - xcEnd) < Module1.Eps & Math.Abs(yEnd - ycEnd) < Module1.Eps)
					{
						jEnd = j;
						break;
					}
				}
				// jEnd is the first segment at or after jBeg that ends at the piece's end, or −1
				// if none does.
				ContCurvBez.Segm[i].jEnd = jEnd;
			}
		}
		// определяем номер сегмента GB в точке P
		private void DefNumBezierSegment(ref double xP, ref double yP, ref Contour ContCosm, ref CurveBezContour ContCurvBez, ref int iSegBez, ref int iSegCosm)
		{
			// eps starts at 10^7, so a covering segment closer than that is taken, and any later
			// one with a smaller perpendicular distance replaces it.
			double sinA, cosA, xBeg, xEnd, yBeg, yEnd, eps = 10000000.0d;
			iSegCosm = -1;
			var loopTo = checked(ContCosm.NumSegm - 1);
			for (int i = 0; i <= loopTo; i++)
			{
				xBeg = ContCosm.Segm[i].xyBeg.v0;
				yBeg = ContCosm.Segm[i].xyBeg.v1;
				xEnd = ContCosm.Segm[i].xyEnd.v0;
				yEnd = ContCosm.Segm[i].xyEnd.v1;
				double l = ContCosm.Segm[i].l;
				double alp = ContCosm.Segm[i].Alp.v0;
				sinA = Math.Sin(alp); cosA = Math.Cos(alp);
				// u and v are P's coordinates along and across the segment, using Alp.v0 as its
				// angle; only segments whose length covers u within Module1.Eps are candidates.
				double u = (yP - yBeg) * sinA + (xP - xBeg) * cosA;
				double v = (yP - yBeg) * cosA - (xP - xBeg) * sinA;
				if (u > -Module1.Eps & u < l + Module1.Eps)
				{
					if (Math.Abs(v) < eps)
					{
						eps = Math.Abs(v);
						iSegCosm = i;
					} // расстояние от точки P до i-того сегмента контура
				}
			}

			// The owner is the first piece whose jBeg..jEnd range contains iSegCosm; if none does,
			// iSegBez stays −1, and iSegCosm stays −1 when no segment covered P.
			iSegBez = -1;
			var loopTo1 = checked(ContCurvBez.NumSegm - 1);
			for (int i = 0; i <= loopTo1; i++)
			{
				int jBeg, jEnd;
				jBeg = ContCurvBez.Segm[i].jBeg;
				jEnd = ContCurvBez.Segm[i].jEnd;
				if (iSegCosm >= jBeg & iSegCosm <= jEnd)
				{
					iSegBez = i;
					return;
				}
			}
		} // определяем номер сегмента GB 



		/// <summary>
		/// Spreads [0, 1] evenly over the piece's contour segments, whatever their lengths, and
		/// adds P's fraction along its own segment. Example: jBeg 4 and jEnd 7 give 4 segments and
		/// dd 0.25; P on segment 6 at u/l 0.4 gives 2·0.25 + 0.1 = 0.6. Needs valid indices from
		/// DefNumBezierSegment and a nonzero segment length.
		/// </summary>
		private double t_parameter(ref double xP, ref double yP, ref Contour ContCosm, ref CurveBezContour ContCurvBez, ref int iSegBez, ref int iSegCosm)
		{
			double parameterValue = default;
			// определяем интервал и его длину
			int iBeg = ContCurvBez.Segm[iSegBez].jBeg, iEnd = ContCurvBez.Segm[iSegBez].jEnd;
			int nSegm = checked(iEnd - iBeg + 1);
			double dd = 1.0d / nSegm;
			// определяем номер интервала
			double t0 = checked(iSegCosm - iBeg) * dd;
			// определяем параметр на интервале
			double xBeg, xEnd, yBeg, yEnd, l, Alp, sinA, cosA, u, v, t;
			xBeg = ContCosm.Segm[iSegCosm].xyBeg.v0;
			yBeg = ContCosm.Segm[iSegCosm].xyBeg.v1;
			xEnd = ContCosm.Segm[iSegCosm].xyEnd.v0;
			yEnd = ContCosm.Segm[iSegCosm].xyEnd.v1;
			l = ContCosm.Segm[iSegCosm].l;
			Alp = ContCosm.Segm[iSegCosm].Alp.v0;
			sinA = Math.Sin(Alp);
			cosA = Math.Cos(Alp);
			u = (yP - yBeg) * sinA + (xP - xBeg) * cosA;
			v = (yP - yBeg) * cosA - (xP - xBeg) * sinA;
			t = u / l * dd;
			parameterValue = t0 + t;

			return parameterValue;
		}

		// определяем параметры сегмента криво Безье
		private void DefineCurvParAtPoint(ref CurveBezContour ContCurvBez, ref int iSegBez, ref double t, ref double xP, ref double yP, ref double dxP, ref double dyP)
		{
			double xBeg = ContCurvBez.Segm[iSegBez].xBeg, yBeg = ContCurvBez.Segm[iSegBez].yBeg, xEnd = ContCurvBez.Segm[iSegBez].xEnd, yEnd = ContCurvBez.Segm[iSegBez].yEnd;
			double xDirBeg = ContCurvBez.Segm[iSegBez].xDirBeg, yDirBeg = ContCurvBez.Segm[iSegBez].yDirBeg, xDirEnd = ContCurvBez.Segm[iSegBez].xDirEnd, yDirEnd = ContCurvBez.Segm[iSegBez].yDirEnd;
			// Evaluates the cubic in Bernstein form at t, overwriting xP, yP with the curve point
			// and dxP, dyP with its derivative; at t = 0 the derivative equals the stored dxBeg,
			// dyBeg.
			xP = Math.Pow(1.0d - t, 3.0d) * xBeg + 3.0d * t * Math.Pow(1.0d - t, 2.0d) * xDirBeg + 3.0d * Math.Pow(t, 2.0d) * (1.0d - t) * xDirEnd + Math.Pow(t, 3.0d) * xEnd;
			yP = Math.Pow(1.0d - t, 3.0d) * yBeg + 3.0d * t * Math.Pow(1.0d - t, 2.0d) * yDirBeg + 3.0d * Math.Pow(t, 2.0d) * (1.0d - t) * yDirEnd + Math.Pow(t, 3.0d) * yEnd;
			dxP = -3.0d * Math.Pow(1.0d - t, 2.0d) * xBeg + 3.0d * (1.0d - t) * (1.0d - 3.0d * t) * xDirBeg + 3.0d * t * (2.0d - 3.0d * t) * xDirEnd + 3.0d * Math.Pow(t, 2.0d) * xEnd;
			dyP = -3.0d * Math.Pow(1.0d - t, 2.0d) * yBeg + 3.0d * (1.0d - t) * (1.0d - 3.0d * t) * yDirBeg + 3.0d * t * (2.0d - 3.0d * t) * yDirEnd + 3.0d * Math.Pow(t, 2.0d) * yEnd;
		}

		/// <summary>
		/// NumSegm counts the filled entries of Segm, which InitializeBezierContour allocates with
		/// spare slots.
		/// </summary>
		private struct CurveBezContour
		{
			public int NumSegm;
			public CurveBezSegment[] Segm;
		}

		/// <summary>
		/// Describes one cubic piece: its endpoints, the two control points (Dir), first and second
		/// derivatives at each end, and the inclusive range jBeg..jEnd of matching ContCosm
		/// segments, −1 when unmatched.
		/// </summary>
		private struct CurveBezSegment
		{
			public double xBeg;
			public double yBeg;
			public double xEnd;
			public double yEnd;
			public double xDirBeg;
			public double yDirBeg;
			public double xDirEnd;
			public double yDirEnd;
			public double dxBeg;
			public double dyBeg;
			public double ddxBeg;
			public double ddyBeg;
			public double dxEnd;
			public double dyEnd;
			public double ddxEnd;
			public double ddyEnd;
			public int jBeg;
			public int jEnd;
		}
	}
}
