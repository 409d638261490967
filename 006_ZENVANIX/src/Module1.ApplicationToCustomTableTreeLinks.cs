using NativeInterop;

/// <summary>
/// The named tree operations of Module1.cs to Module1.GraphicSetsAndCustomTableTrees.cs and Module1.ViewAndViewsTrees.cs, each forwarding to the
/// generic red-black tree in Module1.RedBlackTree.cs, comparing through each tree's own compare function.
/// The link each accessor returns follows how the iterator steps and searches use it (the step that
/// moves to larger keys descends the offset-16 link and climbs the parent link), not its name.
/// </summary>
internal unsafe partial class Module1
{
    // Module1.ViewAndViewsTrees.cs: the view handle set (ViewContainer, nodes Block40Part86).
    internal static ViewHandle** NodeValueSlot(Block40Part86* n) => RbValue<ViewHandle>(n);
    /// <summary>
    /// Every node type in this file is read through RbSlot, RbFlag and RbValue at the same offsets,
    /// so all node types must share one layout.
    /// </summary>
    internal static Block40Part86** RightLink(Block40Part86* n) => RbSlot(n, RbRightOff);
    internal static Block40Part86** ParentLink(Block40Part86* n) => RbSlot(n, RbParentOff);
    internal static sbyte* IsNilFlag(Block40Part86* n) => RbFlag(n, RbNilOff);
    /// <summary>
    /// _Parg is not passed on: order comes only from the compare function that each EqualRange and
    /// InsertNodeAt call hands to the generic tree.
    /// </summary>
    internal static void InitTree(WideBlock68* d, KeyComparer3* _Parg) => RbInitTree(d);
    /// <summary>
    /// The head comes from RbBuyHead alone; nothing is taken from d.
    /// </summary>
    internal static Block40Part86* BuyHeadNode(WideBlock68* d) => (Block40Part86*)RbBuyHead();
    /// <summary>
    /// Both compare arguments are cast to ViewHandle**, the type NodeValueSlot gives for these
    /// nodes; the two must stay in step.
    /// </summary>
    internal static void EqualRange(ViewContainer* d, RecordBlock081* e, ViewHandle** _Keyval) => RbEqualRange(d, e, _Keyval, (a, b) => CompareKeysInMap(d, (ViewHandle**)a, (ViewHandle**)b));
    /// <summary>
    /// Uses the same comparer as EqualRange, so insertion and search agree on order and on which
    /// keys are equal.
    /// </summary>
    internal static void InsertNodeAt(ViewContainer* d, RecordBlock080* e, bool _Leftish, ViewHandle** _Val, NilTag _Pnode) => RbInsert(d, e, false, _Val, (a, b) => CompareKeysInMap(d, (ViewHandle**)a, (ViewHandle**)b));
    internal static void InitTreeData(TreeHead2* d) => RbZero(d);
    /// <summary>
    /// RbBuyNode's result gets its node type from this cast alone.
    /// </summary>
    internal static Block40Part86* BuyNode(WideBlock68* d, ViewHandle** _Val) => (Block40Part86*)RbBuyNode(d, _Val);

    // Module1.ViewAndViewsTrees.cs: the views map (ViewMap, nodes Block40Part87).
    internal static void ReleaseComSlot(ViewRef* d) => RbReleaseSlot(d);
    internal static ViewRef** NodeValueSlot(Block40Part87* n) => RbValue<ViewRef>(n);
    internal static long* SizeSlot(WideBlock69* d) => RbSize(d);
    internal static Block40Part87** RightLink(Block40Part87* n) => RbSlot(n, RbRightOff);
    internal static Block40Part87** ParentLink(Block40Part87* n) => RbSlot(n, RbParentOff);
    internal static sbyte* IsNilFlag(Block40Part87* n) => RbFlag(n, RbNilOff);
    /// <summary>
    /// As for the handle set, _Parg is dropped.
    /// </summary>
    internal static void InitTree(WideBlock69* d, ViewComparer* _Parg) => RbInitTree(d);
    internal static Block40Part87* BuyHeadNode(WideBlock69* d) => (Block40Part87*)RbBuyHead();
    /// <summary>
    /// This map orders through CompareViewKeysInMap, not the handle set's CompareKeysInMap; the
    /// casts name ViewRef**, the value type of Block40Part87.
    /// </summary>
    internal static void EqualRange(ViewMap* d, RecordBlock083* e, ViewRef** _Keyval) => RbEqualRange(d, e, _Keyval, (a, b) => CompareViewKeysInMap(d, (ViewRef**)a, (ViewRef**)b));
    /// <summary>
    /// Same comparer as EqualRange above; changing only one would let search and insertion disagree
    /// on order.
    /// </summary>
    internal static void InsertNodeAt(ViewMap* d, RecordBlock082* e, bool _Leftish, ViewRef** _Val, NilTag _Pnode) => RbInsert(d, e, false, _Val, (a, b) => CompareViewKeysInMap(d, (ViewRef**)a, (ViewRef**)b));
    internal static void InitTreeData(ViewHead* d) => RbZero(d);
    internal static Block40Part87* BuyNode(WideBlock69* d, ViewRef** _Val) => (Block40Part87*)RbBuyNode(d, _Val);

    // Node storage: count blocks of size bytes.
    internal static void* AllocateElements(ulong _Count, ulong _Size, bool _Try) => AllocateCounted(_Count, _Size, _Try);
    /// <summary>
    /// _Ptr must come from AllocateElements and be passed back with the same _Count and _Size.
    /// </summary>
    internal static void DeallocateElements(void* _Ptr, ulong _Count, ulong _Size) => DeallocateCounted(_Ptr, _Count, _Size);

