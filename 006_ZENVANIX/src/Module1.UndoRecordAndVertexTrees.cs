/*
 * Provides pointer-level helpers for three native ordered trees that share one layout: an entry
 * tree keyed by ToolsHandle pointers, a tree of undo-record slots, and a tree of vertex slots.
 * Each tree has a head node whose parent, left and right links hold the root, the leftmost node
 * and the rightmost node, and an empty tree points all three back at the head. Iterators hold a
 * single node pointer, which the stepping routines move through the head and link fields, and the
 * head itself serves as the end position. Nodes come from and go back to the allocator in 40-byte
 * blocks. MakeUndoRecord and MakeVertex wrap raw native pointers in managed objects.
 */
using System.Runtime.InteropServices;
using NativeInterop;

internal partial class Module1
{
	/// <summary>
	/// Sets up a header in place by resetting it through ResetHeader; _Val1 goes through
	/// PassThroughNode, but its result is discarded, so nothing from it is stored.
	/// </summary>
	internal static unsafe HeaderBase* BuildNodeFromValue(HeaderBase* self, _One_then_variadic_args_t tag, NodeHandle* _Val1, _Zero_then_variadic_args_t* zeroTag)
	{
		PassThroughNode(_Val1);
		// ResetHeader clears the allocator part first and only then initialises the node links, so
		// the links are set up on the cleared header.
		ResetHeader((NativeBlock055*)self, *IdentityZeroTag(zeroTag));
		return self;
	}

	internal static unsafe void AllocateEntries(HeaderSlot* self, Block40Part83** _Ptr, Block40Part83** value)
	{
		AllocateEntryStorage((AllocatorBase7*)self, _Ptr, PassThroughEntryPtr(value));
	}

	/// <summary>
	/// Delegates the ordering test to CompareHeadKeys on a head-node view of the tree, which
	/// GetTreeHead obtains by pointer casts alone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CompareKeys(TreeImpl2* self, ToolsHandle** _Left, ToolsHandle** _Right)
	{
		return CompareHeadKeys(GetTreeHead((WideBlock65*)self), _Left, _Right);
	}

	internal static unsafe NodeHandle* GetTreeHead(WideBlock65* self)
	{
		return AsHeadNode((HeaderBase*)self);
	}

	internal static unsafe NodeHandle* AsHeadNode(HeaderBase* self)
	{
		return (NodeHandle*)self;
	}

	internal static unsafe void FreeKeyStorage(AllocatorBase7* _Al, ToolsHandle** _Ptr)
	{
		FreeKeyNode(_Al, _Ptr);
	}

	internal static unsafe void ReleaseEntryStorage(AllocatorBase7* _Al, Block40Part83** _Ptr)
	{
		ReleaseEntryNode(_Al, _Ptr);
	}

