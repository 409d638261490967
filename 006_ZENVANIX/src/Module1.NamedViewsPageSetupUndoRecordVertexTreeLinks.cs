using System.Runtime.InteropServices;

// Module1.NamedViewsAndPageSetupTrees.cs and Module1.UndoRecordAndVertexTrees.cs trees, and the node helpers other files share with them.
// Block40Part56: wrapper nodes. Block40Part57 (SortedMap): GetNodeRightLinkRaw right,
// GetNodeParentLinkRaw parent. Block40Part60 (SetTree): the *LeftLinkRaw/LeftLink accessors are the
// right link, *RightLinkRaw/RightLink the parent, ParentLink offset 0. Block40Part83: the entry
// accessors are as named. Block40Part84: RightLinkPtr right, ParentLinkPtr parent.
// Block40Part41: MapRightLinkPtr right, MapParentLinkPtr and RightLinkPtr parent.
internal partial class Module1
{
	/// <summary>
	/// Array and byte allocation share AllocateCounted, and both deallocations share
	/// DeallocateCounted. Count, size and _Try pass through unchanged.
	/// </summary>
	internal static unsafe void* AllocateArray(ulong _Count, ulong _Size, [MarshalAs(UnmanagedType.U1)] bool _Try) => AllocateCounted(_Count, _Size, _Try);
	internal static unsafe void* AllocateBytes(ulong _Count, ulong _Size, [MarshalAs(UnmanagedType.U1)] bool _Try) => AllocateCounted(_Count, _Size, _Try);
	internal static unsafe void DeallocateArray(void* _Ptr, ulong _Count, ulong _Size) => DeallocateCounted(_Ptr, _Count, _Size);
	internal static unsafe void DeallocateBytes(void* _Ptr, ulong _Count, ulong _Size) => DeallocateCounted(_Ptr, _Count, _Size);

	/// <summary>
	/// Every head node comes from RbBuyHead, whatever the tree type. The cast only retypes it, and
	/// the link and flag offsets used below are shared by every node type.
	/// </summary>
	internal static unsafe Block40Part15* BuyHeadNode(TreeHeadLinks* tree) => (Block40Part15*)RbBuyHead();
	internal static unsafe Block40Part61* BuyHeadNode(WideBlock43* tree) => (Block40Part61*)RbBuyHead();
	internal static unsafe Block40Part81* BuyHeadNode(WideBlock63* tree) => (Block40Part81*)RbBuyHead();
	internal static unsafe Block40Part39* BuyHeadNode(WideBlock21* tree) => (Block40Part39*)RbBuyHead();
	internal static unsafe Block40Part57* BuyHeadNode(WideBlock39* tree) => (Block40Part57*)RbBuyHead();
	internal static unsafe Block40Part41* BuyHeadNode(WideBlock23* tree) => (Block40Part41*)RbBuyHead();
	internal static unsafe Block40Part74* CreateHeadNode(WideBlock56* tree) => (Block40Part74*)RbBuyHead();
	internal static unsafe Block40Part84* CreateHeadNode(WideBlock66* tree) => (Block40Part84*)RbBuyHead();
	internal static unsafe Block40Part02* CreateHeadNode(BlocksTreeBase* tree) => (Block40Part02*)RbBuyHead();
	internal static unsafe Block40Part88* CreateHeadNode(WideBlock70* tree) => (Block40Part88*)RbBuyHead();
	internal static unsafe Block40Part18* CreateHeadNode(TreeAllocBase* tree) => (Block40Part18*)RbBuyHead();

	/// <summary>
	/// Every size accessor here, plain or Ref, returns its tree's one RbSize slot, so a write
	/// through one is seen through the others.
	/// </summary>
	internal static unsafe long* GetTreeSizeSlot(TreeHeadLinks* tree) => RbSize(tree);
	internal static unsafe long* GetTreeSizeSlot(WideBlock59* tree) => RbSize(tree);
	internal static unsafe long* GetTreeSizeSlot(WideBlock66* tree) => RbSize(tree);
	internal static unsafe long* GetTreeSizeSlot(BlocksTreeBase* tree) => RbSize(tree);
	internal static unsafe long* GetTreeSizeSlotRef(WideBlock66* tree) => RbSize(tree);
	internal static unsafe long* GetMapSizeSlot(WideBlock23* tree) => RbSize(tree);
	internal static unsafe long* GetMapSizeSlot(WideBlock18* tree) => RbSize(tree);
	internal static unsafe long* GetMapSizeSlotRef(WideBlock23* tree) => RbSize(tree);

