/*
 * Keeps three red-black trees of pointer-sized values in unmanaged memory: one of SelectionHandle
 * pointers (MapBase/WideBlock55), one of NodeValue slots holding PRILENOR.Style pointers
 * (StyleTree/WideBlock57), and one of StylesHolder slots holding PRILENOR.Styles pointers
 * (StylesContainer/WideBlock58). Each tree uses 40-byte nodes whose first word is the left link,
 * with parent and right links, a color flag, a nil flag and a value slot reached through helpers.
 * A sentinel head node, nil flag set, has its parent, left and right links on the root, the
 * smallest node and the largest node. The container pointer is reinterpreted as comparator,
 * allocator and head storage at the same address, so the head pointer is its first word. Iterators
 * hold a node pointer in their first word; begin is the head's left link and end is the head
 * itself. A few functions wrap raw Style, Styles and enumerator pointers in new ZENVANIX objects.
 */
using NativeInterop;

internal partial class Module1
{
	/// <summary>
	/// Follows left links until the next left child has its nil flag set, so the smallest node
	/// under _Pnode is returned; if _Pnode's left child is already nil, _Pnode itself comes back.
	/// </summary>
	internal static unsafe Block40Part73* LeftmostNode(Block40Part73* _Pnode)
	{
		while (*IsNilFlag(*NodeAsLinks(_Pnode)) == 0)
		{
			_Pnode = *NodeAsLinks(_Pnode);
		}
		Block40Part73* result = _Pnode;
		return result;
	}

	/// <summary>
	/// Frees _Count nodes of 40 bytes each through DeallocateNodes; the count must match what
	/// AllocateNodes was given for the same block.
	/// </summary>
	internal static unsafe void FreeNode(NodeAllocatorBase2* _Al, Block40Part73* _Ptr, ulong _Count)
	{
		DeallocateNodes((NodeAllocator2*)_Al, _Ptr, _Count);
	}

	/// <summary>
	/// The container's first word is the head pointer: GetHeadBase only reinterprets the address
	/// through the pair and header views, and this reads it as a link slot.
	/// </summary>
	internal static unsafe Block40Part73** GetHeadLink(WideBlock55* _This)
	{
		Block40Part73** result = (Block40Part73**)GetHeadBase(_This);
		return result;
	}

	internal static unsafe SetNodeList* GetHeadBase(WideBlock55* _This)
	{
		SetNodeList* result = UpcastHeader(UpcastPair((CompressedPairBase*)_This));
		return result;
	}

	/// <summary>
	/// Same address again, viewed as the allocator; every upcast in this chain is a plain pointer
	/// cast.
	/// </summary>
	internal static unsafe NodeAllocatorBase2* GetAllocator(WideBlock55* _This)
	{
		NodeAllocatorBase2* result = AsAllocatorBase(AsSetProxyBase((CompressedPairBase*)_This));
		return result;
	}

	/// <summary>
	/// Frees only _Pnode, not its children: each of the three link slots goes to DeallocateLink,
	/// whose FreeLinkSlot body is empty, and then the single 40-byte block is released with a count
	/// of 1.
	/// </summary>
	internal static unsafe void DestroySubtree(WideBlock55* _This, Block40Part73* _Pnode)
	{
		DeallocateLink(GetAllocator(_This), CopyLinkRef(GetLeftLink(_Pnode)));
		DeallocateLink(GetAllocator(_This), CopyLinkRef(GetParentLink(_Pnode)));
		DeallocateLink(GetAllocator(_This), CopyLinkRef(GetRightLink(_Pnode)));
		FreeNode(GetAllocator(_This), _Pnode, 1ul);
	}

	/// <summary>
	/// Returns the address of the node's value slot, not the stored SelectionHandle pointer itself.
	/// </summary>
	internal static unsafe SelectionHandle** GetNodeValueRef(Block40Part73* _Pnode)
	{
		SelectionHandle** result = NodeValueSlot(_Pnode);
		return result;
	}

	internal static unsafe Block40Part73** GetRightLink(Block40Part73* _Pnode)
	{
		Block40Part73** result = RightLink(_Pnode);
		return result;
	}

	internal static unsafe Block40Part73** GetParentLink(Block40Part73* _Pnode)
	{
		Block40Part73** result = ParentLink(_Pnode);
		return result;
	}

	/// <summary>
	/// The left link is the node's first word, which is why NodeAsLinks can be used for it.
	/// </summary>
	internal static unsafe Block40Part73** GetLeftLink(Block40Part73* _Pnode)
	{
		Block40Part73** result = NodeAsLinks(_Pnode);
		return result;
	}

	internal static unsafe sbyte* GetNodeNilFlag(Block40Part73* _Pnode)
	{
		sbyte* result = IsNilFlag(_Pnode);
		return result;
	}

	/// <summary>
	/// Returns _Val unchanged; _This plays no part in the result.
	/// </summary>
	internal static unsafe SelectionHandle** ForwardValue(MapBase* _This, SelectionHandle** _Val)
	{
		SelectionHandle** result = ValueRef(_Val);
		return result;
	}

	/// <summary>
	/// Reinterprets the compressed pair as its base; the comparator, allocator and header views all
	/// start at this one address.
	/// </summary>
	internal static unsafe NativeBlock045* UpcastPair(CompressedPairBase* _This)
	{
		NativeBlock045* result = (NativeBlock045*)_This;
		return result;
	}

	internal static unsafe SetNodeList* UpcastHeader(NativeBlock045* _This)
	{
		SetNodeList* result = (SetNodeList*)_This;
		return result;
	}

	internal static unsafe NodeAllocatorBase2* AsAllocatorBase(NativeBlock045* _This)
	{
		NodeAllocatorBase2* result = (NodeAllocatorBase2*)_This;
		return result;
	}

	/// <summary>
	/// Treats the node as a link array whose first element is the left link; LeftmostNode and
	/// AdvanceIterator read children this way.
	/// </summary>
	internal static unsafe Block40Part73** NodeAsLinks(Block40Part73* _Pnode)
	{
		Block40Part73** result = (Block40Part73**)_Pnode;
		return result;
	}

	internal static unsafe void DeallocateNodes(NodeAllocator2* _Al, Block40Part73* _Ptr, ulong _Count)
	{
		// The 40-byte element size must equal the one AllocateRaw passes to AllocateCounted, or
		// the freed size would not match the allocation.
		DeallocateCounted((void*)_Ptr, _Count, 40ul);
	}

	/// <summary>
	/// Overwrites the head slot with a newly bought head node without freeing any previous one, so
	/// it suits only a container whose head slot holds nothing yet.
	/// </summary>
	internal static unsafe void InitializeHead(WideBlock55* _This)
	{
		*GetSetHeadLink(_This) = BuyHeadNode(_This);
	}

	internal static unsafe Block40Part73* FirstNode(Block40Part73* _Pnode)
	{
		Block40Part73* result = LeftmostNode(_Pnode);
		return result;
	}

