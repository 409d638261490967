/*
 * Implements the node-level machinery of three ordered binary-tree containers over raw native
 * memory: one reached through MapBase2 and MapHead with NativeBuffer32G values, a set whose
 * ValueHandle slots hold ICamera pointers, and a map whose NativeBuffer32H slots hold CommandBar
 * pointers. The set and map families keep a head node whose parent, left and right links act as
 * root, begin node and rightmost node, and a nonzero nil flag marks the head and other sentinels
 * that end every walk. Iterators keep the current node pointer in their first 8 bytes, and the
 * step routines rewrite that word in place. Lookups follow a lower-bound descent. For the set and
 * map families the keys are compared as unsigned 64-bit pointer values. Nodes are 40-byte blocks
 * from AllocateCounted, their slots are filled by writing one pointer in place, and subtree
 * teardown frees the right side by recursion and the left side by a loop.
 */
using NativeInterop;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

internal unsafe partial class Module1
{
    /// <summary>
    /// Identity helper that hands the value slot back unchanged, so callers can pass it on without
    /// copying the pointed-to data.
    /// </summary>
    internal static unsafe NativeBuffer32G **ForwardValuePtr(NativeBuffer32G **_Val) => _Val;

    /// <summary>
    /// Follows the link returned by RightLink until the next node is a nil node, as reported by a nonzero
    /// IsNilFlag flag. The caller must pass a non-nil node, or the loop would read links of the sentinel.
    /// </summary>
    internal static unsafe Block40Part05 *FindMaxNode(Block40Part05 *_Pnode)
    {
        while (*IsNilFlag(*(Block40Part05**)RightLink(_Pnode)) == 0)
            _Pnode = *(Block40Part05**)RightLink(_Pnode);
        return _Pnode;
    }

    /// <summary>
    /// Reinterprets the allocator base as NodeAllocator6 at the same address, so allocation goes
    /// through the shared 40-byte path in AllocateNodeStorage.
    /// </summary>
    internal static unsafe Block40Part05 *AllocateNodeBlock(AllocatorBase4 *d, ulong _Count) => AllocateNodeStorage((NodeAllocator6*)d, _Count);

    /// <summary>
    /// Asks AllocateCounted for _Count blocks of 40 bytes each, the node size used throughout. For example, 3
    /// nodes need 120 bytes. DeallocateSetNodeBlock must free with the same 40-byte size.
    /// </summary>
    internal static unsafe Block40Part05 *AllocateNodeStorage(NodeAllocator6 *d, ulong _Count) => (Block40Part05*)AllocateCounted(_Count, 40uL, true);

    /// <summary>
    /// Inserts through InsertNodeAt with the flag set to false and returns the result record e that the
    /// caller supplied, so the caller owns its storage.
    /// </summary>
    internal static unsafe InsertResult3 *InsertHinted(MapBase2 *d, InsertResult3 *e, NativeBuffer32G **_Val)
    {
        // The default NilTag carries no data; it only fills the tag parameter that InsertNodeAt
        // takes.
        NilTag _Voidtypetag = default(NilTag);
        // InsertNodeAt writes its outcome into e, so whatever it reports is read from e after this
        // returns.
        InsertNodeAt(d, e, false, _Val, _Voidtypetag);
        return e;
    }

    /// <summary>
    /// Identity pass-through; no copy of the pointed-to buffer is made.
    /// </summary>
    internal static unsafe NativeBuffer32G **PassValuePtr(NativeBuffer32G **_Val) => _Val;

    /// <summary>
    /// Ends in FreeValueSlot, which is empty, so destroying a value slot frees nothing; the node
    /// memory is released separately by a counted deallocation.
    /// </summary>
    internal static unsafe void DestroyValueNode(AllocatorBase4 *d, NativeBuffer32G **_Ptr) => DeallocateValueSlot((NodeAllocator6*)d, _Ptr);

    /// <summary>
    /// Lower-bound search. It returns the first node whose key is not less than _Keyval, or the
    /// head node when every key is less. For keys 10, 20 and 30 with 20 at the root and a search
    /// for 15: 20 is not less, so backup becomes 20 and the walk goes left to 10; 10 is less, so it
    /// goes right to nil and 20 is returned. A search for 35 never records a backup, so the head
    /// comes back.
    /// </summary>
    internal static unsafe Block40Part05 *FindLowerBound(MapBase2 *d, NativeBuffer32G **_Keyval)
    {
        var goingLeft = *(Block40Part05**)GetListRootSlot(d);
        // The head node is the starting candidate, so it becomes the not-found result when no node
        // qualifies.
        var backup = *(Block40Part05**)GetListNodeSlotFromTree((MapHead*)d);
        while (*IsListNodeNil(goingLeft) == 0)
        {
            // A node whose key is smaller cannot be the answer, so only its right subtree is
            // searched; otherwise the node is remembered and the left side is tried for a smaller
            // qualifying key.
            if (KeyLess(d, FindListSlot(d, goingLeft), _Keyval))
                goingLeft = *GetListRightChildSlot(goingLeft);
            else
            {
                backup = goingLeft;
                goingLeft = *GetListLeftSlot(goingLeft);
            }
        }

        return backup;
    }

    internal static unsafe Block40Part05 **ForwardNodePtr(Block40Part05 **_Val) => _Val;

    internal static unsafe void DestroyNodePtr(AllocatorBase4 *d, Block40Part05 **_Ptr) => DeallocateNodeSlot((NodeAllocator6*)d, _Ptr);

    /// <summary>
    /// ForwardPairFirst returns _Val1 unchanged and its result is not kept, so the only storage
    /// written here is the second part at d, which InitPairSecond sets up.
    /// </summary>
    internal static unsafe NativeBlock067 *ConstructPairFromValue(NativeBlock067 *d, _One_then_variadic_args_t __unnamed000, PairFirst *_Val1, _Zero_then_variadic_args_t *er)
    {
        ForwardPairFirst(_Val1);
        InitPairSecond((NativeRecord052*)d, *IdentityZeroTag(er));
        return d;
    }

    /// <summary>
    /// The node pointer in _Val is written into the slot at _Ptr through ConstructNodeSlot and
    /// AssignNodeAllocate.
    /// </summary>
    internal static unsafe void ConstructNodePtrCopy(AllocatorBase4 *d, Block40Part05 **_Ptr, Block40Part05 **_Val) => ConstructNodeSlot((NodeAllocator6*)d, _Ptr, PassNodePtr(_Val));

    /// <summary>
    /// Ordering comes from CompareListLess applied to the comparer part at the start of the head
    /// object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeyLess(MapBase2 *d, NativeBuffer32G **_Left, NativeBuffer32G **_Right) => CompareListLess(GetComparerBase((MapHead*)d), _Left, _Right);

    /// <summary>
    /// The comparer base sits at offset zero of the head, so this is a pure pointer cast with no
    /// adjustment.
    /// </summary>
    internal static unsafe PairFirst *GetComparerBase(MapHead *d) => CastToPairBase((NativeBlock067*)d);

    internal static unsafe PairFirst *CastToPairBase(NativeBlock067 *d) => (PairFirst*)d;

