internal partial class Module1
{
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqual(NativeInterop.NarrowBlock02* d, NativeInterop.NarrowBlock02* _Right)
	{
		int i;
		if (!Module1.IteratorEquals(d, _Right))
		{
			i = 1;
		}
		else
		{
			i = 0;
		}
		bool flag = i != 0;
		return flag;
	}

	/// <summary>
	/// Advances the cursor in place through AdvanceCursor and hands back the same pointer, so a
	/// caller can test or dereference the result directly after stepping.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock02* IteratorIncrement(NativeInterop.NarrowBlock02* d)
	{
		// The cast is valid because InitCursor stores the current node in the first eight bytes of
		// the cursor, and AdvanceCursor reads and rewrites exactly that word.
		Module1.AdvanceCursor((NativeInterop.Block8Part30*)d);
		NativeInterop.NarrowBlock02* result = d;
		return result;
	}

	/// <summary>
	/// Reads the node pointer kept in the cursor's first word and returns the address of that
	/// node's value slot. On an end cursor this is the head node's value slot, so callers must
	/// compare against SetIteratorToEnd before reading.
	/// </summary>
	internal unsafe static NativeBuffer32D** GetIteratorValue(NativeInterop.NarrowBlock02* d)
	{
		NativeBuffer32D** result = Module1.GetNodeValuePointer(*(NativeInterop.Block40Part02**)d);
		return result;
	}

	/// <summary>
	/// Frees every node reachable from the root, then points root, leftmost and rightmost back at
	/// the head node and writes zero into the 64-bit word at GetHeaderSizeSlot. After this,
	/// SetIteratorToBegin and SetIteratorToEnd produce equal cursors. The head node itself is kept;
	/// DestroyTreeNodes releases it.
	/// </summary>
	internal unsafe static void ClearTree(NativeInterop.BlocksTree* d)
	{
		// The root is read and erased before the three links are reset. In the reverse order the
		// root slot would already hold the head node, EraseSubtree would stop at once on its nil
		// flag, and every node would stay allocated but unreachable.
		Module1.EraseSubtree(d, *Module1.GetRootSlot(d));
		*Module1.GetRootSlot(d) = *Module1.GetHeadNodeSlot((NativeInterop.BlocksTreeBase*)d);
		*Module1.GetLeftmostSlot(d) = *Module1.GetHeadNodeSlot((NativeInterop.BlocksTreeBase*)d);
		*Module1.GetRightmostSlot(d) = *Module1.GetHeadNodeSlot((NativeInterop.BlocksTreeBase*)d);
		*(long*)(Module1.GetHeaderSizeSlot((NativeInterop.BlocksTreeBase*)d)) = 0L;
	}

	/// <summary>
	/// Reinterprets the signed 64-bit word at GetTreeSizeSlot as unsigned. A stored zero gives 0;
	/// the cast does not change the bit pattern, so a negative word would read as a very large
	/// count.
	/// </summary>
	internal unsafe static ulong GetTreeCount(NativeInterop.BlocksTree* d)
	{
		ulong result = (ulong)(*(long*)(Module1.GetTreeSizeSlot((NativeInterop.BlocksTreeBase*)d)));
		return result;
	}

	/// <summary>
	/// Places e on the node held in the sentinel's offset-0 link, the leftmost node. After ClearTree
	/// that link is the sentinel, so on an empty tree this matches SetIteratorToEnd.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock02* SetIteratorToBegin(NativeInterop.BlocksTree* d, NativeInterop.NarrowBlock02* e)
	{
		Module1.InitIterator(e, *Module1.GetLeftmostSlot(d), Module1.GetTreeHeader((NativeInterop.BlocksTreeBase*)d));
		NativeInterop.NarrowBlock02* result = e;
		return result;
	}

	/// <summary>
	/// The end cursor holds the head node. AdvanceCursor leaves a cursor on a node with its nil
	/// flag set unchanged, while NormalizeCursor moves such a cursor to the rightmost node through
	/// the head's GetRightLink link.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock02* SetIteratorToEnd(NativeInterop.BlocksTree* d, NativeInterop.NarrowBlock02* e)
	{
		Module1.InitIterator(e, *Module1.GetHeadNodeSlot((NativeInterop.BlocksTreeBase*)d), Module1.GetTreeHeader((NativeInterop.BlocksTreeBase*)d));
		NativeInterop.NarrowBlock02* result = e;
		return result;
	}

	/// <summary>
	/// Returns the first eight bytes of the buffer as a Blocks pointer without any check.
	/// ReadBlocksValue below has the same body, so either can be used where a raw read is wanted.
	/// </summary>
	internal unsafe static PRILENOR.Blocks* ReadBlocks(NativeBuffer32D* d)
	{
		PRILENOR.Blocks* result = *(PRILENOR.Blocks**)d;
		return result;
	}

	internal unsafe static PRILENOR.Blocks* ReadBlocksValue(NativeBuffer32D* d)
	{
		PRILENOR.Blocks* result = *(PRILENOR.Blocks**)d;
		return result;
	}

	/// <summary>
	/// Calls ReleaseBlocksPointer on the buffer and then writes zero into its first word, so a
	/// later ReadBlocks on the same buffer returns null instead of the released pointer.
	/// </summary>
	internal unsafe static void ReleaseBlocks(NativeBuffer32D* d)
	{
		// The release runs first because it is given the buffer while the stored pointer is still
		// in place; zeroing first would leave nothing for it to act on.
		Module1.ReleaseBlocksPointer(d);
		*(long*)d = 0L;
	}

	/// <summary>
	/// Stores IP into the buffer's first word only when it is not null. A null IP leaves the
	/// previous pointer untouched, so it cannot be used to clear a slot; ReleaseBlocks does that.
	/// </summary>
	internal unsafe static void AssignBlocks(NativeBuffer32D* d, PRILENOR.Blocks* IP)
	{
		if (IP != null)
		{
			*(long*)d = (long)((ulong)IP);
		}
	}

	/// <summary>
	/// Empty body: calling it leaves the buffer's stored pointer exactly as it was.
	/// </summary>
	internal unsafe static void ClearBlocksSlot(NativeBuffer32D* d)
	{
	}

	/// <summary>
	/// Reads the node pointer from the cursor's first word, the same word that IteratorEquals
	/// compares and AdvanceCursor updates.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02* GetCursorNode(NativeInterop.Block8Part30* d)
	{
		NativeInterop.Block40Part02* result = *(NativeInterop.Block40Part02**)d;
		return result;
	}

	/// <summary>
	/// Moves the cursor to the next node in key order. If the node has a non-nil child through
	/// GetRightLink, the next node is the leftmost node of that subtree. Otherwise the cursor
	/// climbs until it leaves a subtree from its GetLeftSlot side. Example: a node with no
	/// GetRightLink child that sits in its parent's offset-0 link moves to that parent; the
	/// rightmost node climbs past the root and lands on the head node, which is the end position.
	/// </summary>
	internal unsafe static NativeInterop.Block8Part30* AdvanceCursor(NativeInterop.Block8Part30* d)
	{
		NativeInterop.Block40Part02** node = (NativeInterop.Block40Part02**)d;
		// A cursor already on a node with its nil flag set, the head node, is left where it is, so
		// stepping past the end stays at the end.
		if (*Module1.GetNilFlag(*node) == 0)
		{
			if (*Module1.GetNilFlag(*Module1.GetRightLink(*node)) == 0)
			{
				*node = Module1.FindLeftmost(*Module1.GetRightLink(*node));
			}
			else
			{
				NativeInterop.Block40Part02* pnode;
				while (true)
				{
					// Climbing continues while the current node is its parent's GetRightLink
					// child; each such parent has already been visited.
					pnode = *Module1.GetParentLink(*node);
					// The loop stops at a parent with its nil flag set, which is the head node
					// above the root, or at a parent reached from its offset-0 side; either way
					// that parent is the answer assigned below.
					if (*Module1.GetNilFlag(pnode) != 0 || *node != *Module1.GetRightLink(pnode))
					{
						break;
					}
					*node = pnode;
				}
				*node = pnode;
			}
		}
		NativeInterop.Block8Part30* result = d;
		return result;
	}

	/// <summary>
	/// Two cursors are equal when the eight bytes at their start, the node pointer written by
	/// InitCursor, match. The header pointer passed to InitCursor takes no part in the comparison.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IteratorEquals(NativeInterop.NarrowBlock02* d, NativeInterop.NarrowBlock02* _Right)
	{
		int i;
		if (*(long*)d == *(long*)_Right)
		{
			i = 1;
		}
		else
		{
			i = 0;
		}
		bool flag = i != 0;
		return flag;
	}

	/// <summary>
	/// Thin wrapper that forwards to InitCursor; the cursor types share a layout, so the cast keeps
	/// the node pointer at offset 0.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock02* InitIterator(NativeInterop.NarrowBlock02* d, NativeInterop.Block40Part02* _Pnode, NativeInterop.SixteenByteRecord02* _Plist)
	{
		Module1.InitCursor((NativeInterop.Block8Part30*)d, _Pnode, _Plist);
		return d;
	}

	/// <summary>
	/// GetTreeHeader returns the tree's own address after pointer casts, so this slot is the tree's
	/// first eight bytes, the word that holds the head node pointer. GetHeaderSlot resolves to the
	/// same address.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02** GetHeadNodeSlot(NativeInterop.BlocksTreeBase* d)
	{
		NativeInterop.Block40Part02** result = (NativeInterop.Block40Part02**)Module1.GetTreeHeader(d);
		return result;
	}

