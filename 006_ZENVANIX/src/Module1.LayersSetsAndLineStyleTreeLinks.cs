using System.Runtime.InteropServices;

// Module1.LayersSetsAndLineStyleTrees.cs trees: Block40Part45 (LayersSets values) and Block40Part46 (LineStyle values).
// Both walk forward down RightLink (right), climb ParentLink (parent); offset 0 is the left link.
internal partial class Module1
{
	/// <summary>
	/// Each helper in this group forwards to a shared Rb routine with the Block40Part45 node type.
	/// The group below repeats it for Block40Part46.
	/// </summary>
	internal static unsafe void ReleaseComSlot(TreeKeyValue* slot) => RbReleaseSlot(slot);
	internal static unsafe TreeKeyValue** NodeValueSlot(Block40Part45* _Pnode) => RbValue<TreeKeyValue>(_Pnode);
	internal static unsafe long* SizeSlot(WideBlock27* head) => RbSize(head);
	/// <summary>
	/// Offset 0 holds the left link, so only the right and parent links need an offset constant.
	/// GetNodeLinkBase reaches the left link by a plain cast.
	/// </summary>
	internal static unsafe Block40Part45** RightLink(Block40Part45* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part45** ParentLink(Block40Part45* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* IsNilFlag(Block40Part45* _Pnode) => RbFlag(_Pnode, RbNilOff);
	/// <summary>
	/// _Parg is not passed on: RbInitTree receives only the head.
	/// </summary>
	internal static unsafe void InitTree(WideBlock27* head, TreeComparator* _Parg) => RbInitTree(head);
	internal static unsafe sbyte* ColorFlag(Block40Part45* _Pnode) => RbFlag(_Pnode, RbColorOff);
	/// <summary>
	/// head is not used, since RbBuyHead takes no arguments.
	/// </summary>
	internal static unsafe Block40Part45* BuyHeadNode(WideBlock27* head) => (Block40Part45*)RbBuyHead();
	/// <summary>
	/// Both insert overloads give RbInsert false and a null last argument, so _Leftish and tag
	/// never reach it.
	/// </summary>
	internal static unsafe void InsertKeyCore(TreeContainer3* tree, TreeInsertResult2* insertResult, TreeKeyValue** _Keyval) => RbInsert(tree, insertResult, false, _Keyval, null);
	internal static unsafe void InsertNodeAt(TreeContainer3* tree, TreeEmplaceResult* insertResult, [MarshalAs(UnmanagedType.U1)] bool _Leftish, TreeKeyValue** _Val, NilTag tag) => RbInsert(tree, insertResult, false, _Val, null);
	internal static unsafe void InitTreeData(SixteenByteRecord45* pair) => RbZero(pair);
	internal static unsafe Block40Part45* BuyNode(WideBlock27* head, TreeKeyValue** _Val) => (Block40Part45*)RbBuyNode(head, _Val);

	internal static unsafe void ReleaseComSlot(LineTreeKeyValue* slot) => RbReleaseSlot(slot);
	internal static unsafe LineTreeKeyValue** NodeValueSlot(Block40Part46* _Pnode) => RbValue<LineTreeKeyValue>(_Pnode);
	internal static unsafe long* SizeSlot(WideBlock28* head) => RbSize(head);
	internal static unsafe Block40Part46** RightLink(Block40Part46* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part46** ParentLink(Block40Part46* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* IsNilFlag(Block40Part46* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe void InitTree(WideBlock28* head, LineTreeComparator* _Parg) => RbInitTree(head);
	internal static unsafe sbyte* ColorFlag(Block40Part46* _Pnode) => RbFlag(_Pnode, RbColorOff);
	internal static unsafe Block40Part46* BuyHeadNode(WideBlock28* head) => (Block40Part46*)RbBuyHead();
	internal static unsafe void InsertKeyCore(LineTreeContainer* tree, RecordBlock001* insertResult, LineTreeKeyValue** _Keyval) => RbInsert(tree, insertResult, false, _Keyval, null);
	internal static unsafe void InsertNodeAt(LineTreeContainer* tree, LineTreeEmplaceResult* insertResult, [MarshalAs(UnmanagedType.U1)] bool _Leftish, LineTreeKeyValue** _Val, NilTag tag) => RbInsert(tree, insertResult, false, _Val, null);
	internal static unsafe Block40Part46** PassLink(Block40Part46** source) => source;
	/// <summary>
	/// Copies the pointer value, so _Ptr and source then hold the same node.
	/// </summary>
	internal static unsafe void ConstructLink(LineTreeAllocatorTraits* _Al, Block40Part46** _Ptr, Block40Part46** source) => *_Ptr = *source;
	internal static unsafe void InitTreeData(SixteenByteRecord46* pair) => RbZero(pair);
	/// <summary>The node allocator is stateless: constructing it sets nothing.</summary>
	internal static unsafe void ConstructAllocator(LineTreeNodeAllocator* allocator) { }
	/// <summary>The stored LineStyle pointer is a raw copy: destroying it releases nothing.</summary>
	internal static unsafe void DestroyValue(LineTreeAllocatorTraits* _Al, LineTreeKeyValue** _Ptr) { }
	/// <summary>A link slot holds a plain pointer: nothing to destroy.</summary>
	internal static unsafe void DestroyLink(LineTreeAllocatorTraits* _Al, Block40Part46** _Ptr) { }
}
