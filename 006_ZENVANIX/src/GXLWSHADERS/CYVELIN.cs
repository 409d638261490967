/*
 * Declares only numeric code sets, one event interface and one data struct, spread over five
 * namespaces, with no method bodies, logic or shared state, so no order of calls applies to
 * anything here. Most enums give explicit values, some in hex and some in decimal, and several are
 * bit sets whose members each occupy one distinct bit so they can be combined with |. The public
 * members carry no XML documentation, so warning 1591 about missing XML comments is switched off
 * at the top and restored after the last type.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;

namespace GXLWSHADERS
{
    /// <summary>
    /// Unknown is 0, so it is also what default(VelrilinSSetsKind) and any unassigned field of this
    /// type hold.
    /// </summary>
    public enum VelrilinSSetsKind
    {
        velrilinSSetsUnknown = 0,
        velrilinSSetsMaterials = 1,
        velrilinSSetsEnvironments = 2,
        velrilinSSetsLuminances = 3
    }
    /// <summary>
    /// Despite the mix of hex and decimal literals the values run without gaps from 0 to 0x2c (44):
    /// for example the decimal 20 sits between 0x13 and 0x15, and 30 between 0x1d and 0x1f. A raw
    /// int can therefore be range-checked with 0 &lt;= v &amp;&amp; v &lt;= 44 before casting.
    /// </summary>
    public enum VelrilinShaderKind
    {
        velrilinUnknownShader = 0,
        velrilinColorShader = 1,
        velrilinReflectanceShader = 2,
        velrilinTransparencyShader = 3,
        velrilinDisplacementShader = 4,
        velrilinTextureSpace = 5,
        velrilinForegroundShader = 6,
        velrilinBackgroundShader = 7,
        velrilinLightShader = 8,
        velrilinReflectance_useShader = 9,
        velrilinFilterShader = 10,
        velrilinPostShader = 11,
        velrilinToneShader = 12,
        velrilinGlobalEnvironment = 13,
        velrilinCustomShader = 14,
        velrilinInterfaceShader = 15,
        velrilinInterfaceControlRenderShader = 0x10,
        velrilinInterfaceControlGIShader = 0x11,
        velrilinInterfaceControlToneShader = 0x12,
        velrilinInterfaceControlPostShader = 0x13,
        velrilinInterfaceRenderStyleShader = 20,
        velrilinGenericShader = 0x15,
        velrilinDiffuseColorShaderRW = 0x16,
        velrilinReflectanceShaderRW = 0x17,
        velrilinTransmissionShaderRW = 0x18,
        velrilinBumpShaderRW = 0x19,
        velrilinLightShaderRw = 0x1a,
        velrilinLightIntensityShaderRw = 0x1b,
        velrilinRenderStyleShaderRw = 0x1c,
        velrilinRenderStyle_Rt_ShaderRw = 0x1d,
        velrilinRenderStyle_Rt_Gi_ShaderRw = 30,
        velrilinRenderStyle_PostProcess_ShaderRw = 0x1f,
        velrilinRenderStyle_PostProcess_Tone_ShaderRw = 0x20,
        velrilinEnvironmentShaderRw = 0x21,
        velrilinDisplacementShaderRW = 0x22,
        velrilinOptionsRW = 0x23,
        velrilinTextureSpaceShaderRW = 0x24,
        velrilinAuxShaderRw = 0x25,
        velrilinBRDFReflectionShaderRW = 0x26,
        velrilinBRDFOrientationShaderRW = 0x27,
        velrilinBRDFTransmissionShaderRW = 40,
        velrilinRealTimeReflectionRW = 0x29,
        velrilinVolumeShapeShaderRW = 0x2a,
        velrilinVolumeEffectsShaderRW = 0x2b,
        velrilinVolumeEffectShaderRW = 0x2c
    }

    /// <summary>
    /// Values run without gaps from 0 to 0x10 (16), and Undefined is 0, so it is the default of an
    /// unassigned field.
    /// </summary>
    public enum VelrilinShaderPropType
    {
        velrilinShaderPropUndefined = 0,
        velrilinShaderPropDouble = 1,
        velrilinShaderPropFloat = 2,
        velrilinShaderPropInt = 3,
        velrilinShaderPropColor = 4,
        velrilinShaderPropVector = 5,
        velrilinShaderPropPoint = 6,
        velrilinShaderPropFileName = 7,
        velrilinShaderPropFloatE = 8,
        velrilinShaderPropIntE = 9,
        velrilinShaderPropSetOfStrings = 10,
        velrilinShaderPropSetOfInt = 11,
        velrilinShaderPropSetOfBits = 12,
        velrilinShaderPropBool = 13,
        velrilinShaderPropShader = 14,
        velrilinShaderPropStaticString = 15,
        velrilinShaderPropInterface = 0x10
    }

}

namespace GXRENDERS
{
    /// <summary>
    /// Values run without gaps from 0 to 0x12 (18); Flat is 0 and so is the default value of this
    /// type.
    /// </summary>
    public enum VelrilinRenderMode
    {
        velrilinRenderModeFlat = 0,
        velrilinRenderModeGouraud = 1,
        velrilinRenderModePhong = 2,
        velrilinRenderModePreview = 3,
        velrilinRenderModeFull = 4,
        velrilinRenderModeRtPreview = 5,
        velrilinRenderModeRtFull = 6,
        velrilinRenderModeWireFrame = 7,
        velrilinRenderModeHiddenLine = 8,
        velrilinRenderModeContHiddenLine = 9,
        velrilinRenderModeRadiosity = 10,
        velrilinRenderModeLWOpenGL_Flat = 11,
        velrilinRenderModeLWOpenGL_Smooth = 12,
        velrilinRenderModeLWOpenGL_Wire = 13,
        velrilinRenderModeLWOpenGL_Wire_Color = 14,
        velrilinRenderModeLWOpenGL_Hidden = 15,
        velrilinRenderModeLWOpenGL_Hidden_Color = 16,
        velrilinRenderModeNativeWireframe = 0x11,
        velrilinRenderModeLWRenderStyles = 0x12
    }
}

namespace GXSURFACE
{
    public enum VelrilinSmoothQuality
    {
        velrilinSurfNotSmooth = 0,
        velrilinSurfSmooth = 1
    }
    /// <summary>
    /// Each member is a distinct single bit (2, 4, 8) and none is 0, so
    /// default(VelrilinSurfUpdateQuality) names no member. The type has no [Flags] attribute, so a
    /// combined value such as Draft | Normal = 6 prints as "6" rather than as member names.
    /// </summary>
    public enum VelrilinSurfUpdateQuality
    {
        velrilinSurfDraft = 2,
        velrilinSurfNormal = 4,
        velrilinSurfQuality = 8
    }
}

namespace GXTIES
{
    /// <summary>
    /// Each of the three bits 2, 4 and 8 is a separate member, and velrilinTieAll is their union: 2
    /// | 4 | 8 = 14. Test one bit with (v &amp; velrilinTieDirty) != 0 rather than ==, since a
    /// value may carry several bits at once.
    /// </summary>
    public enum velrilinTieFlag
    {
        velrilinTieTreatment = 2,
        velrilinTieDirty = 4,
        velrilinTieWasted = 8,
        velrilinTieAll = 14
    }
}

namespace ZENVANIX
{
    /// <summary>
    /// Values 1 to 5 are not listed in numeric order, and 0 names no member, so the default value
    /// of this type matches none of them.
    /// </summary>
    public enum VelrilinAlignType
    {
        velrilinAlignBottom = 3,
        velrilinAlignCenter = 2,
        velrilinAlignLeft = 4,
        velrilinAlignRight = 5,
        velrilinAlignTop = 1
    }

    public enum VelrilinArrangeStyle
    {
        velrilinCascade = 0,
        velrilinTileHorizontal = 1,
        velrilinTileVertical = 2
    }

    /// <summary>
    /// Bits 0 to 3 each hold one member, so for example velrilinAttInvisible | velrilinAttConstant
    /// = 1 | 2 = 3.
    /// </summary>
    [Flags]
    public enum VelrilinAttFlags
    {
        velrilinAttConstant = 2,
        velrilinAttInvisible = 1,
        velrilinAttPreset = 8,
        velrilinAttVerify = 4
    }

    /// <summary>
    /// Left is 0, so it is the default; the other positions take 1 to 6.
    /// </summary>
    public enum VelrilinBarPosition
    {
        velrilinBarBottom = 3,
        velrilinBarFloating = 4,
        velrilinBarLeft = 0,
        velrilinBarMenuBar = 6,
        velrilinBarPopup = 5,
        velrilinBarRight = 2,
        velrilinBarTop = 1
    }

    /// <summary>
    /// Apart from NoProtection = 0, each member is one distinct bit from 1 to 0x40, so protections
    /// combine with |, e.g. NoResize | NoMove = 2 | 4 = 6. Without [Flags], ToString on such a
    /// combination returns the number "6" rather than the member names.
    /// </summary>
    public enum VelrilinBarProtection
    {
        velrilinBarNoChangeDock = 0x10,
        velrilinBarNoChangeVisible = 8,
        velrilinBarNoCustomize = 1,
        velrilinBarNoHorizontalDock = 0x40,
        velrilinBarNoMove = 4,
        velrilinBarNoProtection = 0,
        velrilinBarNoResize = 2,
        velrilinBarNoVerticalDock = 0x20
    }

    public enum VelrilinBarType
    {
        velrilinBarTypeMenuBar = 1,
        velrilinBarTypeNormal = 0,
        velrilinBarTypePopup = 2,
        velrilinBarTypeTabbedToolbar = 4,
        velrilinBarTypeToolbar = 3
    }

    /// <summary>
    /// WinHatch is 0 and therefore the default brush type.
    /// </summary>
    public enum VelrilinBrushType
    {
        velrilinBrushVectorHatch = 2,
        velrilinBrushWinBitmap = 1,
        velrilinBrushWinHatch = 0
    }

    /// <summary>
    /// Any is 0; every other member falls in the contiguous block 0x65 to 0x6c (101 to 108).
    /// </summary>
    public enum VelrilinControlType
    {
        velrilinControlAny = 0,
        velrilinControlButton = 0x66,
        velrilinControlComboBox = 0x69,
        velrilinControlCustom = 0x65,
        velrilinControlDropdown = 0x68,
        velrilinControlEdit = 0x67,
        velrilinControlFlyoutButton = 0x6b,
        velrilinControlLabel = 0x6c,
        velrilinControlPopup = 0x6a
    }

    /// <summary>
    /// The three styles are single bits at 0x1000, 0x2000 and 0x4000, all clear of the low 12 bits;
    /// 0 is not a member.
    /// </summary>
    public enum VelrilinCoordinateStyle
    {
        velrilinCartesianAbsolute = 0x1000,
        velrilinCartesianRelative = 0x2000,
        velrilinPolarRelative = 0x4000
    }

    /// <summary>
    /// All is 0, so an unassigned value of this type selects every entry.
    /// </summary>
    public enum VelrilinCustomTableEntryIterator
    {
        velrilinCteAll = 0,
        velrilinCteVisible = 1,
        velrilinCteInvisible = 2
    }

    /// <summary>
    /// For each axis the positive and negative members sum to 7: ZPos 1 + ZNeg 6, YPos 2 + YNeg 5
    /// and XPos 3 + XNeg 4, and Opposite itself is 7. None is 0, leaving 0 for None.
    /// </summary>
    public enum VelrilinDirection
    {
        velrilinDirNone = 0,
        velrilinDirOpposite = 7,
        velrilinDirXNeg = 4,
        velrilinDirXPos = 3,
        velrilinDirYNeg = 5,
        velrilinDirYPos = 2,
        velrilinDirZNeg = 6,
        velrilinDirZPos = 1
    }

    /// <summary>
    /// Members take 1 to 6 in an order different from their listing; 0 names no member.
    /// </summary>
    public enum VelrilinDomain
    {
        velrilinDomainApp = 1,
        velrilinDomainDrawing = 2,
        velrilinDomainGraphic = 3,
        velrilinDomainTool = 6,
        velrilinDomainVertex = 4,
        velrilinDomainView = 5
    }

    /// <summary>
    /// Begin is 0, so it is the default value, and a bitwise test such as (state &amp;
    /// velrilinDragBegin) is always 0; compare with == to recognise Begin.
    /// </summary>
    [Flags]
    public enum VelrilinDragState
    {
        velrilinDragBegin = 0,
        velrilinDragContinue = 1,
        velrilinDragEnd = 2
    }

    /// <summary>
    /// Members take 1 to 5; 0 names no member.
    /// </summary>
    public enum VelrilinDrawingType
    {
        velrilinDrawing = 1,
        velrilinEmbeddedObject = 4,
        velrilinLink = 5,
        velrilinSymbol = 3,
        velrilinTemplate = 2
    }

    /// <summary>
    /// No is 0 and so is the default mode.
    /// </summary>
    public enum VelrilinEditContentModeType
    {
        velrilinECBlock = 2,
        velrilinECExt = 3,
        velrilinECGroup = 1,
        velrilinECNo = 0
    }

    /// <summary>
    /// The 31 members use bits 0 through 30, each bit exactly once, so any subset combines with |
    /// without collision; the highest, 0x40000000, leaves the sign bit clear, so every member is a
    /// positive int. Each IAppEvents method has a member of the same name here, while
    /// velrilinEventCancel and velrilinEventUpdateUndo have no matching method.
    /// </summary>
    [Flags]
    public enum VelrilinEventMask
    {
        velrilinEventBeforeDoubleClick = 0x2000,
        velrilinEventBeforeExit = 1,
        velrilinEventBeforeRightClick = 0x4000,
        velrilinEventCancel = 0x10000000,
        velrilinEventCommandBarControlDone = 0x4000000,
        velrilinEventCommandBarControlHit = 0x10000,
        velrilinEventCommandBarControlStatus = 0x20000,
        velrilinEventDrawingActivate = 8,
        velrilinEventDrawingAfterSave = 0x40000000,
        velrilinEventDrawingBeforeClose = 0x20,
        velrilinEventDrawingBeforeSave = 0x40,
        velrilinEventDrawingDeactivate = 0x10,
        velrilinEventDrawingNew = 2,
        velrilinEventDrawingOpen = 4,
        velrilinEventDrop = 0x8000000,
        velrilinEventMouseDown = 0x400,
        velrilinEventMouseMove = 0x1000,
        velrilinEventMouseUp = 0x800,
        velrilinEventPointPick = 0x100000,
        velrilinEventPointSnapped = 0x80000,
        velrilinEventPolygonPick = 0x400000,
        velrilinEventRectanglePick = 0x200000,
        velrilinEventRunTool = 0x40000,
        velrilinEventSelectionChange = 0x8000,
        velrilinEventUpdateUndo = 0x20000000,
        velrilinEventViewAfterRedraw = 0x1000000,
        velrilinEventViewBeforeRedraw = 0x800000,
        velrilinEventVirtualIntersectionPick = 0x2000000,
        velrilinEventWindowActivate = 0x100,
        velrilinEventWindowDeactivate = 0x200,
        velrilinEventWindowResize = 0x80
    }

    /// <summary>
    /// Unkn is 0 and so is the default value.
    /// </summary>
    public enum VelrilinExtSrvType
    {
        velrilinSrvDisp = 3,
        velrilinSrvDotNet = 5,
        velrilinSrvFTbl = 1,
        velrilinSrvIntf = 2,
        velrilinSrvMacro = 4,
        velrilinSrvUnkn = 0
    }

    /// <summary>
    /// ReadWrite is 2 and not Read | Write, which would be 0 | 1 = 1, so capabilities are distinct
    /// values rather than combinable bits.
    /// </summary>
    public enum VelrilinFilterCapability
    {
        velrilinRead = 0,
        velrilinReadWrite = 2,
        velrilinWrite = 1
    }

    /// <summary>
    /// Bits 0 to 4 each hold one option, and eGfxCopyDefault is 0, meaning no option set; e.g.
    /// FixExtents | CopyIds = 3.
    /// </summary>
    [Flags]
    public enum VelrilinGraphicCopyFlags
    {
        velrilinGceCopyIds = 2,
        velrilinGceCopyRootVertices = 4,
        velrilinGceCopyWithoutChildren = 0x10,
        velrilinGceFixExtents = 1,
        velrilinGceScaleProperties = 8,
        eGfxCopyDefault = 0
    }

    /// <summary>
    /// Bits 0 to 11 each hold exactly one member, so any set combines uniquely; for example Normal
    /// | Visible | Selected = 1 | 2 | 4 = 7.
    /// </summary>
    [Flags]
    public enum VelrilinGraphicFlags
    {
        velrilinGfCosmetic = 0x80,
        velrilinGfExtentsdirty = 0x10,
        velrilinGfGraphicDirty = 0x20,
        velrilinGfLimitVertices = 0x40,
        velrilinGfNormal = 1,
        velrilinGfReadonly = 0x400,
        velrilinGfRoot = 0x100,
        velrilinGfSelected = 4,
        velrilinGfUnlimited = 0x200,
        velrilinGfVisible = 2,
        velrilinGfWasted = 8,
        velrilinGraphicNoDelete = 0x800
    }

    /// <summary>
    /// Values form two bands: 2 to 0x12 with gaps, then the contiguous block 0x20 to 0x24; 0 names
    /// no member.
    /// </summary>
    public enum VelrilinGraphicType
    {
        velrilinArc = 2,
        velrilinBlock = 5,
        velrilinData = 14,
        velrilinExtendedData = 0x10,
        velrilinGroup = 7,
        velrilinInsert = 0x11,
        velrilinMesh = 3,
        velrilinOleObject = 15,
        velrilinPolyline = 11,
        velrilinSurface = 0x12,
        velrilinText = 6,
        velrilinViewport = 4,
        VelrilinGraphicType_LINE2 = 0x20,
        VelrilinGraphicType_ARC2 = 0x21,
        VelrilinGraphicType_TEXT = 0x22,
        VelrilinGraphicType_GROUP = 0x23,
        VelrilinGraphicType_POLYGON = 0x24
    }

    /// <summary>
    /// Orthographic is 0 and so is the default grid.
    /// </summary>
    public enum VelrilinGridType
    {
        velrilinGridIsometric = 1,
        velrilinGridOrthographic = 0,
        velrilinGridPolar = 2
    }

    /// <summary>
    /// Horizontal is 0 and so is the default style.
    /// </summary>
    public enum VelrilinHatchStyle
    {
        velrilinHatchCross = 4,
        velrilinHatchDiagCross = 5,
        velrilinHatchHorizontal = 0,
        velrilinHatchNorthEast = 3,
        velrilinHatchNorthWest = 2,
        velrilinHatchVertical = 1
    }

    /// <summary>
    /// Digit and letter members equal the ASCII codes of '0' to '9' and 'A' to 'Z', e.g.
    /// velrilinKeyA = 0x41. Function keys occupy 0x70 to 0x7f and the numeric pad 0x60 to 0x6f.
    /// Shift, Control and Alt sit at 0x100, 0x200 and 0x400, above every single-key value (NoKey,
    /// the largest, is 0xff), so a modifier and a key share one int without overlapping: Shift with
    /// A gives 0x100 | 0x41 = 0x141.
    /// </summary>
    public enum VelrilinKey
    {
        velrilinKey0 = 0x30,
        velrilinKey1 = 0x31,
        velrilinKey2 = 50,
        velrilinKey3 = 0x33,
        velrilinKey4 = 0x34,
        velrilinKey5 = 0x35,
        velrilinKey6 = 0x36,
        velrilinKey7 = 0x37,
        velrilinKey8 = 0x38,
        velrilinKey9 = 0x39,
        velrilinKeyA = 0x41,
        velrilinKeyAlt = 0x400,
        velrilinKeyB = 0x42,
        velrilinKeyBackSingleQuote = 0xc0,
        velrilinKeyBackSlash = 220,
        velrilinKeyBackspace = 8,
        velrilinKeyC = 0x43,
        velrilinKeyCloseSquareBrace = 0xdd,
        velrilinKeyComma = 0xbc,
        /// <summary>
        /// Command and Control share 0x200, as Option and Alt share 0x400, so Enum.ToString or
        /// Enum.GetName on either value yields only one of the two names.
        /// </summary>
        velrilinKeyCommand = 0x200,
        velrilinKeyControl = 0x200,
        velrilinKeyD = 0x44,
        velrilinKeyDelete = 0x2e,
        velrilinKeyE = 0x45,
        velrilinKeyEnd = 0x23,
        velrilinKeyEquals = 0xbb,
        velrilinKeyEsc = 0x1b,
        velrilinKeyF = 70,
        velrilinKeyF1 = 0x70,
        velrilinKeyF10 = 0x79,
        velrilinKeyF11 = 0x7a,
        velrilinKeyF12 = 0x7b,
        velrilinKeyF13 = 0x7c,
        velrilinKeyF14 = 0x7d,
        velrilinKeyF15 = 0x7e,
        velrilinKeyF16 = 0x7f,
        velrilinKeyF2 = 0x71,
        velrilinKeyF3 = 0x72,
        velrilinKeyF4 = 0x73,
        velrilinKeyF5 = 0x74,
        velrilinKeyF6 = 0x75,
        velrilinKeyF7 = 0x76,
        velrilinKeyF8 = 0x77,
        velrilinKeyF9 = 120,
        velrilinKeyG = 0x47,
        velrilinKeyH = 0x48,
        velrilinKeyHome = 0x24,
        velrilinKeyHyphen = 0xbd,
        velrilinKeyI = 0x49,
        velrilinKeyInsert = 0x2d,
        velrilinKeyJ = 0x4a,
        velrilinKeyK = 0x4b,
        velrilinKeyL = 0x4c,
        velrilinKeyM = 0x4d,
        velrilinKeyN = 0x4e,
        velrilinKeyNoKey = 0xff,
        velrilinKeyNumeric0 = 0x60,
        velrilinKeyNumeric1 = 0x61,
        velrilinKeyNumeric2 = 0x62,
        velrilinKeyNumeric3 = 0x63,
        velrilinKeyNumeric4 = 100,
        velrilinKeyNumeric5 = 0x65,
        /// <summary>
        /// Unlike the other numeric-pad members, which lie in 0x60 to 0x6f, this one is 12.
        /// </summary>
        velrilinKeyNumeric5Special = 12,
        velrilinKeyNumeric6 = 0x66,
        velrilinKeyNumeric7 = 0x67,
        velrilinKeyNumeric8 = 0x68,
        velrilinKeyNumeric9 = 0x69,
        velrilinKeyNumericAdd = 0x6b,
        velrilinKeyNumericDecimal = 110,
        velrilinKeyNumericDivide = 0x6f,
        velrilinKeyNumericMultiply = 0x6a,
        velrilinKeyNumericSubtract = 0x6d,
        velrilinKeyO = 0x4f,
        velrilinKeyOpenSquareBrace = 0xdb,
        velrilinKeyOption = 0x400,
        velrilinKeyP = 80,
        velrilinKeyPageDown = 0x22,
        velrilinKeyPageUp = 0x21,
        velrilinKeyPause = 0x13,
        velrilinKeyPeriod = 190,
        velrilinKeyQ = 0x51,
        velrilinKeyR = 0x52,
        velrilinKeyReturn = 13,
        velrilinKeyS = 0x53,
        velrilinKeyScrollLock = 0x91,
        velrilinKeySemiColon = 0xba,
        velrilinKeyShift = 0x100,
        velrilinKeySingleQuote = 0xde,
        velrilinKeySlash = 0xbf,
        velrilinKeySpacebar = 0x20,
        velrilinKeyT = 0x54,
        velrilinKeyTab = 9,
        velrilinKeyU = 0x55,
        velrilinKeyV = 0x56,
        velrilinKeyW = 0x57,
        velrilinKeyX = 0x58,
        velrilinKeyY = 0x59,
        velrilinKeyZ = 90
    }

    /// <summary>
    /// Nil is -1 and Disable is 0, so an unassigned value reads as Disable rather than Nil.
    /// </summary>
    public enum VelrilinKeyCategory
    {
        velrilinKeyCategoryAutoText = 4,
        velrilinKeyCategoryCommand = 1,
        velrilinKeyCategoryDisable = 0,
        velrilinKeyCategoryFont = 3,
        velrilinKeyCategoryMacro = 2,
        velrilinKeyCategoryNil = -1,
        velrilinKeyCategoryPrefix = 7,
        velrilinKeyCategoryStyle = 5,
        velrilinKeyCategorySymbol = 6
    }

    /// <summary>
    /// NoButton is 0 and so is the default; the three buttons take 1 to 3.
    /// </summary>
    public enum VelrilinMouseButton
    {
        velrilinLeftButton = 1,
        velrilinNoButton = 0,
        velrilinRightButton = 2,
        velrilinWheelButton = 3
    }

    /// <summary>
    /// None is -1; the groups themselves take 0 to 5, so File, at 0, is the default value.
    /// </summary>
    public enum VelrilinOleMenuGroup
    {
        velrilinOleMenuGroupContainer = 2,
        velrilinOleMenuGroupEdit = 1,
        velrilinOleMenuGroupFile = 0,
        velrilinOleMenuGroupHelp = 5,
        velrilinOleMenuGroupNone = -1,
        velrilinOleMenuGroupObject = 3,
        velrilinOleMenuGroupWindow = 4
    }

    /// <summary>
    /// Portrait is 0 and so is the default orientation.
    /// </summary>
    public enum VelrilinOrientation
    {
        velrilinLandscape = 1,
        velrilinPortrait = 0
    }

    /// <summary>
    /// Bits 0 to 5 each hold one member, so, for instance, TopLevel | Arcs | Text = 1 | 2 | 4 = 7.
    /// </summary>
    [Flags]
    public enum VelrilinPickResult
    {
        velrilinPickArcs = 2,
        velrilinPickBlocks = 0x10,
        velrilinPickInvisible = 0x20,
        velrilinPickSegments = 8,
        velrilinPickText = 4,
        velrilinPickTopLevel = 1
    }

    /// <summary>
    /// Point is 0 and the default; values run 0, 1, 2 and then jump to 4 for Async.
    /// </summary>
    public enum VelrilinPickType
    {
        velrilinPickAsync = 4,
        velrilinPickPoint = 0,
        velrilinPickPoly = 2,
        velrilinPickRect = 1
    }

    /// <summary>
    /// Values run without gaps from 0 to 8, with PointList at 0 as the default.
    /// </summary>
    public enum VelrilinPolyType
    {
        velrilinIrregPolygon = 7,
        velrilinLineList = 1,
        velrilinLineStrip = 2,
        velrilinPointList = 0,
        velrilinQuadList = 6,
        velrilinTriangleFan = 5,
        velrilinTriangleList = 3,
        velrilinTriangleStrip = 4,
        velrilinWire = 8
    }

    /// <summary>
    /// Orthographic is 0 and so is the default projection.
    /// </summary>
    public enum VelrilinProjection
    {
        velrilinOblique = 2,
        velrilinOrthographic = 0,
        velrilinPerspective = 1
    }

    /// <summary>
    /// Each enumerated variant equals its base type plus 0x64: IntegerEnum 0x66 = 0x64 + Integer 2,
    /// LongEnum 0x67 = 0x64 + Long 3, StringEnum 0x6c = 0x64 + String 8. Subtracting 0x64 from one
    /// of these three gives its base member; Empty is 0 and the default.
    /// </summary>
    public enum VelrilinPropertyType
    {
        typeBoolean = 11,
        typeCurrency = 6,
        typeDate = 7,
        typeDouble = 5,
        typeEmpty = 0,
        typeInteger = 2,
        typeIntegerEnum = 0x66,
        typeLong = 3,
        typeLongEnum = 0x67,
        typeSingle = 4,
        typeString = 8,
        typeStringEnum = 0x6c,
        typeVariant = 12
    }

    /// <summary>
    /// VTbl is 0 and so is the default.
    /// </summary>
    public enum VelrilinRegenMethodType
    {
        velrilinAutomation = 1,
        velrilinScript = 2,
        velrilinVTbl = 0
    }

    /// <summary>
    /// Insert is 0 and so is the default update kind.
    /// </summary>
    public enum VelrilinRenderGraphicUpdate
    {
        velrilinRenderGraphicChange = 2,
        velrilinRenderGraphicDelete = 1,
        velrilinRenderGraphicInsert = 0
    }

    /// <summary>
    /// An implementer must supply all 29 methods; each returns void, so a handler passes results
    /// back only through its ref parameters.
    /// </summary>
    public interface IAppEvents
    {
        /// <summary>
        /// Cancel is passed by reference, so a value the handler assigns is written back to the
        /// caller's variable when the method returns.
        /// </summary>
        void BeforeDoubleClick(Drawing WhichDrawing, View WhichView, Window WhichWindow, Selection Sel, ref bool Cancel);
        void BeforeExit(Application TheApp, ref bool Cancel);
        void BeforeRightClick(Drawing WhichDrawing, View WhichView, Window WhichWindow, Selection Sel, ref bool Cancel);
        void CommandBarControlDone(CommandBarControl WhichControl);
        void CommandBarControlHit(CommandBarControl WhichControl, ref bool Cancel);
        void CommandBarControlStatus(CommandBarControl WhichControl);
        void DrawingActivate(Drawing WhichDrawing);
        void DrawingAfterSave(Drawing WhichDrawing);
        void DrawingBeforeClose(Drawing WhichDrawing, ref bool Cancel);
        /// <summary>
        /// Two ref bools come back here, SaveAs and Cancel, so a handler can change either before
        /// returning.
        /// </summary>
        void DrawingBeforeSave(Drawing WhichDrawing, ref bool SaveAs, ref bool Cancel);
        void DrawingDeactivate(Drawing WhichDrawing);
        void DrawingNew(Drawing WhichDrawing);
        void DrawingOpen(Drawing WhichDrawing);
        void Drop(Drawing WhichDrawing, View WhichView, Window WhichWindow, Selection Sel);
        /// <summary>
        /// Button is typed VelrilinMouseButton, while Shift, X and Y are plain ints; MouseMove
        /// below takes no Button parameter.
        /// </summary>
        void MouseDown(Drawing WhichDrawing, View WhichView, Window WhichWindow, VelrilinMouseButton Button, int Shift, int X, int Y, ref bool Cancel);
        void MouseMove(Drawing WhichDrawing, View WhichView, Window WhichWindow, int Shift, int X, int Y, ref bool Cancel);
        void MouseUp(Drawing WhichDrawing, View WhichView, Window WhichWindow, VelrilinMouseButton Button, int Shift, int X, int Y, ref bool Cancel);
        /// <summary>
        /// MarshalAs(UnmanagedType.U1) makes PickWasCanceled cross a native boundary as a single
        /// byte, 0 for false and nonzero for true; the ref bool parameters elsewhere in this
        /// interface carry no such attribute and keep the runtime's default bool marshalling.
        /// </summary>
        void PointPick(Drawing WhichDrawing, View WhichView, PickResult Result, [MarshalAs(UnmanagedType.U1)] bool PickWasCanceled);
        /// <summary>
        /// Two Vertex arguments arrive together, PointRaw and PointSnapped, alongside the int X and
        /// Y.
        /// </summary>
        void PointSnapped(Drawing WhichDrawing, View WhichView, int X, int Y, Vertex PointRaw, Vertex PointSnapped);
        void PolygonPick(Drawing WhichDrawing, View WhichView, PickResult Result, [MarshalAs(UnmanagedType.U1)] bool PickWasCanceled);
        void RectanglePick(Drawing WhichDrawing, View WhichView, PickResult Result, [MarshalAs(UnmanagedType.U1)] bool PickWasCanceled);
        void RunTool(Tool WhichTool);
        void SelectionChange(Drawing WhichDrawing, View WhichView, Window WhichWindow, Selection Sel);
        void ViewAfterRedraw(Drawing WhichDrawing, View WhichView);
        void ViewBeforeRedraw(Drawing WhichDrawing, View WhichView);
        void VirtualIntersectionPick(Drawing WhichDrawing, View WhichView, PickResult Result, [MarshalAs(UnmanagedType.U1)] bool PickWasCanceled);
        void WindowActivate(Drawing WhichDrawing, View WhichView, Window WhichWindow);
        void WindowDeactivate(Drawing WhichDrawing, View WhichView, Window WhichWindow);
        void WindowResize(Drawing WhichDrawing, View WhichView, Window WhichWindow);
    }

    /// <summary>
    /// Bits 0 to 3 each hold one default, so for example Editable | Visible = 1 | 2 = 3.
    /// </summary>
    [Flags]
    public enum GraphicDefaults
    {
        Editable = 1,
        Visible = 2,
        Cosmetic = 4,
        Unbounded = 8
    }

    /// <summary>
    /// As a struct it is a value type: assigning or passing an ArcData copies all ten fields, and
    /// default(ArcData) has every double 0 and isClosed false. With no StructLayout attribute, C#
    /// gives a struct sequential layout, so fields keep the declared order when marshalled.
    /// </summary>
    public struct ArcData
    {
        public double xCenter;
        public double yCenter;
        public double zCenter;
        public double xMAxis;
        public double yMAxis;
        public double zMAxis;
        public double ratio;
        public double startAngle;
        public double endAngle;
        /// <summary>
        /// Carries no MarshalAs attribute, so unlike PickWasCanceled it keeps the default bool
        /// marshalling if the struct crosses into native code.
        /// </summary>
        public bool isClosed;
    }
}
#pragma warning restore 1591