	/// <summary>
	/// Both casts only change the pointer type, so the result is numerically equal to d; header,
	/// allocator and comparator views of the tree all start at the same address.
	/// </summary>
	internal unsafe static NativeInterop.SixteenByteRecord02* GetTreeHeader(NativeInterop.BlocksTreeBase* d)
	{
		NativeInterop.SixteenByteRecord02* result = Module1.CastToHeader(Module1.CastToHeaderBase((NativeInterop.NativeBlock064*)d));
		return result;
	}

	/// <summary>
	/// The comparator view is the tree's own address too; LessThanBlocks ignores its comparator
	/// argument, so no comparator state is read through it.
	/// </summary>
	internal unsafe static NativeInterop.BlocksComparator* GetTreeComparator(NativeInterop.BlocksTreeBase* d)
	{
		NativeInterop.BlocksComparator* result = Module1.CastToComparator((NativeInterop.NativeBlock064*)d);
		return result;
	}

	/// <summary>
	/// Frees only the head node, using ReleaseNode. Any nodes still attached are not reached, so
	/// ClearTree has to run first or those nodes stay allocated.
	/// </summary>
	internal unsafe static void DestroyTreeNodes(NativeInterop.BlocksTreeBase* d)
	{
		Module1.ReleaseNode(d, *Module1.GetHeadNodeSlot(d));
	}

	/// <summary>
	/// Resolves the node's value slot through GetNodeValueSlot; GetValueForNode returns it
	/// unchanged, and the tree pointer plays no part in the result.
	/// </summary>
	internal unsafe static NativeBuffer32D** GetNodeValue(NativeInterop.BlocksTree* d, NativeInterop.Block40Part02* _Pnode)
	{
		NativeBuffer32D** result = Module1.GetValueForNode(d, Module1.GetNodeValueSlot(_Pnode));
		return result;
	}

	/// <summary>
	/// The root is kept in the head node's parent link, so this returns the address of that link.
	/// Writing through it, as ClearTree does, replaces the root.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02** GetRootSlot(NativeInterop.BlocksTree* d)
	{
		NativeInterop.Block40Part02** result = Module1.GetParentSlot(*Module1.GetHeaderSlot((NativeInterop.BlocksTreeBase*)d));
		return result;
	}

	/// <summary>
	/// The rightmost node is kept in the head node's GetRightLink link; NormalizeCursor reads that
	/// link when stepping back from the end cursor.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02** GetRightmostSlot(NativeInterop.BlocksTree* d)
	{
		NativeInterop.Block40Part02** result = Module1.GetRightSlot(*Module1.GetHeaderSlot((NativeInterop.BlocksTreeBase*)d));
		return result;
	}

	/// <summary>
	/// The leftmost node is kept in the head node's offset-0 link, which is what SetIteratorToBegin
	/// reads.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02** GetLeftmostSlot(NativeInterop.BlocksTree* d)
	{
		NativeInterop.Block40Part02** result = Module1.GetLeftSlot(*Module1.GetHeaderSlot((NativeInterop.BlocksTreeBase*)d));
		return result;
	}

	/// <summary>
	/// Frees _Rootnode and every node below it. It stops at any node whose nil flag is set, so
	/// passing the sentinel frees nothing. It recurses into the link GetRightSlot returns and loops
	/// along the link GetLeftSlot returns. Stack depth therefore grows with the number of
	/// GetRightSlot steps on a path, not with the node count.
	/// </summary>
	internal unsafe static void EraseSubtree(NativeInterop.BlocksTree* d, NativeInterop.Block40Part02* _Rootnode)
	{
		NativeInterop.Block40Part02* rootnode = _Rootnode;
		while (*Module1.GetIsNilFlag(rootnode) == 0)
		{
			Module1.EraseSubtree(d, *Module1.GetRightSlot(rootnode));
			// The offset-0 link is read before the node is freed; reading it afterwards would
			// touch released memory, and the loop then continues with that child.
			rootnode = *Module1.GetLeftSlot(rootnode);
			// The value slot is passed to DeallocateValues, which ends in NoOpDeallocate, so the
			// Blocks pointer a node held is not released here; only the 40-byte node block is
			// freed on the next line.
			Module1.DeallocateValues(Module1.GetAllocatorBase((NativeInterop.BlocksTreeBase*)d), Module1.GetValueIdentityAlt(Module1.GetNodeValueSlot(_Rootnode)));
			Module1.FreeNodes(Module1.GetAllocatorBase((NativeInterop.BlocksTreeBase*)d), _Rootnode, 1UL);
			_Rootnode = rootnode;
		}
	}

	/// <summary>
	/// Delegates the insertion to InsertBlocksNode, which fills the caller's result record e; the
	/// same record pointer is returned.
	/// </summary>
	internal unsafe static NativeInterop.BlocksInsertResult* InsertBlocksIterator(NativeInterop.BlocksTree* d, NativeInterop.BlocksInsertResult* e, NativeBuffer32D** _Keyval)
	{
		Module1.InsertBlocksNode(d, e, _Keyval);
		NativeInterop.BlocksInsertResult* result = e;
		return result;
	}

	/// <summary>
	/// Builds a cursor from FindNodeForKey, that is the first node whose key is not below _Keyval,
	/// or the head node when no such node exists. The cursor is not checked for an exact key match
	/// here.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock02* FindBlocksIterator(NativeInterop.BlocksTree* d, NativeInterop.NarrowBlock02* e, NativeBuffer32D** _Keyval)
	{
		Module1.InitIterator(e, Module1.FindNodeForKey(d, _Keyval), Module1.GetTreeHeader((NativeInterop.BlocksTreeBase*)d));
		NativeInterop.NarrowBlock02* result = e;
		return result;
	}

	/// <summary>
	/// Forwards to SetComparatorOnBase and returns the tree pointer so the call can be chained.
	/// </summary>
	internal unsafe static NativeInterop.BlocksTree* SetTreeComparator(NativeInterop.BlocksTree* d, NativeInterop.BlocksComparator* _Parg)
	{
		Module1.SetComparatorOnBase((NativeInterop.BlocksTreeBase*)d, _Parg);
		return d;
	}

	/// <summary>
	/// Orders keys by the numeric value of the eight bytes at each slot, compared as unsigned.
	/// Example: slots holding 0x2000 and 0x3000 give true; the reverse gives false; equal values
	/// give false both ways, which is how the tree detects equal keys. The comparator pointer d is
	/// never read.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool LessThanBlocks(NativeInterop.BlocksComparator* d, NativeBuffer32D** _Left, NativeBuffer32D** _Right)
	{
		int i;
		if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
		{
			i = 1;
		}
		else
		{
			i = 0;
		}
		bool flag = i != 0;
		return flag;
	}

	/// <summary>
	/// Writes the node pointer into the cursor's first word and then hands the cursor and the tree
	/// header to InitIteratorBase. IteratorEquals and GetCursorNode depend on the node sitting at
	/// offset 0.
	/// </summary>
	internal unsafe static NativeInterop.Block8Part30* InitCursor(NativeInterop.Block8Part30* d, NativeInterop.Block40Part02* _Pnode, NativeInterop.SixteenByteRecord02* _Plist)
	{
		*(NativeInterop.Block40Part02**)d = _Pnode;
		Module1.InitIteratorBase((NativeInterop._Iterator_base0*)d, (void*)_Plist);
		return d;
	}

	/// <summary>
	/// Pointer cast only; the same address is reused as the header base view.
	/// </summary>
	internal unsafe static NativeInterop.NativeRecord02* CastToHeaderBase(NativeInterop.NativeBlock064* d)
	{
		NativeInterop.NativeRecord02* result = (NativeInterop.NativeRecord02*)d;
		return result;
	}

	internal unsafe static NativeInterop.BlocksComparator* CastToComparator(NativeInterop.NativeBlock064* d)
	{
		NativeInterop.BlocksComparator* result = (NativeInterop.BlocksComparator*)d;
		return result;
	}

	internal unsafe static NativeInterop.SixteenByteRecord02* CastToHeader(NativeInterop.NativeRecord02* d)
	{
		NativeInterop.SixteenByteRecord02* result = (NativeInterop.SixteenByteRecord02*)d;
		return result;
	}

	/// <summary>
	/// Follows the offset-0 link while its target's nil flag is clear and returns the last node
	/// reached. The start node itself is not tested, so a start node with its nil flag set is
	/// returned when its offset-0 link also points at a nil node.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02* FindLeftmost(NativeInterop.Block40Part02* _Pnode)
	{
		while (*Module1.GetNilFlag(*Module1.GetLeftSlotRaw(_Pnode)) == 0)
		{
			_Pnode = *Module1.GetLeftSlotRaw(_Pnode);
		}
		NativeInterop.Block40Part02* result = _Pnode;
		return result;
	}

	/// <summary>
	/// Casts the allocator base to the allocator type and passes the count through to
	/// DeallocateNodes, which frees 40 bytes per node.
	/// </summary>
	internal unsafe static void FreeNodes(NativeInterop.BlocksAllocatorBase* d, NativeInterop.Block40Part02* _Ptr, ulong _Count)
	{
		Module1.DeallocateNodes((NativeInterop.BlocksAllocator*)d, _Ptr, _Count);
	}

