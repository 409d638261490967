using System.Runtime.InteropServices;
using NativeInterop;

// The named tree members of Module1.VerticesAndViewTrees.cs to Module1.NormalTrees.cs over the generic helpers in Module1.RedBlackTree.cs.
internal unsafe partial class Module1
{
    // ---- allocation of 40-byte node blocks
    internal static void* AllocateBlock(ulong count, ulong size, bool flag) => AllocateCounted(count, size, flag);
    internal static void* AllocateRaw(ulong count, ulong size, bool flag) => AllocateCounted(count, size, flag);
    /// <summary>
    /// count and size go to DeallocateCounted as given, so they have to match the values the block
    /// was allocated with.
    /// </summary>
    internal static void DeallocateRaw(void* ptr, ulong count, ulong size) => DeallocateCounted(ptr, count, size);
    internal static void FreeBlock(void* ptr, ulong count, ulong size) => DeallocateCounted(ptr, count, size);
    internal static void FreeArray(void* ptr, ulong count, ulong size) => DeallocateCounted(ptr, count, size);
    /// <summary>
    /// The allocator argument is not read. Nodes go back through RbFree with their count.
    /// </summary>
    internal static void FreeNodes(NodeAllocatorCoreB* allocator, Block40Part72* ptr, ulong count) => RbFree(ptr, count);
    internal static void FreeKeyNodes(KeyNodeAllocator* allocator, Block40Part70* ptr, ulong count) => RbFree(ptr, count);
    internal static void DeallocateBlockNodes(void* allocator, Block40Part89* ptr, ulong count) => RbFree(ptr, count);
    internal static void ReleaseMapNodes(void* allocator, Block40Part55* ptr, ulong count) => RbFree(ptr, count);
    internal static void DeallocateSpacesNodeImpl(SpacesAllocatorBase* allocator, Block40Part62* ptr, ulong count) => RbFree(ptr, count);
    /// <summary>
    /// Only the allocator pointer is retyped before forwarding to the FreeNodes overload.
    /// </summary>
    internal static void ReleaseNodes(AllocatorRef* allocator, Block40Part41* ptr, ulong count) => FreeNodes((NodeAllocator3*)allocator, ptr, count);
    internal static void DeallocateNode(ValueTreeAllocator* allocator, Block40Part81* ptr, ulong count) => RbFree(ptr, count);

    // ---- destroying a link or value slot: they hold plain pointers, nothing to release
    internal static void DestroyBlockSlot(void* allocator, Block40Part89** ptr) { }
    internal static void DeallocateMapNodeLink(void* allocator, Block40Part55** ptr) { }
    internal static void FreeSlot(NodeAllocatorB* allocator, Block40Part72** ptr) { }
    internal static void DestroyKey(NodeAllocatorB* allocator, RendersPtr** ptr) { }
    internal static void DeallocateSpacesNodes(SpacesAllocator* allocator, PaperSpacesHandle** ptr) { }
    internal static void DestroyKeyNoopTwo(TreeAllocatorBaseTwo* allocator, NormalsNative** ptr) { }
    internal static void DestroySlotNoopTwo(TreeAllocatorBaseTwo* allocator, Block40Part59** ptr) { }
    /// <summary>
    /// Copies the stored pointer itself. The object it points to is shared, not duplicated.
    /// </summary>
    internal static void ConstructSlotAtTwo(TreeAllocatorBaseTwo* allocator, Block40Part59** ptr, Block40Part59** source) => *ptr = *source;

    // ---- identities and views (the parts sit at the start of the same block)
    internal static Block40Part89** ReturnBlockSlot(Block40Part89** slot) => slot;
    internal static PaperSpacesHandle** ReturnSpacesKeyRef(PaperSpacesHandle** key) => key;
    /// <summary>
    /// In this tree the value is its own key, so the key reference comes back unchanged and the
    /// tree is not read.
    /// </summary>
    internal static PaperSpacesHandle** GetSpacesValueRef(SpacesTreeBase* tree, PaperSpacesHandle** key) => key;
    internal static Block40Part55** IdentityMapNodeSlot(Block40Part55** slot) => slot;
    internal static Block40Part72** SlotCopy(Block40Part72** slot) => slot;
    internal static RendersPtr** KeyRefCopy(RendersPtr** key) => key;
    /// <summary>
    /// As with the spaces tree, key and value are one pointer here, and the tree is not read.
    /// </summary>
    internal static RendersPtr** KeyRefOf(TreeContainerB* tree, RendersPtr** key) => key;
    internal static Block40Part59** GetSlotIdentityTwo(Block40Part59** slot) => slot;
    internal static SpacesAllocator* AsSpacesAllocatorRef(NativeBlock034* block) => (SpacesAllocator*)block;
    internal static NativeBlock124* AsSpacesNodeBlock(NativeBlock124* block) => block;
    internal static SpacesList* AsSpacesListFrom(NativeBlock124* block) => (SpacesList*)block;
    internal static NativeBlock134* CastToHead(NativeBlock134* block) => block;
    internal static ListBaseB* CastToHeadData(NativeBlock134* block) => (ListBaseB*)block;
    internal static NativeBlock027* CastToMapCoreHolder(NativeBlock117* block) => (NativeBlock027*)block;
    internal static NodeAllocatorB* CastToSentinel(NativeBlock044* block) => (NodeAllocatorB*)block;
    internal static NativeBlock042* CastToTreeBase(NativeBlock132* block) => (NativeBlock042*)block;
    internal static NativeBlock061* ToNativeBlock(RawPointer* block) => (NativeBlock061*)block;
    internal static AllocatorRef* GetAllocatorRef(WideBlock23* tree) => (AllocatorRef*)tree;
    internal static void* GetBlockAllocator(WideBlock71* tree) => tree;
    internal static void* GetMapAllocator(WideBlock37* tree) => tree;
    internal static KeyNodeAllocator* GetTreeAllocator(WideBlock52* tree) => (KeyNodeAllocator*)tree;
    internal static ValueTreeAllocator* NodeAllocatorOf(WideBlock63* tree) => (ValueTreeAllocator*)tree;
    internal static WideBlock68* ViewNodeList(WideBlock68* tree) => tree;
    internal static WideBlock60* GetTieMethodNodeList(WideBlock60* tree) => tree;
    internal static ContoursTreeBase* ContoursHeadPointer(ContoursTreeBase* tree) => tree;

