using System;
using System.Runtime.InteropServices;
using NativeInterop;

/// <summary>
/// Slot helpers of the wrapper classes. A slot's first 8 bytes hold the host's COM interface pointer;
/// the wrapper's constructor stores it with one AddRef. Release/Destroy/Clear/Reset/Detach give that
/// reference back once and null it, so a later Dispose finds nothing left to release; Delete does the
/// same and frees the slot when bit 1 of flags is set; the guards only ask whether the wrapper still has
/// a slot, so a detached slot is freed too.
/// </summary>
internal unsafe partial class Module1
{
	/// <summary>
	/// Reads the slot's first 8 bytes as a pointer and checks nothing first, so the slot address
	/// must not be null. A slot whose reference was already given back yields null, not the old
	/// pointer.
	/// </summary>
	private static unsafe void* HeldPointer(void* slot)
	{
		return *(void**)slot;
	}

	/// <summary>
	/// The slot is nulled before IUnknown::Release, so a release that re-enters finds it empty.
	/// </summary>
	private static unsafe void ReleaseHeld(void* slot)
	{
		// The pointer is copied out before the slot is cleared, so the release below still reaches
		// the object. The slot address itself must not be null. Callers pair this with the
		// matching guard.
		void* held = *(void**)slot;
		// An empty slot is left untouched. A second Release, Destroy, Reset or Delete on the same
		// slot therefore does nothing, rather than calling IUnknown::Release a second time.
		if (held != null)
		{
			*(void**)slot = null;
			ReleaseComPointer(held);
		}
	}

	/// <summary>
	/// This is the shared body of every Delete* method. The reference is always given back. Freeing
	/// the slot's memory depends on flags alone, and a null held pointer does not stop the free.
	/// </summary>
	private static unsafe void* DeleteSlot(void* slot, uint flags)
	{
		// The reference goes first because ReleaseHeld reads and writes the slot. Once the slot is
		// freed, that memory must not be touched.
		ReleaseHeld(slot);
		// This is a bit test, not an equality test. Only the lowest bit counts: 1 and 3 free the
		// slot (3 & 1 = 1), while 0 and 2 keep the memory and only release.
		if ((flags & 1u) != 0u)
		{
			// After this the slot's memory is gone. The guards test only whether the address is
			// non-null, so they still return true for a pointer kept past this point. The wrapper
			// has to drop that pointer itself.
			delete(slot);
		}
		// The same address comes back whether or not it was freed. After a free it may be compared
		// but not read.
		return slot;
	}

	/// <summary>
	/// The sink keeps its managed IAppEvents target as a gcroot after its vtable and reference count
	/// (AllocGcHandle/FreeGcHandle); destroying the sink frees that handle.
	/// </summary>
	internal static unsafe void DestroyAppEventsSink(PRILENOR.CDNAppEvents* sink)
	{
		// Offset 16 steps past the vtable pointer and the reference count to the 8-byte GC handle
		// field. The comparison below reads it as a long.
		GcHandleRef* target = (GcHandleRef*)((byte*)sink + 16);
		// A zero handle is skipped, so a sink with no managed target can be destroyed without
		// freeing anything.
		if (*(long*)target != 0L)
		{
			FreeGcHandle(target);
		}
	}