	internal static unsafe Block40Part73* LastNode(Block40Part73* _Pnode)
	{
		Block40Part73* result = RightmostNode(_Pnode);
		return result;
	}

	internal static unsafe sbyte* NodeColorFlagPtr(Block40Part73* _Pnode)
	{
		sbyte* result = ColorFlag(_Pnode);
		return result;
	}

	internal static unsafe SelectionHandle** ValueRef(SelectionHandle** _Val)
	{
		SelectionHandle** result = _Val;
		return result;
	}

	/// <summary>
	/// Mirror of LeftmostNode: follows right links until the next right child is nil and returns
	/// the largest node under _Pnode.
	/// </summary>
	internal static unsafe Block40Part73* RightmostNode(Block40Part73* _Pnode)
	{
		while (*IsNilFlag(*RightLink(_Pnode)) == 0)
		{
			_Pnode = *RightLink(_Pnode);
		}
		Block40Part73* result = _Pnode;
		return result;
	}

	internal static unsafe Block40Part73* AllocateNodes(NodeAllocatorBase2* _Al, ulong _Count)
	{
		Block40Part73* result = AllocateRaw((NodeAllocator2*)_Al, _Count);
		return result;
	}

	/// <summary>
	/// Requests _Count elements of 40 bytes; for one node that is 40 bytes. The true flag is passed
	/// straight to AllocateCounted.
	/// </summary>
	internal static unsafe Block40Part73* AllocateRaw(NodeAllocator2* _Al, ulong _Count)
	{
		Block40Part73* result = (Block40Part73*)AllocateCounted(_Count, 40ul, true);
		return result;
	}

	/// <summary>
	/// InsertNodeAt receives false and an empty NilTag and fills the caller-supplied _Result, which
	/// is returned so calls can be chained.
	/// </summary>
	internal static unsafe RecordBlock054* EmplaceAt(MapBase* _This, RecordBlock054* _Result, SelectionHandle** _Val)
	{
		NilTag nil = default(NilTag);
		InsertNodeAt(_This, _Result, false, _Val, nil);
		RecordBlock054* result = _Result;
		return result;
	}

	internal static unsafe SelectionHandle** CopyValueRef(SelectionHandle** _Val)
	{
		SelectionHandle** result = _Val;
		return result;
	}

	/// <summary>
	/// Ends in FreeValueSlot, whose body is empty, so destroying a value slot leaves the
	/// SelectionHandle it points to untouched.
	/// </summary>
	internal static unsafe void DestroyValue(NodeAllocatorBase2* _Al, SelectionHandle** _Ptr)
	{
		DeallocateValue((NodeAllocator2*)_Al, _Ptr);
	}

	/// <summary>
	/// Lower-bound search: returns the first node whose key is not less than _Keyval, or the head
	/// node when every key is less.
	/// </summary>
	internal static unsafe Block40Part73* FindLowerBound(MapBase* _This, SelectionHandle** _Keyval)
	{
		Block40Part73* pnode = *GetSetRootLink(_This);
		// Starting the result at the head is what makes a failed search come back as the end
		// position.
		Block40Part73* result = *GetHeadLink((WideBlock55*)_This);
		while (*GetNodeNilFlag(pnode) == 0)
		{
			// A node whose key is less than the target is too small, as is its whole left subtree,
			// so the search goes right; otherwise the node is the best candidate so far and a
			// smaller one may still lie to the left. With keys 10, 20, 30 and root 20, a target of
			// 25 goes right at 20, records 30, then stops at 30's nil left child and returns 30.
			if (KeyLess(_This, GetSetNodeKeySlot(_This, pnode), _Keyval))
			{
				pnode = *GetRightLink(pnode);
			}
			else
			{
				result = pnode;
				pnode = *GetLeftLink(pnode);
			}
		}
		Block40Part73* result2 = result;
		return result2;
	}

	internal static unsafe Block40Part73** CopyLinkRef(Block40Part73** _Val)
	{
		Block40Part73** result = _Val;
		return result;
	}

	internal static unsafe void DeallocateLink(NodeAllocatorBase2* _Al, Block40Part73** _Ptr)
	{
		DeallocateLinkRef((NodeAllocator2*)_Al, _Ptr);
	}

	/// <summary>
	/// The comparator argument only passes through CopyComparator, whose result is discarded;
	/// InitializeBase then sets up the allocator and tree data. KeyLess later reads the container
	/// address itself as the comparator.
	/// </summary>
	internal static unsafe CompressedPairBase* ConstructPair(CompressedPairBase* _This, _One_then_variadic_args_t oneTag, KeyComparator* _Val1, _Zero_then_variadic_args_t* zeroTag)
	{
		CopyComparator(_Val1);
		InitializeBase((NativeBlock045*)_This, *IdentityZeroTag(zeroTag));
		return _This;
	}

	internal static unsafe void ConstructLinkAt(NodeAllocatorBase2* _Al, Block40Part73** _Ptr, Block40Part73** _Val)
	{
		// Copies the link pointer stored at _Val into the slot at _Ptr through PlacementNewLink.
		AllocateLinkAt((NodeAllocator2*)_Al, _Ptr, CopyLinkPtr(_Val));
	}

	internal static unsafe bool KeyLess(MapBase* _This, SelectionHandle** _Left, SelectionHandle** _Right)
	{
		// The comparator is the container address viewed as KeyComparator, so no separate
		// comparator field is read.
		bool result = IsSetKeyLess(GetComparator((WideBlock55*)_This), _Left, _Right);
		return result;
	}

	internal static unsafe KeyComparator* GetComparator(WideBlock55* _This)
	{
		KeyComparator* result = UpcastComparator((CompressedPairBase*)_This);
		return result;
	}

	internal static unsafe KeyComparator* UpcastComparator(CompressedPairBase* _This)
	{
		KeyComparator* result = (KeyComparator*)_This;
		return result;
	}

	internal static unsafe void DeallocateValue(NodeAllocator2* _Al, SelectionHandle** _Ptr)
	{
		FreeValueSlot(_Al, _Ptr);
	}

	internal static unsafe void DeallocateLinkRef(NodeAllocator2* _Al, Block40Part73** _Ptr)
	{
		FreeLinkSlot(_Al, _Ptr);
	}

	internal static unsafe KeyComparator* CopyComparator(KeyComparator* _Arg)
	{
		KeyComparator* result = _Arg;
		return result;
	}

	/// <summary>
	/// AllocatorRef only returns its argument, so the real work is InitTreeData on the same address
	/// viewed as the node list.
	/// </summary>
	internal static unsafe NativeBlock045* InitializeBase(NativeBlock045* _This, _Zero_then_variadic_args_t zeroTag)
	{
		ValidateAllocator((NodeAllocatorBase2*)_This);
		InitTreeData((SetNodeList*)_This);
		return _This;
	}

	internal static unsafe Block40Part73** CopyLinkPtr(Block40Part73** _Arg)
	{
		Block40Part73** result = _Arg;
		return result;
	}

