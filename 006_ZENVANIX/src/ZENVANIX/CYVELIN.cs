#pragma warning disable 1591

namespace ZENVANIX
{

    using System;
    
    
    /// <summary>
    /// The VelrilinSnapMode enumeration specifies the type of snap mode.
    /// </summary>
    [System.FlagsAttribute()]
    public enum VelrilinSnapMode
    {
        
        /// <summary>
        /// Snapping disabled.
        /// </summary>
        velrilinSnapOff = 1,
        
        /// <summary>
        /// Snap to horizontal or vertical.
        /// </summary>
        velrilinSnapOrtho = 2,
        
        /// <summary>
        /// Snap to grid points.
        /// </summary>
        velrilinSnapGrid = 4,
        
        /// <summary>
        /// Snap to nearest point on graphic.
        /// </summary>
        msiSnapNearestPoint = 8,
        
        /// <summary>
        /// Snap to intersection of graphics.
        /// </summary>
        msiSnapIntersection = 16,
        
        /// <summary>
        /// Snap to the midpoint between two vertices of a graphic.
        /// </summary>
        velrilinSnapMidpoint = 32,
        
        /// <summary>
        /// Snap to the center position of a graphic.
        /// </summary>
        velrilinSnapCenter = 64,
        
        /// <summary>
        /// Snap to the nearest quadrant of the circumference of a circular geometry.
        /// </summary>
        velrilinSnapQuadrant = 128,
        
        /// <summary>
        /// Snap to a vertex position on a graphic.
        /// </summary>
        velrilinSnapEntity = 256,
        
        /// <summary>
        /// Snap to the projection of a vertex on an extension of a segment of a graphic.  
        /// To use velrilinSnapProjection, velrilinSnapNearestPoint must also be or'ed.
        /// </summary>
        velrilinSnapProjection = 512,
        
        /// <summary>
        /// Snap to the mirror of a vertex position relative to a graphic.  To use velrilinSnapMirror, 
        /// velrilinSnapNearestPoint or velrilinSnapEntity must also be or'ed.
        /// </summary>
        velrilinSnapMirror = 1024,
        
        /// <summary>
        /// Snap to the relocating point of a vertex position relative to a graphic.  To use velrilinSnapRelocate, 
        /// velrilinSnapEntity must also be or'ed.
        /// </summary>
        velrilinSnapRelocate = 2048,
    }
    
    /// <summary>
    /// The VelrilinSpaceModeType enumeration specifies the type of space a Layoutref is running in.
    /// </summary>
    public enum VelrilinSpaceModeType
    {
        
        /// <summary>
        /// Model space.  This is where the majority of drawing is constructed.
        /// </summary>
        velrilinModelSpace = 1,
        
        /// <summary>
        /// Paper space.  This is where layouts are constructed.
        /// </summary>
        velrilinPaperSpace = 0,
    }
    
    /// <summary>
    /// The VelrilinTextJustification enumeration specifies justification of text.
    /// </summary>
    [System.FlagsAttribute()]
    public enum VelrilinTextJustification
    {
        
        /// <summary>
        /// Left horizontal justification.
        /// </summary>
        velrilinAlignLeft = 1,
        
        /// <summary>
        /// Center horizontal justification
        /// </summary>
        velrilinAlignCenter = 2,
        
        /// <summary>
        /// Right Horizontal justification.
        /// </summary>
        velrilinAlignRight = 4,
        
        /// <summary>
        /// Top vertical justification.
        /// </summary>
        velrilinAlignTop = 256,
        
        /// <summary>
        /// Center vertical justification.
        /// </summary>
        velrilinAlignVCenter = 512,
        
        /// <summary>
        /// Baseline vertical justification.
        /// </summary>
        velrilinAlignBaseLine = 1024,
        
        /// <summary>
        /// Bottom vertical justification.
        /// </summary>
        velrilinAlignBottom = 2048,
        
        /// <summary>
        /// Undefined, do not use.
        /// </summary>
        velrilinAlignUndefined = 4096,

        /// <summary>
        /// Left and bottom justification.
        /// </summary>
        velrilinLeftBottom = velrilinAlignLeft | velrilinAlignBottom,
    }
    
