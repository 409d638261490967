/*
 * Classifies a point against a contour of Line, Arc and Circle segments by casting a ray from it
 * and counting crossings. It returns 1 for inside, -1 for outside and 0 for a point on the
 * boundary. PointInsideContour walks the segments once. For lines it intersects the ray, held as a
 * segment to a far point, through SegSegIntersection and SysLine. For arcs it intersects the ray's
 * full line with the arc's circle through LineCircIntersection, keeping only hits ahead of the
 * point that PointOnArc accepts. PointIntoSegmenti and PointOnArc serve both to detect boundary
 * contact and to filter crossings, all under the shared Eps tolerance.
 */
using static ChainTool.ChainTool;
using System;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ChainTool
{
	class PointIntoContour
	{
		/// <summary>
		/// Distance tolerance for the on-boundary, coincidence and determinant tests in this class;
		/// Angle shadows it with a tighter local value.
		/// </summary>
		private const double Eps = 1E-10d;

		// координата точки внутри контура
		public short PointInsideContour(ref Contour Cont, ref double xP, ref double yP)
		{
			short argPointInsideContour = default;
			double xInt = default, yInt = default, xInt1 = default, yInt1 = default, xInt2 = default, yInt2 = default;
			double Fi = 37.0d * Module1.Pi / 180.0d; // определяем угол поворота луча, выходящего из точки xP,yP
			double sinFi = Math.Sin(Fi);
			double cosFi = Math.Cos(Fi);
			// Line crossings are found only within the million units from P to xInf,yInf, because
			// the ray is handled as the segment between them.
			double xInf = xP + 1000000.0d * cosFi; // задаем точку на бесконечности
			double yInf = yP + 1000000.0d * sinFi;
			string SegType;
			double x0, y0, xe1, ye1, len, sinA, xC, yC, xM, yM, R;
			short Rot;
			double distToCentre, rD;
			int i;
			short nInt = 0;
			var loopTo = checked(Cont.NumSegm - 1);
			for (i = 0; i <= loopTo; i++)
			{
				SegType = Cont.Segm[i].SegType;
				x0 = Cont.Segm[i].xyBeg.v0;
				y0 = Cont.Segm[i].xyBeg.v1;
				xe1 = Cont.Segm[i].xyEnd.v0;
				ye1 = Cont.Segm[i].xyEnd.v1;
				len = Cont.Segm[i].l;
				sinA = Cont.Segm[i].Alp.v0;
				xC = Cont.Segm[i].xyCent.v0;
				yC = Cont.Segm[i].xyCent.v1;
				xM = Cont.Segm[i].xyMid.v0;
				yM = Cont.Segm[i].xyMid.v1;
				R = Math.Abs(Cont.Segm[i].R);
				Rot = Cont.Segm[i].Rot;
				// A Circle segment decides the result by itself from the distance to its centre,
				// with a band of Eps on either side of the radius counting as the boundary; the
				// loop returns at the first one.
				if (Operators.CompareString(SegType, "Circle", false) == 0)
				{
					distToCentre = Math.Sqrt(Math.Pow(xP - xC, 2.0d) + Math.Pow(yP - yC, 2.0d));
					if (Math.Abs(distToCentre - R) < Eps)
						argPointInsideContour = 0;
					if (distToCentre > R + Eps)
						argPointInsideContour = -1;
					if (distToCentre < R - Eps)
						argPointInsideContour = 1;
					return argPointInsideContour;
				}
				else if (Operators.CompareString(SegType, "Line", false) == 0)
				{
					if (PointIntoSegmenti(ref x0, ref y0, ref xe1, ref ye1, ref xP, ref yP))
					{
						argPointInsideContour = 0;
						return argPointInsideContour;
					}
					// PointIntoSegmenti treats a point at a segment's start as off the segment, so
					// the start is checked separately here to still report contact.
					if (Math.Abs(x0 - xP) < Eps & Math.Abs(y0 - yP) < Eps)
					{
						// точка равна одной из концевых точек сегмента
						argPointInsideContour = 0;
						return argPointInsideContour;
					}
					if (SegSegIntersection(ref x0, ref y0, ref xe1, ref ye1, ref xP, ref yP, ref xInf, ref yInf, ref xInt, ref yInt))
					{
						if (PointIntoSegmenti(ref x0, ref y0, ref xe1, ref ye1, ref xInt, ref yInt))
						{
							// rD is the dot product of P→hit with the ray direction (cos, sin);
							// only hits ahead of P, rD > 0, are counted.
							rD = (yInt - yP) * sinFi + (xInt - xP) * cosFi;
							if (rD > 0.0d)
								nInt = checked((short)(nInt + 1));
						}
					}
				}
				else if (Operators.CompareString(SegType, "Arc", false) == 0)
				{
					if (PointOnArc(ref Cont.Segm[i], ref xP, ref yP))
					{
						argPointInsideContour = 0;
						return argPointInsideContour;
					}
					// The line meets the circle at up to two points, one on each side of P; each
					// counts only if it lies on the arc and ahead of P. A tangent line yields the
					// same point twice, so it is counted twice when it lies on the arc.
					if (LineCircIntersection(ref xP, ref yP, ref Fi, ref xC, ref yC, ref R, ref xInt1, ref yInt1, ref xInt2, ref yInt2))
					{
						// луч проходит через окружность дуги
						rD = ((yInt1 - yP) * sinFi + (xInt1 - xP) * cosFi);
						if (PointOnArc(ref Cont.Segm[i], ref xInt1, ref yInt1) & rD > 0.0d)
							nInt = checked((short)(nInt + 1));
						rD = ((yInt2 - yP) * sinFi + (xInt2 - xP) * cosFi);
						if (PointOnArc(ref Cont.Segm[i], ref xInt2, ref yInt2) & rD > 0.0d)
							nInt = checked((short)(nInt + 1));
					}
				}
			}
			// определяем четность числа пересечений 
			if (nInt / 2.0d != Conversion.Int(nInt / 2.0d))
				argPointInsideContour = 1;
			else
			{
				// An even crossing count, including zero, means outside.
				argPointInsideContour = -1;
			}

			return argPointInsideContour;
		}

		/// <summary>
		/// Turns a direction given by its sine and cosine into an angle in [0, 2π) by taking Atan
		/// of the ratio and adding a half or full turn by quadrant; components within 1E-13 of zero
		/// snap to the axis angles. Example: sin −0.5, cos 0.866 gives Atan −π/6 plus a full turn,
		/// about 5.76 (330°).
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

		/// <summary>
		/// Solves two line equations by Cramer's rule. Example: x + y = 2 and x − y = 0 give d =
		/// −2, dRx = −2, dRy = −2, so the result is (1, 1).
		/// </summary>
		private bool SysLine(ref double a1, ref double b1, ref double d1, // коэффициенты Ax+By=D
	 ref double a2, ref double b2, ref double d2, ref double xRes, ref double yRes)
		{
			bool argSysLine = default;
			ProjectData.ClearProjectError();
			try
			{
				double d = default, dRx = default, dRy = default;
				d = a1 * b2 - a2 * b1;
				dRx = d1 * b2 - b1 * d2;
				dRy = a1 * d2 - a2 * d1;
				// Near-parallel lines (|d| < Eps) return false and leave xRes, yRes as they were.
				if (Math.Abs(d) < Eps)
				{
					argSysLine = false;
					return argSysLine;
				}
				xRes = dRx / d;
				yRes = dRy / d;
				argSysLine = true;
			}

			catch (Exception exc)
			{
				// An exception during the arithmetic is recorded in the VB error state and
				// reported as false.
				ProjectData.SetProjectError(exc);
				argSysLine = false;
				ProjectData.ClearProjectError();
			}

			return argSysLine;
		}

		// проверка принадлежности точки (x,y) отрезку P1OP2.
		private bool PointIntoSegmenti(ref double x1, ref double y1, ref double x2, ref double y2,
		ref double x, ref double y)
		{
			// Accepts points on the segment except its start but including its end, so on segments
			// chained end to start a shared vertex belongs to only one of them.
			double b, c, dist;
			bool argPointIntoSegmenti = false;
			double sinA, cosA, v, u;

			// проверяем на совпадение точки P с точками начала и конца отрезка 
			if (Math.Abs(x - x1) < Eps & Math.Abs(y - y1) < Eps)
				argPointIntoSegmenti = false;
			else if (Math.Abs(x - x2) < Eps & Math.Abs(y - y2) < Eps)
				argPointIntoSegmenti = true;
			else
			{
				// нормальное положение точки P относительно отрезка P1P2
				b = x2 - x1; c = y2 - y1;
				dist = Math.Sqrt(b * b + c * c ); // длина отрезка
				// A zero-length segment contains no point.
				if (dist < Eps)
				{
					return argPointIntoSegmenti;
				}
				sinA = c / dist; cosA = b / dist; // синус и косинус угла наклона отрезка
				// Example: segment (0,0)–(2,0) has sin 0, cos 1; point (1,0) gives v 0 and u 1,
				// which lies inside 0 < u < 2.
				v = (y - y1) * cosA - (x - x1) * sinA; // проекция вектора dx, dy на ось v, перпендикулярную отрезку - показывает удаление точкиp от касательной прямой
				u = (y - y1) * sinA + (x - x1) * cosA; // проекция вектора dx, dy на ось u, направленную по отрезку

				// точка попадает в прямоугольник (прилегающий к отрезку) полуплоскости 
				if (Math.Abs(v) > Eps)
					argPointIntoSegmenti = false;
				else if (u > 0.0d & u < dist)
					argPointIntoSegmenti = true;
			}

			return argPointIntoSegmenti;
		}

		/// <summary>
		/// Writes each segment's line as a·x + b·y = d with normal (−dy, dx); for (0,0)–(2,2) that
		/// is −2x + 2y = 0. The lines' intersection counts only if PointIntoSegmenti accepts it on
		/// both segments, and xInt, yInt may be written even when the result is false.
		/// </summary>
		private bool SegSegIntersection(ref double xB1, ref double yB1, ref double xE1, ref double yE1, // координаты отрезка 1
		ref double xB2, ref double yB2, ref double xE2, ref double yE2, // координаты отрезка 2
		ref double xInt, ref double yInt) // координата точки пересечения
		{
			bool argSegSegIntersection = default;
			double a1, b1, d1, a2, b2, d2;
			a1 = -(yE1 - yB1);
			b1 = xE1 - xB1;
			d1 = a1 * xB1 + b1 * yB1;
			a2 = -(yE2 - yB2);
			b2 = xE2 - xB2;
			d2 = a2 * xB2 + b2 * yB2;
			bool solved = SysLine(ref a1, ref b1, ref d1, ref a2, ref b2, ref d2, ref xInt, ref yInt);
			if (solved)
			{
				if (PointIntoSegmenti(ref xB1, ref yB1, ref xE1, ref yE1, ref xInt, ref yInt) & PointIntoSegmenti(ref xB2, ref yB2, ref xE2, ref yE2, ref xInt, ref yInt))
					argSegSegIntersection = true;
				else
				{
					argSegSegIntersection = false;
				}
			}
			else
			{
				argSegSegIntersection = false;
			}

			return argSegSegIntersection;
		}

		/// <summary>
		/// Intersects the infinite line through (x1,y1) at angle fi with the circle. v is the
		/// centre's projection along the line, u is its distance from the line, and the hits lie at
		/// v ± h along the line. Example: point (0,0), fi 0, centre (5,1), R 2 give v 5, u 1, h √3,
		/// and hits at x 5 ± 1.73, y 0.
		/// </summary>
		private bool LineCircIntersection(ref double x1, ref double y1, ref double fi, // координаты точки и угол прямой наклона
			 ref double xc, ref double yc, ref double R, // координаты центра и радиус окружности
			 ref double xInt1, ref double yInt1, ref double xInt2, ref double yInt2) // координаты точек пересечения
		{
			double sinA = Math.Sin(fi);
			double cosA = Math.Cos(fi);
			double v = (yc - y1) * sinA + (xc - x1) * cosA; // расстояние от центра до прямой вдоль лезвия
			double u = (yc - y1) * cosA - (xc - x1) * sinA; // расстояние до прямой по нормали

			if (Math.Abs(u) > Math.Abs(R) + Eps)
				return false; // пересечения прямой и окружности нет
			// Abs keeps the root real when |u| exceeds R by less than Eps, which gives a touching
			// point.
			double h = Math.Sqrt(Math.Abs(R * R - u * u));
			// h - дельта смещения вдоль лезвия точек пересечения
			double v1 = 0.0d; // координата пересечения от перпендикуляра к лезвию
			double dv; // смещение пересечений вдоль лезвия
			dv = v + h;
			xInt1 = x1 + dv * cosA - v1 * sinA;
			yInt1 = y1 + dv * sinA + v1 * cosA;
			dv = v - h;
			xInt2 = x1 + dv * cosA - v1 * sinA;
			yInt2 = y1 + dv * sinA + v1 * cosA;
			return true;
		}

		// принадлежит ли точка xP, yP дуге Segm
		private bool PointOnArc(ref Segment Segm, ref double xP, ref double yP) // координаты точки
		{
			// Accepts points within Eps of the arc's radius whose angle, measured from the start
			// in the direction set by Rot, lies after the start and up to the end. With Rot −1
			// both angles are mirrored to 2π minus themselves, so the sweep runs the opposite way.
			bool argPointOnArc = default;
			double sinB1, cosB1, sinB2, cosB2, angEnd;
			double xBeg = Segm.xyBeg.v0;
			double yBeg = Segm.xyBeg.v1;
			double xEnd = Segm.xyEnd.v0;
			double yEnd = Segm.xyEnd.v1;
			double xCent = Segm.xyCent.v0;
			double yCent = Segm.xyCent.v1;
			double R = Math.Abs(Segm.R);
			short Rot = Segm.Rot;
			double rR = Math.Sqrt(Math.Pow(xP - xCent, 2.0d) + Math.Pow(yP - yCent, 2.0d));
			if (Math.Abs(rR - R) > Eps)
				return false;
			// Rotating by the start direction puts the start at angle 0, so the range test needs
			// no wrap-around; with Rot 1 the start itself fails the lower bound.
			sinB1 = (yBeg - yCent) / R; cosB1 = (xBeg - xCent) / R;
			// координаты точек в системе, повернутой на угол начала дуги
			double uEnd = (yEnd - yCent) * sinB1 + (xEnd - xCent) * cosB1;
			double vEnd = (yEnd - yCent) * cosB1 - (xEnd - xCent) * sinB1;
			double uP = (yP - yCent) * sinB1 + (xP - xCent) * cosB1;
			double vP = (yP - yCent) * cosB1 - (xP - xCent) * sinB1;
			sinB2 = vEnd / R; cosB2 = uEnd / R;
			angEnd = Angle(ref sinB2, ref cosB2);
			double sinB = vP / R; double cosB = uP / R;
			double angP = Angle(ref sinB, ref cosB);
			if (Rot == -1)
			{
				angEnd = 6.28318530717958d - angEnd;
				angP = 6.28318530717958d - angP;
			}
			if (angP > Eps & angP < angEnd + Eps)
				argPointOnArc = true;
			else
			{
				argPointOnArc = false;
			}

			return argPointOnArc;
		}
	}
}