    // Module1.cs: the tool events tree (TreeContainer, nodes Block40Part39).
    internal static Block40Part39* BuyNode(WideBlock21* tree, ToolEventsRef** _Val) => (Block40Part39*)RbBuyNode(tree, _Val);
    /// <summary>
    /// GetNodeIsNil and GetNodeNilMarker read the same flag byte.
    /// </summary>
    internal static sbyte* GetNodeIsNil(Block40Part39* n) => RbFlag(n, RbNilOff);
    internal static sbyte* GetNodeNilMarker(Block40Part39* n) => RbFlag(n, RbNilOff);
    internal static Block40Part39** GetNodeRightLink(Block40Part39* n) => RbSlot(n, RbRightOff);
    internal static ToolEventsRef** GetNodeValueAddress(Block40Part39* n) => RbValue<ToolEventsRef>(n);
    /// <summary>
    /// Both size accessors return the same slot.
    /// </summary>
    internal static long* GetSizePtr(WideBlock21* tree) => RbSize(tree);
    internal static long* GetSizePtrFromBase(WideBlock21* tree) => RbSize(tree);

    // Module1.cs: the application set (SetContainer, nodes Block40Part20). ClearSet erases from
    // GetSetRootLinkPtr, so that one reads the root; GetSetEnd's slot is the smallest node.
    internal static SetHeadBase* CastToSetComparer(NativeBlock082* set) => (SetHeadBase*)set;
    /// <summary>
    /// These casts reinterpret one address, so SetHeadBase, NativeBlock082 and SixteenByteRecord20
    /// must begin where the set begins.
    /// </summary>
    internal static NativeBlock082* CastToSetHeadBase(NativeBlock082* set) => set;
    internal static SixteenByteRecord20* CastToSetHead(NativeBlock082* set) => (SixteenByteRecord20*)set;
    /// <summary>
    /// Takes the head node; DestroySetSubtree takes a root node instead.
    /// </summary>
    internal static void DestroySetNodeAndChildren(WideBlock02* set, Block40Part20* head) => RbEraseHead((byte*)head);
    internal static void DestroySetSubtree(SetContainer* set, Block40Part20* _Rootnode) => RbEraseTree((byte*)_Rootnode);
    internal static Block40Part20* FindSetLeftmostNode(Block40Part20* n) => (Block40Part20*)RbMin((byte*)n);
    internal static sbyte* GetSetNodeIsNil(Block40Part20* n) => RbFlag(n, RbNilOff);
    /// <summary>
    /// Right and left differ only in the offset constant; swapping them would walk the set in
    /// reverse order.
    /// </summary>
    internal static Block40Part20** GetSetNodeRightChildPtr(Block40Part20* n) => RbSlot(n, RbRightOff);
    internal static Block40Part20** GetSetNodeLeftChildPtr(Block40Part20* n) => RbSlot(n, RbLeftOff);
    internal static Block40Part20** GetSetNodeParentLinkPtr(Block40Part20* n) => RbSlot(n, RbParentOff);
    /// <summary>
    /// GetSetNodeValueAddress and GetSetNodeValuePointer return the same slot.
    /// </summary>
    internal static ApplicationRef** GetSetNodeValueAddress(Block40Part20* n) => RbValue<ApplicationRef>(n);
    internal static ApplicationRef** GetSetNodeValuePointer(Block40Part20* n) => RbValue<ApplicationRef>(n);
    /// <summary>
    /// Returns the container's slot holding the head pointer, not the head node itself.
    /// </summary>
    internal static Block40Part20** GetSetHeadLinkPtrFromBase(WideBlock02* set) => RbHeadOf<Block40Part20>(set);
    /// <summary>
    /// Both size accessors read one slot in the set container.
    /// </summary>
    internal static long* GetSetSizePtr(WideBlock02* set) => RbSize(set);
    internal static long* GetSetSizePtrFromBase(WideBlock02* set) => RbSize(set);
    internal static ApplicationRef** GetSetValuePtrIdentity(SetContainer* set, ApplicationRef** _Val) => _Val;
    /// <summary>
    /// The iterator holds only the node pointer; _Plist is not recorded, so the iterator keeps no
    /// link to its set.
    /// </summary>
    internal static void InitSetIteratorFromNode(EightByteRecord04* iterator, Block40Part20* _Pnode, SixteenByteRecord20* _Plist) => *(Block40Part20**)iterator = _Pnode;

    // Module1.BlocksAndBoundingBoxTrees.cs: the blocks set (BlocksTree, nodes Block40Part02).
    internal static Block40Part02* BuyNode(BlocksTreeBase* d, NativeBuffer32D** _Val) => (Block40Part02*)RbBuyNode(d, _Val);
    internal static void EmplaceBlocksNode(BlocksTree* d, BlocksEmplaceResult* e, bool _Leftish, NativeBuffer32D** _Val, NilTag _Pnode) => RbInsert(d, e, false, _Val, (a, b) => KeyLess(d, (NativeBuffer32D**)a, (NativeBuffer32D**)b));
    /// <summary>
    /// Forwards to RbEqualRange, not RbInsert; EmplaceBlocksNode above is the RbInsert path. Both
    /// compare with KeyLess.
    /// </summary>
    internal static void InsertBlocksNode(BlocksTree* d, BlocksInsertResult* e, NativeBuffer32D** _Keyval) => RbEqualRange(d, e, _Keyval, (a, b) => KeyLess(d, (NativeBuffer32D**)a, (NativeBuffer32D**)b));
    internal static long* GetHeaderSizeSlot(BlocksTreeBase* d) => RbSize(d);
    /// <summary>
    /// GetNilFlag and ReadNilFlag read the same byte.
    /// </summary>
    internal static sbyte* GetNilFlag(Block40Part02* n) => RbFlag(n, RbNilOff);
    internal static sbyte* ReadNilFlag(Block40Part02* n) => RbFlag(n, RbNilOff);
    internal static NativeBuffer32D** GetNodeValuePointer(Block40Part02* n) => RbValue<NativeBuffer32D>(n);
    internal static Block40Part02** GetParentLink(Block40Part02* n) => RbSlot(n, RbParentOff);
    internal static Block40Part02** GetRightLink(Block40Part02* n) => RbSlot(n, RbRightOff);
    internal static void InitTreeData(SixteenByteRecord02* d) => RbZero(d);
    /// <summary>
    /// The comparator argument is dropped; KeyLess is supplied per call instead.
    /// </summary>
    internal static void SetComparatorOnBase(BlocksTreeBase* d, BlocksComparator* _Parg) => RbInitTree(d);

