using System.Runtime.InteropServices;

// Module1.TableEntryIteratorAndUndoSinkTrees.cs trees: Block40Part30 (tv/tn), Block40Part38 (TableEntryIteratorSlot values) and Block40Part40 (UndoNotifySinkSlot values).
internal partial class Module1
{
	// Block40Part30: the walk descends RightLink (right), takes MinNode (leftmost), climbs ParentLink (parent).
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKeyLess(tv* _this, tn** _Left, tn** _Right) => RbIsLess(null, _Left, _Right);
	internal static unsafe Block40Part30** LeftLink(Block40Part30* _Pnode) => RbSlot(_Pnode, RbLeftOff);
	internal static unsafe Block40Part30** ParentLink(Block40Part30* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* IsNilFlag(Block40Part30* _Pnode) => RbFlag(_Pnode, RbNilOff);
	/// <summary>
	/// RbFree receives only the node pointer and the count, so the allocator passed as _Al has no
	/// effect on the release.
	/// </summary>
	internal static unsafe void FreeNodes(tz* _Al, Block40Part30* _Ptr, ulong _Count) => RbFree(_Ptr, _Count);
	/// <summary>
	/// A reinterpret cast, so the allocator view starts at the container's own address.
	/// </summary>
	internal static unsafe tz* AsNodeAllocator(WideBlock12* _this) => (tz*)_this;
	internal static unsafe Block40Part30** RightLink(Block40Part30* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part30* MinNode(Block40Part30* _Pnode) => (Block40Part30*)RbMin((byte*)_Pnode);
	internal static unsafe void InitTreeData(SixteenByteRecord30* _this) => RbZero(_this);
	internal static unsafe Block40Part30* BuyNode(WideBlock12* _this, tn** _Val) => (Block40Part30*)RbBuyNode(_this, _Val);

	// Block40Part38: RightLink is the right link, ParentLink the parent, offset 0 the left.
	internal static unsafe void ReleaseComSlot(TableEntryIteratorSlot* _this) => RbReleaseSlot(_this);
	internal static unsafe TableEntryIteratorSlot** NodeValueSlot(Block40Part38* _Pnode) => RbValue<TableEntryIteratorSlot>(_Pnode);
	internal static unsafe long* SizeSlot(WideBlock20* _this) => RbSize(_this);
	internal static unsafe Block40Part38** RightLink(Block40Part38* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part38** ParentLink(Block40Part38* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* IsNilFlag(Block40Part38* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe void InitTree(WideBlock20* _this, TableEntryIteratorLess* _Parg) => RbInitTree(_this);
	internal static unsafe sbyte* ColorFlag(Block40Part38* _Pnode) => RbFlag(_Pnode, RbColorOff);
	internal static unsafe Block40Part38* BuyHeadNode(WideBlock20* _this) => (Block40Part38*)RbBuyHead();
	internal static unsafe void InsertKeyCore(TableEntryIteratorTree* _this, TableEntryInsertResult* _S, TableEntryIteratorSlot** _Keyval) => RbInsert(_this, _S, false, _Keyval, null);
	/// <summary>
	/// Makes the same RbInsert call as InsertKeyCore; neither _Leftish nor _Tag changes what is
	/// inserted or what _S receives.
	/// </summary>
	internal static unsafe void InsertNodeAt(TableEntryIteratorTree* _this, TableEntryEmplaceResult* _S, [MarshalAs(UnmanagedType.U1)] bool _Leftish, TableEntryIteratorSlot** _Val, NilTag _Tag) => RbInsert(_this, _S, false, _Val, null);
	/// <summary>
	/// ResetListHead reaches this after ResetListState, which returns its argument unchanged, so
	/// RbZero is the one step there that writes to the block.
	/// </summary>
	internal static unsafe void InitTreeData(SixteenByteRecord38* _this) => RbZero(_this);
	internal static unsafe Block40Part38* BuyNode(WideBlock20* _this, TableEntryIteratorSlot** _Val) => (Block40Part38*)RbBuyNode(_this, _Val);
	internal static unsafe NativeBlock002* AsNativeBlock002(NativeBlock092* _this) => (NativeBlock002*)_this;

	// Block40Part40 (undo sinks): RightLink right, ParentLink parent, LeftLink left.
	internal static unsafe void ReleaseComSlot(UndoNotifySinkSlot* _this) => RbReleaseSlot(_this);
	internal static unsafe UndoNotifySinkSlot** NodeValueSlot(Block40Part40* _Pnode) => RbValue<UndoNotifySinkSlot>(_Pnode);
	internal static unsafe long* SizeSlot(WideBlock22* _this) => RbSize(_this);
	internal static unsafe Block40Part40** RightLink(Block40Part40* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part40** ParentLink(Block40Part40* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* IsNilFlag(Block40Part40* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe void InitTree(WideBlock22* _this, UndoNotifySinkLess* _Parg) => RbInitTree(_this);
	internal static unsafe Block40Part40** LeftLink(Block40Part40* _Pnode) => RbSlot(_Pnode, RbLeftOff);
	internal static unsafe UndoNotifySinkSlot** PassValue(UndoNotifySinkTree* _this, UndoNotifySinkSlot** _Val) => _Val;
	/// <summary>
	/// Also a plain cast: undo node storage shares the address of the block it came from.
	/// </summary>
	internal static unsafe UndoNotifySinkNodeStorage* AsNodeAllocator(NativeBlock012* _this) => (UndoNotifySinkNodeStorage*)_this;
	/// <summary>
	/// As with the Block40Part30 overload, _Al does not reach RbFree.
	/// </summary>
	internal static unsafe void FreeNodes(UndoNotifySinkNodeAllocator* _Al, Block40Part40* _Ptr, ulong _Count) => RbFree(_Ptr, _Count);
	internal static unsafe UndoNotifySinkSlot** PassValue(UndoNotifySinkSlot** _Val) => _Val;
	/// <summary>The stored sink pointer is a raw copy, so destroying it releases nothing.</summary>
	internal static unsafe void DestroyValue(UndoNotifySinkNodeStorage* _Al, UndoNotifySinkSlot** _Ptr) { }
	internal static unsafe void InsertKeyCore(UndoNotifySinkTree* _this, UndoNotifySinkInsertResult* _S, UndoNotifySinkSlot** _Keyval) => RbInsert(_this, _S, false, _Keyval, null);
	internal static unsafe Block40Part40* FindNode(UndoNotifySinkTree* _this, UndoNotifySinkSlot** _Keyval) => (Block40Part40*)RbFind(_this, _Keyval, null);
	internal static unsafe Block40Part40** PassLink(Block40Part40** _Val) => _Val;
	/// <summary>A link slot holds a plain pointer: nothing to destroy.</summary>
	internal static unsafe void DestroyLink(UndoNotifySinkNodeStorage* _Al, Block40Part40** _Ptr) { }
	internal static unsafe NativeBlock012* AsNativeBlock012(NativeBlock102* _this) => (NativeBlock012*)_this;
	internal static unsafe SixteenByteRecord40* AsSixteenByteRecord40(NativeBlock012* _this) => (SixteenByteRecord40*)_this;
}