    // ---- comparators: keys are pointers, ordered as unsigned addresses
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool CompareValues(ValueComparer* comparer, TreeValue** left, TreeValue** right) => RbIsLess(null, left, right);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsKeyEntryLess(KeyComparer* comparer, KeyEntry** left, KeyEntry** right) => RbIsLess(null, left, right);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LessThan(ValueLess* comparer, NodeValue2** left, NodeValue2** right) => RbIsLess(null, left, right);

    // ---- container construction (_Tree_val: no head, size 0) and tree construction (head node, size 0)
    internal static void InitContainerBase(SixteenByteRecord23* tree) => RbZero(tree);
    internal static void InitContainerBase(SixteenByteRecord39* tree) => RbZero(tree);
    internal static void InitContainerBase(SixteenByteRecord35* tree) => RbZero(tree);
    internal static void InitContainerBase(SixteenByteRecord26* tree) => RbZero(tree);
    /// <summary>
    /// The tag only selects this overload and is not read.
    /// </summary>
    internal static void InitContainerBaseTwo(NativeBlock031* tree, _Zero_then_variadic_args_t tag) => RbZero(tree);
    internal static void InitContainerProxy(SixteenByteRecord41* tree) => RbZero(tree);
    internal static void InitializeContainerProxy(WindowNodeLink* tree) => RbZero(tree);
    internal static void InitializeKeyTreeValue(KeyTreeValue* tree) => RbZero(tree);
    internal static void InitializeNodeListCore(SixteenByteRecord36* tree) => RbZero(tree);
    internal static void InitListBase(ListBase3* tree) => RbZero(tree);
    internal static void InitNodeLink(NodeLink* tree) => RbZero(tree);
    internal static void InitTreeValue(ValueTreeData* tree) => RbZero(tree);
    internal static void ResetHeaderRecord(SixteenByteRecord55* tree) => RbZero(tree);
    internal static void ResetNodeBase(NodeBase* tree) => RbZero(tree);
    internal static void ResetNodeListBase(NodeListBase* tree) => RbZero(tree);
    /// <summary>
    /// The comparer is neither stored nor read. Order comes only from the lambdas the insert
    /// wrappers pass, so swapping the comparer given here changes nothing.
    /// </summary>
    internal static void AssignTreeComparer(WideBlock67* tree, KeyComparer* comparer) => RbInitTree(tree);
    internal static void InitComparator(WideBlock43* tree, KeyComparer* comparer) => RbInitTree(tree);
    internal static void InitializeMapBase(WideBlock18* tree, ShaderKeyComparer* comparer) => RbInitTree(tree);
    internal static void InitializeSetBase(WideBlock56* tree, KeyComparer5* comparer) => RbInitTree(tree);
    internal static void InitRendersTreeHead(WideBlock54* tree, HeadRefB* comparer) => RbInitTree(tree);
    internal static void InitSpacesComparator(WideBlock44* tree, SpacesComparer* comparer) => RbInitTree(tree);
    internal static void InitTreeBase(WideBlock05* tree, ContourLess* comparer) => RbInitTree(tree);
    internal static void InitTreeBase(WideBlock21* tree, TreeComparer* comparer) => RbInitTree(tree);
    internal static void InitTreeHead(WideBlock51* tree, HeadRef* comparer) => RbInitTree(tree);
    internal static void InitTreeValue(TreeAllocBase* tree, NodeComparer* comparer) => RbInitTree(tree);
    internal static void InitTreeWithComparator(WideBlock59* tree, KeyComparerBase* comparer) => RbInitTree(tree);
    internal static void SetComparatorCore(WideBlock17* tree, KeyComparer6* comparer) => RbInitTree(tree);
    internal static void SetComparatorCoreTwo(WideBlock41* tree, KeyComparerTwo* comparer) => RbInitTree(tree);
    internal static void StoreComparer(WideBlock70* tree, WindowKeyComparer* comparer) => RbInitTree(tree);
    internal static void StoreWindowsComparer(WideBlock71* tree, ValuePointer* comparer) => RbInitTree(tree);

    // ---- head nodes
    internal static Block40Part69* BuildHeadNode(WideBlock51* tree) => (Block40Part69*)RbBuyHead();
    internal static Block40Part35* BuildHeadNode(WideBlock17* tree) => (Block40Part35*)RbBuyHead();
    internal static Block40Part36* BuildHeadNode(WideBlock18* tree) => (Block40Part36*)RbBuyHead();
    internal static Block40Part26* BuildHeadNode(WideBlock08* tree) => (Block40Part26*)RbBuyHead();
    internal static Block40Part59* BuildHeadNodeTwo(WideBlock41* tree) => (Block40Part59*)RbBuyHead();
    internal static Block40Part23* BuyTreeHeadNode(WideBlock05* tree) => (Block40Part23*)RbBuyHead();
    internal static Block40Part85* BuyTreeHeadNode(WideBlock67* tree) => (Block40Part85*)RbBuyHead();
    internal static Block40Part31* CreateTreeHeadNode(WideBlock13* tree) => (Block40Part31*)RbBuyHead();
    internal static Block40Part77* CreateTreeHeadNode(WideBlock59* tree) => (Block40Part77*)RbBuyHead();
    internal static Block40Part89* CreateWindowsHeadNode(WideBlock71* tree) => (Block40Part89*)RbBuyHead();

