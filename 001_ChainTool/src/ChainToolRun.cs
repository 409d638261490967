using System;
using Microsoft.VisualBasic.CompilerServices;

namespace ChainTool
{
	/// <summary>
	/// The interactive half of ContourByChain. Run connects the drawing events (by name, EventMask1)
	/// and the mouse events (IAppEvents, EventMask2). The first click picks a graphic and starts the
	/// chain at its end nearest the click (at the click on a closed one); each further click at an
	/// intersection takes the graphic clicked there, towards the click. The chain runs to the next
	/// intersection; the local menu creates it, steps back, or ends the tool.
	/// </summary>
	public partial class ChainTool
	{
		private const int PickAperture = 5;

		public bool Run(ZENVANIX.Tool objTool)
		{
			Finish();
			ZENVANIX.Drawing activeDrawing = Module1.objApp.ActiveDrawing;
			if (activeDrawing == null)
			{
				return false;
			}
			ZENVANIX.Properties properties = activeDrawing.Properties;
			ZENVANIX.Property property = properties["TileMode"];
			startSpaceMode = (ZENVANIX.VelrilinSpaceModeType)Conversions.ToInteger(property.Value);
			Module1.GXMD.Release(ref property);
			Module1.GXMD.Release(ref properties);
			Module1.ActDr = activeDrawing;
			Module1.Grs = activeDrawing.Graphics;
			Module1.GrSets = activeDrawing.GraphicSets;
			GxSet = Module1.GrSets.Add("ContourByChain");
			GrGroup = Module1.MakeGraphic();
			NumClick = 0;
			ContsRes = default(Contours);
			ContsCur = default(Contours);
			InterExist = false;
			iConnectId1 = theToolEvents.Connect(this, EventMask1);
			iConnectId2 = Module1.objApp.ConnectEvents(this, EventMask2);
			bool bAdd = true;
			AddLM(ref bAdd);
			return true;
		}

		/// <summary>
		/// Ends the operation: disconnects the events, removes the preview and the local menu.
		/// </summary>
		private void Finish()
		{
			if (iConnectId1 != -1)
			{
				theToolEvents.Disconnect(iConnectId1);
				iConnectId1 = -1;
			}
			if (iConnectId2 != -1)
			{
				Module1.objApp.DisconnectEvents(iConnectId2);
				iConnectId2 = -1;
			}
			DeletePreview();
			if (GrGroup != null)
			{
				bool bAdd = false;
				AddLM(ref bAdd);
				Module1.GXMD.Release(ref GrGroup);
			}
			NumClick = 0;
			InterExist = false;
		}

		private void DeletePreview()
		{
			if (GrContCur != null)
			{
				GrContCur.Delete();
				Module1.GXMD.Release(ref GrContCur);
			}
		}

		/// <summary>
		/// The local menu's commands: 0 creates the chain and ends, 1 steps back one branch, 2 ends.
		/// </summary>
		public void DoLMCommand(int CommandID)
		{
			switch (CommandID)
			{
				case 0:
					if (NumClick > 0)
					{
						ZENVANIX.Graphic gr = null;
						BuildResult();
						ClearContFromParalSegments(ref ContRes);
						// A chain that never left the ellipse it began on stays an elliptical arc.
						if (ContsRes.NumCont == 0 && Operators.CompareString(ContCur.ConType, "Ellipse", false) == 0)
						{
							ZENVANIX.Graphic ellipse = GraphicOf(GrCurID);
							gr = TrimEllipse(ref ellipse);
							Module1.GXMD.Release(ref ellipse);
						}
						if (gr == null)
						{
							CreatePlaneGraphic(ref ContRes, ref gr);
						}
						Module1.GXMD.Release(ref gr);
					}
					Finish();
					break;
				case 1:
					if (NumClick > 0)
					{
						NumClick = checked((short)(NumClick - 1));
						if (NumClick > 0)
						{
							ContsRes.NumCont = NumClick - 1;
							ContCur = ContsCur.Cont[NumClick - 1];
							GrCurID = ContCur.GrID;
							NextIntersection();
						}
						ChainChanged();
					}
					break;
				case 2:
					Finish();
					break;
			}
		}