    /// <summary>
    /// FreeValueSlot has an empty body, so this call has no effect on memory.
    /// </summary>
    internal static unsafe void DeallocateValueSlot(NodeAllocator6 *_Al, NativeBuffer32G **_Ptr) => FreeValueSlot(_Al, _Ptr);

    /// <summary>
    /// FreeNodeSlot has an empty body, so destroying a link slot releases nothing.
    /// </summary>
    internal static unsafe void DeallocateNodeSlot(NodeAllocator6 *_Al, Block40Part05 **_Ptr) => FreeNodeSlot(_Al, _Ptr);

    internal static unsafe PairFirst *ForwardPairFirst(PairFirst *_Arg) => _Arg;

    /// <summary>
    /// The allocator part is set up first and the tree data second, both at the same address d.
    /// </summary>
    internal static unsafe NativeRecord052 *InitPairSecond(NativeRecord052 *d, _Zero_then_variadic_args_t A_0)
    {
        GetAllocatorBase((AllocatorBase4*)d);
        InitTreeData((SixteenByteRecord05*)d);
        return d;
    }

    internal static unsafe Block40Part05 **PassNodePtr(Block40Part05 **_Arg) => _Arg;

    internal static unsafe void ConstructNodeSlot(NodeAllocator6 *_Al, Block40Part05 **_Ptr, Block40Part05 **_Val) => AssignNodeAllocate(_Al, _Ptr, PassNodePtr(_Val));

    /// <summary>
    /// Steps the iterator in place through NormalizeTreeLink and returns the same iterator so calls
    /// can be chained.
    /// </summary>
    internal static unsafe NarrowBlock05 *ResetIteratorLink(NarrowBlock05 *_Arg)
    {
        NormalizeTreeLink((Block8Part33*)_Arg);
        return _Arg;
    }

    internal static unsafe AllocatorBase4 *GetAllocatorBase(AllocatorBase4 *d)
    {
        ForwardAllocator((NodeAllocator6*)d);
        return d;
    }

    /// <summary>
    /// Empty body; nothing is set up for the map here.
    /// </summary>
    internal static unsafe void EmptyMapInit(MapBase2 *d, NilTag _Param_1)
    {
    }

    /// <summary>
    /// Moves the iterator stored at _Pnode one step in place. If the current node is nil, it takes
    /// the RightLink link. Otherwise it goes to the extreme node of the subtree in the parent-link slot
    /// if that is not nil. Failing that, it climbs while the node is the one stored in its parent's
    /// parent-link slot.
    /// </summary>
    internal static unsafe Block8Part33 *NormalizeTreeLink(Block8Part33 *_Pnode)
    {
        // The iterator's first 8 bytes hold the current node pointer, so the step rewrites that
        // word directly.
        var node = (Block40Part05**)_Pnode;
        if (*IsNilFlag(*node) != 0)
            *node = *(Block40Part05**)RightLink(*node);
        else if (*IsNilFlag(*(Block40Part05**)GetListLeftLinkSlot(*node)) == 0)
            *node = FindMaxNode(*(Block40Part05**)GetListLeftLinkSlot(*node));
        else
        {
            Block40Part05 *_Parentptr;
            while (true)
            {
                _Parentptr = *(Block40Part05**)ParentLink(*node);
                // The climb stops at a nil parent, which is the head, or at the first parent whose
                // left-link slot does not hold the current node.
                if (*IsNilFlag(_Parentptr) != 0 || *node != *(Block40Part05**)GetListLeftLinkSlot(_Parentptr))
                    break;
                *node = _Parentptr;
            }

            // The iterator lands on the parent where the climb stopped, which is the head when no
            // qualifying ancestor exists.
            if (*IsNilFlag(*node) == 0)
                *node = _Parentptr;
        }

        return _Pnode;
    }

    /// <summary>
    /// Identity helper that returns the allocator pointer unchanged.
    /// </summary>
    internal static unsafe NodeAllocator6 *ForwardAllocator(NodeAllocator6 *d) => d;

    /// <summary>
    /// Identity helper that returns the value slot unchanged.
    /// </summary>
    internal static unsafe NativeBuffer32G **PassValueRef(NativeBuffer32G **_Arg) => _Arg;

    /// <summary>
    /// Empty body; freeing a value slot releases nothing.
    /// </summary>
    internal static unsafe void FreeValueSlot(NodeAllocator6 *d, NativeBuffer32G **_Ptr)
    {
    }

    /// <summary>
    /// Identity helper for iterator pointers.
    /// </summary>
    internal static unsafe NarrowBlock05 *ForwardIteratorLink(NarrowBlock05 *_Arg) => _Arg;

    /// <summary>
    /// Empty body; freeing a node link slot releases nothing.
    /// </summary>
    internal static unsafe void FreeNodeSlot(NodeAllocator6 *d, Block40Part05 **_Ptr)
    {
    }

    /// <summary>
    /// PlacementNew is given an 8-byte size for one pointer at _Ptr, and the null check skips the
    /// store when no address comes back. Otherwise the node pointer held in _Val is copied into the
    /// slot.
    /// </summary>
    internal static unsafe void AssignNodeAllocate(NodeAllocator6 *d, Block40Part05 **_Ptr, Block40Part05 **_Val)
    {
        var ptr = (Block40Part05**)PlacementNew(8uL, _Ptr);
        if (ptr != null)
            *ptr = *PassNodePtr(_Val);
    }

    /// <summary>
    /// The size limit comes from the allocator found through the head; the tag argument only fills
    /// a parameter.
    /// </summary>
    internal static unsafe ulong GetMaxSize(MapBase2 *d)
    {
        NilTag _Voidtypetag = default(NilTag);
        return MaxSizeFromAllocator(GetAllocatorFromHead((MapHead*)d), _Voidtypetag);
    }

    internal static unsafe ulong MaxSizeFromAllocator(AllocatorBase4 *d, NilTag _Param_1) => GetAllocatorMaxSize((NodeAllocator6*)d);

    /// <summary>
    /// The allocator is reached by viewing the head as its list pair and then casting that part to
    /// AllocatorBase4.
    /// </summary>
    internal static unsafe AllocatorBase4 *GetAllocatorFromHead(MapHead *d) => CastToAllocatorBase(AsListPairFirst((NativeBlock067*)d));

    internal static unsafe AllocatorBase4 *CastToAllocatorBase(NativeRecord052 *d) => (AllocatorBase4*)d;

    internal static unsafe ulong GetAllocatorMaxSize(NodeAllocator6 *_Al) => ReturnMaxNodeCount(_Al);

    /// <summary>
    /// Returns a fixed limit that does not depend on the allocator or on the current node count.
    /// </summary>
    internal static unsafe ulong ReturnMaxNodeCount(NodeAllocator6 *d) => 461168601842738790uL;

    /// <summary>
    /// Node creation is handed to BuyNode with the head view of the map and the value slot.
    /// </summary>
    internal static unsafe Block40Part05 *CreateNodeForValue(MapBase2 *d, NilTag _Param_1, NativeBuffer32G **_Val) => BuyNode((MapHead*)d, PassValueRef(_Val));