	internal static unsafe void AllocateLinkAt(NodeAllocator2* _Al, Block40Part73** _Ptr, Block40Part73** _Val)
	{
		PlacementNewLink(_Al, _Ptr, CopyLinkPtr(_Val));
	}

	internal static unsafe Block8Part11* StepIterator(Block8Part11* _Result)
	{
		// AdvanceIterator rewrites the node pointer in place, so _Result itself moves and is
		// returned.
		AdvanceIterator((EightByteRecord57*)_Result);
		Block8Part11* result = _Result;
		return result;
	}

	internal static unsafe NodeAllocatorBase2* ValidateAllocator(NodeAllocatorBase2* _This)
	{
		AllocatorRef((NodeAllocator2*)_This);
		return _This;
	}

	internal static unsafe void NoOpRelease(MapBase* _This, NilTag nil)
	{
	}

	/// <summary>
	/// Moves the node pointer held in the iterator's first word to its in-order predecessor. From
	/// the head (end), it goes to the head's right link, the largest node. From a node with a real
	/// left child, it goes to the rightmost node of that left subtree. Otherwise it climbs past
	/// ancestors of which it is the left child.
	/// </summary>
	internal static unsafe EightByteRecord57* AdvanceIterator(EightByteRecord57* _This)
	{
		Block40Part73** current = (Block40Part73**)_This;
		Block40Part73* loopnode;
		// A nil current can only be the head, whose right link is the largest node, so stepping
		// back from end lands on the last element.
		if (*IsNilFlag(*current) != 0)
		{
			*current = *RightLink(*current);
		}
		else if (*IsNilFlag(*NodeAsLinks(*current)) == 0)
		{
			*current = RightmostNode(*NodeAsLinks(*current));
		}
		else
		{
			// Climbs while current is the left child of its parent; the first parent reached from
			// a right child is the predecessor. With keys 10, 20, 30 and root 20, stepping back
			// from 30 stops at once because 30 is 20's right child, giving 20.
			while (true)
			{
				loopnode = *ParentLink(*current);
				if (*IsNilFlag(loopnode) != 0 || *current != *NodeAsLinks(loopnode))
				{
					break;
				}
				*current = loopnode;
			}
			// In this branch current is only ever set to non-nil parents, so the test holds and
			// current takes loopnode. Stepping back from the smallest node climbs to the root,
			// whose parent is the head, so the result is the head.
			if (*IsNilFlag(*current) == 0)
			{
				*current = loopnode;
			}
		}
		EightByteRecord57* result = _This;
		return result;
	}

	internal static unsafe NodeAllocator2* AllocatorRef(NodeAllocator2* _This)
	{
		return _This;
	}

	internal static unsafe SelectionHandle** ValueCopy(SelectionHandle** _Arg)
	{
		SelectionHandle** result = _Arg;
		return result;
	}

	/// <summary>
	/// Empty body: releasing a value slot does no work at all.
	/// </summary>
	internal static unsafe void FreeValueSlot(NodeAllocator2* _Al, SelectionHandle** _Ptr)
	{
	}

	internal static unsafe Block8Part11* IteratorCopy(Block8Part11* _Arg)
	{
		Block8Part11* result = _Arg;
		return result;
	}

	/// <summary>
	/// Empty body, so the DeallocateLink calls in DestroySubtree and ReleaseSubtree have no effect.
	/// </summary>
	internal static unsafe void FreeLinkSlot(NodeAllocator2* _Al, Block40Part73** _Ptr)
	{
	}

	internal static unsafe void PlacementNewLink(NodeAllocator2* _Al, Block40Part73** _Ptr, Block40Part73** _Arg)
	{
		// PlacementNew with size 8 yields the slot address; the pointer is copied in only when
		// that address is non-null.
		Block40Part73** ptr = (Block40Part73**)PlacementNew(8ul, (void*)_Ptr);
		if (ptr != null)
		{
			*ptr = *CopyLinkPtr(_Arg);
		}
	}

	/// <summary>
	/// The maximum size comes from a fixed constant reached through the allocator view; nothing in
	/// the tree's state changes it.
	/// </summary>
	internal static unsafe ulong GetMaxSize(MapBase* _This)
	{
		NilTag nil = default(NilTag);
		ulong result = MaxSizeOf(GetAllocatorBase((WideBlock55*)_This), nil);
		return result;
	}

	internal static unsafe ulong MaxSizeOf(NodeAllocatorBase2* _This, NilTag nil)
	{
		ulong result = AllocatorMaxSize((NodeAllocator2*)_This);
		return result;
	}

	internal static unsafe NodeAllocatorBase2* GetAllocatorBase(WideBlock55* _This)
	{
		NodeAllocatorBase2* result = UpcastAllocatorBase(UpcastPair((CompressedPairBase*)_This));
		return result;
	}

	internal static unsafe NodeAllocatorBase2* UpcastAllocatorBase(NativeBlock045* _This)
	{
		NodeAllocatorBase2* result = (NodeAllocatorBase2*)_This;
		return result;
	}

	internal static unsafe ulong AllocatorMaxSize(NodeAllocator2* _Al)
	{
		ulong result = MaxNodeCount(_Al);
		return result;
	}

	internal static unsafe ulong MaxNodeCount(NodeAllocator2* _Al)
	{
		// The same constant is returned whatever _Al is.
		ulong result = 461168601842738790ul;
		return result;
	}

	internal static unsafe Block40Part73* CreateNodeForValue(MapBase* _This, NilTag nil, SelectionHandle** _Val)
	{
		// The SelectionHandle pointer is handed to BuyNode, which creates the node holding it.
		Block40Part73* result = BuyNode((WideBlock55*)_This, ValueCopy(_Val));
		return result;
	}

	internal static unsafe Block8Part11* IteratorRef(Block8Part11* _Arg)
	{
		Block8Part11* result = _Arg;
		return result;
	}

	/// <summary>
	/// Same steps as DestroySubtree: three link slots to empty deallocators, then one 40-byte node
	/// freed. No child is visited.
	/// </summary>
	internal static unsafe void ReleaseSubtree(WideBlock55* _This, Block40Part73* _Pnode)
	{
		DeallocateLink(GetAllocator(_This), CopyLinkRef(GetLeftLink(_Pnode)));
		DeallocateLink(GetAllocator(_This), CopyLinkRef(GetParentLink(_Pnode)));
		DeallocateLink(GetAllocator(_This), CopyLinkRef(GetRightLink(_Pnode)));
		FreeNode(GetAllocator(_This), _Pnode, 1ul);
	}

	internal static unsafe void ConstructValueAt(NodeAllocatorBase2* _Al, SelectionHandle** _Ptr, SelectionHandle** _Arg)
	{
		ConstructValue((NodeAllocator2*)_Al, _Ptr, ValueCopy(_Arg));
	}

	internal static unsafe void ConstructValue(NodeAllocator2* _Al, SelectionHandle** _Ptr, SelectionHandle** _Arg)
	{
		PlacementNewValue(_Al, _Ptr, ValueCopy(_Arg));
	}