	/// <summary>
	/// Each initialiser zeroes its record through RbZero, whatever the record's type.
	/// </summary>
	internal static unsafe void InitNodeLinks(NodeLinks* pair) => RbZero(pair);
	internal static unsafe void InitNodeList(SixteenByteRecord04* pair) => RbZero(pair);
	internal static unsafe void InitNodeList(NodeList4* pair) => RbZero(pair);
	internal static unsafe void InitNodeList(NodeList2* pair) => RbZero(pair);
	internal static unsafe void InitTreeList(TreeList* pair) => RbZero(pair);
	internal static unsafe void InitTreeList(SixteenByteRecord57* pair) => RbZero(pair);

	/// <summary>
	/// Every insert overload ends in the same RbInsert call with false and null. They differ only
	/// in the pointer types they accept, so a new tree type needs only another overload.
	/// </summary>
	internal static unsafe void InsertKeyCore(StyleSet* tree, StyleInsertResult* result, NativeBuffer32F** _Keyval) => RbInsert(tree, result, false, _Keyval, null);
	internal static unsafe void InsertKeyCore(TreeContainer* tree, TreeCursor* result, ToolEventsRef** _Keyval) => RbInsert(tree, result, false, _Keyval, null);
	internal static unsafe void InsertKeyCore(SortedMap* tree, RecordBlock023* result, KeyLink** _Keyval) => RbInsert(tree, result, false, _Keyval, null);
	internal static unsafe void InsertKeyUnique(TreeMapImpl* tree, RecordBlock077* result, KeySlot** _Keyval) => RbInsert(tree, result, false, _Keyval, null);
	internal static unsafe void InsertMapValueUnique(TreeContainer2* tree, MapInsertResult3* result, TreeValue** _Keyval) => RbInsert(tree, result, false, _Keyval, null);
	/// <summary>
	/// RbInsert always receives false and a null last argument, so the _Leftish hint and the tag do
	/// not affect where the node goes.
	/// </summary>
	internal static unsafe void EmplaceUniqueKey(SortedMap* tree, RecordBlock022* result, [MarshalAs(UnmanagedType.U1)] bool _Leftish, KeyLink** _Val, NilTag tag) => RbInsert(tree, result, false, _Val, null);
	internal static unsafe void InsertNodeAt(OrderedTree* tree, EqualInsertResult* result, [MarshalAs(UnmanagedType.U1)] bool _Leftish, FilterSlot** _Val, NilTag tag) => RbInsert(tree, result, false, _Val, null);
	internal static unsafe void InsertNodeAt(TreeMapImpl* tree, RecordBlock076* result, [MarshalAs(UnmanagedType.U1)] bool _Leftish, KeySlot** _Val, NilTag tag) => RbInsert(tree, result, false, _Val, null);
	internal static unsafe void InsertNodeAt(TreeContainer4* tree, RecordBlock046* result, [MarshalAs(UnmanagedType.U1)] bool _Leftish, RenderPtr** _Val, NilTag tag) => RbInsert(tree, result, false, _Val, null);
	internal static unsafe void InsertNodeAt(TreeMap3* tree, TreeInsertResult3* result, [MarshalAs(UnmanagedType.U1)] bool _Leftish, NormalNative** _Val, NilTag tag) => RbInsert(tree, result, false, _Val, null);