    // ---- value nodes
    internal static Block40Part04* BuildKeyNode(StyleSetValue* tree, NativeBuffer32F** value) => (Block40Part04*)RbBuyNode(tree, value);
    internal static Block40Part70* BuildKeyNode(WideBlock52* tree, KeyEntry** value) => (Block40Part70*)RbBuyNode(tree, value);
    internal static Block40Part55* BuildMapNode(WideBlock37* tree, MapValue** value) => (Block40Part55*)RbBuyNode(tree, value);
    internal static Block40Part35* BuildNodeFromValue(WideBlock17* tree, NormalNative** value) => (Block40Part35*)RbBuyNode(tree, value);
    internal static Block40Part69* BuildValueNode(WideBlock51* tree, RenderPtr** value) => (Block40Part69*)RbBuyNode(tree, value);
    internal static Block40Part36* BuildValueNode(WideBlock18* tree, ShaderRef** value) => (Block40Part36*)RbBuyNode(tree, value);
    internal static Block40Part89* BuyBlockNode(WideBlock71* tree, BlockHandle** value) => (Block40Part89*)RbBuyNode(tree, value);
    internal static Block40Part15* BuyKeyNode(TreeHeadLinks* tree, FilterSlot** value) => (Block40Part15*)RbBuyNode(tree, value);
    internal static Block40Part85* BuyKeyNode(WideBlock67* tree, VertexHandle** value) => (Block40Part85*)RbBuyNode(tree, value);
    internal static Block40Part31* BuyTreeNode(WideBlock13* tree, GraphicHandle** value) => (Block40Part31*)RbBuyNode(tree, value);
    internal static Block40Part61* BuyTreeNode(WideBlock43* tree, KeyValueHandle** value) => (Block40Part61*)RbBuyNode(tree, value);
    internal static Block40Part23* BuyTreeNode(WideBlock05* tree, ContourHandle** value) => (Block40Part23*)RbBuyNode(tree, value);
    internal static Block40Part11* BuyValueNode(TreeHeadBase* tree, NativeBuffer32M** value) => (Block40Part11*)RbBuyNode(tree, value);
    internal static Block40Part41* BuyValueNode(WideBlock23* tree, TreeValue** value) => (Block40Part41*)RbBuyNode(tree, value);
    internal static Block40Part74* CreateNodeWithKey(WideBlock56* tree, KeyRef** value) => (Block40Part74*)RbBuyNode(tree, value);
    internal static Block40Part77* CreateTreeNodeWithKey(WideBlock59* tree, KeyValueRef** value) => (Block40Part77*)RbBuyNode(tree, value);
    /// <summary>
    /// This buys a new node holding value, like the other node builders. It does not search the
    /// tree.
    /// </summary>
    internal static Block40Part88* FindNodeCore(WideBlock70* tree, WindowSlot** value) => (Block40Part88*)RbBuyNode(tree, value);