		private ZENVANIX.Graphic GraphicOf(int id)
		{
			ZENVANIX.Graphics graphics = Module1.objApp.ActiveDrawing.Graphics;
			ZENVANIX.Graphic found = null;
			for (int i = 0; i < graphics.Count && found == null; i++)
			{
				ZENVANIX.Graphic gr = graphics[i];
				if (gr.ID == id)
				{
					found = gr;
				}
				else
				{
					Module1.GXMD.Release(ref gr);
				}
			}
			Module1.GXMD.Release(ref graphics);
			return found;
		}

		public void MouseDown(ref object WhichDrawing, ref object WhichView, ref object WhichWindow, ref ZENVANIX.VelrilinMouseButton Button, ref int Shift, ref int X, ref int Y, ref bool Cancel)
		{
			if (Button != ZENVANIX.VelrilinMouseButton.velrilinLeftButton)
			{
				return;
			}
			ZENVANIX.View view = (ZENVANIX.View)WhichView;
			double aperture = WorldAt(view, X, Y, X + PickAperture);
			Contour cont = default(Contour);
			double xHit = 0.0;
			double yHit = 0.0;
			if (!PickGraphic(ref cont, ref xHit, ref yHit, aperture))
			{
				return;
			}
			short dir = 1;
			if (NumClick == 0)
			{
				double xB = cont.Segm[0].xyBeg.v0;
				double yB = cont.Segm[0].xyBeg.v1;
				double xE = cont.Segm[cont.NumSegm - 1].xyEnd.v0;
				double yE = cont.Segm[cont.NumSegm - 1].xyEnd.v1;
				x00 = xHit;
				y00 = yHit;
				if (!cont.Closed)
				{
					bool nearBegin = Math.Pow(xHit - xB, 2.0) + Math.Pow(yHit - yB, 2.0) <= Math.Pow(xHit - xE, 2.0) + Math.Pow(yHit - yE, 2.0);
					x00 = nearBegin ? xB : xE;
					y00 = nearBegin ? yB : yE;
					dir = (short)(nearBegin ? 1 : -1);
				}
				GrFirstID = cont.GrID;
				ContsRes.Cont = new Contour[1];
				ContsCur.Cont = new Contour[1];
			}
			else
			{
				// The branch point is the crossing of the chain's current piece with the clicked
				// graphic nearest the click.
				IntersTwoCont inter = default(IntersTwoCont);
				if (!new DefineIntersections().RunIntersect(ref ContCur, ref cont, ref inter))
				{
					return;
				}
				int k = NearestPoint(ref inter, xcWorld, ycWorld);
				x00 = inter.xInt[k];
				y00 = inter.yInt[k];
				Contour piece = default(Contour);
				piece.CopyFrom(ContCur);
				short back = -1;
				CreateContFromPointToDirection(ref piece, ref x00, ref y00, ref back);
				InvertContour(ref piece);
				Utils.CopyArray(ContsRes.Cont, ContsRes.Cont = new Contour[NumClick]);
				ContsRes.Cont[NumClick - 1] = piece;
				ContsRes.NumCont = NumClick;
				// Towards the click: forward unless the click lies behind the branch point.
				Contour ahead = default(Contour);
				ahead.CopyFrom(cont);
				CreateContFromPointToDirection(ref ahead, ref x00, ref y00, ref dir);
				double along = ahead.NumSegm == 0 ? -1.0 : (xcWorld - x00) * Math.Cos(ahead.Segm[0].Alp.v0) + (ycWorld - y00) * Math.Sin(ahead.Segm[0].Alp.v0);
				if (along < -Module1.Eps)
				{
					dir = -1;
				}
			}
			CreateContFromPointToDirection(ref cont, ref x00, ref y00, ref dir);
			cont.Closed = false;
			if (cont.NumSegm == 0)
			{
				return;
			}
			ContCur = cont;
			GrCurID = cont.GrID;
			Utils.CopyArray(ContsCur.Cont, ContsCur.Cont = new Contour[NumClick + 1]);
			ContsCur.Cont[NumClick] = cont;
			ContsCur.NumCont = NumClick + 1;
			NumClick = checked((short)(NumClick + 1));
			NextIntersection();
			ChainChanged();
		}

		public void MouseMove(ref object WhichDrawing, ref object WhichView, ref object WhichWindow, ref int Shift, ref int X, ref int Y, ref bool Cancel)
		{
			if (NumClick > 0 && GrContCur == null)
			{
				ChainChanged();
			}
		}