    internal static unsafe NarrowBlock05 *PassIteratorLink(NarrowBlock05 *_Arg) => _Arg;

    /// <summary>
    /// Releases exactly one node: each of its three link slots is destroyed, and those calls end in
    /// empty bodies, then its single 40-byte block is freed. Children are not visited, so the
    /// caller must unlink or free them first.
    /// </summary>
    internal static unsafe void DetachAndFreeNodeTree(MapHead *d, Block40Part05 *_Pnode)
    {
        DestroyNodePtr(GetListAllocator(d), ForwardNodePtr(GetListLeftSlot(_Pnode)));
        DestroyNodePtr(GetListAllocator(d), ForwardNodePtr(GetListParentSlot(_Pnode)));
        DestroyNodePtr(GetListAllocator(d), ForwardNodePtr(GetListRightChildSlot(_Pnode)));
        FreeListNodes(GetListAllocator(d), _Pnode, 1uL);
    }

    /// <summary>
    /// Casts to NodeAllocator6 and forwards the value pointer to the placement write in
    /// AssignValueAllocate.
    /// </summary>
    internal static unsafe void ConstructValueSlot(AllocatorBase4 *d, NativeBuffer32G **_Ptr, NativeBuffer32G **_Val) => ConstructValueSlotWith((NodeAllocator6*)d, _Ptr, PassValueRef(_Val));

    internal static unsafe void ConstructValueSlotWith(NodeAllocator6 *_Al, NativeBuffer32G **_Ptr, NativeBuffer32G **_Val) => AssignValueAllocate(_Al, _Ptr, PassValueRef(_Val));

    /// <summary>
    /// Same pattern as AssignNodeAllocate: an 8-byte placement at _Ptr, then a copy of the pointer
    /// in _Val unless PlacementNew returned null.
    /// </summary>
    internal static unsafe void AssignValueAllocate(NodeAllocator6 *d, NativeBuffer32G **_Ptr, NativeBuffer32G **_Val)
    {
        var ptr = (NativeBuffer32G**)PlacementNew(8uL, _Ptr);
        if (ptr != null)
            *ptr = *PassValueRef(_Val);
    }