	/// <summary>
	/// Same address as GetHeadNodeSlot, reached through a second pair of casts; both read the
	/// tree's first word.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02** GetHeaderSlot(NativeInterop.BlocksTreeBase* d)
	{
		NativeInterop.Block40Part02** result = (NativeInterop.Block40Part02**)Module1.GetHeaderFromBase(d);
		return result;
	}

	internal unsafe static NativeInterop.SixteenByteRecord02* GetHeaderFromBase(NativeInterop.BlocksTreeBase* d)
	{
		NativeInterop.SixteenByteRecord02* result = Module1.CastToHeaderNode(Module1.CastToHeaderBaseHolder((NativeInterop.NativeBlock064*)d));
		return result;
	}

	/// <summary>
	/// Pointer cast chain; the allocator view shares the tree's start address, and
	/// ConstructAllocator leaves it without any separate state.
	/// </summary>
	internal unsafe static NativeInterop.BlocksAllocatorBase* GetAllocatorBase(NativeInterop.BlocksTreeBase* d)
	{
		NativeInterop.BlocksAllocatorBase* result = Module1.CastToAllocatorBase(Module1.CastToHeaderBase((NativeInterop.NativeBlock064*)d));
		return result;
	}

	/// <summary>
	/// Runs DeallocateSlots on the offset-0, parent and GetRightLink links and then frees the
	/// node's 40 bytes. The three slot calls end in NoOpSlotDeallocate, so only the final call
	/// releases memory.
	/// </summary>
	internal unsafe static void ReleaseNode(NativeInterop.BlocksTreeBase* d, NativeInterop.Block40Part02* _Pnode)
	{
		Module1.DeallocateSlots(Module1.GetAllocatorBase(d), Module1.GetSlotIdentity(Module1.GetLeftSlot(_Pnode)));
		Module1.DeallocateSlots(Module1.GetAllocatorBase(d), Module1.GetSlotIdentity(Module1.GetParentSlot(_Pnode)));
		Module1.DeallocateSlots(Module1.GetAllocatorBase(d), Module1.GetSlotIdentity(Module1.GetRightSlot(_Pnode)));
		Module1.FreeNodes(Module1.GetAllocatorBase(d), _Pnode, 1UL);
	}

	/// <summary>
	/// Returns the address of the value stored inside the node, as computed by GetNodeValuePointer;
	/// that address is the key slot that KeyLess compares.
	/// </summary>
	internal unsafe static NativeBuffer32D** GetNodeValueSlot(NativeInterop.Block40Part02* _Pnode)
	{
		NativeBuffer32D** result = Module1.GetNodeValuePointer(_Pnode);
		return result;
	}

	/// <summary>
	/// Returns the link GetRightLink reads. GetLeftSlot returns the offset-0 link that
	/// FindLeftmost follows. EraseSubtree, FindNodeForKey and ClearTree rely on this pairing.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02** GetRightSlot(NativeInterop.Block40Part02* _Pnode)
	{
		NativeInterop.Block40Part02** result = Module1.GetRightLink(_Pnode);
		return result;
	}

	/// <summary>
	/// Wrapper for GetParentLink; GetRootSlot applies it to the head node, where this link holds
	/// the root.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02** GetParentSlot(NativeInterop.Block40Part02* _Pnode)
	{
		NativeInterop.Block40Part02** result = Module1.GetParentLink(_Pnode);
		return result;
	}

	/// <summary>
	/// Returns the first word of the node; see GetLeftSlotRaw. EraseSubtree and FindNodeForKey
	/// follow this link.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02** GetLeftSlot(NativeInterop.Block40Part02* _Pnode)
	{
		NativeInterop.Block40Part02** result = Module1.GetLeftSlotRaw(_Pnode);
		return result;
	}

	/// <summary>
	/// Returns a pointer to the node's nil flag byte; zero means an ordinary node, and any non-zero
	/// value marks the head node, where the loops in this file stop.
	/// </summary>
	internal unsafe static sbyte* GetIsNilFlag(NativeInterop.Block40Part02* _Pnode)
	{
		sbyte* result = Module1.GetNilFlag(_Pnode);
		return result;
	}

	/// <summary>
	/// The tree argument is not used; the value slot is returned as given.
	/// </summary>
	internal unsafe static NativeBuffer32D** GetValueForNode(NativeInterop.BlocksTree* d, NativeBuffer32D** _Val)
	{
		NativeBuffer32D** result = Module1.GetValueIdentity(_Val);
		return result;
	}

	internal unsafe static NativeInterop.NativeRecord02* CastToHeaderBaseHolder(NativeInterop.NativeBlock064* d)
	{
		NativeInterop.NativeRecord02* result = (NativeInterop.NativeRecord02*)d;
		return result;
	}

	internal unsafe static NativeInterop.SixteenByteRecord02* CastToHeaderNode(NativeInterop.NativeRecord02* d)
	{
		NativeInterop.SixteenByteRecord02* result = (NativeInterop.SixteenByteRecord02*)d;
		return result;
	}

	internal unsafe static NativeInterop.BlocksAllocatorBase* CastToAllocatorBase(NativeInterop.NativeRecord02* d)
	{
		NativeInterop.BlocksAllocatorBase* result = (NativeInterop.BlocksAllocatorBase*)d;
		return result;
	}

	/// <summary>
	/// A node's first field is its offset-0 link, so the node address itself serves as the address
	/// of that link.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02** GetLeftSlotRaw(NativeInterop.Block40Part02* _Pnode)
	{
		NativeInterop.Block40Part02** result = (NativeInterop.Block40Part02**)_Pnode;
		return result;
	}

	/// <summary>
	/// Passes the node count and a size of 40 bytes per node to DeallocateMemory; for a count of 1
	/// that is one 40-byte block, matching AllocateNodes.
	/// </summary>
	internal unsafe static void DeallocateNodes(NativeInterop.BlocksAllocator* d, NativeInterop.Block40Part02* _Ptr, ulong _Count)
	{
		Module1.DeallocateMemory((void*)_Ptr, _Count, 40UL);
	}

	/// <summary>
	/// Replaces the tree's first word, the head node pointer read by GetHeadNodeSlot and
	/// GetHeaderSlot, with a fresh node from CreateHeadNode. Any previous head node is overwritten
	/// without being freed.
	/// </summary>
	internal unsafe static void ResetRootSlot(NativeInterop.BlocksTreeBase* d)
	{
		*(long*)Module1.GetHeadNodeSlot(d) = (long)((ulong)Module1.CreateHeadNode(d));
	}

	internal unsafe static NativeInterop.Block40Part02* FindLeftmostNode(NativeInterop.Block40Part02* _Pnode)
	{
		NativeInterop.Block40Part02* result = Module1.FindLeftmost(_Pnode);
		return result;
	}

	internal unsafe static NativeInterop.Block40Part02* FindRightmostNode(NativeInterop.Block40Part02* _Pnode)
	{
		NativeInterop.Block40Part02* result = Module1.FindRightmost(_Pnode);
		return result;
	}

	/// <summary>
	/// Reads the flag through ReadNilFlag, not GetNilFlag, which the traversal code in this file
	/// uses.
	/// </summary>
	internal unsafe static sbyte* GetIsNilFlagAlt(NativeInterop.Block40Part02* _Pnode)
	{
		sbyte* result = Module1.ReadNilFlag(_Pnode);
		return result;
	}

	internal unsafe static NativeBuffer32D** GetValueIdentity(NativeBuffer32D** _Val)
	{
		NativeBuffer32D** result = _Val;
		return result;
	}

	/// <summary>
	/// Mirror of FindLeftmost along GetRightLink: walks until the next link has its nil flag set
	/// and returns the last ordinary node.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02* FindRightmost(NativeInterop.Block40Part02* _Pnode)
	{
		while (*Module1.GetNilFlag(*Module1.GetRightLink(_Pnode)) == 0)
		{
			_Pnode = *Module1.GetRightLink(_Pnode);
		}
		NativeInterop.Block40Part02* result = _Pnode;
		return result;
	}

	internal unsafe static NativeInterop.Block40Part02* AllocateNodesFrom(NativeInterop.BlocksAllocatorBase* d, ulong _Count)
	{
		NativeInterop.Block40Part02* result = Module1.AllocateNodes((NativeInterop.BlocksAllocator*)d, _Count);
		return result;
	}

	/// <summary>
	/// Requests _Count blocks of 40 bytes from AllocateMemory with its third argument set to true;
	/// a count of 1 yields one node block of the size DeallocateNodes later frees.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02* AllocateNodes(NativeInterop.BlocksAllocator* d, ulong _Count)
	{
		NativeInterop.Block40Part02* result = (NativeInterop.Block40Part02*)Module1.AllocateMemory(_Count, 40UL, true);
		return result;
	}

	/// <summary>
	/// Calls EmplaceBlocksNode with false and a default NilTag and returns the caller's result
	/// record e, which that call is given to fill.
	/// </summary>
	internal unsafe static NativeInterop.BlocksEmplaceResult* EmplaceNode(NativeInterop.BlocksTree* d, NativeInterop.BlocksEmplaceResult* e, NativeBuffer32D** _Val)
	{
		NativeInterop.NilTag nil = default(NativeInterop.NilTag);
		Module1.EmplaceBlocksNode(d, e, false, _Val, nil);
		NativeInterop.BlocksEmplaceResult* result = e;
		return result;
	}

	internal unsafe static NativeBuffer32D** GetValueIdentityAlt(NativeBuffer32D** _Val)
	{
		NativeBuffer32D** result = _Val;
		return result;
	}