    // ---- inserts: the result is (node, inserted)
    internal static void EmplaceHintCore(WindowTree* tree, RecordBlock084* result, bool leftish, WindowSlot** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => IsKeyLess(tree, (WindowSlot**)a, (WindowSlot**)b));
    internal static void InsertUniqueKey(WindowTree* tree, RecordBlock085* result, WindowSlot** value) =>
        RbInsert(tree, result, false, value, (a, b) => IsKeyLess(tree, (WindowSlot**)a, (WindowSlot**)b));
    internal static void EmplaceWindowsHintCore(ContainerBase* tree, RecordBlock086* result, bool leftish, BlockHandle** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => IsWindowsKeyLess(tree, (BlockHandle**)a, (BlockHandle**)b));
    internal static void InsertUniqueWindowsKey(ContainerBase* tree, RecordBlock087* result, BlockHandle** value) =>
        RbInsert(tree, result, false, value, (a, b) => IsWindowsKeyLess(tree, (BlockHandle**)a, (BlockHandle**)b));
    internal static void EmplaceNode(TreeBase2* tree, RecordBlock030* result, bool leftish, KeyValueHandle** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => CompareKeys(tree, (KeyValueHandle**)a, (KeyValueHandle**)b));
    internal static void InsertNodeImpl(TreeBase2* tree, RecordBlock031* result, KeyValueHandle** value) =>
        RbInsert(tree, result, false, value, (a, b) => CompareKeys(tree, (KeyValueHandle**)a, (KeyValueHandle**)b));
    /// <summary>
    /// No comparer lambda is given. FindSpacesInsertPosition searches this tree with null as well,
    /// and the two must agree.
    /// </summary>
    internal static void InsertSpacesNodeImpl(SpacesTreeBase* tree, RecordBlock033* result, PaperSpacesHandle** value) =>
        RbInsert(tree, result, false, value, null);
    /// <summary>
    /// This inserts value through RbInsert like the other hinted forms, and result receives the
    /// insert outcome.
    /// </summary>
    internal static void EqualRangeCore(ShaderMapTree* tree, MapRange* result, bool leftish, ShaderRef** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => IsMapKeyLess(tree, (ShaderRef**)a, (ShaderRef**)b));
    internal static void InsertUniqueValue(ShaderMapTree* tree, MapInsertResult* result, ShaderRef** value) =>
        RbInsert(tree, result, false, value, (a, b) => IsMapKeyLess(tree, (ShaderRef**)a, (ShaderRef**)b));
    internal static void InsertKeyImpl(KeyedTree* tree, RecordBlock078* result, bool leftish, VertexHandle** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => CompareKeys(tree, (VertexHandle**)a, (VertexHandle**)b));
    internal static void InsertKeyHintImpl(KeyedTree* tree, RecordBlock079* result, VertexHandle** value) =>
        RbInsert(tree, result, false, value, (a, b) => CompareKeys(tree, (VertexHandle**)a, (VertexHandle**)b));
    internal static void InsertNode(ValueTree* tree, RecordBlock070* result, bool leftish, NodeValue2** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => CompareKeys(tree, (NodeValue2**)a, (NodeValue2**)b));
    internal static void InsertNode(TreeContainer* tree, InsertResult2* result, bool leftish, ToolEventsRef** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => IsLessKeys(tree, (ToolEventsRef**)a, (ToolEventsRef**)b));
    internal static void InsertNodeAtTwo(TreeMapTwo* tree, RecordBlock026* result, bool leftish, NormalsNative** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => CompareKeysTwo(tree, (NormalsNative**)a, (NormalsNative**)b));
    /// <summary>
    /// This inserts value through RbInsert without a hint, leftish false.
    /// </summary>
    internal static void FindKeyRangeTwo(TreeMapTwo* tree, RecordBlock027* result, NormalsNative** value) =>
        RbInsert(tree, result, false, value, (a, b) => CompareKeysTwo(tree, (NormalsNative**)a, (NormalsNative**)b));
    /// <summary>
    /// This inserts value through RbInsert without a hint, leftish false, ordered by CompareKeys.
    /// </summary>
    internal static void FindKeyRange(TreeMap3* tree, TreeRangeResult3* result, NormalNative** value) =>
        RbInsert(tree, result, false, value, (a, b) => CompareKeys(tree, (NormalNative**)a, (NormalNative**)b));
    internal static void InsertNodeCore(MapBase5* tree, RecordBlock056* result, bool leftish, KeyRef** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => CompareKeys(tree, (KeyRef**)a, (KeyRef**)b));
    internal static void InsertUniqueKey(MapBase5* tree, RecordBlock057* result, KeyRef** value) =>
        RbInsert(tree, result, false, value, (a, b) => CompareKeys(tree, (KeyRef**)a, (KeyRef**)b));
    internal static void InsertNodeCore(DrawingTree* tree, DrawingInsertResult* result, bool leftish, DrawingHandle** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => CompareLessKeys(tree, (DrawingHandle**)a, (DrawingHandle**)b));
    /// <summary>
    /// No comparer lambda is passed for this tree, in both its hinted and its unique insert.
    /// </summary>
    internal static void InsertTreeNode(MapTree* tree, EmplaceResult* result, bool leftish, GraphicHandle** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, null);
    internal static void InsertUniqueKey(MapTree* tree, MapInsertResult2* result, GraphicHandle** value) =>
        RbInsert(tree, result, false, value, null);
    internal static void InsertTreeNode(ContourTree* tree, ContourInsertPosition* result, bool leftish, ContourHandle** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => TreeKeyLess(tree, (ContourHandle**)a, (ContourHandle**)b));
    internal static void InsertUnique(ContourTree* tree, ContourInsertResult* result, ContourHandle** value) =>
        RbInsert(tree, result, false, value, (a, b) => TreeKeyLess(tree, (ContourHandle**)a, (ContourHandle**)b));
    internal static void InsertTreeNodeCore(TreeMap2* tree, RecordBlock062* result, bool leftish, KeyValueRef** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => IsKeyLessInTree(tree, (KeyValueRef**)a, (KeyValueRef**)b));
    internal static void InsertUniqueKey(TreeMap2* tree, RecordBlock063* result, KeyValueRef** value) =>
        RbInsert(tree, result, false, value, (a, b) => IsKeyLessInTree(tree, (KeyValueRef**)a, (KeyValueRef**)b));
    internal static void InsertUniqueKey(TreeContainer4* tree, RecordBlock047* result, RenderPtr** value) =>
        RbInsert(tree, result, false, value, (a, b) => IsKeyLess(tree, (RenderPtr**)a, (RenderPtr**)b));
    /// <summary>
    /// The null comparer here matches LowerBoundNode on the same tree type.
    /// </summary>
    internal static void InsertUniqueRendersKey(TreeContainerB* tree, RecordBlock053* result, RendersPtr** value) =>
        RbInsert(tree, result, false, value, null);
    internal static void InsertValueImpl(TreeContainer2* tree, InsertResult* result, bool leftish, TreeValue** value, NilTag tag) =>
        RbInsert(tree, result, leftish, value, (a, b) => KeyLessThan(tree, (TreeValue**)a, (TreeValue**)b));

    // ---- lookups
    internal static Block40Part72* LowerBoundNode(TreeContainerB* tree, RendersPtr** key) => (Block40Part72*)RbLowerBound(tree, key, null);
    /// <summary>
    /// Same pairing as InsertSpacesNodeImpl, which also passes null for this tree.
    /// </summary>
    internal static Block40Part62* FindSpacesInsertPosition(SpacesTreeBase* tree, PaperSpacesHandle** key) => (Block40Part62*)RbLowerBound(tree, key, null);
    internal static Block40Part89* FindBlockMax(Block40Part89* node) => (Block40Part89*)RbMax((byte*)node);
    internal static Block40Part70* FindKeyNodeRightmost(Block40Part70* node) => (Block40Part70*)RbMax((byte*)node);
    internal static Block40Part55* FindMapMaximumNode(Block40Part55* node) => (Block40Part55*)RbMax((byte*)node);
    internal static Block40Part41* FindLeftmostNode(Block40Part41* node) => (Block40Part41*)RbMin((byte*)node);
    internal static Block40Part86* ViewNodeMinimum(Block40Part86* node) => (Block40Part86*)RbMin((byte*)node);

