/*
 * Implements the node-level operations of two search trees ordered by address, whose keys are
 * slots holding PRILENOR.Filter and PRILENOR.Filters interface pointers, plus helpers for a third
 * tree of Block40Part11 nodes. For each tree the helpers reach the object's head-node slot at the
 * object's own address through plain casts. The head's parent, left and right links hold the root,
 * leftmost and rightmost nodes, and a node whose nil flag is set marks the end. Iterators keep a
 * node pointer in their first 8 bytes, which the advance and normalize routines move to the
 * successor or predecessor. Lower-bound search, subtree destruction and reset walk the links
 * directly. Small factories wrap native interface pointers in ZENVANIX.Filter, Filters and
 * FiltersEnum objects.
 */
using System.Runtime.InteropServices;
using NativeInterop;

internal partial class Module1
{
	internal unsafe static HeadNodeRef* CastToNodeAlloc(NativeBlock073* _Rhs)
	{
		HeadNodeRef* _Result = (HeadNodeRef*)_Rhs;
		return _Result;
	}

	/// <summary>
	/// Forwards to FreeValueSlot, whose body is empty, so releasing a value slot leaves its memory
	/// and contents as they were.
	/// </summary>
	internal unsafe static void ReleaseValueSlot(NodeAllocator7* _Al, NativeBuffer32M** _Ptr)
	{
		FreeValueSlot(_Al, _Ptr);
	}

	/// <summary>
	/// Forwards to FreePairSlot, which has an empty body, so the slot is left untouched.
	/// </summary>
	internal unsafe static void ReleasePairSlot(NodeAllocator7* _Al, Block40Part11** _Ptr)
	{
		FreePairSlot(_Al, _Ptr);
	}

	internal unsafe static HeadNodeRef* PassThroughHeadRef(HeadNodeRef* _Arg)
	{
		HeadNodeRef* _Result = _Arg;
		return _Result;
	}

	/// <summary>
	/// Prepares a head block in place. ClearHeadLinks only passes the pointer through, so the real
	/// work is InitSentinelTree on the same address. The tag argument is ignored, and the block is
	/// returned for chaining.
	/// </summary>
	internal unsafe static NativeRecord112* InitHeadNode(NativeRecord112* _Al, _Zero_then_variadic_args_t __unnamed003)
	{
		ClearHeadLinks((HeadLinks*)_Al);
		InitSentinelTree((SixteenByteRecord11*)_Al);
		return _Al;
	}

	internal unsafe static Block40Part11** PassThroughPairSlot(Block40Part11** _Arg)
	{
		Block40Part11** _Result = _Arg;
		return _Result;
	}

	/// <summary>
	/// Stores the pointer held in *_Val into the 8-byte slot at _Ptr through AllocPairSlot; the
	/// allocator argument takes no part in the store.
	/// </summary>
	internal unsafe static void AssignPairSlot(NodeAllocator7* _Al, Block40Part11** _Ptr, Block40Part11** _Val)
	{
		AllocPairSlot(_Al, _Ptr, PassThroughPairSlot(_Val));
	}

	/// <summary>
	/// Moves the handle one step back in order through DetachSubtree, changes it in place, and
	/// returns the same pointer.
	/// </summary>
	internal unsafe static NarrowBlock11* ResetNodeHandle(NarrowBlock11* _Al)
	{
		DetachSubtree((Block8Part39*)_Al);
		NarrowBlock11* _Result = _Al;
		return _Result;
	}

	/// <summary>
	/// Has no effect on the links: PassThroughAllocator returns its argument and the result is
	/// discarded.
	/// </summary>
	internal unsafe static HeadLinks* ClearHeadLinks(HeadLinks* _Al)
	{
		PassThroughAllocator((NodeAllocator7*)_Al);
		return _Al;
	}

	internal unsafe static void DestroyEmptyPairTree(PairTree* _Al, NilTag __unnamed000)
	{
	}

	/// <summary>
	/// Steps the node pointer stored at _Pnode to its in-order predecessor. It has the same
	/// structure as NormalizeIteratorBase, but uses the GetIsNilTree, GetRightSlotTree,
	/// NodeLinkCastTree and GetParentSlotTree accessors.
	/// </summary>
	internal unsafe static Block8Part39* DetachSubtree(Block8Part39* _Pnode)
	{
		Block40Part11* _Pnode_1;
		// A nil head node moves to the node its right slot names. Otherwise, if the link read by
		// NodeLinkCastTree leads to a real node, the result is the rightmost node of that subtree.
		if (*GetIsNilTree(*(Block40Part11**)_Pnode) != 0)
		{
			*(Block40Part11**)_Pnode = *GetRightSlotTree(*(Block40Part11**)_Pnode);
		}
		else if (*GetIsNilTree(*NodeLinkCastTree(*(Block40Part11**)_Pnode)) == 0)
		{
			*(Block40Part11**)_Pnode = FindRightmostNodeTree(*NodeLinkCastTree(*(Block40Part11**)_Pnode));
		}
		else
		{
			// With no real subtree on that side, climb while the current node is the
			// NodeLinkCastTree child of its parent, and stop at a nil parent.
			for (; ; )
			{
				_Pnode_1 = *GetParentSlotTree(*(Block40Part11**)_Pnode);
				if (*GetIsNilTree(_Pnode_1) != 0 || *(Block40Part11**)_Pnode != *NodeLinkCastTree(_Pnode_1))
				{
					break;
				}
				*(Block40Part11**)_Pnode = _Pnode_1;
			}
			// After the climb, a real node is replaced by the parent where the climb stopped,
			// which is the nil head when the start was the first node in order.
			if (*GetIsNilTree(*(Block40Part11**)_Pnode) == 0)
			{
				*(Block40Part11**)_Pnode = _Pnode_1;
			}
		}
		return _Pnode;
	}

	internal unsafe static NodeAllocator7* PassThroughAllocator(NodeAllocator7* _Al)
	{
		return _Al;
	}

	internal unsafe static NativeBuffer32M** PassThroughValueSlot(NativeBuffer32M** _Arg)
	{
		NativeBuffer32M** _Result = _Arg;
		return _Result;
	}

	/// <summary>
	/// Empty body: destroying a value slot does nothing.
	/// </summary>
	internal unsafe static void FreeValueSlot(NodeAllocator7* _Al, NativeBuffer32M** _Ptr)
	{
	}

	internal unsafe static NarrowBlock11* PassThroughNodeHandle(NarrowBlock11* _Arg)
	{
		NarrowBlock11* _Result = _Arg;
		return _Result;
	}

	internal unsafe static void FreePairSlot(NodeAllocator7* _Al, Block40Part11** _Ptr)
	{
	}

	/// <summary>
	/// PlacementNew yields the 8-byte location at _Ptr. When that location is non-null, the pointer
	/// in *_Val is written there, so _Ptr ends up naming the same node as _Val.
	/// </summary>
	internal unsafe static void AllocPairSlot(NodeAllocator7* _Al, Block40Part11** _Ptr, Block40Part11** _Val)
	{
		Block40Part11** _Obj;
		if ((_Obj = (Block40Part11**)PlacementNew(8uL, (void*)_Ptr)) != null)
		{
			*_Obj = *PassThroughPairSlot(_Val);
		}
	}

	/// <summary>
	/// Returns the constant from GetMaxNodeCount through CountHeadNodes and GetAllocatorMaxSize.
	/// The tree's contents are never read, so every tree gets the same result.
	/// </summary>
	internal unsafe static ulong GetPairTreeSize(PairTree* _Al)
	{
		NilTag __unnamed000 = default(NilTag);
		ulong _Result = CountHeadNodes(CastToHeadLinks((TreeHeadBase*)_Al), __unnamed000);
		return _Result;
	}

	internal unsafe static ulong CountHeadNodes(HeadLinks* _Al, NilTag __unnamed000)
	{
		ulong _Result = GetAllocatorMaxSize((NodeAllocator7*)_Al);
		return _Result;
	}