	// Guards: Is*Owned, CanDelete*, CanDestroy*, ShouldDelete*, and the GXSURFACE Release*Ref checks.
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDeleteApplication(ApplicationRef* slot) => slot != null;
	/// <summary>
	/// Each guard returns a one-byte bool (UnmanagedType.U1) and tests only the slot address, never
	/// the pointer stored in it. After a Release, Reset, Clear or Detach the guard still returns
	/// true while the held pointer reads as null. Code that goes on to use the held pointer has to
	/// check it separately.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDeleteBlock(NativeBuffer32C* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDeleteBlocks(NativeBuffer32D* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDeleteBoundingBox(NativeBuffer32E* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDeleteCommandBarControl(NativeBuffer32I* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDeletePickEntry(PickEntryHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDeletePickResult(PickResultHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDeleteRegenMethods(KeyValueHandle2* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDeleteVertex(TreeValue* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDeleteWindow(WindowHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDeleteWindows(BlockHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDestroyFilterSlot(FilterSlot* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDestroyFiltersSlot(FiltersSlot* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDestroyGraphicHandle(GraphicHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDestroyGraphicHandleSlot(GraphicHandleSlot* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDestroyNodeValue(NodeValue* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDestroyPropertyRef(PropertyRef* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDestroyTieRef(TieRef* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDestroyToolEventsRef(ToolEventsRef* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDestroyToolRef(ToolRef* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDestroyUnknownRef(UnknownRef* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CanDestroyViewHandle(ViewHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBrushStyleSlotOwned(NativeBuffer32F* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsBrushStylesSlotOwned(NativeBuffer32G* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCameraHandleOwned(ValueHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCommandBarControlsSlotOwned(NativeBuffer32J* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCustomTableSlotOwned(MapValueSlot* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsCustomTablesSlotOwned(CustomTablesSlot* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsGraphicSetSlotOwned(GraphicSetSlot* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsGraphicSetsSlotOwned(ValueSlot* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLayerSlotOwned(LayerSlot* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNormalOwned(NormalNative* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNormalsOwned(NormalsNative* slot) => slot != null;
	/// <summary>
	/// This releases nothing despite its name; it only reports whether the slot address is
	/// non-null. The reference on a ContourHandle is given back by ReleaseContourReference,
	/// DestroyContourHandle or DeleteContourHandle.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReleaseContourRef(ContourHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReleaseContoursRef(NativeBuffer32L* slot) => slot != null;
	/// <summary>
	/// This is only a guard, like the other GXSURFACE Release*Ref methods. For an Element slot the
	/// reference is given back by ResetEdgeSlot, DestroyEdgeHandle or DeleteEdgeHandle.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReleaseEdgeRef(Element* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReleaseEdgesRef(NativeBuffer32N* slot) => slot != null;
	/// <summary>
	/// This is a guard only. FacetSlot references are given back by ResetFacetSlot,
	/// DestroyFacetSlot or DeleteFacetSlot.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReleaseFacetRef(FacetSlot* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReleaseFacetsRef(FacetsPtr* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReleaseNodeRef(NativeNode* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReleaseNodesRef(NativeNodes* slot) => slot != null;
	/// <summary>
	/// This is a guard only. NativeSurface references are given back by ResetSurfaceSlot,
	/// DestroySurfaceHandle or DeleteSurfaceHandle.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ReleaseSurfaceRef(NativeSurface* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteCommandBar(NativeBuffer32H* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteCommandBars(NativeBuffer32K* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteDrawing(DrawingHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteDrawings(NativeBuffer32M* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteNamedColor(NamedColorHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteNamedColors(NamedColorsHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteProperties(PropertiesHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteRegenMethod(KeyHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteSelection(SelectionHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteTieSet(TieSetHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteTieSets(NodeValue2* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteTools(ToolsHandle* slot) => slot != null;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ShouldDeleteLayers(NativeLayersHandle* slot) => slot != null;