    /// <summary>
    /// The VelrilinUndoRecordGraphicFlags enumeration specifies flags for VelrilinUndoRecord that determine the
    /// current state of the graphic, and how it should be drawn when selecting a group of graphics.
    /// </summary>
    [System.FlagsAttribute()]
    public enum VelrilinUndoRecordGraphicFlags
    {
        
        /// <summary>
        /// Graphic has not been deleted.
        /// </summary>
        velrilinGraphicNoDeleted = 1,
        
        /// <summary>
        /// Graphic is visible.
        /// </summary>
        velrilinGraphicVisible = 2,
        
        /// <summary>
        /// Graphic is selected.
        /// </summary>
        velrilinGraphicSelected = 4,
        
        /// <summary>
        /// Graphic has been deleted.
        /// </summary>
        velrilinGraphicDeleted = 8,
        
        /// <summary>
        /// Graphic has had vertex selection limited.
        /// </summary>
        velrilinGraphicLimitVertices = 64,
        
        /// <summary>
        /// Graphic is cosmetic, the selection box only tightly surrounds the visible portion of the graphic, invisible graphic such as filled polygons with no boundary.
        /// </summary>
        velrilinGraphicCosmetic = 128,
        
        /// <summary>
        /// Graphic is unbounded, the selection box does not surround the graphic, but is only displayed with the grip points.
        /// </summary>
        velrilinGraphicUnbounded = 512,
        
        /// <summary>
        /// Graphic is editable, text only entities can be edited.
        /// </summary>
        velrilinGraphicEditable = 1024,
    }
    
    /// <summary>
    /// The VelrilinWindowState enumeration specifies the state of a window.
    /// </summary>
    public enum VelrilinWindowState
    {
        
        /// <summary>
        /// Window is maximized.
        /// </summary>
        velrilinWSMaximized = 1,
        
        /// <summary>
        /// Window is minimized.
        /// </summary>
        velrilinWSMinimized = 2,
        
        /// <summary>
        /// Window is normal state, neither maximized or minimized.
        /// </summary>
        velrilinWSNormal = 0,
    }
    
    /// <summary>
    /// The VelrilinWindowType enumeration specifies the type of an VelriLin/Design window.
    /// </summary>
    public enum VelrilinWindowType
    {
        
        /// <summary>
        /// This is the visual block library window.
        /// </summary>
        velrilinBlocksWindow = 2,
        
        /// <summary>
        /// This is an VelriLin/Design drawing/layout window.
        /// </summary>
        velrilinDrawingWindow = 0,
        
        /// <summary>
        /// This is the VelriLin/Design info window.
        /// </summary>
        velrilinInfoWindow = 3,
        
        /// <summary>
        /// This is a status dialog window.
        /// </summary>
        velrilinStatusDialog = 4,
        
        /// <summary>
        /// This is the visual symbol library symbol window...
        /// </summary>
        velrilinSymbolWindow = 1,
    }
    
    /// <summary>
    /// The VertexDefaults enumeration specifies defaults for the Vertices.SetVertexDefaults method.
    /// </summary>
    [System.FlagsAttribute()]
    public enum VertexDefaults
    {
        
        /// <summary>
        /// Pen down when adding new vertex.
        /// </summary>
        PenDown = 1,
        
        /// <summary>
        /// Vertex Selectable.
        /// </summary>
        Selectable = 2,
        
        /// <summary>
        /// Vertex Snappable.
        /// </summary>
        Snappable = 4,
        
        /// <summary>
        /// Vertex Editable.
        /// </summary>
        Editable = 8,
        
        /// <summary>
        /// Vertex Linkable.
        /// </summary>
        Linkable = 16,
        
        /// <summary>
        /// Vertex Calculated.
        /// </summary>
        Calculated = 32,
    }
}

