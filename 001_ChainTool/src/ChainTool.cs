/*
 * Host-application tool that builds chain contours from drawing graphics. The host calls
 * GetToolInfo and Initialize, which caches the application and this tool's entry, then
 * UpdateToolStatus for enablement and Terminate to release the COM references; drawing, exit and
 * cancel events all end a running operation through Finish. Geometry lives in the nested Contour
 * and Segment structs: lines and arcs with begin and end points, direction angles and a rotation
 * sign, kept consistent by helpers such as Angle, AnglesForArc and ArcMiddlePoint whenever
 * segments are cut, reversed, rotated or merged. CreateContFromPointToDirection reshapes the
 * current contour to start at a picked point, ClearContFromParalSegments joins collinear lines and
 * co-circular arcs, and CreatePlaneGraphic and CreatePlaneGraphicNew turn a contour back into a
 * circle, arc or polyline graphic. Assigning a Contour shares its Segm array, so code that needs
 * an independent copy calls CopyFrom.
 */
using System;
using Microsoft.VisualBasic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
namespace ChainTool
{
	[ProgId("ChainTool_NET.ChainTool")]
	public partial class ChainTool : TCDotNetInterfaces.ITurboCADTool, ZENVANIX.IAppEvents
	{
		private const short NUM_TOOLS = 1;

		public double xcWorld;

		public double ycWorld;

		private const int EventMask1 = 0x3004007F;

		private const ZENVANIX.VelrilinEventMask EventMask2 = (ZENVANIX.VelrilinEventMask)0x00801400;

		/// <summary>
		/// Both connection ids hold -1 while not connected; UpdateToolStatus treats any other value
		/// in either one as the tool being active and reports it checked.
		/// </summary>
		private int iConnectId1;

		private int iConnectId2;

		private int iActTool;

		private ZENVANIX.ToolEvents theToolEvents;

		private const bool boolLoadFromBmp = false;

		private const bool boolDebug = false;

		/// <summary>
		/// Per-command arrays handed to the host as the local menu; indexes 0 to 2 follow the
		/// command order filled in AddLM.
		/// </summary>
		private string[] Captions;

		private string[,] Prompts;

		private bool[] Enabled;

		private bool[] Checked;

		private Cursor oCurCursor;

		private Cursor oToolCursor;

		private bool DeleteOriginal;

		private string WidthUnit;

		private Contours ContsRes;

		/// <summary>
		/// TrimEllipse reads the first segment's begin and direction and the last segment's end
		/// from here, so it must hold at least one segment before that call.
		/// </summary>
		private Contour ContRes;

		private Contour ContCur;

		private Contours ContsInt;

		private Contours ContsCur;

		private int GrFirstID;

		private ZENVANIX.Graphic GrFirstDir;

		private int GrCurID;

		private double y00;

		private double x00;

		private double z00;

		private double y00W;

		private double x00W;

		private double z00W;

		private double y0Dir;

		private double x0Dir;

		private double z0Dir;

		private object y0DirW;

		private object x0DirW;

		private object z0DirW;

		private double L0Dir;

		/// <summary>
		/// Set to 0 by CreateContFromPointToDirection on each path where it has reshaped ContCur to
		/// start at the picked point.
		/// </summary>
		private int iCurSeg;

		private int ILAST;

		private bool InterExist;

		private double xIntCur;

		private double yIntCur;

		private ZENVANIX.Graphic GrContCur;

		private ZENVANIX.Graphic GrGroup;

		private double xBeg0;

		private double yBeg0;

		private ZENVANIX.GraphicSet GrSetDir;

		private Contours ContsDir;

		private double ViH0;

		private bool LastPointEnable;

		private bool LastPointClicked;

		private bool LastPointChecked;

		private ZENVANIX.Graphic GrLastPoint;

		private double xLast;

		private double yLast;

		private double yLastW;

		private double xLastW;

		private double zLastW;

		private int hDr;

		private double c0;

		private double a0;

		private double b0;

		private double d0;

		private int hMat0;

		private short NumClick;

		private ZENVANIX.Tool gxMe;

		private ZENVANIX.Matrix ActDrUcs;

		private bool GridExist;

		/// <summary>
		/// Target set for the graphics CreatePlaneGraphic adds; CreatePlaneGraphicNew also uses it
		/// for single arcs.
		/// </summary>
		private ZENVANIX.GraphicSet GxSet;

		private short SelWinOpen;

		/// <summary>
		/// Compared with the drawing's TileMode in UpdateToolStatus; a change while connected ends
		/// the tool through Finish.
		/// </summary>
		private ZENVANIX.VelrilinSpaceModeType startSpaceMode;

		/// <summary>
		/// The sizes must match the three commands AddLM fills and the count of 3 it passes to
		/// ToolChangeCommands; Prompts keeps two strings per command.
		/// </summary>
		public ChainTool()
		{
			Captions = new string[3];
			Prompts = new string[3, 2];
			Enabled = new bool[3];
			Checked = new bool[3];
		}

		/// <summary>
		/// Converts the bmp1003 resource into a COM picture for the host through the AxHost helper
		/// class below.
		/// </summary>
		public object GetLMPicture()
		{
			Image image = global::ChainTool.My.Resources.Resources.bmp1003;
			MyAxHostConverter myAxHost = new MyAxHostConverter();
			return myAxHost.ImageToPictureDisp(ref image);
		}

		/// <summary>
		/// Reads the id from the tool cached by Initialize; before Initialize gxMe is null and the
		/// access throws.
		/// </summary>
		public int GetToolID()
		{
			int toolID = gxMe.Id;
			return toolID;
		}

		public string Description
		{
			get
			{
				string description = "ContourByChain";
				return description;
			}
		}

		/// <summary>
		/// Fills the static command description from localized strings, turning each '|' in the
		/// command name into a line break. Always returns true.
		/// </summary>
		public bool GetToolInfo(out TCDotNetInterfaces.TurboCADToolInfo ToolInfo)
		{
			ToolInfo = default(TCDotNetInterfaces.TurboCADToolInfo);
			ToolInfo.InternalCommand = "CMD_CHAINPILYLINE";
			ToolInfo.CommandName = CommonLocaliz.TcLoadLangString(0x67);
			ToolInfo.CommandName = ToolInfo.CommandName.Replace('|', '\n');
			ToolInfo.MenuCaption = CommonLocaliz.TcLoadLangString(0x68);
			ToolInfo.ToolbarName = CommonLocaliz.TcLoadLangString(0x69);
			ToolInfo.ToolTip = CommonLocaliz.TcLoadLangString(0x69);
			ToolInfo.bEnabled = true;
			ToolInfo.bWantsUpdates = false;
			ToolInfo.ToolbarImage = global::ChainTool.My.Resources.Resources.bmp1001;
			ToolInfo.ToolbarImageL = global::ChainTool.My.Resources.Resources.bmp1002;
			ToolInfo.ToolbarImageBW = global::ChainTool.My.Resources.Resources.bmp1001;
			ToolInfo.ToolbarImageLBW = global::ChainTool.My.Resources.Resources.bmp1002;
			return true;
		}