    /// <summary>Climbs the parent links to the head node of the node's tree.</summary>
    internal static Block40Part81* HeadNodeFrom(Block40Part81* node)
    {
        // The walk stops only at a node whose _Isnil byte is set, and a head passed in comes back
        // as is. The node must be linked into a tree whose chain of parent links ends at the head.
        byte* n = (byte*)node;
        while (!RbNil(n))
            n = RbP(n);
        return (Block40Part81*)n;
    }

    // ---- erasing: a whole subtree, or the head node alone
    internal static void EraseViewTree(ViewContainer* tree, Block40Part86* root) => RbEraseTree((byte*)root);
    internal static void DestroyContoursNodes(ContoursTree* tree, ContoursNode* root) => RbEraseTree((byte*)root);
    internal static void DestroyTieMethodTree(TieMethodMap* tree, Block40Part78* root) => RbEraseTree((byte*)root);
    /// <summary>
    /// Frees the head block alone, one 40-byte block with count 1. Value nodes still linked under
    /// it must be erased first, and the size slot is not touched.
    /// </summary>
    internal static void EraseSpacesNodeTree(WideBlock44* tree, Block40Part62* head) => RbFree(head, 1ul);

    // ---- iterators (the node pointer is the iterator's first word)
    internal static void AdvanceTieMethodIterator(EightByteRecord62* iterator) => RbStep(iterator);
    internal static void IncrementContoursIterator(Block8Part38* iterator) => RbStep(iterator);
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreTieMethodIteratorsEqual(Block8Part16* left, Block8Part16* right) => *(void**)left == *(void**)right;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ContoursIteratorsEqual(NarrowBlock10* left, NarrowBlock10* right) => *(void**)left == *(void**)right;
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ViewIteratorsEqual(Block8Part24* left, Block8Part24* right) => *(void**)left == *(void**)right;
    /// <summary>
    /// The tree argument is not stored, so the iterator holds just the node. Equality therefore
    /// cannot tell two trees apart.
    /// </summary>
    internal static void SetTieMethodIterator(Block8Part16* iterator, Block40Part78* node, WideBlock60* tree) => *(Block40Part78**)iterator = node;
    internal static void BindContoursIterator(NarrowBlock10* iterator, ContoursNode* node, ContoursTreeBase* tree) => *(ContoursNode**)iterator = node;
    internal static void MakeViewIterator(Block8Part24* iterator, Block40Part86* node, WideBlock68* tree) => *(Block40Part86**)iterator = node;

    // ---- container slots: the head node pointer, the head's links, the size
    internal static Block40Part41** HeadNodeSlot(WideBlock23* tree) => RbHeadOf<Block40Part41>(tree);
    internal static Block40Part41** TreeHeadSlot(WideBlock23* tree) => RbHeadOf<Block40Part41>(tree);
    internal static Block40Part81** TreeHeadSlot(WideBlock63* tree) => RbHeadOf<Block40Part81>(tree);
    internal static Block40Part81** HeadSlotOfTree(WideBlock63* tree) => RbHeadOf<Block40Part81>(tree);
    internal static Block40Part86** ViewHeadLinkSlot(WideBlock68* tree) => RbHeadOf<Block40Part86>(tree);
    internal static Block40Part78** GetTieMethodHeadLink(WideBlock60* tree) => RbHeadOf<Block40Part78>(tree);
    internal static ContoursNode** ContoursHeadSlot(ContoursTreeBase* tree) => RbHeadOf<ContoursNode>(tree);
    /// <summary>
    /// The root is kept in the head's parent link, with the leftmost node in its left link and the
    /// rightmost in its right link.
    /// </summary>
    internal static Block40Part81** TreeRootSlot(ValueTree* tree) => RbHeadLink<Block40Part81>(tree, RbParentOff);
    internal static Block40Part41** TreeRootSlot(TreeContainer2* tree) => RbHeadLink<Block40Part41>(tree, RbParentOff);
    internal static Block40Part86** ViewHeadParentSlot(ViewContainer* tree) => RbHeadLink<Block40Part86>(tree, RbParentOff);
    internal static Block40Part86** ViewHeadLeftSlot(ViewContainer* tree) => RbHeadLink<Block40Part86>(tree, RbLeftOff);
    internal static Block40Part86** ViewHeadRightSlot(ViewContainer* tree) => RbHeadLink<Block40Part86>(tree, RbRightOff);
    internal static ContoursNode** ContoursHeadParentSlot(ContoursTree* tree) => RbHeadLink<ContoursNode>(tree, RbParentOff);
    internal static ContoursNode** ContoursHeadLeftSlot(ContoursTree* tree) => RbHeadLink<ContoursNode>(tree, RbLeftOff);
    internal static ContoursNode** ContoursHeadRightSlot(ContoursTree* tree) => RbHeadLink<ContoursNode>(tree, RbRightOff);
    internal static Block40Part78** GetTieMethodRootLink(TieMethodMap* tree) => RbHeadLink<Block40Part78>(tree, RbParentOff);
    internal static Block40Part78** GetTieMethodLeftmostLink(TieMethodMap* tree) => RbHeadLink<Block40Part78>(tree, RbLeftOff);
    internal static Block40Part78** GetTieMethodRightmostLink(TieMethodMap* tree) => RbHeadLink<Block40Part78>(tree, RbRightOff);