		/// <summary>
		/// The world distance from screen x to screen x2 on row y; sets xcWorld and ycWorld to (x, y).
		/// </summary>
		private double WorldAt(ZENVANIX.View view, int x, int y, int x2)
		{
			double z = 0.0;
			double x2World = 0.0;
			double y2World = 0.0;
			view.ScreenToWorld(x2, y, ref x2World, ref y2World, ref z);
			view.ScreenToWorld(x, y, ref xcWorld, ref ycWorld, ref z);
			return Math.Abs(x2World - xcWorld);
		}

		private int NearestPoint(ref IntersTwoCont inter, double x, double y)
		{
			int best = 0;
			for (int k = 1; k < inter.NumInt; k++)
			{
				if (Math.Pow(inter.xInt[k] - x, 2.0) + Math.Pow(inter.yInt[k] - y, 2.0) < Math.Pow(inter.xInt[best] - x, 2.0) + Math.Pow(inter.yInt[best] - y, 2.0))
				{
					best = k;
				}
			}
			return best;
		}

		/// <summary>
		/// The graphic under (xcWorld, ycWorld): a cross of two test lines, aperture long each way,
		/// is intersected with every graphic's contour and the nearest crossing wins. After the
		/// first click the current graphic and the preview are not taken.
		/// </summary>
		private bool PickGraphic(ref Contour ContPick, ref double xHit, ref double yHit, double aperture)
		{
			bool found = false;
			double best = double.MaxValue;
			InitializeContour initializeContour = new InitializeContour();
			ZENVANIX.Graphics graphics = Module1.objApp.ActiveDrawing.Graphics;
			int previewID = GrContCur == null ? -1 : GrContCur.ID;
			for (int i = 0; i < graphics.Count; i++)
			{
				ZENVANIX.Graphic gr = graphics[i];
				if (gr.ID == previewID || (NumClick > 0 && gr.ID == GrCurID))
				{
					continue;
				}
				Contour cont = default(Contour);
				initializeContour.RunInitialize(ref gr, ref cont, ref xcWorld, ref ycWorld);
				for (int arm = 0; arm < 2; arm++)
				{
					Contour contCut = default(Contour);
					contCut.NumSegm = 1;
					contCut.Segm = new Segment[1];
					double angle = 0.7 + arm * 1.570796326794895;
					double l = 0.0;
					double alp = 0.0;
					contCut.Segm[0].SegType = "Line";
					contCut.Segm[0].xyBeg.v0 = xcWorld + aperture * Math.Cos(angle);
					contCut.Segm[0].xyBeg.v1 = ycWorld + aperture * Math.Sin(angle);
					contCut.Segm[0].xyEnd.v0 = xcWorld - aperture * Math.Cos(angle);
					contCut.Segm[0].xyEnd.v1 = ycWorld - aperture * Math.Sin(angle);
					LineSegmPar(ref contCut.Segm[0].xyBeg.v0, ref contCut.Segm[0].xyBeg.v1, ref contCut.Segm[0].xyEnd.v0, ref contCut.Segm[0].xyEnd.v1, ref l, ref alp);
					contCut.Segm[0].l = l;
					contCut.Segm[0].Alp.v0 = alp;
					contCut.Segm[0].Alp.v1 = alp;
					contCut.Segm[0].UpDown = 1;
					IntersTwoCont inter = default(IntersTwoCont);
					if (new DefineIntersections().RunIntersect(ref cont, ref contCut, ref inter))
					{
						int k = NearestPoint(ref inter, xcWorld, ycWorld);
						double dist = Math.Pow(inter.xInt[k] - xcWorld, 2.0) + Math.Pow(inter.yInt[k] - ycWorld, 2.0);
						if (dist < best)
						{
							best = dist;
							xHit = inter.xInt[k];
							yHit = inter.yInt[k];
							ContPick = cont;
							found = true;
						}
					}
				}
				Module1.GXMD.Release(ref gr);
			}
			Module1.GXMD.Release(ref graphics);
			return found;
		}