	// Release, Destroy, Clear, Reset and Detach of the held pointer, and the Release*Interface/Pointer helpers.
	internal static unsafe void ClearCommandBarControlsSlot(NativeBuffer32J* slot) => ReleaseHeld(slot);
	/// <summary>
	/// Every method in this group calls ReleaseHeld and nothing else. Any number of them on one
	/// slot give back one reference in total, and the slot's memory stays allocated. The slot
	/// address must not be null.
	/// </summary>
	internal static unsafe void ClearContoursSlot(NativeBuffer32L* slot) => ReleaseHeld(slot);
	/// <summary>
	/// This has the same body and slot type as ReleaseCustomTablesSlot. Whichever runs first
	/// releases; the other finds the slot empty.
	/// </summary>
	internal static unsafe void ClearCustomTablesSlot(CustomTablesSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void ClearGraphicSetSlot(GraphicSetSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void ClearLayerSlot(LayerSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyApplication(ApplicationRef* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyBlock(NativeBuffer32C* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyBlocks(NativeBuffer32D* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyBoundingBox(NativeBuffer32E* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyCameraHandle(ValueHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyCommandBar(NativeBuffer32H* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyCommandBarControl(NativeBuffer32I* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyCommandBars(NativeBuffer32K* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyContourHandle(ContourHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyContoursHandle(NativeBuffer32L* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyCustomTableSlot(MapValueSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyDrawing(DrawingHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyDrawings(NativeBuffer32M* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyEdgeHandle(Element* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyEdgesHandle(NativeBuffer32N* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyFacetSlot(FacetSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyFacetsPtr(FacetsPtr* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyFilterSlot(FilterSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyFiltersSlot(FiltersSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyGraphicHandle(GraphicHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyGraphicHandleSlot(GraphicHandleSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyGraphicSetsSlot(ValueSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyNamedColor(NamedColorHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyNamedColors(NamedColorsHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyNodeHandle(NativeNode* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyNodeValue(NodeValue* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyNodesHandle(NativeNodes* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyPickEntry(PickEntryHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyPickResult(PickResultHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyProperties(PropertiesHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyPropertyRef(PropertyRef* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyRegenMethod(KeyHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyRegenMethods(KeyValueHandle2* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroySelection(SelectionHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroySurfaceHandle(NativeSurface* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyTieRef(TieRef* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyTieSet(TieSetHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyTieSets(NodeValue2* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyToolEventsRef(ToolEventsRef* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyToolRef(ToolRef* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyTools(ToolsHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyUnknownRef(UnknownRef* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyVertex(TreeValue* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyViewHandle(ViewHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyWindow(WindowHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DestroyWindows(BlockHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void DetachNormal(NormalNative* slot) => ReleaseHeld(slot);
	internal static unsafe void DetachNormals(NormalsNative* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseApplicationInterface(ApplicationRef* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseBlock(NativeBuffer32C* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseBlocksPointer(NativeBuffer32D* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseBoundingBoxPointer(NativeBuffer32E* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseBrushStyle(NativeBuffer32F* slot) => ReleaseHeld(slot);
	/// <summary>
	/// This has the same body and slot type as ReleaseBrushStyle. Calling both still releases only
	/// once.
	/// </summary>
	internal static unsafe void ReleaseBrushStyleSlot(NativeBuffer32F* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseBrushStyles(NativeBuffer32G* slot) => ReleaseHeld(slot);
	/// <summary>
	/// This has the same body and slot type as ReleaseBrushStyles. Calling both still releases only
	/// once.
	/// </summary>
	internal static unsafe void ReleaseBrushStylesSlot(NativeBuffer32G* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseCommandBarControl(NativeBuffer32I* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseCommandBarControlsSlot(NativeBuffer32J* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseContourReference(ContourHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseCustomTablesSlot(CustomTablesSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseDrawing(DrawingHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseDrawings(NativeBuffer32M* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseFacets(FacetsPtr* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseFilterInterface(FilterSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseFiltersInterface(FiltersSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseGraphic(GraphicHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseGraphicSetSlot(GraphicSetSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseGraphics(GraphicHandleSlot* slot) => ReleaseHeld(slot);
	/// <summary>
	/// ReleaseINormalCore, ReleaseNormalNative and DetachNormal share this slot type and body.
	/// Whichever runs first gives the reference back, and the others find the slot empty.
	/// </summary>
	internal static unsafe void ReleaseINormalCore(NormalNative* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseKeyValue(KeyValueHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseKeyViewsTarget(KeyLink* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseLayerSlot(LayerSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseNodeHandle(NativeNode* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseNormalNative(NormalNative* slot) => ReleaseHeld(slot);
	/// <summary>
	/// ReleaseNormalsCore, ReleaseNormalsNative and DetachNormals share this slot type and body.
	/// Only the first call has an effect.
	/// </summary>
	internal static unsafe void ReleaseNormalsCore(NormalsNative* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseNormalsNative(NormalsNative* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleasePageSetupTarget(SetLink* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleasePickEntry(PickEntryHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleasePickResult(PickResultHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleasePropertyRef(PropertyRef* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseRenderInterface(RenderPtr* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseRendersInterface(RendersPtr* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseSetInterface(MapValueSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseShaderInterface(ShaderRef* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseShaderSetInterface(KeyRef* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseSlotInterface(ValueSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseSpacesValue(PaperSpacesHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseTieHandle(KeyValueRef* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseTieMethodHandle(TieMethodValueRef* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseTieRef(TieRef* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseToolEventsInterface(ToolEventsRef* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseToolRef(ToolRef* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseUndoRecord(KeySlot* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseUnknownRef(UnknownRef* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseVertex(TreeValue* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseVertexHandle(VertexHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseViewHandle(ViewHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseWindow(WindowHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseWindowReference(WindowSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseWindows(BlockHandle* slot) => ReleaseHeld(slot);
	/// <summary>
	/// This has the same body as ReleaseWindows and DestroyWindows on a BlockHandle. Only the first
	/// of them releases.
	/// </summary>
	internal static unsafe void ReleaseWindowsReference(BlockHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetCommandBars(NativeBuffer32K* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetEdgeSlot(Element* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetEdgesSlot(NativeBuffer32N* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetFacetSlot(FacetSlot* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetNamedColor(NamedColorHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetNamedColors(NamedColorsHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetNodesSlot(NativeNodes* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetProperties(PropertiesHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetRegenMethod(KeyHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetSurfaceSlot(NativeSurface* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetTieSet(TieSetHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetTieSets(NodeValue2* slot) => ReleaseHeld(slot);
	internal static unsafe void ResetTools(ToolsHandle* slot) => ReleaseHeld(slot);
	internal static unsafe void ReleaseLayers(NativeLayersHandle* slot) => ReleaseHeld(slot);

	// Delete*(slot, 1u): release, then free the slot.
	internal static unsafe void* DeleteApplication(ApplicationRef* slot, uint flags) => DeleteSlot(slot, flags);
	/// <summary>
	/// flags is passed on unchanged, and the slot address is not checked here either. With flags 1
	/// the wrapper's slot pointer is stale afterwards. With flags 0 the call behaves like the
	/// Release group above.
	/// </summary>
	internal static unsafe void* DeleteBlock(NativeBuffer32C* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteBlocks(NativeBuffer32D* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteBoundingBox(NativeBuffer32E* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteBrushStyleSlot(NativeBuffer32F* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteBrushStylesSlot(NativeBuffer32G* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteCameraHandle(ValueHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteCommandBarControl(NativeBuffer32I* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteCommandBarControlsSlot(NativeBuffer32J* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteCommandBarHandle(NativeBuffer32H* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteCommandBarsHandle(NativeBuffer32K* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteContourHandle(ContourHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteContoursHandle(NativeBuffer32L* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteCustomTableSlot(MapValueSlot* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteCustomTablesSlot(CustomTablesSlot* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteDrawingHandle(DrawingHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteDrawingsHandle(NativeBuffer32M* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteEdgeHandle(Element* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteEdgesHandle(NativeBuffer32N* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteFacetSlot(FacetSlot* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteFacetsPtr(FacetsPtr* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteFilterSlot(FilterSlot* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteFiltersSlot(FiltersSlot* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteGraphicHandle(GraphicHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteGraphicHandleSlot(GraphicHandleSlot* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteGraphicSetSlot(GraphicSetSlot* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteGraphicSetsSlot(ValueSlot* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteLayerSlot(LayerSlot* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteNamedColorHandle(NamedColorHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteNamedColorsHandle(NamedColorsHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteNodeHandle(NativeNode* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteNodeValue(NodeValue* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteNodesHandle(NativeNodes* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteNormalNative(NormalNative* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteNormalsNative(NormalsNative* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeletePickEntry(PickEntryHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeletePickResult(PickResultHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeletePropertiesHandle(PropertiesHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeletePropertyRef(PropertyRef* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteRegenMethodHandle(KeyHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteRegenMethods(KeyValueHandle2* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteSelectionHandle(SelectionHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteSurfaceHandle(NativeSurface* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteTieRef(TieRef* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteTieSetHandle(TieSetHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteTieSetsHandle(NodeValue2* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteToolEventsRef(ToolEventsRef* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteToolRef(ToolRef* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteToolsHandle(ToolsHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteUnknownRef(UnknownRef* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteVertex(TreeValue* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteViewHandle(ViewHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteWindow(WindowHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteWindows(BlockHandle* slot, uint flags) => DeleteSlot(slot, flags);
	internal static unsafe void* DeleteLayersHandle(NativeLayersHandle* slot, uint flags) => DeleteSlot(slot, flags);

	// The held pointer, without AddRef.
	internal static unsafe PRILENOR.Block* GetBlock(NativeBuffer32C* slot) => (PRILENOR.Block*)HeldPointer(slot);
	/// <summary>
	/// The caller must not Release these pointers, since no reference was taken for it. Each stays
	/// valid only while the slot keeps its reference. After any Release, Destroy, Reset, Clear or
	/// Detach on the slot these return null. After a Delete with flags 1 the slot may not be read
	/// at all, so these must not be called.
	/// </summary>
	internal static unsafe PRILENOR.CommandBarControl* GetCommandBarControl(NativeBuffer32I* slot) => (PRILENOR.CommandBarControl*)HeldPointer(slot);
	internal static unsafe PRILENOR.CommandBarControls* GetCommandBarControlsAt(NativeBuffer32J* slot) => (PRILENOR.CommandBarControls*)HeldPointer(slot);
	internal static unsafe PRILENOR.CommandBars* GetCommandBarsPointer(NativeBuffer32K* slot) => (PRILENOR.CommandBars*)HeldPointer(slot);
	internal static unsafe PRILENOR.Edges* GetEdgesOf(NativeBuffer32N* slot) => (PRILENOR.Edges*)HeldPointer(slot);
	internal static unsafe PRILENOR.Facets* GetFacetsPointer(FacetsPtr* slot) => (PRILENOR.Facets*)HeldPointer(slot);
	internal static unsafe PRILENOR.GraphicSet* GetGraphicSetAt(GraphicSetSlot* slot) => (PRILENOR.GraphicSet*)HeldPointer(slot);
	internal static unsafe PRILENOR.GraphicSets* GetGraphicSetsAt(ValueSlot* slot) => (PRILENOR.GraphicSets*)HeldPointer(slot);
	internal static unsafe PRILENOR.ICustomTables* GetCustomTablesAt(CustomTablesSlot* slot) => (PRILENOR.ICustomTables*)HeldPointer(slot);
	internal static unsafe PRILENOR.IEdge* GetEdgeHandle(Element* slot) => (PRILENOR.IEdge*)HeldPointer(slot);
	internal static unsafe PRILENOR.IFacet* GetFacetHandle(FacetSlot* slot) => (PRILENOR.IFacet*)HeldPointer(slot);
	internal static unsafe PRILENOR.INode* GetNodeHandleValue(NativeNode* slot) => (PRILENOR.INode*)HeldPointer(slot);
	internal static unsafe PRILENOR.INormal* GetNormalInterface(NormalNative* slot) => (PRILENOR.INormal*)HeldPointer(slot);
	internal static unsafe PRILENOR.ISurface* GetSurfaceHandle(NativeSurface* slot) => (PRILENOR.ISurface*)HeldPointer(slot);
	internal static unsafe PRILENOR.IVertex* GetVertex(TreeValue* slot) => (PRILENOR.IVertex*)HeldPointer(slot);
	internal static unsafe PRILENOR.Layer* GetLayerAt(LayerSlot* slot) => (PRILENOR.Layer*)HeldPointer(slot);
	internal static unsafe PRILENOR.Layers* GetLayersPointer(NativeLayersHandle* slot) => (PRILENOR.Layers*)HeldPointer(slot);
	internal static unsafe PRILENOR.NamedColor* GetNamedColorPointer(NamedColorHandle* slot) => (PRILENOR.NamedColor*)HeldPointer(slot);
	internal static unsafe PRILENOR.NamedColors* GetNamedColorsPointer(NamedColorsHandle* slot) => (PRILENOR.NamedColors*)HeldPointer(slot);
	internal static unsafe PRILENOR.Nodes* GetNodesHandle(NativeNodes* slot) => (PRILENOR.Nodes*)HeldPointer(slot);
	internal static unsafe PRILENOR.Normals* GetNormalsInterface(NormalsNative* slot) => (PRILENOR.Normals*)HeldPointer(slot);
	internal static unsafe PRILENOR.PickEntry* GetPickEntry(PickEntryHandle* slot) => (PRILENOR.PickEntry*)HeldPointer(slot);
	internal static unsafe PRILENOR.PickResult* GetPickResult(PickResultHandle* slot) => (PRILENOR.PickResult*)HeldPointer(slot);
	internal static unsafe PRILENOR.Properties* GetPropertiesPointer(PropertiesHandle* slot) => (PRILENOR.Properties*)HeldPointer(slot);
	internal static unsafe PRILENOR.Property* GetPropertyPointer(PropertyRef* slot) => (PRILENOR.Property*)HeldPointer(slot);
	internal static unsafe PRILENOR.RegenMethod* GetRegenMethodPointer(KeyHandle* slot) => (PRILENOR.RegenMethod*)HeldPointer(slot);
	internal static unsafe PRILENOR.Tie* GetTiePointer(TieRef* slot) => (PRILENOR.Tie*)HeldPointer(slot);
	internal static unsafe PRILENOR.TieSet* GetTieSetPointer(TieSetHandle* slot) => (PRILENOR.TieSet*)HeldPointer(slot);
	internal static unsafe PRILENOR.TieSets* GetTieSetsPointer(NodeValue2* slot) => (PRILENOR.TieSets*)HeldPointer(slot);
	internal static unsafe PRILENOR.Tool* GetToolPointer(ToolRef* slot) => (PRILENOR.Tool*)HeldPointer(slot);
	internal static unsafe PRILENOR.Tools* GetToolsPointer(ToolsHandle* slot) => (PRILENOR.Tools*)HeldPointer(slot);
	internal static unsafe PRILENOR.Window* GetWindow(WindowHandle* slot) => (PRILENOR.Window*)HeldPointer(slot);
	internal static unsafe PRILENOR.Windows* GetWindows(BlockHandle* slot) => (PRILENOR.Windows*)HeldPointer(slot);

	// Wrapper factories: the constructor makes the slot and AddRefs the pointer.
	internal static unsafe GXEXT.Boolean3D CreateBoolean3D(PRILENOR.IBoolean3D* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXEXT.Boolean3D(pObj, bXApp);
	/// <summary>
	/// pObj and bXApp go straight to the constructor. Nothing here adds or drops a reference,
	/// checks pObj for null, or changes the flag. bXApp crosses as a one-byte bool (U1).
	/// </summary>
	internal static unsafe GXEXT.DwgEx CreateDwgEx(PRILENOR.IDwgEx* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXEXT.DwgEx(pObj, bXApp);
	internal static unsafe GXEXT.GraphicG3Op CreateGraphicG3Op(PRILENOR.IGraphicG3Op* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXEXT.GraphicG3Op(pObj, bXApp);
	internal static unsafe GXLWSHADERS.Environments CreateEnvironments(PRILENOR.Environments* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXLWSHADERS.Environments(pObj, bXApp);
	internal static unsafe GXLWSHADERS.Luminances CreateLuminances(PRILENOR.Luminances* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXLWSHADERS.Luminances(pObj, bXApp);
	internal static unsafe GXLWSHADERS.Materials CreateMaterials(PRILENOR.Materials* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXLWSHADERS.Materials(pObj, bXApp);
	internal static unsafe GXLWSHADERS.RenderStyles CreateRenderStyles(PRILENOR.RenderStyles* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXLWSHADERS.RenderStyles(pObj, bXApp);
	internal static unsafe GXLWSHADERS.Shader WrapShader(PRILENOR.IShader* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXLWSHADERS.Shader(pObj, bXApp);
	internal static unsafe GXLWSHADERS.ShaderSet WrapShaderSet(PRILENOR.ShaderSet* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXLWSHADERS.ShaderSet(pObj, bXApp);
	internal static unsafe GXNAMEDUCS.NamedUCS CreateNamedUCS(PRILENOR.NamedUCS* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXNAMEDUCS.NamedUCS(pObj, bXApp);
	internal static unsafe GXNAMEDUCS.NamedUCSs CreateNamedUCSs(PRILENOR.NamedUCSs* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXNAMEDUCS.NamedUCSs(pObj, bXApp);
	internal static unsafe GXRENDERS.RenderView CreateRenderView(PRILENOR.RenderView* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXRENDERS.RenderView(pObj, bXApp);
	internal static unsafe GXRENDERS.Renders WrapRenders(PRILENOR.Renders* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXRENDERS.Renders(pObj, bXApp);
	internal static unsafe GXSURFACE.Edge WrapEdge(PRILENOR.IEdge* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXSURFACE.Edge(pObj, bXApp);
	internal static unsafe GXSURFACE.Edges WrapEdges(PRILENOR.Edges* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXSURFACE.Edges(pObj, bXApp);
	internal static unsafe GXSURFACE.Facet CreateFacet(PRILENOR.IFacet* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXSURFACE.Facet(pObj, bXApp);
	internal static unsafe GXSURFACE.Facets WrapFacets(PRILENOR.Facets* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXSURFACE.Facets(pObj, bXApp);
	internal static unsafe GXSURFACE.Node WrapNode(PRILENOR.INode* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXSURFACE.Node(pObj, bXApp);
	internal static unsafe GXSURFACE.Nodes WrapNodes(PRILENOR.Nodes* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXSURFACE.Nodes(pObj, bXApp);
	internal static unsafe GXSURFACE.Normal WrapNormal(PRILENOR.INormal* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXSURFACE.Normal(pObj, bXApp);
	internal static unsafe GXSURFACE.Normals WrapNormals(PRILENOR.Normals* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXSURFACE.Normals(pObj, bXApp);
	internal static unsafe GXSURFACE.Surface WrapSurface(PRILENOR.ISurface* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXSURFACE.Surface(pObj, bXApp);
	internal static unsafe GXTIES.Tie WrapTie(PRILENOR.Tie* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXTIES.Tie(pObj, bXApp);
	internal static unsafe GXTIES.TieMethod WrapTieMethod(PRILENOR.TieMethod* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXTIES.TieMethod(pObj, bXApp);
	internal static unsafe GXTIES.TieMethods WrapTieMethods(PRILENOR.TieMethods* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXTIES.TieMethods(pObj, bXApp);
	internal static unsafe GXTIES.TieSet WrapTieSet(PRILENOR.TieSet* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXTIES.TieSet(pObj, bXApp);
	internal static unsafe GXTIES.TieSets WrapTieSets(PRILENOR.TieSets* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new GXTIES.TieSets(pObj, bXApp);
	internal static unsafe ZENVANIX.Block CreateBlock(PRILENOR.Block* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Block(pObj, bXApp);
	internal static unsafe ZENVANIX.Blocks CreateBlocks(PRILENOR.Blocks* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Blocks(pObj, bXApp);
	internal static unsafe ZENVANIX.CommandBarControl WrapCommandBarControl(PRILENOR.CommandBarControl* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.CommandBarControl(pObj, bXApp);
	internal static unsafe ZENVANIX.CommandBarControls WrapCommandBarControls(PRILENOR.CommandBarControls* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.CommandBarControls(pObj, bXApp);
	internal static unsafe ZENVANIX.CommandBars WrapCommandBars(PRILENOR.CommandBars* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.CommandBars(pObj, bXApp);
	internal static unsafe ZENVANIX.CustomTables CreateCustomTables(PRILENOR.ICustomTables* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.CustomTables(pObj, bXApp);
	internal static unsafe ZENVANIX.GraphicSet CreateGraphicSet(PRILENOR.GraphicSet* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.GraphicSet(pObj, bXApp);
	internal static unsafe ZENVANIX.GraphicSets CreateGraphicSets(PRILENOR.GraphicSets* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.GraphicSets(pObj, bXApp);
	internal static unsafe ZENVANIX.IGlobal CreateGlobal(PRILENOR.IGlobal* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.IGlobal(pObj, bXApp);
	internal static unsafe ZENVANIX.Layer CreateLayer(PRILENOR.Layer* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Layer(pObj, bXApp);
	internal static unsafe ZENVANIX.Layers CreateLayers(PRILENOR.Layers* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Layers(pObj, bXApp);
	internal static unsafe ZENVANIX.LayersSet CreateLayersSet(PRILENOR.LayersSet* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.LayersSet(pObj, bXApp);
	internal static unsafe ZENVANIX.LineStyles WrapLineStyles(PRILENOR.LineStyles* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.LineStyles(pObj, bXApp);
	internal static unsafe ZENVANIX.Macro WrapMacro(PRILENOR.Macro* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Macro(pObj, bXApp);
	internal static unsafe ZENVANIX.NamedColor WrapNamedColor(PRILENOR.NamedColor* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.NamedColor(pObj, bXApp);
	internal static unsafe ZENVANIX.NamedColors WrapNamedColors(PRILENOR.NamedColors* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.NamedColors(pObj, bXApp);
	internal static unsafe ZENVANIX.NamedView WrapNamedView(PRILENOR.NamedView* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.NamedView(pObj, bXApp);
	internal static unsafe ZENVANIX.PickEntry WrapPickEntry(PRILENOR.PickEntry* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.PickEntry(pObj, bXApp);
	internal static unsafe ZENVANIX.PickResult WrapPickResult(PRILENOR.PickResult* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.PickResult(pObj, bXApp);
	internal static unsafe ZENVANIX.Properties WrapProperties(PRILENOR.Properties* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Properties(pObj, bXApp);
	internal static unsafe ZENVANIX.Property WrapProperty(PRILENOR.Property* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Property(pObj, bXApp);
	internal static unsafe ZENVANIX.RegenMethod WrapRegenMethod(PRILENOR.RegenMethod* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.RegenMethod(pObj, bXApp);
	/// <summary>
	/// The parameter is a plain IUnknown pointer. This factory accepts whatever the caller passes
	/// as IUnknown, and the shown code does not narrow it.
	/// </summary>
	internal static unsafe ZENVANIX.TCObject WrapTCObject(PRILENOR.IUnknown* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.TCObject(pObj, bXApp);
	internal static unsafe ZENVANIX.Tool WrapTool(PRILENOR.Tool* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Tool(pObj, bXApp);
	internal static unsafe ZENVANIX.Tools WrapTools(PRILENOR.Tools* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Tools(pObj, bXApp);
	internal static unsafe ZENVANIX.UndoRecord WrapUndoRecord(PRILENOR.UndoRecord* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.UndoRecord(pObj, bXApp);
	internal static unsafe ZENVANIX.Vertex WrapVertex(PRILENOR.IVertex* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Vertex(pObj, bXApp);
	internal static unsafe ZENVANIX.Vertices WrapVertices(PRILENOR.Vertices* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Vertices(pObj, bXApp);
	internal static unsafe ZENVANIX.View WrapView(PRILENOR.View* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.View(pObj, bXApp);
	internal static unsafe ZENVANIX.Views WrapViews(PRILENOR.Views* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Views(pObj, bXApp);
	internal static unsafe ZENVANIX.Windows CreateWindows(PRILENOR.Windows* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Windows(pObj, bXApp);
}