	internal static unsafe void PlacementNewValue(NodeAllocator2* _Al, SelectionHandle** _Ptr, SelectionHandle** _Arg)
	{
		// Writes the SelectionHandle pointer into the 8-byte value slot of a node, skipping the
		// write if PlacementNew returns null.
		SelectionHandle** ptr = (SelectionHandle**)PlacementNew(8ul, (void*)_Ptr);
		if (ptr != null)
		{
			*ptr = *ValueCopy(_Arg);
		}
	}

	/// <summary>
	/// Creates a new wrapper on every call, so two calls with the same pObj give two distinct
	/// ZENVANIX.Style objects; the null initialization is always replaced.
	/// </summary>
	internal static unsafe ZENVANIX.Style WrapStyle(PRILENOR.Style* pObj, bool bXApp)
	{
		ZENVANIX.Style result = null;
		result = new ZENVANIX.Style(pObj, bXApp);
		return result;
	}

	internal static unsafe bool IteratorNotEquals(Block8Part13* _This, Block8Part13* _Right)
	{
		// Iterators compare equal only when their node pointers are equal, so this is true
		// whenever the positions differ.
		int v = (!IteratorEquals(_This, _Right)) ? 1 : 0;
		bool result = v != 0;
		return result;
	}

	internal static unsafe Block8Part13* NormalizeIterator(Block8Part13* _This)
	{
		// NormalizeLinkRef moves the iterator forward to the in-order successor.
		NormalizeLinkRef((EightByteRecord59*)_This);
		Block8Part13* result = _This;
		return result;
	}

	internal static unsafe NodeValue** GetIteratorValue(Block8Part13* _This)
	{
		// Reads the node pointer from the iterator's first word and returns that node's value
		// slot, so the iterator must sit on a node that holds a value.
		NodeValue** result = NodeValueSlot(*(Block40Part75**)_This);
		return result;
	}

	/// <summary>
	/// Frees every data node starting from the root, then points the head's parent, left and right
	/// links back at the head and sets the size to zero. The root must be read before the links are
	/// reset, since afterwards it can no longer be reached.
	/// </summary>
	internal static unsafe void ClearTree(StyleTree* _This)
	{
		DestroyTree(_This, *GetParentRootRef(_This));
		*GetParentRootRef(_This) = *GetHeadNodeRef((WideBlock57*)_This);
		*GetLeftRootRef(_This) = *GetHeadNodeRef((WideBlock57*)_This);
		*GetRightRootRef(_This) = *GetHeadNodeRef((WideBlock57*)_This);
		*SizeSlot((WideBlock57*)_This) = 0;
	}

	internal static unsafe ulong GetTreeSize(StyleTree* _This)
	{
		// The size slot is converted to ulong when read; ClearTree is one of the places it is set,
		// to 0.
		ulong result = (ulong)(*SizeSlot((WideBlock57*)_This));
		return result;
	}

	/// <summary>
	/// Begin is the head's left link; after ClearTree that link is the head, so begin equals end in
	/// an empty tree.
	/// </summary>
	internal static unsafe Block8Part13* BeginIterator(StyleTree* _This, Block8Part13* _Result)
	{
		InitIterator(_Result, *GetLeftRootRef(_This), GetListBase((WideBlock57*)_This));
		Block8Part13* result = _Result;
		return result;
	}

	/// <summary>
	/// The end position is the head node; begin is taken from the head's left link.
	/// </summary>
	internal static unsafe Block8Part13* EndIterator(StyleTree* _This, Block8Part13* _Result)
	{
		InitIterator(_Result, *GetHeadNodeRef((WideBlock57*)_This), GetListBase((WideBlock57*)_This));
		Block8Part13* result = _Result;
		return result;
	}

	internal static unsafe PRILENOR.Style* GetStylePointer(NodeValue* _This)
	{
		// Reads the first word of the NodeValue as the Style pointer; ReadStylePointer does
		// exactly the same.
		PRILENOR.Style* result = *(PRILENOR.Style**)_This;
		return result;
	}

	internal static unsafe PRILENOR.Style* ReadStylePointer(NodeValue* _This)
	{
		PRILENOR.Style* result = *(PRILENOR.Style**)_This;
		return result;
	}

	/// <summary>
	/// After ReleaseComSlot, the slot is set to null so it no longer holds the released pointer.
	/// </summary>
	internal static unsafe void ResetStyle(NodeValue* _This)
	{
		ReleaseComSlot(_This);
		*(PRILENOR.Style**)_This = null;
	}

	/// <summary>
	/// A null IP leaves the existing pointer in place; a non-null IP overwrites the slot directly,
	/// and the previous value is not passed to ReleaseComSlot.
	/// </summary>
	internal static unsafe void AssignStyle(NodeValue* _This, PRILENOR.Style* IP)
	{
		if (IP != null)
		{
			*(PRILENOR.Style**)_This = IP;
		}
	}

	internal static unsafe void NoOpStyleDestroy(NodeValue* _This)
	{
	}

	internal static unsafe Block40Part75* GetIteratorNode(EightByteRecord59* _This)
	{
		Block40Part75* result = *(Block40Part75**)_This;
		return result;
	}

	/// <summary>
	/// Moves the iterator to the in-order successor. A nil current, the head, stays where it is, so
	/// end stays end. A node with a real right child goes to the leftmost node of that right
	/// subtree. Otherwise it climbs while it is the right child, and the parent where the climb
	/// stops is the successor.
	/// </summary>
	internal static unsafe EightByteRecord59* NormalizeLinkRef(EightByteRecord59* _This)
	{
		Block40Part75** current = (Block40Part75**)_This;
		Block40Part75* loopnode;
		if (*IsNilFlag(*current) != 0)
		{
		}
		else if (*IsNilFlag(*RightLink(*current)) == 0)
		{
			*current = LeftmostLinkNode(*RightLink(*current));
		}
		else
		{
			while (true)
			{
				// With keys 10, 20, 30 and root 20, stepping forward from 10 stops at once because
				// 10 is 20's left child, giving 20. From 30 the climb reaches the head, which
				// becomes current, so stepping past the largest node yields end.
				loopnode = *ParentLink(*current);
				if (*IsNilFlag(loopnode) != 0 || *current != *RightLink(loopnode))
				{
					break;
				}
				*current = loopnode;
			}
			*current = loopnode;
		}
		EightByteRecord59* result = _This;
		return result;
	}

	internal static unsafe bool IteratorEquals(Block8Part13* _This, Block8Part13* _Right)
	{
		// Compares only the first 8 bytes, the node pointer; the list bookkeeping set by
		// InitIteratorBase plays no part in equality.
		int v = (*(long*)_This == *(long*)_Right) ? 1 : 0;
		bool result = v != 0;
		return result;
	}

	internal static unsafe Block8Part13* InitIterator(Block8Part13* _This, Block40Part75* _Pnode, TreeListBase* _Plist)
	{
		InitIteratorNode((EightByteRecord59*)_This, _Pnode, _Plist);
		return _This;
	}