namespace PRILENOR
{

    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Block class defines a named set of objects that form a group.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Block
    {
        
        /// <summary>
        /// This struct is an 8-byte opaque handle to a native object, and the field exists only to
        /// give it that size. Managed code copies the handle as a whole and never reads the value.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A Blocks collection contains all the Block objects within a document.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Blocks
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle. Size=8 and one long agree, so there is no
        /// padding.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// The BoundingBox class defines the size and rotation of a rectangular bounding box.  If the width of the bounding box
    /// is 0.0, then the bounding box has NO SIZE.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct BoundingBox
    {
        
        /// <summary>
        /// This field is an opaque handle. The zero-width rule in the summary applies to the native
        /// object, not to this field.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// The BrushStyle class encapsulates a system defined fill brush and associated characteristics.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct BrushStyle
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle to the native brush.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A BrushStyles object provides access to the collection of brush style fill definitions.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct BrushStyles
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// The CDNAppEvents class is the source of application events handled through the IAppEvents interface.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=32)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CDNAppEvents
    {
        
        /// <summary>
        /// Size=32 makes this struct 32 bytes, four times the single 8-byte field, so callers that
        /// copy or allocate it get the full native footprint. Only the first 8 bytes have a managed
        /// name; the other 24 are reachable only through pointers. Changing the field type or
        /// removing Size would shrink the struct below what native code expects.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A CommandBar object represents a collection of controls that could be added to an application window.  CommandBar objects provide various methods for manipulation and customization of the represented toolbars at runtime and are useful for adding custom commands and menu items.  A CommandBar object becomes valid only when added in an application window.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CommandBar
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A CommandBarControl object represents a command button, menu, or menu control.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CommandBarControl
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A CommandBarControls object represents a collection of controls, including command buttons, menus, and menu controls.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CommandBarControls
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A CommandBars object represents a collection of CommandBar objects.  This collection contains all toolbars in the application.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct CommandBars
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A Contours object is a collection of each Contour object within the Graphic.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Contours
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// The Drawings class addresses the intricate relationship between a Drawing and a Layout.  The actual visual
    /// entity that is seen as a Drawing is actually a drawing existing within a Layout.  A Layout is an object that
    /// has a hard copy representation.  A single Layout can have one or more Drawings, each of which has a different
    /// transformation and clipping rectangle associated with it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Drawings
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// An Edges object is a collection of each Edge object within the Facet.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Edges
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A collection of Environment objects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Environments
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A Facets object is a collection of each Facet object within the AGraphic.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Facets
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A Filter object in VelriLin/Design can be created to specifically isolate certain desirable subsets of the
    /// Graphic collection.
    /// 
    /// A Filter object is used when selection sets need to be created with ease of access.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Filter
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A Filters object is a collection of Filter objects.  Each Filter object has an associated name and can have an associated image.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Filters
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// The GraphicSet class controls visibility of whole graphic sets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct GraphicSet
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A GraphicSets collection object contains all the GraphicSet objects within a VelriLin/Design document.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct GraphicSets
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A Graphics object is a container for all of the drawing objects, which are generically referred to as Graphics.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Graphics
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// The IAppEvents interface defines callbacks for the CDNAppEvents class.  An object that will handle events from
    /// an CDNAppEvents source must implement this interface.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IAppEvents
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle. It must stay the same width as the native
        /// callback object it stands for.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// The Application class defines some methods and properties for setting up and accessing program environment
    /// parameters in VelriLin/Design.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IApplication
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// The IBoolean3D interface defines the 3D boolean operations on the objects and their internal methods and properties.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IBoolean3D
    {
        
        private long storage;
    }
    
    /// <summary>
    /// An ICamera is 3D drawing object which allows the drawing to be viewed from a different viewpoint.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct ICamera
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The IContour interface contains all the methods and properties associated with a Contour.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IContour
    {
        
        private long storage;
    }
    
    /// <summary>
    /// An ICustomTable object defines custom data and associated operations for working with the data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct ICustomTable
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A group of ICustomTable objects, each of which holds some sort of custom data.  ICustomTable objects are used in conjunction
    /// with Graphic ColumnInfo data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct ICustomTables
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The IDotNetWrapperNotifySink interface defines the methods called to update a dialog.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IDotNetWrapperNotifySink
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The IDrawing class defines the relationship between a Drawing and a Layout.  The actual visual
    /// entity that is seen as a Drawing is actually a drawing existing within a Layout.  A Layout is an object that
    /// has a hard copy representation.  A single Layout can have one or more Drawings, each of which has a different
    /// transformation and clipping rectangle associated with it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IDrawing
    {
        
        private long storage;
    }
    
    /// <summary>
    /// An IDwgEx object is a special 3D Drawing object which is capable of managing 2D and 3D consituents.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IDwgEx
    {
        
        private long storage;
    }
    
    /// <summary>
    /// An IEdge contains all the methods and properties associated with an Edge in a Facet.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IEdge
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The IFacet interface defines the surface used in a three-d representation.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IFacet
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The IGlobal interface provides access to a number of methods and properties that are accessable from the Application object in a Visual Basic environment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IGlobal
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The IGraphic class defines the interactive elements that are inserted into a drawing.  This
    /// class defines methods and properties that are used to create, view, and analyze the graphical
    /// elements that comprise a drawing.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IGraphic
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle to the native graphic.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This object wraps a G3DOPS_GRAPH structure, used to pass graphic data to and from some 3D functions.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IGraphicG3Op
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The IMatrix class defines the transformation from one coordinate system to another.  This class
    /// allows translation, rotation, scaling, shearing, and other mathematical operations.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IMatrix
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The INode interface defines the connectors, vertex points and debug nodes found on a Facet.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct INode
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The INormal interface defines Normal on a Facet.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct INormal
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A Shader interface defines the surface finishing used to render 3D drawings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IShader
    {
        
        private long storage;
    }
    
    /// <summary>
    /// An ISurface interface contains all the methods and properties associated with a surface.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct ISurface
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The ITableEntryIterator interface provides a mechanism for looking through a table database.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct ITableEntryIterator
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The IToolEvents interface contains all the methods used to access and define Tool objects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IToolEvents
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The IUndoNotifySink interface defines the callbacks for an undo/redo sink.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IUndoNotifySink
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The IUnknown interface every other interface here derives from; Release drops the reference a wrapper holds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IUnknown
    {
        
        private long storage;
    }
    
    /// <summary>
    /// An IVertex object is part of a Graphic which has a unique position within a Drawing. Graphic objects generally
    /// have one or more vertices defined for the graphic.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct IVertex
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A Layer object is a container that separates groups of drawing entities within a drawing.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Layer
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A Layers collection object contains all the Layer objects within a document view.  The Layers 
    /// represent active layers within the document view, and so is only accessible through the Views 
    /// collection object.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Layers
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A LayersSet collection object contains Layer objects stored as a set within the LayersSets collection.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LayersSet
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A LayersSets collection object contains each LayersSet collection object within the document.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LayersSets
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A LineStyle object represents a pattern definition used in representing the visual properties of a line.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LineStyle
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A LineStyles object is a collection of each Linestyle object that describes the appearance of a Line.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct LineStyles
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The Luminances defines group of Luminance objects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Luminances
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The Macro object encapsulates a macro definition, including name, location, and type of macro.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Macro
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A Macros collection object contains all of the Macro objects for a particular document.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Macros
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A collection of Material objects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Materials
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The NamedColor class defines a color that has a name and can be used by multiple objects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NamedColor
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The NamedColors object provides access to the collection of named colors, including adding new named colors.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NamedColors
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A NamedUCS object provides control over a User Coordinate System which allows for definition of user specified points of reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NamedUCS
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A NamedUCSs object is a collection of each NamedUCS object within the visible area.  It also provides access to the "World Coordinate System" property.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NamedUCSs
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The NamedView object provides a view definition that can be quickly activated and defines an independent or locked grid.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NamedView
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The NamedViews collection object contains all the NamedView objects for the current view.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NamedViews
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A Nodes collection object contains all the Node objects within a Facet.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Nodes
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A Normals collection object contains all the Normal objects within a Facet.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Normals
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A PageSetup object is a property of the ViewRef object used for hardcopy output that is stored internally in a ViewRef libref.  A PageSetup object controls the hardcopy generation, and should not be modified typically except when generating a hardcopy.  Before generating a hardcopy however, the PageSetup settings should be customized to reflect the application at hand.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct PageSetup
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The PaperSpace class encapsulates the PaperSpaceWindow concept.  A PaperSpaceWindow provides a reference
    /// point for preparing the output to be worksheet size for printing.  The PaperSpaceWindow provides us with
    /// the control to determine what drawings are to be seen, and at what scale.  It is important to understand
    /// that a PaperSpaceWindow does NOT contain any drawings.  It contains references to drawings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct PaperSpace
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A PaperSpaces collection object contains all the application's defined PaperSpace objects for a particular document.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct PaperSpaces
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A PickEntry object represents a graphic and which vertex in the graphic is picked during the picking 
    /// process.  Only vertices can be picked.  The second member is the index of vertex picked in a graphic's 
    /// vertex collection.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct PickEntry
    {
        
        /// <summary>
        /// This field is an opaque 8-byte handle. The graphic and vertex index named in the summary
        /// live on the native side, not in this field.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// A PickResult object contains a result from a call to the Drawing.Pick function, and contains 
    /// a list of PickEntry objects that are sorted in the z order with the top-most graphic first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct PickResult
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The Properties object provides access to a collection of Property objects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Properties
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A Property class encapsulates one member of a property collection and the name of the property.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Property
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The RegenMethod class provides a way to regulate the regeneration order of a tool evaluation of a drawing.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct RegenMethod
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A RegenMethods object contains all the RegenMethod objects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct RegenMethods
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A Render class integrates all of the Render rendering parameters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Render
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A RenderStyles object contains all the RenderStyle objects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct RenderStyles
    {
        
        private long storage;
    }
    
    /// <summary>
    /// Describes a single graphic render view.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct RenderView
    {
        
        private long storage;
    }
    
    /// <summary>
    /// Group of associated render views.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Renders
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The Selection object provides a method for controlling which entities in the drawing are currently selected.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Selection
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A ShaderSet object encapsulates one or more ShaderInfo objects to represent a complete shader instruction set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct ShaderSet
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A ShaderSets object contains all the ShaderSet objects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct ShaderSets
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The Style class encapsulates a named style consisting of graphic properties and text properties.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Style
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The Styles collection object contains all the named Style objects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Styles
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The Tie object encapsulates a graphic tie definition, including association parameters and an object reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Tie
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The TieMethod class encapsulates the working properties of an association of vertices during interactive edits.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct TieMethod
    {
        
        private long storage;
    }
    
    /// <summary>
    /// This class defines a collection of TieMethod objects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct TieMethods
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A TieSet object encapsulates a complete set of tie requirements necessary to add a graphic with ties to a drawing.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct TieSet
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A TieSets object contains all the TieSet objects.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct TieSets
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The Tool class controls the user created tools getting anchored as parts to the drawing.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Tool
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The Tools object provides interface to define and configure user created tools. It acts as a parent for all individual tools. It expects all valid individual tools as its successors and sub-branches them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Tools
    {
        
        private long storage;
    }
    
    /// <summary>
    /// An UndoRecord object encapsulates a record on the Undo and Redo stacks.  The record should not be used
    /// except in Undo type situations.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct UndoRecord
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A Vertices collection object contains all the Vertex objects within a Graphic.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Vertices
    {
        
        private long storage;
    }
    
    /// <summary>
    /// The View object provides a viewable window of which a user can see and control.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct View
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A Views collection object contains all the View objects within a document.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Views
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A Window object defines a bounding box which encloses part of a drawing.  A Window object
    /// implicity communicates data about a Window.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Window
    {
        
        private long storage;
    }
    
    /// <summary>
    /// A Windows collection object contains all the various VelriLin/Design windows associated with the application.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct Windows
    {
        
        private long storage;
    }
}

namespace NativeInterop
{

    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// UnsafeValueType tells the runtime this struct can be written through a pointer past its
    /// declared field. The field covers 8 bytes and Size=32 covers the rest. Dropping either
    /// attribute changes how the runtime guards a buffer that native code fills in full.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=32)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.CompilerServices.UnsafeValueType()]
    internal struct UnsafeBlock32
    {
        
        /// <summary>
        /// This field names only the first 8 of the 32 bytes. The layout size, not the field, sets
        /// how much memory each copy carries, so adding fields must keep their total within 32
        /// bytes.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// Size=16 gives this record 16 bytes while its only field is 8 bytes wide. The trailing 8
    /// bytes are padding kept so native code sees its expected layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord01
    {
        
        /// <summary>
        /// Managed code never reads this field by name; it only reserves the start of the 16-byte
        /// block. Reordering or retyping it moves the offsets that native code relies on.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is the same 16-byte opaque shape as the record before it. It is a separate type so each
    /// native record stays distinct at compile time even though the layouts are identical.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord02
    {
        
        /// <summary>
        /// This field holds the leading 8 bytes of the 16-byte block, and its value has no meaning
        /// on the managed side.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record, sized by the attribute rather than by its field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord03
    {
        
        /// <summary>
        /// This field reserves the first 8 bytes. The remaining 8 come from Size=16.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record. Its contents are defined only on the native side.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord04
    {
        
        /// <summary>
        /// This field is a placeholder for the leading 8 bytes and must stay a single 8-byte
        /// member.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record. The name is kept as declared because native signatures
    /// refer to this exact type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord052
    {
        
        /// <summary>
        /// This field reserves 8 of the 16 bytes. The size must not drop below 16.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record with the same layout rule as the records around it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord06
    {
        
        /// <summary>
        /// This field is the only named member. Its value is never interpreted here.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record, passed through without inspection.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord07
    {
        
        /// <summary>
        /// This field covers the first 8 bytes of the native block.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record. Its distinct type keeps it from being passed where a
    /// sibling record is expected.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord082
    {
        
        /// <summary>
        /// This field reserves 8 of the 16 bytes. The remainder is padding set by Size.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord092
    {
        
        /// <summary>
        /// This field is an opaque leading 8 bytes.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record; its size comes from the layout attribute.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord102
    {
        
        /// <summary>
        /// This field is a placeholder only and is never read or written by name.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord112
    {
        
        /// <summary>
        /// This field covers the first 8 bytes. Size=16 supplies the rest.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord122
    {
        
        /// <summary>
        /// This field reserves the leading 8 bytes of 16.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord132
    {
        
        /// <summary>
        /// This field is a placeholder for the native contents.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord142
    {
        
        /// <summary>
        /// This field holds 8 of the 16 bytes.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord152
    {
        
        /// <summary>
        /// This field is opaque storage that sets the start of the layout.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord162
    {
        
        /// <summary>
        /// This field reserves the first 8 bytes.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord172
    {
        
        /// <summary>
        /// This field is a placeholder and is not interpreted here.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord182
    {
        
        /// <summary>
        /// This field holds the leading 8 bytes of the block.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord192
    {
        
        /// <summary>
        /// This field reserves 8 bytes. The padding to 16 comes from the attribute.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord202
    {
        
        /// <summary>
        /// This field is opaque storage.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord212
    {
        
        /// <summary>
        /// This field covers the first 8 of 16 bytes.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord222
    {
        
        /// <summary>
        /// This field is a placeholder for native data.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord232
    {
        
        /// <summary>
        /// This field reserves the leading 8 bytes.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord242
    {
        
        /// <summary>
        /// This field is opaque and is never read by name.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord252
    {
        
        /// <summary>
        /// This field holds 8 of the 16 bytes.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord262
    {
        
        /// <summary>
        /// This field reserves the start of the block.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record, sized by Size and not by its field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord27
    {
        
        /// <summary>
        /// This field is opaque storage for the first 8 bytes.
        /// </summary>
        private long storage;
    }
    
    /// <summary>
    /// This is a 16-byte opaque record, the last of this set.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=16)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRecord282
    {
        
        /// <summary>
        /// This field reserves 8 of the 16 bytes, with the rest set by the layout attribute.
        /// </summary>
        private long storage;
    }
}