		/// <summary>
		/// Finds where the current piece first meets another graphic after its start: GrSetDir holds
		/// the other graphics and ContsDir their contours.
		/// </summary>
		private void NextIntersection()
		{
			GrSetDir = Module1.GrSets.Add("ContourByChainDir");
			ZENVANIX.Graphics graphics = Module1.objApp.ActiveDrawing.Graphics;
			int previewID = GrContCur == null ? -1 : GrContCur.ID;
			for (int i = 0; i < graphics.Count; i++)
			{
				ZENVANIX.Graphic gr = graphics[i];
				if (gr.ID != previewID && gr.ID != GrCurID)
				{
					GrSetDir.AddGraphic(gr);
				}
				Module1.GXMD.Release(ref gr);
			}
			Module1.GXMD.Release(ref graphics);
			IntersTwoCont[] inter = null;
			InterExist = false;
			double bestKey = double.MaxValue;
			if (!EntersectionExist(ref GrSetDir, ref ContCur, ref ContsDir, ref inter))
			{
				return;
			}
			for (int i = 0; i < ContsDir.NumCont; i++)
			{
				for (int k = 0; k < inter[i].NumInt; k++)
				{
					double key = PositionAlong(ref ContCur, inter[i].IndInt1[k], inter[i].xInt[k], inter[i].yInt[k]);
					if (key > Module1.Eps && key < bestKey)
					{
						bestKey = key;
						xIntCur = inter[i].xInt[k];
						yIntCur = inter[i].yInt[k];
						InterExist = true;
					}
				}
			}
		}

		/// <summary>
		/// The position of (x, y) on segment iSeg of Cont, as the segment index plus the part of its
		/// length (line) or sweep (arc) from its begin; 0 is the chain's start.
		/// </summary>
		private double PositionAlong(ref Contour Cont, int iSeg, double x, double y)
		{
			Segment s = Cont.Segm[iSeg];
			if (Operators.CompareString(s.SegType, "Arc", false) != 0)
			{
				return s.l < 1E-12 ? iSeg : iSeg + Math.Sqrt(Math.Pow(x - s.xyBeg.v0, 2.0) + Math.Pow(y - s.xyBeg.v1, 2.0)) / s.l;
			}
			return iSeg + Sweep(ref s, x, y) / Math.Max(Sweep(ref s, s.xyEnd.v0, s.xyEnd.v1), 1E-12);
		}

		private double Sweep(ref Segment s, double x, double y)
		{
			double xb = s.xyBeg.v0 - s.xyCent.v0;
			double yb = s.xyBeg.v1 - s.xyCent.v1;
			double xp = x - s.xyCent.v0;
			double yp = y - s.xyCent.v1;
			double r2 = s.R * s.R;
			double sinB = (xb * yp - yb * xp) / r2;
			double cosB = (xb * xp + yb * yp) / r2;
			double a = Angle(ref sinB, ref cosB);
			return s.Rot == -1 && a > 0.0 ? 6.28318530717958 - a : a;
		}

		/// <summary>
		/// ContRes: the pieces taken so far, then the current piece up to the next intersection.
		/// </summary>
		private void BuildResult()
		{
			Contour last = default(Contour);
			last.CopyFrom(ContCur);
			if (InterExist)
			{
				short back = -1;
				CreateContFromPointToDirection(ref last, ref xIntCur, ref yIntCur, ref back);
				InvertContour(ref last);
			}
			ContRes = default(Contour);
			ContRes.Segm = new Segment[1];
			for (int i = 0; i <= ContsRes.NumCont; i++)
			{
				Contour piece = i < ContsRes.NumCont ? ContsRes.Cont[i] : last;
				for (int j = 0; j < piece.NumSegm; j++)
				{
					ContRes.Segm = (Segment[])Utils.CopyArray(ContRes.Segm, new Segment[ContRes.NumSegm + 1]);
					ContRes.Segm[ContRes.NumSegm] = piece.Segm[j];
					ContRes.NumSegm++;
				}
			}
		}

		/// <summary>
		/// Redraws the preview of the chain and updates the local menu.
		/// </summary>
		private void ChainChanged()
		{
			DeletePreview();
			Module1.GXMD.Release(ref GrGroup);
			GrGroup = Module1.MakeGraphic();
			for (int i = 0; i < NumClick; i++)
			{
				ZENVANIX.Graphic child = GrGroup.Graphics.Add(Module1.oMissing, Module1.GRAPHICTYPE);
				Module1.GXMD.Release(ref child);
			}
			if (NumClick > 0)
			{
				BuildResult();
				Contour preview = default(Contour);
				preview.CopyFrom(ContRes);
				ClearContFromParalSegments(ref preview);
				CreatePlaneGraphicNew(ref preview, ref GrContCur);
			}
			bool bAdd = true;
			AddLM(ref bAdd);
		}
	}
}