    /// <summary>
    /// A new managed Camera wrapper is created on each call, and the bXApp flag is passed through
    /// unchanged.
    /// </summary>
    internal static unsafe ZENVANIX.Camera WrapCamera(PRILENOR.ICamera *pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.Camera(pObj, bXApp);

    /// <summary>
    /// True when the two iterators hold different node pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsDiffer(NarrowBlock22 *d, NarrowBlock22 *_Right) => !IteratorsEqual(d, _Right);

    /// <summary>
    /// Moves to the in-order successor through AdvanceToNextSetNode and returns the same iterator.
    /// </summary>
    internal static unsafe NarrowBlock22 *AdvanceSetIterator(NarrowBlock22 *d)
    {
        AdvanceToNextSetNode((EightByteRecord06*)d);
        return d;
    }

    /// <summary>
    /// Reads the node pointer from the iterator's first word and returns that node's value slot.
    /// </summary>
    internal static unsafe ValueHandle **GetSetIteratorValue(NarrowBlock22 *d) => NodeValueSlot(*(Block40Part22**)d);

    /// <summary>
    /// The subtree is destroyed before the links are reset, because after the reset the root link
    /// would point at the head and the nodes would no longer be reachable. The head then links to
    /// itself as root, begin and rightmost, and the size becomes zero, which is the empty state.
    /// </summary>
    internal static unsafe void ClearSetTree(SetBase *d)
    {
        DestroySetSubtree(d, *GetRootLink(d));
        *GetRootLink(d) = *GetHeadLinkPtr((WideBlock04*)d);
        *GetHeaderLink(d) = *GetHeadLinkPtr((WideBlock04*)d);
        *GetRightmostLink(d) = *GetHeadLinkPtr((WideBlock04*)d);
        *(long*)SizeSlot((WideBlock04*)d) = 0L;
    }

    /// <summary>
    /// The count is stored as a signed 64-bit word and read back as unsigned.
    /// </summary>
    internal static unsafe ulong GetSetSize(SetBase *d) => (ulong)*(long*)SizeSlot((WideBlock04*)d);

    internal static unsafe NarrowBlock22 *BeginSetIterator(SetBase *d, NarrowBlock22 *e)
    {
        // Begin starts from the header link, the head's left link, and end starts from the head
        // node. Both iterators carry the head pointer, which InitIteratorBase records.
        InitSetIterator(e, *GetHeaderLink(d), GetHeadPointer((WideBlock04*)d));
        return e;
    }

    /// <summary>
    /// The end position is the head node itself, so advancing past the last node and reaching the
    /// head compares equal to end.
    /// </summary>
    internal static unsafe NarrowBlock22 *EndSetIterator(SetBase *d, NarrowBlock22 *e)
    {
        InitSetIterator(e, *GetHeadLinkPtr((WideBlock04*)d), GetHeadPointer((WideBlock04*)d));
        return e;
    }

    /// <summary>
    /// Reads the ICamera pointer stored in the first 8 bytes of the handle; GetCameraHandle reads
    /// the same word.
    /// </summary>
    internal static unsafe PRILENOR.ICamera *GetCameraPointer(ValueHandle *d) => *(PRILENOR.ICamera**)d;

    internal static unsafe PRILENOR.ICamera *GetCameraHandle(ValueHandle *d) => *(PRILENOR.ICamera**)d;

    /// <summary>
    /// ReleaseComSlot is called first, while the slot still holds the pointer. The slot is then zeroed so that
    /// a second release or a read sees null instead of a stale pointer.
    /// </summary>
    internal static unsafe void ReleaseCamera(ValueHandle *d)
    {
        ReleaseComSlot(d);
        *(long*)d = 0L;
    }

    /// <summary>
    /// A null IP leaves the slot untouched. A non-null IP overwrites the slot with no release of
    /// the previous pointer here, so the caller must have released it already.
    /// </summary>
    internal static unsafe void AssignCamera(ValueHandle *d, PRILENOR.ICamera *IP)
    {
        if (IP == null)
            return;
        *(PRILENOR.ICamera**)d = IP;
    }

    /// <summary>
    /// Empty body; nothing is released.
    /// </summary>
    internal static unsafe void NoOpCameraRelease(ValueHandle *d)
    {
    }

    /// <summary>
    /// Returns the node pointer held in the iterator's first word.
    /// </summary>
    internal static unsafe Block40Part22 *GetSetNodeFromIter(EightByteRecord06 *d) => *(Block40Part22**)d;

    /// <summary>
    /// In-order successor step. Tree example: root 10 with right child 20, and 15 as 20's left
    /// child. From 10 the right subtree is not nil, so the step goes to its smallest node, 15. From
    /// 15 the right side is nil; its parent 20 does not hold 15 in its right link, so the step
    /// lands on 20. From 20 the climb moves to 10 because 20 is 10's right child, then meets the
    /// nil head and ends on the head, which is the end position.
    /// </summary>
    internal static unsafe EightByteRecord06 *AdvanceToNextSetNode(EightByteRecord06 *d)
    {
        // The iterator's first word is treated as a node slot so the new position can be written
        // in place.
        var node = (Block40Part22**)d;
        if (*IsNilFlag(*node) == 0)
        {
            // If the subtree in the RightLink link is not nil, the next node is the extreme node of that
            // subtree. Otherwise the walk climbs through ParentLink parents.
            if (*IsNilFlag(*RightLink(*node)) == 0)
                *node = FindSubtreeMin(*RightLink(*node));
            else
            {
                Block40Part22 *copy;
                while (true)
                {
                    copy = *ParentLink(*node);
                    // The climb ends at a nil node (the head) or at a parent whose RightLink slot does
                    // not hold the current node. That parent, or the head at the end of the walk,
                    // becomes the new position.
                    if (*IsNilFlag(copy) != 0 || *node != *RightLink(copy))
                        break;
                    *node = copy;
                }

                *node = copy;
            }
        }

        return d;
    }

    /// <summary>
    /// Only the node-pointer word is compared; the head pointer recorded by InitIteratorBase is not
    /// part of equality.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(NarrowBlock22 *d, NarrowBlock22 *_Right) => *(long*)d == *(long*)_Right;

    /// <summary>
    /// Stores the node in the iterator and records the owning head through InitSetIteratorNode.
    /// </summary>
    internal static unsafe NarrowBlock22 *InitSetIterator(NarrowBlock22 *d, Block40Part22 *_Pnode, SixteenByteRecord22 *_Plist)
    {
        InitSetIteratorNode((EightByteRecord06*)d, _Pnode, _Plist);
        return d;
    }

    /// <summary>
    /// The head pointer is read as a slot whose content is the head node pointer.
    /// </summary>
    internal static unsafe Block40Part22 **GetHeadLinkPtr(WideBlock04 *d) => (Block40Part22**)GetHeadPointer(d);

    /// <summary>
    /// The head record sits at offset zero of the tree object; both steps are casts.
    /// </summary>
    internal static unsafe SixteenByteRecord22 *GetHeadPointer(WideBlock04 *d) => CastToListHead(GetNodeBaseAlt((NativeBlock084*)d));

    internal static unsafe SetComparer2 *GetSetNodeAllocator(WideBlock04 *d) => CastToComparer((NativeBlock084*)d);

    /// <summary>
    /// Frees only the head node, through FreeSetNodeTree; the remaining nodes must already be gone,
    /// for example through ClearSetTree.
    /// </summary>
    internal static unsafe void ClearSetNodes(WideBlock04 *d) => FreeSetNodeTree(d, *GetHeadLinkPtr(d));

    /// <summary>
    /// Returns the node's key slot; GetSetNodeKey passes it through unchanged.
    /// </summary>
    internal static unsafe ValueHandle **GetNodeKeyPtr(SetBase *d, Block40Part22 *_Pnode) => GetSetNodeKey(d, GetNodeKey(_Pnode));

    /// <summary>
    /// The root is kept in the head node's parent link.
    /// </summary>
    internal static unsafe Block40Part22 **GetRootLink(SetBase *d) => GetParentLink(*GetSetHeadLink((WideBlock04*)d));

    /// <summary>
    /// The rightmost node is kept in the head node's right link; the backward step from the head
    /// follows this link.
    /// </summary>
    internal static unsafe Block40Part22 **GetRightmostLink(SetBase *d) => GetRightLink(*GetSetHeadLink((WideBlock04*)d));

    /// <summary>
    /// The head node's left link holds the node where begin iteration starts.
    /// </summary>
    internal static unsafe Block40Part22 **GetHeaderLink(SetBase *d) => GetLeftLink(*GetSetHeadLink((WideBlock04*)d));

    /// <summary>
    /// Frees the nodes reachable from _Rootnode. The GetRightLink side is freed by recursion, and
    /// the GetLeftLink side by the loop, so recursion depth follows only one side. Each node's
    /// key slot is destroyed before its 40-byte block is released.
    /// </summary>
    internal static unsafe void DestroySetSubtree(SetBase *d, Block40Part22 *_Rootnode)
    {
        var copy = _Rootnode;
        while (*IsNodeNil(copy) == 0)
        {
            // The right subtree is freed by recursion, so recursion depth grows only along right
            // links.
            DestroySetSubtree(d, *GetRightLink(copy));
            // The left child is saved before the node is freed, because the node's links cannot be
            // read after its block is released.
            copy = *GetLeftLink(copy);
            DestroySetKey(GetSetAllocator((WideBlock04*)d), ForwardKeyRef(GetNodeKey(_Rootnode)));
            DeallocateSetNodes(GetSetAllocator((WideBlock04*)d), _Rootnode, 1uL);
            _Rootnode = copy;
        }
    }

    /// <summary>
    /// Fills pLeftnode through EqualRange for _Keyval and returns it; no node is created or linked
    /// here.
    /// </summary>
    internal static unsafe SetInsertTarget *InsertIntoSet(SetBase *d, SetInsertTarget *pLeftnode, ValueHandle **_Keyval)
    {
        EqualRange(d, pLeftnode, _Keyval);
        return pLeftnode;
    }

    /// <summary>
    /// The iterator is built from the lower-bound node, so it points at the first key not less than
    /// _Keyval rather than at an exact match. For keys 5 and 9, a search for 7 yields 9, and a
    /// search for 12 yields the head, which equals end. The caller must compare keys when it needs
    /// an exact hit.
    /// </summary>
    internal static unsafe NarrowBlock22 *FindSetIterator(SetBase *d, NarrowBlock22 *e, ValueHandle **_Keyval)
    {
        InitSetIterator(e, FindSetNodeForKey(d, _Keyval), GetHeadPointer((WideBlock04*)d));
        return e;
    }

    /// <summary>
    /// Tree initialization is handed to InitTree with the comparer argument, and the same set
    /// pointer is returned.
    /// </summary>
    internal static unsafe SetBase *AssignSetComparer(SetBase *d, SetComparer2 *_Parg)
    {
        InitTree((WideBlock04*)d, _Parg);
        return d;
    }

    /// <summary>
    /// Keys are ordered by the numeric value of the stored handle, read as an unsigned 64-bit word,
    /// so a handle at address 0x10 sorts before one at 0x20 whatever the objects contain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ValueLess(SetComparer2 *d, ValueHandle **_Left, ValueHandle **_Right) => (ulong)*(long*)_Left < (ulong)*(long*)_Right;

    /// <summary>
    /// The node pointer goes into the first word before InitIteratorBase records the owning list.
    /// </summary>
    internal static unsafe EightByteRecord06 *InitSetIteratorNode(EightByteRecord06 *d, Block40Part22 *_Pnode, SixteenByteRecord22 *_Plist)
    {
        *(Block40Part22**)d = _Pnode;
        InitIteratorBase((_Iterator_base0*)d, _Plist);
        return d;
    }

    /// <summary>
    /// Offset-zero cast from the tree object to its node base.
    /// </summary>
    internal static unsafe NativeRecord222 *GetNodeBaseAlt(NativeBlock084 *d) => (NativeRecord222*)d;

    internal static unsafe SetComparer2 *CastToComparer(NativeBlock084 *d) => (SetComparer2*)d;

    internal static unsafe SixteenByteRecord22 *CastToListHead(NativeRecord222 *d) => (SixteenByteRecord22*)d;

    /// <summary>
    /// Follows left links, stored at offset zero of each node, until the next one is nil. The
    /// caller must pass a non-nil node.
    /// </summary>
    internal static unsafe Block40Part22 *FindSubtreeMin(Block40Part22 *_Pnode)
    {
        while (*IsNilFlag(*GetLeftPtr(_Pnode)) == 0)
            _Pnode = *GetLeftPtr(_Pnode);
        return _Pnode;
    }

    /// <summary>
    /// Casts to SetNodeAllocator and frees _Count blocks of 40 bytes each.
    /// </summary>
    internal static unsafe void DeallocateSetNodes(SetAllocatorBase *d, Block40Part22 *_Ptr, ulong _Count) => DeallocateSetNodeBlock((SetNodeAllocator*)d, _Ptr, _Count);

    internal static unsafe Block40Part22 **GetSetHeadLink(WideBlock04 *d) => (Block40Part22**)GetSetHeadBase(d);

    internal static unsafe SixteenByteRecord22 *GetSetHeadBase(WideBlock04 *d) => CastToListBase(CastToNodeBase((NativeBlock084*)d));

    /// <summary>
    /// The set allocator is reached through the same offset-zero node base used for the head.
    /// </summary>
    internal static unsafe SetAllocatorBase *GetSetAllocator(WideBlock04 *d) => CastToSetAllocator(GetNodeBaseAlt((NativeBlock084*)d));

    /// <summary>
    /// Frees one node: its three link slots are destroyed through calls with empty bodies, then one
    /// 40-byte block is released.
    /// </summary>
    internal static unsafe void FreeSetNodeTree(WideBlock04 *d, Block40Part22 *_Pnode)
    {
        DestroyNodeLink(GetSetAllocator(d), ForwardNodeLinkPtr(GetLeftLink(_Pnode)));
        DestroyNodeLink(GetSetAllocator(d), ForwardNodeLinkPtr(GetParentLink(_Pnode)));
        DestroyNodeLink(GetSetAllocator(d), ForwardNodeLinkPtr(GetRightLink(_Pnode)));
        DeallocateSetNodes(GetSetAllocator(d), _Pnode, 1uL);
    }

    internal static unsafe ValueHandle **GetNodeKey(Block40Part22 *_Pnode) => NodeValueSlot(_Pnode);

    internal static unsafe Block40Part22 **GetRightLink(Block40Part22 *_Pnode) => RightLink(_Pnode);

    internal static unsafe Block40Part22 **GetParentLink(Block40Part22 *_Pnode) => ParentLink(_Pnode);

    internal static unsafe Block40Part22 **GetLeftLink(Block40Part22 *_Pnode) => GetLeftPtr(_Pnode);

    internal static unsafe sbyte *IsNodeNil(Block40Part22 *_Pnode) => IsNilFlag(_Pnode);

    internal static unsafe ValueHandle **GetSetNodeKey(SetBase *d, ValueHandle **_Val) => ForwardKeyPtr(_Val);

    internal static unsafe NativeRecord222 *CastToNodeBase(NativeBlock084 *d) => (NativeRecord222*)d;

    internal static unsafe SixteenByteRecord22 *CastToListBase(NativeRecord222 *d) => (SixteenByteRecord22*)d;

    internal static unsafe SetAllocatorBase *CastToSetAllocator(NativeRecord222 *d) => (SetAllocatorBase*)d;

    /// <summary>
    /// The left link is the node's first field, so the node address itself is the slot.
    /// </summary>
    internal static unsafe Block40Part22 **GetLeftPtr(Block40Part22 *_Pnode) => (Block40Part22**)_Pnode;

    /// <summary>
    /// The 40-byte element size must match AllocateSetNodeStorage, or the counted free would not
    /// agree with the allocation.
    /// </summary>
    internal static unsafe void DeallocateSetNodeBlock(SetNodeAllocator *d, Block40Part22 *_Ptr, ulong _Count) => DeallocateCounted(_Ptr, _Count, 40uL);

    /// <summary>
    /// Replaces the head slot with a fresh head node from BuyHeadNode; any previous head is not
    /// freed here.
    /// </summary>
    internal static unsafe void ResetSetRoot(WideBlock04 *d) => *GetHeadLinkPtr(d) = BuyHeadNode(d);

    internal static unsafe Block40Part22 *ForwardSubtreeMin(Block40Part22 *_Pnode) => FindSubtreeMin(_Pnode);

    internal static unsafe Block40Part22 *ForwardSubtreeMax(Block40Part22 *_Pnode) => FindSubtreeMax(_Pnode);

    /// <summary>
    /// Returns the address of the node's color byte from ColorFlag.
    /// </summary>
    internal static unsafe sbyte *GetNodeColorPtr(Block40Part22 *_Pnode) => ColorFlag(_Pnode);

    internal static unsafe ValueHandle **ForwardKeyPtr(ValueHandle **_Val) => _Val;

    /// <summary>
    /// Mirror of FindSubtreeMin: it follows right links until the next one is nil, so a non-nil
    /// start node is required.
    /// </summary>
    internal static unsafe Block40Part22 *FindSubtreeMax(Block40Part22 *_Pnode)
    {
        while (*IsNilFlag(*RightLink(_Pnode)) == 0)
            _Pnode = *RightLink(_Pnode);
        return _Pnode;
    }

    internal static unsafe Block40Part22 *AllocateSetNodes(SetAllocatorBase *d, ulong _Count) => AllocateSetNodeStorage((SetNodeAllocator*)d, _Count);

    /// <summary>
    /// Requests _Count blocks of 40 bytes each; for 3 nodes that is 120 bytes.
    /// </summary>
    internal static unsafe Block40Part22 *AllocateSetNodeStorage(SetNodeAllocator *d, ulong _Count) => (Block40Part22*)AllocateCounted(_Count, 40uL, true);

    /// <summary>
    /// Same path as InsertHinted: the default tag and a false flag go to InsertNodeAt, which fills
    /// e.
    /// </summary>
    internal static unsafe SetInsertResult *InsertSetHinted(SetBase *d, SetInsertResult *e, ValueHandle **_Val)
    {
        NilTag _Voidtypetag = default(NilTag);
        InsertNodeAt(d, e, false, _Val, _Voidtypetag);
        return e;
    }

    internal static unsafe ValueHandle **ForwardKeyRef(ValueHandle **_Val) => _Val;

    internal static unsafe void DestroySetKey(SetAllocatorBase *d, ValueHandle **_Ptr) => DeallocateSetKeySlot((SetNodeAllocator*)d, _Ptr);

    /// <summary>
    /// Same lower-bound descent as FindLowerBound, but using the set's root and head links and
    /// SetKeyLess.
    /// </summary>
    internal static unsafe Block40Part22 *FindSetNodeForKey(SetBase *d, ValueHandle **_Keyval)
    {
        var goingLeft = *GetRootLink(d);
        var backup = *GetSetHeadLink((WideBlock04*)d);
        while (*IsNodeNil(goingLeft) == 0)
        {
            if (SetKeyLess(d, GetNodeKeyPtr(d, goingLeft), _Keyval))
                goingLeft = *GetRightLink(goingLeft);
            else
            {
                backup = goingLeft;
                goingLeft = *GetLeftLink(goingLeft);
            }
        }

        return backup;
    }

    internal static unsafe Block40Part22 **ForwardNodeLinkPtr(Block40Part22 **_Val) => _Val;

    internal static unsafe void DestroyNodeLink(SetAllocatorBase *d, Block40Part22 **_Ptr) => DeallocateSetLinkSlot((SetNodeAllocator*)d, _Ptr);

    /// <summary>
    /// _Val1 goes through ForwardComparer with no stored result; the storage written is the list
    /// head at d, set up by InitListHead.
    /// </summary>
    internal static unsafe NativeBlock084 *ConstructSetComparerPair(NativeBlock084 *d, _One_then_variadic_args_t __unnamed000, SetComparer2 *_Val1, _Zero_then_variadic_args_t *er)
    {
        ForwardComparer(_Val1);
        InitListHead((NativeRecord222*)d, *IdentityZeroTag(er));
        return d;
    }

    /// <summary>
    /// Casts to SetNodeAllocator and writes the link pointer in _Val into _Ptr through
    /// AssignSetLinkAllocate.
    /// </summary>
    internal static unsafe void ConstructNodeLinkSlot(SetAllocatorBase *d, Block40Part22 **_Ptr, Block40Part22 **_Val) => ConstructSetLinkSlot((SetNodeAllocator*)d, _Ptr, ForwardLinkPtr(_Val));

    /// <summary>
    /// Delegates to ValueLess on the comparer part at the start of the tree object, which compares
    /// raw handle values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetKeyLess(SetBase *d, ValueHandle **_Left, ValueHandle **_Right) => ValueLess(GetSetComparerBase((WideBlock04*)d), _Left, _Right);

    internal static unsafe SetComparer2 *GetSetComparerBase(WideBlock04 *d) => CastToComparerBase((NativeBlock084*)d);

    internal static unsafe SetComparer2 *CastToComparerBase(NativeBlock084 *d) => (SetComparer2*)d;

    internal static unsafe void DeallocateSetKeySlot(SetNodeAllocator *_Al, ValueHandle **_Ptr) => FreeSetKeySlot(_Al, _Ptr);

    internal static unsafe void DeallocateSetLinkSlot(SetNodeAllocator *_Al, Block40Part22 **_Ptr) => FreeSetLinkSlot(_Al, _Ptr);

    internal static unsafe SetComparer2 *ForwardComparer(SetComparer2 *_Arg) => _Arg;

    /// <summary>
    /// Allocator part first, then tree data, both at address d.
    /// </summary>
    internal static unsafe NativeRecord222 *InitListHead(NativeRecord222 *d, _Zero_then_variadic_args_t A_0)
    {
        InitSetAllocatorHead((SetAllocatorBase*)d);
        InitTreeData((SixteenByteRecord22*)d);
        return d;
    }

    internal static unsafe Block40Part22 **ForwardLinkPtr(Block40Part22 **_Arg) => _Arg;

    internal static unsafe void ConstructSetLinkSlot(SetNodeAllocator *_Al, Block40Part22 **_Ptr, Block40Part22 **_Val) => AssignSetLinkAllocate(_Al, _Ptr, ForwardLinkPtr(_Val));

    /// <summary>
    /// Steps through NormalizeSetIterator, which moves backward, and returns the same iterator.
    /// </summary>
    internal static unsafe NarrowBlock22 *AdvanceSetIteratorCopy(NarrowBlock22 *d)
    {
        NormalizeSetIterator((EightByteRecord06*)d);
        return d;
    }

    internal static unsafe SetAllocatorBase *InitSetAllocatorHead(SetAllocatorBase *d)
    {
        ForwardSetAllocator((SetNodeAllocator*)d);
        return d;
    }

    /// <summary>
    /// Empty body; nothing is set up for the set here.
    /// </summary>
    internal static unsafe void EmptySetInit(SetBase *d, NilTag _Param_1)
    {
    }

    /// <summary>
    /// Steps the iterator in place, in the direction opposite to AdvanceToNextSetNode. From a nil
    /// node it takes the RightLink link. Otherwise it goes to the FindSubtreeMax end of the
    /// parent-pointer subtree if that is not nil, or climbs through ParentLink parents.
    /// </summary>
    internal static unsafe EightByteRecord06 *NormalizeSetIterator(EightByteRecord06 *d)
    {
        var node = (Block40Part22**)d;
        if (*IsNilFlag(*node) != 0)
            *node = *RightLink(*node);
        else if (*IsNilFlag(*GetLeftPtr(*node)) == 0)
            *node = FindSubtreeMax(*GetLeftPtr(*node));
        else
        {
            Block40Part22 *copy;
            while (true)
            {
                copy = *ParentLink(*node);
                // Example with root 10, right child 20 and 20's left child 15: from 15 the left
                // side is nil; 15 is 20's left child, so the climb moves to 20; 20 is not 10's
                // left child, so it stops and the step lands on 10.
                if (*IsNilFlag(copy) != 0 || *node != *GetLeftPtr(copy))
                    break;
                *node = copy;
            }

            // After the climb the iterator moves to the parent where it stopped, which is the head
            // when no qualifying ancestor was found.
            if (*IsNilFlag(*node) == 0)
                *node = copy;
        }

        return d;
    }

    internal static unsafe SetNodeAllocator *ForwardSetAllocator(SetNodeAllocator *d) => d;

    internal static unsafe ValueHandle **ForwardKeyHandle(ValueHandle **_Arg) => _Arg;

    /// <summary>
    /// Empty body; freeing a key slot releases nothing, and the camera pointer is not released
    /// here.
    /// </summary>
    internal static unsafe void FreeSetKeySlot(SetNodeAllocator *d, ValueHandle **_Ptr)
    {
    }

    internal static unsafe NarrowBlock22 *ForwardSetIterator(NarrowBlock22 *_Arg) => _Arg;

    /// <summary>
    /// Empty body; freeing a link slot releases nothing.
    /// </summary>
    internal static unsafe void FreeSetLinkSlot(SetNodeAllocator *d, Block40Part22 **_Ptr)
    {
    }

    /// <summary>
    /// An 8-byte placement at _Ptr, then a copy of the link pointer in _Val unless PlacementNew
    /// returned null.
    /// </summary>
    internal static unsafe void AssignSetLinkAllocate(SetNodeAllocator *d, Block40Part22 **_Ptr, Block40Part22 **_Val)
    {
        var ptr = (Block40Part22**)PlacementNew(8uL, _Ptr);
        if (ptr != null)
            *ptr = *ForwardLinkPtr(_Val);
    }

    internal static unsafe ulong GetSetMaxSize(SetBase *d)
    {
        NilTag _Voidtypetag = default(NilTag);
        // The limit is taken from the allocator reached through the head; the tag only fills a
        // parameter.
        return SetMaxSizeFromAllocator(GetSetAllocatorFromHead((WideBlock04*)d), _Voidtypetag);
    }

    internal static unsafe ulong SetMaxSizeFromAllocator(SetAllocatorBase *d, NilTag _Param_1) => GetSetAllocatorMaxSize((SetNodeAllocator*)d);

    internal static unsafe SetAllocatorBase *GetSetAllocatorFromHead(WideBlock04 *d) => CastToSetAllocatorBase(CastToNodeBase((NativeBlock084*)d));

    internal static unsafe SetAllocatorBase *CastToSetAllocatorBase(NativeRecord222 *d) => (SetAllocatorBase*)d;

    internal static unsafe ulong GetSetAllocatorMaxSize(SetNodeAllocator *_Al) => ReturnMaxSetNodeCount(_Al);

    /// <summary>
    /// Fixed limit, independent of allocator state, matching ReturnMaxNodeCount.
    /// </summary>
    internal static unsafe ulong ReturnMaxSetNodeCount(SetNodeAllocator *d) => 461168601842738790uL;

    /// <summary>
    /// Node creation for a key goes to BuyNode with the set's head view.
    /// </summary>
    internal static unsafe Block40Part22 *CreateSetNodeForKey(SetBase *d, NilTag _Param_1, ValueHandle **_Val) => BuyNode((WideBlock04*)d, ForwardKeyHandle(_Val));

    internal static unsafe NarrowBlock22 *PassSetIterator(NarrowBlock22 *_Arg) => _Arg;

    /// <summary>
    /// Same sequence as FreeSetNodeTree: destroy the three link slots, then free a single 40-byte
    /// block.
    /// </summary>
    internal static unsafe void FreeSetNodeLinks(WideBlock04 *d, Block40Part22 *_Pnode)
    {
        DestroyNodeLink(GetSetAllocator(d), ForwardNodeLinkPtr(GetLeftLink(_Pnode)));
        DestroyNodeLink(GetSetAllocator(d), ForwardNodeLinkPtr(GetParentLink(_Pnode)));
        DestroyNodeLink(GetSetAllocator(d), ForwardNodeLinkPtr(GetRightLink(_Pnode)));
        DeallocateSetNodes(GetSetAllocator(d), _Pnode, 1uL);
    }

    internal static unsafe void ConstructSetKeySlot(SetAllocatorBase *d, ValueHandle **_Ptr, ValueHandle **_Val) => ConstructSetKeyCopy((SetNodeAllocator*)d, _Ptr, ForwardKeyHandle(_Val));

    internal static unsafe void ConstructSetKeyCopy(SetNodeAllocator *_Al, ValueHandle **_Ptr, ValueHandle **_Val) => AssignSetKeyAllocate(_Al, _Ptr, ForwardKeyHandle(_Val));

    /// <summary>
    /// An 8-byte placement at _Ptr, then a copy of the handle pointer in _Val unless PlacementNew
    /// returned null; the referenced camera is not touched.
    /// </summary>
    internal static unsafe void AssignSetKeyAllocate(SetNodeAllocator *d, ValueHandle **_Ptr, ValueHandle **_Val)
    {
        var ptr = (ValueHandle**)PlacementNew(8uL, _Ptr);
        if (ptr != null)
            *ptr = *ForwardKeyHandle(_Val);
    }

    /// <summary>
    /// A new managed CommandBar wrapper is created on each call, with bXApp passed through.
    /// </summary>
    internal static unsafe ZENVANIX.CommandBar WrapCommandBar(PRILENOR.CommandBar *pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp) => new ZENVANIX.CommandBar(pObj, bXApp);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MapIteratorsDiffer(NarrowBlock06 *d, NarrowBlock06 *_Right) => !MapIteratorsEqual(d, _Right);

    /// <summary>
    /// Moves to the in-order successor through AdvanceToNextMapNode and returns the same iterator.
    /// </summary>
    internal static unsafe NarrowBlock06 *AdvanceMapIterator(NarrowBlock06 *d)
    {
        AdvanceToNextMapNode((Block8Part34*)d);
        return d;
    }

    /// <summary>
    /// Returns the value slot of the node held in the iterator's first word.
    /// </summary>
    internal static unsafe NativeBuffer32H **GetMapIteratorValue(NarrowBlock06 *d) => NodeValueSlot(*(Block40Part06**)d);

    /// <summary>
    /// Frees every node before resetting the head links, since afterwards the root link no longer
    /// reaches them. Root, begin and rightmost links then all point back at the head, and the count
    /// becomes zero.
    /// </summary>
    internal static unsafe void ClearMapTree(MapContainer *d)
    {
        DestroyMapSubtree(d, *GetMapRootLink(d));
        *GetMapRootLink(d) = *GetMapHeadLink((MapHead2*)d);
        *GetMapHeaderLink(d) = *GetMapHeadLink((MapHead2*)d);
        *GetMapRightmostLink(d) = *GetMapHeadLink((MapHead2*)d);
        *(long*)SizeSlot((MapHead2*)d) = 0L;
    }

    /// <summary>
    /// The signed 64-bit count is read back as unsigned.
    /// </summary>
    internal static unsafe ulong GetMapSize(MapContainer *d) => (ulong)*(long*)SizeSlot((MapHead2*)d);

    internal static unsafe NarrowBlock06 *BeginMapIterator(MapContainer *d, NarrowBlock06 *e)
    {
        // Begin starts from the node in the head's left link, and the iterator records the head as
        // its list.
        InitMapIterator(e, *GetMapHeaderLink(d), GetMapHeadBase((MapHead2*)d));
        return e;
    }

    internal static unsafe NarrowBlock06 *EndMapIterator(MapContainer *d, NarrowBlock06 *e)
    {
        // End is the head node, the position the successor step reaches after the rightmost node.
        InitMapIterator(e, *GetMapHeadLink((MapHead2*)d), GetMapHeadBase((MapHead2*)d));
        return e;
    }

    /// <summary>
    /// Reads the CommandBar pointer stored in the slot's first 8 bytes; GetCommandBarHandle reads
    /// the same word.
    /// </summary>
    internal static unsafe PRILENOR.CommandBar *GetCommandBarPointer(NativeBuffer32H *d) => *(PRILENOR.CommandBar**)d;

    internal static unsafe PRILENOR.CommandBar *GetCommandBarHandle(NativeBuffer32H *d) => *(PRILENOR.CommandBar**)d;

    /// <summary>
    /// Calls ReleaseComSlot while the pointer is still stored, then zeroes the slot so the bar cannot be
    /// released twice through it.
    /// </summary>
    internal static unsafe void ReleaseCommandBar(NativeBuffer32H *d)
    {
        ReleaseComSlot(d);
        *(long*)d = 0L;
    }

    /// <summary>
    /// A null IP leaves the slot as it is; otherwise the pointer is overwritten with no release of
    /// the old one here.
    /// </summary>
    internal static unsafe void AssignCommandBar(NativeBuffer32H *d, PRILENOR.CommandBar *IP)
    {
        if (IP == null)
            return;
        *(PRILENOR.CommandBar**)d = IP;
    }

    /// <summary>
    /// Empty body; nothing is released.
    /// </summary>
    internal static unsafe void NoOpCommandBarRelease(NativeBuffer32H *d)
    {
    }

    /// <summary>
    /// Returns the node pointer held in the iterator's first word.
    /// </summary>
    internal static unsafe Block40Part06 *GetMapNodeFromIter(Block8Part34 *d) => *(Block40Part06**)d;

    /// <summary>
    /// In-place step for map iterators. It has the same shape as AdvanceToNextSetNode, using the
    /// IsNilFlag nil flag and the RightLink and ParentLink links. A nil current node is left unchanged.
    /// </summary>
    internal static unsafe Block8Part34 *AdvanceToNextMapNode(Block8Part34 *d)
    {
        var node = (Block40Part06**)d;
        if (*IsNilFlag(*node) == 0)
        {
            if (*IsNilFlag(*RightLink(*node)) == 0)
                *node = MinNode(*RightLink(*node));
            else
            {
                Block40Part06 *copy;
                while (true)
                {
                    copy = *ParentLink(*node);
                    // From the rightmost node every ancestor on the climb holds the current node
                    // in its right link, so the climb reaches the nil head and the iterator ends
                    // on the head, which is end.
                    if (*IsNilFlag(copy) != 0 || *node != *RightLink(copy))
                        break;
                    *node = copy;
                }

                *node = copy;
            }
        }

        return d;
    }

    /// <summary>
    /// Compares only the node-pointer word of the two iterators.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MapIteratorsEqual(NarrowBlock06 *d, NarrowBlock06 *_Right) => *(long*)d == *(long*)_Right;

    internal static unsafe NarrowBlock06 *InitMapIterator(NarrowBlock06 *d, Block40Part06 *_Pnode, SixteenByteRecord06 *_Plist)
    {
        InitMapIteratorNode((Block8Part34*)d, _Pnode, _Plist);
        return d;
    }

    /// <summary>
    /// The head base is read as a slot whose content is the head node pointer.
    /// </summary>
    internal static unsafe Block40Part06 **GetMapHeadLink(MapHead2 *d) => (Block40Part06**)GetMapHeadBase(d);

    internal static unsafe SixteenByteRecord06 *GetMapHeadBase(MapHead2 *d) => AsSixteenByteRecord06(CastToMapNodeBase((NativeBlock068*)d));

    internal static unsafe MapComparer *GetMapNodeAllocator(MapHead2 *d) => AsMapComparer((NativeBlock068*)d);

    /// <summary>
    /// Frees the head node through EraseTreeAndHead; the other nodes are expected to be freed by
    /// ClearMapTree before this.
    /// </summary>
    internal static unsafe void ClearMapNodes(MapHead2 *d) => EraseTreeAndHead(d, *GetMapHeadLink(d));

    /// <summary>
    /// Returns the node's value slot through PassValue.
    /// </summary>
    internal static unsafe NativeBuffer32H **GetMapNodeValue(MapContainer *d, Block40Part06 *_Pnode) => PassValue(d, NodeValueSlot(_Pnode));

    /// <summary>
    /// The map root is the head node's parent link.
    /// </summary>
    internal static unsafe Block40Part06 **GetMapRootLink(MapContainer *d) => ParentLink(*HeadSlot((MapHead2*)d));

    /// <summary>
    /// The rightmost node is the head node's right link.
    /// </summary>
    internal static unsafe Block40Part06 **GetMapRightmostLink(MapContainer *d) => RightLink(*HeadSlot((MapHead2*)d));

    /// <summary>
    /// The node where begin iteration starts is in the head node's left link.
    /// </summary>
    internal static unsafe Block40Part06 **GetMapHeaderLink(MapContainer *d) => LeftLink(*HeadSlot((MapHead2*)d));

    /// <summary>
    /// Recursion follows the RightLink side and the loop follows the LeftLink side. The value is destroyed
    /// before the node's block is freed.
    /// </summary>
    internal static unsafe void DestroyMapSubtree(MapContainer *d, Block40Part06 *_Rootnode)
    {
        var copy = _Rootnode;
        while (*IsNilFlag(copy) == 0)
        {
            DestroyMapSubtree(d, *RightLink(copy));
            // The left child is saved before the current node is freed, because its links cannot
            // be read after FreeNodes.
            copy = *LeftLink(copy);
            DestroyValue(AllocatorOf((MapHead2*)d), PassValue(NodeValueSlot(_Rootnode)));
            FreeNodes(AllocatorOf((MapHead2*)d), _Rootnode, 1uL);
            _Rootnode = copy;
        }
    }

    /// <summary>
    /// Fills pLeftnode through EqualRange for _Keyval and returns it; nothing is inserted here.
    /// </summary>
    internal static unsafe MapInsertResult *InsertIntoMap(MapContainer *d, MapInsertResult *pLeftnode, NativeBuffer32H **_Keyval)
    {
        EqualRange(d, pLeftnode, _Keyval);
        return pLeftnode;
    }

    /// <summary>
    /// Builds an iterator on the lower-bound node from FindNode, so a missing key yields the next
    /// larger key or the head.
    /// </summary>
    internal static unsafe NarrowBlock06 *FindMapIterator(MapContainer *d, NarrowBlock06 *e, NativeBuffer32H **_Keyval)
    {
        InitMapIterator(e, FindNode(d, _Keyval), GetMapHeadBase((MapHead2*)d));
        return e;
    }

    /// <summary>
    /// Tree setup is handed to InitTree with the comparer, and the same map pointer is returned.
    /// </summary>
    internal static unsafe MapContainer *AssignMapComparer(MapContainer *d, MapComparer *_Parg)
    {
        InitTree((MapHead2*)d, _Parg);
        return d;
    }

    /// <summary>
    /// Keys are ordered by the unsigned numeric value of their first 8 bytes, that is, by stored
    /// pointer value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MapKeyLess(MapComparer *d, NativeBuffer32H **_Left, NativeBuffer32H **_Right) => (ulong)*(long*)_Left < (ulong)*(long*)_Right;

    /// <summary>
    /// The node pointer is written first, then InitIteratorBase records the owning head.
    /// </summary>
    internal static unsafe Block8Part34 *InitMapIteratorNode(Block8Part34 *d, Block40Part06 *_Pnode, SixteenByteRecord06 *_Plist)
    {
        *(Block40Part06**)d = _Pnode;
        InitIteratorBase((_Iterator_base0*)d, _Plist);
        return d;
    }

    /// <summary>
    /// Offset-zero cast from the map object to its node base.
    /// </summary>
    internal static unsafe NativeRecord06 *CastToMapNodeBase(NativeBlock068 *d) => (NativeRecord06*)d;
}