	/// <summary>
	/// Casts to the allocator type and forwards to DeallocateValue, which ends in NoOpDeallocate.
	/// </summary>
	internal unsafe static void DeallocateValues(NativeInterop.BlocksAllocatorBase* d, NativeBuffer32D** _Ptr)
	{
		Module1.DeallocateValue((NativeInterop.BlocksAllocator*)d, _Ptr);
	}

	/// <summary>
	/// Returns the first node in key order whose key is not below _Keyval, or the head node when
	/// the tree is empty or every key is below it. Example with keys 10, 20 and 30: searching 20
	/// returns the node with 20, searching 25 returns the node with 30, and searching 35 returns
	/// the head node.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02* FindNodeForKey(NativeInterop.BlocksTree* d, NativeBuffer32D** _Keyval)
	{
		// The search starts at the root kept in the head node's parent link; on an empty tree this
		// is the head node itself and the loop does not run.
		NativeInterop.Block40Part02* pnode = *Module1.GetRootSlot(d);
		// The head node is the fallback answer until a node that is not below the key is found.
		NativeInterop.Block40Part02* pnode2 = *Module1.GetHeaderSlot((NativeInterop.BlocksTreeBase*)d);
		NativeInterop.Block40Part02** right;
		while (*Module1.GetIsNilFlag(pnode) == 0)
		{
			int i;
			// A value below the key cannot be the answer, so the search moves to the GetRightSlot
			// side. Otherwise this node is the best candidate so far, and the search goes on along
			// the GetLeftSlot side for a smaller one.
			if (Module1.KeyLess(d, Module1.GetNodeValue(d, pnode), _Keyval))
			{
				i = 1;
			}
			else
			{
				i = 0;
			}
			if (i != 0)
			{
				right = Module1.GetRightSlot(pnode);
			}
			else
			{
				pnode2 = pnode;
				right = Module1.GetLeftSlot(pnode);
			}
			// The chosen link is followed until a node with its nil flag set is reached, so the
			// loop runs at most once per level of the tree.
			pnode = *right;
		}
		NativeInterop.Block40Part02* result = pnode2;
		return result;
	}

	internal unsafe static NativeInterop.Block40Part02** GetSlotIdentity(NativeInterop.Block40Part02** _Val)
	{
		NativeInterop.Block40Part02** result = _Val;
		return result;
	}

	/// <summary>
	/// Forwards the link slot to DeallocateSlotPointer, which ends in NoOpSlotDeallocate.
	/// </summary>
	internal unsafe static void DeallocateSlots(NativeInterop.BlocksAllocatorBase* d, NativeInterop.Block40Part02** _Ptr)
	{
		Module1.DeallocateSlotPointer((NativeInterop.BlocksAllocator*)d, _Ptr);
	}

	/// <summary>
	/// The call to IdentityComparator has its result discarded, so _Val1 is not stored anywhere
	/// here; only ConstructHeader changes state, building the allocator and then the tree data at
	/// d.
	/// </summary>
	internal unsafe static NativeInterop.NativeBlock064* ConstructTreeHolder(NativeInterop.NativeBlock064* d, NativeInterop._One_then_variadic_args_t __unnamed000, NativeInterop.BlocksComparator* _Val1, NativeInterop._Zero_then_variadic_args_t* e)
	{
		Module1.IdentityComparator(_Val1);
		Module1.ConstructHeader((NativeInterop.NativeRecord02*)d, *Module1.IdentityZeroTag(e));
		return d;
	}

	/// <summary>
	/// Constructs a link value at _Ptr from the link at e through AllocateSlotMemory and
	/// AllocateAndCopySlot.
	/// </summary>
	internal unsafe static void AllocateSlot(NativeInterop.BlocksAllocatorBase* d, NativeInterop.Block40Part02** _Ptr, NativeInterop.Block40Part02** e)
	{
		Module1.AllocateSlotMemory((NativeInterop.BlocksAllocator*)d, _Ptr, Module1.GetSlotIdentityAlt(e));
	}

	/// <summary>
	/// The comparator is taken from the tree's own address and, together with both key slots,
	/// passed to LessThanBlocks, so keys compare by the unsigned value of their first eight bytes.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool KeyLess(NativeInterop.BlocksTree* d, NativeBuffer32D** _Left, NativeBuffer32D** _Right)
	{
		bool result = Module1.LessThanBlocks(Module1.CastToComparatorHolder((NativeInterop.BlocksTreeBase*)d), _Left, _Right);
		return result;
	}

	internal unsafe static NativeInterop.BlocksComparator* CastToComparatorHolder(NativeInterop.BlocksTreeBase* d)
	{
		NativeInterop.BlocksComparator* result = Module1.CastToComparatorBase((NativeInterop.NativeBlock064*)d);
		return result;
	}

	internal unsafe static NativeInterop.BlocksComparator* CastToComparatorBase(NativeInterop.NativeBlock064* d)
	{
		NativeInterop.BlocksComparator* result = (NativeInterop.BlocksComparator*)d;
		return result;
	}

	/// <summary>
	/// Ends in NoOpDeallocate, which does nothing, so value slots in this tree are never destroyed
	/// by this path.
	/// </summary>
	internal unsafe static void DeallocateValue(NativeInterop.BlocksAllocator* _Al, NativeBuffer32D** _Ptr)
	{
		Module1.NoOpDeallocate(_Al, _Ptr);
	}

	/// <summary>
	/// Ends in NoOpSlotDeallocate, which has an empty body.
	/// </summary>
	internal unsafe static void DeallocateSlotPointer(NativeInterop.BlocksAllocator* _Al, NativeInterop.Block40Part02** _Ptr)
	{
		Module1.NoOpSlotDeallocate(_Al, _Ptr);
	}

	internal unsafe static NativeInterop.BlocksComparator* IdentityComparator(NativeInterop.BlocksComparator* _Arg)
	{
		NativeInterop.BlocksComparator* result = _Arg;
		return result;
	}

	/// <summary>
	/// The allocator part is constructed before InitTreeData fills in the tree data at the same
	/// address.
	/// </summary>
	internal unsafe static NativeInterop.NativeRecord02* ConstructHeader(NativeInterop.NativeRecord02* d, NativeInterop._Zero_then_variadic_args_t A_0)
	{
		Module1.ConstructAllocator((NativeInterop.BlocksAllocatorBase*)d);
		Module1.InitTreeData((NativeInterop.SixteenByteRecord02*)d);
		return d;
	}

	internal unsafe static NativeInterop.Block40Part02** GetSlotIdentityAlt(NativeInterop.Block40Part02** _Arg)
	{
		NativeInterop.Block40Part02** result = _Arg;
		return result;
	}

	/// <summary>
	/// Forwards unchanged to AllocateAndCopySlot.
	/// </summary>
	internal unsafe static void AllocateSlotMemory(NativeInterop.BlocksAllocator* _Al, NativeInterop.Block40Part02** _Ptr, NativeInterop.Block40Part02** d)
	{
		Module1.AllocateAndCopySlot(_Al, _Ptr, Module1.GetSlotIdentityAlt(d));
	}

	/// <summary>
	/// Despite the name, this moves the cursor one node back in key order through NormalizeCursor
	/// and returns the same cursor.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock02* ReleaseCursor(NativeInterop.NarrowBlock02* d)
	{
		Module1.NormalizeCursor((NativeInterop.Block8Part30*)d);
		NativeInterop.NarrowBlock02* result = d;
		return result;
	}

	/// <summary>
	/// GetAllocatorSelf only returns its argument, so constructing the allocator changes no memory.
	/// </summary>
	internal unsafe static NativeInterop.BlocksAllocatorBase* ConstructAllocator(NativeInterop.BlocksAllocatorBase* d)
	{
		Module1.GetAllocatorSelf((NativeInterop.BlocksAllocator*)d);
		return d;
	}

	/// <summary>
	/// Empty body; no node state is created for the nil tag.
	/// </summary>
	internal unsafe static void ConstructNilNoop(NativeInterop.BlocksTree* d, NativeInterop.NilTag A_0)
	{
	}

	/// <summary>
	/// Moves the cursor to the previous node in key order. From the head node it goes to the
	/// rightmost node, so stepping back from the end cursor yields the last element. Otherwise it
	/// takes the rightmost node of the offset-0 subtree, or climbs until it leaves a subtree from
	/// its GetRightLink side.
	/// </summary>
	internal unsafe static NativeInterop.Block8Part30* NormalizeCursor(NativeInterop.Block8Part30* d)
	{
		NativeInterop.Block40Part02** node = (NativeInterop.Block40Part02**)d;
		// A nil-flagged node here is the head node, and its GetRightLink link holds the rightmost
		// node, as GetRightmostSlot shows.
		if (*Module1.GetNilFlag(*node) != 0)
		{
			*node = *Module1.GetRightLink(*node);
		}
		else if (*Module1.GetNilFlag(*Module1.GetLeftSlotRaw(*node)) == 0)
		{
			*node = Module1.FindRightmost(*Module1.GetLeftSlotRaw(*node));
		}
		else
		{
			NativeInterop.Block40Part02* pnode;
			while (true)
			{
				// Climbing continues while the current node sits in its parent's offset-0 link,
				// since such parents come later in key order.
				pnode = *Module1.GetParentLink(*node);
				if (*Module1.GetNilFlag(pnode) != 0 || *node != *Module1.GetLeftSlotRaw(pnode))
				{
					break;
				}
				*node = pnode;
			}
			// Example: starting from the leftmost node, the climb reaches the root, its parent is
			// the head node, and the cursor ends on the head node, so stepping back from the first
			// element gives the end position.
			if (*Module1.GetNilFlag(*node) == 0)
			{
				*node = pnode;
			}
		}
		NativeInterop.Block8Part30* result = d;
		return result;
	}

