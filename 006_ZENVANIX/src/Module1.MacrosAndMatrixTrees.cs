/*
 * Provides node, iterator, allocation and lookup routines for three binary search trees of 40-byte
 * nodes, each with a color byte and a nil flag: one keyed by KeyType and reached through TreeMap,
 * one whose keys hold PRILENOR.Macros pointers (MapStorage), and one whose keys hold
 * PRILENOR.IMatrix pointers (SetStorage). It also has factories that wrap those native pointers in
 * ZENVANIX objects. Each tree keeps a flagged head node. The head's parent link reaches the root
 * and its left and right links reach the first and last nodes. Iteration therefore runs from the
 * head's left link and ends on the head itself. Lookups descend from the root with a less-than
 * test. Iterators keep their node pointer in their first eight bytes and are compared on that
 * pointer alone. Slot construction copies one 8-byte pointer, while the slot destroy routines
 * shown do nothing, so only node deallocation releases memory.
 */
using System.Runtime.InteropServices;
using NativeInterop;

internal partial class Module1
{
    /// <summary>
    /// Reinterprets the node's address as the address of its first field. NormalizeIteratorNode
    /// reads that field as the child it walks into before seeking the rightmost node.
    /// </summary>
    internal static unsafe Block40Part49** NodeAsLink(Block40Part49* _Pnode)
    {
        Block40Part49** result = (Block40Part49**)_Pnode;
        return result;
    }
    /// <summary>
    /// self is ignored. The node memory goes straight to the counted deallocator.
    /// </summary>
    internal static unsafe void DeallocateNodes(NodeAllocator10* self, Block40Part49* _Ptr, ulong _Count)
    {
        // The element size of 40 must match the size that AllocateRawNodes passes to AllocateCounted, or the
        // block is freed with the wrong size.
        DeallocateCounted((void*)_Ptr, _Count, 40UL);
    }
    /// <summary>
    /// Writes the node returned by BuyHeadNode into HeadSlot, overwriting the previous contents of
    /// the slot. FindLowerBoundNode and the link accessors read from this head, so it has to be in
    /// place before they run.
    /// </summary>
    internal static unsafe void AssignRootSentinel(WideBlock31* self)
    {
        *(long*)HeadSlotAsLong(self) = (long)BuyHeadNode(self);
    }
    /// <summary>
    /// Returns whatever MinNode yields for _Pnode. No nil check is done here.
    /// </summary>
    internal static unsafe Block40Part49* ResolveNodeHead(Block40Part49* _Pnode)
    {
        Block40Part49* result = MinNode(_Pnode);
        return result;
    }
    /// <summary>
    /// Forwards to the Block40Part49 overload of FindRightmostNode, so the same stop rule on
    /// IsNilFlag applies.
    /// </summary>
    internal static unsafe Block40Part49* ResolveRightmost(Block40Part49* _Pnode)
    {
        Block40Part49* result = FindRightmostNode(_Pnode);
        return result;
    }
    /// <summary>
    /// Returns the address of the node's ColorFlag byte.
    /// </summary>
    internal static unsafe sbyte* NodeAsBytePointer(Block40Part49* _Pnode)
    {
        sbyte* result = ColorFlag(_Pnode);
        return result;
    }
    /// <summary>
    /// Returns _Val unchanged.
    /// </summary>
    internal static unsafe KeyType** KeyRefIdentity(KeyType** _Val)
    {
        KeyType** result = _Val;
        return result;
    }
    internal static unsafe Block40Part49* FindRightmostNode(Block40Part49* _Pnode)
    {
        // Follows the RightLink link until the next node's IsNilFlag flag is nonzero, so the result is the
        // last node before a flagged one. _Pnode itself must not be flagged, and every path must
        // end in a flagged node, or the loop never stops.
        while (*(sbyte*)IsNilFlag((Block40Part49*)*(long*)RightLink(_Pnode)) == 0)
        {
            _Pnode = (Block40Part49*)*(long*)RightLink(_Pnode);
        }

        Block40Part49* result = _Pnode;
        return result;
    }
    /// <summary>
    /// Treats the base allocator as a NodeAllocator10 and obtains _Count raw 40-byte nodes from
    /// AllocateRawNodes.
    /// </summary>
    internal static unsafe Block40Part49* AllocateNodeBlock(AllocatorBase6* self, ulong _Count)
    {
        Block40Part49* result = AllocateRawNodes((NodeAllocator10*)self, _Count);
        return result;
    }
    /// <summary>
    /// Asks AllocateCounted for _Count elements of 40 bytes each. The true flag is passed to it
    /// unchanged, and self is not used.
    /// </summary>
    internal static unsafe Block40Part49* AllocateRawNodes(NodeAllocator10* self, ulong _Count)
    {
        Block40Part49* result = (Block40Part49*)AllocateCounted(_Count, 40UL, true);
        return result;
    }
    /// <summary>
    /// The returned pointer is the caller's own target, which lets the call be used as an
    /// expression.
    /// </summary>
    internal static unsafe RecordBlock006* InsertKeyAtIterator(TreeMap* self, RecordBlock006* target, KeyType** _Val)
    {
        NilTag nil = default(NilTag);
        // The false flag and the empty NilTag are passed unchanged to InsertNodeAt. target is filled in
        // there and returned to the caller.
        InsertNodeAt(self, target, false, _Val, nil);
        RecordBlock006* result = target;
        return result;
    }
    internal static unsafe KeyType** KeyRefPassThrough(KeyType** _Val)
    {
        KeyType** result = _Val;
        return result;
    }
    /// <summary>
    /// Destroying a key slot ends in the empty NoOpKeyDeallocate. The key's pointer value stays
    /// where it is and nothing is released, so the node's memory has to be freed separately.
    /// </summary>
    internal static unsafe void DestroyKeyNode(AllocatorBase6* self, KeyType** _Ptr)
    {
        DeallocateKeyBlock((NodeAllocator10*)self, _Ptr);
    }
    internal static unsafe Block40Part49* FindLowerBoundNode(TreeMap* self, KeyType** _Keyval)
    {
        // With an empty tree the root read here is the flagged head itself. The loop then never
        // runs and the head is returned.
        Block40Part49* _Pleft = (Block40Part49*)*(long*)HeadParentLink(self);
        Block40Part49* _Pright = (Block40Part49*)*(long*)HeadSlot((WideBlock31*)self);
        // Descends from the HeadParentLink link. A node whose key is less than _Keyval sends the walk along
        // RightLink. Any other node becomes the candidate and the walk goes along LeftLink.
        while (*(sbyte*)IsNilFlag(_Pleft) == 0)
        {
            // A node key below _Keyval cannot be the answer, nor can anything in its left subtree,
            // so only its right side is searched.
            if (KeyLessThan(self, NodeValueSlot(self, _Pleft), _Keyval))
            {
                _Pleft = (Block40Part49*)*(long*)RightLink(_Pleft);
            }
            else
            {
                // The node is recorded before going left. Any later candidate comes from its left
                // subtree, so it is no smaller than _Keyval and no larger than this one.
                _Pright = _Pleft;
                _Pleft = (Block40Part49*)*(long*)LeftLink(_Pleft);
            }
        }

        // The result is the first node whose key is not less than _Keyval, or the HeadSlot node if
        // there is none. With keys 10, 20, 30, a search for 20 gives the node for 20, 25 gives 30,
        // and 35 gives the HeadSlot node.
        Block40Part49* result = _Pright;
        return result;
    }
    internal static unsafe Block40Part49** NodeLinkPassThrough(Block40Part49** _Val)
    {
        Block40Part49** result = _Val;
        return result;
    }
    /// <summary>
    /// Ends in NoOpLinkDeallocate, which is empty, so the link slot at _Ptr is left untouched.
    /// </summary>
    internal static unsafe void DestroyNodeLink(AllocatorBase6* self, Block40Part49** _Ptr)
    {
        DeallocateLinkBlock((NodeAllocator10*)self, _Ptr);
    }
    /// <summary>
    /// _Val1 goes through ValuePassThrough and its result is dropped. Only InitializeCompressedPair
    /// on the same address does any work, and tag merely selects this overload.
    /// </summary>
    internal static unsafe NativeBlock111* ConstructPairFromValue(NativeBlock111* self, _One_then_variadic_args_t tag, ValuePair* _Val1, _Zero_then_variadic_args_t* _Val2)
    {
        ValuePassThrough(_Val1);
        InitializeCompressedPair((NativeBlock021*)self, *IdentityZeroTag(_Val2));
        return self;
    }
    /// <summary>
    /// Copies the link value at _Val into the slot at _Ptr through ConstructLinkAt and
    /// ConstructLinkCopy.
    /// </summary>
    internal static unsafe void ConstructNodeLink(AllocatorBase6* self, Block40Part49** _Ptr, Block40Part49** _Val)
    {
        ConstructLinkAt((NodeAllocator10*)self, _Ptr, LinkPassThrough(_Val));
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeyLessThan(TreeMap* self, KeyType** _Left, KeyType** _Right)
    {
        // The ordering comes from IsKeyLess applied to the comparison object, which sits at the start
        // of the tree.
        bool result = IsKeyLess(GetCompareFromTree((WideBlock31*)self), _Left, _Right);
        return result;
    }
    /// <summary>
    /// The comparison object is taken to live at the tree's own address, so one cast is the whole
    /// lookup.
    /// </summary>
    internal static unsafe ValuePair* GetCompareFromTree(WideBlock31* self)
    {
        ValuePair* result = CastToCompressedPair((NativeBlock111*)self);
        return result;
    }
    internal static unsafe ValuePair* CastToCompressedPair(NativeBlock111* self)
    {
        ValuePair* result = (ValuePair*)self;
        return result;
    }

    /// <summary>
    /// Delegates to an empty method, so freeing a key slot through this path has no effect.
    /// </summary>
    internal static unsafe void DeallocateKeyBlock(NodeAllocator10* _Al, KeyType** _Ptr)
    {
        NoOpKeyDeallocate(_Al, _Ptr);
    }
    /// <summary>
    /// Delegates to an empty method, so freeing a link slot through this path has no effect.
    /// </summary>
    internal static unsafe void DeallocateLinkBlock(NodeAllocator10* _Al, Block40Part49** _Ptr)
    {
        NoOpLinkDeallocate(_Al, _Ptr);
    }
    internal static unsafe ValuePair* ValuePassThrough(ValuePair* _Arg)
    {
        ValuePair* result = _Arg;
        return result;
    }
    /// <summary>
    /// CastToAllocatorBase only returns its argument. The actual setup is InitTreeData on the same
    /// address, and tag is unused.
    /// </summary>
    internal static unsafe NativeBlock021* InitializeCompressedPair(NativeBlock021* self, _Zero_then_variadic_args_t tag)
    {
        CastToAllocatorBase((AllocatorBase6*)self);
        InitTreeData((SixteenByteRecord49*)self);
        return self;
    }
    internal static unsafe Block40Part49** LinkPassThrough(Block40Part49** _Arg)
    {
        Block40Part49** result = _Arg;
        return result;
    }
    /// <summary>
    /// Forwards to ConstructLinkCopy, which writes the 8-byte link.
    /// </summary>
    internal static unsafe void ConstructLinkAt(NodeAllocator10* _Al, Block40Part49** _Ptr, Block40Part49** _Val)
    {
        ConstructLinkCopy(_Al, _Ptr, LinkPassThrough(_Val));
    }
    /// <summary>
    /// Moves the iterator one step back with NormalizeIteratorNode, the in-order predecessor walk,
    /// and returns the same iterator.
    /// </summary>
    internal static unsafe NarrowBlock49* AdvanceIteratorBase(NarrowBlock49* self)
    {
        NormalizeIteratorNode((EightByteRecord33*)self);
        NarrowBlock49* result = self;
        return result;
    }
    /// <summary>
    /// The result of AllocatorPassThrough is discarded, and self is returned unchanged.
    /// </summary>
    internal static unsafe AllocatorBase6* CastToAllocatorBase(AllocatorBase6* self)
    {
        AllocatorPassThrough((NodeAllocator10*)self);
        return self;
    }

    /// <summary>
    /// Does nothing with self or tag, so calling it leaves the tree as it was.
    /// </summary>
    internal static unsafe void NoOpTreeInit(TreeMap* self, NilTag tag)
    {
    }
    /// <summary>
    /// Steps the iterator stored in the first eight bytes of self to the previous node. If the
    /// current node's first-field child, read through NodeAsLink, is not flagged, the answer is
    /// that subtree's rightmost node. Otherwise the walk climbs to the nearest ancestor that the
    /// node lies to the right of.
    /// </summary>
    internal static unsafe EightByteRecord33* NormalizeIteratorNode(EightByteRecord33* self)
    {
        // A flagged current node moves to its RightLink link.
        if (*(sbyte*)IsNilFlag((Block40Part49*)*(long*)self) != 0)
        {
            *(long*)self = *(long*)RightLink((Block40Part49*)*(long*)self);
        }
        else if (*(sbyte*)IsNilFlag(*NodeAsLink((Block40Part49*)*(long*)self)) == 0)
        {
            *(long*)self = (long)FindRightmostNode(*NodeAsLink((Block40Part49*)*(long*)self));
        }
        else
        {
            // parent is always set by the first pass of the loop before any use.
            Block40Part49* parent = null;
            while (true)
            {
                parent = (Block40Part49*)*(long*)ParentLink((Block40Part49*)*(long*)self);
                // The climb goes on while the current node is its parent's first-field child and
                // the parent is not the head. With root 20 and children 10 and 30, from 30 it
                // stops at once and moves to 20. From 10 it climbs to 20, meets the flagged head
                // as parent, and ends on the head.
                if (*(sbyte*)IsNilFlag(parent) != 0 || *(long*)self != (long)*NodeAsLink(parent))
                {
                    break;
                }

                *(long*)self = (long)parent;
            }

            // The current node is unflagged here, so the iterator moves to the parent found by the
            // climb, which is the head when the start was the first node.
            if (*(sbyte*)IsNilFlag((Block40Part49*)*(long*)self) == 0)
            {
                *(long*)self = (long)parent;
            }
        }

        EightByteRecord33* result = self;
        return result;
    }
    internal static unsafe NodeAllocator10* AllocatorPassThrough(NodeAllocator10* self)
    {
        return self;
    }
    internal static unsafe KeyType** KeyPassThrough(KeyType** _Arg)
    {
        KeyType** result = _Arg;
        return result;
    }
    /// <summary>
    /// Empty: key slots need no cleanup on this path.
    /// </summary>
    internal static unsafe void NoOpKeyDeallocate(NodeAllocator10* self, KeyType** _Ptr)
    {
    }
    internal static unsafe NarrowBlock49* IteratorPassThrough(NarrowBlock49* _Arg)
    {
        NarrowBlock49* result = _Arg;
        return result;
    }
    /// <summary>
    /// Empty: link slots need no cleanup on this path.
    /// </summary>
    internal static unsafe void NoOpLinkDeallocate(NodeAllocator10* self, Block40Part49** _Ptr)
    {
    }
    /// <summary>
    /// Builds an 8-byte pointer slot in place at _Ptr and copies the link value from _Val into it.
    /// </summary>
    internal static unsafe void ConstructLinkCopy(NodeAllocator10* self, Block40Part49** _Ptr, Block40Part49** _Val)
    {
        Block40Part49** slot = (Block40Part49**)PlacementNew(8UL, (void*)_Ptr);
        // A null result from PlacementNew skips the copy and leaves the slot as it was.
        if (slot != null)
        {
            *(long*)slot = *(long*)LinkPassThrough(_Val);
        }
    }
    /// <summary>
    /// Reaches the allocator through GetAllocatorFromTree. The empty NilTag only selects the
    /// overload of GetMaxSizeFromAllocator.
    /// </summary>
    internal static unsafe ulong GetMaxSize(TreeMap* self)
    {
        NilTag nil = default(NilTag);
        ulong result = GetMaxSizeFromAllocator(GetAllocatorFromTree((WideBlock31*)self), nil);
        return result;
    }
    internal static unsafe ulong GetMaxSizeFromAllocator(AllocatorBase6* self, NilTag tag)
    {
        ulong result = GetAllocatorMaxSize((NodeAllocator10*)self);
        return result;
    }
    internal static unsafe AllocatorBase6* GetAllocatorFromTree(WideBlock31* self)
    {
        AllocatorBase6* result = CastToAllocator(AsNativeBlock021((NativeBlock111*)self));
        return result;
    }
    internal static unsafe AllocatorBase6* CastToAllocator(NativeBlock021* self)
    {
        AllocatorBase6* result = (AllocatorBase6*)self;
        return result;
    }
    internal static unsafe ulong GetAllocatorMaxSize(NodeAllocator10* _Al)
    {
        ulong result = ReturnMaxNodeCount(_Al);
        return result;
    }
    internal static unsafe ulong ReturnMaxNodeCount(NodeAllocator10* self)
    {
        // Returns a fixed count no matter which allocator is passed.
        return 461168601842738790UL;
    }
    /// <summary>
    /// tag is ignored. BuyNode builds the node around the key slot _Val.
    /// </summary>
    internal static unsafe Block40Part49* CreateKeyNode(TreeMap* self, NilTag tag, KeyType** _Val)
    {
        Block40Part49* result = BuyNode((WideBlock31*)self, KeyPassThrough(_Val));
        return result;
    }
    internal static unsafe NarrowBlock49* IteratorIdentity(NarrowBlock49* _Arg)
    {
        NarrowBlock49* result = _Arg;
        return result;
    }
    /// <summary>
    /// The three link destroys each end in NoOpLinkDeallocate, so only the FreeNodes call, for
    /// exactly one node, changes anything. Children reached through those links are not freed here.
    /// </summary>
    internal static unsafe void DetachNodeChildren(WideBlock31* self, Block40Part49* _Pnode)
    {
        DestroyNodeLink(AsAllocatorBase6(self), NodeLinkPassThrough(LeftLink(_Pnode)));
        DestroyNodeLink(AsAllocatorBase6(self), NodeLinkPassThrough(ParentLink(_Pnode)));
        DestroyNodeLink(AsAllocatorBase6(self), NodeLinkPassThrough(RightLink(_Pnode)));
        FreeNodes(AsAllocatorBase6(self), _Pnode, 1UL);
    }
    /// <summary>
    /// Constructs the key through ConstructKeyForward and ConstructKeyCopy, which copy the 8-byte
    /// key pointer into _Ptr.
    /// </summary>
    internal static unsafe void ConstructKeyAt(AllocatorBase6* self, KeyType** _Ptr, KeyType** _Val)
    {
        ConstructKeyForward((NodeAllocator10*)self, _Ptr, KeyPassThrough(_Val));
    }
    internal static unsafe void ConstructKeyForward(NodeAllocator10* _Al, KeyType** _Ptr, KeyType** _Val)
    {
        ConstructKeyCopy(_Al, _Ptr, KeyPassThrough(_Val));
    }
    /// <summary>
    /// Mirrors ConstructLinkCopy for key slots. A null from PlacementNew leaves the slot unwritten.
    /// </summary>
    internal static unsafe void ConstructKeyCopy(NodeAllocator10* self, KeyType** _Ptr, KeyType** _Val)
    {
        KeyType** slot = (KeyType**)PlacementNew(8UL, (void*)_Ptr);
        if (slot != null)
        {
            *(long*)slot = *(long*)KeyPassThrough(_Val);
        }
    }
    /// <summary>
    /// Wraps the native enumerator pointer in a new MacrosEnum and passes bXApp through unchanged.
    /// </summary>
    internal static unsafe ZENVANIX.MacrosEnum CreateMacrosEnumerator(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.MacrosEnum outObjectClass = new ZENVANIX.MacrosEnum(pObj, bXApp);
        return outObjectClass;
    }
    /// <summary>
    /// Always builds a new Macros wrapper around pObj. No cached instance is looked up.
    /// </summary>
    internal static unsafe ZENVANIX.Macros CreateMacros(PRILENOR.Macros* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.Macros ObjectClass = null;
        ObjectClass = new ZENVANIX.Macros(pObj, bXApp);
        ZENVANIX.Macros outObjectClass = ObjectClass;
        return outObjectClass;
    }
    /// <summary>
    /// The negation of IteratorsEqual, so it also compares only the node pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEqual(NarrowBlock50* self, NarrowBlock50* _Right)
    {
        int notEqual = 0;
        if (!IteratorsEqual(self, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }

        bool result = (notEqual != 0);
        return result;
    }
    /// <summary>
    /// Advances to the in-order successor. After the last node the iterator lands on the head,
    /// which is what EndIterator produces.
    /// </summary>
    internal static unsafe NarrowBlock50* AdvanceMapIterator(NarrowBlock50* self)
    {
        AdvanceIteratorToNext((EightByteRecord34*)self);
        NarrowBlock50* result = self;
        return result;
    }
    /// <summary>
    /// Reads the node pointer from the iterator's first eight bytes and returns that node's value
    /// slot. NodeValueSlot is applied to whatever node is stored there, the head included.
    /// </summary>
    internal static unsafe MapKeyType** GetMapIteratorHead(NarrowBlock50* self)
    {
        MapKeyType** result = NodeValueSlot((Block40Part50*)*(long*)self);
        return result;
    }
    /// <summary>
    /// Empties the map and returns it to the state a fresh head gives: root, first and last links
    /// all point at the head, and the count is zero.
    /// </summary>
    internal static unsafe void ClearMapStorage(MapStorage* self)
    {
        // The subtree is cleared first, starting from the root read through the head's parent
        // link. Resetting the links first would lose the only path to the nodes.
        ClearSubtree(self, *GetRootLink(self));
        *GetRootLink(self) = *GetMapHeadLink((WideBlock32*)self);
        *GetLeftmostLink(self) = *GetMapHeadLink((WideBlock32*)self);
        *GetRightmostLink(self) = *GetMapHeadLink((WideBlock32*)self);
        *(long*)SizeSlot((WideBlock32*)self) = 0L;
    }
    /// <summary>
    /// The count is stored as a signed 64-bit value and reinterpreted as unsigned. ClearMapStorage
    /// sets it to 0.
    /// </summary>
    internal static unsafe ulong GetMapSize(MapStorage* self)
    {
        ulong result = (ulong)(*(long*)SizeSlot((WideBlock32*)self));
        return result;
    }
    internal static unsafe NarrowBlock50* BeginIterator(MapStorage* self, NarrowBlock50* target)
    {
        // Begin takes the node in the head's left link, and end takes the head node. Both carry the
        // map's node list.
        SetIteratorNodeAndList(target, *GetLeftmostLink(self), GetNodeListFromMap((WideBlock32*)self));
        NarrowBlock50* result = target;
        return result;
    }
    /// <summary>
    /// The head is the end position: AdvanceIteratorToNext moves past the last node onto the head,
    /// so an iterator equal to this one has reached the end.
    /// </summary>
    internal static unsafe NarrowBlock50* EndIterator(MapStorage* self, NarrowBlock50* target)
    {
        SetIteratorNodeAndList(target, *GetMapHeadLink((WideBlock32*)self), GetNodeListFromMap((WideBlock32*)self));
        NarrowBlock50* result = target;
        return result;
    }
    /// <summary>
    /// Reads the interface pointer held in the first eight bytes of the holder. The reference count
    /// is not touched.
    /// </summary>
    internal static unsafe PRILENOR.Macros* GetMacrosFromHolder(MapKeyType* self)
    {
        PRILENOR.Macros* result = (PRILENOR.Macros*)*(long*)self;
        return result;
    }
    /// <summary>
    /// Same read as GetMacrosFromHolder.
    /// </summary>
    internal static unsafe PRILENOR.Macros* GetMacrosFromHolderAlt(MapKeyType* self)
    {
        PRILENOR.Macros* result = (PRILENOR.Macros*)*(long*)self;
        return result;
    }
    internal static unsafe void ReleaseMacros(MapKeyType* self)
    {
        // ReleaseComSlot runs while the pointer is still in the slot. Zeroing afterwards leaves the holder
        // empty.
        ReleaseComSlot(self);
        *(long*)self = 0L;
    }
    /// <summary>
    /// A null IP leaves the holder as it was. A non-null one overwrites it without calling
    /// ReleaseComSlot on the old value, since ReleaseMacros is the method that releases.
    /// </summary>
    internal static unsafe void AssignMacrosIfNotNull(MapKeyType* self, PRILENOR.Macros* IP)
    {
        if (IP != null)
        {
            *(long*)self = (long)IP;
        }
    }
    /// <summary>
    /// Empty, so the holder's pointer is left in place.
    /// </summary>
    internal static unsafe void NoOpMacrosHolder(MapKeyType* self)
    {
    }
    /// <summary>
    /// Returns the node pointer kept in the iterator's first eight bytes.
    /// </summary>
    internal static unsafe Block40Part50* GetIteratorNodeHead(EightByteRecord34* self)
    {
        Block40Part50* result = (Block40Part50*)*(long*)self;
        return result;
    }
    /// <summary>
    /// Steps to the in-order successor. A present right child leads to the leftmost node of the
    /// right subtree. Otherwise the walk climbs past every ancestor the node is the right child of.
    /// </summary>
    internal static unsafe EightByteRecord34* AdvanceIteratorToNext(EightByteRecord34* self)
    {
        // The head carries the flag, so an iterator already at the end stays where it is.
        if (*IsNilFlag((Block40Part50*)*(long*)self) != 0)
        {
        }
        else if (*IsNilFlag(*RightLink((Block40Part50*)*(long*)self)) == 0)
        {
            *(long*)self = (long)FindLeftmostLinkNode(*RightLink((Block40Part50*)*(long*)self));
        }
        else
        {
            // parent is always assigned by the first loop pass before it is read.
            Block40Part50* parent = null;
            while (true)
            {
                // The climb follows the ParentLink link while the current node is its parent's RightLink
                // child.
                parent = *ParentLink((Block40Part50*)*(long*)self);
                // With root 20 and children 10 and 30, from 10 the climb stops at once and the
                // iterator moves to 20. From 30 it rises to 20, meets the flagged head, and the
                // iterator becomes the head, so the end is reached.
                if (*IsNilFlag(parent) != 0 || *(long*)self != (long)*RightLink(parent))
                {
                    break;
                }

                *(long*)self = (long)parent;
            }

            *(long*)self = (long)parent;
        }

        EightByteRecord34* result = self;
        return result;
    }
    /// <summary>
    /// Equality depends only on the node pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(NarrowBlock50* self, NarrowBlock50* _Right)
    {
        int equal = 0;
        // Only the first eight bytes, the node pointer, are compared. The list data set up after
        // it by InitIteratorBase takes no part.
        if (*(long*)self == *(long*)_Right)
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }

        bool result = (equal != 0);
        return result;
    }
    /// <summary>
    /// Fills target with _Pnode and _Plist through InitIteratorNodeList and returns the same
    /// iterator.
    /// </summary>
    internal static unsafe NarrowBlock50* SetIteratorNodeAndList(NarrowBlock50* self, Block40Part50* _Pnode, SixteenByteRecord50* _Plist)
    {
        InitIteratorNodeList((EightByteRecord34*)self, _Pnode, _Plist);
        return self;
    }
    /// <summary>
    /// The head pointer sits at the map's own address. GetNodeListFromMap and the casts under it
    /// return self unchanged.
    /// </summary>
    internal static unsafe Block40Part50** GetMapHeadLink(WideBlock32* self)
    {
        Block40Part50** result = (Block40Part50**)GetNodeListFromMap(self);
        return result;
    }
    /// <summary>
    /// Both casts are plain reinterpretations, so the result has the same address as self.
    /// </summary>
    internal static unsafe SixteenByteRecord50* GetNodeListFromMap(WideBlock32* self)
    {
        SixteenByteRecord50* result = CastToNodeList(CastToCompressedMapBase((NativeBlock112*)self));
        return result;
    }
    /// <summary>
    /// The comparer shares the map's address, as the head pointer does.
    /// </summary>
    internal static unsafe NodeKeyCompare* GetCompareFromMap(WideBlock32* self)
    {
        NodeKeyCompare* result = CastToNodeKeyCompare((NativeBlock112*)self);
        return result;
    }
    /// <summary>
    /// DestroySubtree frees only the node it is given, here the head, and the head slot keeps the
    /// freed address. ResetMapRoot is the method that writes a fresh head into it.
    /// </summary>
    internal static unsafe void ResetMapHead(WideBlock32* self)
    {
        DestroySubtree(self, *GetMapHeadLink(self));
    }
    /// <summary>
    /// Returns the node's value slot. GetKeyValueRef passes it through unchanged.
    /// </summary>
    internal static unsafe MapKeyType** GetKeyOfNode(MapStorage* self, Block40Part50* _Pnode)
    {
        MapKeyType** result = GetKeyValueRef(self, GetNodeKeyRef(_Pnode));
        return result;
    }
    /// <summary>
    /// The root is read from the head node's ParentLink field.
    /// </summary>
    internal static unsafe Block40Part50** GetRootLink(MapStorage* self)
    {
        Block40Part50** result = GetParentLinkAddress(*GetHeadLinkPointer((WideBlock32*)self));
        return result;
    }
    /// <summary>
    /// The last node is read from the head node's RightLink field.
    /// </summary>
    internal static unsafe Block40Part50** GetRightmostLink(MapStorage* self)
    {
        Block40Part50** result = GetRightLinkAddress(*GetHeadLinkPointer((WideBlock32*)self));
        return result;
    }
    /// <summary>
    /// The first node is read from the head node's first field, the left link, which BeginIterator
    /// also uses.
    /// </summary>
    internal static unsafe Block40Part50** GetLeftmostLink(MapStorage* self)
    {
        Block40Part50** result = GetLeftLinkAddress(*GetHeadLinkPointer((WideBlock32*)self));
        return result;
    }
    /// <summary>
    /// Frees every node reachable from _Rootnode. The loop walks down the left spine, and the
    /// recursion handles each right subtree, so stack depth follows the nesting of right subtrees,
    /// not the node count.
    /// </summary>
    internal static unsafe void ClearSubtree(MapStorage* self, Block40Part50* _Rootnode)
    {
        Block40Part50* node = _Rootnode;
        while (*GetIsNilFlag(node) == 0)
        {
            // The right subtree is cleared before this node is freed. With root 20 and children 10
            // and 30, the order of freeing is 30, 20, 10.
            ClearSubtree(self, *GetRightLinkAddress(node));
            // The left child is read before the node is freed. Once DeallocateMapNodes runs, its
            // links can no longer be read.
            node = *GetLeftLinkAddress(node);

            // The key slot destroy ends in NoOpKeyRelease, so the Macros pointer held in the node
            // is not released on this path.
            DestroyKeySlot(GetAllocatorForMap((WideBlock32*)self), KeyIdentityMap(GetNodeKeyRef(_Rootnode)));
            DeallocateMapNodes(GetAllocatorForMap((WideBlock32*)self), _Rootnode, 1UL);
            // The saved left child becomes the next node to free. A flagged child stops the loop.
            _Rootnode = node;
        }
    }
    internal static unsafe RecordBlock009* InsertIntoNodeIterator(MapStorage* self, RecordBlock009* target, MapKeyType** _Keyval)
    {
        // InsertKeyCore fills target. This method only returns it.
        InsertKeyCore(self, target, _Keyval);
        RecordBlock009* result = target;
        return result;
    }
    /// <summary>
    /// Builds an iterator at FindUpperBoundNode's result. That is the first node whose key is not
    /// less than _Keyval, or the head, which equals EndIterator, when every key is less.
    /// </summary>
    internal static unsafe NarrowBlock50* FindIteratorByKey(MapStorage* self, NarrowBlock50* target, MapKeyType** _Keyval)
    {
        SetIteratorNodeAndList(target, FindUpperBoundNode(self, _Keyval), GetNodeListFromMap((WideBlock32*)self));
        NarrowBlock50* result = target;
        return result;
    }
    /// <summary>
    /// Forwards the comparer to InitTree and returns the same map.
    /// </summary>
    internal static unsafe MapStorage* SetMapComparer(MapStorage* self, NodeKeyCompare* _Parg)
    {
        InitTree((WideBlock32*)self, _Parg);
        return self;
    }

    /// <summary>
    /// Orders keys by the 64-bit value stored in each slot, compared as unsigned. Holders with
    /// 0x1000 and 0x2000 give true. A value with the top bit set, such as 0x8000000000000000, sorts
    /// after 0x1000 rather than before. self is not used.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeyIsLess(NodeKeyCompare* self, MapKeyType** _Left, MapKeyType** _Right)
    {
        int less = 0;
        if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
        {
            less = 1;
        }
        else
        {
            less = 0;
        }

        bool result = (less != 0);
        return result;
    }
    /// <summary>
    /// The node pointer goes into the first eight bytes, which is all that IteratorsEqual compares.
    /// The list pointer is then handed to InitIteratorBase on the same address.
    /// </summary>
    internal static unsafe EightByteRecord34* InitIteratorNodeList(EightByteRecord34* self, Block40Part50* _Pnode, SixteenByteRecord50* _Plist)
    {
        *(long*)self = (long)_Pnode;
        InitIteratorBase((_Iterator_base0*)self, (void*)_Plist);
        return self;
    }
    /// <summary>
    /// This and the next casts give views of the map at one address.
    /// </summary>
    internal static unsafe NativeBlock022* CastToCompressedMapBase(NativeBlock112* self)
    {
        NativeBlock022* result = (NativeBlock022*)self;
        return result;
    }
    internal static unsafe NodeKeyCompare* CastToNodeKeyCompare(NativeBlock112* self)
    {
        NodeKeyCompare* result = (NodeKeyCompare*)self;
        return result;
    }
    internal static unsafe SixteenByteRecord50* CastToNodeList(NativeBlock022* self)
    {
        SixteenByteRecord50* result = (SixteenByteRecord50*)self;
        return result;
    }
    /// <summary>
    /// Follows the first-field link until the next node is flagged, so the result is the smallest
    /// node of the subtree. _Pnode itself must be unflagged.
    /// </summary>
    internal static unsafe Block40Part50* FindLeftmostLinkNode(Block40Part50* _Pnode)
    {
        while (*IsNilFlag(*GetLeftLinkPointer(_Pnode)) == 0)
        {
            _Pnode = *GetLeftLinkPointer(_Pnode);
        }

        Block40Part50* result = _Pnode;
        return result;
    }
    /// <summary>
    /// Frees _Count nodes through DeallocateNodeBlock, which uses the 40-byte size.
    /// </summary>
    internal static unsafe void DeallocateMapNodes(MapAllocator* self, Block40Part50* _Ptr, ulong _Count)
    {
        DeallocateNodeBlock((MapAllocatorBase*)self, _Ptr, _Count);
    }
    /// <summary>
    /// The same address as GetMapHeadLink, reached through the alternative casts.
    /// </summary>
    internal static unsafe Block40Part50** GetHeadLinkPointer(WideBlock32* self)
    {
        Block40Part50** result = (Block40Part50**)GetNodeListPointer(self);
        return result;
    }
    internal static unsafe SixteenByteRecord50* GetNodeListPointer(WideBlock32* self)
    {
        SixteenByteRecord50* result = CastToNodeListAlt(CastToMapBaseAlt((NativeBlock112*)self));
        return result;
    }
    /// <summary>
    /// The allocator view shares the map's address.
    /// </summary>
    internal static unsafe MapAllocator* GetAllocatorForMap(WideBlock32* self)
    {
        MapAllocator* result = CastToAllocatorMap(CastToCompressedMapBase((NativeBlock112*)self));
        return result;
    }
    /// <summary>
    /// Frees the one node _Pnode after three link destroys that change nothing. Its children are
    /// not visited.
    /// </summary>
    internal static unsafe void DestroySubtree(WideBlock32* self, Block40Part50* _Pnode)
    {
        DestroyLinkSlot(GetAllocatorForMap(self), LinkPassThroughMap(GetLeftLinkAddress(_Pnode)));
        DestroyLinkSlot(GetAllocatorForMap(self), LinkPassThroughMap(GetParentLinkAddress(_Pnode)));
        DestroyLinkSlot(GetAllocatorForMap(self), LinkPassThroughMap(GetRightLinkAddress(_Pnode)));
        DeallocateMapNodes(GetAllocatorForMap(self), _Pnode, 1UL);
    }
    /// <summary>
    /// The key lives in the node's value slot, found by NodeValueSlot.
    /// </summary>
    internal static unsafe MapKeyType** GetNodeKeyRef(Block40Part50* _Pnode)
    {
        MapKeyType** result = NodeValueSlot(_Pnode);
        return result;
    }
    internal static unsafe Block40Part50** GetRightLinkAddress(Block40Part50* _Pnode)
    {
        Block40Part50** result = RightLink(_Pnode);
        return result;
    }
    internal static unsafe Block40Part50** GetParentLinkAddress(Block40Part50* _Pnode)
    {
        Block40Part50** result = ParentLink(_Pnode);
        return result;
    }
    internal static unsafe Block40Part50** GetLeftLinkAddress(Block40Part50* _Pnode)
    {
        Block40Part50** result = GetLeftLinkPointer(_Pnode);
        return result;
    }
    internal static unsafe sbyte* GetIsNilFlag(Block40Part50* _Pnode)
    {
        sbyte* result = IsNilFlag(_Pnode);
        return result;
    }
    internal static unsafe MapKeyType** GetKeyValueRef(MapStorage* self, MapKeyType** _Val)
    {
        MapKeyType** result = KeyPassThroughMap(_Val);
        return result;
    }
    internal static unsafe NativeBlock022* CastToMapBaseAlt(NativeBlock112* self)
    {
        NativeBlock022* result = (NativeBlock022*)self;
        return result;
    }
    internal static unsafe SixteenByteRecord50* CastToNodeListAlt(NativeBlock022* self)
    {
        SixteenByteRecord50* result = (SixteenByteRecord50*)self;
        return result;
    }
    internal static unsafe MapAllocator* CastToAllocatorMap(NativeBlock022* self)
    {
        MapAllocator* result = (MapAllocator*)self;
        return result;
    }
    /// <summary>
    /// The left link is the node's first field, so the node address itself is the link's address.
    /// </summary>
    internal static unsafe Block40Part50** GetLeftLinkPointer(Block40Part50* _Pnode)
    {
        Block40Part50** result = (Block40Part50**)_Pnode;
        return result;
    }
    /// <summary>
    /// The 40-byte element size must match AllocateMapRawNodes, or the block is returned with the
    /// wrong size.
    /// </summary>
    internal static unsafe void DeallocateNodeBlock(MapAllocatorBase* self, Block40Part50* _Ptr, ulong _Count)
    {
        DeallocateCounted((void*)_Ptr, _Count, 40UL);
    }
    /// <summary>
    /// Writes a new head from BuyHeadNode into the map's first eight bytes. It is the counterpart
    /// of ResetMapHead.
    /// </summary>
    internal static unsafe void ResetMapRoot(WideBlock32* self)
    {
        *(long*)GetMapHeadLink(self) = (long)BuyHeadNode(self);
    }
    /// <summary>
    /// Forwards to FindLeftmostLinkNode.
    /// </summary>
    internal static unsafe Block40Part50* FindLeftmostFromNode(Block40Part50* _Pnode)
    {
        Block40Part50* result = FindLeftmostLinkNode(_Pnode);
        return result;
    }
    /// <summary>
    /// Forwards to the Block40Part50 overload of FindRightmostNode.
    /// </summary>
    internal static unsafe Block40Part50* FindRightmostFromNode(Block40Part50* _Pnode)
    {
        Block40Part50* result = FindRightmostNode(_Pnode);
        return result;
    }
    /// <summary>
    /// Returns the address of the node's ColorFlag byte.
    /// </summary>
    internal static unsafe sbyte* GetNodeColorFlag(Block40Part50* _Pnode)
    {
        sbyte* result = ColorFlag(_Pnode);
        return result;
    }
    internal static unsafe MapKeyType** KeyPassThroughMap(MapKeyType** _Val)
    {
        MapKeyType** result = _Val;
        return result;
    }
    /// <summary>
    /// Follows RightLink until the next node is flagged, giving the largest node of the subtree.
    /// The same stop rule as the Block40Part49 overload applies.
    /// </summary>
    internal static unsafe Block40Part50* FindRightmostNode(Block40Part50* _Pnode)
    {
        while (*IsNilFlag(*RightLink(_Pnode)) == 0)
        {
            _Pnode = *RightLink(_Pnode);
        }

        Block40Part50* result = _Pnode;
        return result;
    }
    internal static unsafe Block40Part50* AllocateMapNodes(MapAllocator* self, ulong _Count)
    {
        Block40Part50* result = AllocateMapRawNodes((MapAllocatorBase*)self, _Count);
        return result;
    }
    /// <summary>
    /// Requests _Count 40-byte elements. DeallocateNodeBlock must be given the same size.
    /// </summary>
    internal static unsafe Block40Part50* AllocateMapRawNodes(MapAllocatorBase* self, ulong _Count)
    {
        Block40Part50* result = (Block40Part50*)AllocateCounted(_Count, 40UL, true);
        return result;
    }
    internal static unsafe RecordBlock008* InsertAtNodeFromSet(MapStorage* self, RecordBlock008* target, MapKeyType** _Val)
    {
        NilTag nil = default(NilTag);
        // Same pattern for the map, with the result written into target by InsertNodeAt.
        InsertNodeAt(self, target, false, _Val, nil);
        RecordBlock008* result = target;
        return result;
    }
    internal static unsafe MapKeyType** KeyIdentityMap(MapKeyType** _Val)
    {
        MapKeyType** result = _Val;
        return result;
    }
    /// <summary>
    /// Ends in NoOpKeyRelease, so the slot's pointer is neither released nor cleared.
    /// </summary>
    internal static unsafe void DestroyKeySlot(MapAllocator* self, MapKeyType** _Ptr)
    {
        NoOpKeyDestroy((MapAllocatorBase*)self, _Ptr);
    }
    /// <summary>
    /// Walks down from the root exactly as FindLowerBoundNode does and returns the first node whose
    /// key is not less than _Keyval. With keys 10, 20, 30, a search for 20 returns 20 and a search
    /// for 31 returns the head.
    /// </summary>
    internal static unsafe Block40Part50* FindUpperBoundNode(MapStorage* self, MapKeyType** _Keyval)
    {
        Block40Part50* _Pleft = *GetRootLink(self);
        // Starting from the head means that an empty map, or a key above all others, yields the
        // end position.
        Block40Part50* _Pright = *GetHeadLinkPointer((WideBlock32*)self);
        while (*GetIsNilFlag(_Pleft) == 0)
        {
            if (MapKeyIsLess(self, GetKeyOfNode(self, _Pleft), _Keyval))
            {
                _Pleft = *GetRightLinkAddress(_Pleft);
            }
            else
            {
                _Pright = _Pleft;
                _Pleft = *GetLeftLinkAddress(_Pleft);
            }
        }

        Block40Part50* result = _Pright;
        return result;
    }
    internal static unsafe Block40Part50** LinkPassThroughMap(Block40Part50** _Val)
    {
        Block40Part50** result = _Val;
        return result;
    }
    /// <summary>
    /// Ends in NoOpLinkRelease, so the link slot is left unchanged.
    /// </summary>
    internal static unsafe void DestroyLinkSlot(MapAllocator* self, Block40Part50** _Ptr)
    {
        NoOpLinkDestroy((MapAllocatorBase*)self, _Ptr);
    }
    /// <summary>
    /// _Val1 is passed through and dropped. Only InitializeNodeList at the same address is applied,
    /// and tag selects the overload.
    /// </summary>
    internal static unsafe NativeBlock112* ConstructMapBaseWithPair(NativeBlock112* self, _One_then_variadic_args_t tag, NodeKeyCompare* _Val1, _Zero_then_variadic_args_t* _Val2)
    {
        ComparerPassThrough(_Val1);
        InitializeNodeList((NativeBlock022*)self, *IdentityZeroTag(_Val2));
        return self;
    }
    /// <summary>
    /// Copies the link at _Val into _Ptr through ConstructLinkInAllocator and
    /// ConstructLinkCopyInAllocator.
    /// </summary>
    internal static unsafe void ConstructLinkSlot(MapAllocator* self, Block40Part50** _Ptr, Block40Part50** _Val)
    {
        ConstructLinkInAllocator((MapAllocatorBase*)self, _Ptr, LinkIdentity(_Val));
    }
    /// <summary>
    /// Uses the comparer found at the map's own address, so ordering is the unsigned compare of
    /// KeyIsLess.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool MapKeyIsLess(MapStorage* self, MapKeyType** _Left, MapKeyType** _Right)
    {
        bool result = KeyIsLess(GetCompareFromMapBase((WideBlock32*)self), _Left, _Right);
        return result;
    }
    internal static unsafe NodeKeyCompare* GetCompareFromMapBase(WideBlock32* self)
    {
        NodeKeyCompare* result = CastToCompareBase((NativeBlock112*)self);
        return result;
    }
    internal static unsafe NodeKeyCompare* CastToCompareBase(NativeBlock112* self)
    {
        NodeKeyCompare* result = (NodeKeyCompare*)self;
        return result;
    }
    internal static unsafe void NoOpKeyDestroy(MapAllocatorBase* _Al, MapKeyType** _Ptr)
    {
        NoOpKeyRelease(_Al, _Ptr);
    }
    internal static unsafe void NoOpLinkDestroy(MapAllocatorBase* _Al, Block40Part50** _Ptr)
    {
        NoOpLinkRelease(_Al, _Ptr);
    }
    internal static unsafe NodeKeyCompare* ComparerPassThrough(NodeKeyCompare* _Arg)
    {
        NodeKeyCompare* result = _Arg;
        return result;
    }
    /// <summary>
    /// DeallocateMapAllocator only returns its argument, so InitTreeData on the same address does
    /// the setup.
    /// </summary>
    internal static unsafe NativeBlock022* InitializeNodeList(NativeBlock022* self, _Zero_then_variadic_args_t tag)
    {
        DeallocateMapAllocator((MapAllocator*)self);
        InitTreeData((SixteenByteRecord50*)self);
        return self;
    }
    internal static unsafe Block40Part50** LinkIdentity(Block40Part50** _Arg)
    {
        Block40Part50** result = _Arg;
        return result;
    }
    internal static unsafe void ConstructLinkInAllocator(MapAllocatorBase* _Al, Block40Part50** _Ptr, Block40Part50** _Val)
    {
        ConstructLinkCopyInAllocator(_Al, _Ptr, LinkIdentity(_Val));
    }
    /// <summary>
    /// Moves the iterator back one node with NormalizeIteratorBase, the predecessor walk. From the
    /// head it lands on the last node.
    /// </summary>
    internal static unsafe NarrowBlock50* AdvanceMapIteratorCopy(NarrowBlock50* self)
    {
        NormalizeIteratorBase((EightByteRecord34*)self);
        NarrowBlock50* result = self;
        return result;
    }
    /// <summary>
    /// Calls AllocatorIdentity, discards the result and returns self unchanged.
    /// </summary>
    internal static unsafe MapAllocator* DeallocateMapAllocator(MapAllocator* self)
    {
        AllocatorIdentity((MapAllocatorBase*)self);
        return self;
    }

    /// <summary>
    /// Empty, so the map is left as it was.
    /// </summary>
    internal static unsafe void NoOpMapInit(MapStorage* self, NilTag tag)
    {
    }
    internal static unsafe EightByteRecord34* NormalizeIteratorBase(EightByteRecord34* self)
    {
        // The mirror of AdvanceIteratorToNext. A flagged node moves to its RightLink link, and an
        // unflagged offset-0 child leads to its rightmost node.
        if (*IsNilFlag((Block40Part50*)*(long*)self) != 0)
        {
            *(long*)self = (long)*RightLink((Block40Part50*)*(long*)self);
        }
        else if (*IsNilFlag(*GetLeftLinkPointer((Block40Part50*)*(long*)self)) == 0)
        {
            *(long*)self = (long)FindRightmostNode(*GetLeftLinkPointer((Block40Part50*)*(long*)self));
        }
        else
        {
            // parent is assigned by the first loop pass before any read.
            Block40Part50* parent = null;
            while (true)
            {
                parent = *ParentLink((Block40Part50*)*(long*)self);
                // The climb continues while the node is its parent's left child. With root 20 and
                // children 10 and 30, stepping back from 10 climbs to 20 and then meets the head.
                if (*IsNilFlag(parent) != 0 || *(long*)self != (long)*GetLeftLinkPointer(parent))
                {
                    break;
                }

                *(long*)self = (long)parent;
            }

            // The node is unflagged at this point, so the iterator moves to parent. That is the
            // head when the start was the first node.
            if (*IsNilFlag((Block40Part50*)*(long*)self) == 0)
            {
                *(long*)self = (long)parent;
            }
        }

        EightByteRecord34* result = self;
        return result;
    }
    internal static unsafe MapAllocatorBase* AllocatorIdentity(MapAllocatorBase* self)
    {
        return self;
    }
    internal static unsafe MapKeyType** KeyIdentity(MapKeyType** _Arg)
    {
        MapKeyType** result = _Arg;
        return result;
    }
    internal static unsafe void NoOpKeyRelease(MapAllocatorBase* self, MapKeyType** _Ptr)
    {
    }
    internal static unsafe NarrowBlock50* MapIteratorIdentity(NarrowBlock50* _Arg)
    {
        NarrowBlock50* result = _Arg;
        return result;
    }
    internal static unsafe void NoOpLinkRelease(MapAllocatorBase* self, Block40Part50** _Ptr)
    {
    }
    /// <summary>
    /// Builds an 8-byte slot at _Ptr and copies the link value into it. A null from PlacementNew
    /// skips the write.
    /// </summary>
    internal static unsafe void ConstructLinkCopyInAllocator(MapAllocatorBase* self, Block40Part50** _Ptr, Block40Part50** _Val)
    {
        Block40Part50** slot = (Block40Part50**)PlacementNew(8UL, (void*)_Ptr);
        if (slot != null)
        {
            *(long*)slot = *(long*)LinkIdentity(_Val);
        }
    }
    /// <summary>
    /// Reaches the allocator at the map's address. The empty NilTag only selects the overload.
    /// </summary>
    internal static unsafe ulong GetMapMaxSize(MapStorage* self)
    {
        NilTag nil = default(NilTag);
        ulong result = GetAllocatorMaxSizeMap(GetAllocatorForMapAlt((WideBlock32*)self), nil);
        return result;
    }
    internal static unsafe ulong GetAllocatorMaxSizeMap(MapAllocator* self, NilTag tag)
    {
        ulong result = GetAllocatorSizeMap((MapAllocatorBase*)self);
        return result;
    }
    internal static unsafe MapAllocator* GetAllocatorForMapAlt(WideBlock32* self)
    {
        MapAllocator* result = CastToAllocatorMapAlt(CastToMapBaseAlt((NativeBlock112*)self));
        return result;
    }
    internal static unsafe MapAllocator* CastToAllocatorMapAlt(NativeBlock022* self)
    {
        MapAllocator* result = (MapAllocator*)self;
        return result;
    }
    internal static unsafe ulong GetAllocatorSizeMap(MapAllocatorBase* _Al)
    {
        ulong result = ReturnMapMaxNodeCount(_Al);
        return result;
    }
    /// <summary>
    /// Returns the same fixed count as ReturnMaxNodeCount, regardless of self.
    /// </summary>
    internal static unsafe ulong ReturnMapMaxNodeCount(MapAllocatorBase* self)
    {
        return 461168601842738790UL;
    }
    /// <summary>
    /// tag is ignored. BuyNode builds the node around the key slot _Val.
    /// </summary>
    internal static unsafe Block40Part50* CreateMapNode(MapStorage* self, NilTag tag, MapKeyType** _Val)
    {
        Block40Part50* result = BuyNode((WideBlock32*)self, KeyIdentity(_Val));
        return result;
    }
    internal static unsafe NarrowBlock50* MapIteratorPassThrough(NarrowBlock50* _Arg)
    {
        NarrowBlock50* result = _Arg;
        return result;
    }
    /// <summary>
    /// Identical in effect to DestroySubtree: the link destroys change nothing and one node is
    /// freed.
    /// </summary>
    internal static unsafe void DestroyMapSubtree(WideBlock32* self, Block40Part50* _Pnode)
    {
        DestroyLinkSlot(GetAllocatorForMap(self), LinkPassThroughMap(GetLeftLinkAddress(_Pnode)));
        DestroyLinkSlot(GetAllocatorForMap(self), LinkPassThroughMap(GetParentLinkAddress(_Pnode)));
        DestroyLinkSlot(GetAllocatorForMap(self), LinkPassThroughMap(GetRightLinkAddress(_Pnode)));
        DeallocateMapNodes(GetAllocatorForMap(self), _Pnode, 1UL);
    }
    /// <summary>
    /// Forwards through ConstructKeyInAllocator to ConstructKeyCopyInAllocator.
    /// </summary>
    internal static unsafe void ConstructKeyInMap(MapAllocator* self, MapKeyType** _Ptr, MapKeyType** _Val)
    {
        ConstructKeyInAllocator((MapAllocatorBase*)self, _Ptr, KeyIdentity(_Val));
    }
    internal static unsafe void ConstructKeyInAllocator(MapAllocatorBase* _Al, MapKeyType** _Ptr, MapKeyType** _Val)
    {
        ConstructKeyCopyInAllocator(_Al, _Ptr, KeyIdentity(_Val));
    }
    /// <summary>
    /// Copies the 8-byte Macros pointer into the slot built at _Ptr. No reference is added and
    /// nothing is written when PlacementNew gives null.
    /// </summary>
    internal static unsafe void ConstructKeyCopyInAllocator(MapAllocatorBase* self, MapKeyType** _Ptr, MapKeyType** _Val)
    {
        MapKeyType** slot = (MapKeyType**)PlacementNew(8UL, (void*)_Ptr);
        if (slot != null)
        {
            *(long*)slot = *(long*)KeyIdentity(_Val);
        }
    }
    /// <summary>
    /// Always builds a new Matrix wrapper around pObj and passes bXApp through unchanged.
    /// </summary>
    internal static unsafe ZENVANIX.Matrix CreateMatrix(PRILENOR.IMatrix* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.Matrix ObjectClass = null;
        ObjectClass = new ZENVANIX.Matrix(pObj, bXApp);
        ZENVANIX.Matrix outObjectClass = ObjectClass;
        return outObjectClass;
    }
    /// <summary>
    /// The negation of SetIteratorsEqual, so only the node pointers count.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetIteratorNotEqual(NarrowBlock33* self, NarrowBlock33* _Right)
    {
        int notEqual = 0;
        if (!SetIteratorsEqual(self, _Right))
        {
            notEqual = 1;
        }
        else
        {
            notEqual = 0;
        }

        bool result = (notEqual != 0);
        return result;
    }
    /// <summary>
    /// Moves to the in-order successor through AdvanceSetNodeToNext. Past the last node the
    /// iterator lands on the head.
    /// </summary>
    internal static unsafe NarrowBlock33* AdvanceSetIterator(NarrowBlock33* self)
    {
        AdvanceSetNodeToNext((EightByteRecord17*)self);
        NarrowBlock33* result = self;
        return result;
    }
    /// <summary>
    /// Returns the value slot of the node kept in the iterator's first eight bytes, the head
    /// included when the iterator is at the end.
    /// </summary>
    internal static unsafe SetKeyType** GetSetHeadNode(NarrowBlock33* self)
    {
        SetKeyType** result = NodeValueSlot((Block40Part33*)*(long*)self);
        return result;
    }
    internal static unsafe void ClearSetStorage(SetStorage* self)
    {
        // The set counterpart of ClearMapStorage: EraseSubtree runs first from the current leftmost link,
        // then the links are reset to the head node and the count goes to zero.
        EraseSubtree(self, *GetSetRootLink(self));
        *GetSetRootLink(self) = *GetSetHeadLinkPointer((WideBlock15*)self);
        *GetSetLeftmostLink(self) = *GetSetHeadLinkPointer((WideBlock15*)self);
        *GetSetRightmostLink(self) = *GetSetHeadLinkPointer((WideBlock15*)self);
        *(long*)SizeSlot((WideBlock15*)self) = 0L;
    }
    /// <summary>
    /// Reads the signed count and reinterprets it as unsigned. ClearSetStorage sets it to 0.
    /// </summary>
    internal static unsafe ulong GetSetSize(SetStorage* self)
    {
        ulong result = (ulong)(*(long*)SizeSlot((WideBlock15*)self));
        return result;
    }
    internal static unsafe NarrowBlock33* SetBeginIterator(SetStorage* self, NarrowBlock33* target)
    {
        // Begin and end for the set are built the same way as for the map, from the head's left
        // link and the head node.
        SetIteratorInitNodeList(target, *GetSetLeftmostLink(self), GetSetNodeListFromAllocator((WideBlock15*)self));
        NarrowBlock33* result = target;
        return result;
    }
    /// <summary>
    /// The head node is the end position, matching where AdvanceSetNodeToNext stops.
    /// </summary>
    internal static unsafe NarrowBlock33* SetEndIterator(SetStorage* self, NarrowBlock33* target)
    {
        SetIteratorInitNodeList(target, *GetSetHeadLinkPointer((WideBlock15*)self), GetSetNodeListFromAllocator((WideBlock15*)self));
        NarrowBlock33* result = target;
        return result;
    }
    /// <summary>
    /// Reads the IMatrix pointer from the first eight bytes of the holder without changing its
    /// reference count.
    /// </summary>
    internal static unsafe PRILENOR.IMatrix* GetMatrixFromSetNode(SetKeyType* self)
    {
        PRILENOR.IMatrix* result = (PRILENOR.IMatrix*)*(long*)self;
        return result;
    }
    /// <summary>
    /// Same read as GetMatrixFromSetNode.
    /// </summary>
    internal static unsafe PRILENOR.IMatrix* GetMatrixFromSetNodeAlt(SetKeyType* self)
    {
        PRILENOR.IMatrix* result = (PRILENOR.IMatrix*)*(long*)self;
        return result;
    }
    internal static unsafe void ReleaseMatrix(SetKeyType* self)
    {
        // Same order as ReleaseMacros: ReleaseComSlot first, then the slot is zeroed.
        ReleaseComSlot(self);
        *(long*)self = 0L;
    }
    /// <summary>
    /// A null IP leaves the holder unchanged. A non-null one overwrites it without a call to
    /// ReleaseComSlot on the old value.
    /// </summary>
    internal static unsafe void AssignMatrixIfNotNull(SetKeyType* self, PRILENOR.IMatrix* IP)
    {
        if (IP != null)
        {
            *(long*)self = (long)IP;
        }
    }
    /// <summary>
    /// Empty, so the holder keeps its pointer.
    /// </summary>
    internal static unsafe void NoOpMatrixHolder(SetKeyType* self)
    {
    }
    /// <summary>
    /// Returns the node pointer in the iterator's first eight bytes.
    /// </summary>
    internal static unsafe Block40Part33* GetSetNodeHead(EightByteRecord17* self)
    {
        Block40Part33* result = (Block40Part33*)*(long*)self;
        return result;
    }
    internal static unsafe EightByteRecord17* AdvanceSetNodeToNext(EightByteRecord17* self)
    {
        // A flagged current node is left unchanged. Otherwise the step goes through RightLink and MinNode,
        // or climbs through ParentLink while the node is the RightLink child of its parent.
        if (*(sbyte*)IsNilFlag((Block40Part33*)*(long*)self) != 0)
        {
        }
        else if (*(sbyte*)IsNilFlag((Block40Part33*)*(long*)RightLink((Block40Part33*)*(long*)self)) == 0)
        {
            *(long*)self = (long)MinNode((Block40Part33*)*(long*)RightLink((Block40Part33*)*(long*)self));
        }
        else
        {
            // parent is always set by the first loop pass before use.
            Block40Part33* parent = null;
            while (true)
            {
                parent = (Block40Part33*)*(long*)ParentLink((Block40Part33*)*(long*)self);
                // With root 20 and children 10 and 30, from 30 the climb reaches 20 and then the
                // flagged head, so the iterator becomes the head. From 10 it stops at once and
                // moves to 20.
                if (*(sbyte*)IsNilFlag(parent) != 0 || *(long*)self != *(long*)RightLink(parent))
                {
                    break;
                }

                *(long*)self = (long)parent;
            }

            *(long*)self = (long)parent;
        }

        EightByteRecord17* result = self;
        return result;
    }
    /// <summary>
    /// Equality depends only on the node pointer in the first eight bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetIteratorsEqual(NarrowBlock33* self, NarrowBlock33* _Right)
    {
        int equal = 0;
        if (*(long*)self == *(long*)_Right)
        {
            equal = 1;
        }
        else
        {
            equal = 0;
        }

        bool result = (equal != 0);
        return result;
    }
    /// <summary>
    /// Delegates to InitIterator, which receives the node and the list data.
    /// </summary>
    internal static unsafe NarrowBlock33* SetIteratorInitNodeList(NarrowBlock33* self, Block40Part33* _Pnode, SixteenByteRecord33* _Plist)
    {
        InitIterator((EightByteRecord17*)self, _Pnode, _Plist);
        return self;
    }
    /// <summary>
    /// The head pointer is read at the address returned by GetSetNodeListFromAllocator.
    /// </summary>
    internal static unsafe Block40Part33** GetSetHeadLinkPointer(WideBlock15* self)
    {
        Block40Part33** result = (Block40Part33**)GetSetNodeListFromAllocator(self);
        return result;
    }
    internal static unsafe SixteenByteRecord33* GetSetNodeListFromAllocator(WideBlock15* self)
    {
        SixteenByteRecord33* result = AsSixteenByteRecord33(AsVoidPointer((NativeBlock095*)self));
        return result;
    }
    internal static unsafe SetComparer* GetSetComparerFromAllocator(WideBlock15* self)
    {
        SetComparer* result = AsSetComparer((NativeBlock095*)self);
        return result;
    }
    /// <summary>
    /// Passes the head node to FreeNode. The head slot itself is not written here.
    /// </summary>
    internal static unsafe void ResetSetHead(WideBlock15* self)
    {
        FreeNode(self, *GetSetHeadLinkPointer(self));
    }
    /// <summary>
    /// PassValue receives the node's value slot, found by NodeValueSlot.
    /// </summary>
    internal static unsafe SetKeyType** GetSetKeyValueRef(SetStorage* self, Block40Part33* _Pnode)
    {
        SetKeyType** result = PassValue(self, NodeValueSlot(_Pnode));
        return result;
    }
    internal static unsafe Block40Part33** GetSetRootLink(SetStorage* self)
    {
        // The leftmost, rightmost and root links are all read from the node stored at HeadSlot,
        // through ParentLink, RightLink and LeftLink respectively.
        Block40Part33** result = ParentLink((Block40Part33*)*(long*)HeadSlot((WideBlock15*)self));
        return result;
    }
    /// <summary>
    /// The last node is read from the RightLink field of the node held in HeadSlot.
    /// </summary>
    internal static unsafe Block40Part33** GetSetRightmostLink(SetStorage* self)
    {
        Block40Part33** result = RightLink((Block40Part33*)*(long*)HeadSlot((WideBlock15*)self));
        return result;
    }
    /// <summary>
    /// The first node is read from the LeftLink field of the node held in HeadSlot, which
    /// SetBeginIterator starts from.
    /// </summary>
    internal static unsafe Block40Part33** GetSetLeftmostLink(SetStorage* self)
    {
        Block40Part33** result = LeftLink((Block40Part33*)*(long*)HeadSlot((WideBlock15*)self));
        return result;
    }
}