    // Module1.BlocksAndBoundingBoxTrees.cs and Module1.BrushStyleTrees.cs: the bounding box set (BoxTree, nodes Block40Part03).
    // StepForward steps to smaller keys: from the head it takes GetBoxRightSlot, the largest node.
    internal static Block40Part03* BuildBoxNode(BoxTreeBase* d, NativeBuffer32E** _Val) => (Block40Part03*)RbBuyNode(d, _Val);
    /// <summary>
    /// The head comes from RbBuyHead alone; d is not read.
    /// </summary>
    internal static Block40Part03* CreateBoxHeadNode(BoxTreeBase* d) => (Block40Part03*)RbBuyHead();
    internal static void EmplaceBoxCore(BoxTree* d, BoxEmplaceResult* e, bool _Leftish, NativeBuffer32E** _Val, NilTag _Pnode) => RbInsert(d, e, false, _Val, (a, b) => BoxKeyLess(d, (NativeBuffer32E**)a, (NativeBuffer32E**)b));
    /// <summary>
    /// Forwards to RbEqualRange, not RbInsert; EmplaceBoxCore is the RbInsert path and uses the
    /// same BoxKeyLess.
    /// </summary>
    internal static void InsertBoxNode(BoxTree* d, BoxInsertResult* e, NativeBuffer32E** _Keyval) => RbEqualRange(d, e, _Keyval, (a, b) => BoxKeyLess(d, (NativeBuffer32E**)a, (NativeBuffer32E**)b));
    /// <summary>
    /// Both size accessors return one slot.
    /// </summary>
    internal static long* GetBoxHeaderSizeSlot(BoxTreeBase* d) => RbSize(d);
    internal static long* GetBoxTreeSizeSlot(BoxTreeBase* d) => RbSize(d);
    /// <summary>
    /// Three names, one nil flag byte.
    /// </summary>
    internal static sbyte* GetBoxIsNilSlot(Block40Part03* n) => RbFlag(n, RbNilOff);
    internal static sbyte* GetBoxNilFlag(Block40Part03* n) => RbFlag(n, RbNilOff);
    internal static sbyte* ReadBoxNilFlag(Block40Part03* n) => RbFlag(n, RbNilOff);
    internal static NativeBuffer32E** GetBoxNodeValuePointer(Block40Part03* n) => RbValue<NativeBuffer32E>(n);
    /// <summary>
    /// The parent link and the right link each have two names here; each pair returns one slot.
    /// </summary>
    internal static Block40Part03** GetBoxParentLink(Block40Part03* n) => RbSlot(n, RbParentOff);
    internal static Block40Part03** GetBoxParentSlot(Block40Part03* n) => RbSlot(n, RbParentOff);
    internal static Block40Part03** GetBoxRightLink(Block40Part03* n) => RbSlot(n, RbRightOff);
    internal static Block40Part03** GetBoxRightSlot(Block40Part03* n) => RbSlot(n, RbRightOff);
    internal static void InitBoxTreeData(SixteenByteRecord03* d) => RbZero(d);
    /// <summary>
    /// _Parg is dropped; order comes from BoxKeyLess on each call.
    /// </summary>
    internal static void SetBoxComparatorOnBase(BoxTreeBase* d, BoxComparator* _Parg) => RbInitTree(d);

    // Module1.BrushStyleTrees.cs: the style set (StyleSet, nodes Block40Part04). StoreNewHeadNode stores
    // BuyTreeHeadNode's result in the container's head slot, so BuyTreeHeadNode makes the head node.
    internal static void EmplaceCore(StyleSet* self, StyleEmplaceResult* e, bool _Leftish, NativeBuffer32F** _Val, NilTag _Pnode) => RbInsert(self, e, false, _Val, (a, b) => IsKeyLess(self, (NativeBuffer32F**)a, (NativeBuffer32F**)b));
    /// <summary>
    /// The head comes from RbBuyHead alone; self is not read.
    /// </summary>
    internal static Block40Part04* BuyTreeHeadNode(StyleSetValue* self) => (Block40Part04*)RbBuyHead();
    /// <summary>
    /// The color byte at RbColorOff is distinct from the nil flag at RbNilOff; mixing them up
    /// corrupts the tree's balancing.
    /// </summary>
    internal static sbyte* GetNodeColorRaw(Block40Part04* n) => RbFlag(n, RbColorOff);
    internal static sbyte* GetNodeIsNil(Block40Part04* n) => RbFlag(n, RbNilOff);
    internal static NativeBuffer32F** GetNodeMyval(Block40Part04* n) => RbValue<NativeBuffer32F>(n);
    internal static Block40Part04** GetNodeParentRaw(Block40Part04* n) => RbSlot(n, RbParentOff);
    internal static Block40Part04** GetNodeRightRaw(Block40Part04* n) => RbSlot(n, RbRightOff);
    /// <summary>
    /// The comparer argument is dropped; IsKeyLess is supplied on each call.
    /// </summary>
    internal static void SetComparer(StyleSetValue* self, StyleLess* comparer) => RbInitTree(self);