	/// <summary>
	/// Both steps are plain casts, so the returned pointer is the tree's own address.
	/// </summary>
	internal unsafe static HeadLinks* CastToHeadLinks(TreeHeadBase* _Pnode)
	{
		HeadLinks* _Result = CastToHeadNode(CastBaseToTreeAlt((NativeBlock073*)_Pnode));
		return _Result;
	}

	internal unsafe static HeadLinks* CastToHeadNode(NativeRecord112* _Param0)
	{
		HeadLinks* _Result = (HeadLinks*)_Param0;
		return _Result;
	}

	internal unsafe static ulong GetAllocatorMaxSize(NodeAllocator7* _Al)
	{
		ulong _Result = GetMaxNodeCount(_Al);
		return _Result;
	}

	/// <summary>
	/// Returns a fixed constant no matter which allocator is passed; _Al is never read.
	/// </summary>
	internal unsafe static ulong GetMaxNodeCount(NodeAllocator7* _Al)
	{
		ulong _Result = 461168601842738790uL;
		return _Result;
	}

	/// <summary>
	/// Hands the value-slot pointer to BuyValueNode on the tree head and returns the node it gives
	/// back; the tag argument is ignored.
	/// </summary>
	internal unsafe static Block40Part11* InsertValueNode(PairTree* _Pnodeparent, NilTag __unnamed000, NativeBuffer32M** _Val)
	{
		Block40Part11* _Result = BuyValueNode((TreeHeadBase*)_Pnodeparent, PassThroughValueSlot(_Val));
		return _Result;
	}

	internal unsafe static NarrowBlock11* PassThroughNodeRef(NarrowBlock11* _Arg)
	{
		NarrowBlock11* _Result = _Arg;
		return _Result;
	}

	/// <summary>
	/// Releases a single node. Its three link fields go through DeallocateSlotTree, then the node
	/// itself goes to DeallocateNodeTree with a count of 1. Child nodes are not visited.
	/// </summary>
	internal unsafe static void ErasePairNodeTree(TreeHeadBase* _Al, Block40Part11* _Pnode)
	{
		DeallocateSlotTree(GetNodeAllocatorTree(_Al), IdentitySlotTree(GetLeftChildLinkTree(_Pnode)));
		DeallocateSlotTree(GetNodeAllocatorTree(_Al), IdentitySlotTree(GetParentLinkTree(_Pnode)));
		DeallocateSlotTree(GetNodeAllocatorTree(_Al), IdentitySlotTree(GetRightChildLinkTree(_Pnode)));
		DeallocateNodeTree(GetNodeAllocatorTree(_Al), _Pnode, 1uL);
	}

	/// <summary>
	/// Builds the value slot at _Ptr from *_Val through ConstructValueSlot and AllocValueSlot,
	/// treating the head block as the allocator.
	/// </summary>
	internal unsafe static void ConstructPairValue(HeadLinks* _Al, NativeBuffer32M** _Ptr, NativeBuffer32M** _Val)
	{
		ConstructValueSlot((NodeAllocator7*)_Al, _Ptr, PassThroughValueSlot(_Val));
	}

	internal unsafe static void ConstructValueSlot(NodeAllocator7* _Al, NativeBuffer32M** _Ptr, NativeBuffer32M** _Val)
	{
		AllocValueSlot(_Al, _Ptr, PassThroughValueSlot(_Val));
	}

	/// <summary>
	/// Same in-place pattern as AllocPairSlot: write *_Val into the 8-byte location PlacementNew
	/// returns for _Ptr, unless that location is null.
	/// </summary>
	internal unsafe static void AllocValueSlot(NodeAllocator7* _Al, NativeBuffer32M** _Ptr, NativeBuffer32M** _Val)
	{
		NativeBuffer32M** _Obj;
		if ((_Obj = (NativeBuffer32M**)PlacementNew(8uL, (void*)_Ptr)) != null)
		{
			*_Obj = *PassThroughValueSlot(_Val);
		}
	}

