/*
 * Native interop helpers behind the ZENVANIX wrappers. They cover BSTR and VARIANT handling, raw
 * COM interface holders, GCHandle-backed slots for managed event targets, GUID comparison, and two
 * ordered binary-tree containers: one keyed by ToolEventsRef pointers, one by ApplicationRef
 * pointers. Each container pointer is reinterpreted in place as its head record, allocator and
 * comparer, since every cast view shares the container's address. The head node's parent, left and
 * right links hold the root, leftmost and rightmost nodes. Iterators keep only the current node
 * pointer in their first 8 bytes. A GCHandle slot must be filled by AllocGcHandle before its
 * target is read or set, and zeroed by FreeGcHandle afterwards.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using ZENVANIX;
using NativeInterop;

internal partial class Module1
{
	/// <summary>
	/// Returns 1 only for a non-null, non-empty path whose attribute query succeeds and whose
	/// directory bit is clear; missing paths and directories both give 0.
	/// </summary>
	internal static unsafe int IsFileExist(char* lpszFilePath)
	{
		if (lpszFilePath != null && *lpszFilePath != '\0')
		{
			uint num = GetFileAttributesW(lpszFilePath);
			// uint.MaxValue is the GetFileAttributesW failure value and 0x10 is the directory
			// attribute bit; for example 0x20 yields 1 while 0x10 or 0x30 yields 0.
			return (((num != uint.MaxValue) && ((num & 0x10u) == 0u)) ? 1 : 0);
		}
		return 0;
	}

	internal static unsafe char* wcsrchr(char* _String, [MarshalAs(UnmanagedType.U2)] char _C)
	{
		return FindLastCharCore(_String, _C);
	}

	/// <summary>
	/// The Data_t address is reinterpreted so that its first 8-byte field is read as the
	/// wide-character pointer.
	/// </summary>
	internal static unsafe char** GetBstrDataPointer(_bstr_t.Data_t* data)
	{
		return (char**)data;
	}

	/// <summary>
	/// A _bstr_t holds a single Data_t pointer at offset 0; a null Data_t yields a null string
	/// instead of a dereference.
	/// </summary>
	internal static unsafe char* GetBstrPointer(_bstr_t* bstr)
	{
		_bstr_t.Data_t* data = *(_bstr_t.Data_t**)bstr;
		return data != null ? *GetBstrDataPointer(data) : null;
	}

	internal static unsafe void ReleaseBstrData(_bstr_t.Data_t* data)
	{
		FreeBstrData(data);
	}

	/// <summary>
	/// Contents are always released first; bit 0 of flags then decides whether the Data_t storage
	/// itself is deleted. The same pointer is returned in both cases.
	/// </summary>
	internal static unsafe void* DestroyBstrData(_bstr_t.Data_t* data, uint flags)
	{
		ReleaseBstrData(data);
		if ((flags & 1u) != 0u)
		{
			delete((void*)data);
		}
		return (void*)data;
	}

	/// <summary>
	/// The slot is nulled after the release, so a second call on the same _bstr_t finds null and
	/// does nothing.
	/// </summary>
	internal static unsafe void FreeBstr(_bstr_t* bstr)
	{
		_bstr_t.Data_t** slot = (_bstr_t.Data_t**)bstr;
		if (*slot != null)
		{
			ReleaseBstrDataRef(*slot);
			*slot = null;
		}
	}

	internal static unsafe void ClearBstr(_bstr_t* bstr)
	{
		FreeBstr(bstr);
	}

	internal static unsafe void* AllocateMemory(ulong sz)
	{
		return @new(sz);
	}

	internal static void ReservedNoOp()
	{
	}

	/// <summary>
	/// Same flag pattern as DestroyBstrData: release the held enumerator, then free the 32-byte
	/// buffer only when bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DestroyEnumVariantRef(NativeBuffer32B* buffer, uint flags)
	{
		ReleaseEnumVariantRef(buffer);
		if ((flags & 1u) != 0u)
		{
			delete((void*)buffer, 32ul);
		}
		return (void*)buffer;
	}

	internal static unsafe ToolEvents CreateToolEvents(PRILENOR.IToolEvents* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		return new ToolEvents(pObj, bXApp);
	}

	/// <summary>
	/// A null IDispatch gives a null wrapper instead of a wrapper around null. A non-null pointer
	/// is cast straight to IToolEvents*, with no interface query.
	/// </summary>
	internal static unsafe ToolEvents CreateToolEvents(IDispatch* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		ToolEvents result = null;
		if (pObj == null)
		{
			result = null;
		}
		else
		{
			result = CreateToolEvents((PRILENOR.IToolEvents*)pObj, bXApp);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorNotEquals(NarrowBlock39* iterator, NarrowBlock39* _Right)
	{
		return !IteratorEquals(iterator, _Right);
	}

	/// <summary>
	/// Advances in place to the in-order successor and returns the same iterator for chaining.
	/// </summary>
	internal static unsafe NarrowBlock39* IncrementIterator(NarrowBlock39* iterator)
	{
		IncrementTreeIterator((EightByteRecord23*)iterator);
		return iterator;
	}

	/// <summary>
	/// The iterator's first 8 bytes hold the current node; this returns the address of that node's
	/// stored key.
	/// </summary>
	internal static unsafe ToolEventsRef** GetIteratorValuePtr(NarrowBlock39* iterator)
	{
		return GetNodeValueAddress(*(Block40Part39**)iterator);
	}

	/// <summary>
	/// The subtree is freed from the root first, because the root link is about to be overwritten.
	/// Root, leftmost and rightmost then all point back at the head and the size becomes 0, so
	/// begin equals end afterwards.
	/// </summary>
	internal static unsafe void ClearTree(TreeContainer* tree)
	{
		DestroySubtree(tree, *GetRootNodeLinkPtr(tree));
		*GetRootNodeLinkPtr(tree) = *GetHeadLinkPtr((WideBlock21*)tree);
		*GetLeftmostNodeLinkPtr(tree) = *GetHeadLinkPtr((WideBlock21*)tree);
		*GetLastNodeLinkPtr(tree) = *GetHeadLinkPtr((WideBlock21*)tree);
		*(long*)GetSizePtrFromBase((WideBlock21*)tree) = 0L;
	}

	/// <summary>
	/// The count is stored as a signed 64-bit value and reinterpreted as unsigned.
	/// </summary>
	internal static unsafe ulong GetTreeSize(TreeContainer* tree)
	{
		return (ulong)(*(long*)GetSizePtr((WideBlock21*)tree));
	}

	/// <summary>
	/// Begin starts at the node under the head's left link, end at the head node itself. An empty
	/// tree therefore gives two iterators that compare equal.
	/// </summary>
	internal static unsafe NarrowBlock39* GetBeginIterator(TreeContainer* tree, NarrowBlock39* result)
	{
		InitIterator(result, *GetLeftmostNodeLinkPtr(tree), GetHeadPtr((WideBlock21*)tree));
		return result;
	}

	/// <summary>
	/// End wraps the head node. Incrementing it leaves it unchanged, because IncrementTreeIterator
	/// does nothing on a nil node.
	/// </summary>
	internal static unsafe NarrowBlock39* GetEndIterator(TreeContainer* tree, NarrowBlock39* result)
	{
		InitIterator(result, *GetHeadLinkPtr((WideBlock21*)tree), GetHeadPtr((WideBlock21*)tree));
		return result;
	}

	internal static unsafe IEnumVARIANT* GetEnumVariant(NativeBuffer32B* buffer)
	{
		return *(IEnumVARIANT**)buffer;
	}

	/// <summary>
	/// A null argument is ignored and the previous pointer stays. A non-null one overwrites the
	/// slot without releasing what was there.
	/// </summary>
	internal static unsafe void SetEnumVariant(NativeBuffer32B* buffer, IEnumVARIANT* IP)
	{
		if (IP != null)
		{
			*(IEnumVARIANT**)buffer = IP;
		}
	}

	internal static unsafe void ReleaseEnumVariantRef(NativeBuffer32B* buffer)
	{
		ReleaseHeld(buffer);
	}

	/// <summary>
	/// Returns the stored pointer as is; no reference is added, and GetToolEventsCopy behaves
	/// identically.
	/// </summary>
	internal static unsafe PRILENOR.IToolEvents* GetToolEvents(ToolEventsRef* reference)
	{
		return *(PRILENOR.IToolEvents**)reference;
	}

	internal static unsafe PRILENOR.IToolEvents* GetToolEventsCopy(ToolEventsRef* reference)
	{
		return *(PRILENOR.IToolEvents**)reference;
	}

	/// <summary>
	/// The slot is zeroed after the interface is released, so later reads see null instead of a
	/// released pointer.
	/// </summary>
	internal static unsafe void ReleaseToolEvents(ToolEventsRef* reference)
	{
		ReleaseToolEventsInterface(reference);
		*(long*)reference = 0L;
	}

	/// <summary>
	/// Null is ignored. Otherwise the new pointer replaces the old one with no release or AddRef
	/// here.
	/// </summary>
	internal static unsafe void SetToolEvents(ToolEventsRef* reference, PRILENOR.IToolEvents* IP)
	{
		if (IP != null)
		{
			*(PRILENOR.IToolEvents**)reference = IP;
		}
	}

	internal static unsafe void ResetToolEventsRef(ToolEventsRef* reference)
	{
	}

	internal static unsafe Block40Part39* GetTreeNode(EightByteRecord23* iterator)
	{
		return *(Block40Part39**)iterator;
	}

	/// <summary>
	/// In-order successor. A nil (head) node stays put. If the right child is real, the successor
	/// is the leftmost node of that right subtree. Otherwise the walk climbs while the current node
	/// is its parent's right child. Example: from the largest element the climb reaches the head,
	/// so the iterator becomes end.
	/// </summary>
	internal static unsafe EightByteRecord23* IncrementTreeIterator(EightByteRecord23* iterator)
	{
		Block40Part39** node = (Block40Part39**)iterator;
		if (*GetNodeIsNil(*node) != 0)
		{
		}
		else if (*GetNodeIsNil(*GetNodeRightLink(*node)) == 0)
		{
			*node = FindLeftmostNode(*GetNodeRightLink(*node));
		}
		else
		{
			Block40Part39* parent;
			while (true)
			{
				parent = *GetNodeParentLink(*node);
				// The climb stops at the head sentinel, or when the node is a left child; in that
				// case the parent is the successor.
				if (*GetNodeIsNil(parent) != 0 || *node != *GetNodeRightLink(parent))
				{
					break;
				}
				*node = parent;
			}
			*node = parent;
		}
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorEquals(NarrowBlock39* iterator, NarrowBlock39* _Right)
	{
		// Only the node pointers in the first 8 bytes are compared. Iterators over different
		// containers are equal if they hold the same node.
		return *(long*)iterator == *(long*)_Right;
	}

	internal static unsafe NarrowBlock39* InitIterator(NarrowBlock39* iterator, Block40Part39* _Pnode, SixteenByteRecord39* _Plist)
	{
		InitIteratorFromNode((EightByteRecord23*)iterator, _Pnode, _Plist);
		return iterator;
	}

	/// <summary>
	/// The head record sits at the container's own address, and its first field is the head-node
	/// pointer.
	/// </summary>
	internal static unsafe Block40Part39** GetHeadLinkPtr(WideBlock21* tree)
	{
		return (Block40Part39**)GetHeadPtr(tree);
	}

	internal static unsafe SixteenByteRecord39* GetHeadPtr(WideBlock21* tree)
	{
		// Both casts keep the address unchanged, so the head, comparer and allocator views all
		// alias the container start.
		return CastToHead(CastToHeadBase((NativeBlock101*)tree));
	}

	internal static unsafe TreeComparer* GetComparerPtr(WideBlock21* tree)
	{
		return CastToComparer((NativeBlock101*)tree);
	}

	/// <summary>
	/// Only the head node is passed on; nodes still linked beneath it are not visited here.
	/// </summary>
	internal static unsafe void DestroyTreeNodes(WideBlock21* tree)
	{
		DestroyNodeAndChildren(tree, *GetHeadLinkPtr(tree));
	}

	internal static unsafe ToolEventsRef** GetNodeValuePtr(TreeContainer* tree, Block40Part39* _Pnode)
	{
		return GetValuePtrFromNode(tree, GetNodeValuePointer(_Pnode));
	}

	/// <summary>
	/// The head node's parent link holds the root, so an empty tree's root is the head itself.
	/// </summary>
	internal static unsafe Block40Part39** GetRootNodeLinkPtr(TreeContainer* tree)
	{
		return GetParentLinkPtr(*GetHeadLinkPtrFromBase((WideBlock21*)tree));
	}

	/// <summary>
	/// The head's right link tracks the rightmost node, which decrementing end moves to.
	/// </summary>
	internal static unsafe Block40Part39** GetLastNodeLinkPtr(TreeContainer* tree)
	{
		return GetRightChildPtr(*GetHeadLinkPtrFromBase((WideBlock21*)tree));
	}

	/// <summary>
	/// The head's left link tracks the leftmost node, which GetBeginIterator starts from.
	/// </summary>
	internal static unsafe Block40Part39** GetLeftmostNodeLinkPtr(TreeContainer* tree)
	{
		return GetLeftChildPtr(*GetHeadLinkPtrFromBase((WideBlock21*)tree));
	}

	/// <summary>
	/// Recursion follows only the link given by GetRightChildPtr; the other link is walked in the
	/// loop, so stack depth tracks one side of the tree instead of every level. The next node is
	/// read before the current one is freed.
	/// </summary>
	internal static unsafe void DestroySubtree(TreeContainer* tree, Block40Part39* _Rootnode)
	{
		Block40Part39* node = _Rootnode;
		while (*GetIsNilPtr(node) == 0)
		{
			DestroySubtree(tree, *GetRightChildPtr(node));
			node = *GetLeftChildPtr(node);
			// DeallocateValue ends in DeallocateValueNoOp, so the node's 40 bytes are the only
			// memory actually released per node.
			DeallocateValue(GetAllocator((WideBlock21*)tree), GetKeyPtr(GetNodeValuePointer(_Rootnode)));
			DeallocateNode(GetAllocator((WideBlock21*)tree), _Rootnode, 1ul);
			_Rootnode = node;
		}
	}

	internal static unsafe TreeCursor* InsertKeyValue(TreeContainer* tree, TreeCursor* result, ToolEventsRef** _Keyval)
	{
		InsertKeyCore(tree, result, _Keyval);
		return result;
	}

	/// <summary>
	/// The lower bound is the first node whose key is not less than the search key. If the search
	/// key is still less than that node's key, the key is absent and the head (end) is used.
	/// Example: keys {10,30}; searching 20 gives lower bound 30 and 20&lt;30, so end; searching 30
	/// returns 30.
	/// </summary>
	internal static unsafe NarrowBlock39* FindKeyIterator(TreeContainer* tree, NarrowBlock39* result, ToolEventsRef** _Keyval)
	{
		Block40Part39* node = LowerBoundNode(tree, _Keyval);
		if (*GetIsNilPtr(node) == 0 && IsLessKeys(tree, _Keyval, GetNodeValuePtr(tree, node)))
		{
			node = *GetHeadLinkPtrFromBase((WideBlock21*)tree);
		}
		InitIterator(result, node, GetHeadPtr((WideBlock21*)tree));
		return result;
	}

	internal static unsafe TreeContainer* SetComparer(TreeContainer* tree, TreeComparer* _Parg)
	{
		InitTreeBase((WideBlock21*)tree, _Parg);
		return tree;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CompareKeys(TreeComparer* comparer, ToolEventsRef** _Left, ToolEventsRef** _Right)
	{
		// Keys are ordered by their raw pointer values as unsigned 64-bit numbers; the comparer
		// argument is not read. Example: 0x1000 sorts before 0x2000.
		return (ulong)(*(long*)_Left) < (ulong)(*(long*)_Right);
	}

	/// <summary>
	/// The node pointer fills the first 8 bytes. InitIteratorBase is empty, so the container
	/// pointer is not stored anywhere.
	/// </summary>
	internal static unsafe EightByteRecord23* InitIteratorFromNode(EightByteRecord23* iterator, Block40Part39* _Pnode, SixteenByteRecord39* _Plist)
	{
		*(Block40Part39**)iterator = _Pnode;
		InitIteratorBase((_Iterator_base0*)iterator, (void*)_Plist);
		return iterator;
	}

	internal static unsafe NativeBlock011* CastToHeadBase(NativeBlock101* pair)
	{
		return (NativeBlock011*)pair;
	}

	internal static unsafe TreeComparer* CastToComparer(NativeBlock101* pair)
	{
		return (TreeComparer*)pair;
	}

	internal static unsafe SixteenByteRecord39* CastToHead(NativeBlock011* pair)
	{
		return (SixteenByteRecord39*)pair;
	}

	/// <summary>
	/// Precondition: _Pnode is a real node. The loop stops at the first node whose left child is
	/// nil.
	/// </summary>
	internal static unsafe Block40Part39* FindLeftmostNode(Block40Part39* _Pnode)
	{
		while (*GetNodeIsNil(*GetNodeLeftLink(_Pnode)) == 0)
		{
			_Pnode = *GetNodeLeftLink(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe void DeallocateNode(NodeAllocator4* allocator, Block40Part39* _Ptr, ulong _Count)
	{
		FreeNodes((AllocatorBase3*)allocator, _Ptr, _Count);
	}

	internal static unsafe Block40Part39** GetHeadLinkPtrFromBase(WideBlock21* tree)
	{
		return (Block40Part39**)GetHeadFromBase(tree);
	}

	internal static unsafe SixteenByteRecord39* GetHeadFromBase(WideBlock21* tree)
	{
		return CastToHeadPtr(CastBaseToHeadBase((NativeBlock101*)tree));
	}

	internal static unsafe NodeAllocator4* GetAllocator(WideBlock21* tree)
	{
		return CastToAllocator(CastToHeadBase((NativeBlock101*)tree));
	}

	/// <summary>
	/// All three link deallocations resolve to DeallocateLinkNoOp, so only the node's own 40 bytes
	/// are freed; its children are not visited.
	/// </summary>
	internal static unsafe void DestroyNodeAndChildren(WideBlock21* tree, Block40Part39* _Pnode)
	{
		DeallocateLink(GetAllocator(tree), IdentityLinkPtr(GetLeftChildPtr(_Pnode)));
		DeallocateLink(GetAllocator(tree), IdentityLinkPtr(GetParentLinkPtr(_Pnode)));
		DeallocateLink(GetAllocator(tree), IdentityLinkPtr(GetRightChildPtr(_Pnode)));
		DeallocateNode(GetAllocator(tree), _Pnode, 1ul);
	}

	internal static unsafe ToolEventsRef** GetNodeValuePointer(Block40Part39* _Pnode)
	{
		return GetNodeValueAddress(_Pnode);
	}

	internal static unsafe Block40Part39** GetRightChildPtr(Block40Part39* _Pnode)
	{
		return GetNodeRightLink(_Pnode);
	}

	internal static unsafe Block40Part39** GetParentLinkPtr(Block40Part39* _Pnode)
	{
		return GetNodeParentLink(_Pnode);
	}

	internal static unsafe Block40Part39** GetLeftChildPtr(Block40Part39* _Pnode)
	{
		return GetNodeLeftLink(_Pnode);
	}

	internal static unsafe sbyte* GetIsNilPtr(Block40Part39* _Pnode)
	{
		return GetNodeIsNil(_Pnode);
	}

	internal static unsafe ToolEventsRef** GetValuePtrFromNode(TreeContainer* tree, ToolEventsRef** _Val)
	{
		return IdentityValuePtr(_Val);
	}

	internal static unsafe NativeBlock011* CastBaseToHeadBase(NativeBlock101* pair)
	{
		return (NativeBlock011*)pair;
	}

	internal static unsafe SixteenByteRecord39* CastToHeadPtr(NativeBlock011* pair)
	{
		return (SixteenByteRecord39*)pair;
	}

	internal static unsafe NodeAllocator4* CastToAllocator(NativeBlock011* pair)
	{
		return (NodeAllocator4*)pair;
	}

	/// <summary>
	/// The left link is at offset 0 of a node, so the node address itself is the slot.
	/// </summary>
	internal static unsafe Block40Part39** GetNodeLeftLink(Block40Part39* _Pnode)
	{
		return (Block40Part39**)_Pnode;
	}

	internal static unsafe void FreeNodes(AllocatorBase3* allocator, Block40Part39* _Ptr, ulong _Count)
	{
		// Nodes are 40 bytes each; freeing a count of 1 returns 40 bytes.
		DeallocateBytes((void*)_Ptr, _Count, 40ul);
	}

	/// <summary>
	/// The head slot is overwritten with a fresh head node; any previous head is not freed here.
	/// </summary>
	internal static unsafe void ResetRootLink(WideBlock21* tree)
	{
		*GetHeadLinkPtr(tree) = BuyHeadNode(tree);
	}

	internal static unsafe Block40Part39* GetMinNode(Block40Part39* _Pnode)
	{
		return FindLeftmostNode(_Pnode);
	}

	internal static unsafe Block40Part39* GetMaxNode(Block40Part39* _Pnode)
	{
		return FindRightmostNode(_Pnode);
	}

	internal static unsafe sbyte* GetNilFlagPtr(Block40Part39* _Pnode)
	{
		return GetNodeNilMarker(_Pnode);
	}

	internal static unsafe ToolEventsRef** IdentityValuePtr(ToolEventsRef** _Val)
	{
		return _Val;
	}

	internal static unsafe Block40Part39* FindRightmostNode(Block40Part39* _Pnode)
	{
		while (*GetNodeIsNil(*GetNodeRightLink(_Pnode)) == 0)
		{
			_Pnode = *GetNodeRightLink(_Pnode);
		}
		return _Pnode;
	}

	internal static unsafe Block40Part39* AllocateNodes(NodeAllocator4* allocator, ulong _Count)
	{
		return AllocateNodesRaw((AllocatorBase3*)allocator, _Count);
	}

	internal static unsafe Block40Part39* AllocateNodesRaw(AllocatorBase3* allocator, ulong _Count)
	{
		// Requests _Count elements of 40 bytes each, matching the size FreeNodes passes back.
		return (Block40Part39*)AllocateElements(_Count, 40ul, true);
	}

	internal static unsafe InsertResult2* EmplaceKeyValue(TreeContainer* tree, InsertResult2* result, ToolEventsRef** _Val)
	{
		NilTag nil = default(NilTag);
		InsertNode(tree, result, false, _Val, nil);
		return result;
	}

	internal static unsafe ToolEventsRef** GetKeyPtr(ToolEventsRef** _Val)
	{
		return _Val;
	}

	internal static unsafe void DeallocateValue(NodeAllocator4* allocator, ToolEventsRef** _Ptr)
	{
		DeallocateKey((AllocatorBase3*)allocator, _Ptr);
	}

	/// <summary>
	/// Starts at the root with the head as the fallback result. It goes right while the node's key
	/// is less than the search key; otherwise it records the node and goes left. Example: root 20
	/// with children 10 and 30; searching 25 moves right to 30, records it, then hits nil and
	/// returns 30. Searching 40 returns the head.
	/// </summary>
	internal static unsafe Block40Part39* LowerBoundNode(TreeContainer* tree, ToolEventsRef** _Keyval)
	{
		Block40Part39* node = *GetRootNodeLinkPtr(tree);
		Block40Part39* result = *GetHeadLinkPtrFromBase((WideBlock21*)tree);
		while (*GetIsNilPtr(node) == 0)
		{
			if (IsLessKeys(tree, GetNodeValuePtr(tree, node), _Keyval))
			{
				node = *GetRightChildPtr(node);
			}
			else
			{
				result = node;
				node = *GetLeftChildPtr(node);
			}
		}
		return result;
	}

	internal static unsafe Block40Part39** IdentityLinkPtr(Block40Part39** _Val)
	{
		return _Val;
	}

	internal static unsafe void DeallocateLink(NodeAllocator4* allocator, Block40Part39** _Ptr)
	{
		DeallocateLinkPtr((AllocatorBase3*)allocator, _Ptr);
	}

	/// <summary>
	/// The comparer argument only passes through an identity call and is dropped; only the
	/// allocator and head views are initialised.
	/// </summary>
	internal static unsafe NativeBlock101* ConstructBase(NativeBlock101* pair, _One_then_variadic_args_t tag, TreeComparer* _Val1, _Zero_then_variadic_args_t* zeroTag)
	{
		IdentityComparer(_Val1);
		InitHeadBase((NativeBlock011*)pair, *IdentityZeroTag(zeroTag));
		return pair;
	}

	internal static unsafe void DeallocateAndAssign(NodeAllocator4* allocator, Block40Part39** _Ptr, Block40Part39** value)
	{
		// Despite the name nothing is freed: the link value is written into the slot through
		// ConstructLinkAt.
		ConstructLinkAt((AllocatorBase3*)allocator, _Ptr, IdentityLinkPtrAlt(value));
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessKeys(TreeContainer* tree, ToolEventsRef** _Left, ToolEventsRef** _Right)
	{
		return CompareKeys(GetComparerFromBase((WideBlock21*)tree), _Left, _Right);
	}

	internal static unsafe TreeComparer* GetComparerFromBase(WideBlock21* tree)
	{
		return CastToComparerBase((NativeBlock101*)tree);
	}

	internal static unsafe TreeComparer* CastToComparerBase(NativeBlock101* pair)
	{
		return (TreeComparer*)pair;
	}

	internal static unsafe void DeallocateKey(AllocatorBase3* _Al, ToolEventsRef** _Ptr)
	{
		DeallocateValueNoOp(_Al, _Ptr);
	}

	internal static unsafe void DeallocateLinkPtr(AllocatorBase3* _Al, Block40Part39** _Ptr)
	{
		DeallocateLinkNoOp(_Al, _Ptr);
	}

	internal static unsafe TreeComparer* IdentityComparer(TreeComparer* _Arg)
	{
		return _Arg;
	}

	internal static unsafe _Zero_then_variadic_args_t* IdentityZeroTag(_Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Allocator and head record are initialised at the same address, consistent with the aliasing
	/// casts above.
	/// </summary>
	internal static unsafe NativeBlock011* InitHeadBase(NativeBlock011* pair, _Zero_then_variadic_args_t tag)
	{
		InitAllocatorBase((NodeAllocator4*)pair);
		InitContainerBase((SixteenByteRecord39*)pair);
		return pair;
	}

	internal static unsafe sbyte* IdentitySBytePtr(sbyte* _Arg)
	{
		return _Arg;
	}

	internal static unsafe Block40Part39** IdentityLinkPtrAlt(Block40Part39** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructLinkAt(AllocatorBase3* _Al, Block40Part39** _Ptr, Block40Part39** value)
	{
		ConstructLink(_Al, _Ptr, IdentityLinkPtrAlt(value));
	}

	/// <summary>
	/// Moves the iterator in place to its predecessor through NormalizeIterator; it does not make a
	/// separate copy.
	/// </summary>
	internal static unsafe NarrowBlock39* CopyIterator(NarrowBlock39* iterator)
	{
		NormalizeIterator((EightByteRecord23*)iterator);
		return iterator;
	}

	internal static unsafe NodeAllocator4* InitAllocatorBase(NodeAllocator4* allocator)
	{
		IdentityAllocatorBase((AllocatorBase3*)allocator);
		return allocator;
	}

	internal static unsafe void InitTreeNil(TreeContainer* tree, NilTag nil)
	{
	}

	/// <summary>
	/// In-order predecessor. From the head (end) it moves to the head's right link, the last
	/// element. If the left child is real, it takes the rightmost node of that left subtree.
	/// Otherwise it climbs while the node is a left child.
	/// </summary>
	internal static unsafe EightByteRecord23* NormalizeIterator(EightByteRecord23* iterator)
	{
		Block40Part39** node = (Block40Part39**)iterator;
		if (*GetNodeIsNil(*node) != 0)
		{
			*node = *GetNodeRightLink(*node);
		}
		else if (*GetNodeIsNil(*GetNodeLeftLink(*node)) == 0)
		{
			*node = FindRightmostNode(*GetNodeLeftLink(*node));
		}
		else
		{
			Block40Part39* parent;
			while (true)
			{
				// Stops at the head, or when the node is its parent's right child; that parent is
				// then the predecessor.
				parent = *GetNodeParentLink(*node);
				if (*GetNodeIsNil(parent) != 0 || *node != *GetNodeLeftLink(parent))
				{
					break;
				}
				*node = parent;
			}
			// Example: from the leftmost element the climb ends at the root and the parent is the
			// head, so the iterator lands on end.
			if (*GetNodeIsNil(*node) == 0)
			{
				*node = parent;
			}
		}
		return iterator;
	}

	internal static unsafe AllocatorBase3* IdentityAllocatorBase(AllocatorBase3* allocator)
	{
		return allocator;
	}

	internal static unsafe ToolEventsRef** IdentityValuePtrB(ToolEventsRef** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DeallocateValueNoOp(AllocatorBase3* allocator, ToolEventsRef** _Ptr)
	{
	}

	internal static unsafe NarrowBlock39* IdentityIterator(NarrowBlock39* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DeallocateLinkNoOp(AllocatorBase3* allocator, Block40Part39** _Ptr)
	{
	}

	/// <summary>
	/// PlacementNew hands back the slot address unchanged, so this is a plain store of the link
	/// value; a null slot is skipped.
	/// </summary>
	internal static unsafe void ConstructLink(AllocatorBase3* allocator, Block40Part39** _Ptr, Block40Part39** value)
	{
		Block40Part39** target = (Block40Part39**)PlacementNew(8ul, (void*)_Ptr);
		if (target != null)
		{
			*target = *IdentityLinkPtrAlt(value);
		}
	}

	/// <summary>
	/// The result is the fixed constant from GetMaxAllocationCount, whatever the container holds.
	/// </summary>
	internal static unsafe ulong GetMaxSize(TreeContainer* tree)
	{
		NilTag nil = default(NilTag);
		return GetMaxSizeFromAllocator(GetAllocatorFromBase((WideBlock21*)tree), nil);
	}

	internal static unsafe ulong GetMaxSizeFromAllocator(NodeAllocator4* allocator, NilTag nil)
	{
		return GetMaxSizeBase((AllocatorBase3*)allocator);
	}

	internal static unsafe NodeAllocator4* GetAllocatorFromBase(WideBlock21* tree)
	{
		return CastToAllocatorAlt(CastBaseToHeadBase((NativeBlock101*)tree));
	}

	internal static unsafe NodeAllocator4* CastToAllocatorAlt(NativeBlock011* pair)
	{
		return (NodeAllocator4*)pair;
	}

	internal static unsafe ulong GetMaxSizeBase(AllocatorBase3* _Al)
	{
		return GetMaxAllocationCount(_Al);
	}

	internal static unsafe ulong GetMaxAllocationCount(AllocatorBase3* allocator)
	{
		return 461168601842738790ul;
	}

	internal static unsafe Block40Part39* AllocateNodeForValue(TreeContainer* tree, NilTag nil, ToolEventsRef** _Val)
	{
		return BuyNode((WideBlock21*)tree, IdentityValuePtrB(_Val));
	}

	internal static unsafe NarrowBlock39* IdentityIteratorB(NarrowBlock39* _Arg)
	{
		return _Arg;
	}

	internal static unsafe bool* IdentityBoolPtr(bool* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Identical to DestroyNodeAndChildren: the link steps are no-ops and only the 40-byte node is
	/// freed.
	/// </summary>
	internal static unsafe void DestroyNodeWithChildren(WideBlock21* tree, Block40Part39* _Pnode)
	{
		DeallocateLink(GetAllocator(tree), IdentityLinkPtr(GetLeftChildPtr(_Pnode)));
		DeallocateLink(GetAllocator(tree), IdentityLinkPtr(GetParentLinkPtr(_Pnode)));
		DeallocateLink(GetAllocator(tree), IdentityLinkPtr(GetRightChildPtr(_Pnode)));
		DeallocateNode(GetAllocator(tree), _Pnode, 1ul);
	}

	internal static unsafe void ConstructValue(NodeAllocator4* allocator, ToolEventsRef** _Ptr, ToolEventsRef** value)
	{
		ConstructValueAt((AllocatorBase3*)allocator, _Ptr, IdentityValuePtrB(value));
	}

	internal static unsafe void ConstructValueAt(AllocatorBase3* _Al, ToolEventsRef** _Ptr, ToolEventsRef** value)
	{
		ConstructValueInPlace(_Al, _Ptr, IdentityValuePtrB(value));
	}

	/// <summary>
	/// Stores the key pointer into the slot returned by PlacementNew; a null slot skips the write.
	/// </summary>
	internal static unsafe void ConstructValueInPlace(AllocatorBase3* allocator, ToolEventsRef** _Ptr, ToolEventsRef** value)
	{
		ToolEventsRef** target = (ToolEventsRef**)PlacementNew(8ul, (void*)_Ptr);
		if (target != null)
		{
			*target = *IdentityValuePtrB(value);
		}
	}

	internal static unsafe void* PlacementNew(ulong _Size, void* _Where)
	{
		return _Where;
	}

	internal static unsafe void InitIteratorBase(_Iterator_base0* iterator, void* container)
	{
	}

	/// <summary>
	/// Negative HRESULTs have the severity bit set and are failures; success codes such as S_FALSE
	/// (1) pass through.
	/// </summary>
	internal static void ThrowIfFailed(int hr)
	{
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	/// <summary>
	/// A null source means convert in place. The API call is skipped only when converting in place
	/// to the type the variant already has.
	/// </summary>
	internal static unsafe void ChangeVariantType(_variant_t* variant, ushort vartype, _variant_t* pSrc)
	{
		if (pSrc == null)
		{
			pSrc = variant;
		}
		if (variant != pSrc || vartype != *(ushort*)variant)
		{
			// The first ushort of a VARIANT is its vt field. Conversion flags are 0, and any
			// failing HRESULT is raised through ThrowIfFailed.
			ThrowIfFailed(VariantChangeType((tagVARIANT*)variant, (tagVARIANT*)pSrc, 0, vartype));
		}
	}

	internal static unsafe void ClearVariant(_variant_t* variant)
	{
		VariantClear((tagVARIANT*)variant);
	}

	internal static unsafe _variant_t* InitVariant(_variant_t* variant)
	{
		VariantInit((tagVARIANT*)variant);
		return variant;
	}

	internal static unsafe IUnknown* GetUnknownPtr(UnknownRef* reference)
	{
		return *(IUnknown**)reference;
	}

	/// <summary>
	/// Copies the source's Data_t pointer, then adds a reference through ReleaseBstrIfSet so the
	/// shared data counts both holders.
	/// </summary>
	[SpecialName]
	internal static unsafe _bstr_t* AssignBstr(_bstr_t* target, _bstr_t* source)
	{
		*(long*)target = *(long*)source;
		ReleaseBstrIfSet(target);
		return target;
	}

	/// <summary>
	/// Despite its name this adds a reference to non-null data; a null Data_t is left alone.
	/// </summary>
	internal static unsafe void ReleaseBstrIfSet(_bstr_t* bstr)
	{
		_bstr_t.Data_t* data = *(_bstr_t.Data_t**)bstr;
		if (data != null)
		{
			AddBstrDataRef(data);
		}
	}

	[SpecialName]
	internal static unsafe _variant_t* CopyVariant(_variant_t* variant, _variant_t* varSrc)
	{
		// The destination is initialised first so VariantCopy sees an empty variant and has
		// nothing stale to clear.
		VariantInit((tagVARIANT*)variant);
		ThrowIfFailed(VariantCopy((tagVARIANT*)variant, (tagVARIANT*)varSrc));
		return variant;
	}

	internal static unsafe void DestroyExceptionPtr(exception_ptr* pointer)
	{
		__ExceptionPtrDestroy((void*)pointer);
	}

	[SpecialName]
	internal static unsafe exception_ptr* AssignExceptionPtr(exception_ptr* pointer, exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy((void*)pointer, (void*)_Rhs);
		return pointer;
	}

	/// <summary>
	/// The other container is ignored; the target's proxy pointer is simply zeroed.
	/// </summary>
	[SpecialName]
	internal static unsafe _Container_base12* ResetContainerBase(_Container_base12* container, _Container_base12* other)
	{
		*(long*)container = 0L;
		return container;
	}

	/// <summary>
	/// The iterator takes the parent's proxy pointer; a null parent leaves the iterator untouched.
	/// </summary>
	internal static unsafe void InitIteratorFromContainer(_Iterator_base12* iterator, _Container_base12* _Parent)
	{
		if (_Parent != null)
		{
			*(_Container_proxy**)iterator = *(_Container_proxy**)_Parent;
		}
	}

	/// <summary>
	/// No fields are copied; the target is returned unchanged.
	/// </summary>
	[SpecialName]
	internal static unsafe CopyHolderA* AssignCopyHolderA(CopyHolderA* holder, CopyHolderA* other)
	{
		return holder;
	}

	[SpecialName]
	internal static unsafe CopyHolderB* AssignCopyHolderB(CopyHolderB* holder, CopyHolderB* other)
	{
		return holder;
	}

	internal static unsafe PRILENOR.IAppEvents* IdentityAppEvents(PRILENOR.IAppEvents* events)
	{
		IdentityDispatch((IDispatch*)events);
		return events;
	}

	internal static unsafe IDispatch* IdentityDispatch(IDispatch* dispatch)
	{
		IdentityUnknown((IUnknown*)dispatch);
		return dispatch;
	}

	internal static unsafe IUnknown* IdentityUnknown(IUnknown* unknown)
	{
		return unknown;
	}

	/// <summary>
	/// Destroys the sink's state, then frees its 32 bytes only when bit 0 of flags is set.
	/// </summary>
	internal static unsafe void* DeleteAppEventsSink(PRILENOR.CDNAppEvents* sink, uint flags)
	{
		DestroyAppEventsSink(sink);
		if ((flags & 1u) != 0u)
		{
			delete((void*)sink, 32ul);
		}
		return (void*)sink;
	}

	/// <summary>
	/// Reports one type-info and returns 0 (S_OK).
	/// </summary>
	internal static unsafe int GetTypeInfoCount(PRILENOR.CDNAppEvents* sink, uint* pctinfo)
	{
		*pctinfo = 1u;
		return 0;
	}

	/// <summary>
	/// Returns 0 without acting on the control.
	/// </summary>
	internal static unsafe int HandleCommandBarControl(PRILENOR.CDNAppEvents* sink, PRILENOR.CommandBarControl* WhichControl)
	{
		return 0;
	}

	/// <summary>
	/// The slot holds a GCHandle as a 64-bit value. It must come from AllocGcHandle and not yet be
	/// freed. A null target yields null; a target of another type makes the cast throw.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe ZENVANIX.IAppEvents GetAppEventsTarget(GcHandleRef* reference)
	{
		IntPtr pointer = new IntPtr(*(long*)reference);
		GCHandle handle = (GCHandle)pointer;
		return (ZENVANIX.IAppEvents)handle.Target;
	}

	[SecuritySafeCritical]
	internal static unsafe ZENVANIX.IAppEvents GetAppEventsTargetCopy(GcHandleRef* reference)
	{
		IntPtr pointer = new IntPtr(*(long*)reference);
		GCHandle handle = (GCHandle)pointer;
		return (ZENVANIX.IAppEvents)handle.Target;
	}

	/// <summary>
	/// Changes the target of the existing handle without allocating a new one, so the slot must
	/// already hold a live handle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe GcHandleRef* SetAppEventsTarget(GcHandleRef* reference, ZENVANIX.IAppEvents t)
	{
		IntPtr pointer = new IntPtr(*(long*)reference);
		GCHandle handle = (GCHandle)pointer;
		handle.Target = (object)t;
		return reference;
	}

	/// <summary>
	/// The handle is freed and the slot zeroed. A second call would convert a zero value, which
	/// GCHandle rejects with an exception.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeGcHandle(GcHandleRef* reference)
	{
		IntPtr pointer = new IntPtr(*(long*)reference);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(long*)reference = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal static unsafe GcHandleRef* AllocGcHandle(GcHandleRef* reference)
	{
		// Allocates a normal handle with no target yet; SetAppEventsTarget fills it in later.
		IntPtr pointer = (IntPtr)GCHandle.Alloc((object)null);
		*(void**)reference = pointer.ToPointer();
		return reference;
	}

	/// <summary>
	/// Compares all 16 bytes and returns 1 or 0 in C style; AreGuidsEqual turns that into a bool.
	/// </summary>
	internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		return memcmp((void*)rguid1, (void*)rguid2, 16ul) == 0 ? 1 : 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreGuidsEqual(_GUID* guidOne, _GUID* guidOther)
	{
		return IsEqualGUID(guidOne, guidOther) != 0;
	}

	internal static unsafe ZENVANIX.Application CreateApplication(PRILENOR.IApplication* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		return new ZENVANIX.Application(pObj, bXApp);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetIteratorNotEquals(NarrowBlock20* iterator, NarrowBlock20* _Right)
	{
		return !SetIteratorEquals(iterator, _Right);
	}

	/// <summary>
	/// NormalizeSetIterator walks to the in-order successor, the same walk as IncrementTreeIterator
	/// but on set nodes.
	/// </summary>
	internal static unsafe NarrowBlock20* IncrementSetIterator(NarrowBlock20* iterator)
	{
		NormalizeSetIterator((EightByteRecord04*)iterator);
		return iterator;
	}

	internal static unsafe ApplicationRef** GetSetValuePtr(NarrowBlock20* iterator)
	{
		return GetSetNodeValueAddress(*(Block40Part20**)iterator);
	}

	/// <summary>
	/// Same order as ClearTree: free from the root first, then point root, leftmost and rightmost
	/// at the head and zero the count.
	/// </summary>
	internal static unsafe void ClearSet(SetContainer* set)
	{
		DestroySetSubtree(set, *GetSetRootLinkPtr(set));
		*GetSetRootLinkPtr(set) = *GetSetLinkPtr((WideBlock02*)set);
		*GetSetLeftmostLinkPtr(set) = *GetSetLinkPtr((WideBlock02*)set);
		*GetSetRightLinkPtr(set) = *GetSetLinkPtr((WideBlock02*)set);
		*(long*)GetSetSizePtrFromBase((WideBlock02*)set) = 0L;
	}

	internal static unsafe ulong GetSetSize(SetContainer* set)
	{
		return (ulong)(*(long*)GetSetSizePtr((WideBlock02*)set));
	}

	internal static unsafe NarrowBlock20* GetSetBegin(SetContainer* set, NarrowBlock20* result)
	{
		InitSetIterator(result, *GetSetLeftmostLinkPtr(set), GetSetHeadPtr((WideBlock02*)set));
		return result;
	}

	/// <summary>
	/// End wraps the head node, so on an empty set begin and end compare equal.
	/// </summary>
	internal static unsafe NarrowBlock20* GetSetEnd(SetContainer* set, NarrowBlock20* result)
	{
		InitSetIterator(result, *GetSetLinkPtr((WideBlock02*)set), GetSetHeadPtr((WideBlock02*)set));
		return result;
	}

	internal static unsafe PRILENOR.IApplication* GetApplication(ApplicationRef* reference)
	{
		return *(PRILENOR.IApplication**)reference;
	}

	internal static unsafe PRILENOR.IApplication* GetApplicationCopy(ApplicationRef* reference)
	{
		return *(PRILENOR.IApplication**)reference;
	}

	/// <summary>
	/// The slot is zeroed after release so later reads see null.
	/// </summary>
	internal static unsafe void ReleaseApplication(ApplicationRef* reference)
	{
		ReleaseApplicationInterface(reference);
		*(long*)reference = 0L;
	}

	/// <summary>
	/// Null is ignored. A non-null pointer overwrites the slot without releasing the previous one.
	/// </summary>
	internal static unsafe void SetApplication(ApplicationRef* reference, PRILENOR.IApplication* IP)
	{
		if (IP != null)
		{
			*(PRILENOR.IApplication**)reference = IP;
		}
	}

	internal static unsafe void ResetApplicationRef(ApplicationRef* reference)
	{
	}

	internal static unsafe Block40Part20* GetSetNodePtr(EightByteRecord04* iterator)
	{
		return *(Block40Part20**)iterator;
	}

	/// <summary>
	/// Successor logic despite the name. Nil stays; otherwise it goes to the leftmost node of a
	/// real right subtree, or climbs while the node is a right child.
	/// </summary>
	internal static unsafe EightByteRecord04* NormalizeSetIterator(EightByteRecord04* iterator)
	{
		Block40Part20** node = (Block40Part20**)iterator;
		if (*GetSetNodeIsNil(*node) != 0)
		{
		}
		else if (*GetSetNodeIsNil(*GetSetNodeRightLink(*node)) == 0)
		{
			*node = FindSetLeftmostNode(*GetSetNodeRightLink(*node));
		}
		else
		{
			Block40Part20* parent;
			while (true)
			{
				parent = *GetSetNodeParentLink(*node);
				// The climb ends at the head or at a left child, whose parent is the successor;
				// from the last element this yields the head (end).
				if (*GetSetNodeIsNil(parent) != 0 || *node != *GetSetNodeRightLink(parent))
				{
					break;
				}
				*node = parent;
			}
			*node = parent;
		}
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SetIteratorEquals(NarrowBlock20* iterator, NarrowBlock20* _Right)
	{
		// Only the node pointers are compared, as in IteratorEquals.
		return *(long*)iterator == *(long*)_Right;
	}

	internal static unsafe NarrowBlock20* InitSetIterator(NarrowBlock20* iterator, Block40Part20* _Pnode, SixteenByteRecord20* _Plist)
	{
		InitSetIteratorFromNode((EightByteRecord04*)iterator, _Pnode, _Plist);
		return iterator;
	}

	internal static unsafe Block40Part20** GetSetLinkPtr(WideBlock02* set)
	{
		return (Block40Part20**)GetSetHeadPtr(set);
	}

	internal static unsafe SixteenByteRecord20* GetSetHeadPtr(WideBlock02* set)
	{
		return CastToSetHead(CastToSetHeadBase((NativeBlock082*)set));
	}

	/// <summary>
	/// Returns the comparer view, which like the head view aliases the set's start address.
	/// </summary>
	internal static unsafe SetHeadBase* GetSetHeadBasePtr(WideBlock02* set)
	{
		return CastToSetComparer((NativeBlock082*)set);
	}

	internal static unsafe void DestroySetNodes(WideBlock02* set)
	{
		DestroySetNodeAndChildren(set, *GetSetLinkPtr(set));
	}

	internal static unsafe ApplicationRef** GetSetValuePtrFromNode(SetContainer* set, Block40Part20* _Pnode)
	{
		return GetSetValuePtrIdentity(set, GetSetNodeValuePointer(_Pnode));
	}

	internal static unsafe Block40Part20** GetSetRootLinkPtr(SetContainer* set)
	{
		// As in the tree, the head's parent link holds the root, its right link the rightmost node
		// and its left link the leftmost node.
		return GetSetNodeParentLinkPtr(*GetSetHeadLinkPtrFromBase((WideBlock02*)set));
	}

	internal static unsafe Block40Part20** GetSetRightLinkPtr(SetContainer* set)
	{
		return GetSetNodeRightChildPtr(*GetSetHeadLinkPtrFromBase((WideBlock02*)set));
	}

	internal static unsafe Block40Part20** GetSetLeftmostLinkPtr(SetContainer* set)
	{
		return GetSetNodeLeftChildPtr(*GetSetHeadLinkPtrFromBase((WideBlock02*)set));
	}
}