    // Module1.BrushStyleTrees.cs and Module1.CameraAndCommandBarTrees.cs: the string map (MapBase2/MapHead, nodes Block40Part05).
    // NormalizeTreeLink steps to smaller keys: from the head it takes RightLink, the largest node.
    internal static Block40Part05* BuyListTreeHeadNode(MapHead* self) => (Block40Part05*)RbBuyHead();
    internal static sbyte* GetListNodeColorRaw(Block40Part05* n) => RbFlag(n, RbColorOff);
    internal static sbyte* GetListNodeIsNil(Block40Part05* n) => RbFlag(n, RbNilOff);
    internal static NativeBuffer32G** GetListNodeMyval(Block40Part05* n) => RbValue<NativeBuffer32G>(n);
    internal static Block40Part05** GetListNodeParentRaw(Block40Part05* n) => RbSlot(n, RbParentOff);
    internal static Block40Part05** GetListNodeRightRaw(Block40Part05* n) => RbSlot(n, RbRightOff);
    /// <summary>
    /// Both size accessors return one slot.
    /// </summary>
    internal static long* GetListSizeRef(MapHead* self) => RbSize(self);
    internal static long* GetListSizeSlot(MapHead* self) => RbSize(self);
    /// <summary>
    /// Forwards to RbEqualRange, not RbInsert; InsertNodeAt below is the RbInsert path and uses the
    /// same KeyLess.
    /// </summary>
    internal static void InsertListKeyCore(MapBase2* self, ListInsertResult* e, NativeBuffer32G** keyval) => RbEqualRange(self, e, keyval, (a, b) => KeyLess(self, (NativeBuffer32G**)a, (NativeBuffer32G**)b));
    internal static void SetListComparer(MapHead* self, PairFirst* comparer) => RbInitTree(self);
    /// <summary>
    /// RightLink, ParentLink and IsNilFlag return the same slots as GetListNodeRightRaw,
    /// GetListNodeParentRaw and GetListNodeIsNil.
    /// </summary>
    internal static Block40Part05** RightLink(Block40Part05* n) => RbSlot(n, RbRightOff);
    internal static Block40Part05** ParentLink(Block40Part05* n) => RbSlot(n, RbParentOff);
    internal static sbyte* IsNilFlag(Block40Part05* n) => RbFlag(n, RbNilOff);
    internal static void InsertNodeAt(MapBase2* d, InsertResult3* e, bool _Leftish, NativeBuffer32G** _Val, NilTag _Pnode) => RbInsert(d, e, false, _Val, (a, b) => KeyLess(d, (NativeBuffer32G**)a, (NativeBuffer32G**)b));
    internal static void InitTreeData(SixteenByteRecord05* d) => RbZero(d);
    internal static Block40Part05* BuyNode(MapHead* d, NativeBuffer32G** _Val) => (Block40Part05*)RbBuyNode(d, _Val);

    // Module1.CameraAndCommandBarTrees.cs: the camera set (SetBase, nodes Block40Part22).
    internal static long* SizeSlot(WideBlock04* d) => RbSize(d);
    internal static void ReleaseComSlot(ValueHandle* d) => RbReleaseSlot(d);
    internal static ValueHandle** NodeValueSlot(Block40Part22* n) => RbValue<ValueHandle>(n);
    internal static Block40Part22** RightLink(Block40Part22* n) => RbSlot(n, RbRightOff);
    internal static Block40Part22** ParentLink(Block40Part22* n) => RbSlot(n, RbParentOff);
    internal static sbyte* IsNilFlag(Block40Part22* n) => RbFlag(n, RbNilOff);
    internal static sbyte* ColorFlag(Block40Part22* n) => RbFlag(n, RbColorOff);
    internal static void InitTree(WideBlock04* d, SetComparer2* _Parg) => RbInitTree(d);
    internal static Block40Part22* BuyHeadNode(WideBlock04* d) => (Block40Part22*)RbBuyHead();
    /// <summary>
    /// EqualRange and InsertNodeAt both compare with SetKeyLess; they must keep one ordering.
    /// </summary>
    internal static void EqualRange(SetBase* d, SetInsertTarget* e, ValueHandle** _Keyval) => RbEqualRange(d, e, _Keyval, (a, b) => SetKeyLess(d, (ValueHandle**)a, (ValueHandle**)b));
    internal static void InsertNodeAt(SetBase* d, SetInsertResult* e, bool _Leftish, ValueHandle** _Val, NilTag _Pnode) => RbInsert(d, e, false, _Val, (a, b) => SetKeyLess(d, (ValueHandle**)a, (ValueHandle**)b));
    internal static void InitTreeData(SixteenByteRecord22* d) => RbZero(d);
    internal static Block40Part22* BuyNode(WideBlock04* d, ValueHandle** _Val) => (Block40Part22*)RbBuyNode(d, _Val);