    /// <summary>
    /// Each overload returns the same field of its tree. The erase helpers above do not update it,
    /// so the caller keeps it in step with the node count.
    /// </summary>
    internal static long* ContoursSizeField(ContoursTreeBase* tree) => RbSize(tree);
    internal static long* ContoursSizeSlot(ContoursTreeBase* tree) => RbSize(tree);
    internal static long* GetMapSizeRef(WideBlock18* tree) => RbSize(tree);
    internal static long* GetSetSizeRef(WideBlock56* tree) => RbSize(tree);
    internal static long* GetSetSizeSlot(WideBlock56* tree) => RbSize(tree);
    internal static long* GetSetSizeSlot(WideBlock06* tree) => RbSize(tree);
    internal static long* GetSizeRef(StyleSetValue* tree) => RbSize(tree);
    internal static long* GetSizeRef(WideBlock17* tree) => RbSize(tree);
    internal static long* GetSizeRefTwo(WideBlock41* tree) => RbSize(tree);
    internal static long* GetSizeSlot(StyleSetValue* tree) => RbSize(tree);
    internal static long* GetSizeSlot(WideBlock43* tree) => RbSize(tree);
    internal static long* GetSizeSlot(WideBlock17* tree) => RbSize(tree);
    internal static long* GetSizeSlot(WideBlock70* tree) => RbSize(tree);
    internal static long* GetSizeSlot(TreeAllocBase* tree) => RbSize(tree);
    internal static long* GetSizeSlot(WideBlock08* tree) => RbSize(tree);
    internal static long* GetSizeSlotConst(WideBlock43* tree) => RbSize(tree);
    internal static long* GetSizeSlotFromMap(WideBlock70* tree) => RbSize(tree);
    internal static long* GetSizeSlotTwo(WideBlock41* tree) => RbSize(tree);
    internal static long* GetSpacesSizeSlot(WideBlock44* tree) => RbSize(tree);
    internal static long* GetSpacesSizeSlotConst(WideBlock44* tree) => RbSize(tree);
    internal static long* GetTieMethodSizeRef(WideBlock60* tree) => RbSize(tree);
    internal static long* GetTieMethodSizeSlot(WideBlock60* tree) => RbSize(tree);
    internal static long* GetTreeSizeRef(WideBlock59* tree) => RbSize(tree);
    internal static long* GetWindowsSizeSlot(WideBlock71* tree) => RbSize(tree);
    internal static long* GetWindowsSizeSlotFromMap(WideBlock71* tree) => RbSize(tree);
    internal static long* RendersSizeSlot(WideBlock54* tree) => RbSize(tree);
    internal static long* RendersSizeValue(WideBlock54* tree) => RbSize(tree);
    internal static long* TreeSizeField(WideBlock05* tree) => RbSize(tree);
    internal static long* TreeSizeRef(WideBlock13* tree) => RbSize(tree);
    internal static long* TreeSizeRef(WideBlock67* tree) => RbSize(tree);
    internal static long* TreeSizeSlot(WideBlock13* tree) => RbSize(tree);
    internal static long* TreeSizeSlot(WideBlock05* tree) => RbSize(tree);
    internal static long* TreeSizeSlot(WideBlock51* tree) => RbSize(tree);
    internal static long* TreeSizeSlot(WideBlock67* tree) => RbSize(tree);
    internal static long* TreeSizeValue(WideBlock51* tree) => RbSize(tree);
    internal static long* ViewSizeRef(WideBlock68* tree) => RbSize(tree);
    internal static long* ViewSizeSlot(WideBlock68* tree) => RbSize(tree);

    // ---- node values (offset 32)
    internal static ContourHandle** ContourValueOf(Block40Part23* node) => RbValue<ContourHandle>(node);
    internal static NativeBuffer32L** ContoursValueOf(ContoursNode* node) => RbValue<NativeBuffer32L>(node);
    internal static FilterSlot** GetNodeValue(Block40Part15* node) => RbValue<FilterSlot>(node);
    internal static KeyValueHandle** GetNodeValue(Block40Part61* node) => RbValue<KeyValueHandle>(node);
    internal static WindowSlot** GetNodeValue(Block40Part88* node) => RbValue<WindowSlot>(node);
    internal static ValueSlot** GetNodeValue(Block40Part18* node) => RbValue<ValueSlot>(node);
    internal static NormalsNative** GetNodeValuePtrTwo(Block40Part59* node) => RbValue<NormalsNative>(node);
    internal static PaperSpacesHandle** GetSpacesKeyOf(Block40Part62* node) => RbValue<PaperSpacesHandle>(node);
    internal static PaperSpacesHandle** GetSpacesNodeValue(Block40Part62* node) => RbValue<PaperSpacesHandle>(node);
    internal static BlockHandle** GetWindowsNodeValue(Block40Part89* node) => RbValue<BlockHandle>(node);
    internal static NodeValue2** KeyOfTreeNode(ValueTree* tree, Block40Part81* node) => RbValue<NodeValue2>(node);
    internal static TreeValue** KeyOfValueNode(TreeContainer2* tree, Block40Part41* node) => RbValue<TreeValue>(node);
    internal static KeyRef** NodeKeySlot(Block40Part74* node) => RbValue<KeyRef>(node);
    internal static RenderPtr** NodeValueOf(Block40Part69* node) => RbValue<RenderPtr>(node);
    internal static TreeValue** NodeValueSlot(Block40Part41* node) => RbValue<TreeValue>(node);
    internal static RendersPtr** RendersNodeValueOf(Block40Part72* node) => RbValue<RendersPtr>(node);
    internal static TieMethodValueRef** TieMethodNodeKeySlot(Block40Part78* node) => RbValue<TieMethodValueRef>(node);
    internal static KeyValueRef** TreeNodeKeySlot(Block40Part77* node) => RbValue<KeyValueRef>(node);
    internal static VertexHandle** TreeNodeKeySlot(Block40Part85* node) => RbValue<VertexHandle>(node);
    internal static NodeValue2** ValueLinkOf(Block40Part81* node) => RbValue<NodeValue2>(node);
    internal static ViewHandle** ViewNodeKeySlot(Block40Part86* node) => RbValue<ViewHandle>(node);

