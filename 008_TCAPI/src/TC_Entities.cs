/*
 * Wraps one host Graphics collection together with its model, and creates, counts, removes and
 * transforms the graphics in it. Each add_ method calls one host creation routine with the
 * argument coordinates and wraps the returned Graphic in the matching TC type with the same model.
 * It returns null when the host returns null, and rotateAbsolute turns arcs, circles, polygons and
 * text to face the given normal. The instance registers with TcObjsManager on construction and
 * unregisters on finalization. Dispose releases the host collection, after which methods that use
 * tc_object unchecked throw NullReferenceException.
 */
using System;
using ZENVANIX;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TC_API
{
    public partial class TC_Entities
    {
        /// <summary>
        /// This is the host collection that the creation, count, clear and erase calls work on.
        /// Dispose disposes it and sets it to null.
        /// </summary>
        public Graphics tc_object;
        /// <summary>
        /// This model is handed to each wrapper this class creates; is_valid treats a null here as
        /// invalid.
        /// </summary>
        public TC_Model tc_model;

        public TC_Entities(Graphics graphics, TC_Model model)
        {
            TcObjsManager.Add(this);
            tc_object = graphics;
            tc_model = model;
        }
        ~TC_Entities()
        {
            // Runs on the finalizer thread when the object is collected. It unregisters the
            // instance first and then releases the host collection.
            TcObjsManager.Remove(this);
            Dispose();
        }
        /// <summary>
        /// A second call does nothing because both fields are null-checked and cleared. The model
        /// is only dropped here, not disposed.
        /// </summary>
        internal void Dispose()
        {
            if (tc_object != null)
            {
                tc_object.Dispose();
                tc_object = null;
            }
            if (tc_model != null)
            {
                tc_model = null;
            }
        }

        /// <summary>
        /// Example: center (0,0,0), xaxis (2,0,0) and radius 5 give xaxis (1,0,0) after normalising
        /// and a start point of (5,0,0). The host creates the arc from center, that point and the
        /// two angles, and rotateAbsolute then turns it to face normal.
        /// </summary>
        public TC_DrawingElement add_arc(TC_Vector3d center, TC_Vector3d xaxis, TC_Vector3d normal, double radius, double start_angle, double end_angle)
        {
            // xaxis point is a direction for the x axis. Normalize it and then multiply
            // by the radius to make the starting point.
            xaxis.set_normalised();
            TC_Vector3d xpoint = center.tc_plus(xaxis * radius);
            Graphic arc = tc_object.AddArcCenterAndPoint(center.x, center.y, center.z, xpoint.x, xpoint.y, xpoint.z, start_angle, end_angle);
            if (arc != null)
            {
                rotateAbsolute(arc, normal);
                return new TC_DrawingElement(arc, tc_model);
            }
            return null;
        }

        /// <summary>
        /// The second point lies radius along +x from the center; for example, center (1,2,0) with
        /// radius 3 gives (4,2,0). The orientation comes only from the later rotateAbsolute call.
        /// </summary>
        public TC_DrawingElement add_circle(TC_Vector3d center, TC_Vector3d normal, double radius, long numsteps = -1)
        {
            // numsteps ignored in this implementation
            Graphic circle = tc_object.AddCircleCenterAndPoint(center.x, center.y, center.z, center.x + radius, center.y, center.z);
            if (circle != null)
            {
                rotateAbsolute(circle, normal);
                return new TC_DrawingElement(circle, tc_model);
            }
            return null;
        }

        /// <summary>
        /// Passes both points straight to the host's angular construction line. Unlike the
        /// horizontal and vertical variants below, the result is wrapped as a TC_ConstructionLine
        /// rather than a plain TC_Entity.
        /// </summary>
        public TC_ConstructionLine add_cline(TC_Vector3d pt1, TC_Vector3d pt2)
        {
            TC_ConstructionLine constline = null;
            Graphic cline = tc_object.AddConstructionAngularLine(pt1.x, pt1.y, pt1.z, pt2.x, pt2.y, pt2.z);
            if (cline != null)
            {
                constline = new TC_ConstructionLine(cline, tc_model);
            }
            return constline;
        }

        public TC_Entity add_cline_horizontal(TC_Vector3d pt)
        {
            TC_Entity cline = null;
            Graphic line = tc_object.AddConstructionHorizontalLine(pt.x, pt.y, pt.z);
            if (line != null)
            {
                cline = new TC_Entity(line, tc_model);
            }
            return cline;
        }

        public TC_Entity add_cline_vertical(TC_Vector3d pt)
        {
            TC_Entity cline = null;
            Graphic line = tc_object.AddConstructionVerticalLine(pt.x, pt.y, pt.z);
            if (line != null)
            {
                cline = new TC_Entity(line, tc_model);
            }
            return cline;
        }

        public TC_Entity add_ccircle_centerandpoint(TC_Vector3d center, TC_Vector3d point)
        {
            TC_Entity ccircle = null;
            Graphic circle = tc_object.AddConstructionCenterAndPointCircle(center.x, center.y, center.z, point.x, point.y, point.z);
            if (circle != null)
            {
                ccircle = new TC_Entity(circle, tc_model);
            }
            return ccircle;
        }

        public TC_Entity add_ccircle_2pt(TC_Vector3d center, TC_Vector3d point)
        {
            TC_Entity ccircle = null;
            Graphic circle = tc_object.AddConstructionDoublePointCircle(center.x, center.y, center.z, point.x, point.y, point.z);
            if (circle != null)
            {
                ccircle = new TC_Entity(circle, tc_model);
            }
            return ccircle;
        }

        public TC_Entity add_ccircle_3pt(TC_Vector3d pt1, TC_Vector3d pt2, TC_Vector3d pt3)
        {
            TC_Entity ccircle = null;
            Graphic circle = tc_object.AddConstructionTriplePointCircle(pt1.x, pt1.y, pt1.z, pt2.x, pt2.y, pt2.z, pt3.x, pt3.y, pt3.z);
            if (circle != null)
            {
                ccircle = new TC_Entity(circle, tc_model);
            }
            return ccircle;
        }

        public TC_ConstructionPoint add_cpoint(TC_Vector3d pt1)
        {
            TC_ConstructionPoint cpoint = null;
            Graphic cross = tc_object.AddCross(pt1.x, pt1.y, pt1.z);
            if (cross != null)
            {
                cpoint = new TC_ConstructionPoint(cross, tc_model);
            }
            return cpoint;
        }

        /// <summary>
        /// The six points are added as vertices in argument order, each with Bulge set to false, so
        /// the argument order is the vertex order the host receives for this dimension graphic.
        /// </summary>
        public TC_Entity add_dimension(TC_Vector3d pt1, TC_Vector3d pt2, TC_Vector3d pt3,
                                       TC_Vector3d pt4, TC_Vector3d pt5, TC_Vector3d pt6)
        {
            TC_Entity dim = null;
            Graphic line = tc_object.Add(11, "TCW25DimLin");
            if (line != null)
            {
                Vertex vert1 = line.Vertices.Add(pt1.x, pt1.y, pt1.z);
                vert1.Bulge = false;
                Vertex vert2 = line.Vertices.Add(pt2.x, pt2.y, pt2.z);
                vert2.Bulge = false;
                Vertex vert3 = line.Vertices.Add(pt3.x, pt3.y, pt3.z);
                vert3.Bulge = false;
                Vertex vert4 = line.Vertices.Add(pt4.x, pt4.y, pt4.z);
                vert4.Bulge = false;
                Vertex vert5 = line.Vertices.Add(pt5.x, pt5.y, pt5.z);
                vert5.Bulge = false;
                Vertex vert6 = line.Vertices.Add(pt6.x, pt6.y, pt6.z);
                vert6.Bulge = false;

                dim = new TC_Entity(line, tc_model);
            }
            return dim;
        }

        public TC_Group add_group()
        {
            TC_Group group = null;

            // Sollavex API has a defect where a group will fail to be
            // created unless there is already one or more elements in the
            // group/graphics
            // Create a phony line to add if this is going to be a problem.
            TC_Edge line = null;
            // The workaround line is only created when the collection is empty. It stays non-null
            // so the code after group creation knows which cleanup branch to run.
            if (this.count() < 1)
            {
                line = this.add_line(new TC_Vector3d(0, 0, 0), new TC_Vector3d(1, 1, 1));
            }
            Graphic igroup = tc_object.AddGroup(TC_Group.uniq_name());
            if (igroup != null)
            {
                group = new TC_Group(igroup, tc_model);
                if (line != null)
                {
                    // Erases the group's first entity, the slot the code expects the placeholder
                    // line to occupy, so the caller gets the group without it.
                    group.entities().erase_entities(group.entities().at(0));
                }
                else
                {
                    // Without a placeholder, RemoveElem takes the group's first child out of the
                    // group and adds it to this collection. Its result is ignored.
                    RemoveElem(tc_object, igroup);
                }
            }

            return group;
        }

        public void add_image(string filename, TC_Vector3d point, double width, double height = 0)
        {
        }

        /// <summary>
        /// The block is inserted at the origin with unit scale on all three axes. The requested
        /// placement is applied afterwards through the instance's transform, which builds a matrix
        /// from its UCS.
        /// </summary>
        public TC_ComponentInstance add_instance(TC_ComponentDefinition definition,
                                                 TC_Transformation transform)
        {
            TC_ComponentInstance compinst = null;
            Block cdef = definition.block();
            Graphic comp = tc_object.AddBlockInsertion(cdef, 0, 0, 0, 1.0, 1.0, 1.0, 0);
            if (comp != null)
            {
                compinst = new TC_ComponentInstance(comp, tc_model);
                compinst.transform(transform);
            }
            return compinst;
        }

        public TC_Edge add_line(TC_Vector3d pt1, TC_Vector3d pt2)
        {
            TC_Edge edge = null;
            Graphic line = tc_object.AddLineSingle(pt1.x, pt1.y, pt1.z, pt2.x, pt2.y, pt2.z);
            if (line != null)
            {
                edge = new TC_Edge(line, tc_model);
            }
            return edge;
        }

        public void add_ngon(TC_Vector3d center, TC_Vector3d normal, double radius, long numsegs)
        {
            // numsegs is narrowed to int without a check, so a value outside the int range wraps
            // instead of failing. The first vertex is radius along +x from the center, as in
            // add_circle. Nothing is returned, so the caller gets no handle to the polygon.
            Graphic line = tc_object.AddLinePolygon(center.x, center.y, center.z, center.x + radius, center.y, center.z, (int)numsegs);
            if (line != null)
            {
                rotateAbsolute(line, normal);
            }
        }

        public TC_Entity add_polyline(List<TC_Vector3d> pts, bool closed)
        {
            TC_Entity plines = null;

            // An empty list returns null before any array is built, and a null list throws
            // NullReferenceException here.
            if (pts.Count <= 0) return null;

            // Coordinates are packed flat as x,y,z per point, plus one extra triple when closed.
            // For example, three points with closed set give n = 12, with indices 9 to 11
            // repeating the first point.
            int n = pts.Count * 3; if (closed) { n += 3; }
            double[] points = new double[n];
            for (int i = 0; i < pts.Count; i++)
            {
                points[i * 3] = pts[i].x; points[(i * 3) + 1] = pts[i].y; points[(i * 3) + 2] = pts[i].z;
            }
            if (closed)
            {
                points[(pts.Count * 3)] = pts[0].x; points[(pts.Count * 3) + 1] = pts[0].y; points[(pts.Count * 3) + 2] = pts[0].z;
            }

            Graphic graphic = tc_object.AddPolys(VelrilinPolyType.velrilinWire, points);
            if (graphic != null)
            {
                plines = new TC_Entity(graphic, tc_model);
            }
            return plines;
        }

        public TC_Entity add_spline(TC_Vector3dArray pts)
        {
            TC_Entity spline = null;
            // The first point creates the spline, and each later point is appended as a vertex in
            // order. An empty array gives null.
            if (pts.Count > 0)
            {
                Graphic graphic = tc_object.AddCurveSpline(pts[0].x, pts[0].y, pts[0].z);
                if (graphic != null)
                {
                    for (int i = 1; i < pts.Count; ++i)
                    {
                        graphic.Vertices.Add(pts[i].x, pts[i].y, pts[i].z);
                    }
                    spline = new TC_Entity(graphic, tc_model);
                }
            }
            return spline;
        }


        public TC_Text add_text(string text, TC_Vector3d center, TC_Vector3d normal)
        {
            TC_Text text_ent = null;

            // This is the only creation method that checks tc_object, so after Dispose it returns
            // null instead of throwing.
            if (tc_object != null)
            {
                // Text is placed at center with fixed size, angle and left-bottom justification
                // arguments, then turned to face normal.
                Graphic gtext = tc_object.AddText(text, center.x, center.y, center.z, 5.0, 0.0, 0.0, VelrilinTextJustification.velrilinLeftBottom);
                if (gtext != null)
                {
                    rotateAbsolute(gtext, normal);

                    text_ent = new TC_Text(gtext, tc_model);
                }
            }

            return text_ent;
        }

        public bool clear()
        {
            // velrilinGraphicNoDelete empties the collection without deleting the graphics themselves.
            tc_object.Clear(VelrilinGraphicFlags.velrilinGraphicNoDelete);
            return true;
        }

        public int count()
        {
            return tc_object.Count;
        }

        public void erase_entities(TC_Entity ent)
        {
            // max is read once, so the loop must stop with break right after removing, since later
            // indices shift after a removal. Entities are matched by host ID, so a different
            // wrapper of the same graphic still matches. When nothing matches, the collection is
            // left unchanged.
            int max = count();
            for (int i = 0; i < max; i++)
            {
                TC_Entity tce = this.at(i);
                if (tce.tc_graphic.ID == ent.tc_graphic.ID)
                {
                    tc_object.Remove(i);
                    break;
                }
            }
        }

        public bool is_valid()
        {
            return ((tc_model != null) && (tc_object != null));
        }

        public bool transform_entities(TC_Transformation m, TC_EntityArray ents)
        {
            bool found_any = false;
            Matrix mm = null;
            // One matrix is built from the first entity's UCS and the transformation, and that
            // same matrix is applied to every entity. An empty array returns false and transforms
            // nothing.
            if (ents.Count > 0)
            {
                mm = ents[0].tc_graphic.UCS.Duplicate();
                m.fillTcMatrix(ref mm);
                found_any = true;
            }
            for (int i = 0; i < ents.Count; ++i)
            {
                ents[i].tc_graphic.Transform(mm);
            }
            return found_any;
        }

        private static bool RemoveElem(Graphics igr, Graphic igroup)
        {
            bool result = false;
            // Works on the group's own child collection: its first child is removed and, if
            // Remove(0) returned one, added to igr. The method returns false when the group has no
            // child collection or Remove(0) returned null.
            Graphics tgroup = igroup.Graphics;
            if (tgroup != null)
            {
                Graphic gtmp = (Graphic)tgroup.Remove(0);
                if (gtmp != null)
                {
                    igr.AddGraphic(gtmp, 1, 0);
                    result = true;
                }
            }
            return result;
        }

        private void rotateAbsolute(Graphic entity, TC_Vector3d normal)
        {
            // The normal becomes the new z axis. For example, (0,0,1) takes the first branch below
            // with x axis (1,0,0), while (1,0,0) takes the second with (0,0,1). The final three
            // arguments are always zero.
            double zaxisx = normal.x;
            double zaxisy = normal.y;
            double zaxisz = normal.z;

            Graphics graphics = entity.Graphics;

            // The x axis is passed explicitly instead of relying on the default of 1, 0, 0,
            // which makes RotateAbsolute fail when the z axis is parallel to it.
            // A normal along the z axis takes 1, 0, 0 so the two axes are never parallel.
            if (zaxisx == 0 && zaxisy == 0)
            {
                graphics.RotateAbsolute(zaxisx, zaxisy, zaxisz, 1, 0, 0, 0, 0, 0);
            }
            else
            {
                graphics.RotateAbsolute(zaxisx, zaxisy, zaxisz, 0, 0, 1, 0, 0, 0);
            }
        }
    }
}
