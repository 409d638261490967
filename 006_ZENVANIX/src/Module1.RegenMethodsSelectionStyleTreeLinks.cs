using System.Runtime.InteropServices;

// Module1.RegenMethodsAndSelectionTrees.cs and Module1.StyleTrees.cs trees: Block40Part67 (RightLink right, ParentLink parent), Block40Part68
// (RegenMethods: RightLink right, ParentLink parent), Block40Part73 (Selection: RightLink right, ParentLink parent),
// Block40Part75 (style values: RightLink right, ParentLink parent) and Block40Part76 (Styles holders).
internal partial class Module1
{
	/// <summary>
	/// Marked U1 so the result crosses as a single byte. self is not used and RbIsLess gets a null
	/// context, so the result depends only on the two keys.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKeyLess(ValueHandle* self, KeyHandle** _Left, KeyHandle** _Right) => RbIsLess(null, _Left, _Right);
	/// <summary>
	/// Every node type here reaches its links and flags through the shared RbLeftOff, RbRightOff,
	/// RbParentOff, RbNilOff and RbColorOff offsets, so all these trees keep one node layout.
	/// Changing an offset moves that field for every tree at once.
	/// </summary>
	internal static unsafe Block40Part67** LeftLink(Block40Part67* _Pnode) => RbSlot(_Pnode, RbLeftOff);
	internal static unsafe Block40Part67** ParentLink(Block40Part67* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* IsNilFlag(Block40Part67* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe void FreeNodes(Allocator* _Al, Block40Part67* _Ptr, ulong _Count) => RbFree(_Ptr, _Count);
	/// <summary>
	/// This is a plain cast with no offset added, so it relies on the allocator sitting at the
	/// start of WideBlock49.
	/// </summary>
	internal static unsafe Allocator* AsAllocator(WideBlock49* self) => (Allocator*)self;
	internal static unsafe Block40Part67** RightLink(Block40Part67* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part67* MinNode(Block40Part67* _Pnode) => (Block40Part67*)RbMin((byte*)_Pnode);
	/// <summary>
	/// This returns the very slot it was given; nothing is copied.
	/// </summary>
	internal static unsafe Block40Part67** PassLink(Block40Part67** _Val) => _Val;
	/// <summary>A link slot holds a plain pointer: nothing to destroy.</summary>
	internal static unsafe void DestroyLink(Allocator* _Al, Block40Part67** _Ptr) { }
	internal static unsafe void InitTreeData(agv* self) => RbZero(self);
	internal static unsafe Block40Part67* BuyNode(WideBlock49* self, KeyHandle** _Val) => (Block40Part67*)RbBuyNode(self, _Val);
	internal static unsafe NativeBlock039* AsNativeBlock039(NativeBlock129* self) => (NativeBlock039*)self;

	internal static unsafe void ReleaseComSlot(KeyValueHandle2* self) => RbReleaseSlot(self);
	/// <summary>
	/// The value slot holds a pointer to the stored handle, not the handle itself.
	/// </summary>
	internal static unsafe KeyValueHandle2** NodeValueSlot(Block40Part68* _Pnode) => RbValue<KeyValueHandle2>(_Pnode);
	internal static unsafe long* SizeSlot(WideBlock50* self) => RbSize(self);
	/// <summary>
	/// These overloads differ only by node pointer type, so each tree picks its own set at compile
	/// time while sharing the Rb helpers underneath.
	/// </summary>
	internal static unsafe Block40Part68** RightLink(Block40Part68* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part68** ParentLink(Block40Part68* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* IsNilFlag(Block40Part68* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe void InitTree(WideBlock50* self, Comparator* _Parg) => RbInitTree(self);
	internal static unsafe sbyte* ColorFlag(Block40Part68* _Pnode) => RbFlag(_Pnode, RbColorOff);
	internal static unsafe Block40Part68* BuyHeadNode(WideBlock50* self) => (Block40Part68*)RbBuyHead();
	internal static unsafe void InsertKeyCore(TreeHandle2* self, RecordBlock045* result, KeyValueHandle2** _Keyval) => RbInsert(self, result, false, _Keyval, null);
	internal static unsafe void InsertNodeAt(TreeHandle2* self, RecordBlock044* result, [MarshalAs(UnmanagedType.U1)] bool _Leftish, KeyValueHandle2** _Val, NilTag tag) => RbInsert(self, result, false, _Val, null);
	internal static unsafe void InitTreeData(NodeList* self) => RbZero(self);
	internal static unsafe Block40Part68* BuyNode(WideBlock50* self, KeyValueHandle2** _Val) => (Block40Part68*)RbBuyNode(self, _Val);

	internal static unsafe void ReleaseComSlot(SelectionHandle* self) => RbReleaseSlot(self);
	internal static unsafe SelectionHandle** NodeValueSlot(Block40Part73* _Pnode) => RbValue<SelectionHandle>(_Pnode);
	internal static unsafe long* SizeSlot(WideBlock55* self) => RbSize(self);
	internal static unsafe Block40Part73** RightLink(Block40Part73* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part73** ParentLink(Block40Part73* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* IsNilFlag(Block40Part73* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe void InitTree(WideBlock55* self, KeyComparator* _Parg) => RbInitTree(self);
	internal static unsafe sbyte* ColorFlag(Block40Part73* _Pnode) => RbFlag(_Pnode, RbColorOff);
	internal static unsafe Block40Part73* BuyHeadNode(WideBlock55* self) => (Block40Part73*)RbBuyHead();
	internal static unsafe void InsertKeyCore(MapBase* self, RecordBlock055* result, SelectionHandle** _Keyval) => RbInsert(self, result, false, _Keyval, null);
	internal static unsafe void InsertNodeAt(MapBase* self, RecordBlock054* result, [MarshalAs(UnmanagedType.U1)] bool _Leftish, SelectionHandle** _Val, NilTag nil) => RbInsert(self, result, false, _Val, null);
	internal static unsafe void InitTreeData(SetNodeList* self) => RbZero(self);
	internal static unsafe Block40Part73* BuyNode(WideBlock55* self, SelectionHandle** _Val) => (Block40Part73*)RbBuyNode(self, _Val);

	internal static unsafe void ReleaseComSlot(NodeValue* self) => RbReleaseSlot(self);
	internal static unsafe NodeValue** NodeValueSlot(Block40Part75* _Pnode) => RbValue<NodeValue>(_Pnode);
	internal static unsafe long* SizeSlot(WideBlock57* self) => RbSize(self);
	internal static unsafe Block40Part75** RightLink(Block40Part75* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part75** ParentLink(Block40Part75* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* IsNilFlag(Block40Part75* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe void InitTree(WideBlock57* self, KeyComparatorBase* _Parg) => RbInitTree(self);
	internal static unsafe sbyte* ColorFlag(Block40Part75* _Pnode) => RbFlag(_Pnode, RbColorOff);
	internal static unsafe Block40Part75* BuyHeadNode(WideBlock57* self) => (Block40Part75*)RbBuyHead();
	internal static unsafe void InsertKeyCore(StyleTree* self, RecordBlock059* result, NodeValue** _Keyval) => RbInsert(self, result, false, _Keyval, null);
	internal static unsafe void InsertNodeAt(StyleTree* self, RecordBlock058* result, [MarshalAs(UnmanagedType.U1)] bool _Leftish, NodeValue** _Val, NilTag nil) => RbInsert(self, result, false, _Val, null);
	internal static unsafe void InitTreeData(TreeListBase* self) => RbZero(self);
	internal static unsafe Block40Part75* BuyNode(WideBlock57* self, NodeValue** _Val) => (Block40Part75*)RbBuyNode(self, _Val);

	// Styles tree: head links HeadParentLink root, HeadLeftLink leftmost, HeadRightLink rightmost.
	internal static unsafe void ReleaseComSlot(StylesHolder* self) => RbReleaseSlot(self);
	/// <summary>Steps the iterator to the next node in key order; the head (end) stays put.</summary>
	internal static unsafe void StepNext(EightByteRecord60* self) => RbStep(self);
	/// <summary>
	/// Only the first 8 bytes are compared, the word where InitIterator stores the node pointer.
	/// Two iterators on the same node are equal whatever the rest of their state holds.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorEquals(Block8Part14* self, Block8Part14* _Right) => *(long*)self == *(long*)_Right;
	/// <summary>
	/// The node pointer goes into the iterator's first 8 bytes, the word IteratorEquals reads.
	/// </summary>
	internal static unsafe void InitIterator(Block8Part14* self, Block40Part76* _Pnode, void* _Plist)
	{
		*(Block40Part76**)self = _Pnode;
		InitIteratorBase((_Iterator_base0*)self, _Plist);
	}
	internal static unsafe StylesHolder** NodeValueSlot(Block40Part76* _Pnode) => RbValue<StylesHolder>(_Pnode);
	internal static unsafe long* SizeSlot(WideBlock58* self) => RbSize(self);
	/// <summary>
	/// The head node is the end position of the tree.
	/// </summary>
	internal static unsafe Block40Part76** HeadSlot(WideBlock58* self) => RbHeadOf<Block40Part76>(self);
	internal static unsafe void* AsVoidPointer(WideBlock58* self) => self;
	internal static unsafe Block40Part76** HeadParentLink(StylesContainer* self) => RbHeadLink<Block40Part76>(self, RbParentOff);
	internal static unsafe Block40Part76** HeadRightLink(StylesContainer* self) => RbHeadLink<Block40Part76>(self, RbRightOff);
	internal static unsafe Block40Part76** HeadLeftLink(StylesContainer* self) => RbHeadLink<Block40Part76>(self, RbLeftOff);
	/// <summary>
	/// Only _Rootnode reaches RbEraseTree; self is not passed on.
	/// </summary>
	internal static unsafe void EraseSubtree(StylesContainer* self, Block40Part76* _Rootnode) => RbEraseTree((byte*)_Rootnode);
}