    // ---- node flags: _Isnil (25) where the walks test it, _Color (24) for the other flag
    internal static sbyte* GetBlockIsNil(Block40Part89* node) => RbFlag(node, RbNilOff);
    internal static sbyte* GetIsNilFlag(Block40Part61* node) => RbFlag(node, RbNilOff);
    internal static sbyte* GetKeyNodeNilFlag(Block40Part70* node) => RbFlag(node, RbNilOff);
    internal static sbyte* GetNodeFlag(Block40Part61* node) => RbFlag(node, RbColorOff);
    internal static sbyte* GetNodeColorFlag(Block40Part35* node) => RbFlag(node, RbColorOff);
    internal static sbyte* GetNodeNilFlag(Block40Part88* node) => RbFlag(node, RbNilOff);
    internal static sbyte* GetNodeColorFlagAlias(Block40Part36* node) => RbFlag(node, RbColorOff);
    internal static sbyte* GetNodeNilFlagPtr(Block40Part36* node) => RbFlag(node, RbNilOff);
    internal static sbyte* GetNodeColorFlagTwo(Block40Part59* node) => RbFlag(node, RbColorOff);
    internal static sbyte* GetSetNodeNilFlagPtr(Block40Part74* node) => RbFlag(node, RbNilOff);
    internal static sbyte* GetSpacesIsNilFlag(Block40Part62* node) => RbFlag(node, RbNilOff);
    internal static sbyte* GetWindowsNodeNilFlag(Block40Part89* node) => RbFlag(node, RbNilOff);
    internal static sbyte* GetWindowsNodeColorFlagRaw(Block40Part89* node) => RbFlag(node, RbColorOff);
    internal static sbyte* IsNilFlag(Block40Part72* node) => RbFlag(node, RbNilOff);
    internal static sbyte* IsNilNode2(Block40Part35* node) => RbFlag(node, RbNilOff);
    internal static sbyte* IsNilNodeTwo(Block40Part59* node) => RbFlag(node, RbNilOff);
    /// <summary>
    /// Reads the nil byte at 25, which is set on the head node.
    /// </summary>
    internal static sbyte* IsSpacesHeadNode(Block40Part62* node) => RbFlag(node, RbNilOff);
    internal static sbyte* MapNodeNilFlag(Block40Part55* node) => RbFlag(node, RbNilOff);
    internal static sbyte* ColorFlagFrom(Block40Part81* node) => RbFlag(node, RbColorOff);
    internal static sbyte* NilMarkerOf(Block40Part81* node) => RbFlag(node, RbNilOff);
    internal static sbyte* NodeFlagSlot(Block40Part74* node) => RbFlag(node, RbColorOff);
    /// <summary>
    /// Reads the color byte at 24, not the nil byte at 25.
    /// </summary>
    internal static sbyte* NodeHeadFlag(Block40Part69* node) => RbFlag(node, RbColorOff);
    internal static sbyte* NodeHeadFlagPtr(Block40Part41* node) => RbFlag(node, RbColorOff);
    internal static sbyte* NodeIsNilPtr(Block40Part41* node) => RbFlag(node, RbNilOff);
    internal static sbyte* NodeIsNilSlot(Block40Part74* node) => RbFlag(node, RbNilOff);
    internal static sbyte* NodeNilFlag(Block40Part69* node) => RbFlag(node, RbNilOff);
    internal static sbyte* RendersNodeNilFlag(Block40Part72* node) => RbFlag(node, RbNilOff);
    internal static sbyte* TreeColorFlagFrom(Block40Part23* node) => RbFlag(node, RbColorOff);
    internal static sbyte* TreeNilMarkerOf(Block40Part23* node) => RbFlag(node, RbNilOff);
    internal static sbyte* TreeNodeFlagSlot(Block40Part77* node) => RbFlag(node, RbColorOff);
    internal static sbyte* TreeNodeHeadFlagPtr(Block40Part85* node) => RbFlag(node, RbColorOff);
    internal static sbyte* TreeNodeIsNil(Block40Part85* node) => RbFlag(node, RbNilOff);
    internal static sbyte* TreeNodeIsNilSlot(Block40Part77* node) => RbFlag(node, RbNilOff);
    internal static sbyte* ViewNodeIsNil(Block40Part86* node) => RbFlag(node, RbNilOff);

    // ---- node links: _Left (0)
    internal static Block40Part89** GetBlockLeft(Block40Part89* node) => RbSlot(node, RbLeftOff);
    internal static Block40Part89** GetBlockLeftSlot(Block40Part89* node) => RbSlot(node, RbLeftOff);
    internal static Block40Part70** GetKeyNodeLeftChildPtr(Block40Part70* node) => RbSlot(node, RbLeftOff);
    internal static Block40Part70** GetKeyNodeLeftSlot(Block40Part70* node) => RbSlot(node, RbLeftOff);
    internal static Block40Part55** GetMapLeftChildSlot(Block40Part55* node) => RbSlot(node, RbLeftOff);
    internal static Block40Part55** GetMapNodeLinkSlot(Block40Part55* node) => RbSlot(node, RbLeftOff);
    internal static Block40Part62** GetSpacesChildSlot(Block40Part62* node) => RbSlot(node, RbLeftOff);
    internal static Block40Part62** GetSpacesLeftLink(Block40Part62* node) => RbSlot(node, RbLeftOff);
    /// <summary>
    /// _Left sits at offset 0, so this slot has the same address as the node itself.
    /// </summary>
    internal static Block40Part72** NodeAsSlot(Block40Part72* node) => RbSlot(node, RbLeftOff);
    internal static Block40Part72** LeftSlot(Block40Part72* node) => RbSlot(node, RbLeftOff);