    // Module1.CameraAndCommandBarTrees.cs: the command bar map (MapContainer/MapHead2, nodes Block40Part06).
    // DestroyMapSubtree recurses on RightLink and loops on LeftLink; ClearMapTree erases from ParentLink, the root.
    internal static long* SizeSlot(MapHead2* d) => RbSize(d);
    /// <summary>
    /// Returns the slot holding the head pointer, not the head node.
    /// </summary>
    internal static Block40Part06** HeadSlot(MapHead2* d) => RbHeadOf<Block40Part06>(d);
    internal static void ReleaseComSlot(NativeBuffer32H* d) => RbReleaseSlot(d);
    internal static NativeBuffer32H** NodeValueSlot(Block40Part06* n) => RbValue<NativeBuffer32H>(n);
    /// <summary>
    /// Reinterprets the same address, so NativeBlock068 and MapComparer must start at the same
    /// place.
    /// </summary>
    internal static MapComparer* AsMapComparer(NativeBlock068* d) => (MapComparer*)d;
    internal static SixteenByteRecord06* AsSixteenByteRecord06(NativeRecord06* d) => (SixteenByteRecord06*)d;
    internal static Block40Part06* MinNode(Block40Part06* n) => (Block40Part06*)RbMin((byte*)n);
    internal static Block40Part06** RightLink(Block40Part06* n) => RbSlot(n, RbRightOff);
    internal static Block40Part06** ParentLink(Block40Part06* n) => RbSlot(n, RbParentOff);
    internal static sbyte* IsNilFlag(Block40Part06* n) => RbFlag(n, RbNilOff);
    internal static Block40Part06** LeftLink(Block40Part06* n) => RbSlot(n, RbLeftOff);
    /// <summary>
    /// Returns d itself: the map head is what the allocation functions receive as _Al.
    /// </summary>
    internal static MapHead2* AllocatorOf(MapHead2* d) => d;
    /// <summary>
    /// _Count must be the count the nodes were allocated with.
    /// </summary>
    internal static void FreeNodes(MapHead2* _Al, Block40Part06* _Ptr, ulong _Count) => RbFree(_Ptr, _Count);
    internal static void EraseTreeAndHead(MapHead2* d, Block40Part06* head) => RbEraseHead((byte*)head);
    internal static void InitTree(MapHead2* d, MapComparer* _Parg) => RbInitTree(d);
    internal static NativeBuffer32H** PassValue(MapContainer* d, NativeBuffer32H** _Val) => _Val;
    internal static NativeBuffer32H** PassValue(NativeBuffer32H** _Val) => _Val;
    /// <summary>
    /// A no-op: nothing the value slot points to is released through this call.
    /// </summary>
    internal static void DestroyValue(MapHead2* _Al, NativeBuffer32H** _Ptr) { }
    /// <summary>
    /// MapKeyLess receives GetMapNodeAllocator of d read as a MapHead2, so MapContainer must begin
    /// with its MapHead2 part.
    /// </summary>
    internal static void EqualRange(MapContainer* d, MapInsertResult* e, NativeBuffer32H** _Keyval) => RbEqualRange(d, e, _Keyval, (a, b) => MapKeyLess(GetMapNodeAllocator((MapHead2*)d), (NativeBuffer32H**)a, (NativeBuffer32H**)b));
    /// <summary>
    /// Uses the same MapKeyLess as EqualRange; a search and an insert with different orderings
    /// would miss keys.
    /// </summary>
    internal static Block40Part06* FindNode(MapContainer* d, NativeBuffer32H** _Keyval) => (Block40Part06*)RbFind(d, _Keyval, (a, b) => MapKeyLess(GetMapNodeAllocator((MapHead2*)d), (NativeBuffer32H**)a, (NativeBuffer32H**)b));

    // Module1.DrawingTrees.cs: the drawing set (DrawingTree, nodes Block40Part26).
    internal static Block40Part26* BuyNode(WideBlock08* d, DrawingHandle** _Val) => (Block40Part26*)RbBuyNode(d, _Val);
    /// <summary>
    /// Ordering comes from CompareLessKeys; SetCompareOnHead does not store its comparer.
    /// </summary>
    internal static void EqualRange(DrawingTree* _Myproxy, DrawingRange* _Result, DrawingHandle** _Keyval) => RbEqualRange(_Myproxy, _Result, _Keyval, (a, b) => CompareLessKeys(_Myproxy, (DrawingHandle**)a, (DrawingHandle**)b));
    internal static long* GetSizeSlotAlt(WideBlock08* d) => RbSize(d);
    /// <summary>
    /// NodeIsNil and NodeIsNilAlt read the same byte.
    /// </summary>
    internal static sbyte* NodeIsNil(Block40Part26* n) => RbFlag(n, RbNilOff);
    internal static sbyte* NodeIsNilAlt(Block40Part26* n) => RbFlag(n, RbNilOff);
    internal static Block40Part26** NodeParentLink(Block40Part26* n) => RbSlot(n, RbParentOff);
    internal static Block40Part26** NodeRightLink(Block40Part26* n) => RbSlot(n, RbRightOff);
    internal static DrawingHandle** NodeValuePointer(Block40Part26* n) => RbValue<DrawingHandle>(n);
    internal static void SetCompareOnHead(WideBlock08* d, DrawingKeyCompare* _Parg) => RbInitTree(d);