	internal static unsafe NodeHandle* PassThroughNode(NodeHandle* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeBlock055* ResetHeader(NativeBlock055* self, _Zero_then_variadic_args_t tag)
	{
		ClearHeaderSlot((HeaderSlot*)self);
		InitNodeLinks((NodeLinks*)self);
		return self;
	}

	internal static unsafe Block40Part83** PassThroughEntryPtr(Block40Part83** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AllocateEntryStorage(AllocatorBase7* _Al, Block40Part83** _Ptr, Block40Part83** value)
	{
		AllocateEntryNode(_Al, _Ptr, PassThroughEntryPtr(value));
	}

	/// <summary>
	/// Steps an entry iterator in place by calling MoveToSuccessor on the same eight bytes and
	/// returns the iterator so the call can be chained.
	/// </summary>
	internal static unsafe Block8Part21* AdvanceRef(Block8Part21* self)
	{
		MoveToSuccessor((EightByteRecord67*)self);
		return self;
	}

	internal static unsafe HeaderSlot* ClearHeaderSlot(HeaderSlot* self)
	{
		AsAllocatorBase((AllocatorBase7*)self);
		return self;
	}

	internal static unsafe void ResetTreeNoOp(TreeImpl2* self, NilTag tag)
	{
	}

	/// <summary>
	/// Despite its name, this moves the stored node pointer to the previous node in left-to-right
	/// order. From a nil node (the head, used as end) it takes the right link, which lands on the
	/// rightmost node. From a node with a non-nil left child it goes to the maximum of that
	/// subtree. Otherwise it climbs the tree.
	/// </summary>
	internal static unsafe EightByteRecord67* MoveToSuccessor(EightByteRecord67* self)
	{
		Block40Part83** node = (Block40Part83**)self;
		if (*EntryIsNilFlagPtr(*node) != 0)
		{
			*node = *EntryRightLinkPtr(*node);
		}
		else if (*EntryIsNilFlagPtr(*EntryLeftLinkPtr(*node)) == 0)
		{
			*node = FindMaxEntryNode(*EntryLeftLinkPtr(*node));
		}
		else
		{
			Block40Part83* parent;
			// Climbs while the current node is its parent's left child. It stops at the first
			// ancestor reached from the right, which is the predecessor. If it reaches the root
			// first, the parent is the nil head. Example: for keys 5 and 9 with 9 as root,
			// stepping back from 5 stops at 9.
			while (true)
			{
				parent = *EntryParentLinkPtr(*node);
				if (*EntryIsNilFlagPtr(parent) != 0 || *node != *EntryLeftLinkPtr(parent))
				{
					break;
				}
				*node = parent;
			}
			if (*EntryIsNilFlagPtr(*node) == 0)
			{
				*node = parent;
			}
		}
		return self;
	}

	internal static unsafe AllocatorBase7* AsAllocatorBase(AllocatorBase7* self)
	{
		return self;
	}

	internal static unsafe ToolsHandle** PassThroughKey(ToolsHandle** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The body is empty, so freeing a pointer-sized key slot does nothing here. Only the node
	/// block itself goes back to the allocator.
	/// </summary>
	internal static unsafe void FreeKeyNode(AllocatorBase7* self, ToolsHandle** _Ptr)
	{
	}

	internal static unsafe Block8Part21* PassThroughRef(Block8Part21* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ReleaseEntryNode(AllocatorBase7* self, Block40Part83** _Ptr)
	{
	}

	/// <summary>
	/// Builds a copy of *value in the 8-byte slot at _Ptr, using the address that PlacementNew
	/// returns. A null result skips the store, and value is never modified.
	/// </summary>
	internal static unsafe void AllocateEntryNode(AllocatorBase7* self, Block40Part83** _Ptr, Block40Part83** value)
	{
		Block40Part83** slot = (Block40Part83**)PlacementNew(8ul, _Ptr);
		if (slot != null)
		{
			*slot = *PassThroughEntryPtr(value);
		}
	}

	/// <summary>
	/// Reaches the allocator through the header view and returns its fixed limit. The result is the
	/// same for every tree, whatever its contents.
	/// </summary>
	internal static unsafe ulong GetMaxSize(TreeImpl2* self)
	{
		return GetMaxSizeFromHeader(GetTreeHeader((WideBlock65*)self), new NilTag());
	}

	internal static unsafe ulong GetMaxSizeFromHeader(HeaderSlot* self, NilTag tag)
	{
		return GetAllocatorMaxSize((AllocatorBase7*)self);
	}

	internal static unsafe HeaderSlot* GetTreeHeader(WideBlock65* self)
	{
		return AsHeaderSlot(AsHeaderBlock((HeaderBase*)self));
	}

	internal static unsafe HeaderSlot* AsHeaderSlot(NativeBlock055* self)
	{
		return (HeaderSlot*)self;
	}

	internal static unsafe ulong GetAllocatorMaxSize(AllocatorBase7* _Al)
	{
		return MaxAllocatorCount(_Al);
	}

	/// <summary>
	/// Always returns this constant; the allocator argument is not read.
	/// </summary>
	internal static unsafe ulong MaxAllocatorCount(AllocatorBase7* self)
	{
		return 461168601842738790ul;
	}

	internal static unsafe Block40Part83* EmplaceKey(TreeImpl2* self, NilTag tag, ToolsHandle** _Val)
	{
		return CreateEntryNode((WideBlock65*)self, PassThroughKey(_Val));
	}

	internal static unsafe Block8Part21* PassThroughRefCopy(Block8Part21* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Runs the per-slot cleanup on the parent, left and right link slots, and only then frees the
	/// whole node block with a count of one.
	/// </summary>
	internal static unsafe void UnlinkEntryLinks(WideBlock65* self, Block40Part83* _Pnode)
	{
		FreeEntrySlot(GetEntryAllocator(self), PassThroughEntrySlot(GetEntryParentSlot(_Pnode)));
		FreeEntrySlot(GetEntryAllocator(self), PassThroughEntrySlot(GetEntryLeftChildSlot(_Pnode)));
		FreeEntrySlot(GetEntryAllocator(self), PassThroughEntrySlot(GetEntryRightChildSlot(_Pnode)));
		FreeEntryNodes(GetEntryAllocator(self), _Pnode, 1ul);
	}

	internal static unsafe void AssignKeyValue(HeaderSlot* self, ToolsHandle** _Ptr, ToolsHandle** value)
	{
		AssignKeyValueAlloc((AllocatorBase7*)self, _Ptr, PassThroughKey(value));
	}

	internal static unsafe void AssignKeyValueAlloc(AllocatorBase7* _Al, ToolsHandle** _Ptr, ToolsHandle** value)
	{
		AllocateKeyValue(_Al, _Ptr, PassThroughKey(value));
	}

	internal static unsafe void AllocateKeyValue(AllocatorBase7* self, ToolsHandle** _Ptr, ToolsHandle** value)
	{
		ToolsHandle** slot = (ToolsHandle**)PlacementNew(8ul, _Ptr);
		if (slot != null)
		{
			*slot = *PassThroughKey(value);
		}
	}

	/// <summary>
	/// Wraps the native undo-record pointer and the bXApp flag in a new managed ZENVANIX.UndoRecord
	/// on every call.
	/// </summary>
	internal static unsafe ZENVANIX.UndoRecord MakeUndoRecord(PRILENOR.UndoRecord* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		return new ZENVANIX.UndoRecord(pObj, bXApp);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotSameIter(Block8Part22* self, Block8Part22* _Right)
	{
		return !IsSameIter(self, _Right);
	}

	internal static unsafe Block8Part22* NormalizeIter(Block8Part22* self)
	{
		NormalizeIterNode((EightByteRecord68*)self);
		return self;
	}

	/// <summary>
	/// Reads the node pointer held in the iterator's first field and returns the address of that
	/// node's key storage, so writes through the result change the node itself.
	/// </summary>
	internal static unsafe KeySlot** GetIterSlot(Block8Part22* self)
	{
		return NodeKeyPtr(*(Block40Part84**)self);
	}

	/// <summary>
	/// Empties the undo-record tree in two steps: it frees every node reachable from the root, then
	/// points root, leftmost and rightmost back at the head and sets the size to zero.
	/// </summary>
	internal static unsafe void ClearTreeMap(TreeMapImpl* self)
	{
		// The root must be read before the links are reset, because afterwards it would point at
		// the head and no node would be freed.
		DestroyTreeNodes(self, *GetRootSlot(self));
		*GetRootSlot(self) = *GetHeadSlot((WideBlock66*)self);
		*GetHeaderSlotPtr(self) = *GetHeadSlot((WideBlock66*)self);
		*GetRightmostSlot(self) = *GetHeadSlot((WideBlock66*)self);
		*GetTreeSizeSlotRef((WideBlock66*)self) = 0;
	}

	internal static unsafe ulong GetTreeSize(TreeMapImpl* self)
	{
		return (ulong)*GetTreeSizeSlot((WideBlock66*)self);
	}

	/// <summary>
	/// Begin is the head's left link, which is the leftmost node. In an empty tree that link is the
	/// head, so begin equals end.
	/// </summary>
	internal static unsafe Block8Part22* BeginIter(TreeMapImpl* self, Block8Part22* result)
	{
		SetIterNode(result, *GetHeaderSlotPtr(self), GetNodeList((WideBlock66*)self));
		return result;
	}

	/// <summary>
	/// End is the head node itself, so a loop that steps with NormalizeIter until IsNotSameIter
	/// turns false visits every node.
	/// </summary>
	internal static unsafe Block8Part22* EndIter(TreeMapImpl* self, Block8Part22* result)
	{
		SetIterNode(result, *GetHeadSlot((WideBlock66*)self), GetNodeList((WideBlock66*)self));
		return result;
	}

	internal static unsafe PRILENOR.UndoRecord* GetUndoRecordPtr(KeySlot* self)
	{
		return *(PRILENOR.UndoRecord**)self;
	}

	/// <summary>
	/// Reads the same field as GetUndoRecordPtr and gives the same result.
	/// </summary>
	internal static unsafe PRILENOR.UndoRecord* GetUndoRecordValue(KeySlot* self)
	{
		return *(PRILENOR.UndoRecord**)self;
	}

	/// <summary>
	/// Runs ReleaseUndoRecord on the slot and then stores null, so later reads through
	/// GetUndoRecordPtr see null instead of the released pointer.
	/// </summary>
	internal static unsafe void ReleaseUndoRecordSlot(KeySlot* self)
	{
		ReleaseUndoRecord(self);
		*(PRILENOR.UndoRecord**)self = null;
	}

	/// <summary>
	/// A null IP leaves the current pointer in place; only a non-null IP replaces it.
	/// </summary>
	internal static unsafe void SetUndoRecordIfSet(KeySlot* self, PRILENOR.UndoRecord* IP)
	{
		if (IP != null)
		{
			*(PRILENOR.UndoRecord**)self = IP;
		}
	}

	internal static unsafe void NoOpReleaseSlot(KeySlot* self)
	{
	}

	internal static unsafe Block40Part84* GetIterNodeLink(EightByteRecord68* self)
	{
		return *(Block40Part84**)self;
	}

	/// <summary>
	/// Despite its name, this advances the iterator to the next node in left-to-right order. A nil
	/// node (end) is left unchanged. When the node has a right subtree, the result is the minimum
	/// of that subtree.
	/// </summary>
	internal static unsafe EightByteRecord68* NormalizeIterNode(EightByteRecord68* self)
	{
		Block40Part84** node = (Block40Part84**)self;
		if (*IsNilFlagPtr(*node) == 0)
		{
			if (*IsNilFlagPtr(*RightLinkPtr(*node)) == 0)
			{
				*node = FindMinNode(*RightLinkPtr(*node));
			}
			else
			{
				Block40Part84* parent;
				// Climbs while the node is its parent's right child, then takes the parent.
				// Example: from the rightmost node, every step is a right-child step up to the
				// root, whose parent is the nil head, so the iterator becomes end.
				while (true)
				{
					parent = *ParentLinkPtr(*node);
					if (*IsNilFlagPtr(parent) != 0 || *node != *RightLinkPtr(parent))
					{
						break;
					}
					*node = parent;
				}
				*node = parent;
			}
		}
		return self;
	}

	/// <summary>
	/// Two iterators are equal when they hold the same node pointer; the list they were built with
	/// is not compared.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSameIter(Block8Part22* self, Block8Part22* _Right)
	{
		return *(Block40Part84**)self == *(Block40Part84**)_Right;
	}

	internal static unsafe Block8Part22* SetIterNode(Block8Part22* self, Block40Part84* _Pnode, NodeList4* _Plist)
	{
		InitIterNode((EightByteRecord68*)self, _Pnode, _Plist);
		return self;
	}

	/// <summary>
	/// The head pointer is stored at the very start of the tree's node-list storage, so this cast
	/// gives the slot that holds it.
	/// </summary>
	internal static unsafe Block40Part84** GetHeadSlot(WideBlock66* self)
	{
		return (Block40Part84**)GetNodeList(self);
	}

	internal static unsafe NodeList4* GetNodeList(WideBlock66* self)
	{
		return AsNodeList(AsAllocRef((TreeAlloc*)self));
	}

	internal static unsafe NodeComparer2* GetNodeAllocBase(WideBlock66* self)
	{
		return AsComparer((TreeAlloc*)self);
	}

	internal static unsafe void ClearTreeNodes(WideBlock66* self)
	{
		EraseSubtree(self, *GetHeadSlot(self));
	}

	internal static unsafe KeySlot** GetKeySlot(TreeMapImpl* self, Block40Part84* _Pnode)
	{
		return GetKeyPtr(self, GetNodeKeySlot(_Pnode));
	}

	/// <summary>
	/// The root is kept in the head node's parent link.
	/// </summary>
	internal static unsafe Block40Part84** GetRootSlot(TreeMapImpl* self)
	{
		return GetParentSlot(*GetHeadSlotRef((WideBlock66*)self));
	}

	/// <summary>
	/// The rightmost node is kept in the head node's right link, which is the link the predecessor
	/// step follows from end.
	/// </summary>
	internal static unsafe Block40Part84** GetRightmostSlot(TreeMapImpl* self)
	{
		return GetRightChildSlot(*GetHeadSlotRef((WideBlock66*)self));
	}

	/// <summary>
	/// Despite the name, this returns the head's left link, which holds the leftmost node;
	/// BeginIter reads it as the first position.
	/// </summary>
	internal static unsafe Block40Part84** GetHeaderSlotPtr(TreeMapImpl* self)
	{
		return GetLeftSlot(*GetHeadSlotRef((WideBlock66*)self));
	}

	/// <summary>
	/// Frees the right subtree recursively, then walks down the left links with a loop, so
	/// recursion depth follows right links only. The walk stops at the first nil node.
	/// </summary>
	internal static unsafe void DestroyTreeNodes(TreeMapImpl* self, Block40Part84* _Rootnode)
	{
		Block40Part84* node = _Rootnode;
		while (*IsNilNode(node) == 0)
		{
			DestroyTreeNodes(self, *GetRightChildSlot(node));
			// Reads the left child before the current node's block is freed, since the link cannot
			// be read from freed memory.
			node = *GetLeftSlot(node);
			FreeKeySlot(GetNodeAllocator((WideBlock66*)self), PassThroughKeySlot(GetNodeKeySlot(_Rootnode)));
			FreeNodeBlock(GetNodeAllocator((WideBlock66*)self), _Rootnode, 1ul);
			_Rootnode = node;
		}
	}

	/// <summary>
	/// Inserts the key through InsertKeyUnique and passes back its result record in the caller's
	/// buffer.
	/// </summary>
	internal static unsafe RecordBlock077* InsertIntoTree(TreeMapImpl* self, RecordBlock077* result, KeySlot** _Keyval)
	{
		InsertKeyUnique(self, result, _Keyval);
		return result;
	}

	internal static unsafe Block8Part22* LowerBoundIter(TreeMapImpl* self, Block8Part22* result, KeySlot** _Keyval)
	{
		SetIterNode(result, FindKeyNode(self, _Keyval), GetNodeList((WideBlock66*)self));
		return result;
	}

	internal static unsafe TreeMapImpl* SetComparer(TreeMapImpl* self, NodeComparer2* _Parg)
	{
		ConstructTreeBase((WideBlock66*)self, _Parg);
		return self;
	}

	/// <summary>
	/// Orders key slots by the numeric value of the stored pointers, so tree order is address order
	/// and not any property of the records.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LessKeySlots(NodeComparer2* self, KeySlot** _Left, KeySlot** _Right)
	{
		return (ulong)*_Left < (ulong)*_Right;
	}

	/// <summary>
	/// Stores the node pointer in the iterator's first field; IsSameIter and the stepping routines
	/// read only this field. The iterator base is then linked to _Plist.
	/// </summary>
	internal static unsafe EightByteRecord68* InitIterNode(EightByteRecord68* self, Block40Part84* _Pnode, NodeList4* _Plist)
	{
		*(Block40Part84**)self = _Pnode;
		InitIteratorBase((_Iterator_base0*)self, _Plist);
		return self;
	}

	internal static unsafe NativeBlock056* AsAllocRef(TreeAlloc* self)
	{
		return (NativeBlock056*)self;
	}

	internal static unsafe NodeComparer2* AsComparer(TreeAlloc* self)
	{
		return (NodeComparer2*)self;
	}

	internal static unsafe NodeList4* AsNodeList(NativeBlock056* self)
	{
		return (NodeList4*)self;
	}

	internal static unsafe Block40Part84* FindMinNode(Block40Part84* _Pnode)
	{
		// Follows the link in the node's first field until that link names a nil node.
		// GetLeftLink simply reinterprets the node address. _Pnode must not be nil, and every
		// chain must end at a nil node, or the loop never stops.
		while (*IsNilFlagPtr(*GetLeftLink(_Pnode)) == 0)
		{
			_Pnode = *GetLeftLink(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void FreeNodeBlock(NodeAllocatorBase7* self, Block40Part84* _Ptr, ulong _Count)
	{
		DeallocateNodes((NodeAllocator12*)self, _Ptr, _Count);
	}

	internal static unsafe Block40Part84** GetHeadSlotRef(WideBlock66* self)
	{
		return (Block40Part84**)GetNodeListRef(self);
	}

	internal static unsafe NodeList4* GetNodeListRef(WideBlock66* self)
	{
		return AsNodeListAlt(AsAllocRefAlt((TreeAlloc*)self));
	}

	internal static unsafe NodeAllocatorBase7* GetNodeAllocator(WideBlock66* self)
	{
		return AsNodeAllocator(AsAllocRef((TreeAlloc*)self));
	}

	/// <summary>
	/// Runs the cleanup for the head's three link slots, which does nothing in the shown chain, and
	/// then returns the 40-byte head block. It does not free any other nodes.
	/// </summary>
	internal static unsafe void EraseSubtree(WideBlock66* self, Block40Part84* _Pnode)
	{
		FreeNodeSlot(GetNodeAllocator(self), PassThroughNodeSlot(GetLeftSlot(_Pnode)));
		FreeNodeSlot(GetNodeAllocator(self), PassThroughNodeSlot(GetParentSlot(_Pnode)));
		FreeNodeSlot(GetNodeAllocator(self), PassThroughNodeSlot(GetRightChildSlot(_Pnode)));
		FreeNodeBlock(GetNodeAllocator(self), _Pnode, 1ul);
	}

	internal static unsafe KeySlot** GetNodeKeySlot(Block40Part84* _Pnode)
	{
		return NodeKeyPtr(_Pnode);
	}

	internal static unsafe Block40Part84** GetRightChildSlot(Block40Part84* _Pnode)
	{
		return RightLinkPtr(_Pnode);
	}

	internal static unsafe Block40Part84** GetParentSlot(Block40Part84* _Pnode)
	{
		return ParentLinkPtr(_Pnode);
	}

	internal static unsafe Block40Part84** GetLeftSlot(Block40Part84* _Pnode)
	{
		return GetLeftLink(_Pnode);
	}

	internal static unsafe sbyte* IsNilNode(Block40Part84* _Pnode)
	{
		return IsNilFlagPtr(_Pnode);
	}

	internal static unsafe KeySlot** GetKeyPtr(TreeMapImpl* self, KeySlot** _Val)
	{
		return PassThroughSlot(_Val);
	}

	internal static unsafe NativeBlock056* AsAllocRefAlt(TreeAlloc* self)
	{
		return (NativeBlock056*)self;
	}

	internal static unsafe NodeList4* AsNodeListAlt(NativeBlock056* self)
	{
		return (NodeList4*)self;
	}

	internal static unsafe NodeAllocatorBase7* AsNodeAllocator(NativeBlock056* self)
	{
		return (NodeAllocatorBase7*)self;
	}

	/// <summary>
	/// The left link is the node's first field, so the node's own address serves as the slot.
	/// </summary>
	internal static unsafe Block40Part84** GetLeftLink(Block40Part84* _Pnode)
	{
		return (Block40Part84**)_Pnode;
	}

	/// <summary>
	/// Frees _Count node blocks, each treated as 40 bytes.
	/// </summary>
	internal static unsafe void DeallocateNodes(NodeAllocator12* self, Block40Part84* _Ptr, ulong _Count)
	{
		DeallocateBytes(_Ptr, _Count, 40ul);
	}

	/// <summary>
	/// Creates the head node and stores it in the head slot. This must run before GetRootSlot,
	/// BeginIter or EndIter read through that slot.
	/// </summary>
	internal static unsafe void InitTreeRoot(WideBlock66* self)
	{
		*GetHeadSlot(self) = CreateHeadNode(self);
	}

	internal static unsafe Block40Part84* FindMinNodeAlt(Block40Part84* _Pnode)
	{
		return FindMinNode(_Pnode);
	}

	internal static unsafe Block40Part84* FindMaxNode(Block40Part84* _Pnode)
	{
		return FindMaxNodeOf(_Pnode);
	}

	internal static unsafe sbyte* GetNodeColorPtr(Block40Part84* _Pnode)
	{
		return NodeColorFlagPtr(_Pnode);
	}

	internal static unsafe KeySlot** PassThroughSlot(KeySlot** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Follows right links until the next one is nil; _Pnode must not be nil itself.
	/// </summary>
	internal static unsafe Block40Part84* FindMaxNodeOf(Block40Part84* _Pnode)
	{
		while (*IsNilFlagPtr(*RightLinkPtr(_Pnode)) == 0)
		{
			_Pnode = *RightLinkPtr(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe Block40Part84* AllocateNodeCount(NodeAllocatorBase7* self, ulong _Count)
	{
		return AllocateNodeRaw((NodeAllocator12*)self, _Count);
	}

	/// <summary>
	/// Requests _Count elements of 40 bytes each, the same size DeallocateNodes frees with.
	/// </summary>
	internal static unsafe Block40Part84* AllocateNodeRaw(NodeAllocator12* self, ulong _Count)
	{
		return (Block40Part84*)AllocateBytes(_Count, 40ul, true);
	}

	/// <summary>
	/// Inserts through InsertNodeAt with a false flag and a NilTag, and passes back the result
	/// record.
	/// </summary>
	internal static unsafe RecordBlock076* InsertAtHint(TreeMapImpl* self, RecordBlock076* result, KeySlot** _Val)
	{
		InsertNodeAt(self, result, false, _Val, new NilTag());
		return result;
	}

	internal static unsafe KeySlot** PassThroughKeySlot(KeySlot** _Val)
	{
		return _Val;
	}

	internal static unsafe void FreeKeySlot(NodeAllocatorBase7* self, KeySlot** _Ptr)
	{
		FreeKeyRaw((NodeAllocator12*)self, _Ptr);
	}

	/// <summary>
	/// Finds the first node whose key is not less than _Keyval, starting at the root with the head
	/// as the fallback. Example: with keys at addresses 10, 20 and 30, a query for 20 returns the
	/// node 20, a query for 25 returns 30, and a query for 35 returns the head (end).
	/// </summary>
	internal static unsafe Block40Part84* FindKeyNode(TreeMapImpl* self, KeySlot** _Keyval)
	{
		Block40Part84* node = *GetRootSlot(self);
		Block40Part84* bound = *GetHeadSlotRef((WideBlock66*)self);
		while (*IsNilNode(node) == 0)
		{
			// A node whose key is smaller cannot be the bound, so the search continues in its
			// right subtree.
			if (CompareTreeKeys(self, GetKeySlot(self, node), _Keyval))
			{
				node = *GetRightChildSlot(node);
			}
			else
			{
				// This node is a candidate; a closer one can only lie to its left.
				bound = node;
				node = *GetLeftSlot(node);
			}
		}
		return bound;
	}

	internal static unsafe Block40Part84** PassThroughNodeSlot(Block40Part84** _Val)
	{
		return _Val;
	}

	internal static unsafe void FreeNodeSlot(NodeAllocatorBase7* self, Block40Part84** _Ptr)
	{
		FreeNodeSlotRaw((NodeAllocator12*)self, _Ptr);
	}

	/// <summary>
	/// Constructs the allocator-and-comparer pair in place. The comparer argument is passed
	/// through, but nothing is stored from it, and only the node list is reset.
	/// </summary>
	internal static unsafe TreeAlloc* ConstructComparer(TreeAlloc* self, _One_then_variadic_args_t tag, NodeComparer2* _Val1, _Zero_then_variadic_args_t* zeroTag)
	{
		PassThroughComparer(_Val1);
		ResetNodeList((NativeBlock056*)self, *IdentityZeroTag(zeroTag));
		return self;
	}

	internal static unsafe void AssignNodeSlot(NodeAllocatorBase7* self, Block40Part84** _Ptr, Block40Part84** value)
	{
		AssignNodeSlotRaw((NodeAllocator12*)self, _Ptr, PassThroughNodeSlotPtr(value));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CompareTreeKeys(TreeMapImpl* self, KeySlot** _Left, KeySlot** _Right)
	{
		return LessKeySlots(GetComparerRef((WideBlock66*)self), _Left, _Right);
	}

	internal static unsafe NodeComparer2* GetComparerRef(WideBlock66* self)
	{
		return AsComparerAlt((TreeAlloc*)self);
	}

	internal static unsafe NodeComparer2* AsComparerAlt(TreeAlloc* self)
	{
		return (NodeComparer2*)self;
	}

	internal static unsafe void FreeKeyRaw(NodeAllocator12* _Al, KeySlot** _Ptr)
	{
		FreeKeyRawAlt(_Al, _Ptr);
	}

	internal static unsafe void FreeNodeSlotRaw(NodeAllocator12* _Al, Block40Part84** _Ptr)
	{
		FreeNodeSlotRawAlt(_Al, _Ptr);
	}

	internal static unsafe NodeComparer2* PassThroughComparer(NodeComparer2* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Prepares the allocator part first and then initialises the node list that shares the same
	/// address.
	/// </summary>
	internal static unsafe NativeBlock056* ResetNodeList(NativeBlock056* self, _Zero_then_variadic_args_t tag)
	{
		ReleaseNodeAllocator((NodeAllocatorBase7*)self);
		InitNodeList((NodeList4*)self);
		return self;
	}

	internal static unsafe Block40Part84** PassThroughNodeSlotPtr(Block40Part84** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void AssignNodeSlotRaw(NodeAllocator12* _Al, Block40Part84** _Ptr, Block40Part84** value)
	{
		AllocateNodeSlot(_Al, _Ptr, PassThroughNodeSlotPtr(value));
	}

	/// <summary>
	/// Despite its name, this steps the iterator backward through NormalizeIterNodeAlt; stepping
	/// from end gives the rightmost node.
	/// </summary>
	internal static unsafe Block8Part22* IncrementIter(Block8Part22* self)
	{
		NormalizeIterNodeAlt((EightByteRecord68*)self);
		return self;
	}

	internal static unsafe NodeAllocatorBase7* ReleaseNodeAllocator(NodeAllocatorBase7* self)
	{
		PassThroughAllocator((NodeAllocator12*)self);
		return self;
	}

	internal static unsafe void ResetTreeNoOp2(TreeMapImpl* self, NilTag tag)
	{
	}

	/// <summary>
	/// Predecessor step for undo-record tree nodes, with the same three cases as MoveToSuccessor:
	/// from nil take the right link, with a left subtree take its maximum, otherwise climb while
	/// the node is a left child.
	/// </summary>
	internal static unsafe EightByteRecord68* NormalizeIterNodeAlt(EightByteRecord68* self)
	{
		Block40Part84** node = (Block40Part84**)self;
		if (*IsNilFlagPtr(*node) != 0)
		{
			*node = *RightLinkPtr(*node);
		}
		else if (*IsNilFlagPtr(*GetLeftLink(*node)) == 0)
		{
			*node = FindMaxNodeOf(*GetLeftLink(*node));
		}
		else
		{
			Block40Part84* parent;
			while (true)
			{
				parent = *ParentLinkPtr(*node);
				if (*IsNilFlagPtr(parent) != 0 || *node != *GetLeftLink(parent))
				{
					break;
				}
				*node = parent;
			}
			// When the climb stopped at a parent, the node is still a real node, so the iterator
			// moves to that parent. From the leftmost node this gives the nil head.
			if (*IsNilFlagPtr(*node) == 0)
			{
				*node = parent;
			}
		}
		return self;
	}

	internal static unsafe NodeAllocator12* PassThroughAllocator(NodeAllocator12* self)
	{
		return self;
	}

	internal static unsafe KeySlot** PassThroughKeyPtr(KeySlot** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// The body is empty; destroying a key slot does no work.
	/// </summary>
	internal static unsafe void FreeKeyRawAlt(NodeAllocator12* self, KeySlot** _Ptr)
	{
	}

	internal static unsafe Block8Part22* PassThroughIter(Block8Part22* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void FreeNodeSlotRawAlt(NodeAllocator12* self, Block40Part84** _Ptr)
	{
	}

	/// <summary>
	/// Builds a copy of *value in the 8-byte slot at _Ptr when PlacementNew yields a non-null
	/// address, in the same way as AllocateEntryNode.
	/// </summary>
	internal static unsafe void AllocateNodeSlot(NodeAllocator12* self, Block40Part84** _Ptr, Block40Part84** value)
	{
		Block40Part84** slot = (Block40Part84**)PlacementNew(8ul, _Ptr);
		if (slot != null)
		{
			*slot = *PassThroughNodeSlotPtr(value);
		}
	}

	internal static unsafe ulong GetMaxSizeTree(TreeMapImpl* self)
	{
		return GetMaxSizeAlloc(GetAllocatorRef((WideBlock66*)self), new NilTag());
	}

	internal static unsafe ulong GetMaxSizeAlloc(NodeAllocatorBase7* self, NilTag tag)
	{
		return GetAllocatorMaxSize2((NodeAllocator12*)self);
	}

	internal static unsafe NodeAllocatorBase7* GetAllocatorRef(WideBlock66* self)
	{
		return AsAllocatorRefAlt(AsAllocRefAlt((TreeAlloc*)self));
	}

	internal static unsafe NodeAllocatorBase7* AsAllocatorRefAlt(NativeBlock056* self)
	{
		return (NodeAllocatorBase7*)self;
	}

	internal static unsafe ulong GetAllocatorMaxSize2(NodeAllocator12* _Al)
	{
		return MaxNodeCountStatic(_Al);
	}

	/// <summary>
	/// Returns the same fixed constant as MaxAllocatorCount; the allocator argument is not read.
	/// </summary>
	internal static unsafe ulong MaxNodeCountStatic(NodeAllocator12* self)
	{
		return 461168601842738790ul;
	}

	/// <summary>
	/// Creates a node holding a copy of the key through CreateKeyNode. The tag only selects this
	/// overload.
	/// </summary>
	internal static unsafe Block40Part84* EmplaceKeyAlt(TreeMapImpl* self, NilTag tag, KeySlot** _Val)
	{
		return CreateKeyNode((WideBlock66*)self, PassThroughKeyPtr(_Val));
	}

	internal static unsafe Block8Part22* PassThroughIterAlt(Block8Part22* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same order as EraseSubtree: link-slot cleanup first, block release last, because the left
	/// slot is the node's own first field.
	/// </summary>
	internal static unsafe void DestroyNodeLinks(WideBlock66* self, Block40Part84* _Pnode)
	{
		FreeNodeSlot(GetNodeAllocator(self), PassThroughNodeSlot(GetLeftSlot(_Pnode)));
		FreeNodeSlot(GetNodeAllocator(self), PassThroughNodeSlot(GetParentSlot(_Pnode)));
		FreeNodeSlot(GetNodeAllocator(self), PassThroughNodeSlot(GetRightChildSlot(_Pnode)));
		FreeNodeBlock(GetNodeAllocator(self), _Pnode, 1ul);
	}

	internal static unsafe void AssignKeySlots(NodeAllocatorBase7* self, KeySlot** _Ptr, KeySlot** value)
	{
		AssignKeySlotsRaw((NodeAllocator12*)self, _Ptr, PassThroughKeyPtr(value));
	}

	internal static unsafe void AssignKeySlotsRaw(NodeAllocator12* _Al, KeySlot** _Ptr, KeySlot** value)
	{
		AllocateKeySlots(_Al, _Ptr, PassThroughKeyPtr(value));
	}

	internal static unsafe void AllocateKeySlots(NodeAllocator12* self, KeySlot** _Ptr, KeySlot** value)
	{
		KeySlot** slot = (KeySlot**)PlacementNew(8ul, _Ptr);
		if (slot != null)
		{
			*slot = *PassThroughKeyPtr(value);
		}
	}

	/// <summary>
	/// Wraps the native vertex pointer and the bXApp flag in a new managed ZENVANIX.Vertex on every
	/// call.
	/// </summary>
	internal static unsafe ZENVANIX.Vertex MakeVertex(PRILENOR.IVertex* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		return new ZENVANIX.Vertex(pObj, bXApp);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsNotSameMapIter(NarrowBlock41* self, NarrowBlock41* _Right)
	{
		return !IsSameMapIter(self, _Right);
	}

	/// <summary>
	/// Advances the vertex-tree iterator to the next node in left-to-right order, using
	/// NormalizeIterNodeBase.
	/// </summary>
	internal static unsafe NarrowBlock41* NormalizeMapIter(NarrowBlock41* self)
	{
		NormalizeIterNodeBase((EightByteRecord25*)self);
		return self;
	}

	internal static unsafe TreeValue** GetMapIterSlot(NarrowBlock41* self)
	{
		return GetMapNodeValue(*(Block40Part41**)self);
	}

	/// <summary>
	/// Same reset as ClearTreeMap for the vertex tree: nodes are freed from the current root before
	/// root, leftmost and rightmost point back at the head and the size is zeroed.
	/// </summary>
	internal static unsafe void ClearMapTree(TreeContainer2* self)
	{
		DestroyMapNodes(self, *GetMapRoot(self));
		*GetMapRoot(self) = *GetMapHeadSlot((WideBlock23*)self);
		*GetMapHeaderSlot(self) = *GetMapHeadSlot((WideBlock23*)self);
		*GetMapRightmost(self) = *GetMapHeadSlot((WideBlock23*)self);
		*GetMapSizeSlotRef((WideBlock23*)self) = 0;
	}

	internal static unsafe ulong GetMapSize(TreeContainer2* self)
	{
		return (ulong)*GetMapSizeSlot((WideBlock23*)self);
	}

	/// <summary>
	/// Begin is the leftmost node, read from the head's left link; end, below, is the head.
	/// </summary>
	internal static unsafe NarrowBlock41* BeginMapIter(TreeContainer2* self, NarrowBlock41* result)
	{
		InitMapIter(result, *GetMapHeaderSlot(self), GetMapNodeList((WideBlock23*)self));
		return result;
	}

	internal static unsafe NarrowBlock41* EndMapIter(TreeContainer2* self, NarrowBlock41* result)
	{
		InitMapIter(result, *GetMapHeadSlot((WideBlock23*)self), GetMapNodeList((WideBlock23*)self));
		return result;
	}

	internal static unsafe PRILENOR.IVertex* GetVertexPtr(TreeValue* self)
	{
		return *(PRILENOR.IVertex**)self;
	}

	internal static unsafe PRILENOR.IVertex* GetVertexValue(TreeValue* self)
	{
		return *(PRILENOR.IVertex**)self;
	}

	/// <summary>
	/// Releases the vertex through ReleaseVertex and then nulls the slot, so it never keeps a
	/// released pointer.
	/// </summary>
	internal static unsafe void ReleaseVertexSlot(TreeValue* self)
	{
		ReleaseVertex(self);
		*(PRILENOR.IVertex**)self = null;
	}

	/// <summary>
	/// A null IP leaves the stored vertex pointer unchanged.
	/// </summary>
	internal static unsafe void SetVertexIfSet(TreeValue* self, PRILENOR.IVertex* IP)
	{
		if (IP != null)
		{
			*(PRILENOR.IVertex**)self = IP;
		}
	}

	internal static unsafe void NoOpReleaseVertex(TreeValue* self)
	{
	}

	internal static unsafe Block40Part41* GetIterNodeBase(EightByteRecord25* self)
	{
		return *(Block40Part41**)self;
	}

	/// <summary>
	/// Successor step for vertex nodes: a nil node stays put, a right subtree leads to its minimum,
	/// and otherwise the climb goes up while the node is a right child.
	/// </summary>
	internal static unsafe EightByteRecord25* NormalizeIterNodeBase(EightByteRecord25* self)
	{
		Block40Part41** node = (Block40Part41**)self;
		if (*MapIsNilFlagPtr(*node) == 0)
		{
			if (*MapIsNilFlagPtr(*MapRightLinkPtr(*node)) == 0)
			{
				*node = FindMinMapNode(*MapRightLinkPtr(*node));
			}
			else
			{
				Block40Part41* parent;
				while (true)
				{
					parent = *MapParentLinkPtr(*node);
					if (*MapIsNilFlagPtr(parent) != 0 || *node != *MapRightLinkPtr(parent))
					{
						break;
					}
					*node = parent;
				}
				*node = parent;
			}
		}
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSameMapIter(NarrowBlock41* self, NarrowBlock41* _Right)
	{
		return *(Block40Part41**)self == *(Block40Part41**)_Right;
	}

	internal static unsafe NarrowBlock41* InitMapIter(NarrowBlock41* self, Block40Part41* _Pnode, SixteenByteRecord41* _Plist)
	{
		InitIterNodeBase((EightByteRecord25*)self, _Pnode, _Plist);
		return self;
	}

	internal static unsafe Block40Part41** GetMapHeadSlot(WideBlock23* self)
	{
		return (Block40Part41**)GetMapNodeList(self);
	}

	internal static unsafe SixteenByteRecord41* GetMapNodeList(WideBlock23* self)
	{
		return AsMapNodeList(AsMapAllocPtr((NativeBlock103*)self));
	}

	internal static unsafe ValueComparer* GetMapAllocRef(WideBlock23* self)
	{
		return AsMapComparer((NativeBlock103*)self);
	}

	/// <summary>
	/// Hands the head node to the EraseSubtree overload for this layout; the reachable nodes are
	/// not walked here.
	/// </summary>
	internal static unsafe void ClearMapNodes(WideBlock23* self)
	{
		EraseSubtree(self, *GetMapHeadSlot(self));
	}

	/// <summary>
	/// Returns the value slot through CopyValue, applied to the node's value pointer.
	/// </summary>
	internal static unsafe TreeValue** GetMapKeySlot(TreeContainer2* self, Block40Part41* _Pnode)
	{
		return CopyValue(self, NodeValuePtr(_Pnode));
	}

	/// <summary>
	/// The vertex tree's root sits in the head's parent link, as in the undo-record tree.
	/// </summary>
	internal static unsafe Block40Part41** GetMapRoot(TreeContainer2* self)
	{
		return ParentLinkSlot(*GetMapHeadSlotRef((WideBlock23*)self));
	}

	internal static unsafe Block40Part41** GetMapRightmost(TreeContainer2* self)
	{
		return RightLinkSlot(*GetMapHeadSlotRef((WideBlock23*)self));
	}

	internal static unsafe Block40Part41** GetMapHeaderSlot(TreeContainer2* self)
	{
		return LeftLinkSlot(*GetMapHeadSlotRef((WideBlock23*)self));
	}

	/// <summary>
	/// Recursion follows RightLinkSlot and the loop follows LeftLinkSlot. A nil node ends the walk
	/// and is never freed.
	/// </summary>
	internal static unsafe void DestroyMapNodes(TreeContainer2* self, Block40Part41* _Rootnode)
	{
		Block40Part41* node = _Rootnode;
		while (*NodeNilFlag(node) == 0)
		{
			DestroyMapNodes(self, *RightLinkSlot(node));
			node = *LeftLinkSlot(node);
			DeallocateValue(GetMapNodeAllocator((WideBlock23*)self), ValueCopyRef(NodeValuePtr(_Rootnode)));
			FreeMapNodeBlock(GetMapNodeAllocator((WideBlock23*)self), _Rootnode, 1ul);
			_Rootnode = node;
		}
	}

	/// <summary>
	/// Unique insert into the vertex tree; the outcome is written into the caller's result record.
	/// </summary>
	internal static unsafe MapInsertResult3* InsertMapNode(TreeContainer2* self, MapInsertResult3* result, TreeValue** _Keyval)
	{
		InsertMapValueUnique(self, result, _Keyval);
		return result;
	}

	/// <summary>
	/// Positions the iterator at the first vertex node not less than _Keyval, which is the head
	/// when none exists.
	/// </summary>
	internal static unsafe NarrowBlock41* LowerBoundMapIter(TreeContainer2* self, NarrowBlock41* result, TreeValue** _Keyval)
	{
		InitMapIter(result, LowerBoundNode(self, _Keyval), GetMapNodeList((WideBlock23*)self));
		return result;
	}

	internal static unsafe TreeContainer2* SetMapComparer(TreeContainer2* self, ValueComparer* _Parg)
	{
		ConstructMapBase((WideBlock23*)self, _Parg);
		return self;
	}

	/// <summary>
	/// Vertex slots are ordered by pointer address, compared as unsigned 64-bit values.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LessVertexSlots(ValueComparer* self, TreeValue** _Left, TreeValue** _Right)
	{
		return (ulong)*_Left < (ulong)*_Right;
	}

	internal static unsafe EightByteRecord25* InitIterNodeBase(EightByteRecord25* self, Block40Part41* _Pnode, SixteenByteRecord41* _Plist)
	{
		*(Block40Part41**)self = _Pnode;
		InitIteratorBase((_Iterator_base0*)self, _Plist);
		return self;
	}

	internal static unsafe NativeBlock013* AsMapAllocPtr(NativeBlock103* self)
	{
		return (NativeBlock013*)self;
	}

	internal static unsafe ValueComparer* AsMapComparer(NativeBlock103* self)
	{
		return (ValueComparer*)self;
	}

	internal static unsafe SixteenByteRecord41* AsMapNodeList(NativeBlock013* self)
	{
		return (SixteenByteRecord41*)self;
	}

	/// <summary>
	/// Walks the first-field link until it reaches a nil node; the starting node must not be nil.
	/// </summary>
	internal static unsafe Block40Part41* FindMinMapNode(Block40Part41* _Pnode)
	{
		while (*MapIsNilFlagPtr(*NodeAsLinkSlot(_Pnode)) == 0)
		{
			_Pnode = *NodeAsLinkSlot(_Pnode);
		}
		return _Pnode;
	}

	/// <summary>
	/// Returns _Count vertex-tree node blocks through FreeNodes.
	/// </summary>
	internal static unsafe void FreeMapNodeBlock(AllocatorRef* self, Block40Part41* _Ptr, ulong _Count)
	{
		FreeNodes((NodeAllocator3*)self, _Ptr, _Count);
	}

	internal static unsafe Block40Part41** GetMapHeadSlotRef(WideBlock23* self)
	{
		return (Block40Part41**)GetMapNodeListRef(self);
	}

	internal static unsafe SixteenByteRecord41* GetMapNodeListRef(WideBlock23* self)
	{
		return AsHeadBase(AsBaseProxy((NativeBlock103*)self));
	}

	/// <summary>
	/// The node allocator is taken from the same address as the vertex node list, reached through
	/// pointer casts.
	/// </summary>
	internal static unsafe AllocatorRef* GetMapNodeAllocator(WideBlock23* self)
	{
		return AsAllocatorRef(AsMapAllocPtr((NativeBlock103*)self));
	}
}
