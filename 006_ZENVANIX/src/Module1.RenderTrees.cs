partial class Module1
{
	/// <summary>
	/// Forwards to DeallocateNodes, whose body is empty, so the link slot and the node pointer it
	/// holds are left as they are.
	/// </summary>
	internal static unsafe void DeallocateNode(NativeInterop.Allocator3* _Al, NativeInterop.Block40Part55** _Ptr)
	{
		DeallocateNodes(_Al, _Ptr);
	}

	/// <summary>
	/// Returns the comparer pointer it receives, so callers get the same address back and nothing
	/// is read through it.
	/// </summary>
	internal unsafe static NativeInterop.MapComparer2* PassThroughNode(NativeInterop.MapComparer2* _Arg)
	{
		NativeInterop.MapComparer2* @_Arg2 = _Arg;
		return @_Arg2;
	}

	internal unsafe static NativeInterop.NativeBlock027* ResetHeader(NativeInterop.NativeBlock027* @this, NativeInterop._Zero_then_variadic_args_t tag)
	{
		GetBaseHeader((NativeInterop.MapAllocatorHolder*)@this);
		ResetHeaderRecord((NativeInterop.SixteenByteRecord55*)@this);
		return @this;
	}

	/// <summary>
	/// Hands the same link-slot address back, so AllocateLink and AllocateNodeLink copy from
	/// exactly the slot the caller passed.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part55** PassThroughLink(NativeInterop.Block40Part55** _Arg)
	{
		NativeInterop.Block40Part55** @_Arg2 = _Arg;
		return @_Arg2;
	}

	/// <summary>
	/// Puts the node pointer held in _Val into the slot at _Ptr by way of AllocateNodeLink. The
	/// allocator argument is passed along, but nothing on this path reads it.
	/// </summary>
	internal static unsafe void AllocateLink(NativeInterop.Allocator3* _Al, NativeInterop.Block40Part55** _Ptr, NativeInterop.Block40Part55** _Val)
	{
		AllocateNodeLink(_Al, _Ptr, PassThroughLink(_Val));
	}

	internal unsafe static NativeInterop.NarrowBlock55* NormalizeHeader(NativeInterop.NarrowBlock55* @this)
	{
		FindMinimumLink((NativeInterop.EightByteRecord39*)@this);
		NativeInterop.NarrowBlock55* result = @this;
		return result;
	}

	/// <summary>
	/// IdentityBase returns its argument, so this call has no effect and the result is the address
	/// that was passed in.
	/// </summary>
	internal unsafe static NativeInterop.MapAllocatorHolder* GetBaseHeader(NativeInterop.MapAllocatorHolder* @this)
	{
		IdentityBase((NativeInterop.Allocator3*)@this);
		return @this;
	}

	/// <summary>
	/// The body is empty, so the map is not changed on this path.
	/// </summary>
	internal static unsafe void ClearNothing(NativeInterop.MapBase4* map, NativeInterop.NilTag tag)
	{
	}

	/// <summary>
	/// Same stepping rule as NormalizeIteratorCore, for the Block40Part55 table. From a nil node it
	/// jumps to the node in its right slot. If the link-slot child is a real node, it descends
	/// through FindMapMaximumNode. Otherwise it climbs while the cursor is its parent's link-slot
	/// child and then takes that parent.
	/// </summary>
	internal unsafe static NativeInterop.EightByteRecord39* FindMinimumLink(NativeInterop.EightByteRecord39* @this)
	{
		// A set nil flag means the cursor is on the head node. The step ends as soon as the head's
		// right slot is read.
		if (*MapNodeNilFlag(*(NativeInterop.Block40Part55**)@this) != 0L)
		{
			*(NativeInterop.Block40Part55**)@this = *MapNodeRightSlot(*(NativeInterop.Block40Part55**)@this);
		}
		else
		{
			// A clear nil flag on the link-slot child means a real subtree exists in that
			// direction, so the next position is found inside it rather than among the ancestors.
			if (*MapNodeNilFlag(*GetMapNodeLinkSlot(*(NativeInterop.Block40Part55**)@this)) == 0L)
			{
				*(NativeInterop.Block40Part55**)@this = FindMapMaximumNode(*GetMapNodeLinkSlot(*(NativeInterop.Block40Part55**)@this));
			}
			else
			{
				NativeInterop.Block40Part55* pSelf;
				while (true)
				{
					pSelf = *MapNodeParentSlot(*(NativeInterop.Block40Part55**)@this);
					// Two things end the climb: the parent is the head, or the cursor is not the
					// parent's link-slot child. Example: cursor B is the link-slot child of A, and
					// A's parent is the head. The first pass moves the cursor to A. The second
					// pass finds a nil parent and stops, so the result is the head.
					if (*MapNodeNilFlag(pSelf) != 0L || *(NativeInterop.Block40Part55**)@this != *GetMapNodeLinkSlot(pSelf))
					{
						break;
					}
					*(NativeInterop.Block40Part55**)@this = pSelf;
				}
				// The cursor only ever moves to parents whose nil flag is clear, so it is still a
				// real node here and the parent found by the loop becomes the new position.
				if (*MapNodeNilFlag(*(NativeInterop.Block40Part55**)@this) == 0L)
				{
					*(NativeInterop.Block40Part55**)@this = pSelf;
				}
			}
		}
		NativeInterop.EightByteRecord39* result = @this;
		return result;
	}

	/// <summary>
	/// Returns the allocator pointer unchanged, so every caller that goes through it gets the
	/// address it passed in.
	/// </summary>
	internal unsafe static NativeInterop.Allocator3* IdentityBase(NativeInterop.Allocator3* @this)
	{
		return @this;
	}

	/// <summary>
	/// Each level of the ConstructNodeLink chain passes the value through this, so the address of
	/// the value slot reaches ConstructNodeAllocLink unchanged.
	/// </summary>
	internal unsafe static MapValue** IdentityLinkRef(MapValue** _Arg)
	{
		MapValue** @_Arg2 = _Arg;
		return @_Arg2;
	}

	/// <summary>
	/// The body is empty; the allocator and the slot are left untouched.
	/// </summary>
	internal static unsafe void ReleaseNodeBlock(NativeInterop.Allocator3* allocator, MapValue** _Ptr)
	{
	}

	internal unsafe static NativeInterop.NarrowBlock55* PassThroughHandle(NativeInterop.NarrowBlock55* _Arg)
	{
		NativeInterop.NarrowBlock55* @_Arg2 = _Arg;
		return @_Arg2;
	}

	/// <summary>
	/// The body is empty, so DeallocateNode has no effect on the slot.
	/// </summary>
	internal static unsafe void DeallocateNodes(NativeInterop.Allocator3* allocator, NativeInterop.Block40Part55** _Ptr)
	{
	}

	/// <summary>
	/// PlacementNew is asked for an 8-byte place at _Ptr. When the result is non-null, the node
	/// pointer held in _Val is copied into it as one raw 64-bit word. A null result skips the copy
	/// and nothing is written.
	/// </summary>
	internal unsafe static void AllocateNodeLink(NativeInterop.Allocator3* allocator, NativeInterop.Block40Part55** _Ptr, NativeInterop.Block40Part55** _Val)
	{
		NativeInterop.Block40Part55** ptr = (NativeInterop.Block40Part55**)PlacementNew(8uL, _Ptr);
		if (ptr != null)
		{
			*(ulong*)ptr = *(ulong*)PassThroughLink(_Val);
		}
	}

	/// <summary>
	/// A default NilTag is built only to pick the GetMaxSizeValue overload. The result always comes
	/// from GetMaxAllocationCount: 18446744073709551615 / 40 = 461168601842738790.
	/// </summary>
	internal unsafe static ulong GetMaxSize(NativeInterop.MapBase4* map)
	{
		ulong result;
		NativeInterop.NilTag tag = default(NativeInterop.NilTag);
		result = GetMaxSizeValue(GetMapCoreAllocator((NativeInterop.WideBlock37*)map), tag);
		return result;
	}

	internal unsafe static ulong GetMaxSizeValue(NativeInterop.MapAllocatorHolder* @this, NativeInterop.NilTag tag)
	{
		// The holder pointer is cast straight to the allocator view. The value returned does not
		// depend on the map's contents.
		ulong result = GetAllocatorMaxSize((NativeInterop.Allocator3*)@this);
		return result;
	}

	internal unsafe static NativeInterop.MapAllocatorHolder* GetMapCoreAllocator(NativeInterop.WideBlock37* @this)
	{
		// The allocator holder is reached through CastToMapCoreHolder, and then a plain pointer
		// cast that adds no offset.
		NativeInterop.MapAllocatorHolder* result = CastToMapAllocatorHolder(CastToMapCoreHolder((NativeInterop.NativeBlock117*)@this));
		return result;
	}

	internal unsafe static NativeInterop.MapAllocatorHolder* CastToMapAllocatorHolder(NativeInterop.NativeBlock027* @this)
	{
		NativeInterop.MapAllocatorHolder* result = (NativeInterop.MapAllocatorHolder*)@this;
		return result;
	}

	internal unsafe static ulong GetAllocatorMaxSize(NativeInterop.Allocator3* allocator)
	{
		ulong result = GetMaxAllocationCount(allocator);
		return result;
	}

	internal unsafe static ulong GetMaxAllocationCount(NativeInterop.Allocator3* allocator)
	{
		// Integer division drops the remainder: 40 × 461168601842738790 = 18446744073709551600,
		// which is 15 short of ulong.MaxValue. The 40 matches the element size
		// AllocateNodeCountCore and AllocateNodeBlock use for tree nodes.
		ulong result = ulong.MaxValue / 40uL;
		return result;
	}

	internal unsafe static NativeInterop.Block40Part55* CreateNode(NativeInterop.MapBase4* map, NativeInterop.NilTag tag, MapValue** _Val)
	{
		// BuildMapNode receives the map viewed as WideBlock37 and the value-slot address
		// unchanged. The tag is not passed on.
		NativeInterop.Block40Part55* result = BuildMapNode((NativeInterop.WideBlock37*)map, IdentityLinkRef(_Val));
		return result;
	}

	internal unsafe static NativeInterop.NarrowBlock55* PassThroughHandleAlt(NativeInterop.NarrowBlock55* _Arg)
	{
		NativeInterop.NarrowBlock55* @_Arg2 = _Arg;
		return @_Arg2;
	}

	/// <summary>
	/// Only this one node is handled; its children are not visited. The parent, right and left slot
	/// addresses are all computed from _Pnode, so they are destroyed before ReleaseMapNodes returns
	/// the single block.
	/// </summary>
	internal unsafe static void EraseSubtree(NativeInterop.WideBlock37* @this, NativeInterop.Block40Part55* _Pnode)
	{
		DeallocateMapNodeLink(GetMapAllocator(@this), IdentityMapNodeSlot(GetMapParentSlot(_Pnode)));
		DeallocateMapNodeLink(GetMapAllocator(@this), IdentityMapNodeSlot(GetMapRightChildSlot(_Pnode)));
		DeallocateMapNodeLink(GetMapAllocator(@this), IdentityMapNodeSlot(GetMapLeftChildSlot(_Pnode)));
		ReleaseMapNodes(GetMapAllocator(@this), _Pnode, 1uL);
	}

	internal static unsafe void ConstructNodeLink(NativeInterop.MapAllocatorHolder* @this, MapValue** _Ptr, MapValue** _Val)
	{
		// Views the holder as an allocator and starts the three-step chain that ends in
		// ConstructNodeAllocLink, where the copy is actually made.
		ConstructNodeAlloc((NativeInterop.Allocator3*)@this, _Ptr, IdentityLinkRef(_Val));
	}

	internal static unsafe void ConstructNodeAlloc(NativeInterop.Allocator3* _Al, MapValue** _Ptr, MapValue** _Val)
	{
		ConstructNodeAllocLink(_Al, _Ptr, IdentityLinkRef(_Val));
	}

	internal static unsafe void ConstructNodeAllocLink(NativeInterop.Allocator3* allocator, MapValue** _Ptr, MapValue** _Val)
	{
		// PlacementNew gives the 8-byte place at _Ptr. A non-null result receives a raw copy of
		// the MapValue pointer held in _Val. A null result means no write.
		MapValue** ptr = (MapValue**)PlacementNew(8uL, _Ptr);
		if (ptr != null)
		{
			*(ulong*)ptr = *(ulong*)IdentityLinkRef(_Val);
		}
	}

	/// <summary>
	/// A new managed wrapper is created on every call, even for the same native pointer. bXApp
	/// arrives as a one-byte bool and goes to the constructor unchanged.
	/// </summary>
	internal unsafe static GXRENDERS.Render CreateRender(PRILENOR.Render* pObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
	{
		GXRENDERS.Render render = null;
		render = new GXRENDERS.Render(pObj, bXApp);
		GXRENDERS.Render result = render;
		return result;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualIterator(NativeInterop.Block8Part07* @this, NativeInterop.Block8Part07* _Right)
	{
		// Because IsEqualIterator compares only the stored node pointer, two iterators on the same
		// node count as equal here whatever else they hold.
		bool result = !IsEqualIterator(@this, _Right);
		return result;
	}

	internal unsafe static NativeInterop.Block8Part07* CloneHeader(NativeInterop.Block8Part07* @this)
	{
		// Advances the iterator in place with NormalizeHead and returns the same pointer. No
		// second iterator is made.
		NormalizeHead((NativeInterop.EightByteRecord53*)@this);
		NativeInterop.Block8Part07* result = @this;
		return result;
	}

	internal unsafe static RenderPtr** GetRootLink(NativeInterop.Block8Part07* @this)
	{
		// Dereferences the iterator: it reads the node pointer from its first 8 bytes and returns
		// the address of that node's value field through NodeValueOf.
		RenderPtr** result = NodeValueOf(*(NativeInterop.Block40Part69**)@this);
		return result;
	}

	/// <summary>
	/// Empties the table. It frees all nodes starting from the root, then points the three head
	/// links back at the head node and sets the size to zero. The free must come first, because
	/// DestroyTree finds the root through GetRootLink, which the next line overwrites. On an empty
	/// table the root link already holds the head node, so nothing is freed.
	/// </summary>
	internal unsafe static void ResetTree(NativeInterop.TreeContainer4* tree)
	{
		DestroyTree(tree, *GetRootLink(tree));
		*(ulong*)GetRootLink(tree) = *(ulong*)GetHeadSlot((NativeInterop.WideBlock51*)tree);
		*(ulong*)GetLeftLink(tree) = *(ulong*)GetHeadSlot((NativeInterop.WideBlock51*)tree);
		*(ulong*)GetRightLink(tree) = *(ulong*)GetHeadSlot((NativeInterop.WideBlock51*)tree);
		*(ulong*)TreeSizeSlot((NativeInterop.WideBlock51*)tree) = 0uL;
	}

	internal unsafe static ulong GetTreeSize(NativeInterop.TreeContainer4* tree)
	{
		// Reads the element count as a 64-bit value. ResetTree clears it to 0 through
		// TreeSizeSlot.
		ulong result = (ulong)(*(ulong*)TreeSizeValue((NativeInterop.WideBlock51*)tree));
		return result;
	}

	internal unsafe static NativeInterop.Block8Part07* CopyTree(NativeInterop.TreeContainer4* tree, NativeInterop.Block8Part07* Result)
	{
		// The iterator is placed on the head node itself, which is the position after the last
		// element. NormalizeHead leaves an iterator on the head where it is.
		InitIterator(Result, *GetHeadSlot((NativeInterop.WideBlock51*)tree), GetListHead((NativeInterop.WideBlock51*)tree));
		NativeInterop.Block8Part07* result = Result;
		return result;
	}

	internal unsafe static NativeInterop.Block8Part07* CopyTreeLeft(NativeInterop.TreeContainer4* tree, NativeInterop.Block8Part07* Result)
	{
		// Starts at the node the head's left link points to. After ResetTree that link is the
		// head, so on an empty table this iterator equals the one from CopyTree under
		// IsEqualIterator.
		InitIterator(Result, *GetLeftLink(tree), GetListHead((NativeInterop.WideBlock51*)tree));
		NativeInterop.Block8Part07* result = Result;
		return result;
	}

	internal unsafe static PRILENOR.Render* GetRenderPointer(RenderPtr* @this)
	{
		// Reads the first 8 bytes of the slot as the raw interface pointer and makes no call on
		// it. GetRenderPointerAlt below does exactly the same.
		PRILENOR.Render* result = (PRILENOR.Render*)(*(ulong*)@this);
		return result;
	}

	internal unsafe static PRILENOR.Render* GetRenderPointerAlt(RenderPtr* @this)
	{
		PRILENOR.Render* result = (PRILENOR.Render*)(*(ulong*)@this);
		return result;
	}

	internal unsafe static void ResetRender(RenderPtr* @this)
	{
		// ReleaseRenderInterface gets the slot while it still holds the old pointer. The zero is
		// written only after that call returns.
		ReleaseRenderInterface(@this);
		*(ulong*)@this = 0uL;
	}

	internal unsafe static void SetRender(RenderPtr* @this, PRILENOR.Render* IP)
	{
		// A null IP writes nothing, so the slot keeps its current pointer. A non-null IP is stored
		// as is, with no call on the old or new object.
		if (IP != null)
		{
			*(PRILENOR.Render**)@this = IP;
		}
	}

	/// <summary>
	/// The body is empty; the slot is not read or changed.
	/// </summary>
	internal static unsafe void ReleaseRender(RenderPtr* pointer)
	{
	}

	internal unsafe static NativeInterop.Block40Part69* GetNodeValue(NativeInterop.EightByteRecord53* @this)
	{
		// Returns the node pointer kept in the first 8 bytes of the iterator record.
		NativeInterop.Block40Part69* result = *(NativeInterop.Block40Part69**)@this;
		return result;
	}

	internal unsafe static NativeInterop.EightByteRecord53* NormalizeHead(NativeInterop.EightByteRecord53* @this)
	{
		// Moves to the next node in the direction of NodeRightSlot. When the cursor is on the
		// head, its nil flag is set and nothing changes, so stepping from the end stays at the
		// end. Example tree: 20 at the root, 10 in the offset-zero slot, 30 in the right slot.
		// From 10 the step gives 20, and from 30 it gives the head.
		if (*NodeNilFlag(*(NativeInterop.Block40Part69**)@this) == 0L)
		{
			// A real right child means the next node is the leftmost node of that subtree, found
			// by FindMinNode.
			if (*NodeNilFlag(*NodeRightSlot(*(NativeInterop.Block40Part69**)@this)) == 0L)
			{
				*(NativeInterop.Block40Part69**)@this = FindMinNode(*NodeRightSlot(*(NativeInterop.Block40Part69**)@this));
			}
			else
			{
				// Unlike NormalizeIteratorCore, the parent found by this climb is always taken
				// after the loop, even when it is the head.
				NativeInterop.Block40Part69* pSelf;
				while (true)
				{
					pSelf = *NodeParentSlot(*(NativeInterop.Block40Part69**)@this);
					// Stops when the parent is the head or when the cursor is not the parent's
					// right child. Example: from 30, the parent 20 has 30 as its right child, so
					// the cursor moves to 20. The next parent is the head, the loop stops, and the
					// cursor becomes the head.
					if (*NodeNilFlag(pSelf) != 0L || *(NativeInterop.Block40Part69**)@this != *NodeRightSlot(pSelf))
					{
						break;
					}
					*(NativeInterop.Block40Part69**)@this = pSelf;
				}
				*(NativeInterop.Block40Part69**)@this = pSelf;
			}
		}
		NativeInterop.EightByteRecord53* result = @this;
		return result;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsEqualIterator(NativeInterop.Block8Part07* @this, NativeInterop.Block8Part07* _Right)
	{
		// Compares only the first 8 bytes, the node pointer. The list owner that InitIteratorBase
		// records is not part of the comparison.
		bool result = *(ulong*)@this == *(ulong*)_Right;
		return result;
	}

	internal unsafe static NativeInterop.Block8Part07* InitIterator(NativeInterop.Block8Part07* @this, NativeInterop.Block40Part69* _Pnode, NativeInterop.ListBase3* _Plist)
	{
		// Views the iterator as the node-iterator record and fills it with the node and the owning
		// list.
		InitNodeIterator((NativeInterop.EightByteRecord53*)@this, _Pnode, _Plist);
		return @this;
	}

	internal unsafe static NativeInterop.Block40Part69** GetHeadSlot(NativeInterop.WideBlock51* @this)
	{
		// Every cast in GetListHead is a plain pointer cast, so the head slot is the container's
		// own address and its first 8 bytes hold the head node pointer.
		NativeInterop.Block40Part69** result = (NativeInterop.Block40Part69**)GetListHead(@this);
		return result;
	}

	internal unsafe static NativeInterop.ListBase3* GetListHead(NativeInterop.WideBlock51* @this)
	{
		// CastToListBase and CastToList only reinterpret the pointer, so the list view starts at
		// the same address as the container.
		NativeInterop.ListBase3* result = CastToList(CastToListBase((NativeInterop.NativeBlock131*)@this));
		return result;
	}

	internal unsafe static NativeInterop.HeadRef* GetHeadIterator(NativeInterop.WideBlock51* @this)
	{
		// The iterator-head view is the container address under another type, with no offset
		// added.
		NativeInterop.HeadRef* result = CastToIteratorHead((NativeInterop.NativeBlock131*)@this);
		return result;
	}

	internal unsafe static void FreeTreeNodes(NativeInterop.WideBlock51* @this)
	{
		// Frees only the head node. GetRootLink reads the root from the head's parent slot, so the
		// element nodes must already be freed, for example by ResetTree, before this runs.
		DestroyNodeChildren(@this, *GetHeadSlot(@this));
	}

	internal unsafe static RenderPtr** FindKeySlot(NativeInterop.TreeContainer4* tree, NativeInterop.Block40Part69* _Pnode)
	{
		// The key is the node's stored value itself. GetValueRef returns the key address
		// unchanged, and the tree argument plays no part in the result.
		RenderPtr** result = GetValueRef(tree, GetKeyRef(_Pnode));
		return result;
	}

	internal unsafe static NativeInterop.Block40Part69** GetRootLink(NativeInterop.TreeContainer4* tree)
	{
		// The root pointer lives in the head node's parent slot.
		NativeInterop.Block40Part69** result = GetParentSlot(*GetHeadSlotPtr((NativeInterop.WideBlock51*)tree));
		return result;
	}

	internal unsafe static NativeInterop.Block40Part69** GetRightLink(NativeInterop.TreeContainer4* tree)
	{
		// This is the head's right slot. ResetTree points it back at the head when the table is
		// emptied.
		NativeInterop.Block40Part69** result = GetRightChild(*GetHeadSlotPtr((NativeInterop.WideBlock51*)tree));
		return result;
	}

	internal unsafe static NativeInterop.Block40Part69** GetLeftLink(NativeInterop.TreeContainer4* tree)
	{
		// This is the head's offset-zero slot. CopyTreeLeft starts iterators from the node it
		// points to.
		NativeInterop.Block40Part69** result = GetLeftChild(*GetHeadSlotPtr((NativeInterop.WideBlock51*)tree));
		return result;
	}

	internal unsafe static void DestroyTree(NativeInterop.TreeContainer4* tree, NativeInterop.Block40Part69* _Rootnode)
	{
		// Recursion happens only for right subtrees, while the offset-zero children are followed
		// by the loop. The stack depth therefore grows with the number of right steps, not with
		// the node count.
		NativeInterop.Block40Part69* pSelf = _Rootnode;
		while (*IsHeadNode(pSelf) == 0L)
		{
			DestroyTree(tree, *GetRightChild(pSelf));
			// The offset-zero child is read before the node is freed, because the slot lies inside
			// the block that FreeNodeBlock returns.
			pSelf = *GetLeftChild(pSelf);
			// FreeKeyBlock ends in ReleaseKeyBlock, whose body is empty, so the stored RenderPtr
			// value gets no cleanup call here; only the 40-byte-element node block is freed.
			FreeKeyBlock(GetAllocator((NativeInterop.WideBlock51*)tree), GetKeyRefAlt(GetKeyRef(_Rootnode)));
			FreeNodeBlock(GetAllocator((NativeInterop.WideBlock51*)tree), _Rootnode, 1uL);
			_Rootnode = pSelf;
		}
	}

	internal unsafe static NativeInterop.RecordBlock047* InsertKeyed(NativeInterop.TreeContainer4* tree, NativeInterop.RecordBlock047* Result, RenderPtr** _Keyval)
	{
		// InsertUniqueKey writes its outcome into the caller's Result record, which is returned as
		// is.
		InsertUniqueKey(tree, Result, _Keyval);
		NativeInterop.RecordBlock047* result = Result;
		return result;
	}

	internal unsafe static NativeInterop.Block8Part07* LowerBoundKey(NativeInterop.TreeContainer4* tree, NativeInterop.Block8Part07* Result, RenderPtr** _Keyval)
	{
		// Wraps the node LowerBoundNode finds in Result, tied to this tree's list head. When no
		// key is at least _Keyval, the iterator lands on the head.
		InitIterator(Result, LowerBoundNode(tree, _Keyval), GetListHead((NativeInterop.WideBlock51*)tree));
		NativeInterop.Block8Part07* result = Result;
		return result;
	}

	internal unsafe static NativeInterop.TreeContainer4* InitHeadRef(NativeInterop.TreeContainer4* tree, NativeInterop.HeadRef* _Parg)
	{
		// Initializes the tree's head through the WideBlock51 view and returns the same container
		// pointer.
		InitTreeHead((NativeInterop.WideBlock51*)tree, _Parg);
		return tree;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsLessIterator(NativeInterop.HeadRef* @this, RenderPtr** _Left, RenderPtr** _Right)
	{
		// Orders keys by the raw 64-bit value of the stored RenderPtr pointers, so the order is
		// address order. Example: 0x1000 comes before 0x2000. @this is not read.
		bool result = *(ulong*)_Left < *(ulong*)_Right;
		return result;
	}

	internal unsafe static NativeInterop.EightByteRecord53* InitNodeIterator(NativeInterop.EightByteRecord53* @this, NativeInterop.Block40Part69* _Pnode, NativeInterop.ListBase3* _Plist)
	{
		*(NativeInterop.Block40Part69**)@this = _Pnode;
		// The node pointer is written first, and then the list owner is handed to InitIteratorBase
		// on the same record.
		InitIteratorBase((NativeInterop._Iterator_base0*)@this, _Plist);
		return @this;
	}

	internal unsafe static NativeInterop.NativeBlock041* CastToListBase(NativeInterop.NativeBlock131* @this)
	{
		// A plain cast with no offset: the list-base view shares the container's address.
		NativeInterop.NativeBlock041* result = (NativeInterop.NativeBlock041*)@this;
		return result;
	}

	internal unsafe static NativeInterop.HeadRef* CastToIteratorHead(NativeInterop.NativeBlock131* @this)
	{
		NativeInterop.HeadRef* result = (NativeInterop.HeadRef*)@this;
		return result;
	}

	internal unsafe static NativeInterop.ListBase3* CastToList(NativeInterop.NativeBlock041* @this)
	{
		NativeInterop.ListBase3* result = (NativeInterop.ListBase3*)@this;
		return result;
	}

	/// <summary>
	/// Follows offset-zero links while the node there has a clear nil flag. It returns the node
	/// whose offset-zero child is the head or a nil node, so _Pnode must itself be a real node.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part69* FindMinNode(NativeInterop.Block40Part69* _Pnode)
	{
		while (*NodeNilFlag(*AsNodeLink(_Pnode)) == 0L)
		{
			_Pnode = *AsNodeLink(_Pnode);
		}
		NativeInterop.Block40Part69* result = _Pnode;
		return result;
	}

	internal unsafe static void FreeNodeBlock(NativeInterop.NodeAllocator14* @this, NativeInterop.Block40Part69* _Ptr, ulong _Count)
	{
		// Views the allocator as its core type and forwards to AllocateNodeBlock, which passes the
		// block to FreeBlock.
		AllocateNodeBlock((NativeInterop.NodeAllocatorCore2*)@this, _Ptr, _Count);
	}

	internal unsafe static NativeInterop.Block40Part69** GetHeadSlotPtr(NativeInterop.WideBlock51* @this)
	{
		// Gives the same address as GetHeadSlot, because CastToListCore and CastToListPtr are also
		// plain casts.
		NativeInterop.Block40Part69** result = (NativeInterop.Block40Part69**)GetListPtr(@this);
		return result;
	}

	internal unsafe static NativeInterop.ListBase3* GetListPtr(NativeInterop.WideBlock51* @this)
	{
		NativeInterop.ListBase3* result = CastToListPtr(CastToListCore((NativeInterop.NativeBlock131*)@this));
		return result;
	}

	internal unsafe static NativeInterop.NodeAllocator14* GetAllocator(NativeInterop.WideBlock51* @this)
	{
		// The node allocator is another plain-cast view of the container's address. GetHeadSlot,
		// GetListHead and GetComparer share that address too.
		NativeInterop.NodeAllocator14* result = CastToAllocatorBase(CastToListBase((NativeInterop.NativeBlock131*)@this));
		return result;
	}

	internal unsafe static void DestroyNodeChildren(NativeInterop.WideBlock51* @this, NativeInterop.Block40Part69* _Pnode)
	{
		// The three slot calls end in ReleaseNodeSlot, whose body is empty, so they write nothing.
		// The node's memory is returned only by the final FreeNodeBlock call, with a count of 1.
		FreeNodeLink(GetAllocator(@this), GetNodeLinkRef(GetLeftChild(_Pnode)));
		FreeNodeLink(GetAllocator(@this), GetNodeLinkRef(GetParentSlot(_Pnode)));
		FreeNodeLink(GetAllocator(@this), GetNodeLinkRef(GetRightChild(_Pnode)));
		FreeNodeBlock(GetAllocator(@this), _Pnode, 1uL);
	}

	internal unsafe static RenderPtr** GetKeyRef(NativeInterop.Block40Part69* _Pnode)
	{
		// The key address is the value field found by NodeValueOf.
		RenderPtr** result = NodeValueOf(_Pnode);
		return result;
	}

	internal unsafe static NativeInterop.Block40Part69** GetRightChild(NativeInterop.Block40Part69* _Pnode)
	{
		NativeInterop.Block40Part69** result = NodeRightSlot(_Pnode);
		return result;
	}

	internal unsafe static NativeInterop.Block40Part69** GetParentSlot(NativeInterop.Block40Part69* _Pnode)
	{
		NativeInterop.Block40Part69** result = NodeParentSlot(_Pnode);
		return result;
	}

	internal unsafe static NativeInterop.Block40Part69** GetLeftChild(NativeInterop.Block40Part69* _Pnode)
	{
		// The offset-zero child slot is the node's own first 8 bytes, which is why AsNodeLink only
		// recasts the node pointer.
		NativeInterop.Block40Part69** result = AsNodeLink(_Pnode);
		return result;
	}

	internal unsafe static sbyte* IsHeadNode(NativeInterop.Block40Part69* _Pnode)
	{
		// Returns the nil-flag field as a byte pointer, so every test that uses it reads only the
		// first byte of that field.
		sbyte* result = (sbyte*)(NodeNilFlag(_Pnode));
		return result;
	}

	internal unsafe static RenderPtr** GetValueRef(NativeInterop.TreeContainer4* tree, RenderPtr** _Val)
	{
		// Returns _Val unchanged; the tree argument is not read.
		RenderPtr** result = GetValueRefAlt(_Val);
		return result;
	}

	internal unsafe static NativeInterop.NativeBlock041* CastToListCore(NativeInterop.NativeBlock131* @this)
	{
		NativeInterop.NativeBlock041* result = (NativeInterop.NativeBlock041*)@this;
		return result;
	}

	internal unsafe static NativeInterop.ListBase3* CastToListPtr(NativeInterop.NativeBlock041* @this)
	{
		NativeInterop.ListBase3* result = (NativeInterop.ListBase3*)@this;
		return result;
	}

	internal unsafe static NativeInterop.NodeAllocator14* CastToAllocatorBase(NativeInterop.NativeBlock041* @this)
	{
		NativeInterop.NodeAllocator14* result = (NativeInterop.NodeAllocator14*)@this;
		return result;
	}

	internal unsafe static NativeInterop.Block40Part69** AsNodeLink(NativeInterop.Block40Part69* _Pnode)
	{
		// A plain cast: a node's first 8 bytes are its offset-zero child link.
		NativeInterop.Block40Part69** result = (NativeInterop.Block40Part69**)_Pnode;
		return result;
	}

	internal unsafe static void AllocateNodeBlock(NativeInterop.NodeAllocatorCore2* allocator, NativeInterop.Block40Part69* _Ptr, ulong _Count)
	{
		// Hands the block to FreeBlock with an element size of 40. FreeNodeBlock always passes a
		// count of 1, so one node-sized element is released.
		FreeBlock(_Ptr, _Count, 40uL);
	}

	internal unsafe static void SetTreeSize(NativeInterop.WideBlock51* @this)
	{
		*GetHeadSlot(@this) = BuildHeadNode(@this);
	}

	internal unsafe static NativeInterop.Block40Part69* GetMinimumNode(NativeInterop.Block40Part69* _Pnode)
	{
		// Wraps FindMinNode, so the same rule applies: the start node must be real.
		NativeInterop.Block40Part69* result = FindMinNode(_Pnode);
		return result;
	}

	internal unsafe static NativeInterop.Block40Part69* GetRightmostNode(NativeInterop.Block40Part69* _Pnode)
	{
		NativeInterop.Block40Part69* result = FindRightmostNode(_Pnode);
		return result;
	}

	internal unsafe static sbyte* IsHeadCast(NativeInterop.Block40Part69* _Pnode)
	{
		// Reads the field NodeHeadFlag returns, which is a separate field from the nil flag that
		// IsHeadNode uses, and only its first byte.
		sbyte* result = (sbyte*)(NodeHeadFlag(_Pnode));
		return result;
	}

	internal unsafe static RenderPtr** GetValueRefAlt(RenderPtr** _Val)
	{
		RenderPtr** @_Val2 = _Val;
		return @_Val2;
	}

	internal unsafe static NativeInterop.Block40Part69* FindRightmostNode(NativeInterop.Block40Part69* _Pnode)
	{
		// The mirror image of FindMinNode: it follows NodeRightSlot while the node there has a
		// clear nil flag.
		while (*NodeNilFlag(*NodeRightSlot(_Pnode)) == 0L)
		{
			_Pnode = *NodeRightSlot(_Pnode);
		}
		NativeInterop.Block40Part69* result = _Pnode;
		return result;
	}

	internal unsafe static NativeInterop.Block40Part69* AllocateNodeCount(NativeInterop.NodeAllocator14* allocator, ulong _Count)
	{
		// Views the allocator as its core type; the count goes to AllocateNodeCountCore unchanged.
		NativeInterop.Block40Part69* result = AllocateNodeCountCore((NativeInterop.NodeAllocatorCore2*)allocator, _Count);
		return result;
	}

	internal unsafe static NativeInterop.Block40Part69* AllocateNodeCountCore(NativeInterop.NodeAllocatorCore2* allocator, ulong _Count)
	{
		// Requests _Count elements of 40 each from AllocateBlock. A single node is requested with
		// a count of 1.
		NativeInterop.Block40Part69* result = (NativeInterop.Block40Part69*)(AllocateBlock(_Count, 40uL, true));
		return result;
	}

	internal unsafe static NativeInterop.RecordBlock046* InsertHintResult(NativeInterop.TreeContainer4* tree, NativeInterop.RecordBlock046* Result, RenderPtr** _Val)
	{
		// Calls InsertNodeAt with false and a default NilTag and leaves the outcome in Result,
		// which is returned.
		InsertNodeAt(tree, Result, false, _Val, default(NativeInterop.NilTag));
		NativeInterop.RecordBlock046* result = Result;
		return result;
	}

	internal unsafe static RenderPtr** GetKeyRefAlt(RenderPtr** _Val)
	{
		RenderPtr** @_Val2 = _Val;
		return @_Val2;
	}

	internal static unsafe void FreeKeyBlock(NativeInterop.NodeAllocator14* @this, RenderPtr** _Ptr)
	{
		// DestroyKeyBlock passes on to ReleaseKeyBlock, whose body is empty, so the key slot is
		// left unchanged.
		DestroyKeyBlock((NativeInterop.NodeAllocatorCore2*)@this, _Ptr);
	}

	internal unsafe static NativeInterop.Block40Part69* LowerBoundNode(NativeInterop.TreeContainer4* tree, RenderPtr** _Keyval)
	{
		// Starts at the root while holding the head as the fallback answer. A node whose key is
		// not less than _Keyval becomes the candidate, and the search continues in its offset-zero
		// subtree. Example: keys 0x10, 0x20 and 0x30 with 0x20 at the root, searching for 0x18.
		// 0x20 becomes the candidate, then 0x10 is less so the search goes right, reaches nil, and
		// 0x20 is returned. A search for 0x40 returns the head.
		NativeInterop.Block40Part69* pSelf = *GetRootLink(tree);
		NativeInterop.Block40Part69* poss = *GetHeadSlotPtr((NativeInterop.WideBlock51*)tree);
		while (*IsHeadNode(pSelf) == 0L)
		{
			if (IsKeyLess(tree, FindKeySlot(tree, pSelf), _Keyval))
			{
				pSelf = *GetRightChild(pSelf);
			}
			else
			{
				poss = pSelf;
				pSelf = *GetLeftChild(pSelf);
			}
		}
		NativeInterop.Block40Part69* result = poss;
		return result;
	}

	internal unsafe static NativeInterop.Block40Part69** GetNodeLinkRef(NativeInterop.Block40Part69** _Val)
	{
		NativeInterop.Block40Part69** @_Val2 = _Val;
		return @_Val2;
	}

	internal static unsafe void FreeNodeLink(NativeInterop.NodeAllocator14* @this, NativeInterop.Block40Part69** _Ptr)
	{
		// Forwards to DestroyNodeSlot and then ReleaseNodeSlot, whose body is empty, so the slot
		// keeps its value.
		DestroyNodeSlot((NativeInterop.NodeAllocatorCore2*)@this, _Ptr);
	}

	internal unsafe static NativeInterop.NativeBlock131* ConstructHeadFromValue(NativeInterop.NativeBlock131* @this, NativeInterop._One_then_variadic_args_t tag, NativeInterop.HeadRef* _Val1, NativeInterop._Zero_then_variadic_args_t* zeroTag)
	{
		// The comparer value goes through PassThroughHeadRef, and the returned pointer is not
		// used. All the setup on @this comes from InitNodeAllocatorBase.
		PassThroughHeadRef(_Val1);
		InitNodeAllocatorBase((NativeInterop.NativeBlock041*)@this, *IdentityZeroTag(zeroTag));
		return @this;
	}

	internal unsafe static void FreeNodeSlot(NativeInterop.NodeAllocator14* @this, NativeInterop.Block40Part69** _Ptr, NativeInterop.Block40Part69** _Val)
	{
		// Goes on through ConstructNodeSlot to AllocateNodeSlot, which copies the node pointer
		// held in _Val into the slot at _Ptr.
		ConstructNodeSlot((NativeInterop.NodeAllocatorCore2*)@this, _Ptr, PassThroughNodeSlot(_Val));
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsKeyLess(NativeInterop.TreeContainer4* tree, RenderPtr** _Left, RenderPtr** _Right)
	{
		// The comparer is the container's own address viewed as HeadRef, and IsLessIterator does
		// not read it, so the order is plain pointer-address order.
		bool result = IsLessIterator(GetComparer((NativeInterop.WideBlock51*)tree), _Left, _Right);
		return result;
	}

	internal unsafe static NativeInterop.HeadRef* GetComparer(NativeInterop.WideBlock51* @this)
	{
		NativeInterop.HeadRef* result = CastToComparer((NativeInterop.NativeBlock131*)@this);
		return result;
	}

	internal unsafe static NativeInterop.HeadRef* CastToComparer(NativeInterop.NativeBlock131* @this)
	{
		NativeInterop.HeadRef* result = (NativeInterop.HeadRef*)@this;
		return result;
	}

	internal static unsafe void DestroyKeyBlock(NativeInterop.NodeAllocatorCore2* _Al, RenderPtr** _Ptr)
	{
		// Forwards to ReleaseKeyBlock, whose body is empty.
		ReleaseKeyBlock(_Al, _Ptr);
	}

	internal static unsafe void DestroyNodeSlot(NativeInterop.NodeAllocatorCore2* _Al, NativeInterop.Block40Part69** _Ptr)
	{
		ReleaseNodeSlot(_Al, _Ptr);
	}

	internal unsafe static NativeInterop.HeadRef* PassThroughHeadRef(NativeInterop.HeadRef* _Arg)
	{
		NativeInterop.HeadRef* @_Arg2 = _Arg;
		return @_Arg2;
	}

	internal unsafe static NativeInterop.NativeBlock041* InitNodeAllocatorBase(NativeInterop.NativeBlock041* @this, NativeInterop._Zero_then_variadic_args_t tag)
	{
		// The same address is first reset as the allocator and then initialized as the list base.
		// ResetAllocatorBase writes nothing, so the list setup does all the work.
		ResetAllocatorBase((NativeInterop.NodeAllocator14*)@this);
		InitListBase((NativeInterop.ListBase3*)@this);
		return @this;
	}

	internal unsafe static NativeInterop.Block40Part69** PassThroughNodeSlot(NativeInterop.Block40Part69** _Arg)
	{
		NativeInterop.Block40Part69** @_Arg2 = _Arg;
		return @_Arg2;
	}

	internal static unsafe void ConstructNodeSlot(NativeInterop.NodeAllocatorCore2* _Al, NativeInterop.Block40Part69** _Ptr, NativeInterop.Block40Part69** _Val)
	{
		// Passes the value slot through unchanged to AllocateNodeSlot, where the 8-byte copy
		// happens.
		AllocateNodeSlot(_Al, _Ptr, PassThroughNodeSlot(_Val));
	}

	internal unsafe static NativeInterop.Block8Part07* NormalizeIteratorBase(NativeInterop.Block8Part07* @this)
	{
		// Steps the iterator backwards in place and returns the same pointer, the counterpart of
		// CloneHeader.
		NormalizeIteratorCore((NativeInterop.EightByteRecord53*)@this);
		NativeInterop.Block8Part07* result = @this;
		return result;
	}

	internal unsafe static NativeInterop.NodeAllocator14* ResetAllocatorBase(NativeInterop.NodeAllocator14* @this)
	{
		// GetAllocatorBaseRef only returns its argument, so this changes nothing and returns
		// @this.
		GetAllocatorBaseRef((NativeInterop.NodeAllocatorCore2*)@this);
		return @this;
	}

	/// <summary>
	/// The body is empty, so the tree is not changed on this path.
	/// </summary>
	internal static unsafe void ClearRootNothing(NativeInterop.TreeContainer4* tree, NativeInterop.NilTag tag)
	{
	}

	/// <summary>
	/// Steps the iterator in the other direction from NormalizeHead. From the head node it jumps to
	/// the node in the head's NodeRightSlot. Otherwise, if the offset-zero child is a real node, it
	/// descends through FindRightmostNode. If not, it climbs while it is the offset-zero child of
	/// its parent and then takes that parent.
	/// </summary>
	internal unsafe static NativeInterop.EightByteRecord53* NormalizeIteratorCore(NativeInterop.EightByteRecord53* @this)
	{
		if (*NodeNilFlag(*(NativeInterop.Block40Part69**)@this) != 0L)
		{
			*(NativeInterop.Block40Part69**)@this = *NodeRightSlot(*(NativeInterop.Block40Part69**)@this);
		}
		else
		{
			// A real offset-zero child means the previous node is the rightmost node of that
			// subtree.
			if (*NodeNilFlag(*AsNodeLink(*(NativeInterop.Block40Part69**)@this)) == 0L)
			{
				*(NativeInterop.Block40Part69**)@this = FindRightmostNode(*AsNodeLink(*(NativeInterop.Block40Part69**)@this));
			}
			else
			{
				NativeInterop.Block40Part69* pSelf;
				while (true)
				{
					pSelf = *NodeParentSlot(*(NativeInterop.Block40Part69**)@this);
					// Stops when the parent is the head or when the cursor is not the parent's
					// offset-zero child. Example with 20 at the root, 10 in the offset-zero slot
					// and 30 in the right slot: from 30 the parent 20 does not have 30 in its
					// offset-zero slot, so the step gives 20. From 10, the climb reaches the head.
					if (*NodeNilFlag(pSelf) != 0L || *(NativeInterop.Block40Part69**)@this != *AsNodeLink(pSelf))
					{
						break;
					}
					*(NativeInterop.Block40Part69**)@this = pSelf;
				}
				// The climb only moves the cursor to parents with a clear nil flag, so the cursor
				// is still real here and the parent from the loop is taken.
				if (*NodeNilFlag(*(NativeInterop.Block40Part69**)@this) == 0L)
				{
					*(NativeInterop.Block40Part69**)@this = pSelf;
				}
			}
		}
		NativeInterop.EightByteRecord53* result = @this;
		return result;
	}

	internal unsafe static NativeInterop.NodeAllocatorCore2* GetAllocatorBaseRef(NativeInterop.NodeAllocatorCore2* @this)
	{
		return @this;
	}

	internal unsafe static RenderPtr** GetValueRefB(RenderPtr** _Arg)
	{
		RenderPtr** @_Arg2 = _Arg;
		return @_Arg2;
	}

	internal static unsafe void ReleaseKeyBlock(NativeInterop.NodeAllocatorCore2* allocator, RenderPtr** _Ptr)
	{
	}

	internal unsafe static NativeInterop.Block8Part07* IdentityIterator(NativeInterop.Block8Part07* _Arg)
	{
		NativeInterop.Block8Part07* @_Arg2 = _Arg;
		return @_Arg2;
	}

	/// <summary>
	/// The body is empty; the slot keeps whatever pointer it holds.
	/// </summary>
	internal static unsafe void ReleaseNodeSlot(NativeInterop.NodeAllocatorCore2* allocator, NativeInterop.Block40Part69** _Ptr)
	{
	}

	internal unsafe static void AllocateNodeSlot(NativeInterop.NodeAllocatorCore2* allocator, NativeInterop.Block40Part69** _Ptr, NativeInterop.Block40Part69** _Val)
	{
		// PlacementNew gives the 8-byte place at _Ptr, and a non-null result receives a raw copy
		// of the node pointer held in _Val.
		NativeInterop.Block40Part69** ptr = (NativeInterop.Block40Part69**)PlacementNew(8uL, _Ptr);
		if (ptr != null)
		{
			*(ulong*)ptr = *(ulong*)PassThroughNodeSlot(_Val);
		}
	}

	internal unsafe static ulong GetMaxSizeAlloc(NativeInterop.TreeContainer4* tree)
	{
		ulong result;
		NativeInterop.NilTag tag = default(NativeInterop.NilTag);
		// Works like GetMaxSize but through the tree's node allocator. The result is the same
		// value, ulong.MaxValue / 40 = 461168601842738790.
		result = GetMaxSizeAllocCore(GetNodeAllocatorPtr((NativeInterop.WideBlock51*)tree), tag);
		return result;
	}

	internal unsafe static ulong GetMaxSizeAllocCore(NativeInterop.NodeAllocator14* @this, NativeInterop.NilTag tag)
	{
		ulong result = GetMaxSizeAllocBase((NativeInterop.NodeAllocatorCore2*)@this);
		return result;
	}

	internal unsafe static NativeInterop.NodeAllocator14* GetNodeAllocatorPtr(NativeInterop.WideBlock51* @this)
	{
		// CastToListCore and CastToNodeAllocator are plain casts, so this allocator is the
		// container address, the same as GetAllocator returns.
		NativeInterop.NodeAllocator14* result = CastToNodeAllocator(CastToListCore((NativeInterop.NativeBlock131*)@this));
		return result;
	}

	internal unsafe static NativeInterop.NodeAllocator14* CastToNodeAllocator(NativeInterop.NativeBlock041* @this)
	{
		NativeInterop.NodeAllocator14* result = (NativeInterop.NodeAllocator14*)@this;
		return result;
	}

	internal unsafe static ulong GetMaxSizeAllocBase(NativeInterop.NodeAllocatorCore2* allocator)
	{
		ulong result = GetMaxAllocationCountB(allocator);
		return result;
	}

	internal unsafe static ulong GetMaxAllocationCountB(NativeInterop.NodeAllocatorCore2* allocator)
	{
		// The same integer division as GetMaxAllocationCount, with the remainder of 15 dropped.
		ulong result = ulong.MaxValue / 40uL;
		return result;
	}

	internal unsafe static NativeInterop.Block40Part69* CreateNodeByValue(NativeInterop.TreeContainer4* tree, NativeInterop.NilTag tag, RenderPtr** _Val)
	{
		// BuildValueNode receives the tree viewed as WideBlock51 and the value-slot address
		// unchanged. The tag is not passed on.
		NativeInterop.Block40Part69* result = BuildValueNode((NativeInterop.WideBlock51*)tree, GetValueRefB(_Val));
		return result;
	}

	internal unsafe static NativeInterop.Block8Part07* IdentityIteratorAlt(NativeInterop.Block8Part07* _Arg)
	{
		NativeInterop.Block8Part07* @_Arg2 = _Arg;
		return @_Arg2;
	}

	internal static unsafe void EraseNodeLinks(NativeInterop.WideBlock51* @this, NativeInterop.Block40Part69* _Pnode)
	{
		// Does the same steps in the same order as DestroyNodeChildren: the left, parent and right
		// slots, then one 40-byte-element block.
		FreeNodeLink(GetAllocator(@this), GetNodeLinkRef(GetLeftChild(_Pnode)));
		FreeNodeLink(GetAllocator(@this), GetNodeLinkRef(GetParentSlot(_Pnode)));
		FreeNodeLink(GetAllocator(@this), GetNodeLinkRef(GetRightChild(_Pnode)));
		FreeNodeBlock(GetAllocator(@this), _Pnode, 1uL);
	}

	internal unsafe static void ConstructValueNode(NativeInterop.NodeAllocator14* @this, RenderPtr** _Ptr, RenderPtr** _Val)
	{
		// Starts the chain that ends in AllocateValueNode, where the RenderPtr pointer is copied
		// into _Ptr.
		ConstructValueNodeAlloc((NativeInterop.NodeAllocatorCore2*)@this, _Ptr, GetValueRefB(_Val));
	}

	internal unsafe static void ConstructValueNodeAlloc(NativeInterop.NodeAllocatorCore2* _Al, RenderPtr** _Ptr, RenderPtr** _Val)
	{
		AllocateValueNode(_Al, _Ptr, GetValueRefB(_Val));
	}

	internal unsafe static void AllocateValueNode(NativeInterop.NodeAllocatorCore2* allocator, RenderPtr** _Ptr, RenderPtr** _Val)
	{
		// PlacementNew gives the 8-byte place at _Ptr. A non-null result receives the raw pointer
		// held in _Val, and no reference call is made on it.
		RenderPtr** ptr = (RenderPtr**)PlacementNew(8uL, _Ptr);
		if (ptr != null)
		{
			*(ulong*)ptr = *(ulong*)GetValueRefB(_Val);
		}
	}

	internal unsafe static GXRENDERS.RendersEnum CreateEnumerator(IEnumVARIANT* pObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
	{
		// Wraps the enumerator interface pointer in a new managed RendersEnum on every call,
		// passing bXApp through unchanged.
		GXRENDERS.RendersEnum result = new GXRENDERS.RendersEnum(pObj, bXApp);
		return result;
	}

	internal unsafe static GXRENDERS.Renders CreateRenders(PRILENOR.Renders* pObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
	{
		// Creates a new managed Renders wrapper around the native pointer, with bXApp passed to
		// the constructor.
		GXRENDERS.Renders renders = null;
		renders = new GXRENDERS.Renders(pObj, bXApp);
		GXRENDERS.Renders result = renders;
		return result;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsNotEqualRenders(NativeInterop.Block8Part10* @this, NativeInterop.Block8Part10* _Right)
	{
		// Negates IsEqualRenders, so only the stored node pointers decide the result.
		bool result = !IsEqualRenders(@this, _Right);
		return result;
	}

	internal unsafe static NativeInterop.Block8Part10* NormalizeRenders(NativeInterop.Block8Part10* @this)
	{
		// Advances the renders iterator in place with NormalizeRendersHead and returns the same
		// pointer.
		NormalizeRendersHead((NativeInterop.EightByteRecord56*)@this);
		NativeInterop.Block8Part10* result = @this;
		return result;
	}

	internal unsafe static RendersPtr** GetRootLinkRenders(NativeInterop.Block8Part10* @this)
	{
		// Dereferences a renders iterator: it reads the node pointer from the first 8 bytes and
		// returns the address of that node's value field.
		RendersPtr** result = RendersNodeValueOf(*(NativeInterop.Block40Part72**)@this);
		return result;
	}

	internal unsafe static void ResetRendersTree(NativeInterop.TreeContainerB* tree)
	{
		// As in ResetTree, the nodes are freed first, because DestroyRendersTree is given the root
		// read from the head's parent slot, which the next line overwrites with the head.
		DestroyRendersTree(tree, *GetRendersRootLink(tree));
		*(ulong*)GetRendersRootLink(tree) = *(ulong*)GetRendersHeadSlot((NativeInterop.WideBlock54*)tree);
		*(ulong*)GetRendersLeftLink(tree) = *(ulong*)GetRendersHeadSlot((NativeInterop.WideBlock54*)tree);
		*(ulong*)GetRendersRightLink(tree) = *(ulong*)GetRendersHeadSlot((NativeInterop.WideBlock54*)tree);
		*(ulong*)RendersSizeSlot((NativeInterop.WideBlock54*)tree) = 0uL;
	}

	internal unsafe static ulong GetRendersSize(NativeInterop.TreeContainerB* tree)
	{
		// Reads the renders element count as a 64-bit value. ResetRendersTree sets it to 0.
		ulong result = (ulong)(*(ulong*)RendersSizeValue((NativeInterop.WideBlock54*)tree));
		return result;
	}

	internal unsafe static NativeInterop.Block8Part10* CopyRendersTree(NativeInterop.TreeContainerB* tree, NativeInterop.Block8Part10* Result)
	{
		// Places the iterator on the head node, the position after the last element.
		InitRendersIterator(Result, *GetRendersHeadSlot((NativeInterop.WideBlock54*)tree), GetRendersListHead((NativeInterop.WideBlock54*)tree));
		NativeInterop.Block8Part10* result = Result;
		return result;
	}

	internal unsafe static NativeInterop.Block8Part10* CopyRendersTreeLeft(NativeInterop.TreeContainerB* tree, NativeInterop.Block8Part10* Result)
	{
		// Starts at the head's left link. After ResetRendersTree that link is the head, so an
		// empty tree gives an iterator equal to the one from CopyRendersTree.
		InitRendersIterator(Result, *GetRendersLeftLink(tree), GetRendersListHead((NativeInterop.WideBlock54*)tree));
		NativeInterop.Block8Part10* result = Result;
		return result;
	}

	internal unsafe static PRILENOR.Renders* GetRendersPointer(RendersPtr* @this)
	{
		// Reads the slot's first 8 bytes as the raw Renders pointer without calling it.
		// GetRendersPointerAlt below is identical.
		PRILENOR.Renders* result = (PRILENOR.Renders*)(*(ulong*)@this);
		return result;
	}

	internal unsafe static PRILENOR.Renders* GetRendersPointerAlt(RendersPtr* @this)
	{
		PRILENOR.Renders* result = (PRILENOR.Renders*)(*(ulong*)@this);
		return result;
	}

	internal unsafe static void ResetRendersRef(RendersPtr* @this)
	{
		// The release call gets the slot while it still holds the old pointer, and the zero is
		// written only after that call returns.
		ReleaseRendersInterface(@this);
		*(ulong*)@this = 0uL;
	}

	internal unsafe static void SetRendersRef(RendersPtr* @this, PRILENOR.Renders* IP)
	{
		// A null IP leaves the slot as it was. A non-null IP is stored with no call on any object.
		if (IP != null)
		{
			*(PRILENOR.Renders**)@this = IP;
		}
	}

	/// <summary>
	/// The body is empty; the slot is not read or changed.
	/// </summary>
	internal static unsafe void ReleaseRendersRef(RendersPtr* pointer)
	{
	}

	internal unsafe static NativeInterop.Block40Part72* GetRendersNodeValue(NativeInterop.EightByteRecord56* @this)
	{
		NativeInterop.Block40Part72* result = *(NativeInterop.Block40Part72**)@this;
		return result;
	}

	internal unsafe static NativeInterop.EightByteRecord56* NormalizeRendersHead(NativeInterop.EightByteRecord56* @this)
	{
		// The same forward step as NormalizeHead: an iterator on the head stays there, a real
		// right child leads to that subtree's leftmost node, and otherwise the iterator climbs.
		if (*RendersNodeNilFlag(*(NativeInterop.Block40Part72**)@this) == 0L)
		{
			if (*RendersNodeNilFlag(*RendersNodeRightSlot(*(NativeInterop.Block40Part72**)@this)) == 0L)
			{
				*(NativeInterop.Block40Part72**)@this = FindRendersMinNode(*RendersNodeRightSlot(*(NativeInterop.Block40Part72**)@this));
			}
			else
			{
				NativeInterop.Block40Part72* pSelf;
				while (true)
				{
					pSelf = *RendersNodeParentSlot(*(NativeInterop.Block40Part72**)@this);
					// Stops at the head or when the cursor is not the parent's right child. The
					// parent is then taken without any further check.
					if (*RendersNodeNilFlag(pSelf) != 0L || *(NativeInterop.Block40Part72**)@this != *RendersNodeRightSlot(pSelf))
					{
						break;
					}
					*(NativeInterop.Block40Part72**)@this = pSelf;
				}
				*(NativeInterop.Block40Part72**)@this = pSelf;
			}
		}
		NativeInterop.EightByteRecord56* result = @this;
		return result;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsEqualRenders(NativeInterop.Block8Part10* @this, NativeInterop.Block8Part10* _Right)
	{
		// Compares only the node pointers held in the first 8 bytes.
		bool result = *(ulong*)@this == *(ulong*)_Right;
		return result;
	}

	internal unsafe static NativeInterop.Block8Part10* InitRendersIterator(NativeInterop.Block8Part10* @this, NativeInterop.Block40Part72* _Pnode, NativeInterop.ListBaseB* _Plist)
	{
		InitRendersNodeIterator((NativeInterop.EightByteRecord56*)@this, _Pnode, _Plist);
		return @this;
	}

	internal unsafe static NativeInterop.Block40Part72** GetRendersHeadSlot(NativeInterop.WideBlock54* @this)
	{
		// Recasts the list view as the slot that holds the head node pointer.
		NativeInterop.Block40Part72** result = (NativeInterop.Block40Part72**)GetRendersListHead(@this);
		return result;
	}

	internal unsafe static NativeInterop.ListBaseB* GetRendersListHead(NativeInterop.WideBlock54* @this)
	{
		// CastToRendersBase is a plain cast, and CastToRendersList is a plain cast too, so the
		// list view is the container's address.
		NativeInterop.ListBaseB* result = CastToRendersList(CastToRendersBase((NativeInterop.NativeBlock134*)@this));
		return result;
	}

	internal unsafe static NativeInterop.HeadRefB* GetRendersHeadIterator(NativeInterop.WideBlock54* @this)
	{
		NativeInterop.HeadRefB* result = CastToRendersIterator((NativeInterop.NativeBlock134*)@this);
		return result;
	}

	internal unsafe static void FreeRendersNodes(NativeInterop.WideBlock54* @this)
	{
		// Frees only the head node. The element nodes hang from the head's parent slot, so they
		// must already have been freed.
		DestroyRendersNodeChildren(@this, *GetRendersHeadSlot(@this));
	}

	internal unsafe static RendersPtr** FindRendersKeySlot(NativeInterop.TreeContainerB* tree, NativeInterop.Block40Part72* _Pnode)
	{
		// Takes the node's value address and passes it to KeyRefOf with the tree to get the key
		// slot used by the lower-bound search.
		RendersPtr** result = KeyRefOf(tree, GetRendersKeyRef(_Pnode));
		return result;
	}

	internal unsafe static NativeInterop.Block40Part72** GetRendersRootLink(NativeInterop.TreeContainerB* tree)
	{
		// The root pointer is the head node's parent slot.
		NativeInterop.Block40Part72** result = ParentSlot(*GetRendersHeadSlotPtr((NativeInterop.WideBlock54*)tree));
		return result;
	}

	internal unsafe static NativeInterop.Block40Part72** GetRendersRightLink(NativeInterop.TreeContainerB* tree)
	{
		NativeInterop.Block40Part72** result = RightSlot(*GetRendersHeadSlotPtr((NativeInterop.WideBlock54*)tree));
		return result;
	}

	internal unsafe static NativeInterop.Block40Part72** GetRendersLeftLink(NativeInterop.TreeContainerB* tree)
	{
		NativeInterop.Block40Part72** result = LeftSlot(*GetRendersHeadSlotPtr((NativeInterop.WideBlock54*)tree));
		return result;
	}

	/// <summary>
	/// Recurses into RightSlot subtrees and walks LeftSlot in a loop, stopping at nodes whose nil
	/// flag is set. The next node is read before the current one is freed.
	/// </summary>
	internal unsafe static void DestroyRendersTree(NativeInterop.TreeContainerB* tree, NativeInterop.Block40Part72* _Rootnode)
	{
		NativeInterop.Block40Part72* pSelf = _Rootnode;
		while (*IsNilFlag(pSelf) == 0L)
		{
			// Recursion happens only for RightSlot subtrees, so the stack depth grows with the
			// number of right steps, not with the total node count.
			DestroyRendersTree(tree, *RightSlot(pSelf));
			pSelf = *LeftSlot(pSelf);
			// The key and then the node block are freed for _Rootnode, which is the node the loop
			// just left; pSelf already holds its LeftSlot child.
			DestroyKey(GetRendersAllocator((NativeInterop.WideBlock54*)tree), KeyRefCopy(GetRendersKeyRef(_Rootnode)));
			FreeRendersNodeBlock(GetRendersAllocator((NativeInterop.WideBlock54*)tree), _Rootnode, 1uL);
			_Rootnode = pSelf;
		}
	}

	internal unsafe static NativeInterop.RecordBlock053* InsertRendersKeyed(NativeInterop.TreeContainerB* tree, NativeInterop.RecordBlock053* Result, RendersPtr** _Keyval)
	{
		// InsertUniqueRendersKey writes its outcome into the caller's Result, which is returned
		// unchanged.
		InsertUniqueRendersKey(tree, Result, _Keyval);
		NativeInterop.RecordBlock053* result = Result;
		return result;
	}

	internal unsafe static NativeInterop.Block8Part10* LowerBoundRenders(NativeInterop.TreeContainerB* tree, NativeInterop.Block8Part10* Result, RendersPtr** _Keyval)
	{
		// Wraps the node LowerBoundNode finds for this TreeContainerB and key in Result, tied to
		// the renders list head.
		InitRendersIterator(Result, LowerBoundNode(tree, _Keyval), GetRendersListHead((NativeInterop.WideBlock54*)tree));
		NativeInterop.Block8Part10* result = Result;
		return result;
	}

	internal unsafe static NativeInterop.TreeContainerB* InitRendersHeadRef(NativeInterop.TreeContainerB* tree, NativeInterop.HeadRefB* _Parg)
	{
		InitRendersTreeHead((NativeInterop.WideBlock54*)tree, _Parg);
		return tree;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsRendersLess(NativeInterop.HeadRefB* @this, RendersPtr** _Left, RendersPtr** _Right)
	{
		// Orders keys by the raw 64-bit value of the stored RendersPtr pointers. @this is not
		// read.
		bool result = *(ulong*)_Left < *(ulong*)_Right;
		return result;
	}

	internal unsafe static NativeInterop.EightByteRecord56* InitRendersNodeIterator(NativeInterop.EightByteRecord56* @this, NativeInterop.Block40Part72* _Pnode, NativeInterop.ListBaseB* _Plist)
	{
		*(NativeInterop.Block40Part72**)@this = _Pnode;
		InitIteratorBase((NativeInterop._Iterator_base0*)@this, _Plist);
		return @this;
	}

	internal unsafe static NativeInterop.NativeBlock044* CastToRendersBase(NativeInterop.NativeBlock134* @this)
	{
		NativeInterop.NativeBlock044* result = (NativeInterop.NativeBlock044*)@this;
		return result;
	}

	internal unsafe static NativeInterop.HeadRefB* CastToRendersIterator(NativeInterop.NativeBlock134* @this)
	{
		NativeInterop.HeadRefB* result = (NativeInterop.HeadRefB*)@this;
		return result;
	}

	internal unsafe static NativeInterop.ListBaseB* CastToRendersList(NativeInterop.NativeBlock044* @this)
	{
		NativeInterop.ListBaseB* result = (NativeInterop.ListBaseB*)@this;
		return result;
	}

	internal unsafe static NativeInterop.Block40Part72* FindRendersMinNode(NativeInterop.Block40Part72* _Pnode)
	{
		// Follows the NodeAsSlot link while the node there has a clear nil flag, and returns the
		// last real node on that path.
		while (*RendersNodeNilFlag(*NodeAsSlot(_Pnode)) == 0L)
		{
			_Pnode = *NodeAsSlot(_Pnode);
		}
		NativeInterop.Block40Part72* result = _Pnode;
		return result;
	}

	internal unsafe static void FreeRendersNodeBlock(NativeInterop.NodeAllocatorB* @this, NativeInterop.Block40Part72* _Ptr, ulong _Count)
	{
		FreeNodes((NativeInterop.NodeAllocatorCoreB*)@this, _Ptr, _Count);
	}

	internal unsafe static NativeInterop.Block40Part72** GetRendersHeadSlotPtr(NativeInterop.WideBlock54* @this)
	{
		// Recasts the list view from GetRendersListPtr as the slot holding the head node pointer.
		NativeInterop.Block40Part72** result = (NativeInterop.Block40Part72**)GetRendersListPtr(@this);
		return result;
	}

	internal unsafe static NativeInterop.ListBaseB* GetRendersListPtr(NativeInterop.WideBlock54* @this)
	{
		NativeInterop.ListBaseB* result = CastToHeadData(CastToHead((NativeInterop.NativeBlock134*)@this));
		return result;
	}

	internal unsafe static NativeInterop.NodeAllocatorB* GetRendersAllocator(NativeInterop.WideBlock54* @this)
	{
		NativeInterop.NodeAllocatorB* result = CastToSentinel(CastToRendersBase((NativeInterop.NativeBlock134*)@this));
		return result;
	}

	internal unsafe static void DestroyRendersNodeChildren(NativeInterop.WideBlock54* @this, NativeInterop.Block40Part72* _Pnode)
	{
		// Handles the left, parent and right slots of _Pnode, and then returns the single node
		// block with a count of 1. The slot addresses come from _Pnode, so they are used before
		// the block is freed.
		FreeSlot(GetRendersAllocator(@this), SlotCopy(LeftSlot(_Pnode)));
		FreeSlot(GetRendersAllocator(@this), SlotCopy(ParentSlot(_Pnode)));
		FreeSlot(GetRendersAllocator(@this), SlotCopy(RightSlot(_Pnode)));
		FreeRendersNodeBlock(GetRendersAllocator(@this), _Pnode, 1uL);
	}

	internal unsafe static RendersPtr** GetRendersKeyRef(NativeInterop.Block40Part72* _Pnode)
	{
		// The key address is the node's value field, found by RendersNodeValueOf.
		RendersPtr** result = RendersNodeValueOf(_Pnode);
		return result;
	}
}