    // Module1.DrawingTrees.cs and Module1.FilterTrees.cs: the collection set (PairTree, nodes Block40Part11).
    internal static Block40Part11* BuildHeadNodeTree(TreeHeadBase* _Alloc) => (Block40Part11*)RbBuyHead();
    /// <summary>
    /// EqualRangeTree and InsertNodeCoreTree both order with CompareLessKeysTree and must stay in
    /// step.
    /// </summary>
    internal static void EqualRangeTree(PairTree* _Myproxy, PairTreeRange* _Result, NativeBuffer32M** _Keyval) => RbEqualRange(_Myproxy, _Result, _Keyval, (a, b) => CompareLessKeysTree(_Myproxy, (NativeBuffer32M**)a, (NativeBuffer32M**)b));
    internal static void InsertNodeCoreTree(PairTree* _Myproxy, PairTreeInsertResult* _Result, bool _Leftish, NativeBuffer32M** _Val, NilTag _Pnode) => RbInsert(_Myproxy, _Result, false, _Val, (a, b) => CompareLessKeysTree(_Myproxy, (NativeBuffer32M**)a, (NativeBuffer32M**)b));
    /// <summary>
    /// Two size names, one slot.
    /// </summary>
    internal static long* GetSizeSlotAltTree(TreeHeadBase* d) => RbSize(d);
    internal static long* GetSizeSlotTree(TreeHeadBase* d) => RbSize(d);
    /// <summary>
    /// Three nil flag names, one byte; the parent and right accessors below likewise come in pairs.
    /// </summary>
    internal static sbyte* GetIsNilTree(Block40Part11* n) => RbFlag(n, RbNilOff);
    internal static sbyte* NodeIsNilTree(Block40Part11* n) => RbFlag(n, RbNilOff);
    internal static sbyte* NodeIsNilAltTree(Block40Part11* n) => RbFlag(n, RbNilOff);
    internal static Block40Part11** GetParentSlotTree(Block40Part11* n) => RbSlot(n, RbParentOff);
    internal static Block40Part11** NodeParentLinkTree(Block40Part11* n) => RbSlot(n, RbParentOff);
    internal static Block40Part11** GetRightSlotTree(Block40Part11* n) => RbSlot(n, RbRightOff);
    internal static Block40Part11** NodeRightLinkTree(Block40Part11* n) => RbSlot(n, RbRightOff);
    internal static NativeBuffer32M** NodeValuePointerTree(Block40Part11* n) => RbValue<NativeBuffer32M>(n);
    internal static void InitSentinelTree(SixteenByteRecord11* d) => RbZero(d);
    internal static void SetCompareOnHeadTree(TreeHeadBase* d, HeadNodeRef* _Parg) => RbInitTree(d);

    // Module1.DrawingTrees.cs: freeing one node (Block40Part09); its three links need no destruction.
    internal static NodeAllocator09* GetNodeAllocator09(NodeAllocator09* _Al) => _Al;
    internal static Block40Part09** IdentitySlot09(Block40Part09** _Ptr) => _Ptr;
    internal static Block40Part09** GetLeftChildLink09(Block40Part09* n) => RbSlot(n, RbLeftOff);
    internal static Block40Part09** GetParentLink09(Block40Part09* n) => RbSlot(n, RbParentOff);
    internal static Block40Part09** GetRightChildLink09(Block40Part09* n) => RbSlot(n, RbRightOff);
    internal static void DeallocateSlot09(NodeAllocator09* _Al, Block40Part09** _Ptr) { }
    /// <summary>
    /// _Count must match the node's allocation.
    /// </summary>
    internal static void DeallocateNode09(NodeAllocator09* _Al, Block40Part09* _Ptr, ulong _Count) => RbFree(_Ptr, _Count);
    internal static NativeBuffer32K** PassThroughBuffer32K(NativeBuffer32K** _Arg) => _Arg;

    // Module1.FilterTrees.cs: the filter set (OrderedTree/TreeHeadLinks, nodes Block40Part15).
    internal static long* GetHeadSizeSlot(TreeHeadLinks* d) => RbSize(d);
    internal static void InitSentinel(SixteenByteRecord15* d) => RbZero(d);
    /// <summary>
    /// Forwards to RbEqualRange with CompareTreeKeys; there is no hint parameter.
    /// </summary>
    internal static void InsertNodeWithHint(OrderedTree* _Left, HintedInsertResult* _Right, FilterSlot** _Keyval) => RbEqualRange(_Left, _Right, _Keyval, (a, b) => CompareTreeKeys(_Left, (FilterSlot**)a, (FilterSlot**)b));
    /// <summary>
    /// NilFlagOfNode and NilFlagSlot read the same byte.
    /// </summary>
    internal static sbyte* NilFlagOfNode(Block40Part15* n) => RbFlag(n, RbNilOff);
    internal static sbyte* NilFlagSlot(Block40Part15* n) => RbFlag(n, RbNilOff);
    internal static Block40Part15** ParentNodeSlot(Block40Part15* n) => RbSlot(n, RbParentOff);
    internal static Block40Part15** RightNodeSlot(Block40Part15* n) => RbSlot(n, RbRightOff);
    internal static void SetHeadComparer(TreeHeadLinks* d, KeyComparer2* _Parg) => RbInitTree(d);