		/// <summary>
		/// Caches the application in Module1 and finds this tool's own entry by its id offset from
		/// the first tool: with a first id of 497 and this id 500 the entry is tools[3]. Any
		/// exception, including an overflow in the checked subtraction, makes it return false with
		/// the VB error state cleared.
		/// </summary>
		public bool Initialize(ZENVANIX.Tool objTool)
		{
			bool result = false;
			ProjectData.ClearProjectError();
			try
			{
				Module1.CIRCLETYPE = "CIRCLE";
				Module1.ARCTYPE = "ARC";
				Module1.GRAPHICTYPE = "GRAPHIC";
				Module1.objApp = objTool.Application;
				ZENVANIX.Tools tools = Module1.objApp.Tools;
				ZENVANIX.Tool firstTool = tools[0];
				gxMe = tools[checked(objTool.Id - firstTool.Id)];
				Module1.GXMD.Release(ref tools, true);
				theToolEvents = (ZENVANIX.ToolEvents)Module1.objApp.ToolEvents;
				// -1 marks both connections and the active tool as absent until the tool is
				// started.
				iConnectId1 = -1;
				iConnectId2 = -1;
				iActTool = -1;
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Releases the tool, event source and application references taken in Initialize and
		/// returns the ids to their not-connected value before forcing a collection.
		/// </summary>
		public void Terminate(ZENVANIX.Tool objTool)
		{
			Module1.GXMD.Release(ref gxMe, true);
			Module1.GXMD.Release(ref theToolEvents);
			Module1.GXMD.Release(ref Module1.objApp, true);
			iConnectId1 = -1;
			iConnectId2 = -1;
			iActTool = -1;
			Module1.GXMD.Collect();
		}

		/// <summary>
		/// Always returns true; the outcome is carried in the Enabled and Checked out values. With
		/// no active drawing the command is disabled and unchecked and nothing else runs.
		/// </summary>
		public bool UpdateToolStatus(ZENVANIX.Tool Tool, ref bool Enabled, ref bool Checked)
		{
			ZENVANIX.Drawing activeDrawing = Module1.objApp.ActiveDrawing;
			ZENVANIX.Property property = null;
			ZENVANIX.Properties properties = null;
			if (activeDrawing == null)
			{
				Enabled = false;
				Checked = false;
				return true;
			}
			// While connected, a switch of the drawing's TileMode away from the mode recorded at
			// start ends the running tool first.
			if (iConnectId1 > -1 || iConnectId2 > -1)
			{
				properties = activeDrawing.Properties;
				property = properties["TileMode"];
				ZENVANIX.VelrilinSpaceModeType spaceMode = (ZENVANIX.VelrilinSpaceModeType)Conversions.ToInteger(property.Value);
				Module1.GXMD.Release(ref property);
				Module1.GXMD.Release(ref properties);
				if (spaceMode != startSpaceMode)
				{
					Finish();
				}
			}
			Enabled = true;
			ZENVANIX.Graphics graphics = activeDrawing.Graphics;
			// An empty drawing has nothing to chain, so the command is disabled.
			if (graphics.Count == 0)
			{
				Enabled = false;
			}
			else
			{
				Enabled = true;
			}
			Module1.GXMD.Release(ref graphics);
			Module1.GXMD.Release(ref property);
			Module1.GXMD.Release(ref properties);
			Module1.GXMD.Release(ref activeDrawing, true);
			// Checked mirrors whether either event connection is open.
			if (iConnectId1 != -1 || iConnectId2 != -1)
			{
				Checked = true;
			}
			else
			{
				Checked = false;
			}
			return true;
		}

		/// <summary>
		/// Each drawing-level and exit event of the tool interface ends any running operation
		/// through Finish, whatever drawing is involved.
		/// </summary>
		public void BeforeExit(ref object WhichApplication, ref bool Cancel)
		{
			Finish();
		}

		public void DrawingNew(ref object WhichDrawing)
		{
			Finish();
		}

		public void DrawingOpen(ref object WhichDrawing)
		{
			Finish();
		}

		public void DrawingActivate(ref object WhichDrawing)
		{
			Finish();
		}

		public void DrawingDeactivate(ref object WhichDrawing)
		{
			Finish();
		}

		public void DrawingBeforeClose(ref object WhichDrawing, ref bool Cancel)
		{
			Finish();
		}

		public void DrawingBeforeSave(ref object WhichDrawing, ref bool SaveAs, ref bool Cancel)
		{
			Finish();
		}

		/// <summary>
		/// Only a real cancel request finishes the tool; a query with DoItPlease false just answers
		/// that cancelling is allowed.
		/// </summary>
		public void Cancel(ref bool DoItPlease, ref bool CanCancel)
		{
			if (DoItPlease)
			{
				Finish();
			}
			CanCancel = true;
		}

		/// <summary>
		/// The tool never offers undo.
		/// </summary>
		public void UpdateUndo(ref bool AllowsUndo)
		{
			AllowsUndo = false;
		}

		private void AddActToolLM(ref int iTool, ref bool bAdd)
		{
		}

		/// <summary>
		/// Releases the event source and the shared application only while they are still set, then
		/// forces a collection.
		/// </summary>
		private void Class_Terminate_Renamed()
		{
			if (theToolEvents != null)
			{
				Module1.GXMD.Release(ref theToolEvents);
			}
			if (Module1.objApp != null)
			{
				Module1.GXMD.Release(ref Module1.objApp, true);
				Module1.GXMD.Collect();
			}
		}

		/// <summary>
		/// Publishes (bAdd true) or removes (bAdd false) the tool's three local-menu commands.
		/// Removal passes a count of 0 with plain placeholder objects instead of the arrays.
		/// GrGroup must be set when adding, because its graphic count decides whether the first two
		/// commands are enabled.
		/// </summary>
		private void AddLM(ref bool bAdd)
		{
			object captionsArg = RuntimeHelpers.GetObjectValue(new object());
			object promptsArg = RuntimeHelpers.GetObjectValue(new object());
			object enabledArg = RuntimeHelpers.GetObjectValue(new object());
			object checkedArg = RuntimeHelpers.GetObjectValue(new object());
			if (bAdd)
			{
				Captions[0] = CommonLocaliz.TcLoadLangString(0x72);
				Prompts[0, 0] = CommonLocaliz.TcLoadLangString(0x72);
				Prompts[0, 1] = "95140";
				// Commands 0 and 1 need at least one graphic in GrGroup; command 2 is always
				// enabled.
				Enabled[0] = GrGroup.Graphics.Count > 0;
				Checked[0] = false;
				Captions[1] = CommonLocaliz.TcLoadLangString(0x73);
				Prompts[1, 0] = CommonLocaliz.TcLoadLangString(0x74);
				Prompts[1, 1] = "95140";
				Enabled[1] = GrGroup.Graphics.Count > 0;
				Checked[1] = false;
				Captions[2] = CommonLocaliz.TcLoadLangString(0x75);
				Prompts[2, 0] = CommonLocaliz.TcLoadLangString(0x76);
				Prompts[2, 1] = "95140";
				Enabled[2] = true;
				Checked[2] = false;
				captionsArg = Captions;
				promptsArg = Prompts;
				enabledArg = Enabled;
				checkedArg = Checked;
				theToolEvents.ToolChangeProperties(gxMe, 1);
				theToolEvents.ToolChangeCommands(this, 3, RuntimeHelpers.GetObjectValue(captionsArg), RuntimeHelpers.GetObjectValue(promptsArg), RuntimeHelpers.GetObjectValue(enabledArg), RuntimeHelpers.GetObjectValue(checkedArg), true);
			}
			else
			{
				theToolEvents.ToolChangeProperties(gxMe, 2);
				theToolEvents.ToolChangeCommands(this, 0, RuntimeHelpers.GetObjectValue(captionsArg), RuntimeHelpers.GetObjectValue(promptsArg), RuntimeHelpers.GetObjectValue(enabledArg), RuntimeHelpers.GetObjectValue(checkedArg), false);
			}
		}

		/// <summary>
		/// Returns the length l and the direction Alp in [0, 2π) of the segment from (x0,y0) to
		/// (x1,y1); a length under Module1.Eps gives l = 0 and Alp = 0. For (0,0) to (0,-3): l = 3,
		/// sin = -1, cos = 0, so Alp = 3π/2 ≈ 4.712.
		/// </summary>
		private void LineSegmPar(ref double x0, ref double y0, ref double x1, ref double y1, ref double l, ref double Alp)
		{
			l = Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));
			double cosB;
			double sinB;
			if (Math.Abs(l) < Module1.Eps)
			{
				l = 0.0;
				Alp = 0.0;
			}
			else
			{
				sinB = (y1 - y0) / l;
				cosB = (x1 - x0) / l;
				Alp = Angle(ref sinB, ref cosB);
			}
		}

		/// <summary>
		/// Converts a sine and cosine pair to an angle in [0, 2π), handling the axis directions
		/// (within 1e-13) directly and each quadrant with Atan plus an offset. Example: sin = -0.6,
		/// cos = 0.8 takes the last branch, Atan(-0.75) ≈ -0.6435, result ≈ 5.6397. When both
		/// values are below the threshold the first branch returns 3π/2.
		/// </summary>
		private double Angle(ref double sinB, ref double cosB)
		{
			double result = default(double);
			double eps = 1E-13;
			if (Math.Abs(cosB) < eps)
			{
				if (sinB > eps)
				{
					result = 1.570796326794895;
				}
				else
				{
					result = 4.712388980384685;
				}
			}
			else if (Math.Abs(sinB) < eps)
			{
				if (cosB > eps)
				{
					result = 0.0;
				}
				else
				{
					result = Module1.Pi;
				}
			}
			else if (sinB >= 0.0 && cosB > 0.0)
			{
				result = Math.Atan(sinB / cosB);
			}
			else if (sinB >= 0.0 && cosB < 0.0)
			{
				result = Module1.Pi + Math.Atan(sinB / cosB);
			}
			else if (sinB < 0.0 && cosB < 0.0)
			{
				result = Module1.Pi + Math.Atan(sinB / cosB);
			}
			else if (sinB < 0.0 && cosB > 0.0)
			{
				result = 6.28318530717958 + Math.Atan(sinB / cosB);
			}
			return result;
		}

		/// <summary>
		/// Three-way sign with a dead band: any |y| below Module1.Eps counts as 0.
		/// </summary>
		private double Sign(ref double y)
		{
			double result = 0.0;
			if (Math.Abs(y) < Module1.Eps)
			{
				result = 0.0;
			}
			else if (y < 0.0)
			{
				result = -1.0;
			}
			else if (y > 0.0)
			{
				result = 1.0;
			}
			return result;
		}

