/*
 * Finds where two contours built from Line, Arc and Circle segments cross, and records each
 * crossing point together with the indices of the two segments that meet there. RunIntersect calls
 * CalcIntersection, which pairs every segment of the first contour with every segment of the
 * second. Pairs that cannot meet or that coincide are dropped, and each remaining pair goes to a
 * line–line, circle–circle or line–circle solver. Arc results are filtered by PointOnArc and line
 * results by PointIntoSegmenti. Found points are appended to the IntersTwoCont arrays, and their
 * count ends up in NumInt.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ChainTool
{
    /// <summary>
    /// Holds no fields; every method works only on its arguments and on the Module1 tolerance, so
    /// one instance can serve any number of contour pairs.
    /// </summary>
    internal class DefineIntersections
    {
        // Performs search the intersections for two loops
        public bool RunIntersect(ref ChainTool.Contour Cont1, ref ChainTool.Contour Cont2, ref ChainTool.IntersTwoCont Inter)
        {
            // CalcIntersection fills IntCount through ref, and its final value equals
            // Inter.NumInt, so the result is true exactly when at least one point was recorded; an
            // overflow thrown by the checked cast to short passes straight through to the caller.
            int IntCount = 0;
            this.CalcIntersection(ref Cont1, ref Cont2, ref Inter, ref IntCount);
            if (IntCount < 1)
            {
                return false;
            }
            return true;
        }

        // Calculation of the intersections of segments
        private void CalcIntersection(ref ChainTool.Contour Cont1, ref ChainTool.Contour Cont2, ref ChainTool.IntersTwoCont Inter, ref int IntCount)
        {
            // Fields of the current first-contour segment are copied into locals so they can be
            // passed by ref to the solvers below.
            double xB1 = 0;
            double yB1 = 0;
            double xE1 = 0;
            double yE1 = 0;
            double xCent1 = 0;
            double yCent1 = 0;
            double xMid1 = 0;
            double yMid1 = 0;
            double Rad1 = 0.0;
            double Len1 = 0.0;
            double Xmax = 0;
            double xmin = 0;
            double ymax = 0;
            double ymin = 0;
            // Copies of the segments just before and after the current one in the first contour;
            // their end points and types feed the neighbour coincidence checks further down.
            double xB1Prev = 0;
            double yB1Prev = 0;
            double xE1Prev = 0;
            double yE1Prev = 0;
            double xCent1Prev = 0;
            double yCent1Prev = 0;
            double xMid1Prev = 0;
            double yMid1Prev = 0;
            double Rad1Prev = 0.0;
            double Len1Prev = 0.0;
            double ang1Prev = 0.0;
            short Rot1Prev = 0;

            double xB1Next = 0;
            double yB1Next = 0;
            double xE1Next = 0;
            double yE1Next = 0;
            double xCent1Next = 0;
            double yCent1Next = 0;
            double xMid1Next = 0;
            double yMid1Next = 0;
            double Rad1Next = 0.0;
            double Len1Next = 0.0;
            double ang1Next = 0.0;
            short Rot1Next = 0;

            double ang1 = 0.0;

            // Receive up to two solution points from each solver: xInt/yInt is the first point and
            // XInt2/YInt2 the second.
            double xInt = 0;
            double yInt = 0;
            double XInt2 = 0;
            double YInt2 = 0;
            double cos, cosi;
            bool _InArcPrev;
            bool _InArc;
            short Rot1 = 0;
            string SegType;
            string SegTypePrev = "";
            string SegTypeNext = "";
            string SegType2;

            double xBeg2 = 0;
            double yBeg2 = 0;
            double xEnd2 = 0;
            double yEnd2 = 0;
            double xCent2 = 0;
            double yCent2 = 0;
            double xMid2 = 0;
            double yMid2 = 0;
            double Rad2 = 0.0;
            double Len2 = 0.0;

            int K;
            double ang2 = 0.0;
            short Rot2 = 0;
            int cnt;
            // IntCount starts at zero and also serves as the next free index in every Inter array.
            IntCount = 0;
            double dis, dis2;
            // With NumSegm of 0 or less, loopTo is negative and the loop body never runs, so
            // NumInt is set to 0 and the Inter arrays are left as they were.
            int loopTo = checked(Cont1.NumSegm - 1);
            for (cnt = 0; cnt <= loopTo; cnt++)
            {
                ChainTool.Segment[] withBlock = Cont1.Segm;
                SegType = withBlock[cnt].SegType;
                xB1 = withBlock[cnt].xyBeg.v0;
                yB1 = withBlock[cnt].xyBeg.v1;
                xE1 = withBlock[cnt].xyEnd.v0;
                yE1 = withBlock[cnt].xyEnd.v1;
                Len1 = withBlock[cnt].l;
                ang1 = withBlock[cnt].Alp.v0;
                xCent1 = withBlock[cnt].xyCent.v0;
                yCent1 = withBlock[cnt].xyCent.v1;
                xMid1 = withBlock[cnt].xyMid.v0;
                yMid1 = withBlock[cnt].xyMid.v1;
                Rad1 = withBlock[cnt].R;
                Rot1 = withBlock[cnt].Rot;

                // The axis-aligned box of a Line is kept for the quick rejection test against
                // Lines of the second contour. For Arc and Circle segments the box keeps values
                // from an earlier Line, but it is not read, because that test runs only for
                // Line–Line pairs.
                if (Operators.CompareString(SegType, "Line", false) == 0)
                {
                    if (xB1 > xE1)
                    {
                        Xmax = xB1;
                        xmin = xE1;
                    }
                    else
                    {
                        Xmax = xE1;
                        xmin = xB1;
                    }

                    if (yB1 > yE1)
                    {
                        ymax = yB1;
                        ymin = yE1;
                    }
                    else
                    {
                        ymax = yE1;
                        ymin = yB1;
                    }
                }

                // Cleared on every pass, so segment 0 has no predecessor type and the
                // previous-segment coincidence check below cannot match for it.
                SegTypePrev = "";
                if (cnt > 0)
                {
                    ChainTool.Segment[] withBlock1 = Cont1.Segm;
                    var obj1 = checked(cnt - 1);
                    SegTypePrev = withBlock1[obj1].SegType;
                    xB1Prev = withBlock1[obj1].xyBeg.v0;
                    yB1Prev = withBlock1[obj1].xyBeg.v1;
                    xE1Prev = withBlock1[obj1].xyEnd.v0;
                    yE1Prev = withBlock1[obj1].xyEnd.v1;
                    Len1Prev = withBlock1[obj1].l;
                    ang1Prev = withBlock1[obj1].Alp.v0;
                    xCent1Prev = withBlock1[obj1].xyCent.v0;
                    yCent1Prev = withBlock1[obj1].xyCent.v1;
                    xMid1Prev = withBlock1[obj1].xyMid.v0;
                    yMid1Prev = withBlock1[obj1].xyMid.v1;
                    Rad1Prev = withBlock1[obj1].R;
                    Rot1Prev = withBlock1[obj1].Rot;

                }

                // The last segment (cnt = NumSegm − 1) gets no successor; the contour is not
                // wrapped, so the last and first segments are not treated as neighbours here.
                SegTypeNext = "";
                if (cnt < checked(Cont1.NumSegm - 1))
                {
                    ChainTool.Segment[] withBlock2 = Cont1.Segm;
                    var obj2 = checked(cnt + 1);
                    SegTypeNext = withBlock2[obj2].SegType;
                    xB1Next = withBlock2[obj2].xyBeg.v0;
                    yB1Next = withBlock2[obj2].xyBeg.v1;
                    xE1Next = withBlock2[obj2].xyEnd.v0;
                    yE1Next = withBlock2[obj2].xyEnd.v1;
                    Len1Next = withBlock2[obj2].l;
                    ang1Next = withBlock2[obj2].Alp.v0;
                    xCent1Next = withBlock2[obj2].xyCent.v0;
                    yCent1Next = withBlock2[obj2].xyCent.v1;
                    xMid1Next = withBlock2[obj2].xyMid.v0;
                    yMid1Next = withBlock2[obj2].xyMid.v1;
                    Rad1Next = withBlock2[obj2].R;
                    Rot1Next = withBlock2[obj2].Rot;
                }

                // Every segment of the second contour is tested against the current one, giving
                // NumSegm1 × NumSegm2 pairs in all; each K reloads segment K's fields.
                int loopTo1 = checked(Cont2.NumSegm - 1);
                for (K = 0; K <= loopTo1; K++)
                {
                    ChainTool.Segment[] withBlock3 = Cont2.Segm;
                    var obj3 = K;
                    SegType2 = withBlock3[obj3].SegType;
                    xBeg2 = withBlock3[obj3].xyBeg.v0;
                    yBeg2 = withBlock3[obj3].xyBeg.v1;
                    xEnd2 = withBlock3[obj3].xyEnd.v0;
                    yEnd2 = withBlock3[obj3].xyEnd.v1;
                    Len2 = withBlock3[obj3].l;
                    ang2 = withBlock3[obj3].Alp.v0;
                    xCent2 = withBlock3[obj3].xyCent.v0;
                    yCent2 = withBlock3[obj3].xyCent.v1;
                    xMid2 = withBlock3[obj3].xyMid.v0;
                    yMid2 = withBlock3[obj3].xyMid.v1;
                    Rad2 = withBlock3[obj3].R;
                    Rot2 = withBlock3[obj3].Rot;

                    // Line–Line rejection: if both ends of the second line lie beyond the same
                    // side of the first line's box widened by Module1.Eps, the lines cannot meet.
                    // Example: a box with x in [0, 2] and a second line with x from 3 to 5 is
                    // skipped by the first test.
                    if (Operators.CompareString(SegType, "Line", false) == 0 & Operators.CompareString(SegType2, "Line", false) == 0)
                    {
                        if (xBeg2 > Xmax + Module1.Eps & xEnd2 > Xmax + Module1.Eps)
                        {
                            continue;
                        }
                        if (xBeg2 < xmin - Module1.Eps & xEnd2 < xmin - Module1.Eps)
                        {
                            continue;
                        }
                        if (yBeg2 > ymax + Module1.Eps & yEnd2 > ymax + Module1.Eps)
                        {
                            continue;
                        }
                        if (yBeg2 < ymin - Module1.Eps & yEnd2 < ymin - Module1.Eps)
                        {
                            continue;
                        }
                    }

                    // Any first-segment type other than Line against a Line of the second contour:
                    // when both line ends lie more than Module1.Eps inside the circle, the segment
                    // cannot reach the curve and the pair is skipped.
                    if (Operators.CompareString(SegType, "Line", false) != 0 & Operators.CompareString(SegType2, "Line", false) == 0)
                    {
                        dis = Math.Sqrt(Math.Pow(xBeg2 - xCent1, 2.0) + Math.Pow(yBeg2 - yCent1, 2.0));
                        dis2 = Math.Sqrt(Math.Pow(xEnd2 - xCent1, 2.0) + Math.Pow(yEnd2 - yCent1, 2.0));
                        if (dis < Rad1 - Module1.Eps & dis2 < Rad1 - Module1.Eps)
                        {
                            continue;
                        }
                        // Unit direction of the second line, taken from its end points and its
                        // length Len2. dis becomes the signed perpendicular distance of the first
                        // centre from that line, positive on the left of Beg→End. Example: line
                        // (0,0)→(10,0), centre (3,7), radius 5: dis = 7·1 − 3·0 = 7 > 5, so the
                        // pair is skipped. A centre on the right gives a negative dis, and this
                        // test does not reject it.
                        cosi = (yEnd2 - yBeg2) / Len2;
                        cos = (xEnd2 - xBeg2) / Len2;
                        dis = (yCent1 - yBeg2) * cos - (xCent1 - xBeg2) * cosi;
                        if (dis > Rad1 + Module1.Eps)
                        {
                            continue;
                        }
                    }

                    // Mirror of the check above with the roles swapped: the first contour's Line
                    // against the second contour's curve, using Len1 and the first line's
                    // direction.
                    if (Operators.CompareString(SegType, "Line", false) == 0 & Operators.CompareString(SegType2, "Line", false) != 0)
                    {
                        dis = Math.Sqrt(Math.Pow(xB1 - xCent2, 2.0) + Math.Pow(yB1 - yCent2, 2.0));
                        dis2 = Math.Sqrt(Math.Pow(xE1 - xCent2, 2.0) + Math.Pow(yE1 - yCent2, 2.0));
                        if (dis < Rad2 - Module1.Eps & dis2 < Rad2 - Module1.Eps)
                        {
                            continue;
                        }
                        cosi = (yE1 - yB1) / Len1;
                        cos = (xE1 - xB1) / Len1;
                        dis = (yCent2 - yB1) * cos - (xCent2 - xB1) * cosi;
                        if (dis > Rad2 + Module1.Eps)
                        {
                            continue;
                        }
                    }

                    // Two circles whose centres match within Module1.Eps are skipped whatever
                    // their radii, because such circles either coincide or have no isolated
                    // crossing points.
                    if (Operators.CompareString(SegType, "Circle", false) == 0 & Operators.CompareString(SegType2, "Circle", false) == 0)
                    {
                        if (Math.Abs(xCent1 - xCent2) < Module1.Eps & Math.Abs(yCent1 - yCent2) < Module1.Eps)
                        {
                            continue;
                        }
                    }

                    // A second-contour Line that matches the current Line end to end, in the same
                    // or in reversed direction, overlaps it completely and is skipped, so an
                    // overlap produces no points.
                    if (Operators.CompareString(SegType, "Line", false) == 0 & Operators.CompareString(SegType2, "Line", false) == 0)
                    {
                        if (Math.Abs(xB1 - xBeg2) < Module1.Eps & Math.Abs(yB1 - yBeg2) < Module1.Eps & Math.Abs(xE1 - xEnd2) < Module1.Eps & Math.Abs(yE1 - yEnd2) < Module1.Eps)
                        {
                            continue;
                        }
                        if (Math.Abs(xB1 - xEnd2) < Module1.Eps & Math.Abs(yB1 - yEnd2) < Module1.Eps & Math.Abs(xE1 - xBeg2) < Module1.Eps & Math.Abs(yE1 - yBeg2) < Module1.Eps)
                        {
                            continue;
                        }
                    }

                    // The same end-to-end match against the previous first-contour segment: if
                    // segment K duplicates that neighbour, the pair (cnt, K) is skipped, whatever
                    // the current segment's type.
                    if (Operators.CompareString(SegTypePrev, "Line", false) == 0 & Operators.CompareString(SegType2, "Line", false) == 0)
                    {
                        if (Math.Abs(xB1Prev - xBeg2) < Module1.Eps & Math.Abs(yB1Prev - yBeg2) < Module1.Eps & Math.Abs(xE1Prev - xEnd2) < Module1.Eps & Math.Abs(yE1Prev - yEnd2) < Module1.Eps)
                        {
                            continue;
                        }
                        if (Math.Abs(xB1Prev - xEnd2) < Module1.Eps & Math.Abs(yB1Prev - yEnd2) < Module1.Eps & Math.Abs(xE1Prev - xBeg2) < Module1.Eps & Math.Abs(yE1Prev - yBeg2) < Module1.Eps)
                        {
                            continue;
                        }
                    }

                    // The same test against the next first-contour segment.
                    if (Operators.CompareString(SegTypeNext, "Line", false) == 0 & Operators.CompareString(SegType2, "Line", false) == 0)
                    {
                        if (Math.Abs(xB1Next - xBeg2) < Module1.Eps & Math.Abs(yB1Next - yBeg2) < Module1.Eps & Math.Abs(xE1Next - xEnd2) < Module1.Eps & Math.Abs(yE1Next - yEnd2) < Module1.Eps)
                        {
                            continue;
                        }
                        if (Math.Abs(xB1Next - xEnd2) < Module1.Eps & Math.Abs(yB1Next - yEnd2) < Module1.Eps & Math.Abs(xE1Next - xBeg2) < Module1.Eps & Math.Abs(yE1Next - yBeg2) < Module1.Eps)
                        {
                            continue;
                        }
                    }

                    // Two full circles: both solver points are recorded. When the circles touch,
                    // the two points coincide, so the contact is stored twice.
                    if (Operators.CompareString(SegType, "Circle", false) == 0 & Operators.CompareString(SegType2, "Circle", false) == 0)
                    {
                        if (CircCircIntersection(ref xCent1, ref yCent1, ref Rad1, ref xCent2, ref yCent2, ref Rad2, ref xInt, ref yInt, ref XInt2, ref YInt2))
                        {
                            // Each array grows by one element. Utils.CopyArray keeps the entries
                            // already stored, as ReDim Preserve does, and then the new slot at
                            // index IntCount receives the point, cnt (index in the first contour)
                            // and K (index in the second). After the increment, all four arrays
                            // have length IntCount.
                            Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                            Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                            Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                            Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                            Inter.IndInt1[IntCount] = cnt;
                            Inter.IndInt2[IntCount] = K;
                            Inter.xInt[IntCount] = xInt;
                            Inter.yInt[IntCount] = yInt;
                            IntCount = checked(IntCount + 1);

                            // The second solver point is appended the same way.
                            Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                            Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                            Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                            Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                            Inter.IndInt1[IntCount] = cnt;
                            Inter.IndInt2[IntCount] = K;
                            Inter.xInt[IntCount] = XInt2;
                            Inter.yInt[IntCount] = YInt2;
                            IntCount = checked(IntCount + 1);
                        }
                    }

                    // Two lines: SegSegIntersection yields at most one point, which it has already
                    // checked against both segments.
                    if (Operators.CompareString(SegType, "Line", false) == 0 & Operators.CompareString(SegType2, "Line", false) == 0)
                    {
                        if (SegSegIntersection(ref xB1, ref yB1, ref xE1, ref yE1, ref xBeg2, ref yBeg2, ref xEnd2, ref yEnd2, ref xInt, ref yInt))
                        {
                            Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                            Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                            Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                            Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                            Inter.IndInt1[IntCount] = cnt;
                            Inter.IndInt2[IntCount] = K;
                            Inter.xInt[IntCount] = xInt;
                            Inter.yInt[IntCount] = yInt;
                            IntCount = checked(IntCount + 1);
                        }
                    }

                    // Two arcs: each crossing point of the full circles is kept only if it lies on
                    // both arcs. The two candidates are tested separately, so this pair adds zero,
                    // one or two entries.
                    if (Operators.CompareString(SegType, "Arc", false) == 0 & Operators.CompareString(SegType2, "Arc", false) == 0)
                    {
                        if (CircCircIntersection(ref xCent1, ref yCent1, ref Rad1, ref xCent2, ref yCent2, ref Rad2, ref xInt, ref yInt, ref XInt2, ref YInt2))
                        {
                            // Here _InArcPrev holds the test against the first contour's arc and
                            // _InArc the test against the second contour's arc.
                            _InArcPrev = PointOnArc(ref Cont1.Segm[cnt], ref xInt, ref yInt);
                            _InArc = PointOnArc(ref Cont2.Segm[K], ref xInt, ref yInt);
                            if (_InArcPrev & _InArc)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = xInt;
                                Inter.yInt[IntCount] = yInt;
                                IntCount = checked(IntCount + 1);
                            }
                            _InArcPrev = PointOnArc(ref Cont1.Segm[cnt], ref XInt2, ref YInt2);
                            _InArc = PointOnArc(ref Cont2.Segm[K], ref XInt2, ref YInt2);
                            if (_InArcPrev & _InArc)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = XInt2;
                                Inter.yInt[IntCount] = YInt2;
                                IntCount = checked(IntCount + 1);
                            }
                        }
                    }

                    // Circle against arc: only the arc needs filtering, since every point found
                    // lies on the full circle.
                    if (Operators.CompareString(SegType, "Circle", false) == 0 & Operators.CompareString(SegType2, "Arc", false) == 0)
                    {
                        if (CircCircIntersection(ref xCent1, ref yCent1, ref Rad1, ref xCent2, ref yCent2, ref Rad2, ref xInt, ref yInt, ref XInt2, ref YInt2))
                        {
                            _InArc = PointOnArc(ref Cont2.Segm[K], ref xInt, ref yInt);
                            if (_InArc)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = xInt;
                                Inter.yInt[IntCount] = yInt;
                                IntCount = checked(IntCount + 1);
                            }
                            _InArc = PointOnArc(ref Cont2.Segm[K], ref XInt2, ref YInt2);
                            if (_InArc)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = XInt2;
                                Inter.yInt[IntCount] = YInt2;
                                IntCount = checked(IntCount + 1);
                            }
                        }
                    }

                    // Arc against circle: the mirror case, which filters by the first contour's
                    // arc.
                    if (Operators.CompareString(SegType, "Arc", false) == 0 & Operators.CompareString(SegType2, "Circle", false) == 0)
                    {
                        if (CircCircIntersection(ref xCent1, ref yCent1, ref Rad1, ref xCent2, ref yCent2, ref Rad2, ref xInt, ref yInt, ref XInt2, ref YInt2))
                        {
                            _InArcPrev = PointOnArc(ref Cont1.Segm[cnt], ref xInt, ref yInt);
                            if (_InArcPrev)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = xInt;
                                Inter.yInt[IntCount] = yInt;
                                IntCount = checked(IntCount + 1);
                            }
                            _InArcPrev = PointOnArc(ref Cont1.Segm[cnt], ref XInt2, ref YInt2);
                            if (_InArcPrev)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = XInt2;
                                Inter.yInt[IntCount] = YInt2;
                                IntCount = checked(IntCount + 1);
                            }
                        }
                    }

                    // Line against arc: the line is taken as the infinite line through its begin
                    // point at angle Alp.v0, used in radians through Math.Sin and Math.Cos.
                    // Because the solver ignores segment ends, PointIntoSegmenti restores them,
                    // and PointOnArc checks the arc's extent.
                    if (Operators.CompareString(SegType, "Line", false) == 0 & Operators.CompareString(SegType2, "Arc", false) == 0)
                    {
                        if (LineCircIntersection(ref xB1, ref yB1, ref ang1, ref xCent2, ref yCent2, ref Rad2, ref xInt, ref yInt, ref XInt2, ref YInt2))
                        {
                            _InArcPrev = PointIntoSegmenti(ref xB1, ref yB1, ref xE1, ref yE1, ref xInt, ref yInt);
                            _InArc = PointOnArc(ref Cont2.Segm[K], ref xInt, ref yInt);
                            if (_InArcPrev & _InArc)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = xInt;
                                Inter.yInt[IntCount] = yInt;
                                IntCount = checked(IntCount + 1);
                            }
                            _InArcPrev = PointIntoSegmenti(ref xB1, ref yB1, ref xE1, ref yE1, ref XInt2, ref YInt2);
                            _InArc = PointOnArc(ref Cont2.Segm[K], ref XInt2, ref YInt2);
                            if (_InArcPrev & _InArc)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = XInt2;
                                Inter.yInt[IntCount] = YInt2;
                                IntCount = checked(IntCount + 1);
                            }
                        }
                    }

                    // Line against circle: only the segment bounds need checking.
                    if (Operators.CompareString(SegType, "Line", false) == 0 & Operators.CompareString(SegType2, "Circle", false) == 0)
                    {
                        if (LineCircIntersection(ref xB1, ref yB1, ref ang1, ref xCent2, ref yCent2, ref Rad2, ref xInt, ref yInt, ref XInt2, ref YInt2))
                        {
                            _InArcPrev = PointIntoSegmenti(ref xB1, ref yB1, ref xE1, ref yE1, ref xInt, ref yInt);
                            if (_InArcPrev)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = xInt;
                                Inter.yInt[IntCount] = yInt;
                                IntCount = checked(IntCount + 1);
                            }
                            _InArcPrev = PointIntoSegmenti(ref xB1, ref yB1, ref xE1, ref yE1, ref XInt2, ref YInt2);
                            if (_InArcPrev)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = XInt2;
                                Inter.yInt[IntCount] = YInt2;
                                IntCount = checked(IntCount + 1);
                            }
                        }
                    }

                    // First-contour Arc against a second-contour Line: the line now comes from the
                    // second contour and the circle from the first, while the stored indices stay
                    // cnt and K.
                    if (Operators.CompareString(SegType, "Arc", false) == 0 & Operators.CompareString(SegType2, "Line", false) == 0)
                    {
                        if (LineCircIntersection(ref xBeg2, ref yBeg2, ref ang2, ref xCent1, ref yCent1, ref Rad1, ref xInt, ref yInt, ref XInt2, ref YInt2))
                        {
                            _InArcPrev = PointIntoSegmenti(ref xBeg2, ref yBeg2, ref xEnd2, ref yEnd2, ref xInt, ref yInt);
                            _InArc = PointOnArc(ref Cont1.Segm[cnt], ref xInt, ref yInt);
                            if (_InArcPrev & _InArc)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = xInt;
                                Inter.yInt[IntCount] = yInt;
                                IntCount = checked(IntCount + 1);
                            }
                            _InArcPrev = PointIntoSegmenti(ref xBeg2, ref yBeg2, ref xEnd2, ref yEnd2, ref XInt2, ref YInt2);
                            _InArc = PointOnArc(ref Cont1.Segm[cnt], ref XInt2, ref YInt2);
                            if (_InArcPrev & _InArc)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = XInt2;
                                Inter.yInt[IntCount] = YInt2;
                                IntCount = checked(IntCount + 1);
                            }
                        }
                    }

                    // Circle against line, the mirror of the Line–Circle case.
                    if (Operators.CompareString(SegType, "Circle", false) == 0 & Operators.CompareString(SegType2, "Line", false) == 0)
                    {
                        if (LineCircIntersection(ref xBeg2, ref yBeg2, ref ang2, ref xCent1, ref yCent1, ref Rad1, ref xInt, ref yInt, ref XInt2, ref YInt2))
                        {
                            _InArcPrev = PointIntoSegmenti(ref xBeg2, ref yBeg2, ref xEnd2, ref yEnd2, ref xInt, ref yInt);
                            if (_InArcPrev)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = xInt;
                                Inter.yInt[IntCount] = yInt;
                                IntCount = checked(IntCount + 1);
                            }
                            _InArcPrev = PointIntoSegmenti(ref xBeg2, ref yBeg2, ref xEnd2, ref yEnd2, ref XInt2, ref YInt2);
                            if (_InArcPrev)
                            {
                                Inter.xInt = (double[])Utils.CopyArray(Inter.xInt, new double[checked(IntCount + 1)]);
                                Inter.yInt = (double[])Utils.CopyArray(Inter.yInt, new double[checked(IntCount + 1)]);
                                Inter.IndInt1 = (int[])Utils.CopyArray(Inter.IndInt1, new int[checked(IntCount + 1)]);
                                Inter.IndInt2 = (int[])Utils.CopyArray(Inter.IndInt2, new int[checked(IntCount + 1)]);
                                Inter.IndInt1[IntCount] = cnt;
                                Inter.IndInt2[IntCount] = K;
                                Inter.xInt[IntCount] = XInt2;
                                Inter.yInt[IntCount] = YInt2;
                                IntCount = checked(IntCount + 1);
                            }
                        }
                    }
                }
            }

            // Pairs whose type names, compared case-sensitively, are not Line, Arc or Circle reach
            // none of the branches above and add nothing. The checked cast throws
            // OverflowException for more than 32767 points instead of wrapping.
            Inter.NumInt = checked((short)IntCount);
        }


        // Calculation of the angle
        private double Angle(ref double sinB, ref double cosB)
        {
            // Returns the angle in [0, 2π) whose sine and cosine are sinB and cosB, using its own
            // tolerance of 1E-13 rather than Module1.Eps. Apart from the near-zero tests, only the
            // signs and the ratio of the two inputs matter.
            double Angle = 0;
            double eps = 1E-13;

            // Cosine near zero: a positive sine gives π/2; anything else, including both inputs
            // near zero, gives 3π/2.
            bool IfStop = Math.Abs(cosB) < eps;
            if (IfStop)
            {
                IfStop = sinB > eps;
                if (IfStop)
                    Angle = 1.570796326794895;
                else
                    Angle = 4.712388980384685;
            }
            else
            {
                // Sine near zero: a positive cosine gives 0 and anything else gives Module1.Pi.
                IfStop = Math.Abs(sinB) < eps;
                if (IfStop)
                {
                    IfStop = cosB > eps;
                    if (IfStop)
                        Angle = 0;
                    else
                        Angle = Module1.Pi;
                }
                else
                {
                    // General case, one quadrant at a time. Math.Atan returns values in (−π/2,
                    // π/2), so the second and third quadrants add π and the fourth adds
                    // 6.28318530717958, which is 2π to the digits written. Example: sinB −0.5,
                    // cosB 0.866 gives Atan(−0.577) = −0.5236, plus 6.2832 = 5.7596.
                    IfStop = sinB >= 0 & cosB > 0;
                    if (IfStop)
                        Angle = Math.Atan(sinB / cosB);
                    else
                    {
                        IfStop = sinB >= 0 & cosB < 0;
                        if (IfStop)
                            Angle = Module1.Pi + Math.Atan(sinB / cosB);
                        else
                        {
                            IfStop = sinB < 0 & cosB < 0;
                            if (IfStop)
                                Angle = Module1.Pi + Math.Atan(sinB / cosB);
                            else
                            {
                                IfStop = sinB < 0 & cosB > 0;
                                if (IfStop)
                                    Angle = 6.28318530717958 + Math.Atan(sinB / cosB);
                            }
                        }
                    }
                }
            }
            return Angle;
        }



        // Determination of the sign of the number
        private double Sign(ref double y)
        {
            // Returns −1, 0 or 1, and any magnitude below Module1.Eps counts as zero, so −0.5·Eps
            // gives 0. A NaN fails every comparison and also yields 0.
            double Sign = 0;

            bool IfStop = Math.Abs(y) < Module1.Eps;
            if (IfStop)
                Sign = 0;
            else
            {
                IfStop = y < 0;
                if (IfStop)
                    Sign = -1;
                else
                {
                    IfStop = y > 0;
                    if (IfStop)
                        Sign = 1;
                }
            }
            return Sign;
        }


        // Calculation of intersections of two segments
        private bool SegSegIntersection(ref double xB1, ref double yB1, ref double xE1, ref double yE1, ref double xB2, ref double yB2, ref double xE2, ref double yE2, ref double xInt, ref double yInt)
        {
            // Each line is written as a·x + b·y = d with normal (a, b) = (−Δy, Δx), and d comes
            // from the begin point. Example: (0,0)→(2,0) gives a 0, b 2, d 0; (1,−1)→(1,1) gives a
            // −2, b 0, d −2; SysLine then solves to (1, 0), which lies on both segments.
            double a1 = -(yE1 - yB1);
            double b1 = xE1 - xB1;
            double d1 = a1 * xB1 + b1 * yB1;

            double a2 = -(yE2 - yB2);
            double b2 = xE2 - xB2;
            double d2 = a2 * xB2 + b2 * yB2;

            // SysLine returns false for lines that are parallel within its determinant tolerance,
            // and it writes xInt and yInt only on success.
            bool SegSegIntersection = SysLine(ref a1, ref b1, ref d1, ref a2, ref b2, ref d2, ref xInt, ref yInt);

            bool IfStop;
            if (SegSegIntersection)
            {
                // The solution is a point of the infinite lines; it counts only if
                // PointIntoSegmenti places it on both segments, with end points accepted within
                // Module1.Eps.
                IfStop = PointIntoSegmenti(ref xB1, ref yB1, ref xE1, ref yE1, ref xInt, ref yInt) & PointIntoSegmenti(ref xB2, ref yB2, ref xE2, ref yE2, ref xInt, ref yInt);
                if (IfStop)
                    SegSegIntersection = true;
                else
                    SegSegIntersection = false;
            }
            else
            {
                // Parallel lines: a contact is reported only at the first segment's end point.
                // That happens when this end matches the second segment's begin while the far ends
                // differ, or matches its end while the begin points differ. The far-end test keeps
                // a segment from matching itself or its exact reverse. Both tests run, and the
                // second writes the same point.
                SegSegIntersection = false;
                IfStop = Math.Abs(xE1 - xB2) < Module1.Eps & Math.Abs(yE1 - yB2) < Module1.Eps;
                if (IfStop)
                {
                    IfStop = Math.Abs(xB1 - xE2) > Module1.Eps | Math.Abs(yB1 - yE2) > Module1.Eps;
                    if (IfStop)
                    {
                        xInt = xE1;
                        yInt = yE1;
                        SegSegIntersection = true;
                    }
                }

                IfStop = Math.Abs(xE1 - xE2) < Module1.Eps & Math.Abs(yE1 - yE2) < Module1.Eps;
                if (IfStop)
                {
                    IfStop = Math.Abs(xB1 - xB2) > Module1.Eps | Math.Abs(yB1 - yB2) > Module1.Eps;
                    if (IfStop)
                    {
                        xInt = xE1;
                        yInt = yE1;
                        SegSegIntersection = true;
                    }
                }
            }
            return SegSegIntersection;
        }


        // Calculation of intersections of two circles
        private bool CircCircIntersection(ref double xc1, ref double yc1, ref double R1, ref double xc2, ref double yc2, ref double R2, ref double xInt1, ref double yInt1, ref double xInt2, ref double yInt2)
        {
            double l, cos, sin, fi;
            // The radii are used as absolute values, so a negative radius gives the same result as
            // a positive one.
            double R1a = Math.Abs(R1);
            double R2a = Math.Abs(R2);

            l = Math.Sqrt((xc2 - xc1) * (xc2 - xc1) + (yc2 - yc1) * (yc2 - yc1));

            // No intersection when the centres are farther apart than the sum of the radii, when
            // the circles coincide (same centre and same radius within Module1.Eps), or when one
            // circle lies inside the other without touching it.
            bool IfStop = Math.Abs(l) > R1a + R2a + Module1.Eps;
            if (IfStop)
                return false;

            IfStop = Math.Abs(l) < Module1.Eps & Math.Abs(R1a - R2a) < Module1.Eps;
            if (IfStop)
                return false;

            IfStop = l < Math.Abs(R1a - R2a) - Module1.Eps;
            if (IfStop)
                return false;

            // (cos, sin) is the unit vector from the first centre toward the second.
            sin = (yc2 - yc1) / l;
            cos = (xc2 - xc1) / l;

            // fi is the distance from the first centre, along that vector, to the common chord,
            // and x is half the chord length; Math.Abs keeps a near-tangent case from producing
            // NaN. Example: centres (0,0) and (8,0), both radii 5: fi = (64+25−25)/16 = 4 and x =
            // 3, giving (4, 3) and then (4, −3).
            fi = (l * l + R1a * R1a - R2a * R2a) / (2.0 * l);
            double x = Math.Sqrt(Math.Abs(R1a * R1a - fi * fi));

            xInt1 = xc1 + fi * cos - x * sin;
            yInt1 = yc1 + fi * sin + x * cos;

            // The second point mirrors the first across the line joining the centres; when the
            // circles touch, x is near 0 and the two points coincide.
            x = -x;
            xInt2 = xc1 + fi * cos - x * sin;
            yInt2 = yc1 + fi * sin + x * cos;
            return true;
        }


        // Find the intersection of a line and a circle
        private bool LineCircIntersection(ref double x1, ref double y1, ref double fi, ref double xc, ref double yc, ref double R, ref double xInt1, ref double yInt1, ref double xInt2, ref double yInt2)
        {
            // Works in a frame whose x axis runs from (x1, y1) at angle fi: Rc is the centre's
            // coordinate along the line and Hc its signed distance from it. Example: start (0,0),
            // fi 0, centre (3,4), R 5: Rc 3, Hc 4, half-chord 3, so the points are (6,0) and then
            // (0,0).
            double sin = Math.Sin(fi);
            double cos = Math.Cos(fi);
            double Rc = (yc - y1) * sin + (xc - x1) * cos;
            double Hc = (yc - y1) * cos - (xc - x1) * sin;
            double x, y, h;

            // No points when the centre lies farther than |R| + Module1.Eps from the line.
            bool IfStop = Math.Abs(Hc) > Math.Abs(R) + Module1.Eps;
            if (IfStop)
                return false;

            // Within 1E-5 of tangency the half-chord is forced to 0, so both results are the foot
            // of the perpendicular; this tolerance is separate from Module1.Eps. Math.Abs keeps a
            // slightly negative radicand from producing NaN.
            IfStop = Math.Abs(R - Math.Abs(Hc)) < 9.999999999999999E-06;
            if (IfStop)
                y = 0;
            else
                y = Math.Sqrt(Math.Abs(R * R - Hc * Hc));

            // h is the offset away from the line and stays 0, so both points lie on the infinite
            // line; segment ends are not checked here.
            h = 0;

            x = Rc + y;
            xInt1 = x1 + x * cos - h * sin;
            yInt1 = y1 + x * sin + h * cos;

            x = Rc - y;
            xInt2 = x1 + x * cos - h * sin;
            yInt2 = y1 + x * sin + h * cos;
            return true;
        }


        // Determines whether within the segment
        private bool PointIntoSegmenti(ref double x1, ref double y1, ref double x2, ref double y2, ref double x, ref double y)
        {
            double sin, cos, xLoc, yLoc, l;
            bool PointIntoSegmenti = false;

            // A point within Module1.Eps of either end point counts as inside. This check runs
            // first, so even a zero-length segment accepts its own ends.
            bool IfStop = Math.Abs(x - x1) < Module1.Eps & Math.Abs(y - y1) < Module1.Eps;
            if (IfStop)
            {
                PointIntoSegmenti = true;
                return PointIntoSegmenti;
            }

            IfStop = Math.Abs(x - x2) < Module1.Eps & Math.Abs(y - y2) < Module1.Eps;
            if (IfStop)
            {
                PointIntoSegmenti = true;
                return PointIntoSegmenti;
            }

            cos = x2 - x1;
            sin = y2 - y1;
            l = Math.Sqrt(cos * cos + sin * sin);

            // Apart from those ends, a segment shorter than Module1.Eps contains nothing, and
            // returning here also keeps l out of the divisions below.
            IfStop = l < Module1.Eps;
            if (IfStop)
                return PointIntoSegmenti;


            sin = (y2 - y1) / l;
            cos = (x2 - x1) / l;

            // Rotates the point into the segment's frame: xLoc is the distance along the segment
            // from (x1, y1) and yLoc the signed distance off it. Example: segment (0,0)→(4,0) and
            // point (2, 0) give xLoc 2 and yLoc 0, so the point is inside.
            yLoc = (y - y1) * cos - (x - x1) * sin;
            xLoc = (y - y1) * sin + (x - x1) * cos;

            IfStop = Math.Abs(yLoc) > Module1.Eps;
            if (IfStop)
            {
                PointIntoSegmenti = false;
                return PointIntoSegmenti;
            }

            // The bounds are strict, so points just past either end fail here; ends within
            // Module1.Eps were already accepted above.
            IfStop = xLoc > 0 & xLoc < l;
            if (IfStop)
                PointIntoSegmenti = true;
            return PointIntoSegmenti;
        }


        // Determines whether a point on a arc
        private bool PointOnArc(ref ChainTool.Segment Segm, ref double xP, ref double yP)
        {
            double anglei, angle;
            bool PointOnArc;
            // Measures angles in a frame whose x axis points from the centre to the arc's begin
            // point, so the begin point sits at angle 0. Only the direction of (xP, yP) from the
            // centre is tested, not its distance; in this class every caller passes a point
            // computed on the arc's own circle.
            double Rad = Math.Abs(Segm.R);
            short rot = Segm.Rot;
            double xp1 = Segm.xyBeg.v0;
            double yp1, xp2, yp2, xc, yc, xp11, x1;
            yp1 = Segm.xyBeg.v1;
            xp2 = Segm.xyEnd.v0;
            yp2 = Segm.xyEnd.v1;
            xc = Segm.xyCent.v0;
            yc = Segm.xyCent.v1;
            xp11 = Segm.xyMid.v0;
            double yp12 = Segm.xyMid.v1;
            double sin = (yp1 - yc) / Rad;
            double cos = (xp1 - xc) / Rad;
            // x2E and x1 are the end point's coordinates along and across that axis; x1P and x2P
            // are the same coordinates for the tested point.
            double x2E = (yp2 - yc) * sin + (xp2 - xc) * cos;
            x1 = (yp2 - yc) * cos - (xp2 - xc) * sin;
            double x1P = (yP - yc) * sin + (xP - xc) * cos;
            double x2P = (yP - yc) * cos - (xP - xc) * sin;
            double x2M = (yp12 - yc) * sin + (xp11 - xc) * cos;
            double x1M = (yp12 - yc) * cos - (xp11 - xc) * sin;

            // angle is the counter-clockwise sweep from begin to end, and anglei the sweep from
            // begin to the point; both come from Angle, in [0, 2π).
            sin = x1 / Rad;
            cos = x2E / Rad;
            angle = Angle(ref sin, ref cos);
            sin = x2P / Rad;
            cos = x1P / Rad;
            anglei = Angle(ref sin, ref cos);

            // For Rot −1 both sweeps are measured the other way by subtracting them from 2π; any
            // other Rot is treated as counter-clockwise. Example: centre (0,0), radius 1, begin
            // (1,0), end (0,1), point at 45°: angle π/2 and anglei π/4, so the point is on the
            // arc. With Rot −1, angle is 3π/2 and anglei 7π/4, so it is not.
            if (rot == -1)
            {
                angle = 6.28318530717958 - angle;
                anglei = 6.28318530717958 - anglei;
            }


            // The point is inside when its sweep exceeds Module1.Eps and does not pass the end by
            // more than Module1.Eps. The begin point fails this test because its sweep is 0, or
            // about 2π for Rot −1, so both end points are accepted explicitly below.
            bool IfStop = anglei > Module1.Eps & anglei < angle + Module1.Eps;
            if (IfStop)
                PointOnArc = true;
            else
                PointOnArc = false;

            IfStop = Math.Abs(xP - xp1) < Module1.Eps & Math.Abs(yP - yp1) < Module1.Eps;
            if (IfStop)
                PointOnArc = true;

            IfStop = Math.Abs(xP - xp2) < Module1.Eps & Math.Abs(yP - yp2) < Module1.Eps;
            if (IfStop)
                PointOnArc = true;

            return PointOnArc;
        }


        /// <summary>
        /// Solves a1·x + b1·y = d1 and a2·x + b2·y = d2 by Cramer's rule. A determinant below 1E-08
        /// in magnitude is treated as parallel lines and returns false without writing xRes and
        /// yRes. The determinant is the cross product of the two direction vectors, so this limit
        /// depends on the segments' lengths as well as on the angle between them.
        /// </summary>
        private bool SysLine(ref double a1, ref double b1, ref double d1, ref double a2, ref double b2, ref double d2, ref double xRes, ref double yRes)
        {
            double det, det1, det2;
            bool SysLine;
            try
            {
                det = a1 * b2 - a2 * b1;
                det1 = d1 * b2 - b1 * d2;
                det2 = a1 * d2 - a2 * d1;

                bool IfStop = Math.Abs(det) < 1E-08;
                if (IfStop)
                {
                    SysLine = false;
                    return SysLine;
                }

                xRes = det1 / det;
                yRes = det2 / det;
                SysLine = true;
            }
            catch (Exception ex)
            {
                // Any exception makes the result false, and ProjectData.ClearProjectError resets
                // the Visual Basic Err object.
                SysLine = false;
                ProjectData.ClearProjectError();
            }
            return SysLine;
        }
    }
}