    // Module1.FilterTrees.cs and Module1.GraphicTrees.cs: the filters map (MapBase3/MapHeader, nodes Block40Part16).
    internal static Block40Part16* BuyPairNode(MapHeader* self, FiltersSlot** _Val) => (Block40Part16*)RbBuyNode(self, _Val);
    /// <summary>
    /// The head comes from RbBuyHead alone; self is not read.
    /// </summary>
    internal static Block40Part16* CreatePairHeadNode(MapHeader* self) => (Block40Part16*)RbBuyHead();
    /// <summary>
    /// Two size names, one slot.
    /// </summary>
    internal static long* GetPairHeadSizeSlot(MapHeader* d) => RbSize(d);
    internal static long* GetPairSizeSlot(MapHeader* d) => RbSize(d);
    internal static FiltersSlot** GetPairNodeValue(Block40Part16* n) => RbValue<FiltersSlot>(n);
    internal static void InitPairSentinel(SixteenByteRecord16* d) => RbZero(d);
    /// <summary>
    /// InsertPairNode and InsertPairNodeWithHint both order with CompareKeys on the map; the second
    /// forwards to RbEqualRange and takes no hint.
    /// </summary>
    internal static void InsertPairNode(MapBase3* self, MapIterator* result, bool _Leftish, FiltersSlot** _Val, NilTag _Pnode) => RbInsert(self, result, false, _Val, (a, b) => CompareKeys(self, (FiltersSlot**)a, (FiltersSlot**)b));
    internal static void InsertPairNodeWithHint(MapBase3* _Left, PairHintedResult* _Right, FiltersSlot** _Keyval) => RbEqualRange(_Left, _Right, _Keyval, (a, b) => CompareKeys(_Left, (FiltersSlot**)a, (FiltersSlot**)b));
    /// <summary>
    /// Three names, one nil flag byte; the parent and right accessors below come in pairs.
    /// </summary>
    internal static sbyte* PairNilFlagSlot(Block40Part16* n) => RbFlag(n, RbNilOff);
    internal static sbyte* PairNodeNilFlag(Block40Part16* n) => RbFlag(n, RbNilOff);
    internal static sbyte* PairNodeNilFlagOf(Block40Part16* n) => RbFlag(n, RbNilOff);
    internal static Block40Part16** PairNodeParentLink(Block40Part16* n) => RbSlot(n, RbParentOff);
    internal static Block40Part16** PairParentNodeSlot(Block40Part16* n) => RbSlot(n, RbParentOff);
    internal static Block40Part16** PairNodeRightLink(Block40Part16* n) => RbSlot(n, RbRightOff);
    internal static Block40Part16** PairRightNodeSlot(Block40Part16* n) => RbSlot(n, RbRightOff);
    /// <summary>
    /// _Parg is dropped; CompareKeys is supplied on each call.
    /// </summary>
    internal static void SetPairHeadComparer(MapHeader* d, PairBase* _Parg) => RbInitTree(d);

    // Module1.GraphicTrees.cs: the graphic handle tree (MapTree, nodes Block40Part31). NormalizeNodePointer
    // steps to larger keys through TreeNodeRightLink, so that link is the offset-16 one.
    internal static void InitHeaderRecord(SixteenByteRecord31* d) => RbZero(d);
    /// <summary>
    /// _Parg is not kept; RbInitTree receives only self.
    /// </summary>
    internal static void StoreComparator(WideBlock13* self, Comparator2* _Parg) => RbInitTree(self);
    internal static Block40Part31** TreeNodeRightLink(Block40Part31* n) => RbSlot(n, RbRightOff);
    internal static Block40Part31** TreeNodeParentLink(Block40Part31* n) => RbSlot(n, RbParentOff);
    /// <summary>
    /// TreeNodeNilFlag and TreeNodeNilFlagOf read the same byte.
    /// </summary>
    internal static sbyte* TreeNodeNilFlag(Block40Part31* n) => RbFlag(n, RbNilOff);
    internal static sbyte* TreeNodeNilFlagOf(Block40Part31* n) => RbFlag(n, RbNilOff);
    internal static GraphicHandle** TreeNodeValueSlot(Block40Part31* n) => RbValue<GraphicHandle>(n);

    // Module1.GraphicTrees.cs: the graphics tree (GraphicsTree/WideBlock01, nodes Block40Part19).
    // NormalizeGraphicsNode steps to larger keys through GraphicsNodeRightLink (offset 16);
    // ClearGraphicsTree erases from GraphicsNodeParentOf, the root.
    internal static NativeBlock081* AsGraphicsHeaderBase(NativeBlock081* self) => self;
    internal static SixteenByteRecord19* AsGraphicsListPointer(NativeBlock081* self) => (SixteenByteRecord19*)self;
    /// <summary>
    /// All three views reinterpret one address, so the header base, list pointer and root types
    /// must start where self starts.
    /// </summary>
    internal static GraphicsRoot* AsGraphicsRoot(NativeBlock081* self) => (GraphicsRoot*)self;
    /// <summary>
    /// Takes a root node; FreeGraphicsNodeTree takes the head node instead.
    /// </summary>
    internal static void EraseGraphicsSubtree(GraphicsTree* self, Block40Part19* _Rootnode) => RbEraseTree((byte*)_Rootnode);
    internal static void FreeGraphicsNodeTree(WideBlock01* self, Block40Part19* head) => RbEraseHead((byte*)head);
    internal static Block40Part19* FindGraphicsBoundaryNode(Block40Part19* n) => (Block40Part19*)RbMin((byte*)n);
    /// <summary>
    /// The slot holding the head pointer, not the head node.
    /// </summary>
    internal static Block40Part19** GraphicsHeadRef(WideBlock01* self) => RbHeadOf<Block40Part19>(self);
    internal static GraphicHandleSlot** GraphicsKeyRef(GraphicsTree* self, GraphicHandleSlot** _Val) => _Val;
    /// <summary>
    /// GraphicsNodeKeyOf and GraphicsNodeValueSlot return the same slot.
    /// </summary>
    internal static GraphicHandleSlot** GraphicsNodeKeyOf(Block40Part19* n) => RbValue<GraphicHandleSlot>(n);
    internal static GraphicHandleSlot** GraphicsNodeValueSlot(Block40Part19* n) => RbValue<GraphicHandleSlot>(n);
    /// <summary>
    /// GraphicsNodeRightLink and GraphicsNodeRightOf name one link, as do GraphicsNodeParentOf and
    /// GraphicsNodeParentLink.
    /// </summary>
    internal static Block40Part19** GraphicsNodeRightLink(Block40Part19* n) => RbSlot(n, RbRightOff);
    internal static Block40Part19** GraphicsNodeParentOf(Block40Part19* n) => RbSlot(n, RbParentOff);
    internal static Block40Part19** GraphicsNodeParentLink(Block40Part19* n) => RbSlot(n, RbParentOff);
    /// <summary>
    /// The only accessor for the link at RbLeftOff.
    /// </summary>
    internal static Block40Part19** GraphicsNodeLeftOf(Block40Part19* n) => RbSlot(n, RbLeftOff);
    internal static Block40Part19** GraphicsNodeRightOf(Block40Part19* n) => RbSlot(n, RbRightOff);
    internal static sbyte* GraphicsNodeNilFlag(Block40Part19* n) => RbFlag(n, RbNilOff);
    /// <summary>
    /// Two size names, one slot.
    /// </summary>
    internal static long* GraphicsSizeRef(WideBlock01* self) => RbSize(self);
    internal static long* GraphicsSizeSlot(WideBlock01* self) => RbSize(self);
    /// <summary>
    /// Stores only the node pointer; _Plist is not recorded.
    /// </summary>
    internal static void InitGraphicsNodeIterator(EightByteRecord03* self, Block40Part19* _Pnode, SixteenByteRecord19* _Plist) => *(Block40Part19**)self = _Pnode;

