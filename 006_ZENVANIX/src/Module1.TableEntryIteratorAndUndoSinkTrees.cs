/*
 * Helpers for three pointer-linked trees of nodes with left, parent and right links: one of
 * Block40Part30 nodes holding tn pointers, one of 40-byte nodes keyed by ITableEntryIterator
 * pointers, and one keyed by IUndoNotifySink pointers, plus factories that wrap native pointers in
 * new managed ZENVANIX objects. Each container keeps a head-node pointer in its first 8 bytes.
 * That head's parent link leads to the topmost node, and its left and right links are reset to the
 * head itself when the tree is cleared. Iterators are records whose first 8 bytes hold the current
 * node pointer; stepping rewrites that pointer in place. Walks stop at nodes whose flag byte is
 * nonzero. Keys are ordered by comparing the stored pointer values as unsigned 64-bit numbers.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Returns its argument unchanged. DestroySubtree passes each link-slot address through it on
	/// the way to DeallocateNode.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part30** ForwardNodeRef(NativeInterop.Block40Part30** _Val)
	{
		NativeInterop.Block40Part30** _Result = _Val;
		return _Result;
	}
	/// <summary>
	/// Casts the tz allocator view to ua and hands the slot to ReleaseNodeBlock. That chain ends in
	/// ReleaseNodeBlockRaw, whose body is empty, so the slot's pointer value stays as it was and no
	/// memory is freed by this call.
	/// </summary>
	internal unsafe static void DeallocateNode(NativeInterop.tz* _this, NativeInterop.Block40Part30** _Ptr)
	{
		ReleaseNodeBlock((NativeInterop.ua*)_this, _Ptr);
	}
	/// <summary>
	/// _Val1 is passed through ForwardValueHead and the result is dropped, so only _Result is set
	/// up. ResetHeadState runs first on the allocator view, then InitTreeData on the same address.
	/// The tag arguments carry no data that is read here; _Result is returned so calls can be
	/// chained.
	/// </summary>
	internal unsafe static NativeInterop.NativeBlock092* ConstructHeadNode(NativeInterop.NativeBlock092* _Result, NativeInterop._One_then_variadic_args_t __unnamed000, NativeInterop.tv* _Val1, NativeInterop._Zero_then_variadic_args_t* _Rest)
	{
		ForwardValueHead(_Val1);
		ResetHeadState((NativeInterop.NativeBlock002*)_Result, *IdentityZeroTag(_Rest));
		return _Result;
	}
	/// <summary>
	/// Copies the 8-byte node pointer held at _Rx into the slot at _Ptr. It goes through
	/// AllocateNodeFrom and AllocateNodeCopy, and the allocator pointer is only recast on the way.
	/// </summary>
	internal unsafe static void ConstructNodeAt(NativeInterop.tz* _this, NativeInterop.Block40Part30** _Ptr, NativeInterop.Block40Part30** _Rx)
	{
		AllocateNodeFrom((NativeInterop.ua*)_this, _Ptr, ForwardConstNodeRef(_Rx));
	}
	/// <summary>
	/// Key order for the tn tree. The container is reinterpreted as its value head through two
	/// plain casts with no offset, and IsKeyLess decides. The U1 attribute marshals the result as a
	/// single byte.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareKeys(NativeInterop.tq* _this, tn** _Left, tn** _Right)
	{
		bool _Result = IsKeyLess(AsValueHead((NativeInterop.WideBlock12*)_this), _Left, _Right);
		return _Result;
	}
	/// <summary>
	/// Both steps are pointer casts, so the returned tv pointer has the same address as the
	/// container passed in.
	/// </summary>
	internal unsafe static NativeInterop.tv* AsValueHead(NativeInterop.WideBlock12* _this)
	{
		NativeInterop.tv* _Result = AsValueHeadCast((NativeInterop.NativeBlock092*)_this);
		return _Result;
	}
	internal unsafe static NativeInterop.tv* AsValueHeadCast(NativeInterop.NativeBlock092* _this)
	{
		NativeInterop.tv* _Result = (NativeInterop.tv*)_this;
		return _Result;
	}
	/// <summary>
	/// Forwards to ReleaseNodeSlot, whose body is empty. Releasing a tn slot therefore leaves the
	/// slot and its contents untouched.
	/// </summary>
	internal unsafe static void ReleaseNodeStorage(NativeInterop.ua* _Al, tn** _Ptr)
	{
		ReleaseNodeSlot(_Al, _Ptr);
	}
	internal unsafe static void ReleaseNodeBlock(NativeInterop.ua* _Al, NativeInterop.Block40Part30** _Ptr)
	{
		ReleaseNodeBlockRaw(_Al, _Ptr);
	}
	internal unsafe static NativeInterop.tv* ForwardValueHead(NativeInterop.tv* _Arg)
	{
		NativeInterop.tv* _Result = _Arg;
		return _Result;
	}
	/// <summary>
	/// ClearNodeHead only passes the pointer through IdentityNode, so the real work is InitTreeData
	/// on the same address, viewed as SixteenByteRecord30. The zero tag is not read.
	/// </summary>
	internal unsafe static NativeInterop.NativeBlock002* ResetHeadState(NativeInterop.NativeBlock002* _Result, NativeInterop._Zero_then_variadic_args_t __unnamed000)
	{
		ClearNodeHead((NativeInterop.tz*)_Result);
		InitTreeData((NativeInterop.SixteenByteRecord30*)_Result);
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part30** ForwardConstNodeRef(NativeInterop.Block40Part30** _Arg)
	{
		NativeInterop.Block40Part30** _Result = _Arg;
		return _Result;
	}
	/// <summary>
	/// The allocator is not used for allocation here. The call ends in a placement copy of one
	/// pointer into storage that already exists at _Ptr.
	/// </summary>
	internal unsafe static void AllocateNodeFrom(NativeInterop.ua* _Al, NativeInterop.Block40Part30** _Ptr, NativeInterop.Block40Part30** _Val)
	{
		AllocateNodeCopy(_Al, _Ptr, ForwardConstNodeRef(_Val));
	}
	/// <summary>
	/// The wrapper record is reinterpreted as EightByteRecord14 at the same address.
	/// IncrementIterator rewrites its first 8 bytes in place, and the same pointer is returned so
	/// the call can sit inside an expression.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock30* IncrementIteratorValue(NativeInterop.NarrowBlock30* _this)
	{
		IncrementIterator((NativeInterop.EightByteRecord14*)_this);
		NativeInterop.NarrowBlock30* _Result = _this;
		return _Result;
	}
	/// <summary>
	/// Nothing is cleared: IdentityNode returns its argument, and the pointer comes back unchanged.
	/// </summary>
	internal unsafe static NativeInterop.tz* ClearNodeHead(NativeInterop.tz* _Result)
	{
		IdentityNode((NativeInterop.ua*)_Result);
		return _Result;
	}
	/// <summary>
	/// The body is empty, so no node or value in the tq container is released by this call.
	/// </summary>
	internal unsafe static void NoOpDestroy(NativeInterop.tq* _this, NativeInterop.NilTag __unnamed000)
	{

	}
	/// <summary>
	/// Advances the iterator in place along its node's links and returns the same record. A nonzero
	/// byte from IsNilFlag marks a node the walk does not descend through. From such a node the iterator
	/// moves to LeftLink's node. Otherwise it either descends from RightLink's node with MinNode, or climbs while
	/// it sits in its parent's RightLink link.
	/// </summary>
	internal unsafe static NativeInterop.EightByteRecord14* IncrementIterator(NativeInterop.EightByteRecord14* _this)
	{
		// Declared outside the loop because the step after the climb uses the last parent that was
		// read.
		NativeInterop.Block40Part30* _S;
		// The record's first 8 bytes are the current node pointer. When that node's flag byte is
		// nonzero, the iterator moves straight to the node in its LeftLink slot and none of the
		// other branches run.
		if (*IsNilFlag(*(NativeInterop.Block40Part30**)_this) != 0)
			*(NativeInterop.Block40Part30**)_this = *LeftLink(*(NativeInterop.Block40Part30**)_this);
		else
		{
			// If the RightLink node is unflagged, the next position is MinNode of that subtree.
			// For example, if RightLink leads to R and R's left chain runs R→L before reaching a
			// flagged node, the iterator lands on L.
			if (*IsNilFlag(*RightLink(*(NativeInterop.Block40Part30**)_this)) == 0)
				*(NativeInterop.Block40Part30**)_this = MinNode(*RightLink(*(NativeInterop.Block40Part30**)_this));
			else
			{
				// Climb example: A is the RightLink child of B, B is the RightLink child of C, and
				// C is not its parent P's RightLink child. The loop moves A→B→C, reads _S = P,
				// stops, and the step below sets the iterator to P.
				while (true)
				{
					_S = *ParentLink(*(NativeInterop.Block40Part30**)_this);
					// Stops at the first ancestor that is flagged, or whose RightLink link is not the
					// current node.
					if (*IsNilFlag(_S) != 0 || *(NativeInterop.Block40Part30**)_this != *RightLink(_S))
						break;
					*(NativeInterop.Block40Part30**)_this = _S;
				}
				// Moves to _S, the ancestor read when the climb stopped. When the climb stopped
				// because _S's flag byte is nonzero, the iterator ends on that flagged node.
				if (*IsNilFlag(*(NativeInterop.Block40Part30**)_this) == 0)
					*(NativeInterop.Block40Part30**)_this = _S;
			}
		}
		// Returns the same record that was advanced in place, not a copy.
		NativeInterop.EightByteRecord14* _Result = _this;
		return _Result;
	}
	/// <summary>
	/// Returns its argument; ClearNodeHead and the allocator casts depend on no address change
	/// happening here.
	/// </summary>
	internal unsafe static NativeInterop.ua* IdentityNode(NativeInterop.ua* _this)
	{
		return _this;
	}
	internal unsafe static tn** ForwardTnSlot(tn** _Arg)
	{
		tn** _Result = _Arg;
		return _Result;
	}
	/// <summary>
	/// The body is empty, so the pointer stored in the tn slot is neither read nor changed.
	/// </summary>
	internal unsafe static void ReleaseNodeSlot(NativeInterop.ua* _Al, tn** _Ptr)
	{
	}
	internal unsafe static NativeInterop.NarrowBlock30* ForwardIteratorArg(NativeInterop.NarrowBlock30* _Arg)
	{
		NativeInterop.NarrowBlock30* _Result = _Arg;
		return _Result;
	}
	/// <summary>
	/// The body is empty, so DeallocateNode and ReleaseNodeBlock leave the link slot as it is.
	/// </summary>
	internal unsafe static void ReleaseNodeBlockRaw(NativeInterop.ua* _Al, NativeInterop.Block40Part30** _Ptr)
	{
	}
	/// <summary>
	/// PlacementNew is asked for 8 bytes at _Ptr. If it yields a non-null address, the pointer
	/// value at _Val is copied there as a raw long. If it yields null, nothing is written. The copy
	/// is a plain 8-byte write, and no method on the pointed-to node is called.
	/// </summary>
	internal unsafe static void AllocateNodeCopy(NativeInterop.ua* _Al, NativeInterop.Block40Part30** _Ptr, NativeInterop.Block40Part30** _Val)
	{
		NativeInterop.Block40Part30** _StaticCast2 = (NativeInterop.Block40Part30**)PlacementNew(8UL, (void*)_Ptr);
		NativeInterop.Block40Part30** _Result;
		if (_StaticCast2 != null)
		{
			*(long*)_StaticCast2 = *(long*)ForwardConstNodeRef(_Val);
			_Result = _StaticCast2;
		}
		else
			_Result = (NativeInterop.Block40Part30**)0L;
	}
	/// <summary>
	/// A default NilTag is built only to match the parameter list of GetMaxSizeFromAllocator, which
	/// never reads it. The chain ends in the fixed value from ComputeMaxNodeCount.
	/// </summary>
	internal unsafe static ulong GetMaxSize(NativeInterop.tq* _this)
	{
		ulong _Result;
		NativeInterop.NilTag _Val = default;
		_Result = GetMaxSizeFromAllocator(AsAllocatorHead((NativeInterop.WideBlock12*)_this), _Val);
		return _Result;
	}
	internal unsafe static ulong GetMaxSizeFromAllocator(NativeInterop.tz* _this, NativeInterop.NilTag __unnamed000)
	{
		ulong _Result = GetAllocatorMaxSize((NativeInterop.ua*)_this);
		return _Result;
	}
	/// <summary>
	/// The container is cast to NativeBlock092, passed through AsNativeBlock002, and the result is
	/// then cast to tz.
	/// </summary>
	internal unsafe static NativeInterop.tz* AsAllocatorHead(NativeInterop.WideBlock12* _this)
	{
		NativeInterop.tz* _Result = AsAllocatorHeadCast(AsNativeBlock002((NativeInterop.NativeBlock092*)_this));
		return _Result;
	}
	internal unsafe static NativeInterop.tz* AsAllocatorHeadCast(NativeInterop.NativeBlock002* _this)
	{
		NativeInterop.tz* _Result = (NativeInterop.tz*)_this;
		return _Result;
	}
	internal unsafe static ulong GetAllocatorMaxSize(NativeInterop.ua* _Al)
	{
		ulong _Result = ComputeMaxNodeCount(_Al);
		return _Result;
	}
	/// <summary>
	/// Returns the same fixed constant on every call; the allocator argument is not read.
	/// </summary>
	internal unsafe static ulong ComputeMaxNodeCount(NativeInterop.ua* _Al)
	{
		return 461168601842738790uL;
	}
	/// <summary>
	/// Builds a node holding a copy of the tn value at _Val through BuyNode and returns that node.
	/// The tag is not read.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part30* EmplaceNodeValue(NativeInterop.tq* _this, NativeInterop.NilTag __unnamed000, tn** _Val)
	{
		NativeInterop.Block40Part30* _Result = BuyNode((NativeInterop.WideBlock12*)_this, ForwardTnSlot(_Val));
		return _Result;
	}
	internal unsafe static NativeInterop.NarrowBlock30* ForwardIteratorPtr(NativeInterop.NarrowBlock30* _Arg)
	{
		NativeInterop.NarrowBlock30* _Result = _Arg;
		return _Result;
	}
	/// <summary>
	/// Same pattern for the other node type. The three link slots go through DeallocateNode, whose
	/// release step is empty, and then FreeNodes frees one node.
	/// </summary>
	internal unsafe static void DestroySubtree(NativeInterop.WideBlock12* _this, NativeInterop.Block40Part30* _Pnode)
	{
		// The link-slot addresses lie inside _Pnode, so all three are handed over before FreeNodes
		// releases the node. AsNodeAllocator is evaluated again for each call, on the same
		// container.
		DeallocateNode(AsNodeAllocator(_this), ForwardNodeRef(LeftLink(_Pnode)));
		DeallocateNode(AsNodeAllocator(_this), ForwardNodeRef(ParentLink(_Pnode)));
		DeallocateNode(AsNodeAllocator(_this), ForwardNodeRef(RightLink(_Pnode)));
		// Releases exactly one node. Nodes reached through the three links are not visited, so any
		// children must be released separately.
		FreeNodes(AsNodeAllocator(_this), _Pnode, 1UL);
	}
	/// <summary>
	/// Copies one tn pointer from _Rx into _Ptr through two forwarding layers. The allocator is
	/// only recast along the way.
	/// </summary>
	internal unsafe static void ConstructNodeValue(NativeInterop.tz* _this, tn** _Ptr, tn** _Rx)
	{
		ConstructNodeValueAlloc((NativeInterop.ua*)_this, _Ptr, ForwardTnSlot(_Rx));
	}
	internal unsafe static void ConstructNodeValueAlloc(NativeInterop.ua* _Al, tn** _Ptr, tn** _Rx)
	{
		ConstructNodeValueRaw(_Al, _Ptr, ForwardTnSlot(_Rx));
	}
	/// <summary>
	/// The same placement copy as AllocateNodeCopy, applied to a tn slot. The 8 bytes at _Val are
	/// written to _Ptr only when PlacementNew returns a non-null address.
	/// </summary>
	internal unsafe static void ConstructNodeValueRaw(NativeInterop.ua* _Al, tn** _Ptr, tn** _Val)
	{
		tn** _StaticCast2 = (tn**)PlacementNew(8UL, (void*)_Ptr);
		tn** _Result;
		if (_StaticCast2 != null)
		{
			*(long*)_StaticCast2 = *(long*)ForwardTnSlot(_Val);
			_Result = _StaticCast2;
		}
		else
			_Result = (tn**)0L;
	}

	#region "Cluster 3"
	/// <summary>
	/// Each call builds a new managed TableEntryIterator around pObj and bXApp and returns it; a
	/// new object is made even when the same pObj is passed again. The local copies do not change
	/// the value returned.
	/// </summary>
	internal unsafe static ZENVANIX.TableEntryIterator CreateTableEntryIterator(PRILENOR.ITableEntryIterator* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		ZENVANIX.TableEntryIterator _result = null;
		_result = new ZENVANIX.TableEntryIterator(pObj, bXApp);
		ZENVANIX.TableEntryIterator _Result = _result;
		return _Result;
	}

	#endregion
	#region "Cluster 4"
	/// <summary>
	/// The negation of NodesEqual: true exactly when the two iterators' first 8 bytes, their node
	/// pointers, differ.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NodesNotEqual(NativeInterop.NarrowBlock38* _this, NativeInterop.NarrowBlock38* _Right)
	{
		short _StaticCast9;
		if (NodesEqual(_this, _Right))
			_StaticCast9 = 0;
		else
			_StaticCast9 = 1;
		bool _Result = _StaticCast9 != 0;
		return _Result;
	}
	/// <summary>
	/// Advances the iterator in place through NormalizeHeadPointer and returns the same pointer.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock38* NormalizeHeadNode(NativeInterop.NarrowBlock38* _this)
	{
		NormalizeHeadPointer((NativeInterop.EightByteRecord22*)_this);
		NativeInterop.NarrowBlock38* _Result = _this;
		return _Result;
	}
	/// <summary>
	/// Reads the node pointer from the iterator's first 8 bytes and returns the address of that
	/// node's value slot. The iterator has to sit on a real node, because the pointer is used
	/// immediately.
	/// </summary>
	internal unsafe static TableEntryIteratorSlot** GetRootPointer(NativeInterop.NarrowBlock38* _this)
	{
		TableEntryIteratorSlot** _Result = NodeValueSlot(*(NativeInterop.Block40Part38**)_this);
		return _Result;
	}
	/// <summary>
	/// Empties the tree and returns the head to its empty shape. The erase has to run first,
	/// because it starts from the node in GetHeadParentSlot, which the next lines overwrite.
	/// Afterwards all three head links hold the value of the container's first slot, and the 8-byte
	/// field at SizeSlot is zero.
	/// </summary>
	internal unsafe static void ResetTreeHeader(NativeInterop.TableEntryIteratorTree* _this)
	{
		// GetHeadParentSlot, GetHeadSlot and the slot getters below all read the head pointer from
		// the container's first 8 bytes. Nothing in this method changes those bytes, so every line
		// addresses the same head node.
		EraseSubtreeRecursive(_this, *GetHeadParentSlot(_this));
		*GetHeadParentSlot(_this) = *GetHeadSlot((NativeInterop.WideBlock20*)_this);
		*GetHeadLeftSlot(_this) = *GetHeadSlot((NativeInterop.WideBlock20*)_this);
		*GetHeadRightSlot(_this) = *GetHeadSlot((NativeInterop.WideBlock20*)_this);
		*(long*)SizeSlot((NativeInterop.WideBlock20*)_this) = 0;
	}
	internal unsafe static ulong GetTreeSize(NativeInterop.TableEntryIteratorTree* _this)
	{
		// The 8-byte count is read as a signed long and cast to ulong, so its bit pattern carries
		// over unchanged.
		ulong _Result = (ulong)(*(long*)SizeSlot((NativeInterop.WideBlock20*)_this));
		return _Result;
	}
	internal unsafe static NativeInterop.NarrowBlock38* LowerBoundFromRoot(NativeInterop.TableEntryIteratorTree* _this, NativeInterop.NarrowBlock38* _S)
	{
		// Places _S on the head node taken from the first slot. The container view from
		// GetListAllocator becomes the iterator's owner through InitIteratorBase.
		InitNodeIterator(_S, *GetHeadSlot((NativeInterop.WideBlock20*)_this), GetListAllocator((NativeInterop.WideBlock20*)_this));
		NativeInterop.NarrowBlock38* _Result = _S;
		return _Result;
	}
	internal unsafe static NativeInterop.NarrowBlock38* UpperBoundFromRoot(NativeInterop.TableEntryIteratorTree* _this, NativeInterop.NarrowBlock38* _S)
	{
		// Places _S on the node held in GetHeadLeftSlot.
		InitNodeIterator(_S, *GetHeadLeftSlot(_this), GetListAllocator((NativeInterop.WideBlock20*)_this));
		NativeInterop.NarrowBlock38* _Result = _S;
		return _Result;
	}
	/// <summary>
	/// Reads the slot's first 8 bytes as the interface pointer. GetIteratorTarget reads the same
	/// bytes, so both return the same value.
	/// </summary>
	internal unsafe static PRILENOR.ITableEntryIterator* GetIteratorPointer(TableEntryIteratorSlot* _this)
	{
		PRILENOR.ITableEntryIterator* _Result = *(PRILENOR.ITableEntryIterator**)_this;
		return _Result;
	}
	internal unsafe static PRILENOR.ITableEntryIterator* GetIteratorTarget(TableEntryIteratorSlot* _this)
	{
		PRILENOR.ITableEntryIterator* _Result = *(PRILENOR.ITableEntryIterator**)_this;
		return _Result;
	}
	internal unsafe static void ResetIterator(TableEntryIteratorSlot* _this)
	{
		// ReleaseComSlot runs while the slot still holds the old pointer. The slot is zeroed afterwards, so
		// later reads through GetIteratorPointer return null.
		ReleaseComSlot(_this);
		*(long*)_this = 0;
	}
	/// <summary>
	/// A null IP leaves the slot unchanged. A non-null IP is written as is, and the value
	/// previously in the slot is simply overwritten.
	/// </summary>
	internal unsafe static void SetIteratorIfNonNull(TableEntryIteratorSlot* _this, PRILENOR.ITableEntryIterator* IP)
	{
		if (IP != null)
			*(PRILENOR.ITableEntryIterator**)_this = IP;
	}
	/// <summary>
	/// The body is empty, so the slot and its pointer are left as they were.
	/// </summary>
	internal unsafe static void NoOpRelease(TableEntryIteratorSlot* _this)
	{

	}
	/// <summary>
	/// Returns the node pointer held in the iterator's first 8 bytes.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part38* GetNodeHead(NativeInterop.EightByteRecord22* _this)
	{
		NativeInterop.Block40Part38* _Result = *(NativeInterop.Block40Part38**)_this;
		return _Result;
	}
	/// <summary>
	/// Same in-place walk as IncrementIterator, but over IsNilFlag, RightLink and ParentLink. A flagged node is left
	/// where it is, which is why the first branch is empty.
	/// </summary>
	internal unsafe static NativeInterop.EightByteRecord22* NormalizeHeadPointer(NativeInterop.EightByteRecord22* _this)
	{
		// Holds the parent last read by the climb, because the final assignment after the loop
		// uses it.
		NativeInterop.Block40Part38* _S;
		if (*IsNilFlag(*(NativeInterop.Block40Part38**)_this) != 0)
		{

		}
		else if (*IsNilFlag(*RightLink(*(NativeInterop.Block40Part38**)_this)) == 0)
			*(NativeInterop.Block40Part38**)_this = FindLeftmostNode(*RightLink(*(NativeInterop.Block40Part38**)_this));
		else
		{
			// Climbs while the current node is its parent's RightLink link. The ancestor where the climb
			// ends is then always taken. NormalizeHeadPointerAlt checks the stopping node first;
			// this one does not.
			while (true)
			{
				_S = *ParentLink(*(NativeInterop.Block40Part38**)_this);
				if (*IsNilFlag(_S) != 0 || *(NativeInterop.Block40Part38**)_this != *RightLink(_S))
					break;
				*(NativeInterop.Block40Part38**)_this = _S;
			}
			*(NativeInterop.Block40Part38**)_this = _S;
		}
		// Returns the same record; callers read the new position from its first 8 bytes.
		NativeInterop.EightByteRecord22* _Result = _this;
		return _Result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NodesEqual(NativeInterop.NarrowBlock38* _this, NativeInterop.NarrowBlock38* _Right)
	{
		short _StaticCast8;
		// Only the first 8 bytes, the node pointers, are compared. The owner set by
		// InitIteratorBase is not part of the test, so two iterators on the same node with
		// different owners compare equal.
		if (*(long*)_this == *(long*)_Right)
			_StaticCast8 = 1;
		else
			_StaticCast8 = 0;
		bool _Result = _StaticCast8 != 0;
		return _Result;
	}
	/// <summary>
	/// Sets the node pointer and then the owner through InitIteratorNode, and returns _this so
	/// calls can be chained.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock38* InitNodeIterator(NativeInterop.NarrowBlock38* _this, NativeInterop.Block40Part38* _Pnode, NativeInterop.SixteenByteRecord38* _Plist)
	{
		InitIteratorNode((NativeInterop.EightByteRecord22*)_this, _Pnode, _Plist);
		return _this;
	}
	/// <summary>
	/// A chain of plain casts, so the root slot is the first 8 bytes of the container itself.
	/// AsHeadSlot reaches the same address, so *GetHeadSlot and *AsHeadSlot always read the same
	/// value.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part38** GetHeadSlot(NativeInterop.WideBlock20* _this)
	{
		NativeInterop.Block40Part38** _Result = (NativeInterop.Block40Part38**)GetListAllocator(_this);
		return _Result;
	}
	/// <summary>
	/// Two pointer casts with no offset, so this view, GetHeadSlot and the container share one
	/// address.
	/// </summary>
	internal unsafe static NativeInterop.SixteenByteRecord38* GetListAllocator(NativeInterop.WideBlock20* _this)
	{
		NativeInterop.SixteenByteRecord38* _Result = AsListNode(AsNodeBase((NativeInterop.NativeBlock100*)_this));
		return _Result;
	}
	/// <summary>
	/// A plain cast; the comparison object starts at the container's own address.
	/// </summary>
	internal unsafe static NativeInterop.TableEntryIteratorLess* GetAllocatorBase(NativeInterop.WideBlock20* _this)
	{
		NativeInterop.TableEntryIteratorLess* _Result = AsNodeAllocator((NativeInterop.NativeBlock100*)_this);
		return _Result;
	}
	/// <summary>
	/// Frees only the head node read from the first slot. FreeNodeAndChildren does not visit that
	/// node's children, so other nodes must already have been erased, for example by
	/// ResetTreeHeader. The first slot is left holding the same pointer.
	/// </summary>
	internal unsafe static void DestroyTreeNodes(NativeInterop.WideBlock20* _this)
	{
		FreeNodeAndChildren(_this, *GetHeadSlot(_this));
	}
	/// <summary>
	/// GetKeyValueSlot returns the value slot unchanged, so the key is the whole stored value, the
	/// ITableEntryIterator pointer itself.
	/// </summary>
	internal unsafe static TableEntryIteratorSlot** GetNodeKeyPointer(NativeInterop.TableEntryIteratorTree* _this, NativeInterop.Block40Part38* _Pnode)
	{
		TableEntryIteratorSlot** _Result = GetKeyValueSlot(_this, GetNodeValueSlot(_Pnode));
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part38** GetHeadParentSlot(NativeInterop.TableEntryIteratorTree* _this)
	{
		// Reads the ParentLink link of the head node, which is the value at the container's first slot.
		NativeInterop.Block40Part38** _Result = GetParentSlot(*AsHeadSlot((NativeInterop.WideBlock20*)_this));
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part38** GetHeadRightSlot(NativeInterop.TableEntryIteratorTree* _this)
	{
		// Reads the RightLink link of the head node.
		NativeInterop.Block40Part38** _Result = GetRightChildSlot(*AsHeadSlot((NativeInterop.WideBlock20*)_this));
		return _Result;
	}
	/// <summary>
	/// GetLeftSlot resolves to the head node's offset-0 link, which GetLeftPtr reaches by casting
	/// the node address itself.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part38** GetHeadLeftSlot(NativeInterop.TableEntryIteratorTree* _this)
	{
		NativeInterop.Block40Part38** _Result = GetLeftSlot(*AsHeadSlot((NativeInterop.WideBlock20*)_this));
		return _Result;
	}
	/// <summary>
	/// Frees every node reachable from _Rootnode until it reaches a node whose IsNodeNil byte is
	/// nonzero. Recursion goes down GetRightChildSlot only. The loop handles the GetLeftSlot
	/// direction, so stack depth grows only with the GetRightChildSlot chain.
	/// </summary>
	internal unsafe static void EraseSubtreeRecursive(NativeInterop.TableEntryIteratorTree* _this, NativeInterop.Block40Part38* _Rootnode)
	{
		// _Pnode runs one step ahead along the left links, while _Rootnode names the node that is
		// freed in the current pass.
		NativeInterop.Block40Part38* _Pnode = _Rootnode;
		while (*IsNodeNil(_Pnode) == 0)
		{
			// The right subtree is cleared first, through a recursive call, while the current node
			// and its links are still valid.
			EraseSubtreeRecursive(_this, *GetRightChildSlot(_Pnode));
			// The left link is read before the node is freed; reading it after DeallocateNodes
			// would touch released memory.
			_Pnode = *GetLeftSlot(_Pnode);
			// FreeNodeRecord ends in FreeNodeKeyRaw, whose body is empty. The ITableEntryIterator
			// pointer stored in the node is therefore not released at this step.
			FreeNodeRecord(GetNodeStorage((NativeInterop.WideBlock20*)_this), ForwardSlotValue(GetNodeValueSlot(_Rootnode)));
			// Example: root R with left child L and right child S. Pass 1 recurses on S and frees
			// it, steps to L, then frees R. Pass 2 recurses on L's right link, which is flagged
			// and returns at once, frees L, and the loop ends at L's flagged left link.
			DeallocateNodes(GetNodeStorage((NativeInterop.WideBlock20*)_this), _Rootnode, 1UL);
			_Rootnode = _Pnode;
		}
	}
	/// <summary>
	/// InsertKeyCore fills _S, the result record supplied by the caller, and the same pointer is
	/// returned.
	/// </summary>
	internal unsafe static NativeInterop.TableEntryInsertResult* InsertKeyValue(NativeInterop.TableEntryIteratorTree* _this, NativeInterop.TableEntryInsertResult* _S, TableEntryIteratorSlot** _Keyval)
	{
		InsertKeyCore(_this, _S, _Keyval);
		NativeInterop.TableEntryInsertResult* _Result = _S;
		return _Result;
	}
	/// <summary>
	/// Wraps the node from FindNodeByKey in _S. When no stored key is at or above _Keyval, that
	/// node is the head, so _S sits on the head.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock38* FindKeyNode(NativeInterop.TableEntryIteratorTree* _this, NativeInterop.NarrowBlock38* _S, TableEntryIteratorSlot** _Keyval)
	{
		InitNodeIterator(_S, FindNodeByKey(_this, _Keyval), GetListAllocator((NativeInterop.WideBlock20*)_this));
		NativeInterop.NarrowBlock38* _Result = _S;
		return _Result;
	}
	/// <summary>
	/// Sets up the tree through InitTree with _Parg and returns _this for chaining.
	/// </summary>
	internal unsafe static NativeInterop.TableEntryIteratorTree* AssignAllocator(NativeInterop.TableEntryIteratorTree* _this, NativeInterop.TableEntryIteratorLess* _Parg)
	{
		InitTree((NativeInterop.WideBlock20*)_this, _Parg);
		return _this;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsNodeLessThan(NativeInterop.TableEntryIteratorLess* _this, TableEntryIteratorSlot** _Left, TableEntryIteratorSlot** _Right)
	{
		short _StaticCast3;
		// Compares the first 8 bytes of each slot as unsigned numbers. 0x10 against 0x20 gives
		// true, equal values give false, and 0x8000000000000000 ranks above 0x7FFFFFFFFFFFFFFF
		// because of the ulong cast. The comparison object is not read.
		if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
			_StaticCast3 = 1;
		else
			_StaticCast3 = 0;
		bool _Result = _StaticCast3 != 0;
		return _Result;
	}
	/// <summary>
	/// The node pointer goes into the first 8 bytes before InitIteratorBase runs on the same record
	/// with _Plist as its owner.
	/// </summary>
	internal unsafe static NativeInterop.EightByteRecord22* InitIteratorNode(NativeInterop.EightByteRecord22* _this, NativeInterop.Block40Part38* _Pnode, NativeInterop.SixteenByteRecord38* _Plist)
	{
		*(NativeInterop.Block40Part38**)_this = _Pnode;
		InitIteratorBase((NativeInterop._Iterator_base0*)_this, (void*)_Plist);
		return _this;
	}
	internal unsafe static NativeInterop.NativeBlock010* AsNodeBase(NativeInterop.NativeBlock100* _this)
	{
		NativeInterop.NativeBlock010* _Result = (NativeInterop.NativeBlock010*)_this;
		return _Result;
	}
	/// <summary>
	/// A plain cast, so the comparison object begins at the container's first byte.
	/// </summary>
	internal unsafe static NativeInterop.TableEntryIteratorLess* AsNodeAllocator(NativeInterop.NativeBlock100* _this)
	{
		NativeInterop.TableEntryIteratorLess* _Result = (NativeInterop.TableEntryIteratorLess*)_this;
		return _Result;
	}
	internal unsafe static NativeInterop.SixteenByteRecord38* AsListNode(NativeInterop.NativeBlock010* _this)
	{
		NativeInterop.SixteenByteRecord38* _Result = (NativeInterop.SixteenByteRecord38*)_this;
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part38* FindLeftmostNode(NativeInterop.Block40Part38* _Pnode)
	{
		// Follows the offset-0 link from GetLeftPtr while the node it leads to has a zero IsNilFlag
		// byte, and returns the last unflagged node. A flagged node must be reachable along that
		// chain, or the loop does not end.
		while (*IsNilFlag(*GetLeftPtr(_Pnode)) == 0)
			_Pnode = *GetLeftPtr(_Pnode);
		NativeInterop.Block40Part38* _Result = _Pnode;
		return _Result;
	}
	/// <summary>
	/// Passes the pointer and count on to FreeNodeArray, which frees them in 40-byte units; the
	/// storage pointer is only recast.
	/// </summary>
	internal unsafe static void DeallocateNodes(NativeInterop.TableEntryNodeStorage* _this, NativeInterop.Block40Part38* _Ptr, ulong _Count)
	{
		FreeNodeArray((NativeInterop.TableEntryNodeAllocator*)_this, _Ptr, _Count);
	}
	/// <summary>
	/// Reaches the same address as GetHeadSlot through a separate cast chain, so both read the same
	/// head pointer.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part38** AsHeadSlot(NativeInterop.WideBlock20* _this)
	{
		NativeInterop.Block40Part38** _Result = (NativeInterop.Block40Part38**)AsListBase(_this);
		return _Result;
	}
	internal unsafe static NativeInterop.SixteenByteRecord38* AsListBase(NativeInterop.WideBlock20* _this)
	{
		NativeInterop.SixteenByteRecord38* _Result = AsListBaseCast(AsNodeBaseCast((NativeInterop.NativeBlock100*)_this));
		return _Result;
	}
	/// <summary>
	/// The node storage view is the container's address under another type.
	/// </summary>
	internal unsafe static NativeInterop.TableEntryNodeStorage* GetNodeStorage(NativeInterop.WideBlock20* _this)
	{
		NativeInterop.TableEntryNodeStorage* _Result = AsStorageBase(AsNodeBase((NativeInterop.NativeBlock100*)_this));
		return _Result;
	}
	/// <summary>
	/// Releases the three link slots, then the 40-byte node itself. The node goes last because
	/// GetLeftSlot addresses the node's own first 8 bytes. The slot release bodies are empty, so
	/// only the node memory is actually freed.
	/// </summary>
	internal unsafe static void FreeNodeAndChildren(NativeInterop.WideBlock20* _this, NativeInterop.Block40Part38* _Pnode)
	{
		FreeNodeSlotPtr(GetNodeStorage(_this), ForwardSlotPtr(GetLeftSlot(_Pnode)));
		FreeNodeSlotPtr(GetNodeStorage(_this), ForwardSlotPtr(GetParentSlot(_Pnode)));
		FreeNodeSlotPtr(GetNodeStorage(_this), ForwardSlotPtr(GetRightChildSlot(_Pnode)));
		// One node is freed, matching the single node allocated per entry by AllocateRawNodes.
		DeallocateNodes(GetNodeStorage(_this), _Pnode, 1UL);
	}
	/// <summary>
	/// The value slot's position comes from NodeValueSlot; this wrapper adds no offset of its own.
	/// </summary>
	internal unsafe static TableEntryIteratorSlot** GetNodeValueSlot(NativeInterop.Block40Part38* _Pnode)
	{
		TableEntryIteratorSlot** _Result = NodeValueSlot(_Pnode);
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part38** GetRightChildSlot(NativeInterop.Block40Part38* _Pnode)
	{
		NativeInterop.Block40Part38** _Result = RightLink(_Pnode);
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part38** GetParentSlot(NativeInterop.Block40Part38* _Pnode)
	{
		NativeInterop.Block40Part38** _Result = ParentLink(_Pnode);
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part38** GetLeftSlot(NativeInterop.Block40Part38* _Pnode)
	{
		NativeInterop.Block40Part38** _Result = GetLeftPtr(_Pnode);
		return _Result;
	}
	/// <summary>
	/// Returns the address of the flag byte, not its value. Callers dereference it and test against
	/// zero.
	/// </summary>
	internal unsafe static sbyte* IsNodeNil(NativeInterop.Block40Part38* _Pnode)
	{
		sbyte* _Result = IsNilFlag(_Pnode);
		return _Result;
	}
	/// <summary>
	/// The tree pointer is not read; the value slot itself serves as the key.
	/// </summary>
	internal unsafe static TableEntryIteratorSlot** GetKeyValueSlot(NativeInterop.TableEntryIteratorTree* _this, TableEntryIteratorSlot** _Val)
	{
		TableEntryIteratorSlot** _Result = ForwardKeyValue(_Val);
		return _Result;
	}
	internal unsafe static NativeInterop.NativeBlock010* AsNodeBaseCast(NativeInterop.NativeBlock100* _this)
	{
		NativeInterop.NativeBlock010* _Result = (NativeInterop.NativeBlock010*)_this;
		return _Result;
	}
	internal unsafe static NativeInterop.SixteenByteRecord38* AsListBaseCast(NativeInterop.NativeBlock010* _this)
	{
		NativeInterop.SixteenByteRecord38* _Result = (NativeInterop.SixteenByteRecord38*)_this;
		return _Result;
	}
	internal unsafe static NativeInterop.TableEntryNodeStorage* AsStorageBase(NativeInterop.NativeBlock010* _this)
	{
		NativeInterop.TableEntryNodeStorage* _Result = (NativeInterop.TableEntryNodeStorage*)_this;
		return _Result;
	}
	/// <summary>
	/// The offset-0 link is the node's own address reinterpreted, so a node's first 8 bytes are its
	/// left link.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part38** GetLeftPtr(NativeInterop.Block40Part38* _Pnode)
	{
		NativeInterop.Block40Part38** _Result = (NativeInterop.Block40Part38**)_Pnode;
		return _Result;
	}
	/// <summary>
	/// The 40-byte element size matches AllocateRawNodes. The allocator pointer is not read, and
	/// _Count is passed on unchanged.
	/// </summary>
	internal unsafe static void FreeNodeArray(NativeInterop.TableEntryNodeAllocator* _this, NativeInterop.Block40Part38* _Ptr, ulong _Count)
	{
		DeallocateCounted((void*)_Ptr, _Count, 40UL);
	}
	/// <summary>
	/// Overwrites the first slot with a new head from BuyHeadNode. Any head pointer already stored
	/// there is replaced without being freed.
	/// </summary>
	internal unsafe static void SetRootFromHead(NativeInterop.WideBlock20* _this)
	{
		*GetHeadSlot(_this) = BuyHeadNode(_this);
	}
	/// <summary>
	/// FindSubtreeMin follows the offset-0 link and FindSubtreeMaxAlt follows RightLink, so they can
	/// return different nodes for the same input.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part38* FindSubtreeMin(NativeInterop.Block40Part38* _Pnode)
	{
		NativeInterop.Block40Part38* _Result = FindLeftmostNode(_Pnode);
		return _Result;
	}
	/// <summary>
	/// Delegates to FindSubtreeMaxNode, which follows RightLink until the next node is flagged.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part38* FindSubtreeMaxAlt(NativeInterop.Block40Part38* _Pnode)
	{
		NativeInterop.Block40Part38* _Result = FindSubtreeMaxNode(_Pnode);
		return _Result;
	}
	/// <summary>
	/// Returns the address of the node's color byte from ColorFlag, for callers to read or write.
	/// </summary>
	internal unsafe static sbyte* GetColorFlag(NativeInterop.Block40Part38* _Pnode)
	{
		sbyte* _Result = ColorFlag(_Pnode);
		return _Result;
	}
	internal unsafe static TableEntryIteratorSlot** ForwardKeyValue(TableEntryIteratorSlot** _Val)
	{
		TableEntryIteratorSlot** _Result = _Val;
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part38* FindSubtreeMaxNode(NativeInterop.Block40Part38* _Pnode)
	{
		// Same descent, but following RightLink instead of the offset-0 link.
		while (*IsNilFlag(*RightLink(_Pnode)) == 0)
			_Pnode = *RightLink(_Pnode);
		// Returns the last unflagged node on the RightLink chain. If the first RightLink is
		// already flagged, _Pnode itself is returned.
		NativeInterop.Block40Part38* _Result = _Pnode;
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part38* AllocateNodeArray(NativeInterop.TableEntryNodeStorage* _this, ulong _Count)
	{
		NativeInterop.Block40Part38* _Result = AllocateRawNodes((NativeInterop.TableEntryNodeAllocator*)_this, _Count);
		return _Result;
	}
	/// <summary>
	/// Requests _Count elements of 40 bytes each through AllocateCounted and casts the result to
	/// the node type.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part38* AllocateRawNodes(NativeInterop.TableEntryNodeAllocator* _this, ulong _Count)
	{
		NativeInterop.Block40Part38* _Result = (NativeInterop.Block40Part38*)AllocateCounted(_Count, 40UL, true);
		return _Result;
	}
	/// <summary>
	/// Passes false and a default tag to InsertNodeAt, which fills _S; the same _S is returned.
	/// </summary>
	internal unsafe static NativeInterop.TableEntryEmplaceResult* InsertUniqueKey(NativeInterop.TableEntryIteratorTree* _this, NativeInterop.TableEntryEmplaceResult* _S, TableEntryIteratorSlot** _Val)
	{
		NativeInterop.TableEntryEmplaceResult* _Result;
		NativeInterop.NilTag _Tag = default;
		// InsertNodeAt receives false and the default tag and writes its outcome into _S.
		InsertNodeAt(_this, _S, false, _Val, _Tag);
		_Result = _S;
		return _Result;
	}
	internal unsafe static TableEntryIteratorSlot** ForwardSlotValue(TableEntryIteratorSlot** _Val)
	{
		TableEntryIteratorSlot** _Result = _Val;
		return _Result;
	}
	/// <summary>
	/// Ends in FreeNodeKeyRaw, whose body is empty, so the slot's pointer value is not touched.
	/// </summary>
	internal unsafe static void FreeNodeRecord(NativeInterop.TableEntryNodeStorage* _this, TableEntryIteratorSlot** _Ptr)
	{
		FreeNodeKey((NativeInterop.TableEntryNodeAllocator*)_this, _Ptr);
	}
	/// <summary>
	/// Lower-bound search, using CompareNodeKeys, which is an unsigned comparison of the stored
	/// pointer values. A node whose key is below _Keyval is passed over through GetRightChildSlot.
	/// Any other node becomes the candidate, and the search goes on through GetLeftSlot.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part38* FindNodeByKey(NativeInterop.TableEntryIteratorTree* _this, TableEntryIteratorSlot** _Keyval)
	{
		// _X starts at the topmost node, read from the head's parent link. _Y starts at the head
		// and is returned unchanged if no node qualifies.
		NativeInterop.Block40Part38* _X = *GetHeadParentSlot(_this);
		NativeInterop.Block40Part38* _Y = *AsHeadSlot((NativeInterop.WideBlock20*)_this);
		while (*IsNodeNil(_X) == 0)
		{
			// Example with keys 10, 20 and 30, 20 at the top, searching 25: 20 < 25 moves right to
			// 30; 30 is not below 25, so _Y = 30 and the search moves left to a flagged link,
			// returning 30. Searching 35 leaves _Y at the head.
			if (CompareNodeKeys(_this, GetNodeKeyPointer(_this, _X), _Keyval))
				_X = *GetRightChildSlot(_X);
			else
			{
				_Y = _X;
				_X = *GetLeftSlot(_X);
			}
		}
		NativeInterop.Block40Part38* _Result = _Y;
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part38** ForwardSlotPtr(NativeInterop.Block40Part38** _Val)
	{
		NativeInterop.Block40Part38** _Result = _Val;
		return _Result;
	}
	/// <summary>
	/// Ends in FreeNodeSlotRaw, whose body is empty, so the link slot keeps its value.
	/// </summary>
	internal unsafe static void FreeNodeSlotPtr(NativeInterop.TableEntryNodeStorage* _this, NativeInterop.Block40Part38** _Ptr)
	{
		FreeNodeSlotRef((NativeInterop.TableEntryNodeAllocator*)_this, _Ptr);
	}
	/// <summary>
	/// The same shape as ConstructHeadNode: _Val1 is forwarded and dropped, and ResetListHead
	/// initializes _Result.
	/// </summary>
	internal unsafe static NativeInterop.NativeBlock100* ConstructListHead(NativeInterop.NativeBlock100* _Result, NativeInterop._One_then_variadic_args_t __unnamed000, NativeInterop.TableEntryIteratorLess* _Val1, NativeInterop._Zero_then_variadic_args_t* _Rest)
	{
		ForwardListHead(_Val1);
		ResetListHead((NativeInterop.NativeBlock010*)_Result, *IdentityZeroTag(_Rest));
		return _Result;
	}
	/// <summary>
	/// Copies one node pointer from _Rx into _Ptr through ConstructNodeSlotRef and
	/// ConstructNodeSlotAlloc.
	/// </summary>
	internal unsafe static void ConstructNodeSlot(NativeInterop.TableEntryNodeStorage* _this, NativeInterop.Block40Part38** _Ptr, NativeInterop.Block40Part38** _Rx)
	{
		ConstructNodeSlotRef((NativeInterop.TableEntryNodeAllocator*)_this, _Ptr, ForwardSlotArg(_Rx));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareNodeKeys(NativeInterop.TableEntryIteratorTree* _this, TableEntryIteratorSlot** _Left, TableEntryIteratorSlot** _Right)
	{
		// Delegates to IsNodeLessThan on the container's own address; that function compares only
		// the two key values.
		bool _Result = IsNodeLessThan(AsListCompare((NativeInterop.WideBlock20*)_this), _Left, _Right);
		return _Result;
	}
	internal unsafe static NativeInterop.TableEntryIteratorLess* AsListCompare(NativeInterop.WideBlock20* _this)
	{
		NativeInterop.TableEntryIteratorLess* _Result = AsListCast((NativeInterop.NativeBlock100*)_this);
		return _Result;
	}
	internal unsafe static NativeInterop.TableEntryIteratorLess* AsListCast(NativeInterop.NativeBlock100* _this)
	{
		NativeInterop.TableEntryIteratorLess* _Result = (NativeInterop.TableEntryIteratorLess*)_this;
		return _Result;
	}
	internal unsafe static void FreeNodeKey(NativeInterop.TableEntryNodeAllocator* _Al, TableEntryIteratorSlot** _Ptr)
	{
		FreeNodeKeyRaw(_Al, _Ptr);
	}
	internal unsafe static void FreeNodeSlotRef(NativeInterop.TableEntryNodeAllocator* _Al, NativeInterop.Block40Part38** _Ptr)
	{
		FreeNodeSlotRaw(_Al, _Ptr);
	}
	internal unsafe static NativeInterop.TableEntryIteratorLess* ForwardListHead(NativeInterop.TableEntryIteratorLess* _Arg)
	{
		NativeInterop.TableEntryIteratorLess* _Result = _Arg;
		return _Result;
	}
	/// <summary>
	/// ResetListState only passes the pointer through, so InitTreeData on the same address does the
	/// work. The tag is not read.
	/// </summary>
	internal unsafe static NativeInterop.NativeBlock010* ResetListHead(NativeInterop.NativeBlock010* _Result, NativeInterop._Zero_then_variadic_args_t __unnamed000)
	{
		ResetListState((NativeInterop.TableEntryNodeStorage*)_Result);
		InitTreeData((NativeInterop.SixteenByteRecord38*)_Result);
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part38** ForwardSlotArg(NativeInterop.Block40Part38** _Arg)
	{
		NativeInterop.Block40Part38** _Result = _Arg;
		return _Result;
	}
	internal unsafe static void ConstructNodeSlotRef(NativeInterop.TableEntryNodeAllocator* _Al, NativeInterop.Block40Part38** _Ptr, NativeInterop.Block40Part38** _Val)
	{
		ConstructNodeSlotAlloc(_Al, _Ptr, ForwardSlotArg(_Val));
	}
	/// <summary>
	/// Moves the iterator in place with NormalizeHeadPointerAlt and returns the same pointer.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock38* NormalizeNodeChain(NativeInterop.NarrowBlock38* _this)
	{
		NormalizeHeadPointerAlt((NativeInterop.EightByteRecord22*)_this);
		NativeInterop.NarrowBlock38* _Result = _this;
		return _Result;
	}
	internal unsafe static NativeInterop.TableEntryNodeStorage* ResetListState(NativeInterop.TableEntryNodeStorage* _this)
	{
		IdentityListStorage((NativeInterop.TableEntryNodeAllocator*)_this);
		return _this;
	}
	/// <summary>
	/// The body is empty; nothing in the tree is freed by this call.
	/// </summary>
	internal unsafe static void NoOpListDestroy(NativeInterop.TableEntryIteratorTree* _this, NativeInterop.NilTag __unnamed000)
	{

	}
	/// <summary>
	/// From a flagged node this steps to that node's RightLink link. From an unflagged node whose
	/// offset-0 link is unflagged, it goes to the leftmost RightLink descent of that link. Otherwise it
	/// climbs through ParentLink.
	/// </summary>
	internal unsafe static NativeInterop.EightByteRecord22* NormalizeHeadPointerAlt(NativeInterop.EightByteRecord22* _this)
	{
		NativeInterop.Block40Part38* _S;
		if (*IsNilFlag(*(NativeInterop.Block40Part38**)_this) != 0)
			*(NativeInterop.Block40Part38**)_this = *RightLink(*(NativeInterop.Block40Part38**)_this);
		else
		{
			// If the offset-0 link leads to an unflagged node, the iterator moves to the last node
			// on that node's RightLink chain. Example: offset-0 link to L, L's RightLink to M, M's
			// RightLink flagged; the result is M.
			if (*IsNilFlag(*GetLeftPtr(*(NativeInterop.Block40Part38**)_this)) == 0)
				*(NativeInterop.Block40Part38**)_this = FindSubtreeMaxNode(*GetLeftPtr(*(NativeInterop.Block40Part38**)_this));
			else
			{
				// Climb example: A is the offset-0 child of B, B is the offset-0 child of C, and C
				// is not the offset-0 child of P. The loop moves A→B→C, reads _S = P, and stops.
				while (true)
				{
					_S = *ParentLink(*(NativeInterop.Block40Part38**)_this);
					if (*IsNilFlag(_S) != 0 || *(NativeInterop.Block40Part38**)_this != *GetLeftPtr(_S))
						break;
					*(NativeInterop.Block40Part38**)_this = _S;
				}
				// Takes _S, the ancestor read when the climb stopped. If the climb stopped on a
				// flagged _S, the iterator ends on that flagged node.
				if (*IsNilFlag(*(NativeInterop.Block40Part38**)_this) == 0)
					*(NativeInterop.Block40Part38**)_this = _S;
			}
		}
		NativeInterop.EightByteRecord22* _Result = _this;
		return _Result;
	}
	internal unsafe static NativeInterop.TableEntryNodeAllocator* IdentityListStorage(NativeInterop.TableEntryNodeAllocator* _this)
	{
		return _this;
	}
	internal unsafe static TableEntryIteratorSlot** ForwardKeyArg(TableEntryIteratorSlot** _Arg)
	{
		TableEntryIteratorSlot** _Result = _Arg;
		return _Result;
	}
	/// <summary>
	/// The body is empty, so the key slot and the pointer in it stay as they are.
	/// </summary>
	internal unsafe static void FreeNodeKeyRaw(NativeInterop.TableEntryNodeAllocator* _Al, TableEntryIteratorSlot** _Ptr)
	{
	}
	internal unsafe static NativeInterop.NarrowBlock38* ForwardListNode(NativeInterop.NarrowBlock38* _Arg)
	{
		NativeInterop.NarrowBlock38* _Result = _Arg;
		return _Result;
	}
	internal unsafe static void FreeNodeSlotRaw(NativeInterop.TableEntryNodeAllocator* _Al, NativeInterop.Block40Part38** _Ptr)
	{
	}
	/// <summary>
	/// Placement copy of one node pointer: when PlacementNew returns a non-null address for _Ptr,
	/// the 8 bytes at _Val are written there as a raw long; otherwise nothing is written.
	/// </summary>
	internal unsafe static void ConstructNodeSlotAlloc(NativeInterop.TableEntryNodeAllocator* _Al, NativeInterop.Block40Part38** _Ptr, NativeInterop.Block40Part38** _Val)
	{
		NativeInterop.Block40Part38** _StaticCast5 = (NativeInterop.Block40Part38**)PlacementNew(8UL, (void*)_Ptr);
		NativeInterop.Block40Part38** _Result;
		if (_StaticCast5 != null)
		{
			*(long*)_StaticCast5 = *(long*)ForwardSlotArg(_Val);
			_Result = _StaticCast5;
		}
		else
			_Result = (NativeInterop.Block40Part38**)0L;
	}
	/// <summary>
	/// The tag exists only to match the parameter list. The chain ends at ComputeStorageMaxCount's
	/// fixed constant.
	/// </summary>
	internal unsafe static ulong GetListMaxSize(NativeInterop.TableEntryIteratorTree* _this)
	{
		ulong _Result;
		NativeInterop.NilTag _Val = default;
		_Result = GetListMaxSizeFromAllocator(AsStorageHead((NativeInterop.WideBlock20*)_this), _Val);
		return _Result;
	}
	internal unsafe static ulong GetListMaxSizeFromAllocator(NativeInterop.TableEntryNodeStorage* _this, NativeInterop.NilTag __unnamed000)
	{
		ulong _Result = GetStorageMaxSize((NativeInterop.TableEntryNodeAllocator*)_this);
		return _Result;
	}
	internal unsafe static NativeInterop.TableEntryNodeStorage* AsStorageHead(NativeInterop.WideBlock20* _this)
	{
		NativeInterop.TableEntryNodeStorage* _Result = AsStorageHeadCast(AsNodeBaseCast((NativeInterop.NativeBlock100*)_this));
		return _Result;
	}
	internal unsafe static NativeInterop.TableEntryNodeStorage* AsStorageHeadCast(NativeInterop.NativeBlock010* _this)
	{
		NativeInterop.TableEntryNodeStorage* _Result = (NativeInterop.TableEntryNodeStorage*)_this;
		return _Result;
	}
	internal unsafe static ulong GetStorageMaxSize(NativeInterop.TableEntryNodeAllocator* _Al)
	{
		ulong _Result = ComputeStorageMaxCount(_Al);
		return _Result;
	}
	/// <summary>
	/// Returns the same constant on every call; the allocator is not read.
	/// </summary>
	internal unsafe static ulong ComputeStorageMaxCount(NativeInterop.TableEntryNodeAllocator* _Al)
	{
		return 461168601842738790uL;
	}
	/// <summary>
	/// BuyNode builds a node holding a copy of the slot value at _Val and returns it. The tag is
	/// not read.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part38* EmplaceKeyValue(NativeInterop.TableEntryIteratorTree* _this, NativeInterop.NilTag __unnamed000, TableEntryIteratorSlot** _Val)
	{
		NativeInterop.Block40Part38* _Result = BuyNode((NativeInterop.WideBlock20*)_this, ForwardKeyArg(_Val));
		return _Result;
	}
	internal unsafe static NativeInterop.NarrowBlock38* ForwardListNodeAlt(NativeInterop.NarrowBlock38* _Arg)
	{
		NativeInterop.NarrowBlock38* _Result = _Arg;
		return _Result;
	}
	/// <summary>
	/// The same steps as FreeNodeAndChildren: empty releases for the three links, then one 40-byte
	/// node is freed. Children reached through the links are not freed.
	/// </summary>
	internal unsafe static void ReleaseNodeChildren(NativeInterop.WideBlock20* _this, NativeInterop.Block40Part38* _Pnode)
	{
		FreeNodeSlotPtr(GetNodeStorage(_this), ForwardSlotPtr(GetLeftSlot(_Pnode)));
		FreeNodeSlotPtr(GetNodeStorage(_this), ForwardSlotPtr(GetParentSlot(_Pnode)));
		FreeNodeSlotPtr(GetNodeStorage(_this), ForwardSlotPtr(GetRightChildSlot(_Pnode)));
		DeallocateNodes(GetNodeStorage(_this), _Pnode, 1UL);
	}
	/// <summary>
	/// Copies one slot value from _Rx to _Ptr through AllocateSlotCopy and ConstructSlotValue.
	/// </summary>
	internal unsafe static void AllocateSlotRef(NativeInterop.TableEntryNodeStorage* _this, TableEntryIteratorSlot** _Ptr, TableEntryIteratorSlot** _Rx)
	{
		AllocateSlotCopy((NativeInterop.TableEntryNodeAllocator*)_this, _Ptr, ForwardKeyArg(_Rx));
	}
	internal unsafe static void AllocateSlotCopy(NativeInterop.TableEntryNodeAllocator* _Al, TableEntryIteratorSlot** _Ptr, TableEntryIteratorSlot** _Rx)
	{
		ConstructSlotValue(_Al, _Ptr, ForwardKeyArg(_Rx));
	}
	internal unsafe static void ConstructSlotValue(NativeInterop.TableEntryNodeAllocator* _Al, TableEntryIteratorSlot** _Ptr, TableEntryIteratorSlot** _Val)
	{
		// Same raw copy, for TableEntryIteratorSlot slots, which hold an ITableEntryIterator pointer in their first 8
		// bytes.
		TableEntryIteratorSlot** _StaticCast5 = (TableEntryIteratorSlot**)PlacementNew(8UL, (void*)_Ptr);
		TableEntryIteratorSlot** _Result;
		if (_StaticCast5 != null)
		{
			*(long*)_StaticCast5 = *(long*)ForwardKeyArg(_Val);
			_Result = _StaticCast5;
		}
		else
			_Result = (TableEntryIteratorSlot**)0L;
	}
	#endregion
	#region "Cluster 5"
	/// <summary>
	/// Each call makes a new managed IUndoNotifySink around pObj and bXApp; repeated calls with the
	/// same pObj give separate objects.
	/// </summary>
	internal unsafe static ZENVANIX.IUndoNotifySink CreateUndoNotifySink(PRILENOR.IUndoNotifySink* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		ZENVANIX.IUndoNotifySink _result = null;
		_result = new ZENVANIX.IUndoNotifySink(pObj, bXApp);
		ZENVANIX.IUndoNotifySink _Result = _result;
		return _Result;
	}

	#endregion
	#region "Cluster 6"
	/// <summary>
	/// True exactly when the two iterators' node pointers differ, as the negation of
	/// UndoNodesEqual.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NodesDiffer(NativeInterop.NarrowBlock40* _this, NativeInterop.NarrowBlock40* _Right)
	{
		short _StaticCast10;
		if (UndoNodesEqual(_this, _Right))
			_StaticCast10 = 0;
		else
			_StaticCast10 = 1;
		bool _Result = _StaticCast10 != 0;
		return _Result;
	}
	/// <summary>
	/// Moves the undo iterator in place through NormalizeUndoNodeHead and returns the same pointer.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock40* NormalizeUndoHead(NativeInterop.NarrowBlock40* _this)
	{
		NormalizeUndoNodeHead((NativeInterop.EightByteRecord24*)_this);
		NativeInterop.NarrowBlock40* _Result = _this;
		return _Result;
	}
	/// <summary>
	/// Reads the node pointer from the iterator and returns the address of that node's value slot;
	/// the iterator must sit on a real node.
	/// </summary>
	internal unsafe static UndoNotifySinkSlot** GetUndoRootSlot(NativeInterop.NarrowBlock40* _this)
	{
		UndoNotifySinkSlot** _Result = NodeValueSlot(*(NativeInterop.Block40Part40**)_this);
		return _Result;
	}
	/// <summary>
	/// Same sequence for the undo tree. It frees from the node in GetUndoRootPointer before that
	/// slot is overwritten, then points the three head links at the value of the first slot, then
	/// zeroes the field at SizeSlot.
	/// </summary>
	internal unsafe static void ClearUndoTree(NativeInterop.UndoNotifySinkTree* _this)
	{
		FreeUndoSubtree(_this, *GetUndoRootPointer(_this));
		*GetUndoRootPointer(_this) = *GetUndoHeadSlotPtr((NativeInterop.WideBlock22*)_this);
		*GetUndoLeftSlot(_this) = *GetUndoHeadSlotPtr((NativeInterop.WideBlock22*)_this);
		*GetUndoRightSlot(_this) = *GetUndoHeadSlotPtr((NativeInterop.WideBlock22*)_this);
		*(long*)SizeSlot((NativeInterop.WideBlock22*)_this) = 0;
	}
	/// <summary>
	/// The count is read as a signed long and cast, so the bit pattern is kept.
	/// </summary>
	internal unsafe static ulong GetUndoSize(NativeInterop.UndoNotifySinkTree* _this)
	{
		ulong _Result = (ulong)(*(long*)SizeSlot((NativeInterop.WideBlock22*)_this));
		return _Result;
	}
	/// <summary>
	/// Places _S on the head node read from the first slot, with the container view as its owner.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock40* FindUndoLowerBound(NativeInterop.UndoNotifySinkTree* _this, NativeInterop.NarrowBlock40* _S)
	{
		InitUndoNodeIterator(_S, *GetUndoHeadSlotPtr((NativeInterop.WideBlock22*)_this), GetUndoListAllocator((NativeInterop.WideBlock22*)_this));
		NativeInterop.NarrowBlock40* _Result = _S;
		return _Result;
	}
	/// <summary>
	/// Places _S on the node held in the head's LeftLink slot.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock40* FindUndoUpperBound(NativeInterop.UndoNotifySinkTree* _this, NativeInterop.NarrowBlock40* _S)
	{
		InitUndoNodeIterator(_S, *GetUndoLeftSlot(_this), GetUndoListAllocator((NativeInterop.WideBlock22*)_this));
		NativeInterop.NarrowBlock40* _Result = _S;
		return _Result;
	}
	/// <summary>
	/// Reads the slot's first 8 bytes; GetUndoIteratorTarget reads the same bytes and returns the
	/// same value.
	/// </summary>
	internal unsafe static PRILENOR.IUndoNotifySink* GetUndoIteratorPtr(UndoNotifySinkSlot* _this)
	{
		PRILENOR.IUndoNotifySink* _Result = *(PRILENOR.IUndoNotifySink**)_this;
		return _Result;
	}
	internal unsafe static PRILENOR.IUndoNotifySink* GetUndoIteratorTarget(UndoNotifySinkSlot* _this)
	{
		PRILENOR.IUndoNotifySink* _Result = *(PRILENOR.IUndoNotifySink**)_this;
		return _Result;
	}
	internal unsafe static void ResetUndoIterator(UndoNotifySinkSlot* _this)
	{
		// Same order for undo sink slots: ReleaseComSlot sees the old pointer, then the slot is cleared.
		ReleaseComSlot(_this);
		*(long*)_this = 0;
	}
	/// <summary>
	/// A null IP leaves the slot as it is; a non-null IP replaces the previous value without any
	/// call on it.
	/// </summary>
	internal unsafe static void SetUndoIteratorIfNonNull(UndoNotifySinkSlot* _this, PRILENOR.IUndoNotifySink* IP)
	{
		if (IP != null)
			*(PRILENOR.IUndoNotifySink**)_this = IP;
	}
	/// <summary>
	/// The body is empty; the slot is left unchanged.
	/// </summary>
	internal unsafe static void NoOpUndoRelease(UndoNotifySinkSlot* _this)
	{

	}
	internal unsafe static NativeInterop.Block40Part40* GetUndoNodeHead(NativeInterop.EightByteRecord24* _this)
	{
		NativeInterop.Block40Part40* _Result = *(NativeInterop.Block40Part40**)_this;
		return _Result;
	}
	/// <summary>
	/// Undo-tree form of NormalizeHeadPointer, using IsNilFlag, RightLink and ParentLink. A flagged node stays where
	/// it is.
	/// </summary>
	internal unsafe static NativeInterop.EightByteRecord24* NormalizeUndoNodeHead(NativeInterop.EightByteRecord24* _this)
	{
		// Holds the last parent read by the climb, used by the assignment after the loop.
		NativeInterop.Block40Part40* _S;
		if (*IsNilFlag(*(NativeInterop.Block40Part40**)_this) != 0)
		{

		}
		else if (*IsNilFlag(*RightLink(*(NativeInterop.Block40Part40**)_this)) == 0)
			*(NativeInterop.Block40Part40**)_this = FindUndoLeftmostNode(*RightLink(*(NativeInterop.Block40Part40**)_this));
		else
		{
			// Climbs while the current node is its parent's RightLink child, then takes the
			// stopping ancestor even when that ancestor is flagged.
			while (true)
			{
				_S = *ParentLink(*(NativeInterop.Block40Part40**)_this);
				if (*IsNilFlag(_S) != 0 || *(NativeInterop.Block40Part40**)_this != *RightLink(_S))
					break;
				*(NativeInterop.Block40Part40**)_this = _S;
			}
			*(NativeInterop.Block40Part40**)_this = _S;
		}
		NativeInterop.EightByteRecord24* _Result = _this;
		return _Result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UndoNodesEqual(NativeInterop.NarrowBlock40* _this, NativeInterop.NarrowBlock40* _Right)
	{
		short _StaticCast11;
		// Compares only the 8-byte node pointers; the iterator owners are not compared.
		if (*(long*)_this == *(long*)_Right)
			_StaticCast11 = 1;
		else
			_StaticCast11 = 0;
		bool _Result = _StaticCast11 != 0;
		return _Result;
	}
	/// <summary>
	/// Stores the node pointer and owner through InitUndoIteratorNode and returns _this.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock40* InitUndoNodeIterator(NativeInterop.NarrowBlock40* _this, NativeInterop.Block40Part40* _Pnode, NativeInterop.SixteenByteRecord40* _Plist)
	{
		InitUndoIteratorNode((NativeInterop.EightByteRecord24*)_this, _Pnode, _Plist);
		return _this;
	}
	/// <summary>
	/// The head pointer sits at offset 0 of the container, reached by casting the list view.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part40** GetUndoHeadSlotPtr(NativeInterop.WideBlock22* _this)
	{
		NativeInterop.Block40Part40** _Result = (NativeInterop.Block40Part40**)GetUndoListAllocator(_this);
		return _Result;
	}
	internal unsafe static NativeInterop.SixteenByteRecord40* GetUndoListAllocator(NativeInterop.WideBlock22* _this)
	{
		NativeInterop.SixteenByteRecord40* _Result = AsUndoListNode(AsUndoNodeBase((NativeInterop.NativeBlock102*)_this));
		return _Result;
	}
	/// <summary>
	/// A plain cast; the comparison object shares the container's address.
	/// </summary>
	internal unsafe static NativeInterop.UndoNotifySinkLess* GetUndoStorage(NativeInterop.WideBlock22* _this)
	{
		NativeInterop.UndoNotifySinkLess* _Result = AsUndoNodeAllocator((NativeInterop.NativeBlock102*)_this);
		return _Result;
	}
	/// <summary>
	/// Frees only the head node from the first slot; nodes below it must already have been freed by
	/// ClearUndoTree.
	/// </summary>
	internal unsafe static void ClearUndoStorage(NativeInterop.WideBlock22* _this)
	{
		ClearUndoNodeChildren(_this, *GetUndoHeadSlotPtr(_this));
	}
	/// <summary>
	/// PassValue receives the tree and the node's value slot, and its result is returned as the key
	/// slot.
	/// </summary>
	internal unsafe static UndoNotifySinkSlot** FindUndoNodeKey(NativeInterop.UndoNotifySinkTree* _this, NativeInterop.Block40Part40* _Pnode)
	{
		UndoNotifySinkSlot** _Result = PassValue(_this, NodeValueSlot(_Pnode));
		return _Result;
	}
	/// <summary>
	/// The head node's parent link, read from the head pointer in the first slot, holds the topmost
	/// node of the undo tree.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part40** GetUndoRootPointer(NativeInterop.UndoNotifySinkTree* _this)
	{
		NativeInterop.Block40Part40** _Result = ParentLink(*AsUndoHeadSlot((NativeInterop.WideBlock22*)_this));
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part40** GetUndoRightSlot(NativeInterop.UndoNotifySinkTree* _this)
	{
		NativeInterop.Block40Part40** _Result = RightLink(*AsUndoHeadSlot((NativeInterop.WideBlock22*)_this));
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part40** GetUndoLeftSlot(NativeInterop.UndoNotifySinkTree* _this)
	{
		NativeInterop.Block40Part40** _Result = LeftLink(*AsUndoHeadSlot((NativeInterop.WideBlock22*)_this));
		return _Result;
	}
	/// <summary>
	/// Undo-tree form of EraseSubtreeRecursive. It recurses on RightLink, continues along LeftLink, and stops
	/// at a node whose IsNilFlag byte is nonzero.
	/// </summary>
	internal unsafe static void FreeUndoSubtree(NativeInterop.UndoNotifySinkTree* _this, NativeInterop.Block40Part40* _Rootnode)
	{
		// _Pnode walks the left links ahead of _Rootnode, which names the node being freed in each
		// pass.
		NativeInterop.Block40Part40* _Pnode = _Rootnode;
		while (*IsNilFlag(_Pnode) == 0)
		{
			// The right subtree is cleared first, while the current node's links are still
			// readable.
			FreeUndoSubtree(_this, *RightLink(_Pnode));
			// The left link is read before the node's memory is released two steps later.
			_Pnode = *LeftLink(_Pnode);
			DestroyValue(GetUndoNodeStorage((NativeInterop.WideBlock22*)_this), PassValue(NodeValueSlot(_Rootnode)));
			// Exactly one node is released per pass, after DestroyValue has run on its value slot.
			FreeUndoNodes(GetUndoNodeStorage((NativeInterop.WideBlock22*)_this), _Rootnode, 1UL);
			_Rootnode = _Pnode;
		}
	}
	/// <summary>
	/// InsertKeyCore writes its outcome into the caller's _S, which is then returned.
	/// </summary>
	internal unsafe static NativeInterop.UndoNotifySinkInsertResult* InsertUndoKeyValue(NativeInterop.UndoNotifySinkTree* _this, NativeInterop.UndoNotifySinkInsertResult* _S, UndoNotifySinkSlot** _Keyval)
	{
		InsertKeyCore(_this, _S, _Keyval);
		NativeInterop.UndoNotifySinkInsertResult* _Result = _S;
		return _Result;
	}
	/// <summary>
	/// Wraps the node returned by FindNode in _S, with the container view as owner.
	/// </summary>
	internal unsafe static NativeInterop.NarrowBlock40* FindUndoKeyNode(NativeInterop.UndoNotifySinkTree* _this, NativeInterop.NarrowBlock40* _S, UndoNotifySinkSlot** _Keyval)
	{
		InitUndoNodeIterator(_S, FindNode(_this, _Keyval), GetUndoListAllocator((NativeInterop.WideBlock22*)_this));
		NativeInterop.NarrowBlock40* _Result = _S;
		return _Result;
	}
	/// <summary>
	/// InitTree sets the tree up with _Parg, and _this is returned for chaining.
	/// </summary>
	internal unsafe static NativeInterop.UndoNotifySinkTree* AssignUndoAllocator(NativeInterop.UndoNotifySinkTree* _this, NativeInterop.UndoNotifySinkLess* _Parg)
	{
		InitTree((NativeInterop.WideBlock22*)_this, _Parg);
		return _this;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool UndoKeysLess(NativeInterop.UndoNotifySinkLess* _this, UndoNotifySinkSlot** _Left, UndoNotifySinkSlot** _Right)
	{
		// Unsigned comparison of the first 8 bytes: 5 against 9 gives true, 9 against 9 gives
		// false, and a value with the top bit set ranks above any value without it. The comparison
		// object is not read.
		short _StaticCast12;
		if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
			_StaticCast12 = 1;
		else
			_StaticCast12 = 0;
		bool _Result = _StaticCast12 != 0;
		return _Result;
	}
	/// <summary>
	/// The node pointer is stored first, then InitIteratorBase records _Plist as the owner on the
	/// same record.
	/// </summary>
	internal unsafe static NativeInterop.EightByteRecord24* InitUndoIteratorNode(NativeInterop.EightByteRecord24* _this, NativeInterop.Block40Part40* _Pnode, NativeInterop.SixteenByteRecord40* _Plist)
	{
		*(NativeInterop.Block40Part40**)_this = _Pnode;
		InitIteratorBase((NativeInterop._Iterator_base0*)_this, (void*)_Plist);
		return _this;
	}
	internal unsafe static NativeInterop.NativeBlock012* AsUndoNodeBase(NativeInterop.NativeBlock102* _this)
	{
		NativeInterop.NativeBlock012* _Result = (NativeInterop.NativeBlock012*)_this;
		return _Result;
	}
	internal unsafe static NativeInterop.UndoNotifySinkLess* AsUndoNodeAllocator(NativeInterop.NativeBlock102* _this)
	{
		NativeInterop.UndoNotifySinkLess* _Result = (NativeInterop.UndoNotifySinkLess*)_this;
		return _Result;
	}
	internal unsafe static NativeInterop.SixteenByteRecord40* AsUndoListNode(NativeInterop.NativeBlock012* _this)
	{
		NativeInterop.SixteenByteRecord40* _Result = (NativeInterop.SixteenByteRecord40*)_this;
		return _Result;
	}
	internal unsafe static NativeInterop.Block40Part40* FindUndoLeftmostNode(NativeInterop.Block40Part40* _Pnode)
	{
		// Undo counterpart of FindLeftmostNode, following LeftLink.
		while (*IsNilFlag(*LeftLink(_Pnode)) == 0)
			_Pnode = *LeftLink(_Pnode);
		NativeInterop.Block40Part40* _Result = _Pnode;
		return _Result;
	}
	/// <summary>
	/// Passes the pointer and count unchanged to FreeNodes, under the node-allocator view.
	/// </summary>
	internal unsafe static void FreeUndoNodes(NativeInterop.UndoNotifySinkNodeStorage* _this, NativeInterop.Block40Part40* _Ptr, ulong _Count)
	{
		FreeNodes((NativeInterop.UndoNotifySinkNodeAllocator*)_this, _Ptr, _Count);
	}
	/// <summary>
	/// Recasts the list base, so the head slot is the container's first 8 bytes.
	/// </summary>
	internal unsafe static NativeInterop.Block40Part40** AsUndoHeadSlot(NativeInterop.WideBlock22* _this)
	{
		NativeInterop.Block40Part40** _Result = (NativeInterop.Block40Part40**)AsUndoListBase(_this);
		return _Result;
	}
	internal unsafe static NativeInterop.SixteenByteRecord40* AsUndoListBase(NativeInterop.WideBlock22* _this)
	{
		NativeInterop.SixteenByteRecord40* _Result = AsSixteenByteRecord40(AsNativeBlock012((NativeInterop.NativeBlock102*)_this));
		return _Result;
	}
	/// <summary>
	/// Reaches the node storage through AsUndoNodeBase and AsNodeAllocator.
	/// </summary>
	internal unsafe static NativeInterop.UndoNotifySinkNodeStorage* GetUndoNodeStorage(NativeInterop.WideBlock22* _this)
	{
		NativeInterop.UndoNotifySinkNodeStorage* _Result = AsNodeAllocator(AsUndoNodeBase((NativeInterop.NativeBlock102*)_this));
		return _Result;
	}
	/// <summary>
	/// Undo counterpart: three link slots through DestroyLink, then one node through FreeUndoNodes.
	/// </summary>
	internal unsafe static void ClearUndoNodeChildren(NativeInterop.WideBlock22* _this, NativeInterop.Block40Part40* _Pnode)
	{
		DestroyLink(GetUndoNodeStorage(_this), PassLink(LeftLink(_Pnode)));
		DestroyLink(GetUndoNodeStorage(_this), PassLink(ParentLink(_Pnode)));
		DestroyLink(GetUndoNodeStorage(_this), PassLink(RightLink(_Pnode)));
		// The three link slots lie inside _Pnode, so they are handled before the node itself is
		// released.
		FreeUndoNodes(GetUndoNodeStorage(_this), _Pnode, 1UL);
	}
	#endregion

}
