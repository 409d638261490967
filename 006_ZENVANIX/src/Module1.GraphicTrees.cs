/*
 * Maintains three ordered trees keyed by pointers, and wraps native graphic, graphics and
 * enumerator pointers in new ZENVANIX objects. One tree uses FiltersSlot keys in Block40Part16
 * nodes, one uses GraphicHandle keys in Block40Part31 nodes, and one uses GraphicHandleSlot keys
 * in Block40Part19 nodes; every node is 40 bytes, allocated through AllocateRaw and freed through
 * DeallocateRaw. Each tree keeps a head node that stands for the end position; in the
 * GraphicHandle and graphics trees the head's parent slot holds the root and its left slot the
 * first node. Lookups descend from the root with a less-than test, iterators hold the current node
 * pointer in their first 8 bytes and move by rewriting it, and clearing frees every node before
 * relinking the head to itself. Most helpers are casts or forwarding calls that view one address
 * through different struct types, so field layout, not copying, is what links them.
 */
using System;

partial class Module1
{
    /// <summary>
    /// Reinterprets the same address without moving or copying anything. The list-head, sentinel
    /// and allocator views produced by the As* casts in this file therefore all alias the start of
    /// the object.
    /// </summary>
    internal static unsafe NativeInterop.NativeRecord162* AsListHead(NativeInterop.NativeBlock078* self)
    {
        return (NativeInterop.NativeRecord162*)self;
    }
    internal static unsafe NativeInterop.SixteenByteRecord16* AsListSentinel(NativeInterop.NativeRecord162* self)
    {
        return (NativeInterop.SixteenByteRecord16*)self;
    }
    internal static unsafe NativeInterop.PairAllocator* AsNodeBase(NativeInterop.NativeRecord162* self)
    {
        return (NativeInterop.PairAllocator*)self;
    }
    /// <summary>
    /// Views a node's first 8 bytes as a node pointer. NormalizeIteratorNode descends and climbs
    /// through this offset-0 link.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part16** NodeLinkSlot(NativeInterop.Block40Part16* _Pnode)
    {
        return (NativeInterop.Block40Part16**)_Pnode;
    }
    /// <summary>
    /// Ignores self and frees _Count elements of 40 bytes. The size must stay equal to the 40 that
    /// AllocateNodeBlock requests, so that allocation and release agree.
    /// </summary>
    internal static unsafe void DeallocateNodes(NativeInterop.PairAllocatorImpl* self, NativeInterop.Block40Part16* _Ptr, UInt64 _Count)
    {
        DeallocateRaw(_Ptr, _Count, 40UL);
    }
    /// <summary>
    /// Stores the pointer returned by CreatePairHeadNode, as a raw 64-bit value, into the slot
    /// returned by GetPairHeadLinks. Whatever that slot held before is overwritten here, not freed.
    /// </summary>
    internal static unsafe void ResetSizeField(NativeInterop.MapHeader* self)
    {
        Int64* ipr2;
        Int64 ptr;

        ipr2 = (Int64*)Module1.GetPairHeadLinks(self);
        ptr = (Int64)Module1.CreatePairHeadNode(self);
        *ipr2 = ptr;
    }
    /// <summary>
    /// Forwards to FindPairMinNode. The result is the node at the far end of that helper's descent
    /// from _Pnode.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part16* GetLeftmostNode(NativeInterop.Block40Part16* _Pnode)
    {
        return Module1.FindPairMinNode(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part16* GetRightmostNodeOf(NativeInterop.Block40Part16* _Pnode)
    {
        return Module1.FindRightmostNodeOf(_Pnode);
    }
    internal static unsafe sbyte* GetNilFlagPointer(NativeInterop.Block40Part16* _Pnode)
    {
        return Module1.PairNodeNilFlagOf(_Pnode);
    }
    internal static unsafe FiltersSlot** AsKeyPointer(FiltersSlot** _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Follows the right link for as long as the node it points to has a zero nil flag, and stops
    /// at the last such node. _Pnode must itself be a real node, because its right link is read
    /// before any test. Example: for A whose right link is B, with B's right link a nil node, the
    /// loop moves once and returns B.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part16* FindRightmostNodeOf(NativeInterop.Block40Part16* _Pnode)
    {
        NativeInterop.Block40Part16* _Pnodea = _Pnode;
        while (*Module1.PairNodeNilFlag(*Module1.PairNodeRightLink(_Pnodea)) == 0)
        {
            _Pnodea = *Module1.PairNodeRightLink(_Pnodea);
        }

        return _Pnodea;
    }
    /// <summary>
    /// Reinterprets the allocator and asks AllocateNodeBlock for _Count nodes of 40 bytes each.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part16* AllocateTreeNodes(NativeInterop.PairAllocator* self, UInt64 _Count)
    {
        return Module1.AllocateNodeBlock((NativeInterop.PairAllocatorImpl*)self, _Count);
    }
    /// <summary>
    /// Requests _Count elements of 40 bytes from AllocateRaw and views the block as tree nodes.
    /// DeallocateNodes must later free it with the same count and size.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part16* AllocateNodeBlock(NativeInterop.PairAllocatorImpl* self, UInt64 _Count)
    {
        return (NativeInterop.Block40Part16*)AllocateRaw(_Count, 40UL, true);
    }
    /// <summary>
    /// InsertPairNode fills the caller's result record in place, so the pointer returned here is
    /// the same result that was passed in. The false argument and the default NilTag are always the
    /// values forwarded.
    /// </summary>
    internal static unsafe NativeInterop.MapIterator* InsertWithHint(NativeInterop.MapBase3* self, NativeInterop.MapIterator* result, FiltersSlot** _Val)
    {

        Module1.InsertPairNode(self, result, false, _Val, default(NativeInterop.NilTag));

        return result;
    }
    internal static unsafe FiltersSlot** AsKeyRef(FiltersSlot** _Val)
    {
        return _Val;
    }
    internal static unsafe void DestroyKey(NativeInterop.PairAllocator* self, FiltersSlot** _Ptr)
    {
        Module1.ReleaseKeySlot((NativeInterop.PairAllocatorImpl*)self, _Ptr);
    }
    /// <summary>
    /// Finds the lower bound of _Keyval. At each node, if CompareKeys says the node's key orders
    /// before _Keyval, the search moves to the right link. Otherwise the node becomes the current
    /// candidate and the search moves to the left link. The loop ends when the flag read by
    /// IsPairHeadNode is set. The result is the last candidate, which is the first node whose key
    /// does not order before _Keyval.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part16* LowerBoundNode(NativeInterop.MapBase3* self, FiltersSlot** _Keyval)
    {
        NativeInterop.Block40Part16* _Pnodea = *Module1.GetPairRootSlot(self);
        // The candidate starts as the head node. If every key orders before _Keyval, or the tree
        // is empty, the head node (the end position) is returned.
        NativeInterop.Block40Part16* _Pnode = *Module1.GetPairHeadLink((NativeInterop.MapHeader*)self);

        while (*Module1.IsPairHeadNode(_Pnodea) == 0)
        {
            if (Module1.CompareKeys(self, Module1.GetPairKeyRef(self, _Pnodea), _Keyval))
            {
                _Pnodea = *Module1.GetPairRightLink(_Pnodea);
            }
            else
            {
                _Pnode = _Pnodea;
                _Pnodea = *Module1.GetPairLeftLink(_Pnodea);
            }
        }

        return _Pnode;
    }
    internal static unsafe NativeInterop.Block40Part16** AsNodeRef(NativeInterop.Block40Part16** _Val)
    {
        return _Val;
    }
    internal static unsafe void DestroyNodeRef(NativeInterop.PairAllocator* self, NativeInterop.Block40Part16** _Ptr)
    {
        Module1.ReleaseNodeSlot((NativeInterop.PairAllocatorImpl*)self, _Ptr);
    }
    /// <summary>
    /// _Val1 only passes through AsPairArg and the value that comes back is discarded. The actual
    /// work is ResetListHead on the same address, using the zero tag read through IdentityZeroTag.
    /// </summary>
    internal static unsafe NativeInterop.NativeBlock078* ConstructPairValue(NativeInterop.NativeBlock078* self, NativeInterop._One_then_variadic_args_t unused, NativeInterop.PairBase* _Val1, NativeInterop._Zero_then_variadic_args_t* _Val2)
    {
        Module1.AsPairArg(_Val1);

        Module1.ResetListHead((NativeInterop.NativeRecord162*)self, *Module1.IdentityZeroTag(_Val2));

        return self;
    }
    internal static unsafe void CopyNodeRef(NativeInterop.PairAllocator* self, NativeInterop.Block40Part16** _Ptr, NativeInterop.Block40Part16** _Val)
    {
        Module1.ConstructNodeSlot((NativeInterop.PairAllocatorImpl*)self, _Ptr, Module1.AsNodeSlotRef(_Val));
    }
    /// <summary>
    /// Returns true when _Left orders before _Right. The comparison is done by FiltersKeyLessThan,
    /// applied to the PairBase view of this same object, which is reached by casts alone.
    /// </summary>
    internal static unsafe bool CompareKeys(NativeInterop.MapBase3* self, FiltersSlot** _Left, FiltersSlot** _Right)
    {
        return Module1.FiltersKeyLessThan(Module1.AsPairBase((NativeInterop.MapHeader*)self), _Left, _Right);
    }
    internal static unsafe NativeInterop.PairBase* AsPairBase(NativeInterop.MapHeader* self)
    {
        return Module1.AsPairHead((NativeInterop.NativeBlock078*)self);
    }
    internal static unsafe NativeInterop.PairBase* AsPairHead(NativeInterop.NativeBlock078* self)
    {
        return (NativeInterop.PairBase*)self;
    }
    internal static unsafe void ReleaseKeySlot(NativeInterop.PairAllocatorImpl* _Al, FiltersSlot** _Ptr)
    {
        Module1.DeallocateKeySlot(_Al, _Ptr);
    }
    internal static unsafe void ReleaseNodeSlot(NativeInterop.PairAllocatorImpl* _Al, NativeInterop.Block40Part16** _Ptr)
    {
        Module1.DeallocateNodeSlot(_Al, _Ptr);
    }
    internal static unsafe NativeInterop.PairBase* AsPairArg(NativeInterop.PairBase* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// ReturnNodeAlloc only returns its argument, so the allocator step changes nothing.
    /// InitPairSentinel, run on the same address, does the setup.
    /// </summary>
    internal static unsafe NativeInterop.NativeRecord162* ResetListHead(NativeInterop.NativeRecord162* self, NativeInterop._Zero_then_variadic_args_t unusedTag)
    {
        Module1.ReturnNodeAlloc((NativeInterop.PairAllocator*)self);
        Module1.InitPairSentinel((NativeInterop.SixteenByteRecord16*)self);
        return self;
    }
    internal static unsafe NativeInterop.Block40Part16** AsNodeSlotRef(NativeInterop.Block40Part16** _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Copies a node pointer into _Ptr. The call chain ends in AllocateNodeCopy, with each step
    /// passing the reference along unchanged.
    /// </summary>
    internal static unsafe void ConstructNodeSlot(NativeInterop.PairAllocatorImpl* _Al, NativeInterop.Block40Part16** _Ptr, NativeInterop.Block40Part16** _Val)
    {
        Module1.AllocateNodeCopy(_Al, _Ptr, Module1.AsNodeSlotRef(_Val));
    }
    internal static unsafe NativeInterop.NarrowBlock16* NormalizeIteratorWrapper(NativeInterop.NarrowBlock16* self)
    {
        Module1.NormalizeIteratorNode((NativeInterop.Block8Part44*)self);
        return self;
    }
    internal static unsafe NativeInterop.PairAllocator* ReturnNodeAlloc(NativeInterop.PairAllocator* self)
    {
        Module1.GetAllocatorRef((NativeInterop.PairAllocatorImpl*)self);
        return self;
    }
    internal static unsafe void NoOpInitialize(NativeInterop.MapBase3* self, NativeInterop.NilTag unusedTag)
    {
    }
    /// <summary>
    /// Steps the iterator back by one node, rewriting the node pointer held in its first 8 bytes.
    /// There are three cases: a nil node, a node whose offset-0 link leads to a real node, and a
    /// node whose offset-0 link is nil, which requires a climb.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part44* NormalizeIteratorNode(NativeInterop.Block8Part44* self)
    {
        NativeInterop.Block40Part16** node = (NativeInterop.Block40Part16**)self;
        // When the current node is the nil head, stepping back moves to the node held in the
        // head's right link.
        if (*Module1.PairNodeNilFlag(*node) != 0)
        {
            *node = *Module1.PairNodeRightLink(*node);
        }
        else if (*Module1.PairNodeNilFlag(*Module1.NodeLinkSlot(*node)) == 0)
        {
            *node = Module1.FindRightmostNodeOf(*Module1.NodeLinkSlot(*node));
        }
        else
        {
            // The offset-0 link is nil, so the answer lies above. The loop climbs while the
            // current node is its parent's offset-0 child, and stops at a nil parent or when the
            // climb arrives from the other side.
            NativeInterop.Block40Part16* _Pnode;
            for (;;)
            {
                _Pnode = *Module1.PairNodeParentLink(*node);
                if (*Module1.PairNodeNilFlag(_Pnode) != 0 || *node != *Module1.NodeLinkSlot(_Pnode))
                    break;
                *node = _Pnode;
            }
            // The loop only ever assigns non-nil parents to *node, so _Pnode is taken here.
            // Stepping back from the node reached by offset-0 links alone therefore gives the nil
            // head.
            if (*Module1.PairNodeNilFlag(*node) == 0)
                *node = _Pnode;
        }
        return self;
    }
    internal static unsafe NativeInterop.PairAllocatorImpl* GetAllocatorRef(NativeInterop.PairAllocatorImpl* self)
    {
        return self;
    }
    internal static unsafe FiltersSlot** AsKeyArg(FiltersSlot** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void DeallocateKeySlot(NativeInterop.PairAllocatorImpl* self, FiltersSlot** _Ptr)
    {
    }
    internal static unsafe NativeInterop.NarrowBlock16* AsIteratorArg(NativeInterop.NarrowBlock16* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void DeallocateNodeSlot(NativeInterop.PairAllocatorImpl* self, NativeInterop.Block40Part16** _Ptr)
    {
    }
    internal static unsafe void AllocateNodeCopy(NativeInterop.PairAllocatorImpl* self, NativeInterop.Block40Part16** _Ptr, NativeInterop.Block40Part16** _Val)
    {
        // PlacementNew is given the 8-byte size and the target slot. The source node pointer is
        // written only when the returned slot is not null. Only the pointer is copied; the node it
        // points to is not.
        NativeInterop.Block40Part16** slot = (NativeInterop.Block40Part16**)Module1.PlacementNew(8UL, _Ptr);
        if (slot != null)
        {
            *slot = *Module1.AsNodeSlotRef(_Val);
        }
    }
    /// <summary>
    /// Reaches the allocator through casts of the same address (header, then list head, then tree
    /// base) and returns its limit.
    /// </summary>
    internal static unsafe UInt64 GetMaxSize(NativeInterop.MapBase3* self)
    {
        return Module1.GetMaxSizeFromTree(Module1.AsTreeFromHeader((NativeInterop.MapHeader*)self), default(NativeInterop.NilTag));
    }
    internal static unsafe UInt64 GetMaxSizeFromTree(NativeInterop.PairAllocator* self, NativeInterop.NilTag unusedTag)
    {
        return Module1.GetAllocMaxSize((NativeInterop.PairAllocatorImpl*)self);
    }
    internal static unsafe NativeInterop.PairAllocator* AsTreeFromHeader(NativeInterop.MapHeader* self)
    {
        return Module1.AsTreeBase(Module1.AsListHead((NativeInterop.NativeBlock078*)self));
    }
    internal static unsafe NativeInterop.PairAllocator* AsTreeBase(NativeInterop.NativeRecord162* self)
    {
        return (NativeInterop.PairAllocator*)self;
    }
    internal static unsafe UInt64 GetAllocMaxSize(NativeInterop.PairAllocatorImpl* _Al)
    {
        UInt64 ptrRetval = Module1.GetMaxAllocCount(_Al);
        return ptrRetval;
    }
    internal static unsafe UInt64 GetMaxAllocCount(NativeInterop.PairAllocatorImpl* self)
    {
        // The limit is a fixed constant. It does not depend on self or on how many nodes exist.
        return 461168601842738790UL;
    }
    /// <summary>
    /// Forwards to BuyPairNode, which builds the node for _Val. The NilTag argument is not used.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part16* CreateNodeForKey(NativeInterop.MapBase3* self, NativeInterop.NilTag unusedTag, FiltersSlot** _Val)
    {
        return Module1.BuyPairNode((NativeInterop.MapHeader*)self, Module1.AsKeyArg(_Val));
    }
    internal static unsafe NativeInterop.NarrowBlock16* AsIteratorRef(NativeInterop.NarrowBlock16* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Frees only the one node passed in. The three link-slot destroy calls reach
    /// DeallocateNodeSlot, which has an empty body, and the children are never visited. The node
    /// memory itself goes back through FreePairNodeBlock.
    /// </summary>
    internal static unsafe void EraseNodeSubtree(NativeInterop.MapHeader* self, NativeInterop.Block40Part16* _Pnode)
    {
        Module1.DestroyNodeRef(Module1.GetPairAllocBase(self), Module1.AsNodeRef(Module1.GetPairLeftLink(_Pnode)));
        Module1.DestroyNodeRef(Module1.GetPairAllocBase(self), Module1.AsNodeRef(Module1.GetPairParentLink(_Pnode)));
        Module1.DestroyNodeRef(Module1.GetPairAllocBase(self), Module1.AsNodeRef(Module1.GetPairRightLink(_Pnode)));
        Module1.FreePairNodeBlock(Module1.GetPairAllocBase(self), _Pnode, 1UL);
    }
    internal static unsafe void ConstructKeySlot(NativeInterop.PairAllocator* self, FiltersSlot** _Ptr, FiltersSlot** _Val)
    {
        Module1.ConstructKeySlotCopy((NativeInterop.PairAllocatorImpl*)self, _Ptr, Module1.AsKeyArg(_Val));
    }
    internal static unsafe void ConstructKeySlotCopy(NativeInterop.PairAllocatorImpl* _Al, FiltersSlot** _Ptr, FiltersSlot** _Val)
    {
        Module1.AllocateKeyCopy(_Al, _Ptr, Module1.AsKeyArg(_Val));
    }
    /// <summary>
    /// Copies the FiltersSlot pointer value into the slot that PlacementNew returns, skipping the
    /// write if that slot is null. The FiltersSlot object it points to is shared, not duplicated.
    /// </summary>
    internal static unsafe void AllocateKeyCopy(NativeInterop.PairAllocatorImpl* self, FiltersSlot** _Ptr, FiltersSlot** _Val)
    {
        FiltersSlot** slot = (FiltersSlot**)Module1.PlacementNew(8UL, _Ptr);
        if (slot != null)
        {
            *slot = *Module1.AsKeyArg(_Val);
        }
    }
    /// <summary>
    /// Builds a new Graphic wrapper on every call. Two calls with the same pObj give two distinct
    /// managed objects.
    /// </summary>
    internal static unsafe ZENVANIX.Graphic WrapGraphic(PRILENOR.IGraphic* pObj, bool bXApp)
    {
        ZENVANIX.Graphic graphic = null;

        graphic = new ZENVANIX.Graphic(pObj, bXApp);

        return graphic;
    }
    /// <summary>
    /// Negates IsEqualIterator, so two iterators differ exactly when their node pointers differ.
    /// </summary>
    internal static unsafe bool IsNotEqualIterator(NativeInterop.NarrowBlock31* self, NativeInterop.NarrowBlock31* _Right)
    {
        return !Module1.IsEqualIterator(self, _Right);
    }
    /// <summary>
    /// Advances the iterator in place by one node, using NormalizeNodePointer on its node-pointer
    /// view.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock31* NormalizeIteratorHead(NativeInterop.NarrowBlock31* self)
    {
        Module1.NormalizeNodePointer((NativeInterop.EightByteRecord15*)self);
        return self;
    }
    /// <summary>
    /// Reads the node pointer from the iterator's first 8 bytes and returns the address of that
    /// node's value slot. The iterator must not be at the head, because the head holds no key.
    /// </summary>
    internal static unsafe GraphicHandle** GetRootKeySlot(NativeInterop.NarrowBlock31* self)
    {
        return Module1.TreeNodeValueSlot(*(NativeInterop.Block40Part31**)self);
    }
    /// <summary>
    /// Empties the GraphicHandle tree. It frees every node under the root, then points the head's
    /// parent, left and right slots back at the head, then sets the size to zero.
    /// </summary>
    internal static unsafe void ClearTreeNodes(NativeInterop.MapTree* self)
    {
        // This must run first. The root is read from the head's parent slot, which the following
        // assignments overwrite.
        Module1.DestroyTreeSubtree(self, *Module1.GetParentSlot(self));

        *Module1.GetParentSlot(self) = *Module1.GetHeadLinkSlot((NativeInterop.WideBlock13*)self);

        *Module1.GetLeftSlot(self) = *Module1.GetHeadLinkSlot((NativeInterop.WideBlock13*)self);

        *Module1.GetRightSlot(self) = *Module1.GetHeadLinkSlot((NativeInterop.WideBlock13*)self);

        *(Int64*)Module1.TreeSizeRef((NativeInterop.WideBlock13*)self) = 0L;
    }
    /// <summary>
    /// The size is stored as a signed 64-bit value and returned as unsigned. ClearTreeNodes resets
    /// it to 0.
    /// </summary>
    internal static unsafe UInt64 GetTreeSize(NativeInterop.MapTree* self)
    {
        return (UInt64)(*(Int64*)Module1.TreeSizeSlot((NativeInterop.WideBlock13*)self));
    }
    /// <summary>
    /// Begin is the node held in the head's left slot. On an empty tree that is the head itself, so
    /// begin equals end.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock31* GetBeginIterator(NativeInterop.MapTree* self, NativeInterop.NarrowBlock31* _Next)
    {
        Module1.InitIteratorNode(_Next, *Module1.GetLeftSlot(self), Module1.GetHeaderPointer((NativeInterop.WideBlock13*)self));
        return _Next;
    }
    /// <summary>
    /// End is the head node, held in the head link slot. Iterators are registered against the same
    /// header record.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock31* GetEndIterator(NativeInterop.MapTree* self, NativeInterop.NarrowBlock31* _Next)
    {
        Module1.InitIteratorNode(_Next, *Module1.GetHeadLinkSlot((NativeInterop.WideBlock13*)self), Module1.GetHeaderPointer((NativeInterop.WideBlock13*)self));
        return _Next;
    }
    /// <summary>
    /// Reads the first 8 bytes of the handle as the interface pointer. GetGraphicHandle performs
    /// the identical read.
    /// </summary>
    internal static unsafe PRILENOR.IGraphic* GetGraphicPointer(GraphicHandle* self)
    {
        return *(PRILENOR.IGraphic**)self;
    }
    internal static unsafe PRILENOR.IGraphic* GetGraphicHandle(GraphicHandle* self)
    {
        return *(PRILENOR.IGraphic**)self;
    }
    /// <summary>
    /// ReleaseGraphic is called while the slot still holds the pointer. The slot is zeroed only
    /// afterwards, so a release that ran after the reset would see null.
    /// </summary>
    internal static unsafe void ReleaseGraphicPointer(GraphicHandle* self)
    {
        Module1.ReleaseGraphic(self);

        *(Int64*)self = 0L;
    }
    /// <summary>
    /// A null IP is ignored and the slot keeps its previous pointer. A non-null IP overwrites the
    /// slot without releasing whatever it held.
    /// </summary>
    internal static unsafe void AssignGraphicPointer(GraphicHandle* self, PRILENOR.IGraphic* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.IGraphic**)self = IP;
        }
    }
    /// <summary>
    /// Has an empty body and changes nothing in the slot.
    /// </summary>
    internal static unsafe void ResetGraphicSlot(GraphicHandle* self)
    {
    }
    /// <summary>
    /// Returns the node pointer stored in the iterator's first 8 bytes.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part31* GetNodeValue(NativeInterop.EightByteRecord15* self)
    {
        return *(NativeInterop.Block40Part31**)self;
    }
    /// <summary>
    /// Advances the iterator to the next node in order. From a nil node (the end position) nothing
    /// changes. When the right child is real, the result is the node reached by following offset-0
    /// links from that right child. Example: a node whose right child R has offset-0 child S, and S
    /// has a nil offset-0 link, advances to S.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord15* NormalizeNodePointer(NativeInterop.EightByteRecord15* self)
    {
        NativeInterop.Block40Part31** node = (NativeInterop.Block40Part31**)self;
        if (*Module1.TreeNodeNilFlag(*node) != 0)
        {
        }
        else if (*Module1.TreeNodeNilFlag(*Module1.TreeNodeRightLink(*node)) == 0)
        {
            *node = Module1.FindLeftmostOfNode(*Module1.TreeNodeRightLink(*node));
        }
        else
        {
            // Climb while the current node sits in its parent's TreeNodeRightLink field. Unlike
            // NormalizeNodeIterator, _Pnode is always taken afterwards, even when that is the nil
            // head.
            NativeInterop.Block40Part31* _Pnode;
            // With no right child, the loop climbs for as long as the current node is its parent's
            // right child. It stops at the first ancestor reached from the offset-0 side, or at
            // the nil head once the last node has been passed.
            for (;;)
            {
                _Pnode = *Module1.TreeNodeParentLink(*node);
                if (*Module1.TreeNodeNilFlag(_Pnode) != 0 || *node != *Module1.TreeNodeRightLink(_Pnode))
                    break;
                *node = _Pnode;
            }
            *node = _Pnode;
        }
        return self;
    }
    /// <summary>
    /// Compares only the first 8 bytes of each iterator, that is, the node pointers. Whatever
    /// InitIteratorBase records after them does not affect equality.
    /// </summary>
    internal static unsafe bool IsEqualIterator(NativeInterop.NarrowBlock31* self, NativeInterop.NarrowBlock31* _Right)
    {
        return *(Int64*)self == *(Int64*)_Right;
    }
    /// <summary>
    /// Forwards to InitNodeIterator on the same address and returns the iterator, so calls such as
    /// GetBeginIterator can return _Next directly.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock31* InitIteratorNode(NativeInterop.NarrowBlock31* self, NativeInterop.Block40Part31* _Pnode, NativeInterop.SixteenByteRecord31* _Plist)
    {
        Module1.InitNodeIterator((NativeInterop.EightByteRecord15*)self, _Pnode, _Plist);
        return self;
    }
    /// <summary>
    /// The head node pointer is stored at the very start of the header record. Casting the header
    /// pointer therefore gives the slot that holds the head.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part31** GetHeadLinkSlot(NativeInterop.WideBlock13* self)
    {
        return (NativeInterop.Block40Part31**)Module1.GetHeaderPointer(self);
    }
    internal static unsafe NativeInterop.SixteenByteRecord31* GetHeaderPointer(NativeInterop.WideBlock13* self)
    {
        return Module1.AsHeaderListPointer(Module1.AsHeaderBase((NativeInterop.NativeBlock093*)self));
    }
    /// <summary>
    /// The comparator view also aliases the start of the tree. CompareKeyOrder never reads it, so
    /// sharing the address with the head slot is harmless to comparisons.
    /// </summary>
    internal static unsafe NativeInterop.Comparator2* GetCompareFunctor(NativeInterop.WideBlock13* self)
    {
        return Module1.AsComparator((NativeInterop.NativeBlock093*)self);
    }
    /// <summary>
    /// Frees the head node itself through ClearSubtreeNodes. The head link slot is not cleared
    /// afterwards and still holds the freed address.
    /// </summary>
    internal static unsafe void ClearTreeHeader(NativeInterop.WideBlock13* self)
    {
        Module1.ClearSubtreeNodes(self, *Module1.GetHeadLinkSlot(self));
    }
    /// <summary>
    /// Returns the address of the node's value slot. The AsKeySlotRef step passes it through
    /// unchanged.
    /// </summary>
    internal static unsafe GraphicHandle** GetKeySlotOf(NativeInterop.MapTree* self, NativeInterop.Block40Part31* _Pnode)
    {
        return Module1.AsKeySlotRef(self, Module1.GetNodeKeySlot(_Pnode));
    }
    /// <summary>
    /// Returns the head node's parent slot. DestroyTreeSubtree and LowerBoundIterator treat the
    /// node stored there as the root.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part31** GetParentSlot(NativeInterop.MapTree* self)
    {
        return Module1.GetParentNodeSlot(*Module1.GetHeadSlot((NativeInterop.WideBlock13*)self));
    }
    internal static unsafe NativeInterop.Block40Part31** GetRightSlot(NativeInterop.MapTree* self)
    {
        return Module1.GetRightChildSlot(*Module1.GetHeadSlot((NativeInterop.WideBlock13*)self));
    }
    internal static unsafe NativeInterop.Block40Part31** GetLeftSlot(NativeInterop.MapTree* self)
    {
        return Module1.GetLeftChildSlot(*Module1.GetHeadSlot((NativeInterop.WideBlock13*)self));
    }
    /// <summary>
    /// Frees every node under _Rootnode, stopping at nil nodes. Each node's key slot is destroyed
    /// before its 40-byte block goes back to the allocator.
    /// </summary>
    internal static unsafe void DestroyTreeSubtree(NativeInterop.MapTree* self, NativeInterop.Block40Part31* _Rootnode)
    {
        NativeInterop.Block40Part31* _Pnodea;

        while (*Module1.IsNilNode(_Rootnode) == 0)
        {
            // The right subtree is handled by recursion and the left side by the loop. Recursion
            // depth therefore equals the number of right links on the deepest path, not the total
            // node count.
            Module1.DestroyTreeSubtree(self, *Module1.GetRightChildSlot(_Rootnode));

            // The left child is saved before the node is freed, because its link cannot be read
            // once the memory is released.
            _Pnodea = *Module1.GetLeftChildSlot(_Rootnode);
            // DestroyKeyValue ends in ReleaseKeyValueNoOp, which has an empty body. The
            // GraphicHandle pointer is not released here; only the node memory is freed on the
            // next line.
            Module1.DestroyKeyValue(Module1.GetNodeAllocator((NativeInterop.WideBlock13*)self), Module1.AsKeyRefCopy(Module1.GetNodeKeySlot(_Rootnode)));

            Module1.DeallocateTreeNodes(Module1.GetNodeAllocator((NativeInterop.WideBlock13*)self), _Rootnode, 1UL);
            _Rootnode = _Pnodea;
        }
    }
    /// <summary>
    /// InsertUniqueKey writes its outcome into the caller's result record, and that same pointer is
    /// returned.
    /// </summary>
    internal static unsafe NativeInterop.MapInsertResult2* InsertIntoTree(NativeInterop.MapTree* self, NativeInterop.MapInsertResult2* result, GraphicHandle** _Keyval)
    {

        Module1.InsertUniqueKey(self, result, _Keyval);
        return result;
    }
    /// <summary>
    /// Positions result at the lower-bound node for _Keyval, registered with the tree's header.
    /// When no key is at least _Keyval, the iterator equals the end iterator.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock31* FindIterator(NativeInterop.MapTree* self, NativeInterop.NarrowBlock31* result, GraphicHandle** _Keyval)
    {

        Module1.InitIteratorNode(result, Module1.LowerBoundIterator(self, _Keyval), Module1.GetHeaderPointer((NativeInterop.WideBlock13*)self));
        return result;
    }
    /// <summary>
    /// Stores the comparator through StoreComparator and returns the tree, so that calls can be
    /// chained.
    /// </summary>
    internal static unsafe NativeInterop.MapTree* SetCompareFunctor(NativeInterop.MapTree* self, NativeInterop.Comparator2* _Parg)
    {
        Module1.StoreComparator((NativeInterop.WideBlock13*)self, _Parg);
        return self;
    }
    /// <summary>
    /// Orders keys by the raw pointer values, compared as unsigned 64-bit integers; self is never
    /// read. Example: 0x1000 orders before 0x2000, so the result is true. Two equal pointers give
    /// false in both directions, which makes them the same key.
    /// </summary>
    internal static unsafe bool CompareKeyOrder(NativeInterop.Comparator2* self, GraphicHandle** _Left, GraphicHandle** _Right)
    {
        return (UInt64)(*(Int64*)_Left) < (UInt64)(*(Int64*)_Right);
    }
    /// <summary>
    /// The node pointer is written at offset 0 before the base is registered. IsEqualIterator and
    /// the stepping routines all read this offset.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord15* InitNodeIterator(NativeInterop.EightByteRecord15* self, NativeInterop.Block40Part31* _Pnode, NativeInterop.SixteenByteRecord31* _Plist)
    {

        *(NativeInterop.Block40Part31**)self = _Pnode;
        InitIteratorBase((NativeInterop._Iterator_base0*)self, _Plist);

        return self;
    }
    internal static unsafe NativeInterop.NativeBlock003* AsHeaderBase(NativeInterop.NativeBlock093* self)
    {
        return (NativeInterop.NativeBlock003*)self;
    }
    internal static unsafe NativeInterop.Comparator2* AsComparator(NativeInterop.NativeBlock093* self)
    {
        return (NativeInterop.Comparator2*)self;
    }
    internal static unsafe NativeInterop.SixteenByteRecord31* AsHeaderListPointer(NativeInterop.NativeBlock003* self)
    {
        return (NativeInterop.SixteenByteRecord31*)self;
    }
    /// <summary>
    /// Follows the offset-0 link (the slot GetLeftChildSlot returns) for as long as it leads to a
    /// real node, and returns the last real node. _Pnode must not be nil.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part31* FindLeftmostOfNode(NativeInterop.Block40Part31* _Pnode)
    {
        NativeInterop.Block40Part31* _Pnodea = _Pnode;
        while (*Module1.TreeNodeNilFlag(*Module1.AsNodeSlot(_Pnodea)) == 0)
        {
            _Pnodea = *Module1.AsNodeSlot(_Pnodea);
        }

        return _Pnodea;
    }
    /// <summary>
    /// Reinterprets the allocator and frees _Count 40-byte nodes through DeallocateNodeBlock.
    /// </summary>
    internal static unsafe void DeallocateTreeNodes(NativeInterop.NodeAllocator8* self, NativeInterop.Block40Part31* _Ptr, UInt64 _Count)
    {
        Module1.DeallocateNodeBlock((NativeInterop.NodeAllocatorBase6*)self, _Ptr, _Count);
    }
    /// <summary>
    /// Reaches the same address as GetHeadLinkSlot by a different chain of casts. Both yield the
    /// slot at the start of the tree that holds the head pointer.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part31** GetHeadSlot(NativeInterop.WideBlock13* self)
    {
        return (NativeInterop.Block40Part31**)Module1.GetRootListPointer(self);
    }
    internal static unsafe NativeInterop.SixteenByteRecord31* GetRootListPointer(NativeInterop.WideBlock13* self)
    {
        return Module1.AsListHeaderPointer(Module1.AsHeaderPointer((NativeInterop.NativeBlock093*)self));
    }
    /// <summary>
    /// The node allocator is another view of the tree's start address.
    /// </summary>
    internal static unsafe NativeInterop.NodeAllocator8* GetNodeAllocator(NativeInterop.WideBlock13* self)
    {
        return Module1.AsNodeAllocator(Module1.AsHeaderBase((NativeInterop.NativeBlock093*)self));
    }
    /// <summary>
    /// Frees only the given node. The three DestroyNodeSlot calls reach ReleaseNodeSlotNoOp, which
    /// has an empty body, and the children are not visited.
    /// </summary>
    internal static unsafe void ClearSubtreeNodes(NativeInterop.WideBlock13* self, NativeInterop.Block40Part31* _Pnode)
    {
        Module1.DestroyNodeSlot(Module1.GetNodeAllocator(self), Module1.AsNodeSlotRefCopy(Module1.GetLeftChildSlot(_Pnode)));
        Module1.DestroyNodeSlot(Module1.GetNodeAllocator(self), Module1.AsNodeSlotRefCopy(Module1.GetParentNodeSlot(_Pnode)));
        Module1.DestroyNodeSlot(Module1.GetNodeAllocator(self), Module1.AsNodeSlotRefCopy(Module1.GetRightChildSlot(_Pnode)));
        Module1.DeallocateTreeNodes(Module1.GetNodeAllocator(self), _Pnode, 1UL);
    }
    internal static unsafe GraphicHandle** GetNodeKeySlot(NativeInterop.Block40Part31* _Pnode)
    {
        return Module1.TreeNodeValueSlot(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part31** GetRightChildSlot(NativeInterop.Block40Part31* _Pnode)
    {
        return Module1.TreeNodeRightLink(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part31** GetParentNodeSlot(NativeInterop.Block40Part31* _Pnode)
    {
        return Module1.TreeNodeParentLink(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part31** GetLeftChildSlot(NativeInterop.Block40Part31* _Pnode)
    {
        return Module1.AsNodeSlot(_Pnode);
    }
    /// <summary>
    /// Returns the address of the node's nil flag byte. A nonzero value marks the head, a zero
    /// value a real node.
    /// </summary>
    internal static unsafe sbyte* IsNilNode(NativeInterop.Block40Part31* _Pnode)
    {
        return Module1.TreeNodeNilFlag(_Pnode);
    }
    internal static unsafe GraphicHandle** AsKeySlotRef(NativeInterop.MapTree* self, GraphicHandle** _Val)
    {
        return Module1.AsKeyValueRef(_Val);
    }
    internal static unsafe NativeInterop.NativeBlock003* AsHeaderPointer(NativeInterop.NativeBlock093* self)
    {
        return (NativeInterop.NativeBlock003*)self;
    }
    internal static unsafe NativeInterop.SixteenByteRecord31* AsListHeaderPointer(NativeInterop.NativeBlock003* self)
    {
        return (NativeInterop.SixteenByteRecord31*)self;
    }
    internal static unsafe NativeInterop.NodeAllocator8* AsNodeAllocator(NativeInterop.NativeBlock003* self)
    {
        return (NativeInterop.NodeAllocator8*)self;
    }
    /// <summary>
    /// Treats a node's first 8 bytes as its child link. GetLeftChildSlot returns exactly this slot.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part31** AsNodeSlot(NativeInterop.Block40Part31* _Pnode)
    {
        return (NativeInterop.Block40Part31**)_Pnode;
    }
    /// <summary>
    /// Frees _Count elements of 40 bytes. This size must match the 40 used by AllocateNodeStorage.
    /// </summary>
    internal static unsafe void DeallocateNodeBlock(NativeInterop.NodeAllocatorBase6* self, NativeInterop.Block40Part31* _Ptr, UInt64 _Count)
    {
        DeallocateRaw(_Ptr, _Count, 40UL);
    }
    /// <summary>
    /// Writes the head pointer returned by CreateTreeHeadNode into the head link slot as a raw
    /// 64-bit store. Any earlier head pointer is overwritten here, not freed.
    /// </summary>
    internal static unsafe void SetRootFromHeader(NativeInterop.WideBlock13* self)
    {
        Int64* ipr2;
        Int64 ptr;

        ipr2 = (Int64*)Module1.GetHeadLinkSlot(self);
        ptr = (Int64)Module1.CreateTreeHeadNode(self);
        *ipr2 = ptr;
    }
    internal static unsafe NativeInterop.Block40Part31* FindLeftmostOfNodeRef(NativeInterop.Block40Part31* _Pnode)
    {
        return Module1.FindLeftmostOfNode(_Pnode);
    }
    internal static unsafe NativeInterop.Block40Part31* GetRightmostOfNode(NativeInterop.Block40Part31* _Pnode)
    {
        return Module1.FindRightmostChildNode(_Pnode);
    }
    internal static unsafe sbyte* GetNodeNilFlagPointer(NativeInterop.Block40Part31* _Pnode)
    {
        return Module1.TreeNodeNilFlagOf(_Pnode);
    }
    internal static unsafe GraphicHandle** AsKeyValueRef(GraphicHandle** _Val)
    {
        return _Val;
    }
    /// <summary>
    /// Follows right links for as long as they lead to a real node, and returns the last real one.
    /// NormalizeNodeIterator uses this to find the last node of an offset-0 subtree.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part31* FindRightmostChildNode(NativeInterop.Block40Part31* _Pnode)
    {
        NativeInterop.Block40Part31* _Pnodea = _Pnode;
        while (*Module1.TreeNodeNilFlag(*Module1.TreeNodeRightLink(_Pnodea)) == 0)
        {
            _Pnodea = *Module1.TreeNodeRightLink(_Pnodea);
        }

        return _Pnodea;
    }
    internal static unsafe NativeInterop.Block40Part31* AllocateTreeNodeBlock(NativeInterop.NodeAllocator8* self, UInt64 _Count)
    {
        return Module1.AllocateNodeStorage((NativeInterop.NodeAllocatorBase6*)self, _Count);
    }
    /// <summary>
    /// Requests _Count elements of 40 bytes from AllocateRaw. The returned block is viewed as tree
    /// nodes without being initialised here.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part31* AllocateNodeStorage(NativeInterop.NodeAllocatorBase6* self, UInt64 _Count)
    {
        return (NativeInterop.Block40Part31*)AllocateRaw(_Count, 40UL, true);
    }
    /// <summary>
    /// Forwards to InsertTreeNode with false and a default NilTag; InsertTreeNode fills the
    /// caller's result record, and the same pointer is returned.
    /// </summary>
    internal static unsafe NativeInterop.EmplaceResult* EmplaceTreeHint(NativeInterop.MapTree* self, NativeInterop.EmplaceResult* result, GraphicHandle** _Val)
    {

        Module1.InsertTreeNode(self, result, false, _Val, default(NativeInterop.NilTag));
        return result;
    }
    internal static unsafe GraphicHandle** AsKeyRefCopy(GraphicHandle** _Val)
    {
        return _Val;
    }
    internal static unsafe void DestroyKeyValue(NativeInterop.NodeAllocator8* self, GraphicHandle** _Ptr)
    {
        Module1.ReleaseKeyValueSlot((NativeInterop.NodeAllocatorBase6*)self, _Ptr);
    }
    /// <summary>
    /// Finds the lower bound of _Keyval, starting at the root held in the head's parent slot.
    /// Example with keys 10, 20, 30 and root 20: searching for 25 finds 20 &lt; 25 and moves right
    /// to 30; 30 is not less than 25, so 30 becomes the candidate and the search moves left to a
    /// nil node, returning 30. Searching for 40 never records a candidate and returns the head.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part31* LowerBoundIterator(NativeInterop.MapTree* self, GraphicHandle** _Keyval)
    {
        NativeInterop.Block40Part31* _Pnodea = *Module1.GetParentSlot(self);
        // The candidate starts as the head node. That is the result on an empty tree or when every
        // key is less than _Keyval.
        NativeInterop.Block40Part31* _Pnode = *Module1.GetHeadSlot((NativeInterop.WideBlock13*)self);

        while (*Module1.IsNilNode(_Pnodea) == 0)
        {
            // If the node's key is less than _Keyval, the answer lies to the right. Otherwise this
            // node is the best candidate so far, and the search continues left looking for a
            // smaller one.
            if (Module1.CompareKeysInTree(self, Module1.GetKeySlotOf(self, _Pnodea), _Keyval))
            {
                _Pnodea = *Module1.GetRightChildSlot(_Pnodea);
            }
            else
            {
                _Pnode = _Pnodea;
                _Pnodea = *Module1.GetLeftChildSlot(_Pnodea);
            }
        }

        return _Pnode;
    }
    internal static unsafe NativeInterop.Block40Part31** AsNodeSlotRefCopy(NativeInterop.Block40Part31** _Val)
    {
        return _Val;
    }
    internal static unsafe void DestroyNodeSlot(NativeInterop.NodeAllocator8* self, NativeInterop.Block40Part31** _Ptr)
    {
        Module1.ReleaseNodeSlotRef((NativeInterop.NodeAllocatorBase6*)self, _Ptr);
    }
    /// <summary>
    /// _Val1 only passes through AsComparatorArg and the value that comes back is discarded, so no
    /// comparator state is stored. ResetHeaderAlloc then initialises the header at the same
    /// address.
    /// </summary>
    internal static unsafe NativeInterop.NativeBlock093* ConstructComparatorPair(NativeInterop.NativeBlock093* self, NativeInterop._One_then_variadic_args_t unused, NativeInterop.Comparator2* _Val1, NativeInterop._Zero_then_variadic_args_t* _Val2)
    {
        Module1.AsComparatorArg(_Val1);

        Module1.ResetHeaderAlloc((NativeInterop.NativeBlock003*)self, *Module1.IdentityZeroTag(_Val2));
        return self;
    }
    internal static unsafe void ConstructNodeSlotPair(NativeInterop.NodeAllocator8* self, NativeInterop.Block40Part31** _Ptr, NativeInterop.Block40Part31** _Val)
    {
        Module1.ConstructNodeSlotFromRef((NativeInterop.NodeAllocatorBase6*)self, _Ptr, Module1.AsNodeSlotArg(_Val));
    }
    /// <summary>
    /// Reaches the comparator by casting the tree, then lets CompareKeyOrder compare the two
    /// pointer values.
    /// </summary>
    internal static unsafe bool CompareKeysInTree(NativeInterop.MapTree* self, GraphicHandle** _Left, GraphicHandle** _Right)
    {
        return Module1.CompareKeyOrder(Module1.GetComparatorFromHeader((NativeInterop.WideBlock13*)self), _Left, _Right);
    }
    internal static unsafe NativeInterop.Comparator2* GetComparatorFromHeader(NativeInterop.WideBlock13* self)
    {
        return Module1.AsComparatorBase((NativeInterop.NativeBlock093*)self);
    }
    internal static unsafe NativeInterop.Comparator2* AsComparatorBase(NativeInterop.NativeBlock093* self)
    {
        return (NativeInterop.Comparator2*)self;
    }
    internal static unsafe void ReleaseKeyValueSlot(NativeInterop.NodeAllocatorBase6* _Al, GraphicHandle** _Ptr)
    {
        Module1.ReleaseKeyValueNoOp(_Al, _Ptr);
    }
    internal static unsafe void ReleaseNodeSlotRef(NativeInterop.NodeAllocatorBase6* _Al, NativeInterop.Block40Part31** _Ptr)
    {
        Module1.ReleaseNodeSlotNoOp(_Al, _Ptr);
    }
    internal static unsafe NativeInterop.Comparator2* AsComparatorArg(NativeInterop.Comparator2* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// ReturnTreeAlloc returns its argument unchanged. InitHeaderRecord, run on the same address,
    /// performs the header setup.
    /// </summary>
    internal static unsafe NativeInterop.NativeBlock003* ResetHeaderAlloc(NativeInterop.NativeBlock003* self, NativeInterop._Zero_then_variadic_args_t unusedTag)
    {
        Module1.ReturnTreeAlloc((NativeInterop.NodeAllocator8*)self);
        Module1.InitHeaderRecord((NativeInterop.SixteenByteRecord31*)self);

        return self;
    }
    internal static unsafe NativeInterop.Block40Part31** AsNodeSlotArg(NativeInterop.Block40Part31** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void ConstructNodeSlotFromRef(NativeInterop.NodeAllocatorBase6* _Al, NativeInterop.Block40Part31** _Ptr, NativeInterop.Block40Part31** _Val)
    {
        Module1.AllocateNodeSlotCopy(_Al, _Ptr, Module1.AsNodeSlotArg(_Val));
    }
    /// <summary>
    /// Steps the iterator back by one node, in place, using NormalizeNodeIterator.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock31* NormalizeIteratorCopy(NativeInterop.NarrowBlock31* self)
    {
        Module1.NormalizeNodeIterator((NativeInterop.EightByteRecord15*)self);
        return self;
    }
    internal static unsafe NativeInterop.NodeAllocator8* ReturnTreeAlloc(NativeInterop.NodeAllocator8* self)
    {
        Module1.GetTreeAllocatorRef((NativeInterop.NodeAllocatorBase6*)self);
        return self;
    }
    internal static unsafe void NoOpInitializeTree(NativeInterop.MapTree* self, NativeInterop.NilTag unusedTag)
    {
    }
    /// <summary>
    /// Steps the iterator back to the previous node in order. When the offset-0 child is real, the
    /// result is the node reached by following right links from that child. Otherwise the iterator
    /// climbs to the nearest ancestor that it reaches from the right side. Example: a node whose
    /// offset-0 child L has right child M, and M's right link is nil, steps back to M.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord15* NormalizeNodeIterator(NativeInterop.EightByteRecord15* self)
    {
        NativeInterop.Block40Part31** node = (NativeInterop.Block40Part31**)self;
        // A nil head steps to the node in its TreeNodeRightLink field. Calling this on the end
        // iterator therefore wraps it to that node instead of failing.
        if (*Module1.TreeNodeNilFlag(*node) != 0)
        {
            *node = *Module1.TreeNodeRightLink(*node);
        }
        else if (*Module1.TreeNodeNilFlag(*Module1.AsNodeSlot(*node)) == 0)
        {
            *node = Module1.FindRightmostChildNode(*Module1.AsNodeSlot(*node));
        }
        else
        {
            // The loop climbs while the current node is its parent's offset-0 child, and stops at
            // a nil parent or at the first parent reached from its right side.
            NativeInterop.Block40Part31* _Pnode;
            for (;;)
            {
                _Pnode = *Module1.TreeNodeParentLink(*node);
                if (*Module1.TreeNodeNilFlag(_Pnode) != 0 || *node != *Module1.AsNodeSlot(_Pnode))
                    break;
                *node = _Pnode;
            }
            // The loop assigns only non-nil parents to *node, so this test passes and _Pnode is
            // taken. Stepping back from the first node therefore gives the nil head.
            if (*Module1.TreeNodeNilFlag(*node) == 0)
                *node = _Pnode;
        }
        return self;
    }
    internal static unsafe NativeInterop.NodeAllocatorBase6* GetTreeAllocatorRef(NativeInterop.NodeAllocatorBase6* self)
    {
        return self;
    }
    internal static unsafe GraphicHandle** AsKeyValueArg(GraphicHandle** _Arg)
    {
        return _Arg;
    }
    internal static unsafe void ReleaseKeyValueNoOp(NativeInterop.NodeAllocatorBase6* self, GraphicHandle** _Ptr)
    {
    }
    internal static unsafe NativeInterop.NarrowBlock31* AsIteratorCopyArg(NativeInterop.NarrowBlock31* _Arg)
    {
        return _Arg;
    }
    internal static unsafe void ReleaseNodeSlotNoOp(NativeInterop.NodeAllocatorBase6* self, NativeInterop.Block40Part31** _Ptr)
    {
    }
    /// <summary>
    /// Writes the node pointer into the slot that PlacementNew returns for _Ptr. If that slot is
    /// null, nothing is written.
    /// </summary>
    internal static unsafe void AllocateNodeSlotCopy(NativeInterop.NodeAllocatorBase6* self, NativeInterop.Block40Part31** _Ptr, NativeInterop.Block40Part31** _Val)
    {
        NativeInterop.Block40Part31** slot = (NativeInterop.Block40Part31**)Module1.PlacementNew(8UL, _Ptr);
        if (slot != null)
        {
            *slot = *Module1.AsNodeSlotArg(_Val);
        }
    }
    /// <summary>
    /// Reaches the allocator of the GraphicHandle tree through header casts and returns its fixed
    /// limit.
    /// </summary>
    internal static unsafe UInt64 GetTreeMaxSize(NativeInterop.MapTree* self)
    {
        return Module1.GetTreeMaxSizeFromAlloc(Module1.GetHeaderAllocator((NativeInterop.WideBlock13*)self), default(NativeInterop.NilTag));
    }
    internal static unsafe UInt64 GetTreeMaxSizeFromAlloc(NativeInterop.NodeAllocator8* self, NativeInterop.NilTag unusedTag)
    {
        return Module1.GetAllocatorMaxSize((NativeInterop.NodeAllocatorBase6*)self);
    }
    internal static unsafe NativeInterop.NodeAllocator8* GetHeaderAllocator(NativeInterop.WideBlock13* self)
    {
        return Module1.AsAllocatorHeader(Module1.AsHeaderPointer((NativeInterop.NativeBlock093*)self));
    }
    internal static unsafe NativeInterop.NodeAllocator8* AsAllocatorHeader(NativeInterop.NativeBlock003* self)
    {
        return (NativeInterop.NodeAllocator8*)self;
    }
    internal static unsafe UInt64 GetAllocatorMaxSize(NativeInterop.NodeAllocatorBase6* _Al)
    {
        UInt64 ptrRetval = Module1.GetMaxAllocatorCount(_Al);
        return ptrRetval;
    }
    internal static unsafe UInt64 GetMaxAllocatorCount(NativeInterop.NodeAllocatorBase6* self)
    {
        // Returns a fixed constant. Neither the allocator nor the current tree size affects it.
        return 461168601842738790UL;
    }
    /// <summary>
    /// Forwards to BuyTreeNode, which builds the node for _Val. The NilTag argument is unused.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part31* CreateTreeNodeForKey(NativeInterop.MapTree* self, NativeInterop.NilTag unusedTag, GraphicHandle** _Val)
    {
        return Module1.BuyTreeNode((NativeInterop.WideBlock13*)self, Module1.AsKeyValueArg(_Val));
    }
    internal static unsafe NativeInterop.NarrowBlock31* AsIteratorArgRef(NativeInterop.NarrowBlock31* _Arg)
    {
        return _Arg;
    }
    /// <summary>
    /// Performs the same steps as ClearSubtreeNodes. Only _Pnode is freed; its linked nodes stay
    /// allocated and untouched.
    /// </summary>
    internal static unsafe void ClearNodeChildren(NativeInterop.WideBlock13* self, NativeInterop.Block40Part31* _Pnode)
    {
        Module1.DestroyNodeSlot(Module1.GetNodeAllocator(self), Module1.AsNodeSlotRefCopy(Module1.GetLeftChildSlot(_Pnode)));
        Module1.DestroyNodeSlot(Module1.GetNodeAllocator(self), Module1.AsNodeSlotRefCopy(Module1.GetParentNodeSlot(_Pnode)));
        Module1.DestroyNodeSlot(Module1.GetNodeAllocator(self), Module1.AsNodeSlotRefCopy(Module1.GetRightChildSlot(_Pnode)));
        Module1.DeallocateTreeNodes(Module1.GetNodeAllocator(self), _Pnode, 1UL);
    }
    internal static unsafe void ConstructKeySlotRef(NativeInterop.NodeAllocator8* self, GraphicHandle** _Ptr, GraphicHandle** _Val)
    {
        Module1.ConstructKeySlotPair((NativeInterop.NodeAllocatorBase6*)self, _Ptr, Module1.AsKeyValueArg(_Val));
    }
    internal static unsafe void ConstructKeySlotPair(NativeInterop.NodeAllocatorBase6* _Al, GraphicHandle** _Ptr, GraphicHandle** _Val)
    {
        Module1.AllocateKeySlotCopy(_Al, _Ptr, Module1.AsKeyValueArg(_Val));
    }
    /// <summary>
    /// Copies only the GraphicHandle pointer value into the placement slot, and only when that slot
    /// is not null. The handle it refers to is shared, not cloned.
    /// </summary>
    internal static unsafe void AllocateKeySlotCopy(NativeInterop.NodeAllocatorBase6* self, GraphicHandle** _Ptr, GraphicHandle** _Val)
    {
        GraphicHandle** slot = (GraphicHandle**)Module1.PlacementNew(8UL, _Ptr);
        if (slot != null)
        {
            *slot = *Module1.AsKeyValueArg(_Val);
        }
    }
    /// <summary>
    /// Reinterprets the _variant_t as the tagVARIANT it starts with. No conversion or copy takes
    /// place.
    /// </summary>
    internal static unsafe tagVARIANT* AsVariantPointer(_variant_t* self)
    {
        return (tagVARIANT*)self;
    }
    /// <summary>
    /// Creates a new GraphicsEnum wrapper around pObj on every call, passing bXApp through
    /// unchanged.
    /// </summary>
    internal static unsafe ZENVANIX.GraphicsEnum WrapGraphicsEnum(IEnumVARIANT* pObj, bool bXApp)
    {
        return new ZENVANIX.GraphicsEnum(pObj, bXApp);
    }
    /// <summary>
    /// Creates a new Graphics wrapper on every call. Repeated calls with one pObj give separate
    /// managed objects.
    /// </summary>
    internal static unsafe ZENVANIX.Graphics WrapGraphicsObject(PRILENOR.Graphics* pObj, bool bXApp)
    {
        ZENVANIX.Graphics graphics = null;

        graphics = new ZENVANIX.Graphics(pObj, bXApp);

        return graphics;
    }
    internal static unsafe bool IsNotEqualGraphicsIter(NativeInterop.NarrowBlock19* self, NativeInterop.NarrowBlock19* _Right)
    {
        return !Module1.IsEqualGraphicsIter(self, _Right);
    }
    /// <summary>
    /// Advances the graphics iterator in place using NormalizeGraphicsNode.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock19* NormalizeGraphicsIter(NativeInterop.NarrowBlock19* self)
    {
        Module1.NormalizeGraphicsNode((NativeInterop.EightByteRecord03*)self);
        return self;
    }
    /// <summary>
    /// Dereferences the iterator's node pointer and returns the address of that node's value slot.
    /// The end iterator must not be used here.
    /// </summary>
    internal static unsafe GraphicHandleSlot** GetGraphicsRootSlot(NativeInterop.NarrowBlock19* self)
    {
        return Module1.GraphicsNodeValueSlot(*(NativeInterop.Block40Part19**)self);
    }
    /// <summary>
    /// Empties the graphics tree. It erases every node from the root held in the head's parent
    /// slot, then points the head's parent, left and right slots back at the head, then zeroes the
    /// size.
    /// </summary>
    internal static unsafe void ClearGraphicsTree(NativeInterop.GraphicsTree* self)
    {
        // The root must be read and erased before the head's parent slot is overwritten, otherwise
        // the nodes would become unreachable.
        Module1.EraseGraphicsSubtree(self, *Module1.GetGraphicsParentSlot(self));

        *Module1.GetGraphicsParentSlot(self) = *Module1.GetGraphicsHeadSlot((NativeInterop.WideBlock01*)self);

        *Module1.GetGraphicsLeftSlot(self) = *Module1.GetGraphicsHeadSlot((NativeInterop.WideBlock01*)self);

        *Module1.GetGraphicsRightSlot(self) = *Module1.GetGraphicsHeadSlot((NativeInterop.WideBlock01*)self);

        *(Int64*)Module1.GraphicsSizeRef((NativeInterop.WideBlock01*)self) = 0L;
    }
    /// <summary>
    /// Reads the stored signed 64-bit count and returns it as unsigned. It is 0 after
    /// ClearGraphicsTree.
    /// </summary>
    internal static unsafe UInt64 GetGraphicsTreeSize(NativeInterop.GraphicsTree* self)
    {
        return (UInt64)(*(Int64*)Module1.GraphicsSizeSlot((NativeInterop.WideBlock01*)self));
    }
    /// <summary>
    /// Begin is taken from the head's left slot, and end is the head in the graphics head slot.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock19* GetGraphicsBeginIterator(NativeInterop.GraphicsTree* self, NativeInterop.NarrowBlock19* _Next)
    {
        Module1.InitGraphicsIterator(_Next, *Module1.GetGraphicsLeftSlot(self), Module1.GetGraphicsListPointer((NativeInterop.WideBlock01*)self));
        return _Next;
    }
    /// <summary>
    /// The end iterator is the head node, registered against the same list pointer as the begin
    /// iterator. Comparing the two therefore comes down to comparing node pointers.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock19* GetGraphicsEndIterator(NativeInterop.GraphicsTree* self, NativeInterop.NarrowBlock19* _Next)
    {
        Module1.InitGraphicsIterator(_Next, *Module1.GetGraphicsHeadSlot((NativeInterop.WideBlock01*)self), Module1.GetGraphicsListPointer((NativeInterop.WideBlock01*)self));
        return _Next;
    }
    /// <summary>
    /// Returns the first 8 bytes of the slot as the Graphics pointer. GetGraphicsPointer performs
    /// the same read.
    /// </summary>
    internal static unsafe PRILENOR.Graphics* GetGraphicsHandle(GraphicHandleSlot* self)
    {
        return *(PRILENOR.Graphics**)self;
    }
    internal static unsafe PRILENOR.Graphics* GetGraphicsPointer(GraphicHandleSlot* self)
    {
        return *(PRILENOR.Graphics**)self;
    }
    /// <summary>
    /// ReleaseGraphics runs before the slot is zeroed, so it still receives the stored pointer.
    /// </summary>
    internal static unsafe void ReleaseGraphicsHandle(GraphicHandleSlot* self)
    {
        Module1.ReleaseGraphics(self);

        *(Int64*)self = 0L;
    }
    /// <summary>
    /// Writes IP only when it is not null. A null argument leaves the old pointer in place, and an
    /// existing pointer is overwritten without a release call.
    /// </summary>
    internal static unsafe void AssignGraphicsHandle(GraphicHandleSlot* self, PRILENOR.Graphics* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.Graphics**)self = IP;
        }
    }
    /// <summary>
    /// Has an empty body, so the slot keeps its current value.
    /// </summary>
    internal static unsafe void ResetGraphicsSlot(GraphicHandleSlot* self)
    {
    }
    internal static unsafe NativeInterop.Block40Part19* GetGraphicsNodeValue(NativeInterop.EightByteRecord03* self)
    {
        return *(NativeInterop.Block40Part19**)self;
    }
    /// <summary>
    /// Advances the graphics iterator. It stays put at the nil head. When the right child is real,
    /// it moves to the node FindGraphicsBoundaryNode returns for that right child. Otherwise it
    /// climbs while the current node is its parent's right child, then takes the parent, which is
    /// the head after the last node.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord03* NormalizeGraphicsNode(NativeInterop.EightByteRecord03* self)
    {
        NativeInterop.Block40Part19** node = (NativeInterop.Block40Part19**)self;
        if (*Module1.GraphicsNodeNilFlag(*node) != 0)
        {
        }
        else if (*Module1.GraphicsNodeNilFlag(*Module1.GraphicsNodeRightLink(*node)) == 0)
        {
            *node = Module1.FindGraphicsBoundaryNode(*Module1.GraphicsNodeRightLink(*node));
        }
        else
        {
            NativeInterop.Block40Part19* _Pnode;
            for (;;)
            {
                _Pnode = *Module1.GraphicsNodeParentLink(*node);
                if (*Module1.GraphicsNodeNilFlag(_Pnode) != 0 || *node != *Module1.GraphicsNodeRightLink(_Pnode))
                    break;
                *node = _Pnode;
            }
            *node = _Pnode;
        }

        return self;
    }
    /// <summary>
    /// Treats two graphics iterators as equal when their first 8 bytes, the node pointers, match.
    /// </summary>
    internal static unsafe bool IsEqualGraphicsIter(NativeInterop.NarrowBlock19* self, NativeInterop.NarrowBlock19* _Right)
    {
        return *(Int64*)self == *(Int64*)_Right;
    }
    internal static unsafe NativeInterop.NarrowBlock19* InitGraphicsIterator(NativeInterop.NarrowBlock19* self, NativeInterop.Block40Part19* _Pnode, NativeInterop.SixteenByteRecord19* _Plist)
    {
        Module1.InitGraphicsNodeIterator((NativeInterop.EightByteRecord03*)self, _Pnode, _Plist);
        return self;
    }
    /// <summary>
    /// The graphics head pointer sits at the start of the list record, so casting the list pointer
    /// yields the head slot.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part19** GetGraphicsHeadSlot(NativeInterop.WideBlock01* self)
    {
        return (NativeInterop.Block40Part19**)Module1.GetGraphicsListPointer(self);
    }
    internal static unsafe NativeInterop.SixteenByteRecord19* GetGraphicsListPointer(NativeInterop.WideBlock01* self)
    {
        return Module1.AsGraphicsListPointer(Module1.AsGraphicsHeaderBase((NativeInterop.NativeBlock081*)self));
    }
    /// <summary>
    /// Views the start of the tree as a GraphicsRoot through AsGraphicsRoot. No data moves.
    /// </summary>
    internal static unsafe NativeInterop.GraphicsRoot* GetGraphicsRootPointer(NativeInterop.WideBlock01* self)
    {
        return Module1.AsGraphicsRoot((NativeInterop.NativeBlock081*)self);
    }
    /// <summary>
    /// Passes the head node held in the head slot to FreeGraphicsNodeTree. The slot itself is left
    /// holding that pointer.
    /// </summary>
    internal static unsafe void ClearGraphicsHeader(NativeInterop.WideBlock01* self)
    {
        Module1.FreeGraphicsNodeTree(self, *Module1.GetGraphicsHeadSlot(self));
    }
    /// <summary>
    /// Gets the key slot of _Pnode from GraphicsNodeKeyOf, then passes it through GraphicsKeyRef
    /// for this tree.
    /// </summary>
    internal static unsafe GraphicHandleSlot** GetGraphicsKeySlot(NativeInterop.GraphicsTree* self, NativeInterop.Block40Part19* _Pnode)
    {
        return Module1.GraphicsKeyRef(self, Module1.GraphicsNodeKeyOf(_Pnode));
    }
    /// <summary>
    /// Reads the head node through GraphicsHeadRef and returns its parent slot. ClearGraphicsTree
    /// erases from the node stored there and later resets it to the head.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part19** GetGraphicsParentSlot(NativeInterop.GraphicsTree* self)
    {
        return Module1.GraphicsNodeParentOf(*(NativeInterop.Block40Part19**)Module1.GraphicsHeadRef((NativeInterop.WideBlock01*)self));
    }
    internal static unsafe NativeInterop.Block40Part19** GetGraphicsRightSlot(NativeInterop.GraphicsTree* self)
    {
        return Module1.GraphicsNodeRightOf(*(NativeInterop.Block40Part19**)Module1.GraphicsHeadRef((NativeInterop.WideBlock01*)self));
    }
    /// <summary>
    /// Returns the head's left slot. GetGraphicsBeginIterator starts from the node stored there,
    /// which is the head itself when the tree is empty.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part19** GetGraphicsLeftSlot(NativeInterop.GraphicsTree* self)
    {
        return Module1.GraphicsNodeLeftOf(*(NativeInterop.Block40Part19**)Module1.GraphicsHeadRef((NativeInterop.WideBlock01*)self));
    }
}