	/// <summary>
	/// Returns its argument unchanged; no allocator state is initialised.
	/// </summary>
	internal unsafe static NativeInterop.BlocksAllocator* GetAllocatorSelf(NativeInterop.BlocksAllocator* d)
	{
		return d;
	}

	internal unsafe static NativeBuffer32D** GetValueIdentity2(NativeBuffer32D** _Arg)
	{
		NativeBuffer32D** result = _Arg;
		return result;
	}

	internal unsafe static void NoOpDeallocate(NativeInterop.BlocksAllocator* d, NativeBuffer32D** _Ptr)
	{
	}

	internal unsafe static NativeInterop.NarrowBlock02* GetCursorSelf(NativeInterop.NarrowBlock02* _Arg)
	{
		NativeInterop.NarrowBlock02* result = _Arg;
		return result;
	}

	internal unsafe static void NoOpSlotDeallocate(NativeInterop.BlocksAllocator* d, NativeInterop.Block40Part02** _Ptr)
	{
	}

	/// <summary>
	/// PlacementNew is given 8 bytes, one pointer, and the target address; when it returns
	/// non-null, the link value read from e is written there.
	/// </summary>
	internal unsafe static void AllocateAndCopySlot(NativeInterop.BlocksAllocator* d, NativeInterop.Block40Part02** _Ptr, NativeInterop.Block40Part02** e)
	{
		NativeInterop.Block40Part02** ptr = (NativeInterop.Block40Part02**)Module1.PlacementNew(8UL, (void*)_Ptr);
		if (ptr != null)
		{
			*ptr = *Module1.GetSlotIdentityAlt(e);
		}
	}

	/// <summary>
	/// The result comes from GetMaxSizeConstant, so it is the same for every tree and ignores the
	/// tree's current contents.
	/// </summary>
	internal unsafe static ulong GetMaxSize(NativeInterop.BlocksTree* d)
	{
		NativeInterop.NilTag nil = default(NativeInterop.NilTag);
		ulong result = Module1.GetMaxSizeFromAllocator(Module1.GetAllocatorBaseFromTree((NativeInterop.BlocksTreeBase*)d), nil);
		return result;
	}

	internal unsafe static ulong GetMaxSizeFromAllocator(NativeInterop.BlocksAllocatorBase* d, NativeInterop.NilTag A_0)
	{
		ulong result = Module1.GetMaxSizeForAllocator((NativeInterop.BlocksAllocator*)d);
		return result;
	}

	internal unsafe static NativeInterop.BlocksAllocatorBase* GetAllocatorBaseFromTree(NativeInterop.BlocksTreeBase* d)
	{
		NativeInterop.BlocksAllocatorBase* result = Module1.CastToAllocator(Module1.CastToHeaderBaseHolder((NativeInterop.NativeBlock064*)d));
		return result;
	}

	internal unsafe static NativeInterop.BlocksAllocatorBase* CastToAllocator(NativeInterop.NativeRecord02* d)
	{
		NativeInterop.BlocksAllocatorBase* result = (NativeInterop.BlocksAllocatorBase*)d;
		return result;
	}

	internal unsafe static ulong GetMaxSizeForAllocator(NativeInterop.BlocksAllocator* _Al)
	{
		ulong result = Module1.GetMaxSizeConstant(_Al);
		return result;
	}

	/// <summary>
	/// A fixed value that is independent of the allocator passed in.
	/// </summary>
	internal unsafe static ulong GetMaxSizeConstant(NativeInterop.BlocksAllocator* d)
	{
		ulong result = 461168601842738790UL;
		return result;
	}

	/// <summary>
	/// Passes the value slot to BuyNode; the nil tag argument is not used.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part02* CreateNodeFromValue(NativeInterop.BlocksTree* d, NativeInterop.NilTag __unnamed000, NativeBuffer32D** _Val)
	{
		NativeInterop.Block40Part02* result = Module1.BuyNode((NativeInterop.BlocksTreeBase*)d, Module1.GetValueIdentity2(_Val));
		return result;
	}

	internal unsafe static NativeInterop.NarrowBlock02* GetCursorIdentity(NativeInterop.NarrowBlock02* _Arg)
	{
		NativeInterop.NarrowBlock02* result = _Arg;
		return result;
	}

	/// <summary>
	/// Same body as ReleaseNode: the three link slots go through no-op deallocation, and then the
	/// node's own 40-byte block is freed as well.
	/// </summary>
	internal unsafe static void ReleaseNodeChildren(NativeInterop.BlocksTreeBase* d, NativeInterop.Block40Part02* _Pnode)
	{
		Module1.DeallocateSlots(Module1.GetAllocatorBase(d), Module1.GetSlotIdentity(Module1.GetLeftSlot(_Pnode)));
		Module1.DeallocateSlots(Module1.GetAllocatorBase(d), Module1.GetSlotIdentity(Module1.GetParentSlot(_Pnode)));
		Module1.DeallocateSlots(Module1.GetAllocatorBase(d), Module1.GetSlotIdentity(Module1.GetRightSlot(_Pnode)));
		Module1.FreeNodes(Module1.GetAllocatorBase(d), _Pnode, 1UL);
	}

	internal unsafe static void AllocateValueCopy(NativeInterop.BlocksAllocatorBase* d, NativeBuffer32D** _Ptr, NativeBuffer32D** e)
	{
		Module1.AllocateValueCopyNoCast((NativeInterop.BlocksAllocator*)d, _Ptr, Module1.GetValueIdentity2(e));
	}

	internal unsafe static void AllocateValueCopyNoCast(NativeInterop.BlocksAllocator* _Al, NativeBuffer32D** _Ptr, NativeBuffer32D** d)
	{
		Module1.AllocateValueSlot(_Al, _Ptr, Module1.GetValueIdentity2(d));
	}

	/// <summary>
	/// Placement of one 8-byte pointer at _Ptr, then the pointer read from e is written into it
	/// when the placement result is not null.
	/// </summary>
	internal unsafe static void AllocateValueSlot(NativeInterop.BlocksAllocator* d, NativeBuffer32D** _Ptr, NativeBuffer32D** e)
	{
		NativeBuffer32D** ptr = (NativeBuffer32D**)Module1.PlacementNew(8UL, (void*)_Ptr);
		if (ptr != null)
		{
			*ptr = *Module1.GetValueIdentity2(e);
		}
	}

