/*
 * Implements two ordered binary trees whose keys are raw pointers sorted by address, plus
 * factories that wrap native drawing interfaces in ZENVANIX objects. The DrawingTree holds
 * DrawingHandle pointers and the PairTree holds NativeBuffer32M pointers. In both trees every node
 * is a 40-byte block with its own nil flag, and a head node links to the root (parent link), the
 * leftmost node (left link) and the rightmost node (right link). Lookups descend from the root
 * using the address comparison. Iterators are bare node pointers stepped through parent and child
 * links. Teardown frees nodes first and then points the head's links back at the head, so searches
 * and loops on an empty tree stop at once on the nil-flagged head.
 */
using System.Windows.Forms;

internal partial class Module1
{
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock09* GetSelf(NativeInterop.NarrowBlock09* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Releases the parent, left and right link fields through the node allocator of _Alnod before
    /// freeing the node block itself, since those fields live inside the node and would be gone
    /// once the block is freed.
    /// </summary>
    internal static unsafe void DestroyNodeValues(NativeInterop.NodeAllocator09* _Alnod, NativeInterop.Block40Part09* _Pnode)
    {
        DeallocateSlot09(GetNodeAllocator09(_Alnod), IdentitySlot09(GetParentLink09(_Pnode)));
        DeallocateSlot09(GetNodeAllocator09(_Alnod), IdentitySlot09(GetLeftChildLink09(_Pnode)));
        DeallocateSlot09(GetNodeAllocator09(_Alnod), IdentitySlot09(GetRightChildLink09(_Pnode)));
        DeallocateNode09(GetNodeAllocator09(_Alnod), _Pnode, 1uL);
    }
    /// <summary>
    /// Reinterprets the proxy as an allocator and forwards to ConstructCopyFromAlloc, which reaches
    /// ConstructCopyAt; none of these layers alter either pointer.
    /// </summary>
    internal static unsafe void ConstructCopyPtr(NativeInterop.AllocatorProxy32K* _Alproxy, NativeBuffer32K** _Ptr, NativeBuffer32K** _Right)
    {
        ConstructCopyFromAlloc((NativeInterop.Allocator32K*)_Alproxy, _Ptr, PassThroughBuffer32K(_Right));
    }
    internal static unsafe void ConstructCopyFromAlloc(NativeInterop.Allocator32K* _Al, NativeBuffer32K** _Ptr, NativeBuffer32K** _Right)
    {
        ConstructCopyAt(_Al, _Ptr, PassThroughBuffer32K(_Right));
    }
    internal static unsafe void ConstructCopyAt(NativeInterop.Allocator32K* _Pval, NativeBuffer32K** _Ptr, NativeBuffer32K** _Right)
    {
        // Builds an 8-byte pointer slot in place at _Ptr; only when placement returns a non-null
        // address is the pointer held in _Right copied into it, otherwise the slot is left
        // unwritten.
        NativeBuffer32K** _Result = (NativeBuffer32K**)PlacementNew(8uL, _Ptr);
        NativeBuffer32K** _Newptr;
        if (_Result != null)
        {
            *_Result = *PassThroughBuffer32K(_Right);
            _Newptr = _Result;
        }
        else
        {
            _Newptr = null;
        }
    }
    /// <summary>
    /// Wraps the native drawing interface in a new managed ZENVANIX.Drawing and passes bXApp
    /// through unchanged; every call makes a fresh wrapper, so two calls with the same pointer
    /// yield two distinct objects.
    /// </summary>
    internal static unsafe ZENVANIX.Drawing CreateDrawing(PRILENOR.IDrawing* pObj, bool bXApp)
    {
        ZENVANIX.Drawing drawing = null;
        drawing = new ZENVANIX.Drawing(pObj, bXApp);
        return drawing;
    }
    /// <summary>
    /// Negation of IsEqualIter, so only the node pointers are compared.
    /// </summary>
    internal static unsafe bool IsNotEqualIter(NativeInterop.NarrowBlock26* _Left, NativeInterop.NarrowBlock26* _Right)
    {
        return !IsEqualIter(_Left, _Right);
    }
    /// <summary>
    /// Steps the caller's iterator in place to its in-order successor through MoveToSentinel and
    /// returns that same iterator pointer, not a copy.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock26* NormalizeIter(NativeInterop.NarrowBlock26* _Pnod)
    {
        MoveToSentinel((NativeInterop.EightByteRecord10*)_Pnod);
        return _Pnod;
    }
    /// <summary>
    /// Reads the node pointer stored at the start of the iterator and returns the address of that
    /// node's value field, where the DrawingHandle pointer used as the key is kept.
    /// </summary>
    internal static unsafe DrawingHandle** GetRootSlot(NativeInterop.NarrowBlock26* _Pnod)
    {
        return NodeValuePointer(*(NativeInterop.Block40Part26**)_Pnod);
    }
    /// <summary>
    /// Frees every node under the root, then points the root, leftmost and rightmost links back at
    /// the head and zeroes the count. The links are reset only after DestroyTree has finished,
    /// because until then they point into blocks that have just been freed. The result is the empty
    /// shape that FindLowerBoundNode and the stepping code expect.
    /// </summary>
    internal static unsafe void ClearTree(NativeInterop.DrawingTree* _Myproxy)
    {
        DestroyTree(_Myproxy, *GetRootLink(_Myproxy));
        *GetRootLink(_Myproxy) = *GetHeadNodeLink((NativeInterop.WideBlock08*)_Myproxy);
        *GetSentinelLeftLink(_Myproxy) = *GetHeadNodeLink((NativeInterop.WideBlock08*)_Myproxy);
        *GetRightmostLink(_Myproxy) = *GetHeadNodeLink((NativeInterop.WideBlock08*)_Myproxy);
        *(long*)GetSizeSlotAlt((NativeInterop.WideBlock08*)_Myproxy) = 0;
    }
    /// <summary>
    /// Reads the stored element count as a signed 64-bit value and converts it to ulong.
    /// </summary>
    internal static unsafe ulong GetTreeSize(NativeInterop.DrawingTree* _Myproxy)
    {
        return (ulong)(*(long*)GetSizeSlot((NativeInterop.WideBlock08*)_Myproxy));
    }
    /// <summary>
    /// Inserts nothing. It sets _Pnode to an iterator on the head node itself, bound to the tree's
    /// head record. Because the head ends every lookup and in-order walk here, this is the
    /// one-past-the-last position.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock26* InsertAtHead(NativeInterop.DrawingTree* _Myproxy, NativeInterop.NarrowBlock26* _Pnode)
    {
        AttachNode(_Pnode, *GetHeadNodeLink((NativeInterop.WideBlock08*)_Myproxy), GetHeadPointer((NativeInterop.WideBlock08*)_Myproxy));
        return _Pnode;
    }
    /// <summary>
    /// Sets _Pnode to an iterator on the head's left link, which is the leftmost (smallest) node.
    /// On an empty tree this is the head itself, because ClearTree points that link back at the
    /// head.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock26* InsertAtTail(NativeInterop.DrawingTree* _Myproxy, NativeInterop.NarrowBlock26* _Pnode)
    {
        AttachNode(_Pnode, *GetSentinelLeftLink(_Myproxy), GetHeadPointer((NativeInterop.WideBlock08*)_Myproxy));
        return _Pnode;
    }
    /// <summary>
    /// Same as GetDrawingHandle: it returns the interface pointer stored in the handle's first
    /// field and leaves the field and its ownership unchanged.
    /// </summary>
    internal static unsafe PRILENOR.IDrawing* GetDrawingPointer(DrawingHandle* _Pair)
    {
        return *(PRILENOR.IDrawing**)_Pair;
    }
    internal static unsafe PRILENOR.IDrawing* GetDrawingHandle(DrawingHandle* _Pair)
    {
        return *(PRILENOR.IDrawing**)_Pair;
    }
    /// <summary>
    /// Releases through ReleaseDrawing first, so the release still sees the stored pointer, and
    /// only then nulls the field; a later call passes a handle whose field is already null.
    /// </summary>
    internal static unsafe void ResetDrawing(DrawingHandle* _Pair)
    {
        ReleaseDrawing(_Pair);
        *(PRILENOR.IDrawing**)_Pair = null;
    }
    /// <summary>
    /// A null IP leaves the current pointer in place. A non-null IP overwrites the field directly,
    /// without passing the replaced pointer to ReleaseDrawing.
    /// </summary>
    internal static unsafe void SetDrawing(DrawingHandle* _Pair, PRILENOR.IDrawing* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.IDrawing**)_Pair = IP;
        }
    }
    /// <summary>
    /// Does nothing with the handle.
    /// </summary>
    internal static unsafe void NoOpDrawing(DrawingHandle* _Pair)
    {
    }
    internal static unsafe NativeInterop.Block40Part26* GetHeadNode(NativeInterop.EightByteRecord10* _Myiter)
    {
        return *(NativeInterop.Block40Part26**)_Myiter;
    }
    /// <summary>
    /// Moves the iterator in place to the in-order successor of its node; a nil node, such as the
    /// head, is left where it is. When the right child is non-nil, the successor is the smallest
    /// node of that right subtree. Otherwise the code climbs while the node is its parent's right
    /// child and stops on the first parent reached from the left. For the largest node it stops on
    /// the nil parent instead.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord10* MoveToSentinel(NativeInterop.EightByteRecord10* _Myiter)
    {
        NativeInterop.Block40Part26* _Pnodeptr;
        if (*NodeIsNil(*(NativeInterop.Block40Part26**)_Myiter) != 0)
        {
        }
        else if (*NodeIsNil(*NodeRightLink(*(NativeInterop.Block40Part26**)_Myiter)) == 0)
        {
            *(NativeInterop.Block40Part26**)_Myiter = FindMinNode(*NodeRightLink(*(NativeInterop.Block40Part26**)_Myiter));
        }
        else
        {
            // Example with keys 10, 20, 30 and 20 at the root, whose parent is nil-flagged. From
            // 30 the loop sees that 30 is 20's right child and climbs to 20; 20's parent is nil,
            // so the iterator ends there. From 10 the parent 20 was reached from the left, so the
            // iterator stops at once on 20.
            while (true)
            {
                _Pnodeptr = *NodeParentLink(*(NativeInterop.Block40Part26**)_Myiter);
                if (*NodeIsNil(_Pnodeptr) != 0 || *(NativeInterop.Block40Part26**)_Myiter != *NodeRightLink(_Pnodeptr))
                {
                    break;
                }
                *(NativeInterop.Block40Part26**)_Myiter = _Pnodeptr;
            }
            *(NativeInterop.Block40Part26**)_Myiter = _Pnodeptr;
        }
        return _Myiter;
    }
    /// <summary>
    /// Compares only the node pointers, so two iterators on the same node are equal whatever head
    /// record they were bound to.
    /// </summary>
    internal static unsafe bool IsEqualIter(NativeInterop.NarrowBlock26* _Left, NativeInterop.NarrowBlock26* _Right)
    {
        return *(NativeInterop.Block40Part26**)_Left == *(NativeInterop.Block40Part26**)_Right;
    }
    /// <summary>
    /// Builds an iterator on _Pnode bound to the head record _Plist through InitIterator and
    /// returns the same iterator pointer.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock26* AttachNode(NativeInterop.NarrowBlock26* _Iter, NativeInterop.Block40Part26* _Pnode, NativeInterop.SixteenByteRecord26* _Plist)
    {
        InitIterator((NativeInterop.EightByteRecord10*)_Iter, _Pnode, _Plist);
        return _Iter;
    }
    /// <summary>
    /// All casts on the way apply no offset, so this returns the same address as GetHeadLink: the
    /// head record's address read as the location of the head node pointer.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part26** GetHeadNodeLink(NativeInterop.WideBlock08* _Alnod)
    {
        return (NativeInterop.Block40Part26**)GetHeadPointer(_Alnod);
    }
    internal static unsafe NativeInterop.SixteenByteRecord26* GetHeadPointer(NativeInterop.WideBlock08* _Alnod)
    {
        return CastToListBase(CastToTreeBase((NativeInterop.NativeBlock088*)_Alnod));
    }
    /// <summary>
    /// The comparison object shares its address with the tree record; only the pointer type
    /// changes.
    /// </summary>
    internal static unsafe NativeInterop.DrawingKeyCompare* GetCompareFunctor(NativeInterop.WideBlock08* _Alnod)
    {
        return CastToCompare((NativeInterop.NativeBlock088*)_Alnod);
    }
    /// <summary>
    /// Frees only the node stored in the head link. Nodes still hanging below it are not visited,
    /// so DestroyTree or ClearTree has to free them first.
    /// </summary>
    internal static unsafe void ReleaseTreeRoot(NativeInterop.WideBlock08* _Alloc)
    {
        FreeNodeLinks(_Alloc, *GetHeadNodeLink(_Alloc));
    }
    /// <summary>
    /// The stored DrawingHandle pointer is itself the key, so the value slot's address is returned
    /// unchanged through ResolveKeySlot.
    /// </summary>
    internal static unsafe DrawingHandle** FindKeySlot(NativeInterop.DrawingTree* _Myproxy, NativeInterop.Block40Part26* _Pnode)
    {
        return ResolveKeySlot(_Myproxy, GetValueSlot(_Pnode));
    }
    /// <summary>
    /// The root lives in the head's parent link. This and the next two accessors return the
    /// addresses of the head's parent, right and left links, so callers can both read and reset
    /// them.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part26** GetRootLink(NativeInterop.DrawingTree* _Myproxy)
    {
        return GetParentLink(*GetHeadLink((NativeInterop.WideBlock08*)_Myproxy));
    }
    internal static unsafe NativeInterop.Block40Part26** GetRightmostLink(NativeInterop.DrawingTree* _Myproxy)
    {
        return GetRightChildLink(*GetHeadLink((NativeInterop.WideBlock08*)_Myproxy));
    }
    internal static unsafe NativeInterop.Block40Part26** GetSentinelLeftLink(NativeInterop.DrawingTree* _Myproxy)
    {
        return GetLeftChildLink(*GetHeadLink((NativeInterop.WideBlock08*)_Myproxy));
    }
    /// <summary>
    /// Frees the subtree under _Rootnode. Each pass recurses into the right subtree and then walks
    /// down the left link, so recursion depth grows only with right steps. Example: root 20 with
    /// children 10 and 30 first recurses on 30 and frees it, then frees 20, then loops once more to
    /// free 10. A nil start frees nothing.
    /// </summary>
    internal static unsafe void DestroyTree(NativeInterop.DrawingTree* _Myproxy, NativeInterop.Block40Part26* _Rootnode)
    {
        NativeInterop.Block40Part26* _Idnext = _Rootnode;
        while (*IsNilNode(_Idnext) == 0)
        {
            DestroyTree(_Myproxy, *GetRightChildLink(_Idnext));
            // The left child is read before the node is freed, because the node's memory cannot be
            // read afterwards.
            _Idnext = *GetLeftChildLink(_Idnext);
            // The value slot is released while the node is still live; this path ends in
            // NoOpAllocate, which does nothing, and the 40-byte block is then returned.
            FreeBlockSlot(GetNodeAllocator((NativeInterop.WideBlock08*)_Myproxy), IdentityKeyPtr(GetValueSlot(_Rootnode)));
            DeallocateNode(GetNodeAllocator((NativeInterop.WideBlock08*)_Myproxy), _Rootnode, 1uL);
            _Rootnode = _Idnext;
        }
    }
    /// <summary>
    /// Fills _Result through EqualRange for _Keyval and returns the same pointer; no node is added.
    /// </summary>
    internal static unsafe NativeInterop.DrawingRange* InsertKeyValueSlot(NativeInterop.DrawingTree* _Myproxy, NativeInterop.DrawingRange* _Result, DrawingHandle** _Keyval)
    {
        EqualRange(_Myproxy, _Result, _Keyval);
        return _Result;
    }
    /// <summary>
    /// Fills _Result with an iterator on the lower bound of _Keyval: the first node whose key is
    /// not below it, or the head when every key is smaller. No node is added.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock26* InsertKeyValue(NativeInterop.DrawingTree* _Myproxy, NativeInterop.NarrowBlock26* _Result, DrawingHandle** _Keyval)
    {
        AttachNode(_Result, FindLowerBoundNode(_Myproxy, _Keyval), GetHeadPointer((NativeInterop.WideBlock08*)_Myproxy));
        return _Result;
    }
    /// <summary>
    /// Stores _Parg on the head record through SetCompareOnHead and returns the tree pointer it was
    /// given.
    /// </summary>
    internal static unsafe NativeInterop.DrawingTree* SetCompareFunctor(NativeInterop.DrawingTree* _Myproxy, NativeInterop.DrawingKeyCompare* _Parg)
    {
        SetCompareOnHead((NativeInterop.WideBlock08*)_Myproxy, _Parg);
        return _Myproxy;
    }
    /// <summary>
    /// Orders keys by the address held in each DrawingHandle pointer, not by any drawing content,
    /// and ignores _Traitsobj. Two keys are equivalent only when they are the same pointer.
    /// </summary>
    internal static unsafe bool CompareKeys(NativeInterop.DrawingKeyCompare* _Traitsobj, DrawingHandle** _Left, DrawingHandle** _Right)
    {
        return *_Left < *_Right;
    }
    /// <summary>
    /// The node pointer is written before InitIteratorBase binds the iterator to the head record
    /// _Plist.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord10* InitIterator(NativeInterop.EightByteRecord10* _Iter, NativeInterop.Block40Part26* _Pnode, NativeInterop.SixteenByteRecord26* _Plist)
    {
        *(NativeInterop.Block40Part26**)_Iter = _Pnode;
        InitIteratorBase((NativeInterop._Iterator_base0*)_Iter, _Plist);
        return _Iter;
    }
    internal static unsafe NativeInterop.NativeRecord262* CastToTreeBase(NativeInterop.NativeBlock088* _Alproxy)
    {
        return (NativeInterop.NativeRecord262*)_Alproxy;
    }
    internal static unsafe NativeInterop.DrawingKeyCompare* CastToCompare(NativeInterop.NativeBlock088* _Alproxy)
    {
        return (NativeInterop.DrawingKeyCompare*)_Alproxy;
    }
    internal static unsafe NativeInterop.SixteenByteRecord26* CastToListBase(NativeInterop.NativeRecord262* _Palproxy)
    {
        return (NativeInterop.SixteenByteRecord26*)_Palproxy;
    }
    /// <summary>
    /// Follows left links until the next one is nil; the start node is returned when its own left
    /// child is already nil.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part26* FindMinNode(NativeInterop.Block40Part26* _Pnode)
    {
        while (*NodeIsNil(*NodeLinkCast(_Pnode)) == 0)
        {
            _Pnode = *NodeLinkCast(_Pnode);
        }
        return _Pnode;
    }
    /// <summary>
    /// Returns _Count node blocks of 40 bytes each through DeallocateBlock.
    /// </summary>
    internal static unsafe void DeallocateNode(NativeInterop.DrawingNodeAllocator* _Al, NativeInterop.Block40Part26* _Ptr, ulong _Count)
    {
        DeallocateBlock((NativeInterop.DrawingNodeAllocatorRaw*)_Al, _Ptr, _Count);
    }
    internal static unsafe NativeInterop.Block40Part26** GetHeadLink(NativeInterop.WideBlock08* _Ptr)
    {
        return (NativeInterop.Block40Part26**)GetHeadBase(_Ptr);
    }
    internal static unsafe NativeInterop.SixteenByteRecord26* GetHeadBase(NativeInterop.WideBlock08* _Alproxy)
    {
        return CastTreeBaseToList(CastBaseToTree((NativeInterop.NativeBlock088*)_Alproxy));
    }
    /// <summary>
    /// The node allocator sits at the tree record's own address, so this is a pure cast.
    /// </summary>
    internal static unsafe NativeInterop.DrawingNodeAllocator* GetNodeAllocator(NativeInterop.WideBlock08* _Alnodety)
    {
        return GetAllocatorBase(CastToTreeBase((NativeInterop.NativeBlock088*)_Alnodety));
    }
    /// <summary>
    /// The three link releases end in NoOpSlotAlloc, which does nothing; the 40-byte node block is
    /// then returned to the allocator.
    /// </summary>
    internal static unsafe void FreeNodeLinks(NativeInterop.WideBlock08* _Alloc, NativeInterop.Block40Part26* _Pnode)
    {
        DeallocateSlot(GetNodeAllocator(_Alloc), IdentitySlot(GetLeftChildLink(_Pnode)));
        DeallocateSlot(GetNodeAllocator(_Alloc), IdentitySlot(GetParentLink(_Pnode)));
        DeallocateSlot(GetNodeAllocator(_Alloc), IdentitySlot(GetRightChildLink(_Pnode)));
        DeallocateNode(GetNodeAllocator(_Alloc), _Pnode, 1uL);
    }
    /// <summary>
    /// Gives the address of the value field inside the node, where the DrawingHandle pointer is
    /// stored.
    /// </summary>
    internal static unsafe DrawingHandle** GetValueSlot(NativeInterop.Block40Part26* _Pnode)
    {
        return NodeValuePointer(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part26** GetRightChildLink(NativeInterop.Block40Part26* _Pnode)
    {
        return NodeRightLink(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part26** GetParentLink(NativeInterop.Block40Part26* _Pnode)
    {
        return NodeParentLink(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part26** GetLeftChildLink(NativeInterop.Block40Part26* _Pnode)
    {
        return NodeLinkCast(_Pnode);
    }
    internal static unsafe sbyte* IsNilNode(NativeInterop.Block40Part26* _Pnode)
    {
        return NodeIsNil(_Pnode);
    }
    internal static unsafe DrawingHandle** ResolveKeySlot(NativeInterop.DrawingTree* _Myproxy, DrawingHandle** _Val)
    {
        return IdentityKey(_Val);
    }
    internal static unsafe NativeInterop.NativeRecord262* CastBaseToTree(NativeInterop.NativeBlock088* _Ptr)
    {
        return (NativeInterop.NativeRecord262*)_Ptr;
    }
    internal static unsafe NativeInterop.SixteenByteRecord26* CastTreeBaseToList(NativeInterop.NativeRecord262* _This)
    {
        return (NativeInterop.SixteenByteRecord26*)_This;
    }
    internal static unsafe NativeInterop.DrawingNodeAllocator* GetAllocatorBase(NativeInterop.NativeRecord262* _Palnodety)
    {
        return (NativeInterop.DrawingNodeAllocator*)_Palnodety;
    }
    /// <summary>
    /// The left-child link is the node's first field, so the node's address is also the address of
    /// that link. GetLeftChildLink, FindMinNode and NormalizeIterBack depend on this layout.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part26** NodeLinkCast(NativeInterop.Block40Part26* _Pnode)
    {
        return (NativeInterop.Block40Part26**)_Pnode;
    }
    /// <summary>
    /// Frees _Count elements of 40 bytes each; the count has to match the one given to
    /// AllocateNodeBlockRaw for the same block.
    /// </summary>
    internal static unsafe void DeallocateBlock(NativeInterop.DrawingNodeAllocatorRaw* _Myproxy, NativeInterop.Block40Part26* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 40uL);
    }
    /// <summary>
    /// Overwrites the head node pointer with the one from BuildHeadNode; this method does not free
    /// the head it replaces.
    /// </summary>
    internal static unsafe void RefreshRoot(NativeInterop.WideBlock08* _Alloc)
    {
        *GetHeadNodeLink(_Alloc) = BuildHeadNode(_Alloc);
    }
    internal static unsafe NativeInterop.Block40Part26* FindMinFromNode(NativeInterop.Block40Part26* _Pnode)
    {
        return FindMinNode(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part26* FindMaxFromNode(NativeInterop.Block40Part26* _Pnode)
    {
        return FindMaxNode(_Pnode);
    }
    internal static unsafe sbyte* GetNilFlag(NativeInterop.Block40Part26* _Pnode)
    {
        return NodeIsNilAlt(_Pnode);
    }
    internal static unsafe DrawingHandle** IdentityKey(DrawingHandle** _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Follows right links until the next one is nil; the start node is returned when its right
    /// child is already nil.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part26* FindMaxNode(NativeInterop.Block40Part26* _Pnode)
    {
        while (*NodeIsNil(*NodeRightLink(_Pnode)) == 0)
        {
            _Pnode = *NodeRightLink(_Pnode);
        }
        return _Pnode;
    }
    /// <summary>
    /// Asks AllocateBytes for _Count elements of 40 bytes each, so one node means a request for 40
    /// bytes.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part26* AllocateNodeBlock(NativeInterop.DrawingNodeAllocator* _Al, ulong _Count)
    {
        return AllocateNodeBlockRaw((NativeInterop.DrawingNodeAllocatorRaw*)_Al, _Count);
    }
    internal static unsafe NativeInterop.Block40Part26* AllocateNodeBlockRaw(NativeInterop.DrawingNodeAllocatorRaw* _Myproxy, ulong _Count)
    {
        return (NativeInterop.Block40Part26*)AllocateBytes(_Count, 40uL, true);
    }
    /// <summary>
    /// Passes the value to InsertNodeCore with a false flag and a default NilTag that carries no
    /// data, and returns _Result as that call filled it.
    /// </summary>
    internal static unsafe NativeInterop.DrawingInsertResult* InsertWithHint(NativeInterop.DrawingTree* _Myproxy, NativeInterop.DrawingInsertResult* _Result, DrawingHandle** _Val)
    {
        NativeInterop.NilTag _Dummynode = default;
        InsertNodeCore(_Myproxy, _Result, false, _Val, _Dummynode);
        return _Result;
    }
    internal static unsafe DrawingHandle** IdentityKeyPtr(DrawingHandle** _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe void FreeBlockSlot(NativeInterop.DrawingNodeAllocator* _Al, DrawingHandle** _Ptr)
    {
        ReleaseBlock((NativeInterop.DrawingNodeAllocatorRaw*)_Al, _Ptr);
    }
    /// <summary>
    /// Lower-bound search: it descends from the root and remembers the last node whose key was not
    /// below _Keyval. It starts from the head, so the head comes back when every key is smaller or
    /// the tree is empty.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part26* FindLowerBoundNode(NativeInterop.DrawingTree* _Myproxy, DrawingHandle** _Keyval)
    {
        NativeInterop.Block40Part26* _Pnode = *GetRootLink(_Myproxy);
        NativeInterop.Block40Part26* _Wherenode = *GetHeadLink((NativeInterop.WideBlock08*)_Myproxy);
        while (*IsNilNode(_Pnode) == 0)
        {
            // Example with keys 10, 20, 30, 20 at the root, and key 20. Root 20 is not below 20,
            // so it is recorded and the search goes left to 10. 10 is below 20, so the search goes
            // right to nil and 20 is returned. For key 35 every step goes right and the head is
            // returned.
            if (CompareLessKeys(_Myproxy, FindKeySlot(_Myproxy, _Pnode), _Keyval))
            {
                _Pnode = *GetRightChildLink(_Pnode);
            }
            else
            {
                _Wherenode = _Pnode;
                _Pnode = *GetLeftChildLink(_Pnode);
            }
        }
        return _Wherenode;
    }
    internal static unsafe NativeInterop.Block40Part26** IdentitySlot(NativeInterop.Block40Part26** _Ptr)
    {
        return _Ptr;
    }
    /// <summary>
    /// The release reaches NoOpSlotAlloc through ReleaseSlot, so no memory changes hands.
    /// </summary>
    internal static unsafe void DeallocateSlot(NativeInterop.DrawingNodeAllocator* _Al, NativeInterop.Block40Part26** _Ptr)
    {
        ReleaseSlot((NativeInterop.DrawingNodeAllocatorRaw*)_Al, _Ptr);
    }
    /// <summary>
    /// Initialises the tree record in place through InitHead and returns the same address.
    /// </summary>
    internal static unsafe NativeInterop.NativeBlock088* ConstructHead(NativeInterop.NativeBlock088* _Alproxy, NativeInterop._One_then_variadic_args_t _Valty_0, NativeInterop.DrawingKeyCompare* _Val1, NativeInterop._Zero_then_variadic_args_t* _Vals_2)
    {
        PassThroughArg(_Val1);
        InitHead(CastBaseToTree(_Alproxy), *IdentityZeroTag(_Vals_2));
        return _Alproxy;
    }
    /// <summary>
    /// Copies the node pointer at _Right into a new 8-byte slot built in place at _Ptr, through
    /// AllocateSlotBlock and AllocateSlotCopyRaw.
    /// </summary>
    internal static unsafe void AllocateSlotCopy(NativeInterop.DrawingNodeAllocator* _Al, NativeInterop.Block40Part26** _Ptr, NativeInterop.Block40Part26** _Right)
    {
        AllocateSlotBlock((NativeInterop.DrawingNodeAllocatorRaw*)_Al, _Ptr, IdentityNodeSlot(_Right));
    }
    /// <summary>
    /// Gets the comparison object from the tree record and applies CompareKeys, which orders by
    /// pointer address.
    /// </summary>
    internal static unsafe bool CompareLessKeys(NativeInterop.DrawingTree* _Myproxy, DrawingHandle** _Left, DrawingHandle** _Right)
    {
        return CompareKeys(GetCompareBase((NativeInterop.WideBlock08*)_Myproxy), _Left, _Right);
    }
    internal static unsafe NativeInterop.DrawingKeyCompare* GetCompareBase(NativeInterop.WideBlock08* _Alproxy)
    {
        return CastBaseToCompare((NativeInterop.NativeBlock088*)_Alproxy);
    }
    internal static unsafe NativeInterop.DrawingKeyCompare* CastBaseToCompare(NativeInterop.NativeBlock088* _Alproxy)
    {
        return (NativeInterop.DrawingKeyCompare*)_Alproxy;
    }
    internal static unsafe void ReleaseBlock(NativeInterop.DrawingNodeAllocatorRaw* _Al, DrawingHandle** _Ptr)
    {
        NoOpAllocate(_Al, _Ptr);
    }
    internal static unsafe void ReleaseSlot(NativeInterop.DrawingNodeAllocatorRaw* _Al, NativeInterop.Block40Part26** _Ptr)
    {
        NoOpSlotAlloc(_Al, _Ptr);
    }
    internal static unsafe NativeInterop.DrawingKeyCompare* PassThroughArg(NativeInterop.DrawingKeyCompare* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// The allocator part is set up before the container base; both views start at the same address
    /// as _Palnodety.
    /// </summary>
    internal static unsafe NativeInterop.NativeRecord262* InitHead(NativeInterop.NativeRecord262* _Palnodety, NativeInterop._Zero_then_variadic_args_t _Constructed)
    {
        InitAllocator(GetAllocatorBase(_Palnodety));
        InitContainerBase(CastToListBase(_Palnodety));
        return _Palnodety;
    }
    internal static unsafe NativeInterop.Block40Part26** IdentityNodeSlot(NativeInterop.Block40Part26** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void AllocateSlotBlock(NativeInterop.DrawingNodeAllocatorRaw* _Al, NativeInterop.Block40Part26** _Ptr, NativeInterop.Block40Part26** _Right)
    {
        AllocateSlotCopyRaw(_Al, _Ptr, IdentityNodeSlot(_Right));
    }
    /// <summary>
    /// Steps the caller's iterator in place to its in-order predecessor through NormalizeIterBack.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock26* NormalizeAndReturn(NativeInterop.NarrowBlock26* _Iter)
    {
        NormalizeIterBack((NativeInterop.EightByteRecord10*)_Iter);
        return _Iter;
    }
    internal static unsafe NativeInterop.DrawingNodeAllocator* InitAllocator(NativeInterop.DrawingNodeAllocator* _Al)
    {
        GetAllocatorRef((NativeInterop.DrawingNodeAllocatorRaw*)_Al);
        return _Al;
    }
    internal static unsafe void NoOpNil(NativeInterop.DrawingTree* _Myproxy, NativeInterop.NilTag _Dummynode)
    {
    }
    /// <summary>
    /// Moves the iterator in place to the in-order predecessor. From the nil head it jumps to the
    /// head's right link, the largest node, so stepping back from the past-the-end position lands
    /// on the last element. With a non-nil left child it takes the largest node of the left
    /// subtree. Otherwise it climbs while the node is its parent's left child and takes the first
    /// parent reached from the right.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord10* NormalizeIterBack(NativeInterop.EightByteRecord10* _Citer)
    {
        NativeInterop.Block40Part26* _Pnodeptr;
        if (*NodeIsNil(*(NativeInterop.Block40Part26**)_Citer) != 0)
        {
            *(NativeInterop.Block40Part26**)_Citer = *NodeRightLink(*(NativeInterop.Block40Part26**)_Citer);
        }
        else if (*NodeIsNil(*NodeLinkCast(*(NativeInterop.Block40Part26**)_Citer)) == 0)
        {
            *(NativeInterop.Block40Part26**)_Citer = FindMaxNode(*NodeLinkCast(*(NativeInterop.Block40Part26**)_Citer));
        }
        else
        {
            // Example: root 20 with left child 10 and right child 30. Stepping back from 30 stops
            // at once on 20. Stepping back from 10 climbs to 20 and then meets 20's nil parent, so
            // the iterator ends on that nil parent.
            while (true)
            {
                _Pnodeptr = *NodeParentLink(*(NativeInterop.Block40Part26**)_Citer);
                if (*NodeIsNil(_Pnodeptr) != 0 || *(NativeInterop.Block40Part26**)_Citer != *NodeLinkCast(_Pnodeptr))
                {
                    break;
                }
                *(NativeInterop.Block40Part26**)_Citer = _Pnodeptr;
            }
            if (*NodeIsNil(*(NativeInterop.Block40Part26**)_Citer) == 0)
            {
                *(NativeInterop.Block40Part26**)_Citer = _Pnodeptr;
            }
        }
        return _Citer;
    }
    internal static unsafe NativeInterop.DrawingNodeAllocatorRaw* GetAllocatorRef(NativeInterop.DrawingNodeAllocatorRaw* _Al)
    {
        return _Al;
    }
    internal static unsafe DrawingHandle** IdentityBr(DrawingHandle** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void NoOpAllocate(NativeInterop.DrawingNodeAllocatorRaw* _Al, DrawingHandle** _Ptr)
    {
    }
    internal static unsafe NativeInterop.NarrowBlock26* IdentityIter(NativeInterop.NarrowBlock26* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void NoOpSlotAlloc(NativeInterop.DrawingNodeAllocatorRaw* _Al, NativeInterop.Block40Part26** _Ptr)
    {
    }
    internal static unsafe void AllocateSlotCopyRaw(NativeInterop.DrawingNodeAllocatorRaw* _Pval, NativeInterop.Block40Part26** _Ptr, NativeInterop.Block40Part26** _Right)
    {
        NativeInterop.Block40Part26** _Result = (NativeInterop.Block40Part26**)PlacementNew(8uL, _Ptr);
        NativeInterop.Block40Part26** _Newptr;
        if (_Result != null)
        {
            *_Result = *IdentityNodeSlot(_Right);
            _Newptr = _Result;
        }
        else
        {
            _Newptr = null;
        }
    }
    /// <summary>
    /// Reaches the allocator from the tree record and returns the fixed limit from ConstantMaxSize;
    /// the result does not depend on what the tree holds.
    /// </summary>
    internal static unsafe ulong GetMaxSize(NativeInterop.DrawingTree* _Myproxy)
    {
        NativeInterop.NilTag _Dummy = default;
        return GetMaxSizeFromAlloc(GetAllocatorFromTree((NativeInterop.WideBlock08*)_Myproxy), _Dummy);
    }
    internal static unsafe ulong GetMaxSizeFromAlloc(NativeInterop.DrawingNodeAllocator* _Al, NativeInterop.NilTag _Dummy)
    {
        return GetMaxSizeRaw((NativeInterop.DrawingNodeAllocatorRaw*)_Al);
    }
    internal static unsafe NativeInterop.DrawingNodeAllocator* GetAllocatorFromTree(NativeInterop.WideBlock08* _Alproxy)
    {
        return CastTreeBaseToAlloc(CastBaseToTree((NativeInterop.NativeBlock088*)_Alproxy));
    }
    internal static unsafe NativeInterop.DrawingNodeAllocator* CastTreeBaseToAlloc(NativeInterop.NativeRecord262* _This)
    {
        return (NativeInterop.DrawingNodeAllocator*)_This;
    }
    internal static unsafe ulong GetMaxSizeRaw(NativeInterop.DrawingNodeAllocatorRaw* _Al)
    {
        return ConstantMaxSize(_Al);
    }
    /// <summary>
    /// Returns a fixed constant; _Pval is not read.
    /// </summary>
    internal static unsafe ulong ConstantMaxSize(NativeInterop.DrawingNodeAllocatorRaw* _Pval)
    {
        return 461168601842738790uL;
    }
    /// <summary>
    /// Returns the node that BuyNode builds from _Val; the NilTag argument carries no data.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part26* FindInsertPosition(NativeInterop.DrawingTree* _Myproxy, NativeInterop.NilTag _Constructed, DrawingHandle** _Val)
    {
        return BuyNode((NativeInterop.WideBlock08*)_Myproxy, IdentityBr(_Val));
    }
    internal static unsafe NativeInterop.NarrowBlock26* IdentityIterArg(NativeInterop.NarrowBlock26* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Same steps as FreeNodeLinks: the three link slots go through the release that does nothing,
    /// then the 40-byte node block is returned.
    /// </summary>
    internal static unsafe void FreeNodeLinksAlt(NativeInterop.WideBlock08* _Alloc, NativeInterop.Block40Part26* _Pnode)
    {
        DeallocateSlot(GetNodeAllocator(_Alloc), IdentitySlot(GetLeftChildLink(_Pnode)));
        DeallocateSlot(GetNodeAllocator(_Alloc), IdentitySlot(GetParentLink(_Pnode)));
        DeallocateSlot(GetNodeAllocator(_Alloc), IdentitySlot(GetRightChildLink(_Pnode)));
        DeallocateNode(GetNodeAllocator(_Alloc), _Pnode, 1uL);
    }
    /// <summary>
    /// Copies the DrawingHandle pointer at _Right into an 8-byte slot built in place at _Ptr,
    /// through AllocateBrBlock and AllocateBrCopyRaw.
    /// </summary>
    internal static unsafe void AllocateBrCopy(NativeInterop.DrawingNodeAllocator* _Al, DrawingHandle** _Ptr, DrawingHandle** _Right)
    {
        AllocateBrBlock((NativeInterop.DrawingNodeAllocatorRaw*)_Al, _Ptr, IdentityBr(_Right));
    }
    internal static unsafe void AllocateBrBlock(NativeInterop.DrawingNodeAllocatorRaw* _Al, DrawingHandle** _Ptr, DrawingHandle** _Right)
    {
        AllocateBrCopyRaw(_Al, _Ptr, IdentityBr(_Right));
    }
    internal static unsafe void AllocateBrCopyRaw(NativeInterop.DrawingNodeAllocatorRaw* _Pval, DrawingHandle** _Ptr, DrawingHandle** _Right)
    {
        DrawingHandle** _Result = (DrawingHandle**)PlacementNew(8uL, _Ptr);
        DrawingHandle** _Newptr;
        if (_Result != null)
        {
            *_Result = *IdentityBr(_Right);
            _Newptr = _Result;
        }
        else
        {
            _Newptr = null;
        }
    }
    /// <summary>
    /// Wraps the native enumerator in a new ZENVANIX.DrawingsEnum, passing bXApp through; each call
    /// makes a fresh wrapper.
    /// </summary>
    internal static unsafe ZENVANIX.DrawingsEnum CreateDrawingsEnum(IEnumVARIANT* pObj, bool bXApp)
    {
        ZENVANIX.DrawingsEnum drawingsEnum = new ZENVANIX.DrawingsEnum(pObj, bXApp);
        return drawingsEnum;
    }
    /// <summary>
    /// Wraps the native collection in a new ZENVANIX.Drawings, passing bXApp through; each call
    /// makes a fresh wrapper.
    /// </summary>
    internal static unsafe ZENVANIX.Drawings CreateDrawings(PRILENOR.Drawings* pObj, bool bXApp)
    {
        ZENVANIX.Drawings drawings = null;
        drawings = new ZENVANIX.Drawings(pObj, bXApp);
        return drawings;
    }
    /// <summary>
    /// Negation of IsEqualTree, so only node pointers are compared.
    /// </summary>
    internal static unsafe bool IsNotEqualTree(NativeInterop.NarrowBlock11* _Left, NativeInterop.NarrowBlock11* _Right)
    {
        return !IsEqualTree(_Left, _Right);
    }
    /// <summary>
    /// Steps the caller's PairTree iterator in place to its in-order successor through
    /// NormalizeTreeIter and returns the same pointer.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock11* NormalizeTree(NativeInterop.NarrowBlock11* _Pnod)
    {
        NormalizeTreeIter((NativeInterop.Block8Part39*)_Pnod);
        return _Pnod;
    }
    /// <summary>
    /// Returns the address of the value field of the node the iterator holds, where the
    /// NativeBuffer32M pointer key is stored.
    /// </summary>
    internal static unsafe NativeBuffer32M** GetRootSlotTree(NativeInterop.NarrowBlock11* _Pnod)
    {
        return NodeValuePointerTree(*(NativeInterop.Block40Part11**)_Pnod);
    }
    /// <summary>
    /// PairTree counterpart of ClearTree: it frees all nodes, then resets the root, leftmost and
    /// rightmost links to the head and zeroes the count. The links are reset after DestroyTreeAlt
    /// has run, because until then they point into freed blocks.
    /// </summary>
    internal static unsafe void ClearTreeAlt(NativeInterop.PairTree* _Myproxy)
    {
        DestroyTreeAlt(_Myproxy, *GetRootLinkTree(_Myproxy));
        *GetRootLinkTree(_Myproxy) = *GetHeadLinkTree((NativeInterop.TreeHeadBase*)_Myproxy);
        *GetSentinelLinkTree(_Myproxy) = *GetHeadLinkTree((NativeInterop.TreeHeadBase*)_Myproxy);
        *GetRightLinkTree(_Myproxy) = *GetHeadLinkTree((NativeInterop.TreeHeadBase*)_Myproxy);
        *(long*)GetSizeSlotAltTree((NativeInterop.TreeHeadBase*)_Myproxy) = 0;
    }
    /// <summary>
    /// Reads the PairTree's stored count as a signed 64-bit value and converts it to ulong.
    /// </summary>
    internal static unsafe ulong GetTreeSizeAlt(NativeInterop.PairTree* _Myproxy)
    {
        return (ulong)(*(long*)GetSizeSlotTree((NativeInterop.TreeHeadBase*)_Myproxy));
    }
    /// <summary>
    /// Sets _Pnode to an iterator on the PairTree's head node, the position every lookup and walk
    /// ends on.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock11* InsertAtHeadAlt(NativeInterop.PairTree* _Myproxy, NativeInterop.NarrowBlock11* _Pnode)
    {
        AttachTreeNode(_Pnode, *GetHeadLinkTree((NativeInterop.TreeHeadBase*)_Myproxy), GetHeadPointerTree((NativeInterop.TreeHeadBase*)_Myproxy));
        return _Pnode;
    }
    /// <summary>
    /// Sets _Pnode to an iterator on the leftmost PairTree node, or on the head when the tree is
    /// empty.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock11* InsertAtTailAlt(NativeInterop.PairTree* _Myproxy, NativeInterop.NarrowBlock11* _Pnode)
    {
        AttachTreeNode(_Pnode, *GetSentinelLinkTree(_Myproxy), GetHeadPointerTree((NativeInterop.TreeHeadBase*)_Myproxy));
        return _Pnode;
    }
    /// <summary>
    /// Same as GetDrawingsHandle: it reads the interface pointer from the first field without
    /// changing it.
    /// </summary>
    internal static unsafe PRILENOR.Drawings* GetDrawingsPointer(NativeBuffer32M* _Pair)
    {
        return *(PRILENOR.Drawings**)_Pair;
    }
    internal static unsafe PRILENOR.Drawings* GetDrawingsHandle(NativeBuffer32M* _Pair)
    {
        return *(PRILENOR.Drawings**)_Pair;
    }
    /// <summary>
    /// Releases through ReleaseDrawings while the pointer is still stored, then nulls the field.
    /// </summary>
    internal static unsafe void ResetDrawings(NativeBuffer32M* _Pair)
    {
        ReleaseDrawings(_Pair);
        *(PRILENOR.Drawings**)_Pair = null;
    }
    /// <summary>
    /// A null IP keeps the current pointer. A non-null IP overwrites it without releasing the old
    /// one.
    /// </summary>
    internal static unsafe void SetDrawings(NativeBuffer32M* _Pair, PRILENOR.Drawings* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.Drawings**)_Pair = IP;
        }
    }
    internal static unsafe void NoOpDrawings(NativeBuffer32M* _Pair)
    {
    }
    internal static unsafe NativeInterop.Block40Part11* GetHeadNodeAlt(NativeInterop.Block8Part39* _Myiter)
    {
        return *(NativeInterop.Block40Part11**)_Myiter;
    }
    /// <summary>
    /// Successor step for PairTree nodes, with the same cases as MoveToSentinel. A nil node stays
    /// put. A non-nil right child leads to the smallest node of that subtree. Otherwise the code
    /// climbs past parents reached from the right and takes the first parent reached from the left,
    /// or the nil parent above the largest node.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part39* NormalizeTreeIter(NativeInterop.Block8Part39* _Myiter)
    {
        NativeInterop.Block40Part11* _Pnodeptr;
        if (*NodeIsNilTree(*(NativeInterop.Block40Part11**)_Myiter) != 0)
        {
        }
        else if (*NodeIsNilTree(*NodeRightLinkTree(*(NativeInterop.Block40Part11**)_Myiter)) == 0)
        {
            *(NativeInterop.Block40Part11**)_Myiter = FindMinNodeTree(*NodeRightLinkTree(*(NativeInterop.Block40Part11**)_Myiter));
        }
        else
        {
            while (true)
            {
                _Pnodeptr = *NodeParentLinkTree(*(NativeInterop.Block40Part11**)_Myiter);
                if (*NodeIsNilTree(_Pnodeptr) != 0 || *(NativeInterop.Block40Part11**)_Myiter != *NodeRightLinkTree(_Pnodeptr))
                {
                    break;
                }
                *(NativeInterop.Block40Part11**)_Myiter = _Pnodeptr;
            }
            *(NativeInterop.Block40Part11**)_Myiter = _Pnodeptr;
        }
        return _Myiter;
    }
    /// <summary>
    /// Compares only the node pointers held by the two iterators.
    /// </summary>
    internal static unsafe bool IsEqualTree(NativeInterop.NarrowBlock11* _Left, NativeInterop.NarrowBlock11* _Right)
    {
        return *(NativeInterop.Block40Part11**)_Left == *(NativeInterop.Block40Part11**)_Right;
    }
    /// <summary>
    /// Binds an iterator on _Pnode to the PairTree head record _Plist through InitIteratorTree and
    /// returns the same pointer.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock11* AttachTreeNode(NativeInterop.NarrowBlock11* _Iter, NativeInterop.Block40Part11* _Pnode, NativeInterop.SixteenByteRecord11* _Plist)
    {
        InitIteratorTree((NativeInterop.Block8Part39*)_Iter, _Pnode, _Plist);
        return _Iter;
    }
    /// <summary>
    /// Like GetHeadNodeLink: the head record's address is read as the location of the head node
    /// pointer, with no offset applied.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part11** GetHeadLinkTree(NativeInterop.TreeHeadBase* _Alnod)
    {
        return (NativeInterop.Block40Part11**)GetHeadPointerTree(_Alnod);
    }
    internal static unsafe NativeInterop.SixteenByteRecord11* GetHeadPointerTree(NativeInterop.TreeHeadBase* _Alnod)
    {
        return CastToListBaseTree(CastToTreeBaseTree((NativeInterop.NativeBlock073*)_Alnod));
    }
    internal static unsafe NativeInterop.HeadNodeRef* GetCompareFunctorAlt(NativeInterop.TreeHeadBase* _Alnod)
    {
        return CastToCompareTree((NativeInterop.NativeBlock073*)_Alnod);
    }
    /// <summary>
    /// Frees only the head node of the PairTree; remaining nodes must already have been freed
    /// through DestroyTreeAlt or ClearTreeAlt.
    /// </summary>
    internal static unsafe void ReleaseTreeRootAlt(NativeInterop.TreeHeadBase* _Alloc)
    {
        FreeNodeLinksTree(_Alloc, *GetHeadLinkTree(_Alloc));
    }
    /// <summary>
    /// The stored NativeBuffer32M pointer is used as the key unchanged.
    /// </summary>
    internal static unsafe NativeBuffer32M** FindKeySlotTree(NativeInterop.PairTree* _Myproxy, NativeInterop.Block40Part11* _Pnode)
    {
        return ResolveKeySlotTree(_Myproxy, GetValueSlotTree(_Pnode));
    }
    /// <summary>
    /// The PairTree root lives in the head's parent link. The two accessors below return the
    /// addresses of the head's right link (rightmost node) and left link (leftmost node).
    /// </summary>
    internal static unsafe NativeInterop.Block40Part11** GetRootLinkTree(NativeInterop.PairTree* _Myproxy)
    {
        return GetParentLinkTree(*GetHeadLinkAlt((NativeInterop.TreeHeadBase*)_Myproxy));
    }
    internal static unsafe NativeInterop.Block40Part11** GetRightLinkTree(NativeInterop.PairTree* _Myproxy)
    {
        return GetRightChildLinkTree(*GetHeadLinkAlt((NativeInterop.TreeHeadBase*)_Myproxy));
    }
    internal static unsafe NativeInterop.Block40Part11** GetSentinelLinkTree(NativeInterop.PairTree* _Myproxy)
    {
        return GetLeftChildLinkTree(*GetHeadLinkAlt((NativeInterop.TreeHeadBase*)_Myproxy));
    }
    /// <summary>
    /// Same shape as DestroyTree: recurse into the right subtree, read the left child before
    /// freeing the current node, and continue down the left link. A nil start frees nothing.
    /// </summary>
    internal static unsafe void DestroyTreeAlt(NativeInterop.PairTree* _Myproxy, NativeInterop.Block40Part11* _Rootnode)
    {
        NativeInterop.Block40Part11* _Idnext = _Rootnode;
        while (*IsNilNodeTree(_Idnext) == 0)
        {
            DestroyTreeAlt(_Myproxy, *GetRightChildLinkTree(_Idnext));
            _Idnext = *GetLeftChildLinkTree(_Idnext);
            // The value slot is released through ReleaseValueSlot before the node's 40-byte block
            // is returned.
            FreeBlockSlotTree(GetNodeAllocatorTree((NativeInterop.TreeHeadBase*)_Myproxy), IdentityKeyPtrTree(GetValueSlotTree(_Rootnode)));
            DeallocateNodeTree(GetNodeAllocatorTree((NativeInterop.TreeHeadBase*)_Myproxy), _Rootnode, 1uL);
            _Rootnode = _Idnext;
        }
    }
    /// <summary>
    /// Fills _Result through EqualRangeTree for _Keyval; no node is added.
    /// </summary>
    internal static unsafe NativeInterop.PairTreeRange* InsertKeyValueSlotTree(NativeInterop.PairTree* _Myproxy, NativeInterop.PairTreeRange* _Result, NativeBuffer32M** _Keyval)
    {
        EqualRangeTree(_Myproxy, _Result, _Keyval);
        return _Result;
    }
    /// <summary>
    /// Fills _Result with an iterator on the lower bound of _Keyval in the PairTree, or on the head
    /// when no key reaches it.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock11* InsertKeyValueTree(NativeInterop.PairTree* _Myproxy, NativeInterop.NarrowBlock11* _Result, NativeBuffer32M** _Keyval)
    {
        AttachTreeNode(_Result, FindLowerBoundNodeTree(_Myproxy, _Keyval), GetHeadPointerTree((NativeInterop.TreeHeadBase*)_Myproxy));
        return _Result;
    }
    /// <summary>
    /// Stores _Parg on the PairTree head record and returns the tree pointer it was given.
    /// </summary>
    internal static unsafe NativeInterop.PairTree* SetCompareFunctorTree(NativeInterop.PairTree* _Myproxy, NativeInterop.HeadNodeRef* _Parg)
    {
        SetCompareOnHeadTree((NativeInterop.TreeHeadBase*)_Myproxy, _Parg);
        return _Myproxy;
    }
    /// <summary>
    /// Orders NativeBuffer32M keys by pointer address and ignores _Traitsobj; only identical
    /// pointers are equivalent.
    /// </summary>
    internal static unsafe bool CompareKeysTree(NativeInterop.HeadNodeRef* _Traitsobj, NativeBuffer32M** _Left, NativeBuffer32M** _Right)
    {
        return *_Left < *_Right;
    }
    /// <summary>
    /// The node pointer is written before InitIteratorBase binds the iterator to the head record.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part39* InitIteratorTree(NativeInterop.Block8Part39* _Iter, NativeInterop.Block40Part11* _Pnode, NativeInterop.SixteenByteRecord11* _Plist)
    {
        *(NativeInterop.Block40Part11**)_Iter = _Pnode;
        InitIteratorBase((NativeInterop._Iterator_base0*)_Iter, _Plist);
        return _Iter;
    }
    internal static unsafe NativeInterop.NativeRecord112* CastToTreeBaseTree(NativeInterop.NativeBlock073* _Alproxy)
    {
        return (NativeInterop.NativeRecord112*)_Alproxy;
    }
    internal static unsafe NativeInterop.HeadNodeRef* CastToCompareTree(NativeInterop.NativeBlock073* _Alproxy)
    {
        return (NativeInterop.HeadNodeRef*)_Alproxy;
    }
    internal static unsafe NativeInterop.SixteenByteRecord11* CastToListBaseTree(NativeInterop.NativeRecord112* _Palnodety)
    {
        return (NativeInterop.SixteenByteRecord11*)_Palnodety;
    }
    /// <summary>
    /// Follows left links until the next one is nil, using the node's first field as its left link.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part11* FindMinNodeTree(NativeInterop.Block40Part11* _Pnode)
    {
        while (*NodeIsNilTree(*NodeLinkCastTree(_Pnode)) == 0)
        {
            _Pnode = *NodeLinkCastTree(_Pnode);
        }
        return _Pnode;
    }
    /// <summary>
    /// Frees _Count 40-byte PairTree node blocks through DeallocateBlockTree.
    /// </summary>
    internal static unsafe void DeallocateNodeTree(NativeInterop.HeadLinks* _Al, NativeInterop.Block40Part11* _Ptr, ulong _Count)
    {
        DeallocateBlockTree((NativeInterop.NodeAllocator7*)_Al, _Ptr, _Count);
    }
    internal static unsafe NativeInterop.Block40Part11** GetHeadLinkAlt(NativeInterop.TreeHeadBase* _Ptr)
    {
        return (NativeInterop.Block40Part11**)GetHeadPointerAlt(_Ptr);
    }
    internal static unsafe NativeInterop.SixteenByteRecord11* GetHeadPointerAlt(NativeInterop.TreeHeadBase* _Alproxy)
    {
        return CastTreeBaseToListAlt(CastBaseToTreeAlt((NativeInterop.NativeBlock073*)_Alproxy));
    }
    /// <summary>
    /// The PairTree node allocator shares the tree record's address, so only the pointer type
    /// changes.
    /// </summary>
    internal static unsafe NativeInterop.HeadLinks* GetNodeAllocatorTree(NativeInterop.TreeHeadBase* _Alnodety)
    {
        return GetAllocatorBaseTree(CastToTreeBaseTree((NativeInterop.NativeBlock073*)_Alnodety));
    }
    /// <summary>
    /// Releases the left, parent and right link slots, then returns the node block; the links go
    /// first because they sit inside the block.
    /// </summary>
    internal static unsafe void FreeNodeLinksTree(NativeInterop.TreeHeadBase* _Alloc, NativeInterop.Block40Part11* _Pnode)
    {
        DeallocateSlotTree(GetNodeAllocatorTree(_Alloc), IdentitySlotTree(GetLeftChildLinkTree(_Pnode)));
        DeallocateSlotTree(GetNodeAllocatorTree(_Alloc), IdentitySlotTree(GetParentLinkTree(_Pnode)));
        DeallocateSlotTree(GetNodeAllocatorTree(_Alloc), IdentitySlotTree(GetRightChildLinkTree(_Pnode)));
        DeallocateNodeTree(GetNodeAllocatorTree(_Alloc), _Pnode, 1uL);
    }
    internal static unsafe NativeBuffer32M** GetValueSlotTree(NativeInterop.Block40Part11* _Pnode)
    {
        return NodeValuePointerTree(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part11** GetRightChildLinkTree(NativeInterop.Block40Part11* _Pnode)
    {
        return NodeRightLinkTree(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part11** GetParentLinkTree(NativeInterop.Block40Part11* _Pnode)
    {
        return NodeParentLinkTree(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part11** GetLeftChildLinkTree(NativeInterop.Block40Part11* _Pnode)
    {
        return NodeLinkCastTree(_Pnode);
    }
    internal static unsafe sbyte* IsNilNodeTree(NativeInterop.Block40Part11* _Pnode)
    {
        return NodeIsNilTree(_Pnode);
    }
    internal static unsafe NativeBuffer32M** ResolveKeySlotTree(NativeInterop.PairTree* _Myproxy, NativeBuffer32M** _Val)
    {
        return IdentityKeyTree(_Val);
    }
    internal static unsafe NativeInterop.NativeRecord112* CastBaseToTreeAlt(NativeInterop.NativeBlock073* _Ptr)
    {
        return (NativeInterop.NativeRecord112*)_Ptr;
    }
    internal static unsafe NativeInterop.SixteenByteRecord11* CastTreeBaseToListAlt(NativeInterop.NativeRecord112* _This)
    {
        return (NativeInterop.SixteenByteRecord11*)_This;
    }
    internal static unsafe NativeInterop.HeadLinks* GetAllocatorBaseTree(NativeInterop.NativeRecord112* _Palnodety)
    {
        return (NativeInterop.HeadLinks*)_Palnodety;
    }
    /// <summary>
    /// The left link is the first field of a PairTree node, so the node address doubles as that
    /// link's address.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part11** NodeLinkCastTree(NativeInterop.Block40Part11* _Pnode)
    {
        return (NativeInterop.Block40Part11**)_Pnode;
    }
    /// <summary>
    /// Frees _Count elements of 40 bytes each; the count has to match the allocation.
    /// </summary>
    internal static unsafe void DeallocateBlockTree(NativeInterop.NodeAllocator7* _Myproxy, NativeInterop.Block40Part11* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)_Ptr, _Count, 40uL);
    }
    /// <summary>
    /// Overwrites the PairTree head pointer with a new one from BuildHeadNodeTree; the replaced
    /// head is not freed here.
    /// </summary>
    internal static unsafe void RefreshRootTree(NativeInterop.TreeHeadBase* _Alloc)
    {
        *GetHeadLinkTree(_Alloc) = BuildHeadNodeTree(_Alloc);
    }
    internal static unsafe NativeInterop.Block40Part11* FindMinNodeChain(NativeInterop.Block40Part11* _Pnode)
    {
        return FindMinNodeTree(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part11* FindRightmostFromNode(NativeInterop.Block40Part11* _Pnode)
    {
        return FindRightmostNodeTree(_Pnode);
    }
    internal static unsafe sbyte* GetNilFlagTree(NativeInterop.Block40Part11* _Pnode)
    {
        return NodeIsNilAltTree(_Pnode);
    }
    internal static unsafe NativeBuffer32M** IdentityKeyTree(NativeBuffer32M** _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Follows right links until the next one is nil and returns the largest node of the subtree.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part11* FindRightmostNodeTree(NativeInterop.Block40Part11* _Pnode)
    {
        while (*NodeIsNilTree(*NodeRightLinkTree(_Pnode)) == 0)
        {
            _Pnode = *NodeRightLinkTree(_Pnode);
        }
        return _Pnode;
    }
    /// <summary>
    /// Requests _Count elements of 40 bytes each, so a single PairTree node takes 40 bytes.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part11* AllocateNodeBlockTree(NativeInterop.HeadLinks* _Al, ulong _Count)
    {
        return AllocateNodeBlockRawTree((NativeInterop.NodeAllocator7*)_Al, _Count);
    }
    internal static unsafe NativeInterop.Block40Part11* AllocateNodeBlockRawTree(NativeInterop.NodeAllocator7* _Myproxy, ulong _Count)
    {
        return (NativeInterop.Block40Part11*)AllocateBytes(_Count, 40uL, true);
    }
    /// <summary>
    /// Passes the value to InsertNodeCoreTree with a false flag and a default NilTag, and returns
    /// _Result as that call filled it.
    /// </summary>
    internal static unsafe NativeInterop.PairTreeInsertResult* InsertWithHintTree(NativeInterop.PairTree* _Myproxy, NativeInterop.PairTreeInsertResult* _Result, NativeBuffer32M** _Val)
    {
        NativeInterop.NilTag _Dummynode = default;
        InsertNodeCoreTree(_Myproxy, _Result, false, _Val, _Dummynode);
        return _Result;
    }
    internal static unsafe NativeBuffer32M** IdentityKeyPtrTree(NativeBuffer32M** _Ptr)
    {
        return _Ptr;
    }
    internal static unsafe void FreeBlockSlotTree(NativeInterop.HeadLinks* _Al, NativeBuffer32M** _Ptr)
    {
        ReleaseValueSlot((NativeInterop.NodeAllocator7*)_Al, _Ptr);
    }
    /// <summary>
    /// PairTree lower bound: it descends from the root and keeps the last node whose key is not
    /// below _Keyval. Starting from the head means an empty tree, or one where every key is
    /// smaller, returns the head.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part11* FindLowerBoundNodeTree(NativeInterop.PairTree* _Myproxy, NativeBuffer32M** _Keyval)
    {
        NativeInterop.Block40Part11* _Pnode = *GetRootLinkTree(_Myproxy);
        NativeInterop.Block40Part11* _Wherenode = *GetHeadLinkAlt((NativeInterop.TreeHeadBase*)_Myproxy);
        while (*IsNilNodeTree(_Pnode) == 0)
        {
            // Example with keys A < B < C by address, B at the root, and the search key C. B is
            // below C, so the search goes right to C. C is not below C, so C is recorded and the
            // search goes left to nil. C is returned.
            if (CompareLessKeysTree(_Myproxy, FindKeySlotTree(_Myproxy, _Pnode), _Keyval))
            {
                _Pnode = *GetRightChildLinkTree(_Pnode);
            }
            else
            {
                _Wherenode = _Pnode;
                _Pnode = *GetLeftChildLinkTree(_Pnode);
            }
        }
        return _Wherenode;
    }
    internal static unsafe NativeInterop.Block40Part11** IdentitySlotTree(NativeInterop.Block40Part11** _Ptr)
    {
        return _Ptr;
    }
    /// <summary>
    /// Forwards the link slot to ReleasePairSlot under the raw allocator type.
    /// </summary>
    internal static unsafe void DeallocateSlotTree(NativeInterop.HeadLinks* _Al, NativeInterop.Block40Part11** _Ptr)
    {
        ReleasePairSlot((NativeInterop.NodeAllocator7*)_Al, _Ptr);
    }
    /// <summary>
    /// Initialises the PairTree record in place through InitHeadNode and returns the same address.
    /// </summary>
    internal static unsafe NativeInterop.NativeBlock073* ConstructHeadTree(NativeInterop.NativeBlock073* _Alproxy, NativeInterop._One_then_variadic_args_t _Valty_0, NativeInterop.HeadNodeRef* _Val1, NativeInterop._Zero_then_variadic_args_t* _Vals_2)
    {
        PassThroughHeadRef(_Val1);
        InitHeadNode(CastBaseToTreeAlt(_Alproxy), *IdentityZeroTag(_Vals_2));
        return _Alproxy;
    }
    /// <summary>
    /// Copies the node pointer at _Right into the slot at _Ptr through AssignPairSlot.
    /// </summary>
    internal static unsafe void AllocateSlotCopyTree(NativeInterop.HeadLinks* _Al, NativeInterop.Block40Part11** _Ptr, NativeInterop.Block40Part11** _Right)
    {
        AssignPairSlot((NativeInterop.NodeAllocator7*)_Al, _Ptr, PassThroughPairSlot(_Right));
    }
    /// <summary>
    /// Gets the comparison object from the PairTree record and applies CompareKeysTree, which
    /// orders keys by address.
    /// </summary>
    internal static unsafe bool CompareLessKeysTree(NativeInterop.PairTree* _Myproxy, NativeBuffer32M** _Left, NativeBuffer32M** _Right)
    {
        return CompareKeysTree(GetCompareBaseTree((NativeInterop.TreeHeadBase*)_Myproxy), _Left, _Right);
    }
    /// <summary>
    /// Gets the comparison object through CastToNodeAlloc; CompareKeysTree does not read it.
    /// </summary>
    internal static unsafe NativeInterop.HeadNodeRef* GetCompareBaseTree(NativeInterop.TreeHeadBase* _Alproxy)
    {
        return CastToNodeAlloc((NativeInterop.NativeBlock073*)_Alproxy);
    }
}