	internal static unsafe Block40Part75** GetHeadNodeRef(WideBlock57* _This)
	{
		// Reads the container address as the head-pointer slot; GetHeadLinkRef reaches the same
		// address through a different pair of casts.
		Block40Part75** result = (Block40Part75**)GetListBase(_This);
		return result;
	}

	internal static unsafe TreeListBase* GetListBase(WideBlock57* _This)
	{
		TreeListBase* result = UpcastToListRoot(UpcastToListBase((ComparatorBase*)_This));
		return result;
	}

	internal static unsafe KeyComparatorBase* GetCompareBase(WideBlock57* _This)
	{
		KeyComparatorBase* result = UpcastToCompare((ComparatorBase*)_This);
		return result;
	}

	/// <summary>
	/// Frees only the head node. Data nodes still hanging off it must be removed first, for example
	/// by ClearTree, or they stay allocated with nothing pointing to them.
	/// </summary>
	internal static unsafe void ReleaseTree(WideBlock57* _This)
	{
		DestroySubtreeNodes(_This, *GetHeadNodeRef(_This));
	}

	internal static unsafe NodeValue** GetNodeValue(StyleTree* _This, Block40Part75* _Pnode)
	{
		NodeValue** result = ValueOfRef(_This, GetNodeValueOf(_Pnode));
		return result;
	}

	internal static unsafe Block40Part75** GetParentRootRef(StyleTree* _This)
	{
		// The head's parent link holds the root; GetLeftRootRef and GetRightRootRef read the
		// head's left and right links, the smallest and largest nodes.
		Block40Part75** result = GetParentNodeLink(*GetHeadLinkRef((WideBlock57*)_This));
		return result;
	}

	internal static unsafe Block40Part75** GetRightRootRef(StyleTree* _This)
	{
		Block40Part75** result = GetRightNodeLink(*GetHeadLinkRef((WideBlock57*)_This));
		return result;
	}

	internal static unsafe Block40Part75** GetLeftRootRef(StyleTree* _This)
	{
		Block40Part75** result = GetLeftNodeLink(*GetHeadLinkRef((WideBlock57*)_This));
		return result;
	}

	/// <summary>
	/// Frees the subtree rooted at _Rootnode. It recurses only into right subtrees and loops down
	/// the left spine, so recursion depth grows with right-leaning paths only. A nil start frees
	/// nothing.
	/// </summary>
	internal static unsafe void DestroyTree(StyleTree* _This, Block40Part75* _Rootnode)
	{
		Block40Part75* rootnode = _Rootnode;
		while (*GetNodeNilFlag(rootnode) == 0)
		{
			DestroyTree(_This, *GetRightNodeLink(rootnode));
			// The left child is read before the node is freed below, since its links cannot be
			// read once the block is released.
			rootnode = *GetLeftNodeLink(rootnode);
			// The value slot goes to DeallocateValueOf, which ends in an empty FreeValueBlock, so
			// the Style pointer in the slot is not released here.
			DeallocateValueOf(GetTreeAllocator((WideBlock57*)_This), CopyValuePtr(GetNodeValueOf(_Rootnode)));
			FreeTreeNode(GetTreeAllocator((WideBlock57*)_This), _Rootnode, 1ul);
			_Rootnode = rootnode;
		}
	}

	internal static unsafe RecordBlock059* InsertInto(StyleTree* _This, RecordBlock059* _Result, NodeValue** _Keyval)
	{
		InsertKeyCore(_This, _Result, _Keyval);
		RecordBlock059* result = _Result;
		return result;
	}

	internal static unsafe Block8Part13* FindIterator(StyleTree* _This, Block8Part13* _Result, NodeValue** _Keyval)
	{
		// The iterator lands on the lower bound, the first key not less than _Keyval, which may be
		// greater than it; it is the end position when no such key exists.
		InitIterator(_Result, FindLowerBoundNode(_This, _Keyval), GetListBase((WideBlock57*)_This));
		Block8Part13* result = _Result;
		return result;
	}

	internal static unsafe StyleTree* SetComparator(StyleTree* _This, KeyComparatorBase* _Parg)
	{
		// InitTree receives the comparator pointer; the tree itself is returned so calls can be
		// chained.
		InitTree((WideBlock57*)_This, _Parg);
		return _This;
	}