	/// <summary>
	/// Wraps the native Filter pointer and the bXApp flag in a new ZENVANIX.Filter, passing pObj on
	/// unchanged.
	/// </summary>
	internal unsafe static ZENVANIX.Filter CreateComFilter(PRILENOR.Filter* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		ZENVANIX.Filter _Result = null;
		_Result = new ZENVANIX.Filter(pObj, bXApp);
		return _Result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorsNotEqual(NarrowBlock15* _Left, NarrowBlock15* _Right)
	{
		bool _Result = !IteratorsEqual(_Left, _Right);
		return _Result;
	}

	/// <summary>
	/// Moves the iterator to its in-order successor in place via AdvanceIteratorBase and returns
	/// the same iterator.
	/// </summary>
	internal unsafe static NarrowBlock15* AdvanceTreeIterator(NarrowBlock15* _Arg)
	{
		AdvanceIteratorBase((Block8Part43*)_Arg);
		NarrowBlock15* _Result = _Arg;
		return _Result;
	}

	/// <summary>
	/// Reads the node pointer from the iterator's first 8 bytes and returns the address of that
	/// node's key slot from GetNodeValue.
	/// </summary>
	internal unsafe static FilterSlot** DereferenceTreeIterator(NarrowBlock15* _Left)
	{
		FilterSlot** _Result = GetNodeValue(*(Block40Part15**)_Left);
		return _Result;
	}

	/// <summary>
	/// Empties the tree. All real nodes are freed from the root down; then the root, leftmost and
	/// rightmost links are pointed back at the head node and the count is set to 0. The root link
	/// must be read before it is overwritten, so the destroy call comes first. Afterwards
	/// GetTreeBegin and GetTreeEnd return equal iterators.
	/// </summary>
	internal unsafe static void ResetOrderedTree(OrderedTree* __that)
	{
		DestroyTreeSubtree(__that, *GetRootLink(__that));
		*GetRootLink(__that) = *GetHeadNodeLinks((TreeHeadLinks*)__that);
		*GetLeftmostLink(__that) = *GetHeadNodeLinks((TreeHeadLinks*)__that);
		*GetRightmostLink(__that) = *GetHeadNodeLinks((TreeHeadLinks*)__that);
		*(long*)GetHeadSizeSlot((TreeHeadLinks*)__that) = 0L;
	}

	/// <summary>
	/// Reads the element count as a signed 64-bit value and reinterprets it as unsigned, so a
	/// negative stored value would come back as a very large count.
	/// </summary>
	internal unsafe static ulong GetOrderedTreeSize(OrderedTree* _Left)
	{
		ulong _Result = (ulong)*(long*)GetTreeSizeSlot((TreeHeadLinks*)_Left);
		return _Result;
	}

	/// <summary>
	/// Begins at the leftmost node, held in the head's left link. For an empty tree that link is
	/// the head itself, so begin equals end.
	/// </summary>
	internal unsafe static NarrowBlock15* GetTreeBegin(OrderedTree* _Right, NarrowBlock15* _Src)
	{
		MakeTreeIterator(_Src, *GetLeftmostLink(_Right), GetHeadListPointer((TreeHeadLinks*)_Right));
		NarrowBlock15* _Result = _Src;
		return _Result;
	}

	/// <summary>
	/// The end position is the head node, which has its nil flag set and holds no element.
	/// </summary>
	internal unsafe static NarrowBlock15* GetTreeEnd(OrderedTree* _Right, NarrowBlock15* _Src)
	{
		MakeTreeIterator(_Src, *GetHeadNodeLinks((TreeHeadLinks*)_Right), GetHeadListPointer((TreeHeadLinks*)_Right));
		NarrowBlock15* _Result = _Src;
		return _Result;
	}

	/// <summary>
	/// Reads the first 8 bytes of the slot as the Filter interface pointer; GetFilterHandle below
	/// does the same.
	/// </summary>
	internal unsafe static PRILENOR.Filter* GetFilterPointer(FilterSlot* _Keyval)
	{
		PRILENOR.Filter* _Result = *(PRILENOR.Filter**)_Keyval;
		return _Result;
	}

	internal unsafe static PRILENOR.Filter* GetFilterHandle(FilterSlot* _Left)
	{
		PRILENOR.Filter* _Result = *(PRILENOR.Filter**)_Left;
		return _Result;
	}

	/// <summary>
	/// Releases the interface through ReleaseFilterInterface first, then zeroes the 8-byte slot so
	/// a later read sees null instead of the released pointer.
	/// </summary>
	internal unsafe static void ReleaseFilterSlot(FilterSlot* _Val)
	{
		ReleaseFilterInterface(_Val);
		*(long*)_Val = 0L;
	}

	/// <summary>
	/// Only a non-null IP overwrites the slot; passing null keeps the pointer already stored.
	/// </summary>
	internal unsafe static void SetFilterIfNotNull(FilterSlot* _Val, PRILENOR.Filter* IP)
	{
		if (IP != null)
		{
			*(PRILENOR.Filter**)_Val = IP;
		}
	}

	internal unsafe static void NoopFilterSlot(FilterSlot* _Val)
	{
	}

	/// <summary>
	/// Reads the node pointer stored in the first 8 bytes of an iterator.
	/// </summary>
	internal unsafe static Block40Part15* GetIteratorNode(Block8Part43* _Bnode)
	{
		Block40Part15* _Result = *(Block40Part15**)_Bnode;
		return _Result;
	}

	/// <summary>
	/// Steps the iterator's node to its in-order successor. An iterator already on the nil head is
	/// left unchanged, so advancing past the end stays at the end. A real right subtree leads to
	/// its leftmost node.
	/// </summary>
	internal unsafe static Block8Part43* AdvanceIteratorBase(Block8Part43* _Pnode)
	{
		Block40Part15* _Pnode_1;
		if (*NilFlagSlot(*(Block40Part15**)_Pnode) != 0)
		{
		}
		else if (*NilFlagSlot(*RightNodeSlot(*(Block40Part15**)_Pnode)) == 0)
		{
			*(Block40Part15**)_Pnode = FindLeftmostNode(*RightNodeSlot(*(Block40Part15**)_Pnode));
		}
		else
		{
			// With no real right subtree, climb while the current node is its parent's right
			// child. Example with root 5, left 3 and right 8: from 3 the parent 5 does not have 3
			// on its right, so the result is 5. From 8 the climb reaches 5, whose parent is nil,
			// so the result is that nil head, the end position.
			for (; ; )
			{
				_Pnode_1 = *ParentNodeSlot(*(Block40Part15**)_Pnode);
				if (*NilFlagSlot(_Pnode_1) != 0 || *(Block40Part15**)_Pnode != *RightNodeSlot(_Pnode_1))
				{
					break;
				}
				*(Block40Part15**)_Pnode = _Pnode_1;
			}
			*(Block40Part15**)_Pnode = _Pnode_1;
		}
		return _Pnode;
	}

	/// <summary>
	/// Two iterators are equal when their first 8 bytes, the node pointer, match; nothing after
	/// those bytes is compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorsEqual(NarrowBlock15* _Left, NarrowBlock15* _Right)
	{
		bool _Result = *(long*)_Left == *(long*)_Right;
		return _Result;
	}

	internal unsafe static NarrowBlock15* MakeTreeIterator(NarrowBlock15* _Src, Block40Part15* _Pnode, SixteenByteRecord15* _Plist)
	{
		InitTreeIteratorBase((Block8Part43*)_Src, _Pnode, _Plist);
		return _Src;
	}

	/// <summary>
	/// GetHeadListPointer reduces to plain casts, so this returns the tree's own address viewed as
	/// the slot holding the head-node pointer.
	/// </summary>
	internal unsafe static Block40Part15** GetHeadNodeLinks(TreeHeadLinks* _Rhs)
	{
		Block40Part15** _Result = (Block40Part15**)GetHeadListPointer(_Rhs);
		return _Result;
	}

	internal unsafe static SixteenByteRecord15* GetHeadListPointer(TreeHeadLinks* _Al)
	{
		SixteenByteRecord15* _Result = CastToNodeListBase(CastToTreeValListBase((NativeBlock077*)_Al));
		return _Result;
	}

	/// <summary>
	/// Also a plain cast: the comparer is addressed at the tree's own address.
	/// </summary>
	internal unsafe static KeyComparer2* GetHeadAllocBase(TreeHeadLinks* _Left)
	{
		KeyComparer2* _Result = CastToKeyComparer((NativeBlock077*)_Left);
		return _Result;
	}

	/// <summary>
	/// Frees only the head node. DeleteNodeSubtree releases one 40-byte block and never follows
	/// child links, so real nodes still attached to the head are not visited.
	/// </summary>
	internal unsafe static void ClearTreeLinks(TreeHeadLinks* _Right)
	{
		DeleteNodeSubtree(_Right, *GetHeadNodeLinks(_Right));
	}

	/// <summary>
	/// Returns the node's key slot address unchanged; GetKeyRef adds nothing.
	/// </summary>
	internal unsafe static FilterSlot** GetKeyValueSlot(OrderedTree* _Left, Block40Part15* _Wherenode)
	{
		FilterSlot** _Result = GetKeyRef(_Left, GetNodeKeyRef(_Wherenode));
		return _Result;
	}

	/// <summary>
	/// The root is stored in the head node's parent link.
	/// </summary>
	internal unsafe static Block40Part15** GetRootLink(OrderedTree* _Pnode)
	{
		Block40Part15** _Result = GetParentLink(*GetHeadLinkBase((TreeHeadLinks*)_Pnode));
		return _Result;
	}

	/// <summary>
	/// The rightmost node is held in the head's right link, which NormalizeIteratorBase uses to
	/// step back from the end.
	/// </summary>
	internal unsafe static Block40Part15** GetRightmostLink(OrderedTree* _Pnode)
	{
		Block40Part15** _Result = GetRightLink(*GetHeadLinkBase((TreeHeadLinks*)_Pnode));
		return _Result;
	}

	/// <summary>
	/// The leftmost node is held in the head's left link, which GetTreeBegin uses.
	/// </summary>
	internal unsafe static Block40Part15** GetLeftmostLink(OrderedTree* _Pnode)
	{
		Block40Part15** _Result = GetLeftLink(*GetHeadLinkBase((TreeHeadLinks*)_Pnode));
		return _Result;
	}

	/// <summary>
	/// Frees every node below _Rootnode by recursing on the child at GetRightLink and looping along
	/// GetLeftLink, so recursion depth follows only one side of the tree. Each node's key is
	/// destroyed before its 40-byte block is returned. The loop stops at any node whose nil flag is
	/// set, so calling it on the head node frees nothing.
	/// </summary>
	internal unsafe static void DestroyTreeSubtree(OrderedTree* _Al, Block40Part15* _Rootnode)
	{
		Block40Part15* _Pnode = _Rootnode;
		while (*IsHeadNode(_Pnode) == 0)
		{
			DestroyTreeSubtree(_Al, *GetRightLink(_Pnode));
			// The left link is read before _Rootnode is freed below; reading it afterwards would
			// touch released memory.
			_Pnode = *GetLeftLink(_Pnode);
			FreeKeyBlock(GetHeadDeallocator((TreeHeadLinks*)_Al), PassThroughKey(GetNodeKeyRef(_Rootnode)));
			FreeNodeBlock(GetHeadDeallocator((TreeHeadLinks*)_Al), _Rootnode, 1uL);
			_Rootnode = _Pnode;
		}
	}

	/// <summary>
	/// Writes the outcome of InsertNodeWithHint into the caller's _Right block and returns that
	/// block.
	/// </summary>
	internal unsafe static HintedInsertResult* InsertWithHint(OrderedTree* _Left, HintedInsertResult* _Right, FilterSlot** _Keyval)
	{
		InsertNodeWithHint(_Left, _Right, _Keyval);
		HintedInsertResult* _Result = _Right;
		return _Result;
	}

	/// <summary>
	/// When every key is less than _Keyval, FindLowerBoundNode returns the head, so the iterator
	/// equals the one from GetTreeEnd.
	/// </summary>
	internal unsafe static NarrowBlock15* FindLowerBoundIterator(OrderedTree* _Right, NarrowBlock15* _Src, FilterSlot** _Keyval)
	{
		MakeTreeIterator(_Src, FindLowerBoundNode(_Right, _Keyval), GetHeadListPointer((TreeHeadLinks*)_Right));
		NarrowBlock15* _Result = _Src;
		return _Result;
	}

	/// <summary>
	/// Installs the comparer through SetHeadComparer and returns the tree for chaining.
	/// </summary>
	internal unsafe static OrderedTree* SwapTreeComparer(OrderedTree* _Al, KeyComparer2* _Parg)
	{
		SetHeadComparer((TreeHeadLinks*)_Al, _Parg);
		return _Al;
	}

	/// <summary>
	/// Orders keys by the numeric value of the stored pointers, read as unsigned 64-bit integers;
	/// the comparer argument is never used. Example: a slot holding 0x1000 sorts before one holding
	/// 0x2000, and two equal pointers are not less than each other.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool KeyLessThan(KeyComparer2* _Al, FilterSlot** _Left, FilterSlot** _Right)
	{
		bool _Result = (ulong)*_Left < (ulong)*_Right;
		return _Result;
	}

	/// <summary>
	/// The node pointer goes into the first 8 bytes, which is what IteratorsEqual and
	/// GetIteratorNode read. The same block and the list pointer then go to InitIteratorBase.
	/// </summary>
	internal unsafe static Block8Part43* InitTreeIteratorBase(Block8Part43* _Src, Block40Part15* _Pnode, SixteenByteRecord15* _Plist)
	{
		*(Block40Part15**)_Src = _Pnode;
		InitIteratorBase((_Iterator_base0*)_Src, (void*)_Plist);
		return _Src;
	}

	/// <summary>
	/// Plain pointer cast; like the neighbouring cast helpers, it never changes the address.
	/// </summary>
	internal unsafe static NativeRecord152* CastToTreeValListBase(NativeBlock077* _Rhs)
	{
		NativeRecord152* _Result = (NativeRecord152*)_Rhs;
		return _Result;
	}

	internal unsafe static KeyComparer2* CastToKeyComparer(NativeBlock077* _Rhs)
	{
		KeyComparer2* _Result = (KeyComparer2*)_Rhs;
		return _Result;
	}

	internal unsafe static SixteenByteRecord15* CastToNodeListBase(NativeRecord152* _Rhs)
	{
		SixteenByteRecord15* _Result = (SixteenByteRecord15*)_Rhs;
		return _Result;
	}

	/// <summary>
	/// Follows the GetLeftSlot link repeatedly until the next node has its nil flag set, and
	/// returns the last real node.
	/// </summary>
	internal unsafe static Block40Part15* FindLeftmostNode(Block40Part15* _Pnode)
	{
		while (*NilFlagSlot(*GetLeftSlot(_Pnode)) == 0)
		{
			_Pnode = *GetLeftSlot(_Pnode);
		}
		Block40Part15* _Result = _Pnode;
		return _Result;
	}

	/// <summary>
	/// Returns _Count node blocks through DeallocateNodes, which frees them with an element size of
	/// 40 bytes.
	/// </summary>
	internal unsafe static void FreeNodeBlock(NodeAllocatorBase5* _Al, Block40Part15* _Ptr, ulong _Count)
	{
		DeallocateNodes((NodeAllocatorImpl*)_Al, _Ptr, _Count);
	}

	/// <summary>
	/// Reinterprets the tree's address as the slot holding the head-node pointer, so dereferencing
	/// the result gives the head.
	/// </summary>
	internal unsafe static Block40Part15** GetHeadLinkBase(TreeHeadLinks* _Rhs)
	{
		Block40Part15** _Result = (Block40Part15**)GetHeadListBase(_Rhs);
		return _Result;
	}

	internal unsafe static SixteenByteRecord15* GetHeadListBase(TreeHeadLinks* _Rhs)
	{
		SixteenByteRecord15* _Result = CastToNodeListRef(CastToTreeValBase((NativeBlock077*)_Rhs));
		return _Result;
	}

	/// <summary>
	/// The deallocator is also the tree's own address after two plain casts.
	/// </summary>
	internal unsafe static NodeAllocatorBase5* GetHeadDeallocator(TreeHeadLinks* _Al)
	{
		NodeAllocatorBase5* _Result = CastToHeadNodeRef(CastToTreeValListBase((NativeBlock077*)_Al));
		return _Result;
	}

	/// <summary>
	/// Releases only _Pnode. The three link-slot frees end in empty methods, and FreeNodeBlock
	/// returns one block.
	/// </summary>
	internal unsafe static void DeleteNodeSubtree(TreeHeadLinks* _Al, Block40Part15* _Pnode)
	{
		FreeLinkSlot(GetHeadDeallocator(_Al), PassThroughLinkSlot(GetLeftLink(_Pnode)));
		FreeLinkSlot(GetHeadDeallocator(_Al), PassThroughLinkSlot(GetParentLink(_Pnode)));
		FreeLinkSlot(GetHeadDeallocator(_Al), PassThroughLinkSlot(GetRightLink(_Pnode)));
		FreeNodeBlock(GetHeadDeallocator(_Al), _Pnode, 1uL);
	}

	internal unsafe static FilterSlot** GetNodeKeyRef(Block40Part15* _Pnode)
	{
		FilterSlot** _Result = GetNodeValue(_Pnode);
		return _Result;
	}

	internal unsafe static Block40Part15** GetRightLink(Block40Part15* _Pnode)
	{
		Block40Part15** _Result = RightNodeSlot(_Pnode);
		return _Result;
	}

	internal unsafe static Block40Part15** GetParentLink(Block40Part15* _Pnode)
	{
		Block40Part15** _Result = ParentNodeSlot(_Pnode);
		return _Result;
	}

	/// <summary>
	/// The left link is the node's own address, per GetLeftSlot.
	/// </summary>
	internal unsafe static Block40Part15** GetLeftLink(Block40Part15* _Pnode)
	{
		Block40Part15** _Result = GetLeftSlot(_Pnode);
		return _Result;
	}

	/// <summary>
	/// Returns the address of the nil flag. A nonzero byte marks the head node, which the loops
	/// here use as their stop condition.
	/// </summary>
	internal unsafe static sbyte* IsHeadNode(Block40Part15* _Pnode)
	{
		sbyte* _Result = NilFlagSlot(_Pnode);
		return _Result;
	}

	internal unsafe static FilterSlot** GetKeyRef(OrderedTree* _Al, FilterSlot** _Val)
	{
		FilterSlot** _Result = PassThroughKeyRef(_Val);
		return _Result;
	}

	internal unsafe static NativeRecord152* CastToTreeValBase(NativeBlock077* _Rhs)
	{
		NativeRecord152* _Result = (NativeRecord152*)_Rhs;
		return _Result;
	}

	internal unsafe static SixteenByteRecord15* CastToNodeListRef(NativeRecord152* _Rhs)
	{
		SixteenByteRecord15* _Result = (SixteenByteRecord15*)_Rhs;
		return _Result;
	}

	internal unsafe static NodeAllocatorBase5* CastToHeadNodeRef(NativeRecord152* _Varg0)
	{
		NodeAllocatorBase5* _Result = (NodeAllocatorBase5*)_Varg0;
		return _Result;
	}

	/// <summary>
	/// The left link is the first field of a node, so the node address itself is returned.
	/// </summary>
	internal unsafe static Block40Part15** GetLeftSlot(Block40Part15* _Pnode)
	{
		Block40Part15** _Result = (Block40Part15**)_Pnode;
		return _Result;
	}

	/// <summary>
	/// Frees _Count blocks of 40 bytes each, starting at _Ptr.
	/// </summary>
	internal unsafe static void DeallocateNodes(NodeAllocatorImpl* _Al, Block40Part15* _Ptr, ulong _Count)
	{
		FreeBlock((void*)_Ptr, _Count, 40uL);
	}

	/// <summary>
	/// Stores the node returned by BuyHeadNode into the tree's head-node slot at the tree's own
	/// address.
	/// </summary>
	internal unsafe static void SetTreeSizeLink(TreeHeadLinks* _Right)
	{
		*GetHeadNodeLinks(_Right) = BuyHeadNode(_Right);
	}

	internal unsafe static Block40Part15* FindMinNode(Block40Part15* _Pnode)
	{
		Block40Part15* _Result = FindLeftmostNode(_Pnode);
		return _Result;
	}

	internal unsafe static Block40Part15* FindMaxNode(Block40Part15* _Pnode)
	{
		Block40Part15* _Result = FindRightmostNode(_Pnode);
		return _Result;
	}

	internal unsafe static sbyte* IsHeadPointer(Block40Part15* _Pnode)
	{
		sbyte* _Result = NilFlagOfNode(_Pnode);
		return _Result;
	}

	internal unsafe static FilterSlot** PassThroughKeyRef(FilterSlot** _Arg)
	{
		FilterSlot** _Result = _Arg;
		return _Result;
	}

	/// <summary>
	/// Follows right links until the next one is nil and returns the last real node.
	/// NormalizeIteratorBase uses it to reach the largest key of a left subtree.
	/// </summary>
	internal unsafe static Block40Part15* FindRightmostNode(Block40Part15* _Pnode)
	{
		while (*NilFlagSlot(*RightNodeSlot(_Pnode)) == 0)
		{
			_Pnode = *RightNodeSlot(_Pnode);
		}
		Block40Part15* _Result = _Pnode;
		return _Result;
	}

	internal unsafe static Block40Part15* AllocateNodes(NodeAllocatorBase5* _Al, ulong _Count)
	{
		Block40Part15* _Result = AllocateNodeBlock((NodeAllocatorImpl*)_Al, _Count);
		return _Result;
	}

	/// <summary>
	/// Requests _Count blocks of 40 bytes from AllocateBlock, passing true as its third argument,
	/// and casts the result to a node pointer.
	/// </summary>
	internal unsafe static Block40Part15* AllocateNodeBlock(NodeAllocatorImpl* _Al, ulong _Count)
	{
		return (Block40Part15*)AllocateBlock(_Count, 40uL, true);
	}

	/// <summary>
	/// Passes false and a default tag to InsertNodeAt, which fills the caller's _Src with the
	/// result.
	/// </summary>
	internal unsafe static EqualInsertResult* InsertEqualKey(OrderedTree* _Al, EqualInsertResult* _Src, FilterSlot** _Val)
	{
		NilTag _Hint2 = default(NilTag);
		InsertNodeAt(_Al, _Src, false, _Val, _Hint2);
		return _Src;
	}

	internal unsafe static FilterSlot** PassThroughKey(FilterSlot** _Arg)
	{
		FilterSlot** _Result = _Arg;
		return _Result;
	}

	/// <summary>
	/// Ends in NoopFreeKey, so releasing a key slot does nothing.
	/// </summary>
	internal unsafe static void FreeKeyBlock(NodeAllocatorBase5* _Al, FilterSlot** _Ptr)
	{
		FreeKeySlot((NodeAllocatorImpl*)_Al, _Ptr);
	}

	/// <summary>
	/// Finds the first node whose key is not less than _Keyval. A node with a smaller key is
	/// skipped by following GetRightLink. Otherwise the node is remembered as a candidate and the
	/// search follows GetLeftLink. If no key qualifies, the head node is returned, and it acts as
	/// the end position.
	/// </summary>
	internal unsafe static Block40Part15* FindLowerBoundNode(OrderedTree* _Left, FilterSlot** _Keyval)
	{
		// The search starts at the root, with the head as the answer when nothing qualifies.
		Block40Part15* _Nodeptr_The_Node = *GetRootLink(_Left);
		Block40Part15* _Nodeptr_Where = *GetHeadLinkBase((TreeHeadLinks*)_Left);

		while (*IsHeadNode(_Nodeptr_The_Node) == 0)
		{
			// Example with keys 10, 20 and 30 and root 20, searching for 15: 20 is not less than
			// 15, so 20 is remembered and the search moves left to 10. 10 is less, so it moves
			// right to nil and stops, returning 20. A search for 35 never remembers a node and
			// returns the head.
			if (CompareTreeKeys(_Left, GetKeyValueSlot(_Left, _Nodeptr_The_Node), _Keyval))
				_Nodeptr_The_Node = *GetRightLink(_Nodeptr_The_Node);
			else
			{
				_Nodeptr_Where = _Nodeptr_The_Node;
				_Nodeptr_The_Node = *GetLeftLink(_Nodeptr_The_Node);
			}
		}

		return _Nodeptr_Where;
	}

	internal unsafe static Block40Part15** PassThroughLinkSlot(Block40Part15** _Val)
	{
		Block40Part15** _Result = _Val;
		return _Result;
	}

	/// <summary>
	/// Ends in NoopFreeLink, so releasing a link slot does nothing.
	/// </summary>
	internal unsafe static void FreeLinkSlot(NodeAllocatorBase5* _Al, Block40Part15** _Ptr)
	{
		FreeLinkSlotAlloc((NodeAllocatorImpl*)_Al, _Ptr);
	}

	/// <summary>
	/// PassThroughComparer has no effect and its result is discarded; InitListBase then sets up the
	/// list base at _Src.
	/// </summary>
	internal unsafe static NativeBlock077* InitTreeValue(NativeBlock077* _Src, _One_then_variadic_args_t __unnamed000, KeyComparer2* _Val1, _Zero_then_variadic_args_t* _Obj)
	{
		PassThroughComparer(_Val1);
		InitListBase((NativeRecord152*)_Src, *IdentityZeroTag(_Obj));
		return _Src;
	}

	internal unsafe static void AssignLinkSlot(NodeAllocatorBase5* _Al, Block40Part15** _Ptr, Block40Part15** _Val)
	{
		AssignLinkAlloc((NodeAllocatorImpl*)_Al, _Ptr, PassThroughLinkRef(_Val));
	}

	/// <summary>
	/// Takes the comparer at the tree's address and orders the two slots through KeyLessThan, that
	/// is by raw pointer value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareTreeKeys(OrderedTree* _Left, FilterSlot** _Val1, FilterSlot** _Val2)
	{
		bool _Result = KeyLessThan(GetHeadKeyComparer((TreeHeadLinks*)_Left), _Val1, _Val2);
		return _Result;
	}

	internal unsafe static KeyComparer2* GetHeadKeyComparer(TreeHeadLinks* _Rhs)
	{
		KeyComparer2* _Result = CastToAllocBase((NativeBlock077*)_Rhs);
		return _Result;
	}

	internal unsafe static KeyComparer2* CastToAllocBase(NativeBlock077* _Rhs)
	{
		KeyComparer2* _Result = (KeyComparer2*)_Rhs;
		return _Result;
	}

	internal unsafe static void FreeKeySlot(NodeAllocatorImpl* _Al, FilterSlot** _Ptr)
	{
		NoopFreeKey(_Al, _Ptr);
	}

	internal unsafe static void FreeLinkSlotAlloc(NodeAllocatorImpl* _Al, Block40Part15** _Ptr)
	{
		NoopFreeLink(_Al, _Ptr);
	}

	internal unsafe static KeyComparer2* PassThroughComparer(KeyComparer2* _Varg0)
	{
		KeyComparer2* _Result = _Varg0;
		return _Result;
	}

	/// <summary>
	/// ResetListHead only returns its argument, so the work is InitSentinel on the same address.
	/// </summary>
	internal unsafe static NativeRecord152* InitListBase(NativeRecord152* _Al, _Zero_then_variadic_args_t __unnamed000)
	{
		ResetListHead((NodeAllocatorBase5*)_Al);
		InitSentinel((SixteenByteRecord15*)_Al);
		return _Al;
	}

	internal unsafe static Block40Part15** PassThroughLinkRef(Block40Part15** _Varg0)
	{
		Block40Part15** _Result = _Varg0;
		return _Result;
	}

	/// <summary>
	/// Builds the link slot at _Ptr from *_Val through ConstructLinkSlot.
	/// </summary>
	internal unsafe static void AssignLinkAlloc(NodeAllocatorImpl* _Al, Block40Part15** _Ptr, Block40Part15** _Val)
	{
		ConstructLinkSlot(_Al, _Ptr, PassThroughLinkRef(_Val));
	}

	/// <summary>
	/// Moves the iterator to its in-order predecessor in place via NormalizeIteratorBase.
	/// </summary>
	internal unsafe static NarrowBlock15* NormalizeIterator(NarrowBlock15* _Arg)
	{
		NormalizeIteratorBase((Block8Part43*)_Arg);
		NarrowBlock15* _Result = _Arg;
		return _Result;
	}

	internal unsafe static NodeAllocatorBase5* ResetListHead(NodeAllocatorBase5* _Al)
	{
		PassThroughAllocImpl((NodeAllocatorImpl*)_Al);
		return _Al;
	}

	internal unsafe static void NoopDestroyTree(OrderedTree* _Al, NilTag __unnamed000)
	{
	}

	/// <summary>
	/// Steps the iterator's node to its in-order predecessor. From the head, the end position, it
	/// moves to the head's right link, the rightmost node, so stepping back from end gives the
	/// largest key. A real left subtree leads to its rightmost node.
	/// </summary>
	internal unsafe static Block8Part43* NormalizeIteratorBase(Block8Part43* _Pnode)
	{
		Block40Part15* _Pnode_1;
		if (*NilFlagSlot(*(Block40Part15**)_Pnode) != 0)
		{
			*(Block40Part15**)_Pnode = *RightNodeSlot(*(Block40Part15**)_Pnode);
		}
		else if (*NilFlagSlot(*GetLeftSlot(*(Block40Part15**)_Pnode)) == 0)
		{
			*(Block40Part15**)_Pnode = FindRightmostNode(*GetLeftSlot(*(Block40Part15**)_Pnode));
		}
		else
		{
			// With no real left subtree, climb while the current node is its parent's left child.
			for (; ; )
			{
				_Pnode_1 = *ParentNodeSlot(*(Block40Part15**)_Pnode);
				if (*NilFlagSlot(_Pnode_1) != 0 || *(Block40Part15**)_Pnode != *GetLeftSlot(_Pnode_1))
				{
					break;
				}
				*(Block40Part15**)_Pnode = _Pnode_1;
			}
			// Take the parent where the climb stopped. Example with root 5, left 3 and right 8:
			// from 8 the parent 5 does not have 8 on its left, so the result is 5. From 3, the
			// first node, the climb goes up to 5, stops at its nil parent, and the iterator lands
			// on the head.
			if (*NilFlagSlot(*(Block40Part15**)_Pnode) == 0)
			{
				*(Block40Part15**)_Pnode = _Pnode_1;
			}
		}
		return _Pnode;
	}

	internal unsafe static NodeAllocatorImpl* PassThroughAllocImpl(NodeAllocatorImpl* _Al)
	{
		return _Al;
	}

	internal unsafe static FilterSlot** PassThroughKeyPointer(FilterSlot** _Arg)
	{
		FilterSlot** _Result = _Arg;
		return _Result;
	}

	internal unsafe static void NoopFreeKey(NodeAllocatorImpl* _Al, FilterSlot** _Ptr)
	{
	}

	internal unsafe static NarrowBlock15* PassThroughIterator(NarrowBlock15* _Arg)
	{
		NarrowBlock15* _Result = _Arg;
		return _Result;
	}

	internal unsafe static void NoopFreeLink(NodeAllocatorImpl* _Al, Block40Part15** _Ptr)
	{
	}

	/// <summary>
	/// Constructs the 8-byte link slot in place at _Ptr and stores *_Val there when PlacementNew
	/// returns a non-null location.
	/// </summary>
	internal unsafe static void ConstructLinkSlot(NodeAllocatorImpl* _Al, Block40Part15** _Ptr, Block40Part15** _Val)
	{
		Block40Part15** _Obj;
		if ((_Obj = (Block40Part15**)PlacementNew(8uL, (void*)_Ptr)) != null)
		{
			*_Obj = *PassThroughLinkRef(_Val);
		}
	}

	/// <summary>
	/// Returns the same fixed constant as GetMaxNodeAlloc. Neither the nodes nor the stored size
	/// are read, so this is not the element count that GetOrderedTreeSize gives.
	/// </summary>
	internal unsafe static ulong CountTreeNodes(OrderedTree* _Al)
	{
		NilTag __unnamed000 = default(NilTag);
		ulong _Result = CountListNodes(GetHeadListOwner((TreeHeadLinks*)_Al), __unnamed000);
		return _Result;
	}

	internal unsafe static ulong CountListNodes(NodeAllocatorBase5* _Al, NilTag __unnamed000)
	{
		ulong _Result = GetMaxAllocCount((NodeAllocatorImpl*)_Al);
		return _Result;
	}

	internal unsafe static NodeAllocatorBase5* GetHeadListOwner(TreeHeadLinks* _Pnode)
	{
		NodeAllocatorBase5* _Result = CastToListBaseOwner(CastToTreeValBase((NativeBlock077*)_Pnode));
		return _Result;
	}

	internal unsafe static NodeAllocatorBase5* CastToListBaseOwner(NativeRecord152* _Param0)
	{
		NodeAllocatorBase5* _Result = (NodeAllocatorBase5*)_Param0;
		return _Result;
	}

	internal unsafe static ulong GetMaxAllocCount(NodeAllocatorImpl* _Al)
	{
		ulong _Result = GetMaxNodeAlloc(_Al);
		return _Result;
	}

	internal unsafe static ulong GetMaxNodeAlloc(NodeAllocatorImpl* _Al)
	{
		ulong _Result = 461168601842738790uL;
		return _Result;
	}

	/// <summary>
	/// Returns the node BuyKeyNode produces for the key slot. No search of the tree happens here,
	/// and the tag argument is ignored.
	/// </summary>
	internal unsafe static Block40Part15* FindTreeNode(OrderedTree* _Pnodeparent, NilTag __unnamed000, FilterSlot** _Val)
	{
		Block40Part15* _Result = BuyKeyNode((TreeHeadLinks*)_Pnodeparent, PassThroughKeyPointer(_Val));
		return _Result;
	}

	internal unsafe static NarrowBlock15* PassThroughIteratorRef(NarrowBlock15* _Arg)
	{
		NarrowBlock15* _Result = _Arg;
		return _Result;
	}

	/// <summary>
	/// Same steps as DeleteNodeSubtree: three empty link releases, then one 40-byte block freed.
	/// Children are not followed.
	/// </summary>
	internal unsafe static void DeleteNodeLinks(TreeHeadLinks* _Al, Block40Part15* _Pnode)
	{
		FreeLinkSlot(GetHeadDeallocator(_Al), PassThroughLinkSlot(GetLeftLink(_Pnode)));
		FreeLinkSlot(GetHeadDeallocator(_Al), PassThroughLinkSlot(GetParentLink(_Pnode)));
		FreeLinkSlot(GetHeadDeallocator(_Al), PassThroughLinkSlot(GetRightLink(_Pnode)));
		FreeNodeBlock(GetHeadDeallocator(_Al), _Pnode, 1uL);
	}

	internal unsafe static void AssignKeyBlock(NodeAllocatorBase5* _Al, FilterSlot** _Ptr, FilterSlot** _Val)
	{
		AssignKeySlot((NodeAllocatorImpl*)_Al, _Ptr, PassThroughKeyPointer(_Val));
	}

	internal unsafe static void AssignKeySlot(NodeAllocatorImpl* _Al, FilterSlot** _Ptr, FilterSlot** _Val)
	{
		AllocKeySlot(_Al, _Ptr, PassThroughKeyPointer(_Val));
	}

	/// <summary>
	/// Same in-place pattern as ConstructLinkSlot, applied to a key slot.
	/// </summary>
	internal unsafe static void AllocKeySlot(NodeAllocatorImpl* _Al, FilterSlot** _Ptr, FilterSlot** _Val)
	{
		FilterSlot** _Obj;
		if ((_Obj = (FilterSlot**)PlacementNew(8uL, (void*)_Ptr)) != null)
		{
			*_Obj = *PassThroughKeyPointer(_Val);
		}
	}

	/// <summary>
	/// Wraps the IEnumVARIANT pointer and bXApp in a new ZENVANIX.FiltersEnum.
	/// </summary>
	internal unsafe static ZENVANIX.FiltersEnum CreateComFiltersEnumerator(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		return new ZENVANIX.FiltersEnum(pObj, bXApp);
	}

	/// <summary>
	/// Wraps the native Filters pointer and bXApp in a new ZENVANIX.Filters.
	/// </summary>
	internal unsafe static ZENVANIX.Filters CreateComFilters(PRILENOR.Filters* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		ZENVANIX.Filters _Result = null;
		_Result = new ZENVANIX.Filters(pObj, bXApp);
		return _Result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PairIteratorsNotEqual(NarrowBlock16* _Left, NarrowBlock16* _Right)
	{
		bool _Result = !PairIteratorsEqual(_Left, _Right);
		return _Result;
	}

	internal unsafe static NarrowBlock16* AdvancePairIterator(NarrowBlock16* _Arg)
	{
		AdvancePairIteratorBase((Block8Part44*)_Arg);
		NarrowBlock16* _Result = _Arg;
		return _Result;
	}

	/// <summary>
	/// Returns the key slot of the node the iterator currently holds, via GetPairNodeValue.
	/// </summary>
	internal unsafe static FiltersSlot** DereferencePairIterator(NarrowBlock16* _Left)
	{
		FiltersSlot** _Result = GetPairNodeValue(*(Block40Part16**)_Left);
		return _Result;
	}

	/// <summary>
	/// Empties the Filters map the way ResetOrderedTree empties the Filter tree: free the nodes
	/// from the root, relink root, leftmost and rightmost to the head, and zero the count.
	/// </summary>
	internal unsafe static void ResetPairTree(MapBase3* __that)
	{
		DestroyPairSubtree(__that, *GetPairRootSlot(__that));
		*GetPairRootSlot(__that) = *GetPairHeadLinks((MapHeader*)__that);
		*GetPairLeftSlot(__that) = *GetPairHeadLinks((MapHeader*)__that);
		*GetPairRightSlot(__that) = *GetPairHeadLinks((MapHeader*)__that);
		*(long*)GetPairHeadSizeSlot((MapHeader*)__that) = 0L;
	}

	/// <summary>
	/// Reads the stored count as signed 64-bit and returns it as unsigned.
	/// </summary>
	internal unsafe static ulong GetPairTreeCount(MapBase3* _Left)
	{
		ulong _Result = (ulong)*(long*)GetPairSizeSlot((MapHeader*)_Left);
		return _Result;
	}

	/// <summary>
	/// Begin is the head's left link, so it equals end when the map is empty.
	/// </summary>
	internal unsafe static NarrowBlock16* GetPairTreeBegin(MapBase3* _Right, NarrowBlock16* _Src)
	{
		MakePairIterator(_Src, *GetPairLeftSlot(_Right), GetPairListBase((MapHeader*)_Right));
		NarrowBlock16* _Result = _Src;
		return _Result;
	}

	internal unsafe static NarrowBlock16* GetPairTreeEnd(MapBase3* _Right, NarrowBlock16* _Src)
	{
		MakePairIterator(_Src, *GetPairHeadLinks((MapHeader*)_Right), GetPairListBase((MapHeader*)_Right));
		NarrowBlock16* _Result = _Src;
		return _Result;
	}

	internal unsafe static PRILENOR.Filters* GetFiltersPointer(FiltersSlot* _Keyval)
	{
		PRILENOR.Filters* _Result = *(PRILENOR.Filters**)_Keyval;
		return _Result;
	}

	internal unsafe static PRILENOR.Filters* GetFiltersHandle(FiltersSlot* _Left)
	{
		PRILENOR.Filters* _Result = *(PRILENOR.Filters**)_Left;
		return _Result;
	}

	/// <summary>
	/// Calls ReleaseFiltersInterface, then zeroes the slot so the released pointer is not left
	/// behind.
	/// </summary>
	internal unsafe static void ReleaseFiltersSlot(FiltersSlot* _Val)
	{
		ReleaseFiltersInterface(_Val);
		*(long*)_Val = 0L;
	}

	/// <summary>
	/// A null IP leaves the existing pointer in place.
	/// </summary>
	internal unsafe static void SetFiltersIfNotNull(FiltersSlot* _Val, PRILENOR.Filters* IP)
	{
		if (IP != null)
		{
			*(PRILENOR.Filters**)_Val = IP;
		}
	}

	internal unsafe static void NoopFiltersSlot(FiltersSlot* _Val)
	{
	}

	internal unsafe static Block40Part16* GetPairNodeRef(Block8Part44* _Bnode)
	{
		Block40Part16* _Result = *(Block40Part16**)_Bnode;
		return _Result;
	}

	/// <summary>
	/// Successor step for the Filters map, matching AdvanceIteratorBase. The head stays where it
	/// is, and a real right subtree leads to its minimum. Otherwise the climb continues while the
	/// node is a right child, then lands on the parent.
	/// </summary>
	internal unsafe static Block8Part44* AdvancePairIteratorBase(Block8Part44* _Pnode)
	{
		Block40Part16* _Pnode_1;
		if (*PairNilFlagSlot(*(Block40Part16**)_Pnode) != 0)
		{
		}
		else if (*PairNilFlagSlot(*PairRightNodeSlot(*(Block40Part16**)_Pnode)) == 0)
		{
			*(Block40Part16**)_Pnode = FindPairMinNode(*PairRightNodeSlot(*(Block40Part16**)_Pnode));
		}
		else
		{
			for (; ; )
			{
				_Pnode_1 = *PairParentNodeSlot(*(Block40Part16**)_Pnode);
				if (*PairNilFlagSlot(_Pnode_1) != 0 || *(Block40Part16**)_Pnode != *PairRightNodeSlot(_Pnode_1))
				{
					break;
				}
				*(Block40Part16**)_Pnode = _Pnode_1;
			}
			*(Block40Part16**)_Pnode = _Pnode_1;
		}
		return _Pnode;
	}

	/// <summary>
	/// Compares only the node pointers in the first 8 bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PairIteratorsEqual(NarrowBlock16* _Left, NarrowBlock16* _Right)
	{
		bool _Result = *(long*)_Left == *(long*)_Right;
		return _Result;
	}

	internal unsafe static NarrowBlock16* MakePairIterator(NarrowBlock16* _Src, Block40Part16* _Pnode, SixteenByteRecord16* _Plist)
	{
		InitPairIteratorBase((Block8Part44*)_Src, _Pnode, _Plist);
		return _Src;
	}

	/// <summary>
	/// Plain casts: the head-node slot is at the map header's own address.
	/// </summary>
	internal unsafe static Block40Part16** GetPairHeadLinks(MapHeader* _Rhs)
	{
		Block40Part16** _Result = (Block40Part16**)GetPairListBase(_Rhs);
		return _Result;
	}

	internal unsafe static SixteenByteRecord16* GetPairListBase(MapHeader* _Al)
	{
		SixteenByteRecord16* _Result = CastToPairListBase(CastToPairListNode((NativeBlock078*)_Al));
		return _Result;
	}

	internal unsafe static PairBase* GetPairAllocator(MapHeader* _Left)
	{
		PairBase* _Result = CastToPairComparer((NativeBlock078*)_Left);
		return _Result;
	}

	/// <summary>
	/// Frees the head node only; DeletePairSubtree releases one block and does not walk the
	/// children.
	/// </summary>
	internal unsafe static void ClearPairHeadLinks(MapHeader* _Right)
	{
		DeletePairSubtree(_Right, *GetPairHeadLinks(_Right));
	}

	internal unsafe static FiltersSlot** GetPairKeyRef(MapBase3* _Left, Block40Part16* _Wherenode)
	{
		FiltersSlot** _Result = GetPairKeySlot(_Left, GetPairNodeKeyRef(_Wherenode));
		return _Result;
	}

	/// <summary>
	/// The root lives in the head node's parent link, and the leftmost and rightmost nodes in its
	/// left and right links below.
	/// </summary>
	internal unsafe static Block40Part16** GetPairRootSlot(MapBase3* _Pnode)
	{
		Block40Part16** _Result = GetPairParentLink(*GetPairHeadLink((MapHeader*)_Pnode));
		return _Result;
	}

	internal unsafe static Block40Part16** GetPairRightSlot(MapBase3* _Pnode)
	{
		Block40Part16** _Result = GetPairRightLink(*GetPairHeadLink((MapHeader*)_Pnode));
		return _Result;
	}

	internal unsafe static Block40Part16** GetPairLeftSlot(MapBase3* _Pnode)
	{
		Block40Part16** _Result = GetPairLeftLink(*GetPairHeadLink((MapHeader*)_Pnode));
		return _Result;
	}

	/// <summary>
	/// Same traversal as DestroyTreeSubtree for the Filters map. The next node is read through
	/// GetPairLeftLink before the current block is freed.
	/// </summary>
	internal unsafe static void DestroyPairSubtree(MapBase3* _Al, Block40Part16* _Rootnode)
	{
		Block40Part16* _Pnode = _Rootnode;
		while (*IsPairHeadNode(_Pnode) == 0)
		{
			DestroyPairSubtree(_Al, *GetPairRightLink(_Pnode));
			_Pnode = *GetPairLeftLink(_Pnode);
			DestroyKey(GetPairAllocBase((MapHeader*)_Al), AsKeyRef(GetPairNodeKeyRef(_Rootnode)));
			FreePairNodeBlock(GetPairAllocBase((MapHeader*)_Al), _Rootnode, 1uL);
			_Rootnode = _Pnode;
		}
	}

	internal unsafe static PairHintedResult* InsertPairWithHint(MapBase3* _Left, PairHintedResult* _Right, FiltersSlot** _Keyval)
	{
		InsertPairNodeWithHint(_Left, _Right, _Keyval);
		PairHintedResult* _Result = _Right;
		return _Result;
	}

	/// <summary>
	/// Wraps the node from LowerBoundNode in an iterator; this method makes no equality check on
	/// the key.
	/// </summary>
	internal unsafe static NarrowBlock16* FindPairNode(MapBase3* _Left, NarrowBlock16* _Right, FiltersSlot** _Keyval)
	{
		MakePairIterator(_Right, LowerBoundNode(_Left, _Keyval), GetPairListBase((MapHeader*)_Left));
		NarrowBlock16* _Result = _Right;
		return _Result;
	}

	internal unsafe static MapBase3* SetPairComparer(MapBase3* _Left, PairBase* _Parg)
	{
		SetPairHeadComparer((MapHeader*)_Left, _Parg);
		return _Left;
	}

	/// <summary>
	/// Orders Filters slots by the unsigned value of the stored pointers; the first argument is
	/// never used.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FiltersKeyLessThan(PairBase* _Al, FiltersSlot** _Left, FiltersSlot** _Right)
	{
		bool _Result = (ulong)*_Left < (ulong)*_Right;
		return _Result;
	}

	/// <summary>
	/// Puts the node pointer first, as PairIteratorsEqual and GetPairNodeRef expect, then calls
	/// InitIteratorBase.
	/// </summary>
	internal unsafe static Block8Part44* InitPairIteratorBase(Block8Part44* _Src, Block40Part16* _Pnode, SixteenByteRecord16* _Plist)
	{
		*(Block40Part16**)_Src = _Pnode;
		InitIteratorBase((_Iterator_base0*)_Src, (void*)_Plist);
		return _Src;
	}

	internal unsafe static NativeRecord162* CastToPairListNode(NativeBlock078* _Rhs)
	{
		NativeRecord162* _Result = (NativeRecord162*)_Rhs;
		return _Result;
	}

	internal unsafe static PairBase* CastToPairComparer(NativeBlock078* _Rhs)
	{
		PairBase* _Result = (PairBase*)_Rhs;
		return _Result;
	}

	internal unsafe static SixteenByteRecord16* CastToPairListBase(NativeRecord162* _Rhs)
	{
		SixteenByteRecord16* _Result = (SixteenByteRecord16*)_Rhs;
		return _Result;
	}

	/// <summary>
	/// Follows NodeLinkSlot, the left link per GetPairLeftLink, until the next node is nil, and
	/// returns the smallest key of the subtree.
	/// </summary>
	internal unsafe static Block40Part16* FindPairMinNode(Block40Part16* _Pnode)
	{
		while (*PairNilFlagSlot(*NodeLinkSlot(_Pnode)) == 0)
		{
			_Pnode = *NodeLinkSlot(_Pnode);
		}
		Block40Part16* _Result = _Pnode;
		return _Result;
	}

	/// <summary>
	/// Forwards to DeallocateNodes with the allocator recast to PairAllocatorImpl.
	/// </summary>
	internal unsafe static void FreePairNodeBlock(PairAllocator* _Al, Block40Part16* _Ptr, ulong _Count)
	{
		DeallocateNodes((PairAllocatorImpl*)_Al, _Ptr, _Count);
	}

	internal unsafe static Block40Part16** GetPairHeadLink(MapHeader* _Rhs)
	{
		Block40Part16** _Result = (Block40Part16**)GetPairHeadBase(_Rhs);
		return _Result;
	}

	internal unsafe static SixteenByteRecord16* GetPairHeadBase(MapHeader* _Rhs)
	{
		SixteenByteRecord16* _Result = AsListSentinel(AsListHead((NativeBlock078*)_Rhs));
		return _Result;
	}

	/// <summary>
	/// The allocator is the header's own address after two casts.
	/// </summary>
	internal unsafe static PairAllocator* GetPairAllocBase(MapHeader* _Al)
	{
		PairAllocator* _Result = AsNodeBase(CastToPairListNode((NativeBlock078*)_Al));
		return _Result;
	}

	/// <summary>
	/// Releases one node: three DestroyNodeRef calls on its link slots, then FreePairNodeBlock with
	/// a count of 1.
	/// </summary>
	internal unsafe static void DeletePairSubtree(MapHeader* _Al, Block40Part16* _Pnode)
	{
		DestroyNodeRef(GetPairAllocBase(_Al), AsNodeRef(GetPairLeftLink(_Pnode)));
		DestroyNodeRef(GetPairAllocBase(_Al), AsNodeRef(GetPairParentLink(_Pnode)));
		DestroyNodeRef(GetPairAllocBase(_Al), AsNodeRef(GetPairRightLink(_Pnode)));
		FreePairNodeBlock(GetPairAllocBase(_Al), _Pnode, 1uL);
	}

	internal unsafe static FiltersSlot** GetPairNodeKeyRef(Block40Part16* _Pnode)
	{
		FiltersSlot** _Result = GetPairNodeValue(_Pnode);
		return _Result;
	}

	internal unsafe static Block40Part16** GetPairRightLink(Block40Part16* _Pnode)
	{
		Block40Part16** _Result = PairRightNodeSlot(_Pnode);
		return _Result;
	}

	internal unsafe static Block40Part16** GetPairParentLink(Block40Part16* _Pnode)
	{
		Block40Part16** _Result = PairParentNodeSlot(_Pnode);
		return _Result;
	}

	internal unsafe static Block40Part16** GetPairLeftLink(Block40Part16* _Pnode)
	{
		Block40Part16** _Result = NodeLinkSlot(_Pnode);
		return _Result;
	}

	/// <summary>
	/// A nonzero flag marks the head, where DestroyPairSubtree stops.
	/// </summary>
	internal unsafe static sbyte* IsPairHeadNode(Block40Part16* _Pnode)
	{
		sbyte* _Result = PairNilFlagSlot(_Pnode);
		return _Result;
	}

	/// <summary>
	/// Returns the key slot from AsKeyPointer; the map argument is unused.
	/// </summary>
	internal unsafe static FiltersSlot** GetPairKeySlot(MapBase3* _Al, FiltersSlot** _Val)
	{
		FiltersSlot** _Result = AsKeyPointer(_Val);
		return _Result;
	}
}