    // ---- node links: _Parent (8)
    internal static Block40Part89** GetBlockParent(Block40Part89* node) => RbSlot(node, RbParentOff);
    internal static Block40Part89** GetBlockParentSlot(Block40Part89* node) => RbSlot(node, RbParentOff);
    internal static Block40Part70** GetKeyNodeParentPtr(Block40Part70* node) => RbSlot(node, RbParentOff);
    internal static Block40Part70** GetKeyNodeParentSlot(Block40Part70* node) => RbSlot(node, RbParentOff);
    internal static Block40Part55** GetMapParentSlot(Block40Part55* node) => RbSlot(node, RbParentOff);
    internal static Block40Part39** GetNodeParentLink(Block40Part39* node) => RbSlot(node, RbParentOff);
    internal static Block40Part88** GetNodeParentLink(Block40Part88* node) => RbSlot(node, RbParentOff);
    internal static Block40Part35** GetParentLink2(Block40Part35* node) => RbSlot(node, RbParentOff);
    internal static Block40Part59** GetParentLinkTwo(Block40Part59* node) => RbSlot(node, RbParentOff);
    internal static Block40Part61** GetParentSlot(Block40Part61* node) => RbSlot(node, RbParentOff);
    internal static Block40Part36** GetParentPtr(Block40Part36* node) => RbSlot(node, RbParentOff);
    internal static Block40Part74** GetSetParentPtr(Block40Part74* node) => RbSlot(node, RbParentOff);
    internal static Block40Part62** GetSpacesParentLink(Block40Part62* node) => RbSlot(node, RbParentOff);
    internal static Block40Part62** GetSpacesParentSlotOf(Block40Part62* node) => RbSlot(node, RbParentOff);
    internal static Block40Part89** GetWindowsNodeParentLink(Block40Part89* node) => RbSlot(node, RbParentOff);
    internal static Block40Part55** MapNodeParentSlot(Block40Part55* node) => RbSlot(node, RbParentOff);
    internal static Block40Part74** NodeParentSlot(Block40Part74* node) => RbSlot(node, RbParentOff);
    internal static Block40Part69** NodeParentSlot(Block40Part69* node) => RbSlot(node, RbParentOff);
    internal static Block40Part81** ParentLinkOf(Block40Part81* node) => RbSlot(node, RbParentOff);
    internal static Block40Part72** RendersNodeParentSlot(Block40Part72* node) => RbSlot(node, RbParentOff);
    internal static Block40Part72** ParentSlot(Block40Part72* node) => RbSlot(node, RbParentOff);
    internal static Block40Part23** TreeParentLinkOf(Block40Part23* node) => RbSlot(node, RbParentOff);
    internal static Block40Part85** TreeNodeParentPtr(Block40Part85* node) => RbSlot(node, RbParentOff);
    internal static Block40Part77** TreeNodeParentSlot(Block40Part77* node) => RbSlot(node, RbParentOff);
    internal static Block40Part86** ViewNodeParentPtr(Block40Part86* node) => RbSlot(node, RbParentOff);

    // ---- node links: _Right (16)
    internal static Block40Part89** GetBlockRight(Block40Part89* node) => RbSlot(node, RbRightOff);
    internal static Block40Part89** GetBlockRightSlot(Block40Part89* node) => RbSlot(node, RbRightOff);
    internal static Block40Part70** GetKeyNodeRightChildPtr(Block40Part70* node) => RbSlot(node, RbRightOff);
    internal static Block40Part70** GetKeyNodeRightSlot(Block40Part70* node) => RbSlot(node, RbRightOff);
    internal static Block40Part36** GetRightChildPtr(Block40Part36* node) => RbSlot(node, RbRightOff);
    internal static Block40Part35** GetRightLink2(Block40Part35* node) => RbSlot(node, RbRightOff);
    internal static Block40Part59** GetRightLinkTwo(Block40Part59* node) => RbSlot(node, RbRightOff);
    internal static Block40Part61** GetRightSlot(Block40Part61* node) => RbSlot(node, RbRightOff);
    internal static Block40Part55** GetMapRightChildSlot(Block40Part55* node) => RbSlot(node, RbRightOff);
    internal static Block40Part88** GetNodeRightLink(Block40Part88* node) => RbSlot(node, RbRightOff);
    internal static Block40Part74** GetSetRightChildPtr(Block40Part74* node) => RbSlot(node, RbRightOff);
    internal static Block40Part62** GetSpacesRightLink(Block40Part62* node) => RbSlot(node, RbRightOff);
    internal static Block40Part62** GetSpacesRightSlotOf(Block40Part62* node) => RbSlot(node, RbRightOff);
    internal static Block40Part89** GetWindowsNodeRightLink(Block40Part89* node) => RbSlot(node, RbRightOff);
    internal static Block40Part81** RightLinkOf(Block40Part81* node) => RbSlot(node, RbRightOff);
    internal static Block40Part41** RightLinkPtr(Block40Part41* node) => RbSlot(node, RbRightOff);
    internal static Block40Part72** RightSlot(Block40Part72* node) => RbSlot(node, RbRightOff);
    internal static Block40Part55** MapNodeRightSlot(Block40Part55* node) => RbSlot(node, RbRightOff);
    internal static Block40Part74** NodeRightSlot(Block40Part74* node) => RbSlot(node, RbRightOff);
    internal static Block40Part69** NodeRightSlot(Block40Part69* node) => RbSlot(node, RbRightOff);
    internal static Block40Part72** RendersNodeRightSlot(Block40Part72* node) => RbSlot(node, RbRightOff);
    internal static Block40Part23** TreeRightLinkOf(Block40Part23* node) => RbSlot(node, RbRightOff);
    internal static Block40Part85** TreeNodeRightPtr(Block40Part85* node) => RbSlot(node, RbRightOff);
    internal static Block40Part77** TreeNodeRightSlot(Block40Part77* node) => RbSlot(node, RbRightOff);
    internal static Block40Part86** ViewNodeRightPtr(Block40Part86* node) => RbSlot(node, RbRightOff);
}