	internal static unsafe bool KeyLessThan(KeyComparatorBase* _This, NodeValue** _Left, NodeValue** _Right)
	{
		// Orders values by the unsigned value of their first word, the stored Style pointer, so
		// the tree is sorted by object address and _This is not consulted. A value holding 0x1000
		// sorts before one holding 0x2000.
		int v = ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right)) ? 1 : 0;
		bool result = v != 0;
		return result;
	}

	internal static unsafe EightByteRecord59* InitIteratorNode(EightByteRecord59* _This, Block40Part75* _Pnode, TreeListBase* _Plist)
	{
		*(Block40Part75**)_This = _Pnode;
		// The node pointer goes into the first word before InitIteratorBase records the owning
		// list, so equality and dereference see the node straight away.
		InitIteratorBase((_Iterator_base0*)_This, (void*)_Plist);
		return _This;
	}

	internal static unsafe NativeBlock047* UpcastToListBase(ComparatorBase* _This)
	{
		NativeBlock047* result = (NativeBlock047*)_This;
		return result;
	}

	internal static unsafe KeyComparatorBase* UpcastToCompare(ComparatorBase* _This)
	{
		KeyComparatorBase* result = (KeyComparatorBase*)_This;
		return result;
	}

	internal static unsafe TreeListBase* UpcastToListRoot(NativeBlock047* _This)
	{
		TreeListBase* result = (TreeListBase*)_This;
		return result;
	}

	internal static unsafe Block40Part75* LeftmostLinkNode(Block40Part75* _Pnode)
	{
		// Smallest node under _Pnode, found by following left links until the next one is nil.
		while (*IsNilFlag(*NodeAsLinkPtr(_Pnode)) == 0)
		{
			_Pnode = *NodeAsLinkPtr(_Pnode);
		}
		Block40Part75* result = _Pnode;
		return result;
	}

	internal static unsafe void FreeTreeNode(TreeAllocator* _Al, Block40Part75* _Ptr, ulong _Count)
	{
		DeallocateNode((TreeAllocatorBase*)_Al, _Ptr, _Count);
	}

	internal static unsafe Block40Part75** GetHeadLinkRef(WideBlock57* _This)
	{
		Block40Part75** result = (Block40Part75**)GetListRootBase(_This);
		return result;
	}

	internal static unsafe TreeListBase* GetListRootBase(WideBlock57* _This)
	{
		TreeListBase* result = UpcastToRootBase(UpcastToListNode((ComparatorBase*)_This));
		return result;
	}

	/// <summary>
	/// The allocator view shares the container address, like the head and comparator views.
	/// </summary>
	internal static unsafe TreeAllocator* GetTreeAllocator(WideBlock57* _This)
	{
		TreeAllocator* result = UpcastToAllocator(UpcastToListBase((ComparatorBase*)_This));
		return result;
	}

	/// <summary>
	/// Frees _Pnode alone, not a subtree: the link slots go to an empty FreeLinkBlock, then one
	/// 40-byte node is released.
	/// </summary>
	internal static unsafe void DestroySubtreeNodes(WideBlock57* _This, Block40Part75* _Pnode)
	{
		DeallocateLinkOf(GetTreeAllocator(_This), CopyLinkRefAlt(GetLeftNodeLink(_Pnode)));
		DeallocateLinkOf(GetTreeAllocator(_This), CopyLinkRefAlt(GetParentNodeLink(_Pnode)));
		DeallocateLinkOf(GetTreeAllocator(_This), CopyLinkRefAlt(GetRightNodeLink(_Pnode)));
		FreeTreeNode(GetTreeAllocator(_This), _Pnode, 1ul);
	}

	internal static unsafe NodeValue** GetNodeValueOf(Block40Part75* _Pnode)
	{
		NodeValue** result = NodeValueSlot(_Pnode);
		return result;
	}

	internal static unsafe Block40Part75** GetRightNodeLink(Block40Part75* _Pnode)
	{
		Block40Part75** result = RightLink(_Pnode);
		return result;
	}

	internal static unsafe Block40Part75** GetParentNodeLink(Block40Part75* _Pnode)
	{
		Block40Part75** result = ParentLink(_Pnode);
		return result;
	}

	internal static unsafe Block40Part75** GetLeftNodeLink(Block40Part75* _Pnode)
	{
		Block40Part75** result = NodeAsLinkPtr(_Pnode);
		return result;
	}

	internal static unsafe sbyte* GetNodeNilFlag(Block40Part75* _Pnode)
	{
		sbyte* result = IsNilFlag(_Pnode);
		return result;
	}

	internal static unsafe NodeValue** ValueOfRef(StyleTree* _This, NodeValue** _Val)
	{
		NodeValue** result = IdentityValueRef(_Val);
		return result;
	}

	internal static unsafe NativeBlock047* UpcastToListNode(ComparatorBase* _This)
	{
		NativeBlock047* result = (NativeBlock047*)_This;
		return result;
	}

	internal static unsafe TreeListBase* UpcastToRootBase(NativeBlock047* _This)
	{
		TreeListBase* result = (TreeListBase*)_This;
		return result;
	}

	internal static unsafe TreeAllocator* UpcastToAllocator(NativeBlock047* _This)
	{
		TreeAllocator* result = (TreeAllocator*)_This;
		return result;
	}

	internal static unsafe Block40Part75** NodeAsLinkPtr(Block40Part75* _Pnode)
	{
		Block40Part75** result = (Block40Part75**)_Pnode;
		return result;
	}

	internal static unsafe void DeallocateNode(TreeAllocatorBase* _Al, Block40Part75* _Ptr, ulong _Count)
	{
		// Uses the same 40-byte element size as AllocateTreeRaw.
		DeallocateCounted((void*)_Ptr, _Count, 40ul);
	}

	/// <summary>
	/// Replaces the head slot with a new head node; any previous head is not freed, so this belongs
	/// at construction.
	/// </summary>
	internal static unsafe void ResetHeadNode(WideBlock57* _This)
	{
		*GetHeadNodeRef(_This) = BuyHeadNode(_This);
	}

	internal static unsafe Block40Part75* LeftmostOfNode(Block40Part75* _Pnode)
	{
		Block40Part75* result = LeftmostLinkNode(_Pnode);
		return result;
	}

	internal static unsafe Block40Part75* RightmostOfNode(Block40Part75* _Pnode)
	{
		Block40Part75* result = FindRightmostNode(_Pnode);
		return result;
	}

	internal static unsafe sbyte* NodeColorFlagPtr(Block40Part75* _Pnode)
	{
		sbyte* result = ColorFlag(_Pnode);
		return result;
	}

	internal static unsafe NodeValue** IdentityValueRef(NodeValue** _Val)
	{
		NodeValue** result = _Val;
		return result;
	}

	internal static unsafe Block40Part75* FindRightmostNode(Block40Part75* _Pnode)
	{
		while (*IsNilFlag(*RightLink(_Pnode)) == 0)
		{
			_Pnode = *RightLink(_Pnode);
		}
		Block40Part75* result = _Pnode;
		return result;
	}

	internal static unsafe Block40Part75* AllocateTreeNodes(TreeAllocator* _Al, ulong _Count)
	{
		Block40Part75* result = AllocateTreeRaw((TreeAllocatorBase*)_Al, _Count);
		return result;
	}

	internal static unsafe Block40Part75* AllocateTreeRaw(TreeAllocatorBase* _Al, ulong _Count)
	{
		// Allocates _Count nodes of 40 bytes each.
		Block40Part75* result = (Block40Part75*)AllocateCounted(_Count, 40ul, true);
		return result;
	}

	internal static unsafe RecordBlock058* EmplaceHinted(StyleTree* _This, RecordBlock058* _Result, NodeValue** _Val)
	{
		NilTag nil = default(NilTag);
		// Same pattern as EmplaceAt: the insert with false and an empty NilTag writes into the
		// caller's _Result.
		InsertNodeAt(_This, _Result, false, _Val, nil);
		RecordBlock058* result = _Result;
		return result;
	}

	internal static unsafe NodeValue** CopyValuePtr(NodeValue** _Val)
	{
		NodeValue** result = _Val;
		return result;
	}

	internal static unsafe void DeallocateValueOf(TreeAllocator* _Al, NodeValue** _Ptr)
	{
		ReleaseValueSlot((TreeAllocatorBase*)_Al, _Ptr);
	}

	/// <summary>
	/// Same lower-bound walk as FindLowerBound, for Style nodes: start at the root with the head as
	/// the fallback, go right past smaller keys, and record and go left otherwise. With addresses
	/// 0x10, 0x20, 0x30 and a key of 0x40, every node is smaller and the head is returned.
	/// </summary>
	internal static unsafe Block40Part75* FindLowerBoundNode(StyleTree* _This, NodeValue** _Keyval)
	{
		Block40Part75* loopnode = *GetParentRootRef(_This);
		Block40Part75* result = *GetHeadLinkRef((WideBlock57*)_This);
		while (*GetNodeNilFlag(loopnode) == 0)
		{
			if (KeyLessOf(_This, GetNodeValue(_This, loopnode), _Keyval))
			{
				loopnode = *GetRightNodeLink(loopnode);
			}
			else
			{
				result = loopnode;
				loopnode = *GetLeftNodeLink(loopnode);
			}
		}
		Block40Part75* result2 = result;
		return result2;
	}

	internal static unsafe Block40Part75** CopyLinkRefAlt(Block40Part75** _Val)
	{
		Block40Part75** result = _Val;
		return result;
	}

	internal static unsafe void DeallocateLinkOf(TreeAllocator* _Al, Block40Part75** _Ptr)
	{
		ReleaseLinkSlot((TreeAllocatorBase*)_Al, _Ptr);
	}

	internal static unsafe ComparatorBase* ConstructListPair(ComparatorBase* _This, _One_then_variadic_args_t oneTag, KeyComparatorBase* _Val1, _Zero_then_variadic_args_t* zeroTag)
	{
		// As in ConstructPair, the comparator's copy is discarded; only the allocator and tree
		// data are initialized.
		CopyComparatorRef(_Val1);
		InitializeRootBase((NativeBlock047*)_This, *IdentityZeroTag(zeroTag));
		return _This;
	}

	internal static unsafe void ConstructNodeLinkFrom(TreeAllocator* _Al, Block40Part75** _Ptr, Block40Part75** _Val)
	{
		ConstructNodeLinkAt((TreeAllocatorBase*)_Al, _Ptr, CopyNodeLinkPtr(_Val));
	}

	internal static unsafe bool KeyLessOf(StyleTree* _This, NodeValue** _Left, NodeValue** _Right)
	{
		bool result = KeyLessThan(GetTreeComparator((WideBlock57*)_This), _Left, _Right);
		return result;
	}

	internal static unsafe KeyComparatorBase* GetTreeComparator(WideBlock57* _This)
	{
		KeyComparatorBase* result = UpcastToComparatorBase((ComparatorBase*)_This);
		return result;
	}

	internal static unsafe KeyComparatorBase* UpcastToComparatorBase(ComparatorBase* _This)
	{
		KeyComparatorBase* result = (KeyComparatorBase*)_This;
		return result;
	}

	internal static unsafe void ReleaseValueSlot(TreeAllocatorBase* _Al, NodeValue** _Ptr)
	{
		FreeValueBlock(_Al, _Ptr);
	}

	internal static unsafe void ReleaseLinkSlot(TreeAllocatorBase* _Al, Block40Part75** _Ptr)
	{
		FreeLinkBlock(_Al, _Ptr);
	}

	internal static unsafe KeyComparatorBase* CopyComparatorRef(KeyComparatorBase* _Arg)
	{
		KeyComparatorBase* result = _Arg;
		return result;
	}

	internal static unsafe NativeBlock047* InitializeRootBase(NativeBlock047* _This, _Zero_then_variadic_args_t zeroTag)
	{
		// Initializes the allocator view first (a pass-through), then the head and tree data at
		// the same address.
		InitializeAllocatorBase((TreeAllocator*)_This);
		InitTreeData((TreeListBase*)_This);
		return _This;
	}

	internal static unsafe Block40Part75** CopyNodeLinkPtr(Block40Part75** _Arg)
	{
		Block40Part75** result = _Arg;
		return result;
	}

	internal static unsafe void ConstructNodeLinkAt(TreeAllocatorBase* _Al, Block40Part75** _Ptr, Block40Part75** _Arg)
	{
		PlacementNewNodeLink(_Al, _Ptr, CopyNodeLinkPtr(_Arg));
	}

	internal static unsafe Block8Part13* NormalizeTreeIterator(Block8Part13* _This)
	{
		// Steps backwards, to the predecessor, unlike NormalizeIterator, which steps forward.
		NormalizeNodeRef((EightByteRecord59*)_This);
		Block8Part13* result = _This;
		return result;
	}

	internal static unsafe TreeAllocator* InitializeAllocatorBase(TreeAllocator* _This)
	{
		AllocatorBaseRef((TreeAllocatorBase*)_This);
		return _This;
	}

	internal static unsafe void NoOpTreeRelease(StyleTree* _This, NilTag nil)
	{
	}

	/// <summary>
	/// Predecessor step for Style-tree nodes, with the same three cases as AdvanceIterator. From
	/// end it goes to the largest node, and from the smallest node it goes to the head.
	/// </summary>
	internal static unsafe EightByteRecord59* NormalizeNodeRef(EightByteRecord59* _This)
	{
		Block40Part75** current = (Block40Part75**)_This;
		Block40Part75* loopnode;
		if (*IsNilFlag(*current) != 0)
		{
			*current = *RightLink(*current);
		}
		else if (*IsNilFlag(*NodeAsLinkPtr(*current)) == 0)
		{
			*current = FindRightmostNode(*NodeAsLinkPtr(*current));
		}
		else
		{
			while (true)
			{
				loopnode = *ParentLink(*current);
				if (*IsNilFlag(loopnode) != 0 || *current != *NodeAsLinkPtr(loopnode))
				{
					break;
				}
				*current = loopnode;
			}
			if (*IsNilFlag(*current) == 0)
			{
				*current = loopnode;
			}
		}
		EightByteRecord59* result = _This;
		return result;
	}

	internal static unsafe TreeAllocatorBase* AllocatorBaseRef(TreeAllocatorBase* _This)
	{
		return _This;
	}

	internal static unsafe NodeValue** ValueRefCopy(NodeValue** _Arg)
	{
		NodeValue** result = _Arg;
		return result;
	}

	/// <summary>
	/// Empty body: releasing a Style value slot does nothing to the pointer stored there.
	/// </summary>
	internal static unsafe void FreeValueBlock(TreeAllocatorBase* _Al, NodeValue** _Ptr)
	{
	}

	internal static unsafe Block8Part13* IteratorCopy(Block8Part13* _Arg)
	{
		Block8Part13* result = _Arg;
		return result;
	}

	internal static unsafe void FreeLinkBlock(TreeAllocatorBase* _Al, Block40Part75** _Ptr)
	{
	}

	internal static unsafe void PlacementNewNodeLink(TreeAllocatorBase* _Al, Block40Part75** _Ptr, Block40Part75** _Arg)
	{
		// Copies one link pointer into the 8-byte slot at _Ptr when PlacementNew yields a non-null
		// address.
		Block40Part75** ptr = (Block40Part75**)PlacementNew(8ul, (void*)_Ptr);
		if (ptr != null)
		{
			*ptr = *CopyNodeLinkPtr(_Arg);
		}
	}

	internal static unsafe ulong GetTreeMaxSize(StyleTree* _This)
	{
		NilTag nil = default(NilTag);
		ulong result = TreeMaxSizeOf(GetTreeAllocatorBase((WideBlock57*)_This), nil);
		return result;
	}

	internal static unsafe ulong TreeMaxSizeOf(TreeAllocator* _This, NilTag nil)
	{
		ulong result = TreeAllocatorMaxSize((TreeAllocatorBase*)_This);
		return result;
	}

	internal static unsafe TreeAllocator* GetTreeAllocatorBase(WideBlock57* _This)
	{
		TreeAllocator* result = UpcastRootToAllocator(UpcastToListNode((ComparatorBase*)_This));
		return result;
	}

	internal static unsafe TreeAllocator* UpcastRootToAllocator(NativeBlock047* _This)
	{
		TreeAllocator* result = (TreeAllocator*)_This;
		return result;
	}

	internal static unsafe ulong TreeAllocatorMaxSize(TreeAllocatorBase* _Al)
	{
		ulong result = TreeMaxNodeCount(_Al);
		return result;
	}

	internal static unsafe ulong TreeMaxNodeCount(TreeAllocatorBase* _Al)
	{
		// The same fixed constant as MaxNodeCount, independent of _Al.
		ulong result = 461168601842738790ul;
		return result;
	}

	internal static unsafe Block40Part75* CreateNodeForKey(StyleTree* _This, NilTag nil, NodeValue** _Val)
	{
		// BuyNode builds the node from the NodeValue pointer passed through ValueRefCopy.
		Block40Part75* result = BuyNode((WideBlock57*)_This, ValueRefCopy(_Val));
		return result;
	}

	internal static unsafe Block8Part13* CopyIteratorRef(Block8Part13* _Arg)
	{
		Block8Part13* result = _Arg;
		return result;
	}

	/// <summary>
	/// Same single-node release as DestroySubtreeNodes.
	/// </summary>
	internal static unsafe void DestroyNodeSubtree(WideBlock57* _This, Block40Part75* _Pnode)
	{
		DeallocateLinkOf(GetTreeAllocator(_This), CopyLinkRefAlt(GetLeftNodeLink(_Pnode)));
		DeallocateLinkOf(GetTreeAllocator(_This), CopyLinkRefAlt(GetParentNodeLink(_Pnode)));
		DeallocateLinkOf(GetTreeAllocator(_This), CopyLinkRefAlt(GetRightNodeLink(_Pnode)));
		FreeTreeNode(GetTreeAllocator(_This), _Pnode, 1ul);
	}

	internal static unsafe void ConstructValueSlot(TreeAllocator* _Al, NodeValue** _Ptr, NodeValue** _Arg)
	{
		ConstructValueFrom((TreeAllocatorBase*)_Al, _Ptr, ValueRefCopy(_Arg));
	}

	internal static unsafe void ConstructValueFrom(TreeAllocatorBase* _Al, NodeValue** _Ptr, NodeValue** _Arg)
	{
		PlacementNewValueSlot(_Al, _Ptr, ValueRefCopy(_Arg));
	}

	internal static unsafe void PlacementNewValueSlot(TreeAllocatorBase* _Al, NodeValue** _Ptr, NodeValue** _Arg)
	{
		// Writes the NodeValue pointer into a node's value slot, skipping the write if
		// PlacementNew returns null.
		NodeValue** ptr = (NodeValue**)PlacementNew(8ul, (void*)_Ptr);
		if (ptr != null)
		{
			*ptr = *ValueRefCopy(_Arg);
		}
	}

	internal static unsafe ZENVANIX.StylesEnum WrapStylesEnumerator(IEnumVARIANT* pObj, bool bXApp)
	{
		// Each call creates a new enumerator wrapper around pObj.
		ZENVANIX.StylesEnum result = new ZENVANIX.StylesEnum(pObj, bXApp);
		return result;
	}

	/// <summary>
	/// Like WrapStyle, this always creates a new ZENVANIX.Styles; the null initialization is
	/// replaced.
	/// </summary>
	internal static unsafe ZENVANIX.Styles WrapStyles(PRILENOR.Styles* pObj, bool bXApp)
	{
		ZENVANIX.Styles result = null;
		result = new ZENVANIX.Styles(pObj, bXApp);
		return result;
	}

	internal static unsafe bool StylesIteratorNotEquals(Block8Part14* _This, Block8Part14* _Right)
	{
		// True when the two iterators hold different node pointers.
		int v = (!IteratorEquals(_This, _Right)) ? 1 : 0;
		bool result = v != 0;
		return result;
	}

	internal static unsafe Block8Part14* NormalizeStylesIterator(Block8Part14* _This)
	{
		// StepNext rewrites the iterator's node pointer in place, and the same iterator is
		// returned.
		StepNext((EightByteRecord60*)_This);
		Block8Part14* result = _This;
		return result;
	}

	internal static unsafe StylesHolder** GetStylesNodeRef(Block8Part14* _This)
	{
		// Reads the node pointer from the iterator and returns the address of its StylesHolder
		// slot.
		StylesHolder** result = NodeValueSlot(*(Block40Part76**)_This);
		return result;
	}

	/// <summary>
	/// Same order as ClearTree: free every node from the root first, then point the head's parent,
	/// left and right links at the head and set the size to zero.
	/// </summary>
	internal static unsafe void ClearStylesTree(StylesContainer* _This)
	{
		EraseSubtree(_This, *HeadParentLink(_This));
		*HeadParentLink(_This) = *HeadSlot((WideBlock58*)_This);
		*HeadLeftLink(_This) = *HeadSlot((WideBlock58*)_This);
		*HeadRightLink(_This) = *HeadSlot((WideBlock58*)_This);
		*SizeSlot((WideBlock58*)_This) = 0;
	}

	internal static unsafe ulong GetStylesTreeSize(StylesContainer* _This)
	{
		ulong result = (ulong)(*SizeSlot((WideBlock58*)_This));
		return result;
	}

	internal static unsafe Block8Part14* BeginStylesIterator(StylesContainer* _This, Block8Part14* _Result)
	{
		// AsVoidPointer supplies the owning-list pointer; begin is the head's left link, which is
		// the head itself when the tree is empty.
		InitIterator(_Result, *HeadLeftLink(_This), AsVoidPointer((WideBlock58*)_This));
		Block8Part14* result = _Result;
		return result;
	}

	internal static unsafe Block8Part14* EndStylesIterator(StylesContainer* _This, Block8Part14* _Result)
	{
		// The end position is the head node itself.
		InitIterator(_Result, *HeadSlot((WideBlock58*)_This), AsVoidPointer((WideBlock58*)_This));
		Block8Part14* result = _Result;
		return result;
	}

	internal static unsafe PRILENOR.Styles* GetStylesPointer(StylesHolder* _This)
	{
		// Reads the holder's first word as the Styles pointer; ReadStylesPointer is identical.
		PRILENOR.Styles* result = *(PRILENOR.Styles**)_This;
		return result;
	}

	internal static unsafe PRILENOR.Styles* ReadStylesPointer(StylesHolder* _This)
	{
		PRILENOR.Styles* result = *(PRILENOR.Styles**)_This;
		return result;
	}

	internal static unsafe void ResetStyles(StylesHolder* _This)
	{
		// The slot is set to null once ReleaseComSlot has run, so it no longer refers to the
		// released object.
		ReleaseComSlot(_This);
		*(PRILENOR.Styles**)_This = null;
	}

	/// <summary>
	/// A null IP leaves the holder as it was; otherwise the slot is overwritten directly.
	/// </summary>
	internal static unsafe void AssignStyles(StylesHolder* _This, PRILENOR.Styles* IP)
	{
		if (IP != null)
		{
			*(PRILENOR.Styles**)_This = IP;
		}
	}

	internal static unsafe void NoOpStylesDestroy(StylesHolder* _This)
	{
	}

	/// <summary>
	/// The node pointer is the iterator's first word.
	/// </summary>
	internal static unsafe Block40Part76* GetStylesIteratorNode(EightByteRecord60* _This)
	{
		Block40Part76* result = *(Block40Part76**)_This;
		return result;
	}
}