	// Block40Part56 (wrapper nodes)
	internal static unsafe NativeBlock028* CastToHeadBase(NativeBlock118* self) => (NativeBlock028*)self;
	internal static unsafe Block40Part56* BuyWrapperNode(WideBlock38* tree, NodeLink** _Val) => (Block40Part56*)RbBuyNode(tree, _Val);
	/// <summary>
	/// Returns the pointer it is given; the slot it points to is not copied.
	/// </summary>
	internal static unsafe Block40Part56** ForwardBlockLink(Block40Part56** _Arg) => _Arg;
	internal static unsafe NodeLink** ForwardLinkArg(NodeLink** _Arg) => _Arg;
	/// <summary>
	/// The tree pointer serves as its own allocator; no separate allocator object is reached.
	/// </summary>
	internal static unsafe TreeBase* GetWrapperAlloc(WideBlock38* tree) => (TreeBase*)tree;
	internal static unsafe Block40Part56** GetWrapperNodeLeftLink(Block40Part56* _Pnode) => RbSlot(_Pnode, RbLeftOff);
	internal static unsafe Block40Part56** GetWrapperNodeParentLink(Block40Part56* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe Block40Part56** GetWrapperNodeRightLink(Block40Part56* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part56** PassWrapperNodeLink(Block40Part56** _Val) => _Val;
	/// <summary>A link slot holds a plain pointer: nothing to destroy.</summary>
	internal static unsafe void FreeWrapperNodeLink(TreeBase* _Al, Block40Part56** _Ptr) { }
	/// <summary>
	/// Releases _Count nodes starting at _Ptr through RbFree. The allocator argument is not
	/// consulted.
	/// </summary>
	internal static unsafe void FreeWrapperNodes(TreeBase* _Al, Block40Part56* _Ptr, ulong _Count) => RbFree(_Ptr, _Count);

	// Block40Part57 (SortedMap)
	internal static unsafe Block40Part57* BuyNodeFromKey(WideBlock39* tree, KeyLink** _Val) => (Block40Part57*)RbBuyNode(tree, _Val);
	/// <summary>
	/// Only the tree pointer reaches RbInitTree and the comparer argument is not kept.
	/// ConstructTreeBase and ConstructMapBase do the same.
	/// </summary>
	internal static unsafe void InitTreeWithCompare(WideBlock39* tree, KeyCompare* _Parg) => RbInitTree(tree);
	/// <summary>
	/// The count link and the count pointer are the same RbSize slot.
	/// </summary>
	internal static unsafe long* GetTreeCountLink(WideBlock39* tree) => RbSize(tree);
	internal static unsafe long* GetTreeCountPtr(WideBlock39* tree) => RbSize(tree);
	internal static unsafe Block40Part57** GetNodeRightLinkRaw(Block40Part57* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part57** GetNodeParentLinkRaw(Block40Part57* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* GetNodeNilFlagRaw(Block40Part57* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe sbyte* GetNodeNilFlagRaw(Block40Part88* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe sbyte* GetNodeColorFlagAltRaw(Block40Part57* _Pnode) => RbFlag(_Pnode, RbColorOff);
	internal static unsafe KeyLink** GetNodeValuePtr(Block40Part57* _Pnode) => RbValue<KeyLink>(_Pnode);
	internal static unsafe NormalNative** GetNodeValuePtr(Block40Part35* _Pnode) => RbValue<NormalNative>(_Pnode);
	internal static unsafe ShaderRef** GetNodeValuePtr(Block40Part36* _Pnode) => RbValue<ShaderRef>(_Pnode);

	// Block40Part60 (SetTree) and Block40Part20 (Module1.cs set)
	internal static unsafe void* CastToSetTreeImpl(NativeBlock122* self) => self;
	/// <summary>
	/// Reads the same address as the set's list record, with no offset applied.
	/// </summary>
	internal static unsafe SixteenByteRecord60* CastToSetList(void* self) => (SixteenByteRecord60*)self;
	internal static unsafe SetNodeRaw* CastToSetCompare(NativeBlock122* self) => (SetNodeRaw*)self;
	internal static unsafe Block40Part60** GetSetTreeHeadNodeLink(WideBlock42* tree) => RbHeadOf<Block40Part60>(tree);
	internal static unsafe long* GetSetTreeCountLink(WideBlock42* tree) => RbSize(tree);
	internal static unsafe long* GetSetTreeCountPtr(WideBlock42* tree) => RbSize(tree);
	internal static unsafe void* GetSetTreeAlloc(WideBlock42* tree) => tree;
	/// <summary>
	/// Each Block40Part60 accessor reads the slot its name gives: right at RbRightOff, parent at
	/// RbParentOff, left at RbLeftOff. The Raw and plain forms of each return the same address.
	/// </summary>
	internal static unsafe Block40Part60** GetSetNodeRightLink(Block40Part60* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part60** GetSetNodeRightLinkRaw(Block40Part60* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part60** GetSetNodeParentLink(Block40Part60* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe Block40Part60** GetSetNodeParentLinkRaw(Block40Part60* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe Block40Part60** GetSetNodeLeftLink(Block40Part60* _Pnode) => RbSlot(_Pnode, RbLeftOff);
	internal static unsafe Block40Part20** GetSetNodeRightLink(Block40Part20* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part20** GetSetNodeParentLink(Block40Part20* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* GetSetNodeNilFlag(Block40Part60* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe sbyte* GetSetNodeNilFlagRaw(Block40Part60* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe SetLink** GetSetNodeKeyPtr(Block40Part60* _Pnode) => RbValue<SetLink>(_Pnode);
	internal static unsafe SetLink** GetSetNodeValuePtr(Block40Part60* _Pnode) => RbValue<SetLink>(_Pnode);
	internal static unsafe KeyRef** GetSetNodeValuePtr(Block40Part74* _Pnode) => RbValue<KeyRef>(_Pnode);
	internal static unsafe SetLink** GetSetKeyPtr(SetTree* tree, SetLink** _Val) => _Val;
	internal static unsafe SetLink** PassSetKeyLink(SetLink** _Val) => _Val;
	/// <summary>
	/// RbMin works on raw bytes, so the node is cast to byte* and the result cast back.
	/// </summary>
	internal static unsafe Block40Part60* FindSetMinNode(Block40Part60* _Pnode) => (Block40Part60*)RbMin((byte*)_Pnode);
	/// <summary>The stored key is a raw pointer copy: destroying it releases nothing.</summary>
	internal static unsafe void FreeSetKeyLink(void* _Al, SetLink** _Ptr) { }
	internal static unsafe void FreeSetNodes(void* _Al, Block40Part60* _Ptr, ulong _Count) => RbFree(_Ptr, _Count);
	/// <summary>Frees the one node it is given (the head, when the set is destroyed).</summary>
	internal static unsafe void EraseSetNodeRecursive(WideBlock42* tree, Block40Part60* _Pnode) => RbFree(_Pnode, 1UL);
	/// <summary>
	/// Builds an iterator over the set: the node pointer goes in the record's first eight bytes,
	/// then the iterator base is bound to _Plist.
	/// </summary>
	internal static unsafe void SetSetIterNodeList(EightByteRecord44* self, Block40Part60* _Pnode, SixteenByteRecord60* _Plist)
	{
		*(Block40Part60**)self = _Pnode;
		InitIteratorBase((_Iterator_base0*)self, _Plist);
	}

	// Block40Part83 (tool entries, WideBlock65)
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CompareHeadKeys(NodeHandle* self, ToolsHandle** _Left, ToolsHandle** _Right) => RbIsLess(null, _Left, _Right);
	internal static unsafe NativeBlock055* AsHeaderBlock(HeaderBase* self) => (NativeBlock055*)self;
	internal static unsafe Block40Part83* CreateEntryNode(WideBlock65* tree, ToolsHandle** _Val) => (Block40Part83*)RbBuyNode(tree, _Val);
	internal static unsafe sbyte* EntryIsNilFlagPtr(Block40Part83* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe Block40Part83** EntryLeftLinkPtr(Block40Part83* _Pnode) => RbSlot(_Pnode, RbLeftOff);
	internal static unsafe Block40Part83** EntryParentLinkPtr(Block40Part83* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe Block40Part83** EntryRightLinkPtr(Block40Part83* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part83* FindMaxEntryNode(Block40Part83* _Pnode) => (Block40Part83*)RbMax((byte*)_Pnode);
	internal static unsafe AllocatorBase7* GetEntryAllocator(WideBlock65* tree) => (AllocatorBase7*)tree;
	internal static unsafe Block40Part83** GetEntryLeftChildSlot(Block40Part83* _Pnode) => RbSlot(_Pnode, RbLeftOff);
	internal static unsafe Block40Part83** GetEntryParentSlot(Block40Part83* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe Block40Part83** GetEntryRightChildSlot(Block40Part83* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part83** PassThroughEntrySlot(Block40Part83** _Val) => _Val;
	/// <summary>A link slot holds a plain pointer: nothing to destroy.</summary>
	internal static unsafe void FreeEntrySlot(AllocatorBase7* _Al, Block40Part83** _Ptr) { }
	internal static unsafe void FreeEntryNodes(AllocatorBase7* _Al, Block40Part83* _Ptr, ulong _Count) => RbFree(_Ptr, _Count);

	// Block40Part84 (TreeMapImpl, WideBlock66)
	internal static unsafe void ConstructTreeBase(WideBlock66* tree, NodeComparer2* _Parg) => RbInitTree(tree);
	internal static unsafe Block40Part84* CreateKeyNode(WideBlock66* tree, KeySlot** _Val) => (Block40Part84*)RbBuyNode(tree, _Val);
	internal static unsafe sbyte* IsNilFlagPtr(Block40Part84* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe sbyte* NodeColorFlagPtr(Block40Part84* _Pnode) => RbFlag(_Pnode, RbColorOff);
	internal static unsafe KeySlot** NodeKeyPtr(Block40Part84* _Pnode) => RbValue<KeySlot>(_Pnode);
	/// <summary>
	/// ParentLinkPtr has an overload for Block40Part84 and one for Block40Part41. The argument type
	/// picks the node kind, and both read RbParentOff.
	/// </summary>
	internal static unsafe Block40Part84** ParentLinkPtr(Block40Part84* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe Block40Part84** RightLinkPtr(Block40Part84* _Pnode) => RbSlot(_Pnode, RbRightOff);

	// Block40Part41 (TreeContainer2, WideBlock23)
	internal static unsafe void ConstructMapBase(WideBlock23* tree, ValueComparer* _Parg) => RbInitTree(tree);
	internal static unsafe TreeValue** GetMapNodeValue(Block40Part41* _Pnode) => RbValue<TreeValue>(_Pnode);
	internal static unsafe sbyte* MapIsNilFlagPtr(Block40Part41* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe Block40Part41** MapParentLinkPtr(Block40Part41* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe Block40Part41** MapRightLinkPtr(Block40Part41* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part41** ParentLinkPtr(Block40Part41* _Pnode) => RbSlot(_Pnode, RbParentOff);
}