		/// <summary>
		/// Solves a1·x + b1·y = d1, a2·x + b2·y = d2 by Cramer's rule. Example: x + y = 3, x − y =
		/// 1 gives det = -2, detX = -4, detY = -2, so (2, 1). Near-parallel lines (|det| &lt; 1e-8)
		/// return false and leave xRes and yRes untouched.
		/// </summary>
		private bool SysLine(ref double a1, ref double b1, ref double d1, ref double a2, ref double b2, ref double d2, ref double xRes, ref double yRes)
		{
			bool result;
			ProjectData.ClearProjectError();
			try
			{
				double det = a1 * b2 - a2 * b1;
				double detX = d1 * b2 - b1 * d2;
				double detY = a1 * d2 - a2 * d1;
				if (Math.Abs(det) < 1E-08)
				{
					return false;
				}
				xRes = detX / det;
				yRes = detY / det;
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Sets BetBeg and BetEnd to the tangent directions at the arc's begin and end: the radial
		/// angle plus π/2 when Rot is 1, otherwise plus 3π/2, wrapped once below 2π. For center
		/// (0,0), begin (1,0) and Rot 1 the radial angle is 0 and BetBeg = π/2, pointing up. R must
		/// be non-zero.
		/// </summary>
		private void AnglesForArc(ref double xB, ref double yB, ref double xE, ref double yE, ref double xc, ref double yc, ref double R, ref short Rot, ref double BetBeg, ref double BetEnd)
		{
			double sinB = (yB - yc) / R;
			double cosB = (xB - xc) / R;
			double angle = Angle(ref sinB, ref cosB);
			if (Rot == 1)
			{
				BetBeg = 1.570796326794895 + angle;
			}
			else
			{
				BetBeg = 4.712388980384685 + angle;
			}
			if (BetBeg > 6.28318530717958)
			{
				BetBeg = BetBeg - 6.28318530717958;
			}
			sinB = (yE - yc) / R;
			cosB = (xE - xc) / R;
			angle = Angle(ref sinB, ref cosB);
			if (Rot == 1)
			{
				BetEnd = 1.570796326794895 + angle;
			}
			else
			{
				BetEnd = 4.712388980384685 + angle;
			}
			if (BetEnd > 6.28318530717958)
			{
				BetEnd = BetEnd - 6.28318530717958;
			}
		}

		/// <summary>
		/// Tells which side of the chord B→E the point (xj,yj) lies on, relative to Rot, returning
		/// 1 or -1; a chord shorter than Module1.Eps returns 1. Example: B = (1,0), E = (0,1), j =
		/// (0.707,0.707), Rot 1: side ≈ -0.293, so j is right of the chord and the result is 1; the
		/// same j with Rot -1 gives -1.
		/// </summary>
		private short ArcDictinct(ref double xB, ref double yB, ref double xE, ref double yE, ref double xj, ref double yj, ref short Rot)
		{
			double length = Math.Sqrt((xE - xB) * (xE - xB) + (yE - yB) * (yE - yB));
			if (Math.Abs(length) < Module1.Eps)
			{
				return 1;
			}
			double sinA = (yE - yB) / length;
			double cosA = (xE - xB) / length;
			// Cross product of the chord direction with B→j: a positive value means j lies left of
			// the chord.
			double side = (yj - yB) * cosA - (xj - xB) * sinA;
			if (side > 0.0)
			{
				if (Rot == -1)
				{
					return 1;
				}
				return -1;
			}
			if (Rot == -1)
			{
				return -1;
			}
			return 1;
		}

		/// <summary>
		/// Returns the point halfway along the arc from B to E in the Rot direction. The end angle
		/// is shifted by -2π where needed so that the plain average lands on the swept side: Rot 1
		/// from 350° to 10° averages (350 + 10 − 360)/2 = 0°, the middle of the 20° sweep. A radius
		/// below Module1.Eps returns the center.
		/// </summary>
		private void ArcMiddlePoint(ref double xc, ref double yc, ref double xB, ref double yB, ref double xE, ref double yE, ref double R, ref short Rot, ref double xMid, ref double yMid)
		{
			if (Math.Abs(R) < Module1.Eps)
			{
				xMid = xc;
				yMid = yc;
			}
			else
			{
				double sinB = (yB - yc) / R;
				double cosB = (xB - xc) / R;
				double angBeg = Angle(ref sinB, ref cosB);
				sinB = (yE - yc) / R;
				cosB = (xE - xc) / R;
				double angEnd = Angle(ref sinB, ref cosB);
				if (Rot == 1)
				{
					if (angBeg > angEnd)
					{
						angEnd -= 6.28318530717958;
					}
				}
				else if (angBeg < angEnd)
				{
					angEnd -= 6.28318530717958;
				}
				double angMid = (angBeg + angEnd) / 2.0;
				xMid = xc + R * Math.Cos(angMid);
				yMid = yc + R * Math.Sin(angMid);
			}
		}

		/// <summary>
		/// Rotates the segment order of a chain so it starts at the UpDown 1 segment whose begin
		/// point is nearest (x0,y0), keeping the cyclic order. Segments with another UpDown value
		/// are never chosen; if none qualifies, the order is unchanged. Example: four segments with
		/// the nearest begin at index 2 become 2, 3, 0, 1.
		/// </summary>
		private void ReEnumContour(ref Contour Cont, ref double x0, ref double y0)
		{
			int CurSegm = 0;
			double minDist = 10000000.0;
			for (int i = 0; i <= Cont.NumSegm - 1; i++)
			{
				if (Cont.Segm[i].UpDown == 1)
				{
					double xP = Cont.Segm[i].xyBeg.v0;
					double yP = Cont.Segm[i].xyBeg.v1;
					double dist = Math.Sqrt(Math.Pow(xP - x0, 2.0) + Math.Pow(yP - y0, 2.0));
					if (dist < minDist)
					{
						minDist = dist;
						CurSegm = i;
					}
				}
			}
			Contour contour = default(Contour);
			// Snapshot with its own array, because Cont.Segm is rebuilt below.
			contour.CopyFrom(Cont);
			// Grown one slot at a time, so for a non-empty contour the final array length equals
			// the new NumSegm.
			Cont.Segm = new Segment[1];
			int count = 0;
			Segment segment;
			for (int i = CurSegm; i <= contour.NumSegm - 1; i++)
			{
				segment = contour.Segm[i];
				Cont.Segm = (Segment[])Utils.CopyArray((Array)Cont.Segm, new Segment[checked(count + 1)]);
				Cont.Segm[count] = segment;
				count++;
			}
			for (int i = 0; i <= CurSegm - 1; i++)
			{
				segment = contour.Segm[i];
				Cont.Segm = (Segment[])Utils.CopyArray((Array)Cont.Segm, new Segment[checked(count + 1)]);
				Cont.Segm[count] = segment;
				count++;
			}
			Cont.NumSegm = count;
		}

		/// <summary>
		/// Reverses the chain in place: segment order, begin and end points and Rot all flip, and
		/// each direction angle turns by π (wrapped below 2π) with the begin and end angles
		/// swapped. A line keeps a single direction, so both of its angles become Alp.v0 plus π;
		/// for Alp.v0 = 0.5 that is ≈ 3.6416. Center and middle points stay as they are.
		/// </summary>
		private void InvertContour(ref Contour Cont)
		{
			Contour contour = default(Contour);
			// A working copy, so reading segment i is unaffected by the writes to slot NumSegm−1−i
			// of Cont.
			contour.CopyFrom(Cont);
			Segment segment;
			for (int i = contour.NumSegm - 1; i >= 0; i--)
			{
				segment = contour.Segm[i];
				string segType = segment.SegType;
				double xBeg = segment.xyBeg.v0;
				double yBeg = segment.xyBeg.v1;
				double xEnd = segment.xyEnd.v0;
				double yEnd = segment.xyEnd.v1;
				double alpBeg = segment.Alp.v0;
				double alpEnd = segment.Alp.v1;
				short rot = segment.Rot;
				if (Operators.CompareString(segType, "Line", false) == 0)
				{
					alpEnd = alpBeg;
				}
				segment.xyBeg.v0 = xEnd;
				segment.xyBeg.v1 = yEnd;
				segment.xyEnd.v0 = xBeg;
				segment.xyEnd.v1 = yBeg;
				alpBeg += Module1.Pi;
				if (alpBeg > 6.28318530717958)
				{
					alpBeg -= 6.28318530717958;
				}
				segment.Alp.v1 = alpBeg;
				alpEnd += Module1.Pi;
				if (alpEnd > 6.28318530717958)
				{
					alpEnd -= 6.28318530717958;
				}
				segment.Alp.v0 = alpEnd;
				segment.Rot = checked((short)(-rot));
				Cont.Segm[contour.NumSegm - 1 - i] = segment;
			}
		}

		/// <summary>
		/// Reshapes ContCur into an open chain that starts at (xInt,yInt) and runs in direction
		/// direction, where -1 reverses it first. iCurSeg is reset to 0 on each path that finds
		/// the point.
		/// </summary>
		private void CreateContFromPointToDirection(ref Contour ContCur, ref double xInt, ref double yInt, ref short direction)
		{
			double alp = 0.0;
			double l = 0.0;
			double alpEnd;
			double xBeg;
			double yBeg;
			double xEnd;
			double yEnd;
			double xCent;
			double yCent;
			double xMid;
			double yMid;
			double radius;
			short rot;
			string segType;
			int count;
			Contour contCopy = default(Contour);
			Contour contCut = default(Contour);
			Segment segment = default(Segment);
			segment.Initialize();
			double angle = 0.7;
			contCut.Segm = new Segment[1];
			contCut.NumSegm = 1;
			segment.SegType = "Line";
			xBeg = xInt + 9.9999999999999995E-05 * Math.Cos(angle);
			yBeg = yInt + 9.9999999999999995E-05 * Math.Sin(angle);
			xEnd = xInt - 9.9999999999999995E-05 * Math.Cos(angle);
			yEnd = yInt - 9.9999999999999995E-05 * Math.Sin(angle);
			LineSegmPar(ref xBeg, ref yBeg, ref xEnd, ref yEnd, ref l, ref alp);
			segment.xyBeg.v0 = xBeg;
			segment.xyBeg.v1 = yBeg;
			segment.xyEnd.v0 = xEnd;
			segment.xyEnd.v1 = yEnd;
			segment.l = l;
			segment.Alp.v0 = alp;
			contCut.Segm[0] = segment;
			// Reversal happens before the search, so segIndex and every later step refer to the
			// reversed order.
			if (direction == -1)
			{
				InvertContour(ref ContCur);
			}
			IntersTwoCont result = default(IntersTwoCont);
			DefineIntersections defineIntersections = new DefineIntersections();
			// If the first cut finds nothing, a second cut turned a quarter turn is tried.
			if (!defineIntersections.RunIntersect(ref ContCur, ref contCut, ref result))
			{
				xBeg = xInt + 9.9999999999999995E-05 * Math.Cos(angle + 1.570796326794895);
				yBeg = yInt + 9.9999999999999995E-05 * Math.Sin(angle + 1.570796326794895);
				xEnd = xInt - 9.9999999999999995E-05 * Math.Cos(angle + 1.570796326794895);
				yEnd = yInt - 9.9999999999999995E-05 * Math.Sin(angle + 1.570796326794895);
				LineSegmPar(ref xBeg, ref yBeg, ref xEnd, ref yEnd, ref l, ref alp);
				contCut.Segm[0].xyBeg.v0 = xBeg;
				contCut.Segm[0].xyBeg.v1 = yBeg;
				contCut.Segm[0].xyEnd.v0 = xEnd;
				contCut.Segm[0].xyEnd.v1 = yEnd;
				contCut.Segm[0].l = l;
				contCut.Segm[0].Alp.v0 = alp;
				defineIntersections.RunIntersect(ref ContCur, ref contCut, ref result);
			}
			defineIntersections = null;
			Module1.GXMD.Collect();
			// Index of the first intersection in ContCur, the first contour passed to
			// RunIntersect.
			int segIndex = result.IndInt1[0];
			segment = ContCur.Segm[segIndex];
			xEnd = segment.xyEnd.v0;
			yEnd = segment.xyEnd.v1;
			// The point lies at the end of its segment, so the chain should begin with the
			// following segment.
			if (Math.Abs(xInt - xEnd) < Module1.Eps && Math.Abs(yInt - yEnd) < Module1.Eps)
			{
				// A closed chain whose last segment ends at the point already starts there.
				if (ContCur.Closed && segIndex == checked(ContCur.NumSegm - 1))
				{
					iCurSeg = 0;
				}
				else
				{
					if (ContCur.Closed)
					{
						// Rotates to the segment whose begin is nearest the point, which is
						// normally the one after segIndex.
						ReEnumContour(ref ContCur, ref xInt, ref yInt);
					}
					else
					{
						// Open chain: keeps only the segments after segIndex, so a point at the
						// end of segment 1 of 4 leaves old segments 2 and 3.
						contCopy.CopyFrom(ContCur);
						ContCur.Segm = new Segment[1];
						count = 0;
						for (int j = segIndex + 1; j <= contCopy.NumSegm - 1; j++)
						{
							ContCur.Segm = (Segment[])Utils.CopyArray((Array)ContCur.Segm, new Segment[checked(count + 1)]);
							ContCur.Segm[count] = contCopy.Segm[j];
							count++;
						}
						ContCur.NumSegm = count;
					}
					iCurSeg = 0;
				}
			}
			else if (Math.Abs(xInt - xEnd) > Module1.Eps || Math.Abs(yInt - yEnd) > Module1.Eps)
			{
				// The point lies inside segment segIndex or at its begin.
				if (ContCur.Closed)
				{
					segment = ContCur.Segm[segIndex];
					xBeg = segment.xyBeg.v0;
					yBeg = segment.xyBeg.v1;
					// Rotates so the segment containing the point comes first.
					ReEnumContour(ref ContCur, ref xBeg, ref yBeg);
					// contCopy keeps this rotated array, because ContCur.Segm is then replaced
					// rather than edited.
					contCopy = ContCur;
					if (Math.Abs(xInt - xBeg) < Module1.Eps && Math.Abs(yInt - yBeg) < Module1.Eps)
					{
						iCurSeg = 0;
					}
					else
					{
						ContCur.Segm = new Segment[1];
						count = 0;
						// The first segment is stored twice, here and again as j = 0 below, so
						// that it can be split in two at the point.
						ContCur.Segm = (Segment[])Utils.CopyArray((Array)ContCur.Segm, new Segment[checked(count + 1)]);
						ContCur.Segm[count] = contCopy.Segm[0];
						count++;
						for (int j = 0; j <= contCopy.NumSegm - 1; j++)
						{
							ContCur.Segm = (Segment[])Utils.CopyArray((Array)ContCur.Segm, new Segment[checked(count + 1)]);
							ContCur.Segm[count] = contCopy.Segm[j];
							count++;
						}
						ContCur.NumSegm = count;
						segment = ContCur.Segm[0];
						segType = segment.SegType;
						xBeg = segment.xyBeg.v0;
						yBeg = segment.xyBeg.v1;
						xEnd = segment.xyEnd.v0;
						yEnd = segment.xyEnd.v1;
						xCent = segment.xyCent.v0;
						yCent = segment.xyCent.v1;
						xMid = segment.xyMid.v0;
						yMid = segment.xyMid.v1;
						l = segment.l;
						radius = segment.R;
						rot = segment.Rot;
						alp = segment.Alp.v0;
						alpEnd = segment.Alp.v1;
						// The first copy is cut to end at the point; a line gets a new length and
						// direction, an arc a new middle point and new tangent angles.
						if (Operators.CompareString(segType, "Line", false) == 0)
						{
							xEnd = xInt;
							yEnd = yInt;
							LineSegmPar(ref xBeg, ref yBeg, ref xEnd, ref yEnd, ref l, ref alp);
							segment.xyEnd.v0 = xEnd;
							segment.xyEnd.v1 = yEnd;
							segment.l = l;
							segment.Alp.v0 = alp;
						}
						if (Operators.CompareString(segType, "Arc", false) == 0 || Operators.CompareString(segType, "Circle", false) == 0)
						{
							xEnd = xInt;
							yEnd = yInt;
							ArcMiddlePoint(ref xCent, ref yCent, ref xBeg, ref yBeg, ref xEnd, ref yEnd, ref radius, ref rot, ref xMid, ref yMid);
							AnglesForArc(ref xBeg, ref yBeg, ref xEnd, ref yEnd, ref xCent, ref yCent, ref radius, ref rot, ref alp, ref alpEnd);
							segment.xyEnd.v0 = xEnd;
							segment.xyEnd.v1 = yEnd;
							segment.xyMid.v0 = xMid;
							segment.xyMid.v1 = yMid;
							segment.Alp.v0 = alp;
							segment.Alp.v1 = alpEnd;
						}
						ContCur.Segm[0] = segment;
						// The second copy is cut to begin at the point.
						segment = ContCur.Segm[1];
						segType = segment.SegType;
						xBeg = segment.xyBeg.v0;
						yBeg = segment.xyBeg.v1;
						xEnd = segment.xyEnd.v0;
						yEnd = segment.xyEnd.v1;
						xCent = segment.xyCent.v0;
						yCent = segment.xyCent.v1;
						xMid = segment.xyMid.v0;
						yMid = segment.xyMid.v1;
						l = segment.l;
						radius = segment.R;
						rot = segment.Rot;
						alp = segment.Alp.v0;
						alpEnd = segment.Alp.v1;
						if (Operators.CompareString(segType, "Line", false) == 0)
						{
							xBeg = xInt;
							yBeg = yInt;
							LineSegmPar(ref xBeg, ref yBeg, ref xEnd, ref yEnd, ref l, ref alp);
							segment.xyBeg.v0 = xBeg;
							segment.xyBeg.v1 = yBeg;
							segment.l = l;
							segment.Alp.v0 = alp;
						}
						if (Operators.CompareString(segType, "Arc", false) == 0 || Operators.CompareString(segType, "Circle", false) == 0)
						{
							xBeg = xInt;
							yBeg = yInt;
							ArcMiddlePoint(ref xCent, ref yCent, ref xBeg, ref yBeg, ref xEnd, ref yEnd, ref radius, ref rot, ref xMid, ref yMid);
							AnglesForArc(ref xBeg, ref yBeg, ref xEnd, ref yEnd, ref xCent, ref yCent, ref radius, ref rot, ref alp, ref alpEnd);
							segment.xyBeg.v0 = xBeg;
							segment.xyBeg.v1 = yBeg;
							segment.xyMid.v0 = xMid;
							segment.xyMid.v1 = yMid;
							segment.Alp.v0 = alp;
							segment.Alp.v1 = alpEnd;
						}
						ContCur.Segm[1] = segment;
						// Rotates again so the piece beginning at the point leads and the piece
						// ending there closes the chain.
						ReEnumContour(ref ContCur, ref xInt, ref yInt);
						iCurSeg = 0;
					}
				}
				else
				{
					// Open chain: drops the segments before segIndex and trims the first remaining
					// one to begin at the point. Example: a point inside segment 2 of 5 leaves old
					// segments 2 to 4, the first starting at the point.
					contCopy = ContCur;
					ContCur.Segm = new Segment[1];
					count = 0;
					for (int j = segIndex; j <= contCopy.NumSegm - 1; j++)
					{
						ContCur.Segm = (Segment[])Utils.CopyArray((Array)ContCur.Segm, new Segment[checked(count + 1)]);
						ContCur.Segm[count] = contCopy.Segm[j];
						count++;
					}
					ContCur.NumSegm = count;
					segment = ContCur.Segm[0];
					segType = segment.SegType;
					xBeg = segment.xyBeg.v0;
					yBeg = segment.xyBeg.v1;
					xEnd = segment.xyEnd.v0;
					yEnd = segment.xyEnd.v1;
					xCent = segment.xyCent.v0;
					yCent = segment.xyCent.v1;
					xMid = segment.xyMid.v0;
					yMid = segment.xyMid.v1;
					l = segment.l;
					radius = segment.R;
					rot = segment.Rot;
					alp = segment.Alp.v0;
					alpEnd = segment.Alp.v1;
					if (Operators.CompareString(segType, "Line", false) == 0)
					{
						xBeg = xInt;
						yBeg = yInt;
						LineSegmPar(ref xBeg, ref yBeg, ref xEnd, ref yEnd, ref l, ref alp);
						segment.xyBeg.v0 = xBeg;
						segment.xyBeg.v1 = yBeg;
						segment.l = l;
						segment.Alp.v0 = alp;
					}
					if (Operators.CompareString(segType, "Arc", false) == 0 || Operators.CompareString(segType, "Circle", false) == 0)
					{
						xBeg = xInt;
						yBeg = yInt;
						ArcMiddlePoint(ref xCent, ref yCent, ref xBeg, ref yBeg, ref xEnd, ref yEnd, ref radius, ref rot, ref xMid, ref yMid);
						AnglesForArc(ref xBeg, ref yBeg, ref xEnd, ref yEnd, ref xCent, ref yCent, ref radius, ref rot, ref alp, ref alpEnd);
						segment.xyBeg.v0 = xBeg;
						segment.xyBeg.v1 = yBeg;
						segment.xyMid.v0 = xMid;
						segment.xyMid.v1 = yMid;
						segment.Alp.v0 = alp;
						segment.Alp.v1 = alpEnd;
					}
					ContCur.Segm[0] = segment;
					iCurSeg = 0;
				}
			}
			// Final pass: the chain stops before its first UpDown 0 segment; later segments are
			// added back only from an UpDown 1 segment that begins where that UpDown 0 segment
			// began, and only up to the next UpDown 0.
			for (int i = 0; i <= ContCur.NumSegm - 1; i++)
			{
				if (ContCur.Segm[i].UpDown == 0)
				{
					double xUp = ContCur.Segm[i].xyBeg.v0;
					double yUp = ContCur.Segm[i].xyBeg.v1;
					contCopy = ContCur;
					ContCur.NumSegm = i;
					for (int j = i + 1; j <= contCopy.NumSegm - 1; j++)
					{
						xBeg = contCopy.Segm[j].xyBeg.v0;
						yBeg = contCopy.Segm[j].xyBeg.v1;
						if (Math.Abs(xBeg - xUp) < Module1.Eps && Math.Abs(yBeg - yUp) < Module1.Eps && contCopy.Segm[j].UpDown == 1)
						{
							for (int k = j; k <= contCopy.NumSegm - 1; k++)
							{
								if (contCopy.Segm[k].UpDown == 0)
								{
									return;
								}
								ContCur.Segm = (Segment[])Utils.CopyArray((Array)ContCur.Segm, new Segment[checked(ContCur.NumSegm + 1)]);
								ContCur.Segm[ContCur.NumSegm] = contCopy.Segm[k];
								ContCur.NumSegm = checked(ContCur.NumSegm + 1);
							}
						}
					}
					return;
				}
			}
		}

		/// <summary>
		/// Turns a contour into a graphic in GxSet: a lone Circle or Arc segment becomes a circle
		/// or a three-point arc, anything else a polyline. A polyline arc whose chord exceeds 0.001
		/// adds its center and middle vertices flagged Bulge before its end point; a shorter arc
		/// becomes a straight step. Circle segments in a multi-segment contour add no vertices. The
		/// result is marked Closed when its first and last vertices meet within Module1.Eps.
		/// </summary>
		private void CreatePlaneGraphic(ref Contour Cont, ref ZENVANIX.Graphic Gr)
		{
			ZENVANIX.Vertex vertex = null;
			double xBeg;
			double yBeg;
			double xEnd;
			double yEnd;
			if (Cont.NumSegm == 1 && (Operators.CompareString(Cont.Segm[0].SegType, "Circle", false) == 0 || Operators.CompareString(Cont.Segm[0].SegType, "Arc", false) == 0))
			{
				Segment[] segm = Cont.Segm;
				xBeg = segm[0].xyBeg.v0;
				yBeg = segm[0].xyBeg.v1;
				xEnd = segm[0].xyEnd.v0;
				yEnd = segm[0].xyEnd.v1;
				double xMid = segm[0].xyMid.v0;
				double yMid = segm[0].xyMid.v1;
				double xCent = segm[0].xyCent.v0;
				double yCent = segm[0].xyCent.v1;
				double r = segm[0].R;
				short rot = segm[0].Rot;
				double sinB = (yBeg - yCent) / r;
				double cosB = (xBeg - xCent) / r;
				// A point on the circle a quarter turn from the begin point in the Rot direction:
				// center (0,0), r = 2 and begin (2,0) give (0,2) for Rot 1 and (0,-2) for Rot -1.
				double rotRadius = r * rot;
				double x0OnCenterLine = xCent - rotRadius * sinB;
				double y0OnCenterLine = yCent + rotRadius * cosB;
				if (Operators.CompareString(Cont.Segm[0].SegType, "Circle", false) == 0)
				{
					// Created from the center and the point at angle 0; vertices 1 and 2 are then
					// moved to the begin point and vertex 3 to the quarter-turn point.
					Gr = GxSet.AddCircleCenterAndPoint(xCent, yCent, 0.0, xCent + r, yCent, 0.0);
					ZENVANIX.Vertices vertices = Gr.Vertices;
					vertices[1].X = xBeg;
					vertices[1].Y = yBeg;
					vertices[2].X = xBeg;
					vertices[2].Y = yBeg;
					vertices[3].X = x0OnCenterLine;
					vertices[3].Y = y0OnCenterLine;
				}
				if (Operators.CompareString(Cont.Segm[0].SegType, "Arc", false) == 0)
				{
					Gr = GxSet.AddArcTriplePoint(xBeg, yBeg, 0.0, xMid, yMid, 0.0, xEnd, yEnd, 0.0);
				}
			}
			else
			{
				object graphicType = "TCW50Polyline";
				Gr = GxSet.Add(ref Module1.oMissing, ref graphicType, ref Module1.oMissing, ref Module1.oMissing, ref Module1.oMissing, ref Module1.oMissing);
				for (int i = 0; i <= Cont.NumSegm - 1; i++)
				{
					if (i == 0)
					{
						double x = Cont.Segm[i].xyBeg.v0;
						double y = Cont.Segm[i].xyBeg.v1;
						Gr.Vertices.Add(x, y, 0.0);
					}
					if (Operators.CompareString(Cont.Segm[i].SegType, "Line", false) == 0)
					{
						double x = Cont.Segm[i].xyEnd.v0;
						double y = Cont.Segm[i].xyEnd.v1;
						Gr.Vertices.Add(x, y, 0.0);
					}
					if (Operators.CompareString(Cont.Segm[i].SegType, "Arc", false) == 0)
					{
						xBeg = Cont.Segm[i].xyBeg.v0;
						yBeg = Cont.Segm[i].xyBeg.v1;
						xEnd = Cont.Segm[i].xyEnd.v0;
						yEnd = Cont.Segm[i].xyEnd.v1;
						double chord = Math.Sqrt(Math.Pow(xEnd - xBeg, 2.0) + Math.Pow(yEnd - yBeg, 2.0));
						double x;
						double y;
						if (chord > 0.001)
						{
							x = Cont.Segm[i].xyCent.v0;
							y = Cont.Segm[i].xyCent.v1;
							vertex = Gr.Vertices.Add(x, y, 0.0);
							vertex.Bulge = true;
							x = Cont.Segm[i].xyMid.v0;
							y = Cont.Segm[i].xyMid.v1;
							vertex = Gr.Vertices.Add(x, y, 0.0);
							vertex.Bulge = true;
						}
						x = Cont.Segm[i].xyEnd.v0;
						y = Cont.Segm[i].xyEnd.v1;
						Gr.Vertices.Add(x, y, 0.0);
					}
				}
				Gr.Update();
			}
			double xFirst = Gr.Vertices[0].X;
			double yFirst = Gr.Vertices[0].Y;
			double xLastVertex = Gr.Vertices[checked(Gr.Vertices.Count - 1)].X;
			double yLastVertex = Gr.Vertices[checked(Gr.Vertices.Count - 1)].Y;
			if (Math.Abs(xFirst - xLastVertex) < Module1.Eps && Math.Abs(yFirst - yLastVertex) < Module1.Eps)
			{
				// Snaps the last vertex exactly onto the first before closing, removing the gap
				// below Eps.
				Gr.Vertices[checked(Gr.Vertices.Count - 1)].X = xFirst;
				Gr.Vertices[checked(Gr.Vertices.Count - 1)].Y = yFirst;
				Gr.Closed = true;
			}
			Module1.GXMD.Release(ref vertex);
			Module1.GXMD.Collect();
		}

		/// <summary>
		/// Returns false without reading or changing any contour.
		/// </summary>
		private bool TrimContByLastPoint()
		{
			return false;
		}

		/// <summary>
		/// Simplifies a chain in place by joining neighbours: two lines with the same begin
		/// direction become one line, and two arcs on the same circle with the same Rot become one
		/// arc. After each join the scan restarts, since the indices have shifted. Only pairs i and
		/// i+1 are compared, so the last and first segments of a closed chain are never joined. A
		/// two-arc chain that closes on one circle is then replaced by a single Circle segment.
		/// </summary>
		private void ClearContFromParalSegments(ref Contour Cont)
		{
			string type1;
			string type2;
			double xBeg1, yBeg1, xEnd1, yEnd1, xCent1, yCent1, xMid1, yMid1, l1, r1, alpBeg1, alpEnd1;
			double xBeg2, yBeg2, xEnd2, yEnd2, xCent2, yCent2, xMid2, yMid2, l2, r2, alpBeg2, alpEnd2;
			short rot1;
			short rot2;
			short distinct1;
			short distinct2;
			bool restart;
			do
			{
				restart = false;
				for (int i = 0; i <= Cont.NumSegm - 2; i++)
				{
					type1 = Cont.Segm[i].SegType;
					xBeg1 = Cont.Segm[i].xyBeg.v0;
					yBeg1 = Cont.Segm[i].xyBeg.v1;
					xEnd1 = Cont.Segm[i].xyEnd.v0;
					yEnd1 = Cont.Segm[i].xyEnd.v1;
					xCent1 = Cont.Segm[i].xyCent.v0;
					yCent1 = Cont.Segm[i].xyCent.v1;
					xMid1 = Cont.Segm[i].xyMid.v0;
					yMid1 = Cont.Segm[i].xyMid.v1;
					l1 = Cont.Segm[i].l;
					r1 = Cont.Segm[i].R;
					rot1 = Cont.Segm[i].Rot;
					alpBeg1 = Cont.Segm[i].Alp.v0;
					alpEnd1 = Cont.Segm[i].Alp.v1;
					type2 = Cont.Segm[i + 1].SegType;
					xBeg2 = Cont.Segm[i + 1].xyBeg.v0;
					yBeg2 = Cont.Segm[i + 1].xyBeg.v1;
					xEnd2 = Cont.Segm[i + 1].xyEnd.v0;
					yEnd2 = Cont.Segm[i + 1].xyEnd.v1;
					xCent2 = Cont.Segm[i + 1].xyCent.v0;
					yCent2 = Cont.Segm[i + 1].xyCent.v1;
					xMid2 = Cont.Segm[i + 1].xyMid.v0;
					yMid2 = Cont.Segm[i + 1].xyMid.v1;
					l2 = Cont.Segm[i + 1].l;
					r2 = Cont.Segm[i + 1].R;
					rot2 = Cont.Segm[i + 1].Rot;
					alpBeg2 = Cont.Segm[i + 1].Alp.v0;
					alpEnd2 = Cont.Segm[i + 1].Alp.v1;
					if (Operators.CompareString(type1, "Line", false) == 0 && Operators.CompareString(type2, "Line", false) == 0)
					{
						if (Math.Abs(alpBeg1 - alpBeg2) < Module1.Eps)
						{
							// Joins by extending segment i to the second line's end and adding the
							// lengths; the tail shifts left one slot and NumSegm shrinks, while
							// the array keeps its length.
							Cont.Segm[i].xyEnd.v0 = xEnd2;
							Cont.Segm[i].xyEnd.v1 = yEnd2;
							Cont.Segm[i].l = l1 + l2;
							for (int j = i + 1; j <= Cont.NumSegm - 2; j++)
							{
								Segment segment = Cont.Segm[j + 1];
								Cont.Segm[j] = segment;
							}
							Cont.NumSegm = checked(Cont.NumSegm - 1);
							restart = true;
							break;
						}
					}
					if (Operators.CompareString(type1, "Arc", false) == 0 && Operators.CompareString(type2, "Arc", false) == 0)
					{
						// Arcs that together do not close a loop are joined into one arc, with its
						// middle point, end tangent and Distinct recomputed for the longer sweep.
						if (Math.Abs(xBeg1 - xEnd2) > Module1.Eps || Math.Abs(yBeg1 - yEnd2) > Module1.Eps)
						{
							if (Math.Abs(xCent1 - xCent2) < Module1.Eps && Math.Abs(yCent1 - yCent2) < Module1.Eps && Math.Abs(r1 - r2) < Module1.Eps && rot1 == rot2)
							{
								Cont.Segm[i].xyEnd.v0 = xEnd2;
								Cont.Segm[i].xyEnd.v1 = yEnd2;
								ArcMiddlePoint(ref xCent1, ref yCent1, ref xBeg1, ref yBeg1, ref xEnd2, ref yEnd2, ref r1, ref rot1, ref xMid1, ref yMid1);
								Cont.Segm[i].xyMid.v0 = xMid1;
								Cont.Segm[i].xyMid.v1 = yMid1;
								Cont.Segm[i].Alp.v1 = alpEnd2;
								distinct1 = ArcDictinct(ref xBeg1, ref yBeg1, ref xEnd2, ref yEnd2, ref xMid1, ref yMid1, ref rot1);
								Cont.Segm[i].Distinct = distinct1;
								for (int j = i + 1; j <= Cont.NumSegm - 2; j++)
								{
									Segment segment = Cont.Segm[j + 1];
									Cont.Segm[j] = segment;
								}
								Cont.NumSegm = checked(Cont.NumSegm - 1);
								restart = true;
								break;
							}
						}
						// For arcs on the same circle this is reached only when the first arc's
						// begin meets the second's end. The pair is then reshaped into two half
						// circles split at the point opposite the begin, so begin (1,0) on center
						// (0,0) puts the split at (-1,0), without restarting the scan.
						if (Math.Abs(xBeg1 - xEnd2) < Module1.Eps || Math.Abs(yBeg1 - yEnd2) > Module1.Eps)
						{
							if (Math.Abs(xCent1 - xCent2) < Module1.Eps && Math.Abs(yCent1 - yCent2) < Module1.Eps && Math.Abs(r1 - r2) < Module1.Eps && rot1 == rot2)
							{
								xEnd1 = 2.0 * xCent1 - xBeg1;
								yEnd1 = 2.0 * yCent1 - yBeg1;
								xBeg2 = xEnd1;
								yBeg2 = yEnd1;
								ArcMiddlePoint(ref xCent1, ref yCent1, ref xBeg1, ref yBeg1, ref xEnd1, ref yEnd1, ref r1, ref rot1, ref xMid1, ref yMid1);
								AnglesForArc(ref xBeg1, ref yBeg1, ref xEnd1, ref yEnd1, ref xCent1, ref yCent1, ref r1, ref rot1, ref alpBeg1, ref alpEnd1);
								distinct1 = ArcDictinct(ref xBeg1, ref yBeg1, ref xEnd1, ref yEnd1, ref xMid1, ref yMid1, ref rot1);
								Cont.Segm[i].xyBeg.v0 = xBeg1;
								Cont.Segm[i].xyBeg.v1 = yBeg1;
								Cont.Segm[i].xyEnd.v0 = xEnd1;
								Cont.Segm[i].xyEnd.v1 = yEnd1;
								Cont.Segm[i].xyMid.v0 = xMid1;
								Cont.Segm[i].xyMid.v1 = yMid1;
								Cont.Segm[i].Distinct = distinct1;
								Cont.Segm[i].Alp.v0 = alpBeg1;
								Cont.Segm[i].Alp.v1 = alpEnd1;
								ArcMiddlePoint(ref xCent2, ref yCent2, ref xBeg2, ref yBeg2, ref xEnd2, ref yEnd2, ref r2, ref rot2, ref xMid2, ref yMid2);
								AnglesForArc(ref xBeg2, ref yBeg2, ref xEnd2, ref yEnd2, ref xCent2, ref yCent2, ref r2, ref rot2, ref alpBeg2, ref alpEnd2);
								distinct2 = ArcDictinct(ref xBeg2, ref yBeg2, ref xEnd2, ref yEnd2, ref xMid2, ref yMid2, ref rot2);
								Cont.Segm[i + 1].xyBeg.v0 = xBeg2;
								Cont.Segm[i + 1].xyBeg.v1 = yBeg2;
								Cont.Segm[i + 1].xyEnd.v0 = xEnd2;
								Cont.Segm[i + 1].xyEnd.v1 = yEnd2;
								Cont.Segm[i + 1].xyMid.v0 = xMid2;
								Cont.Segm[i + 1].xyMid.v1 = yMid2;
								Cont.Segm[i + 1].Distinct = distinct2;
								Cont.Segm[i + 1].Alp.v0 = alpBeg2;
								Cont.Segm[i + 1].Alp.v1 = alpEnd2;
							}
						}
					}
				}
			}
			while (restart);
			// Two arcs on one circle that close the loop collapse into a single Circle starting at
			// center + (r, 0), with Rot forced to 1.
			if (Cont.NumSegm == 2 && Operators.CompareString(Cont.Segm[0].SegType, "Arc", false) == 0 && Operators.CompareString(Cont.Segm[1].SegType, "Arc", false) == 0)
			{
				xBeg1 = Cont.Segm[0].xyBeg.v0;
				yBeg1 = Cont.Segm[0].xyBeg.v1;
				xCent1 = Cont.Segm[0].xyCent.v0;
				yCent1 = Cont.Segm[0].xyCent.v1;
				r1 = Cont.Segm[0].R;
				rot1 = Cont.Segm[0].Rot;
				xEnd2 = Cont.Segm[1].xyEnd.v0;
				yEnd2 = Cont.Segm[1].xyEnd.v1;
				xCent2 = Cont.Segm[1].xyCent.v0;
				yCent2 = Cont.Segm[1].xyCent.v1;
				r2 = Cont.Segm[1].R;
				rot2 = Cont.Segm[1].Rot;
				if (Math.Abs(xBeg1 - xEnd2) < Module1.Eps && Math.Abs(yBeg1 - yEnd2) < Module1.Eps && Math.Abs(xCent1 - xCent2) < Module1.Eps && Math.Abs(yCent1 - yCent2) < Module1.Eps && Math.Abs(r1 - r2) < Module1.Eps && rot1 == rot2)
				{
					Cont.NumSegm = 1;
					Cont.Segm[0].SegType = "Circle";
					Cont.Segm[0].xyBeg.v0 = xCent1 + r1;
					Cont.Segm[0].xyBeg.v1 = yCent1;
					Cont.Segm[0].xyEnd.v0 = xCent1 + r1;
					Cont.Segm[0].xyEnd.v1 = yCent1;
					Cont.Segm[0].R = r1;
					Cont.Segm[0].Rot = 1;
				}
			}
		}

		/// <summary>
		/// Derives the plane a·x + b·y + c·z + d = 0 of a coordinate system by transforming the
		/// world points (0,0,0) and (0,0,1) with GrUcs through a temporary graphic. The transformed
		/// pair gives the unit normal (a,b,c), and the first point gives d. For a matrix that only
		/// shifts by 5 along Z this yields (0,0,1) and d = -5. If the transformed points are closer
		/// than 1e-8, it returns false with a, b and c unnormalized and d unchanged.
		/// </summary>
		private bool UCSGetPlane(ref ZENVANIX.Matrix GrUcs, ref double a, ref double b, ref double c, ref double d)
		{
			ZENVANIX.Graphic gr = Module1.MakeGraphic();
			ZENVANIX.Vertices vertices = gr.Vertices;
			vertices.UseWorldCS = true;
			ZENVANIX.Vertex vertex = vertices.Add(0.0, 0.0, 0.0);
			ZENVANIX.Vertex vertex2 = vertices.Add(0.0, 0.0, 1.0);
			Module1.GXMD.Release(ref vertex);
			Module1.GXMD.Release(ref vertex2);
			Module1.GXMD.Release(ref vertices);
			gr.Transform(GrUcs);
			vertices = gr.Vertices;
			vertices.UseWorldCS = true;
			vertex = vertices[0];
			vertex2 = vertices[1];
			a = vertex2.X - vertex.X;
			b = vertex2.Y - vertex.Y;
			c = vertex2.Z - vertex.Z;
			double x = vertex.X;
			double y = vertex.Y;
			double z = vertex.Z;
			Module1.GXMD.Release(ref vertex);
			Module1.GXMD.Release(ref vertex2);
			Module1.GXMD.Release(ref vertices);
			double length = Math.Sqrt(a * a + b * b + c * c);
			bool result;
			if (length < 1E-08)
			{
				gr.Delete();
				Module1.GXMD.Release(ref gr);
				Module1.GXMD.Collect();
				result = false;
			}
			else
			{
				a /= length;
				b /= length;
				c /= length;
				d = -(a * x + b * y + c * z);
				gr.Delete();
				Module1.GXMD.Release(ref gr);
				Module1.GXMD.Collect();
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Builds an elliptical arc in Module1.Grs on the ellipse of GrEllip, running from the
		/// begin of ContRes's first segment to the end of its last. Start and end are measured as
		/// angles from the major axis; the chain's starting direction decides the sweep, and when
		/// it turns clockwise the two angles are passed in swapped order. Any exception returns
		/// null.
		/// </summary>
		private ZENVANIX.Graphic TrimEllipse(ref ZENVANIX.Graphic GrEllip)
		{
			ZENVANIX.Graphic result = null;
			Module1.GXMD.Collect();
			ProjectData.ClearProjectError();
			try
			{
				double xStart = ContRes.Segm[0].xyBeg.v0;
				double yStart = ContRes.Segm[0].xyBeg.v1;
				double xFinish = ContRes.Segm[checked(ContRes.NumSegm - 1)].xyEnd.v0;
				double yFinish = ContRes.Segm[checked(ContRes.NumSegm - 1)].xyEnd.v1;
				double alpStart = ContRes.Segm[0].Alp.v0;
				double[] data = new double[11];
				ZENVANIX.Graphic Gr = GrEllip;
				object arcData = data;
				Gr.GetArcData(ref arcData);
				data = (double[])arcData;
				// From the arc data the code reads the center (entries 0 and 1), a major-axis
				// point (3 and 4) and the axis ratio (6).
				double ratio = data[6];
				double xc = data[0];
				double yc = data[1];
				double xMajor = data[3];
				double yMajor = data[4];
				double majorLength = Math.Sqrt(Math.Pow(xMajor - xc, 2.0) + Math.Pow(yMajor - yc, 2.0));
				double sinB = (yMajor - yc) / majorLength;
				double cosB = (xMajor - xc) / majorLength;
				double majorAngle = Angle(ref sinB, ref cosB);
				double minorLength = majorLength * ratio;
				double dist = Math.Sqrt(Math.Pow(xStart - xc, 2.0) + Math.Pow(yStart - yc, 2.0));
				sinB = (yStart - yc) / dist;
				cosB = (xStart - xc) / dist;
				double angStart = Angle(ref sinB, ref cosB);
				angStart -= majorAngle;
				double xStep = xStart + Math.Cos(alpStart);
				double yStep = yStart + Math.Sin(alpStart);
				// Side of the radial line through the start that a unit step along alpStart
				// reaches: with the major axis at angle 0, the start at (xc + a, yc) and alpStart
				// = π/2, the step reaches (xc + a, yc + 1), side = 1 and dir = 1, a
				// counterclockwise sweep.
				double side = (yStep - yc) * cosB - (xStep - xc) * sinB;
				short dir;
				if (side > 0.0)
				{
					dir = 1;
				}
				else
				{
					dir = -1;
				}
				dist = Math.Sqrt(Math.Pow(xFinish - xc, 2.0) + Math.Pow(yFinish - yc, 2.0));
				sinB = (yFinish - yc) / dist;
				cosB = (xFinish - xc) / dist;
				double angEnd = Angle(ref sinB, ref cosB);
				angEnd -= majorAngle;
				// Minor-axis point a quarter turn counterclockwise from the major axis, at a
				// length of majorLength × ratio.
				double xMinor = xc - minorLength * Math.Sin(majorAngle);
				double yMinor = yc + minorLength * Math.Cos(majorAngle);
				if (dir == 1)
				{
					result = Module1.Grs.AddArcRotatedElliptical(xc, yc, 0.0, xMajor, yMajor, 0.0, xMinor, yMinor, 0.0, angStart, angEnd);
				}
				else
				{
					result = Module1.Grs.AddArcRotatedElliptical(xc, yc, 0.0, xMajor, yMajor, 0.0, xMinor, yMinor, 0.0, angEnd, angStart);
				}
			}
			catch (Exception projectError)
			{
				ProjectData.SetProjectError(projectError);
				result = null;
				Module1.GXMD.Collect();
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Does the same conversion as CreatePlaneGraphic, but circles and polylines are added
		/// directly to the active drawing's graphics (single arcs still go to GxSet). The polyline
		/// is drawn at once, and the result gets a blue pen 0.02 wide and is redrawn.
		/// </summary>
		private void CreatePlaneGraphicNew(ref Contour Cont, ref ZENVANIX.Graphic Gr)
		{
			ZENVANIX.Vertex vertex = null;
			double xBeg;
			double yBeg;
			double xEnd;
			double yEnd;
			if (Cont.NumSegm == 1 && (Operators.CompareString(Cont.Segm[0].SegType, "Circle", false) == 0 || Operators.CompareString(Cont.Segm[0].SegType, "Arc", false) == 0))
			{
				Segment[] segm = Cont.Segm;
				xBeg = segm[0].xyBeg.v0;
				yBeg = segm[0].xyBeg.v1;
				xEnd = segm[0].xyEnd.v0;
				yEnd = segm[0].xyEnd.v1;
				double xMid = segm[0].xyMid.v0;
				double yMid = segm[0].xyMid.v1;
				double xCent = segm[0].xyCent.v0;
				double yCent = segm[0].xyCent.v1;
				double r = segm[0].R;
				short rot = segm[0].Rot;
				double sinB = (yBeg - yCent) / r;
				double cosB = (xBeg - xCent) / r;
				double rotRadius = r * rot;
				double x0OnCenterLine = xCent - rotRadius * sinB;
				double y0OnCenterLine = yCent + rotRadius * cosB;
				if (Operators.CompareString(Cont.Segm[0].SegType, "Circle", false) == 0)
				{
					Gr = Module1.objApp.ActiveDrawing.Graphics.AddCircleCenterAndPoint(xCent, yCent, 0.0, xCent + r, yCent, 0.0);
					ZENVANIX.Vertices vertices = Gr.Vertices;
					vertices[1].X = xBeg;
					vertices[1].Y = yBeg;
					vertices[2].X = xBeg;
					vertices[2].Y = yBeg;
					vertices[3].X = x0OnCenterLine;
					vertices[3].Y = y0OnCenterLine;
				}
				if (Operators.CompareString(Cont.Segm[0].SegType, "Arc", false) == 0)
				{
					Gr = GxSet.AddArcTriplePoint(xBeg, yBeg, 0.0, xMid, yMid, 0.0, xEnd, yEnd, 0.0);
				}
			}
			else
			{
				Gr = Module1.objApp.ActiveDrawing.Graphics.Add(Module1.oMissing, "TCW50Polyline");
				for (int i = 0; i <= Cont.NumSegm - 1; i++)
				{
					if (i == 0)
					{
						double x = Cont.Segm[i].xyBeg.v0;
						double y = Cont.Segm[i].xyBeg.v1;
						Gr.Vertices.Add(x, y, 0.0);
					}
					if (Operators.CompareString(Cont.Segm[i].SegType, "Line", false) == 0)
					{
						double x = Cont.Segm[i].xyEnd.v0;
						double y = Cont.Segm[i].xyEnd.v1;
						Gr.Vertices.Add(x, y, 0.0);
					}
					if (Operators.CompareString(Cont.Segm[i].SegType, "Arc", false) == 0)
					{
						xBeg = Cont.Segm[i].xyBeg.v0;
						yBeg = Cont.Segm[i].xyBeg.v1;
						xEnd = Cont.Segm[i].xyEnd.v0;
						yEnd = Cont.Segm[i].xyEnd.v1;
						double chord = Math.Sqrt(Math.Pow(xEnd - xBeg, 2.0) + Math.Pow(yEnd - yBeg, 2.0));
						double x;
						double y;
						if (chord > 0.001)
						{
							x = Cont.Segm[i].xyCent.v0;
							y = Cont.Segm[i].xyCent.v1;
							vertex = Gr.Vertices.Add(x, y, 0.0);
							vertex.Bulge = true;
							x = Cont.Segm[i].xyMid.v0;
							y = Cont.Segm[i].xyMid.v1;
							vertex = Gr.Vertices.Add(x, y, 0.0);
							vertex.Bulge = true;
						}
						x = Cont.Segm[i].xyEnd.v0;
						y = Cont.Segm[i].xyEnd.v1;
						Gr.Vertices.Add(x, y, 0.0);
					}
				}
				Gr.Update();
				Gr.Draw();
			}
			double xFirst = Gr.Vertices[0].X;
			double yFirst = Gr.Vertices[0].Y;
			double xLastVertex = Gr.Vertices[checked(Gr.Vertices.Count - 1)].X;
			double yLastVertex = Gr.Vertices[checked(Gr.Vertices.Count - 1)].Y;
			if (Math.Abs(xFirst - xLastVertex) < Module1.Eps && Math.Abs(yFirst - yLastVertex) < Module1.Eps)
			{
				Gr.Vertices[checked(Gr.Vertices.Count - 1)].X = xFirst;
				Gr.Vertices[checked(Gr.Vertices.Count - 1)].Y = yFirst;
				Gr.Closed = true;
			}
			Gr.Properties["PenColor"].Value = Information.RGB(0, 0, 255);
			Gr.Properties["PenWidth"].Value = 0.02;
			Gr.Draw();
			Module1.GXMD.Release(ref vertex);
			Module1.GXMD.Collect();
		}

		/// <summary>
		/// Converts each graphic of GrSet into a contour in Conts and intersects Conti with each
		/// one, filling Inter[i] per contour. A contour that Conti does not meet is marked Deleted;
		/// the result is true when at least one contour meets it. An empty set returns false
		/// without touching Conts or Inter.
		/// </summary>
		private bool EntersectionExist(ref ZENVANIX.GraphicSet GrSet, ref Contour Conti, ref Contours Conts, ref IntersTwoCont[] Inter)
		{
			bool result = false;
			int count = GrSet.Count;
			if (count < 1)
			{
				return false;
			}
			Contour Cont = default(Contour);
			InitializeContour initializeContour = new InitializeContour();
			DefineIntersections defineIntersections = new DefineIntersections();
			Conts.Cont = new Contour[checked(count - 1 + 1)];
			Conts.NumCont = count;
			// One intersection record per graphic, index-aligned with Conts.Cont.
			Inter = new IntersTwoCont[checked(count - 1 + 1)];
			for (int i = 0; i <= count - 1; i++)
			{
				ZENVANIX.Graphic gr = GrSet[i];
				double parent_xDel = 0.0;
				double parent_yDel = 0.0;
				initializeContour.RunInitialize(ref gr, ref Cont, ref parent_xDel, ref parent_yDel);
				Module1.GXMD.Release(ref gr);
				Module1.GXMD.Collect();
				Conts.Cont[i] = Cont;
				Inter[i].NumInt = 0;
			}
			for (int i = 0; i <= Conts.NumCont - 1; i++)
			{
				Conts.Cont[i].Deleted = false;
				Cont = Conts.Cont[i];
				if (!defineIntersections.RunIntersect(ref Conti, ref Cont, ref Inter[i]))
				{
					Conts.Cont[i].Deleted = true;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Stores in Cont0 the bounding box of all its segments: the endpoints of every segment,
		/// the full circle for Circle segments, and for Arc segments the points where the arc
		/// crosses the horizontal and vertical lines through its center, which are its extreme
		/// points. With no segments the box keeps the ±1e8 starting values, with max below min.
		/// </summary>
		private void ContourExtents(ref Contour Cont0)
		{
			double xMax = -100000000.0;
			double yMax = -100000000.0;
			double xMin = 100000000.0;
			double yMin = 100000000.0;
			Contour contArc = default(Contour);
			contArc.Segm = new Segment[1];
			contArc.NumSegm = 1;
			Contour contLine = default(Contour);
			contLine.Segm = new Segment[1];
			contLine.NumSegm = 1;
			IntersTwoCont result = default(IntersTwoCont);
			DefineIntersections defineIntersections = new DefineIntersections();
			for (int i = 0; i <= Cont0.NumSegm - 1; i++)
			{
				Segment segment = Cont0.Segm[i];
				string segType = segment.SegType;
				double xBeg = segment.xyBeg.v0;
				double yBeg = segment.xyBeg.v1;
				double xEnd = segment.xyEnd.v0;
				double yEnd = segment.xyEnd.v1;
				double xCent = segment.xyCent.v0;
				double yCent = segment.xyCent.v1;
				double r = segment.R;
				if (xBeg > xMax)
				{
					xMax = xBeg;
				}
				if (xEnd > xMax)
				{
					xMax = xEnd;
				}
				if (xBeg < xMin)
				{
					xMin = xBeg;
				}
				if (xEnd < xMin)
				{
					xMin = xEnd;
				}
				if (yBeg > yMax)
				{
					yMax = yBeg;
				}
				if (yEnd > yMax)
				{
					yMax = yEnd;
				}
				if (yBeg < yMin)
				{
					yMin = yBeg;
				}
				if (yEnd < yMin)
				{
					yMin = yEnd;
				}
				if (Operators.CompareString(segType, "Circle", false) == 0)
				{
					if (xCent + r > xMax)
					{
						xMax = xCent + r;
					}
					if (xCent - r < xMin)
					{
						xMin = xCent - r;
					}
					if (yCent + r > yMax)
					{
						yMax = yCent + r;
					}
					if (yCent - r < yMin)
					{
						yMin = yCent - r;
					}
				}
				if (Operators.CompareString(segType, "Arc", false) == 0)
				{
					contArc.Segm[0] = segment;
					contLine.Segm[0].SegType = "Line";
					contLine.Segm[0].Alp.v0 = 0.0;
					contLine.Segm[0].xyBeg.v0 = xCent - 2.0 * r;
					contLine.Segm[0].xyBeg.v1 = yCent;
					contLine.Segm[0].xyEnd.v0 = xCent + 2.0 * r;
					contLine.Segm[0].xyEnd.v1 = yCent;
					contLine.Segm[0].l = 4.0 * r;
					if (defineIntersections.RunIntersect(ref contArc, ref contLine, ref result))
					{
						for (int j = 0; j <= result.NumInt - 1; j++)
						{
							double xI = result.xInt[j];
							double yI = result.yInt[j];
							if (xI > xMax)
							{
								xMax = xI;
							}
							if (xI < xMin)
							{
								xMin = xI;
							}
							if (yI > yMax)
							{
								yMax = yI;
							}
							if (yI < yMin)
							{
								yMin = yI;
							}
						}
					}
					contLine.Segm[0].SegType = "Line";
					contLine.Segm[0].Alp.v0 = 1.570796326794895;
					contLine.Segm[0].xyBeg.v0 = xCent;
					contLine.Segm[0].xyBeg.v1 = yCent - 2.0 * r;
					contLine.Segm[0].xyEnd.v0 = xCent;
					contLine.Segm[0].xyEnd.v1 = yCent + 2.0 * r;
					contLine.Segm[0].l = 4.0 * r;
					if (defineIntersections.RunIntersect(ref contArc, ref contLine, ref result))
					{
						for (int j = 0; j <= result.NumInt - 1; j++)
						{
							double xI = result.xInt[j];
							double yI = result.yInt[j];
							if (xI > xMax)
							{
								xMax = xI;
							}
							if (xI < xMin)
							{
								xMin = xI;
							}
							if (yI > yMax)
							{
								yMax = yI;
							}
							if (yI < yMin)
							{
								yMin = yI;
							}
						}
					}
				}
			}
			Cont0.xMax = xMax;
			Cont0.yMax = yMax;
			Cont0.xMin = xMin;
			Cont0.yMin = yMin;
			defineIntersections = null;
			Module1.GXMD.Collect();
		}

		/// <summary>
		/// Apart from MouseDown and MouseMove, each application-event handler here is empty or
		/// forwards to an empty method.
		/// </summary>
		public void BeforeDoubleClick(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.Window WhichWindow, ZENVANIX.Selection Sel, ref bool Cancel)
		{
		}

		void ZENVANIX.IAppEvents.BeforeExit(ZENVANIX.Application TheApp, ref bool Cancel)
		{
		}

		public void BeforeRightClick(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.Window WhichWindow, ZENVANIX.Selection Sel, ref bool Cancel)
		{
		}

		public void CommandBarControlDone(ZENVANIX.CommandBarControl WhichControl)
		{
		}

		public void CommandBarControlHit(ZENVANIX.CommandBarControl WhichControl, ref bool Cancel)
		{
		}

		public void CommandBarControlStatus(ZENVANIX.CommandBarControl WhichControl)
		{
		}

		public void DrawingActivate1(ZENVANIX.Drawing WhichDrawing)
		{
		}

		void ZENVANIX.IAppEvents.DrawingActivate(ZENVANIX.Drawing WhichDrawing)
		{
			DrawingActivate1(WhichDrawing);
		}

		public void DrawingAfterSave(ZENVANIX.Drawing WhichDrawing)
		{
		}

		void ZENVANIX.IAppEvents.DrawingBeforeClose(ZENVANIX.Drawing WhichDrawing, ref bool Cancel)
		{
		}

		void ZENVANIX.IAppEvents.DrawingBeforeSave(ZENVANIX.Drawing WhichDrawing, ref bool SaveAs, ref bool Cancel)
		{
		}

		public void DrawingDeactivate1(ZENVANIX.Drawing WhichDrawing)
		{
		}

		void ZENVANIX.IAppEvents.DrawingDeactivate(ZENVANIX.Drawing WhichDrawing)
		{
			DrawingDeactivate1(WhichDrawing);
		}

		public void DrawingNew1(ZENVANIX.Drawing WhichDrawing)
		{
		}

		void ZENVANIX.IAppEvents.DrawingNew(ZENVANIX.Drawing WhichDrawing)
		{
			DrawingNew1(WhichDrawing);
		}

		public void DrawingOpen1(ZENVANIX.Drawing WhichDrawing)
		{
		}

		void ZENVANIX.IAppEvents.DrawingOpen(ZENVANIX.Drawing WhichDrawing)
		{
			DrawingOpen1(WhichDrawing);
		}

		public void Drop(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.Window WhichWindow, ZENVANIX.Selection Sel)
		{
		}

		/// <summary>
		/// Boxes the typed references as objects for the by-ref object overload and copies them
		/// back afterwards; a replacement of the wrong type there throws on the cast.
		/// </summary>
		void ZENVANIX.IAppEvents.MouseDown(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.Window WhichWindow, ZENVANIX.VelrilinMouseButton Button, int Shift, int X, int Y, ref bool Cancel)
		{
			object whichDrawing = WhichDrawing;
			object whichView = WhichView;
			object whichWindow = WhichWindow;
			MouseDown(ref whichDrawing, ref whichView, ref whichWindow, ref Button, ref Shift, ref X, ref Y, ref Cancel);
			WhichWindow = (ZENVANIX.Window)whichWindow;
			WhichView = (ZENVANIX.View)whichView;
			WhichDrawing = (ZENVANIX.Drawing)whichDrawing;
		}

		/// <summary>
		/// Same forwarding as MouseDown, for pointer moves.
		/// </summary>
		void ZENVANIX.IAppEvents.MouseMove(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.Window WhichWindow, int Shift, int X, int Y, ref bool Cancel)
		{
			object whichDrawing = WhichDrawing;
			object whichView = WhichView;
			object whichWindow = WhichWindow;
			MouseMove(ref whichDrawing, ref whichView, ref whichWindow, ref Shift, ref X, ref Y, ref Cancel);
			WhichWindow = (ZENVANIX.Window)whichWindow;
			WhichView = (ZENVANIX.View)whichView;
			WhichDrawing = (ZENVANIX.Drawing)whichDrawing;
		}

		public void MouseUp(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.Window WhichWindow, ZENVANIX.VelrilinMouseButton Button, int Shift, int X, int Y, ref bool Cancel)
		{
		}

		public void PointPick(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.PickResult Result, bool PickWasCanceled)
		{
		}

		public void PointSnapped(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, int X, int Y, ZENVANIX.Vertex PointRaw, ZENVANIX.Vertex PointSnapped)
		{
		}

		public void PolygonPick(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.PickResult Result, bool PickWasCanceled)
		{
		}

		public void RectanglePick(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.PickResult Result, bool PickWasCanceled)
		{
		}

		public void RunTool1(ZENVANIX.Tool WhichTool)
		{
		}

		void ZENVANIX.IAppEvents.RunTool(ZENVANIX.Tool WhichTool)
		{
			RunTool1(WhichTool);
		}

		public void SelectionChange(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.Window WhichWindow, ZENVANIX.Selection Sel)
		{
		}

		public void ViewAfterRedraw(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView)
		{
		}

		public void ViewBeforeRedraw(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView)
		{
		}

		public void VirtualIntersectionPick(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.PickResult Result, bool PickWasCanceled)
		{
		}

		public void WindowActivate(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.Window WhichWindow)
		{
		}

		public void WindowDeactivate(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.Window WhichWindow)
		{
		}

		public void WindowResize(ZENVANIX.Drawing WhichDrawing, ZENVANIX.View WhichView, ZENVANIX.Window WhichWindow)
		{
		}

		/// <summary>
		/// Subclasses AxHost only to reach its protected static GetIPictureDispFromPicture, which
		/// converts an Image into an OLE picture.
		/// </summary>
		private class MyAxHostConverter : AxHost
		{
			public MyAxHostConverter()
				: base("00000000-0000-0000-0000-000000000000")
			{
			}

			public stdole.IPictureDisp ImageToPictureDisp(ref Image image)
			{
				return (stdole.IPictureDisp)AxHost.GetIPictureDispFromPicture(image);
			}
		}

		/// <summary>
		/// One piece of a chain. SegType is "Line", "Arc" or "Circle"; each dPair holds x in v0 and
		/// y in v1, except Alp, whose v0 and v1 are the directions at begin and end in radians. Rot
		/// 1 sweeps counterclockwise and -1 clockwise, as AnglesForArc uses it.
		/// </summary>
		public struct Segment
		{
			public struct dPair
			{
				public double v0;

				public double v1;
			}

			public struct nPair
			{
				public int v0;

				public int v1;
			}

			public string SegType;

			public dPair xyBeg;

			public dPair xyEnd;

			public dPair xyCent;

			public dPair xyMid;

			public dPair Alp;

			public double l;

			public double R;

			public short Rot;

			public short Distinct;

			public int iSegmInit;

			public bool Deleted;

			public string Type;

			public int Parent;

			public bool TakePart;

			/// <summary>
			/// Only segments with UpDown 1 can become the start in ReEnumContour, and an UpDown 0
			/// segment ends the chain built by CreateContFromPointToDirection.
			/// </summary>
			public short UpDown;

			public bool Divided;

			/// <summary>
			/// The parameter is ignored; the value is zeroed and Initialize, which has an empty
			/// body, is called.
			/// </summary>
			public Segment(int p)
			{
				this = default(Segment);
				Initialize();
			}

			public void Initialize()
			{
			}
		}

		/// <summary>
		/// A chain of NumSegm segments; Segm may be longer than NumSegm, and only its first NumSegm
		/// entries are valid. Assignment copies the struct but shares the Segm array, so an
		/// independent copy needs CopyFrom.
		/// </summary>
		public struct Contour
		{
			public int NumSegm;

			public Segment[] Segm;

			public short Clockwise;

			public bool TakePart;

			public int ParentIndex;

			public bool Deleted;

			public string ConType;

			public int OffsetID;

			public short ClickDirection;

			public bool Closed;

			public int GrID;

			public double xMax;

			public double yMax;

			public double xMin;

			public double yMin;

			/// <summary>
			/// Deep copy: segments are value types, so copying them into a fresh array of NumSegm +
			/// 1 slots keeps later edits of either contour from reaching the other.
			/// </summary>
			public void CopyFrom(Contour cont)
			{
				Clockwise = cont.Clockwise;
				TakePart = cont.TakePart;
				ParentIndex = cont.ParentIndex;
				Deleted = cont.Deleted;
				ConType = cont.ConType;
				OffsetID = cont.OffsetID;
				ClickDirection = cont.ClickDirection;
				Closed = cont.Closed;
				GrID = cont.GrID;
				xMax = cont.xMax;
				yMax = cont.yMax;
				xMin = cont.xMin;
				yMin = cont.yMin;
				NumSegm = cont.NumSegm;
				Segm = new Segment[checked(NumSegm + 1)];
				for (int i = 0; i <= NumSegm - 1; i++)
				{
					Segm[i] = cont.Segm[i];
				}
			}
		}

		public struct Contours
		{
			public int NumCont;

			public Contour[] Cont;

			/// <summary>
			/// Calling CopyFrom on each array element works in place, because elements of a struct
			/// array are variables; no Segm array ends up shared with conts.
			/// </summary>
			public void CopyFrom(Contours conts)
			{
				NumCont = conts.NumCont;
				Cont = new Contour[checked(NumCont + 1)];
				for (int i = 0; i <= NumCont - 1; i++)
				{
					Cont[i].CopyFrom(conts.Cont[i]);
				}
			}
		}

		/// <summary>
		/// Result of one RunIntersect call: NumInt points in xInt and yInt, with IndInt1 giving,
		/// for each point, the segment index in the first contour passed.
		/// </summary>
		public struct IntersTwoCont
		{
			public short NumInt;

			public double[] xInt;

			public double[] yInt;

			public int[] IndInt1;

			public int[] IndInt2;
		}
	}
}