    // Module1.ContourTrees.cs: the node value set (ValueTree/WideBlock63, nodes Block40Part81).
    internal static Block40Part81* BuyNode(WideBlock63* self, NodeValue2** _Val) => (Block40Part81*)RbBuyNode(self, _Val);

    // Module1.GraphicSetsAndCustomTableTrees.cs: the value set (TreeBase4/TreeAllocBase, nodes Block40Part18).
    internal static Block40Part18* BuyNode(TreeAllocBase* tree, ValueSlot** value) => (Block40Part18*)RbBuyNode(tree, value);
    /// <summary>
    /// Forwards to RbEqualRange, not RbInsert; InsertNoHint is the RbInsert path. Both order with
    /// CompareKeys on tree.
    /// </summary>
    internal static void EmplaceUnique(TreeBase4* tree, InsertResult4* result, ValueSlot** keyValue) => RbEqualRange(tree, result, keyValue, (a, b) => CompareKeys(tree, (ValueSlot**)a, (ValueSlot**)b));
    internal static void InsertNoHint(TreeBase4* tree, TreeInsertPair* result, bool leftish, ValueSlot** value, NilTag tag) => RbInsert(tree, result, false, value, (a, b) => CompareKeys(tree, (ValueSlot**)a, (ValueSlot**)b));
    internal static long* GetConstSizeSlot(TreeAllocBase* tree) => RbSize(tree);
    internal static void InitHeaderRecord(SixteenByteRecord18* record) => RbZero(record);
    /// <summary>
    /// NodeIsNil and NodeIsNilConst read the same byte.
    /// </summary>
    internal static sbyte* NodeIsNil(Block40Part18* n) => RbFlag(n, RbNilOff);
    internal static sbyte* NodeIsNilConst(Block40Part18* n) => RbFlag(n, RbNilOff);
    internal static Block40Part18** NodeParent(Block40Part18* n) => RbSlot(n, RbParentOff);
    internal static Block40Part18** NodeRight(Block40Part18* n) => RbSlot(n, RbRightOff);

    // Module1.GraphicSetsAndCustomTableTrees.cs: the custom table set (SetTreeBase/WideBlock06, nodes Block40Part24).
    internal static Block40Part24* CreateSetHeadNode(WideBlock06* tree) => (Block40Part24*)RbBuyHead();
    /// <summary>
    /// Both are no-ops: neither a link nor a value slot is released when a node goes.
    /// </summary>
    internal static void DestroySetLinkNoOp(SetAllocatorBase* allocator, Block40Part24** link) { }
    internal static void DestroySetValueNoOp(SetAllocatorBase* allocator, MapValueSlot** slot) { }
    internal static long* GetSetConstSizeSlot(WideBlock06* tree) => RbSize(tree);
    internal static MapValueSlot** GetSetNodeValue(Block40Part24* n) => RbValue<MapValueSlot>(n);
    internal static void InitSetHeaderRecord(SixteenByteRecord24* record) => RbZero(record);
    /// <summary>
    /// The comparer is dropped; CompareSetKeys is supplied on each call.
    /// </summary>
    internal static void InitSetTreeValue(WideBlock06* tree, SetNodeComparer* comparer) => RbInitTree(tree);
    /// <summary>
    /// Copies the pointer stored at value into link; value keeps its own copy.
    /// </summary>
    internal static void PlaceSetLink(SetAllocatorBase* allocator, Block40Part24** link, Block40Part24** value) => *link = *value;
    /// <summary>
    /// Forwards to RbEqualRange, not RbInsert; SetInsertNoHint is the RbInsert path and uses the
    /// same CompareSetKeys.
    /// </summary>
    internal static void SetEmplaceUnique(SetTreeBase* tree, SetInsertResult* result, MapValueSlot** keyValue) => RbEqualRange(tree, result, keyValue, (a, b) => CompareSetKeys(tree, (MapValueSlot**)a, (MapValueSlot**)b));
    internal static void SetInsertNoHint(SetTreeBase* tree, SetInsertPair* result, bool leftish, MapValueSlot** value, NilTag tag) => RbInsert(tree, result, false, value, (a, b) => CompareSetKeys(tree, (MapValueSlot**)a, (MapValueSlot**)b));
    /// <summary>
    /// SetNodeIsNil and SetNodeIsNilConst read the same byte.
    /// </summary>
    internal static sbyte* SetNodeIsNil(Block40Part24* n) => RbFlag(n, RbNilOff);
    internal static sbyte* SetNodeIsNilConst(Block40Part24* n) => RbFlag(n, RbNilOff);
    internal static Block40Part24** SetNodeParent(Block40Part24* n) => RbSlot(n, RbParentOff);
    internal static Block40Part24** SetNodeRight(Block40Part24* n) => RbSlot(n, RbRightOff);
}