	/// <summary>
	/// Constructs a new managed BoundingBox wrapper around pObj on each call, passing bXApp
	/// through; two calls with the same pointer give two distinct wrapper objects.
	/// </summary>
	internal unsafe static ZENVANIX.BoundingBox WrapBoundingBox(PRILENOR.BoundingBox* pObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
	{
		ZENVANIX.BoundingBox boundingBox = null;
		boundingBox = new ZENVANIX.BoundingBox(pObj, bXApp);
		ZENVANIX.BoundingBox result = boundingBox;
		return result;
	}

	/// <summary>
	/// True when BoxIteratorEquals finds the two cursors' first words different.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool BoxIteratorNotEqual(NativeInterop.NarrowBlock03* d, NativeInterop.NarrowBlock03* _Right)
	{
		int i;
		if (!Module1.BoxIteratorEquals(d, _Right))
		{
			i = 1;
		}
		else
		{
			i = 0;
		}
		bool flag = i != 0;
		return flag;
	}

	internal unsafe static NativeInterop.NarrowBlock03* BoxIteratorIncrement(NativeInterop.NarrowBlock03* d)
	{
		Module1.AdvanceBoxCursor((NativeInterop.Block8Part31*)d);
		NativeInterop.NarrowBlock03* result = d;
		return result;
	}

	/// <summary>
	/// Same as GetIteratorValue for the box tree: returns the value slot of the node stored in the
	/// cursor's first word, including on the end cursor.
	/// </summary>
	internal unsafe static NativeBuffer32E** GetBoxIteratorValue(NativeInterop.NarrowBlock03* d)
	{
		NativeBuffer32E** result = Module1.GetBoxNodeValuePointer(*(NativeInterop.Block40Part03**)d);
		return result;
	}

	/// <summary>
	/// Same sequence as ClearTree for the box tree: erase from the root held in the head node's
	/// parent link, then point root, leftmost and rightmost at the head node and zero the word at
	/// GetBoxHeaderSizeSlot. The erase has to come first for the same reason.
	/// </summary>
	internal unsafe static void ClearBoxTree(NativeInterop.BoxTree* d)
	{
		Module1.EraseBoxSubtree(d, *Module1.GetBoxParentSlot(d));
		*Module1.GetBoxParentSlot(d) = *Module1.GetBoxHeadNodeSlot((NativeInterop.BoxTreeBase*)d);
		*Module1.GetBoxLeftSlot(d) = *Module1.GetBoxHeadNodeSlot((NativeInterop.BoxTreeBase*)d);
		*Module1.GetBoxRightSlot(d) = *Module1.GetBoxHeadNodeSlot((NativeInterop.BoxTreeBase*)d);
		*(long*)(Module1.GetBoxHeaderSizeSlot((NativeInterop.BoxTreeBase*)d)) = 0L;
	}

	internal unsafe static ulong GetBoxTreeCount(NativeInterop.BoxTree* d)
	{
		ulong result = (ulong)(*(long*)(Module1.GetBoxTreeSizeSlot((NativeInterop.BoxTreeBase*)d)));
		return result;
	}

	/// <summary>
	/// Uses the head node's offset-0 link, so on a cleared box tree this gives the same cursor as
	/// SetBoxIteratorToEnd.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock03* SetBoxIteratorToBegin(NativeInterop.BoxTree* d, NativeInterop.NarrowBlock03* e)
	{
		Module1.InitBoxIterator(e, *Module1.GetBoxLeftSlot(d), Module1.GetBoxTreeHeader((NativeInterop.BoxTreeBase*)d));
		NativeInterop.NarrowBlock03* result = e;
		return result;
	}

	internal unsafe static NativeInterop.NarrowBlock03* SetBoxIteratorToEnd(NativeInterop.BoxTree* d, NativeInterop.NarrowBlock03* e)
	{
		Module1.InitBoxIterator(e, *Module1.GetBoxHeadNodeSlot((NativeInterop.BoxTreeBase*)d), Module1.GetBoxTreeHeader((NativeInterop.BoxTreeBase*)d));
		NativeInterop.NarrowBlock03* result = e;
		return result;
	}

	internal unsafe static PRILENOR.BoundingBox* ReadBoundingBox(NativeBuffer32E* d)
	{
		PRILENOR.BoundingBox* result = *(PRILENOR.BoundingBox**)d;
		return result;
	}

	internal unsafe static PRILENOR.BoundingBox* ReadBoundingBoxValue(NativeBuffer32E* d)
	{
		PRILENOR.BoundingBox* result = *(PRILENOR.BoundingBox**)d;
		return result;
	}

	/// <summary>
	/// Releases through ReleaseBoundingBoxPointer first and then zeroes the first word, so later
	/// reads return null.
	/// </summary>
	internal unsafe static void ReleaseBoundingBox(NativeBuffer32E* d)
	{
		Module1.ReleaseBoundingBoxPointer(d);
		*(long*)d = 0L;
	}

	/// <summary>
	/// A null IP leaves the stored pointer unchanged.
	/// </summary>
	internal unsafe static void AssignBoundingBox(NativeBuffer32E* d, PRILENOR.BoundingBox* IP)
	{
		if (IP != null)
		{
			*(long*)d = (long)((ulong)IP);
		}
	}

	internal unsafe static void ClearBoundingBoxSlot(NativeBuffer32E* d)
	{
	}

	internal unsafe static NativeInterop.Block40Part03* GetBoxCursorNode(NativeInterop.Block8Part31* d)
	{
		NativeInterop.Block40Part03* result = *(NativeInterop.Block40Part03**)d;
		return result;
	}

	/// <summary>
	/// Box-tree copy of AdvanceCursor: a node with its nil flag set stays put, a node with a
	/// GetBoxRightLink child moves to that subtree's leftmost node, and otherwise the cursor climbs
	/// while it is its parent's GetBoxRightLink child.
	/// </summary>
	internal unsafe static NativeInterop.Block8Part31* AdvanceBoxCursor(NativeInterop.Block8Part31* d)
	{
		NativeInterop.Block40Part03** node = (NativeInterop.Block40Part03**)d;
		if (*Module1.GetBoxNilFlag(*node) == 0)
		{
			if (*Module1.GetBoxNilFlag(*Module1.GetBoxRightLink(*node)) == 0)
			{
				*node = Module1.FindBoxLeftmost(*Module1.GetBoxRightLink(*node));
			}
			else
			{
				NativeInterop.Block40Part03* pnode;
				while (true)
				{
					pnode = *Module1.GetBoxParentLink(*node);
					if (*Module1.GetBoxNilFlag(pnode) != 0 || *node != *Module1.GetBoxRightLink(pnode))
					{
						break;
					}
					*node = pnode;
				}
				*node = pnode;
			}
		}
		NativeInterop.Block8Part31* result = d;
		return result;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool BoxIteratorEquals(NativeInterop.NarrowBlock03* d, NativeInterop.NarrowBlock03* _Right)
	{
		int i;
		// Compares only the node pointer stored in each cursor's first eight bytes.
		if (*(long*)d == *(long*)_Right)
		{
			i = 1;
		}
		else
		{
			i = 0;
		}
		bool flag = i != 0;
		return flag;
	}

	internal unsafe static NativeInterop.NarrowBlock03* InitBoxIterator(NativeInterop.NarrowBlock03* d, NativeInterop.Block40Part03* _Pnode, NativeInterop.SixteenByteRecord03* _Plist)
	{
		Module1.InitBoxCursor((NativeInterop.Block8Part31*)d, _Pnode, _Plist);
		return d;
	}

	/// <summary>
	/// As on the Blocks side, the casts resolve to the tree's own address, so this is the tree's
	/// first word.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part03** GetBoxHeadNodeSlot(NativeInterop.BoxTreeBase* d)
	{
		NativeInterop.Block40Part03** result = (NativeInterop.Block40Part03**)Module1.GetBoxTreeHeader(d);
		return result;
	}

	internal unsafe static NativeInterop.SixteenByteRecord03* GetBoxTreeHeader(NativeInterop.BoxTreeBase* d)
	{
		NativeInterop.SixteenByteRecord03* result = Module1.CastToBoxHeader(Module1.CastToBoxHolder((NativeInterop.NativeBlock065*)d));
		return result;
	}

	internal unsafe static NativeInterop.BoxComparator* GetBoxTreeComparator(NativeInterop.BoxTreeBase* d)
	{
		NativeInterop.BoxComparator* result = Module1.CastToBoxComparatorBase((NativeInterop.NativeBlock065*)d);
		return result;
	}

	/// <summary>
	/// Frees only the head node; nodes still linked below it must be erased through ClearBoxTree
	/// beforehand.
	/// </summary>
	internal unsafe static void DestroyBoxTreeNodes(NativeInterop.BoxTreeBase* d)
	{
		Module1.ReleaseBoxNode(d, *Module1.GetBoxHeadNodeSlot(d));
	}

	internal unsafe static NativeBuffer32E** GetBoxNodeValue(NativeInterop.BoxTree* d, NativeInterop.Block40Part03* _Pnode)
	{
		NativeBuffer32E** result = Module1.GetBoxValueForNode(d, Module1.GetBoxNodeValueSlot(_Pnode));
		return result;
	}

	internal unsafe static NativeInterop.Block40Part03** GetBoxParentSlot(NativeInterop.BoxTree* d)
	{
		NativeInterop.Block40Part03** result = Module1.GetBoxParentSlotRaw(*Module1.GetBoxHeaderSlot((NativeInterop.BoxTreeBase*)d));
		return result;
	}

	internal unsafe static NativeInterop.Block40Part03** GetBoxRightSlot(NativeInterop.BoxTree* d)
	{
		NativeInterop.Block40Part03** result = Module1.GetBoxRightSlotRaw(*Module1.GetBoxHeaderSlot((NativeInterop.BoxTreeBase*)d));
		return result;
	}

	internal unsafe static NativeInterop.Block40Part03** GetBoxLeftSlot(NativeInterop.BoxTree* d)
	{
		NativeInterop.Block40Part03** result = Module1.GetBoxLeftSlotRaw(*Module1.GetBoxHeaderSlot((NativeInterop.BoxTreeBase*)d));
		return result;
	}

	/// <summary>
	/// Same shape as EraseSubtree: recursion along GetBoxRightSlotRaw and a loop along the offset-0
	/// link, stopping on a nil-flagged node, so passing the head node frees nothing.
	/// </summary>
	internal unsafe static void EraseBoxSubtree(NativeInterop.BoxTree* d, NativeInterop.Block40Part03* _Rootnode)
	{
		NativeInterop.Block40Part03* rootnode = _Rootnode;
		while (*Module1.GetBoxIsNilFlag(rootnode) == 0)
		{
			Module1.EraseBoxSubtree(d, *Module1.GetBoxRightSlotRaw(rootnode));
			// The offset-0 child is saved before the node is freed, because the loop continues
			// from it.
			rootnode = *Module1.GetBoxLeftSlotRaw(rootnode);
			// Unlike the Blocks tree, DeallocateBoxValues ends in ReleaseValue rather than in an
			// empty method.
			Module1.DeallocateBoxValues(Module1.GetBoxAllocatorBase((NativeInterop.BoxTreeBase*)d), Module1.GetBoxValueIdentityAlt(Module1.GetBoxNodeValueSlot(_Rootnode)));
			Module1.FreeBoxNodes(Module1.GetBoxAllocatorBase((NativeInterop.BoxTreeBase*)d), _Rootnode, 1UL);
			_Rootnode = rootnode;
		}
	}

	internal unsafe static NativeInterop.BoxInsertResult* InsertBoxIterator(NativeInterop.BoxTree* d, NativeInterop.BoxInsertResult* e, NativeBuffer32E** _Keyval)
	{
		Module1.InsertBoxNode(d, e, _Keyval);
		NativeInterop.BoxInsertResult* result = e;
		return result;
	}

	/// <summary>
	/// Cursor on the first node whose key is not below _Keyval, or on the head node when none is;
	/// no exact-match check is made here.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock03* FindBoxIterator(NativeInterop.BoxTree* d, NativeInterop.NarrowBlock03* e, NativeBuffer32E** _Keyval)
	{
		Module1.InitBoxIterator(e, Module1.FindBoxNodeForKey(d, _Keyval), Module1.GetBoxTreeHeader((NativeInterop.BoxTreeBase*)d));
		NativeInterop.NarrowBlock03* result = e;
		return result;
	}

	internal unsafe static NativeInterop.BoxTree* SetBoxTreeComparator(NativeInterop.BoxTree* d, NativeInterop.BoxComparator* _Parg)
	{
		Module1.SetBoxComparatorOnBase((NativeInterop.BoxTreeBase*)d, _Parg);
		return d;
	}

	/// <summary>
	/// Same rule as LessThanBlocks: unsigned comparison of the first eight bytes of each slot, with
	/// equal values giving false; the comparator argument is not read.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool LessThanBoundingBoxes(NativeInterop.BoxComparator* d, NativeBuffer32E** _Left, NativeBuffer32E** _Right)
	{
		int i;
		if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
		{
			i = 1;
		}
		else
		{
			i = 0;
		}
		bool flag = i != 0;
		return flag;
	}

	internal unsafe static NativeInterop.Block8Part31* InitBoxCursor(NativeInterop.Block8Part31* d, NativeInterop.Block40Part03* _Pnode, NativeInterop.SixteenByteRecord03* _Plist)
	{
		*(NativeInterop.Block40Part03**)d = _Pnode;
		Module1.InitIteratorBase((NativeInterop._Iterator_base0*)d, (void*)_Plist);
		return d;
	}

	internal unsafe static NativeInterop.NativeRecord03* CastToBoxHolder(NativeInterop.NativeBlock065* d)
	{
		NativeInterop.NativeRecord03* result = (NativeInterop.NativeRecord03*)d;
		return result;
	}

	internal unsafe static NativeInterop.BoxComparator* CastToBoxComparatorBase(NativeInterop.NativeBlock065* d)
	{
		NativeInterop.BoxComparator* result = (NativeInterop.BoxComparator*)d;
		return result;
	}

	internal unsafe static NativeInterop.SixteenByteRecord03* CastToBoxHeader(NativeInterop.NativeRecord03* d)
	{
		NativeInterop.SixteenByteRecord03* result = (NativeInterop.SixteenByteRecord03*)d;
		return result;
	}

	/// <summary>
	/// Follows the offset-0 link, the one GetBoxChildSlot returns, until its target has the nil
	/// flag set, and returns the last ordinary node.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part03* FindBoxLeftmost(NativeInterop.Block40Part03* _Pnode)
	{
		while (*Module1.GetBoxNilFlag(*Module1.GetBoxChildSlot(_Pnode)) == 0)
		{
			_Pnode = *Module1.GetBoxChildSlot(_Pnode);
		}
		NativeInterop.Block40Part03* result = _Pnode;
		return result;
	}

	internal unsafe static void FreeBoxNodes(NativeInterop.BoxAllocatorBase* d, NativeInterop.Block40Part03* _Ptr, ulong _Count)
	{
		Module1.DeallocateBoxNodes((NativeInterop.BoxAllocator*)d, _Ptr, _Count);
	}

	internal unsafe static NativeInterop.Block40Part03** GetBoxHeaderSlot(NativeInterop.BoxTreeBase* d)
	{
		NativeInterop.Block40Part03** result = (NativeInterop.Block40Part03**)Module1.GetBoxHeaderFromBase(d);
		return result;
	}

	internal unsafe static NativeInterop.SixteenByteRecord03* GetBoxHeaderFromBase(NativeInterop.BoxTreeBase* d)
	{
		NativeInterop.SixteenByteRecord03* result = Module1.CastToBoxHeaderFromBase(Module1.CastToBoxHolderBase((NativeInterop.NativeBlock065*)d));
		return result;
	}

	internal unsafe static NativeInterop.BoxAllocatorBase* GetBoxAllocatorBase(NativeInterop.BoxTreeBase* d)
	{
		NativeInterop.BoxAllocatorBase* result = Module1.CastToBoxAllocatorBase(Module1.CastToBoxHolder((NativeInterop.NativeBlock065*)d));
		return result;
	}

	/// <summary>
	/// Runs the three link slots through DeallocateBoxSlots and then frees the node's 40 bytes.
	/// Here the slot path ends in a ReleaseNode overload, not in an empty method as on the Blocks
	/// side.
	/// </summary>
	internal unsafe static void ReleaseBoxNode(NativeInterop.BoxTreeBase* d, NativeInterop.Block40Part03* _Pnode)
	{
		Module1.DeallocateBoxSlots(Module1.GetBoxAllocatorBase(d), Module1.GetBoxSlotIdentity(Module1.GetBoxLeftSlotRaw(_Pnode)));
		Module1.DeallocateBoxSlots(Module1.GetBoxAllocatorBase(d), Module1.GetBoxSlotIdentity(Module1.GetBoxParentSlotRaw(_Pnode)));
		Module1.DeallocateBoxSlots(Module1.GetBoxAllocatorBase(d), Module1.GetBoxSlotIdentity(Module1.GetBoxRightSlotRaw(_Pnode)));
		Module1.FreeBoxNodes(Module1.GetBoxAllocatorBase(d), _Pnode, 1UL);
	}

	internal unsafe static NativeBuffer32E** GetBoxNodeValueSlot(NativeInterop.Block40Part03* _Pnode)
	{
		NativeBuffer32E** result = Module1.GetBoxNodeValuePointer(_Pnode);
		return result;
	}

	internal unsafe static NativeInterop.Block40Part03** GetBoxRightSlotRaw(NativeInterop.Block40Part03* _Pnode)
	{
		NativeInterop.Block40Part03** result = Module1.GetBoxRightLink(_Pnode);
		return result;
	}

	internal unsafe static NativeInterop.Block40Part03** GetBoxParentSlotRaw(NativeInterop.Block40Part03* _Pnode)
	{
		NativeInterop.Block40Part03** result = Module1.GetBoxParentLink(_Pnode);
		return result;
	}

	internal unsafe static NativeInterop.Block40Part03** GetBoxLeftSlotRaw(NativeInterop.Block40Part03* _Pnode)
	{
		NativeInterop.Block40Part03** result = Module1.GetBoxChildSlot(_Pnode);
		return result;
	}

	internal unsafe static sbyte* GetBoxIsNilFlag(NativeInterop.Block40Part03* _Pnode)
	{
		sbyte* result = Module1.GetBoxNilFlag(_Pnode);
		return result;
	}

	internal unsafe static NativeBuffer32E** GetBoxValueForNode(NativeInterop.BoxTree* d, NativeBuffer32E** _Val)
	{
		NativeBuffer32E** result = Module1.GetBoxValueIdentity(_Val);
		return result;
	}

	internal unsafe static NativeInterop.NativeRecord03* CastToBoxHolderBase(NativeInterop.NativeBlock065* d)
	{
		NativeInterop.NativeRecord03* result = (NativeInterop.NativeRecord03*)d;
		return result;
	}

	internal unsafe static NativeInterop.SixteenByteRecord03* CastToBoxHeaderFromBase(NativeInterop.NativeRecord03* d)
	{
		NativeInterop.SixteenByteRecord03* result = (NativeInterop.SixteenByteRecord03*)d;
		return result;
	}

	internal unsafe static NativeInterop.BoxAllocatorBase* CastToBoxAllocatorBase(NativeInterop.NativeRecord03* d)
	{
		NativeInterop.BoxAllocatorBase* result = (NativeInterop.BoxAllocatorBase*)d;
		return result;
	}

	/// <summary>
	/// The node's first word is its offset-0 link, so the node address doubles as that link's
	/// address.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part03** GetBoxChildSlot(NativeInterop.Block40Part03* _Pnode)
	{
		NativeInterop.Block40Part03** result = (NativeInterop.Block40Part03**)_Pnode;
		return result;
	}

	/// <summary>
	/// One 40-byte block per node, the same size AllocateBoxNodes requests.
	/// </summary>
	internal unsafe static void DeallocateBoxNodes(NativeInterop.BoxAllocator* d, NativeInterop.Block40Part03* _Ptr, ulong _Count)
	{
		Module1.DeallocateMemory((void*)_Ptr, _Count, 40UL);
	}

	/// <summary>
	/// Overwrites the tree's first word with a new head node from CreateBoxHeadNode; any earlier
	/// head node pointer is lost, not freed.
	/// </summary>
	internal unsafe static void ResetBoxRootSlot(NativeInterop.BoxTreeBase* d)
	{
		*(long*)(Module1.GetBoxHeadNodeSlot(d)) = (long)((ulong)Module1.CreateBoxHeadNode(d));
	}

	internal unsafe static NativeInterop.Block40Part03* FindBoxLeftmostNode(NativeInterop.Block40Part03* _Pnode)
	{
		NativeInterop.Block40Part03* result = Module1.FindBoxLeftmost(_Pnode);
		return result;
	}

	internal unsafe static NativeInterop.Block40Part03* FindBoxRightmostNode(NativeInterop.Block40Part03* _Pnode)
	{
		NativeInterop.Block40Part03* result = Module1.FindBoxRightmost(_Pnode);
		return result;
	}

	/// <summary>
	/// Reads the flag through ReadBoxNilFlag instead of GetBoxNilFlag.
	/// </summary>
	internal unsafe static sbyte* GetBoxIsNilFlagAlt(NativeInterop.Block40Part03* _Pnode)
	{
		sbyte* result = Module1.ReadBoxNilFlag(_Pnode);
		return result;
	}

	internal unsafe static NativeBuffer32E** GetBoxValueIdentity(NativeBuffer32E** _Val)
	{
		NativeBuffer32E** result = _Val;
		return result;
	}

	/// <summary>
	/// Walks GetBoxRightLink links until the next one is nil-flagged and returns the last ordinary
	/// node.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part03* FindBoxRightmost(NativeInterop.Block40Part03* _Pnode)
	{
		while (*Module1.GetBoxNilFlag(*Module1.GetBoxRightLink(_Pnode)) == 0)
		{
			_Pnode = *Module1.GetBoxRightLink(_Pnode);
		}
		NativeInterop.Block40Part03* result = _Pnode;
		return result;
	}

	internal unsafe static NativeInterop.Block40Part03* AllocateBoxNodesFrom(NativeInterop.BoxAllocatorBase* d, ulong _Count)
	{
		NativeInterop.Block40Part03* result = Module1.AllocateBoxNodes((NativeInterop.BoxAllocator*)d, _Count);
		return result;
	}

	internal unsafe static NativeInterop.Block40Part03* AllocateBoxNodes(NativeInterop.BoxAllocator* d, ulong _Count)
	{
		// Requests _Count blocks of 40 bytes each; the true argument is passed unchanged to
		// AllocateMemory.
		NativeInterop.Block40Part03* result = (NativeInterop.Block40Part03*)Module1.AllocateMemory(_Count, 40UL, true);
		return result;
	}

	/// <summary>
	/// Calls EmplaceBoxCore with false and a default NilTag, leaving the outcome in the caller's
	/// record e.
	/// </summary>
	internal unsafe static NativeInterop.BoxEmplaceResult* EmplaceBoxNode(NativeInterop.BoxTree* d, NativeInterop.BoxEmplaceResult* e, NativeBuffer32E** _Val)
	{
		NativeInterop.NilTag nil = default(NativeInterop.NilTag);
		Module1.EmplaceBoxCore(d, e, false, _Val, nil);
		NativeInterop.BoxEmplaceResult* result = e;
		return result;
	}

	internal unsafe static NativeBuffer32E** GetBoxValueIdentityAlt(NativeBuffer32E** _Val)
	{
		NativeBuffer32E** result = _Val;
		return result;
	}

	internal unsafe static void DeallocateBoxValues(NativeInterop.BoxAllocatorBase* d, NativeBuffer32E** _Ptr)
	{
		Module1.DeallocateBoxValue((NativeInterop.BoxAllocator*)d, _Ptr);
	}

	/// <summary>
	/// Lower-bound search on the box tree: a node whose key is below _Keyval sends the search to
	/// its GetBoxRightSlotRaw child; otherwise the node becomes the candidate and the search
	/// continues along its offset-0 child. Example with keys 5 and 9: searching 7 returns the node
	/// with 9, and searching 10 returns the head node.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part03* FindBoxNodeForKey(NativeInterop.BoxTree* d, NativeBuffer32E** _Keyval)
	{
		NativeInterop.Block40Part03* pnode = *Module1.GetBoxParentSlot(d);
		NativeInterop.Block40Part03* pnode2 = *Module1.GetBoxHeaderSlot((NativeInterop.BoxTreeBase*)d);
		NativeInterop.Block40Part03** right;
		while (*Module1.GetBoxIsNilFlag(pnode) == 0)
		{
			int i;
			if (Module1.BoxKeyLess(d, Module1.GetBoxNodeValue(d, pnode), _Keyval))
			{
				i = 1;
			}
			else
			{
				i = 0;
			}
			if (i != 0)
			{
				right = Module1.GetBoxRightSlotRaw(pnode);
			}
			else
			{
				pnode2 = pnode;
				right = Module1.GetBoxLeftSlotRaw(pnode);
			}
			pnode = *right;
		}
		NativeInterop.Block40Part03* result = pnode2;
		return result;
	}

	internal unsafe static NativeInterop.Block40Part03** GetBoxSlotIdentity(NativeInterop.Block40Part03** _Val)
	{
		NativeInterop.Block40Part03** result = _Val;
		return result;
	}

	internal unsafe static void DeallocateBoxSlots(NativeInterop.BoxAllocatorBase* d, NativeInterop.Block40Part03** _Ptr)
	{
		Module1.DeallocateBoxSlotPointer((NativeInterop.BoxAllocator*)d, _Ptr);
	}

	/// <summary>
	/// The result of BoxIdentityComparator is discarded, so _Val1 is not stored; ConstructBoxHeader
	/// builds the allocator part and then the tree data at d.
	/// </summary>
	internal unsafe static NativeInterop.NativeBlock065* ConstructBoxTreeHolder(NativeInterop.NativeBlock065* d, NativeInterop._One_then_variadic_args_t __unnamed000, NativeInterop.BoxComparator* _Val1, NativeInterop._Zero_then_variadic_args_t* e)
	{
		Module1.BoxIdentityComparator(_Val1);
		Module1.ConstructBoxHeader((NativeInterop.NativeRecord03*)d, *Module1.IdentityZeroTag(e));
		return d;
	}

	internal unsafe static void AllocateBoxSlot(NativeInterop.BoxAllocatorBase* d, NativeInterop.Block40Part03** _Ptr, NativeInterop.Block40Part03** e)
	{
		Module1.AllocateBoxSlotMemory((NativeInterop.BoxAllocator*)d, _Ptr, Module1.GetBoxSlotIdentityAlt(e));
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool BoxKeyLess(NativeInterop.BoxTree* d, NativeBuffer32E** _Left, NativeBuffer32E** _Right)
	{
		// The comparator view is taken from the tree's own address; LessThanBoundingBoxes then
		// compares the two key slots as unsigned 64-bit values.
		bool result = Module1.LessThanBoundingBoxes(Module1.CastToBoxComparator((NativeInterop.BoxTreeBase*)d), _Left, _Right);
		return result;
	}

	internal unsafe static NativeInterop.BoxComparator* CastToBoxComparator(NativeInterop.BoxTreeBase* d)
	{
		NativeInterop.BoxComparator* result = Module1.CastToBoxComparatorCore((NativeInterop.NativeBlock065*)d);
		return result;
	}

	internal unsafe static NativeInterop.BoxComparator* CastToBoxComparatorCore(NativeInterop.NativeBlock065* d)
	{
		NativeInterop.BoxComparator* result = (NativeInterop.BoxComparator*)d;
		return result;
	}

	/// <summary>
	/// Forwards to ReleaseValue with the allocator and value slot; EraseBoxSubtree reaches this for
	/// each node it frees.
	/// </summary>
	internal unsafe static void DeallocateBoxValue(NativeInterop.BoxAllocator* _Al, NativeBuffer32E** _Ptr)
	{
		Module1.ReleaseValue(_Al, _Ptr);
	}

	/// <summary>
	/// This resolves to the ReleaseNode overload taking a BoxAllocator and a link slot, not the
	/// tree-node ReleaseNode earlier in the class, because the argument types differ.
	/// </summary>
	internal unsafe static void DeallocateBoxSlotPointer(NativeInterop.BoxAllocator* _Al, NativeInterop.Block40Part03** _Ptr)
	{
		Module1.ReleaseNode(_Al, _Ptr);
	}

	internal unsafe static NativeInterop.BoxComparator* BoxIdentityComparator(NativeInterop.BoxComparator* _Arg)
	{
		NativeInterop.BoxComparator* result = _Arg;
		return result;
	}

	/// <summary>
	/// The allocator part is constructed before InitBoxTreeData fills in the tree data at the same
	/// address.
	/// </summary>
	internal unsafe static NativeInterop.NativeRecord03* ConstructBoxHeader(NativeInterop.NativeRecord03* d, NativeInterop._Zero_then_variadic_args_t A_0)
	{
		Module1.ConstructBoxAllocator((NativeInterop.BoxAllocatorBase*)d);
		Module1.InitBoxTreeData((NativeInterop.SixteenByteRecord03*)d);
		return d;
	}

	internal unsafe static NativeInterop.Block40Part03** GetBoxSlotIdentityAlt(NativeInterop.Block40Part03** _Arg)
	{
		NativeInterop.Block40Part03** result = _Arg;
		return result;
	}

	internal unsafe static void AllocateBoxSlotMemory(NativeInterop.BoxAllocator* _Al, NativeInterop.Block40Part03** _Ptr, NativeInterop.Block40Part03** d)
	{
		// Forwards to AllocateNodeCopy with the allocator, target slot and source link.
		Module1.AllocateNodeCopy(_Al, _Ptr, Module1.GetBoxSlotIdentityAlt(d));
	}

	/// <summary>
	/// Steps the cursor through StepForward and returns the same cursor pointer.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock03* ReleaseBoxCursor(NativeInterop.NarrowBlock03* d)
	{
		Module1.StepForward((NativeInterop.Block8Part31*)d);
		NativeInterop.NarrowBlock03* result = d;
		return result;
	}

	internal unsafe static NativeInterop.BoxAllocatorBase* ConstructBoxAllocator(NativeInterop.BoxAllocatorBase* d)
	{
		// The value returned by AsAllocatorBase is discarded; the allocator view is the input
		// address itself.
		Module1.AsAllocatorBase((NativeInterop.BoxAllocator*)d);
		return d;
	}

	/// <summary>
	/// Empty body; nothing is constructed for the nil tag.
	/// </summary>
	internal unsafe static void ConstructNilBoxNoop(NativeInterop.BoxTree* d, NativeInterop.NilTag A_0)
	{
	}
}
