/*
 * Implements three ordered binary trees in raw native memory: one keyed by NodeValue2 pointers,
 * one by ContourHandle pointers, and one by ContoursNode values. It also wraps native contour
 * objects into GXSURFACE managed objects. Each tree has a head sentinel node reached through the
 * first 8 bytes of the tree object. The head's parent slot holds the root, and its left and right
 * slots bound the ordered sequence. Nodes are 40-byte blocks that carry left, parent and right
 * links, a nil byte, a color byte and one 8-byte value slot. Searches, iterator steps and teardown
 * all walk these links and stop at any node whose nil byte is nonzero.
 */
using NativeInterop;

internal partial class Module1 {
    /// <summary>
    /// Returns the address of the node's value slot, which holds a NodeValue2 pointer and is the
    /// field that CompareKeys orders by.
    /// </summary>
    internal static unsafe NodeValue2** NodeValueSlot(Block40Part81* _Pnode) {
        return ValueLinkOf(_Pnode);
    }

    /// <summary>
    /// Gives the address of the right-child link, so callers can both read a child and relink it in
    /// place.
    /// </summary>
    internal static unsafe Block40Part81** RightSlot(Block40Part81* _Pnode) {
        return RightLinkOf(_Pnode);
    }

    internal static unsafe Block40Part81** ParentSlot(Block40Part81* _Pnode) {
        return ParentLinkOf(_Pnode);
    }

    /// <summary>
    /// The left link is the node's first field, so ToNodeSlot reads it with a plain pointer cast
    /// and no offset.
    /// </summary>
    internal static unsafe Block40Part81** LeftSlot(Block40Part81* _Pnode) {
        return ToNodeSlot(_Pnode);
    }

    /// <summary>
    /// A nonzero byte marks the head sentinel or a nil leaf, and every loop in this file stops on
    /// it.
    /// </summary>
    internal static unsafe sbyte* IsNilFlag(Block40Part81* _Pnode) {
        return NilMarkerOf(_Pnode);
    }

    /// <summary>
    /// Identity mapping: a node's key is its whole stored value, so the value slot is also the key
    /// slot.
    /// </summary>
    internal static unsafe NodeValue2** ValueSlotFrom(ValueTree* self, NodeValue2** _Val) {
        return ValueSlotIdentity(_Val);
    }

    /// <summary>
    /// The head base, comparator, allocator and tree data all start at the tree's own address, so
    /// these casts only reinterpret the pointer.
    /// </summary>
    internal static unsafe NativeBlock053* CastToHeadBase(ValueTreePair* self) {
        return (NativeBlock053*)self;
    }

    internal static unsafe ValueTreeData* CastToNodeBase(NativeBlock053* self) {
        return (ValueTreeData*)self;
    }

    internal static unsafe ValueTreeAllocator* CastToHeadNode(NativeBlock053* self) {
        return (ValueTreeAllocator*)self;
    }

    internal static unsafe Block40Part81** ToNodeSlot(Block40Part81* _Pnode) {
        return (Block40Part81**)_Pnode;
    }

    /// <summary>
    /// The 40-byte element size must match the size used by AllocateNodeBlock, because blocks are
    /// freed with the same size they were allocated with.
    /// </summary>
    internal static unsafe void DeallocateNodes(ValueNodeAllocator* self, Block40Part81* _Ptr, ulong _Count) {
        DeallocateArray((void*)_Ptr, _Count, 40ul);
    }

    /// <summary>
    /// Puts a freshly bought head node into the tree's head slot; this must run before any
    /// iterator, search or clear reads that slot.
    /// </summary>
    internal static unsafe void StoreSizeField(WideBlock63* self) {
        *HeadSlotOfTree(self) = BuyHeadNode(self);
    }

    internal static unsafe Block40Part81* HeadNodeOf(Block40Part81* _Pnode) {
        return HeadNodeFrom(_Pnode);
    }

    internal static unsafe Block40Part81* MaximumNodeOf(Block40Part81* _Pnode) {
        return FindRightmost(_Pnode);
    }

    internal static unsafe sbyte* ColorFlagOf(Block40Part81* _Pnode) {
        return ColorFlagFrom(_Pnode);
    }

    internal static unsafe NodeValue2** ValueSlotIdentity(NodeValue2** _Val) {
        return _Val;
    }

    /// <summary>
    /// Follows right links until the next right child is nil, giving the largest key under _Pnode;
    /// _Pnode itself must be a real node, since the loop never checks it.
    /// </summary>
    internal static unsafe Block40Part81* FindRightmost(Block40Part81* _Pnode) {
        // For a chain 5 → 8 → nil, the loop moves from 5 to 8 and stops because the right child of
        // 8 is nil.
        while (*NilMarkerOf(*RightLinkOf(_Pnode)) == 0) {
            _Pnode = *RightLinkOf(_Pnode);
        }
        return _Pnode;
    }

    internal static unsafe Block40Part81* AllocateNodes(ValueTreeAllocator* self, ulong _Count) {
        return AllocateNodeBlock((ValueNodeAllocator*)self, _Count);
    }

    /// <summary>
    /// Requests _Count blocks of 40 bytes each; the trailing true is passed straight to
    /// AllocateArray.
    /// </summary>
    internal static unsafe Block40Part81* AllocateNodeBlock(ValueNodeAllocator* self, ulong _Count) {
        return (Block40Part81*)AllocateArray(_Count, 40ul, true);
    }

    /// <summary>
    /// Forwards to InsertNode with a false flag and an empty tag, then hands back the
    /// caller-supplied result buffer so the call can be chained.
    /// </summary>
    internal static unsafe RecordBlock070* InsertNodeAt(ValueTree* self, RecordBlock070* result, NodeValue2** _Val) {
        InsertNode(self, result, false, _Val, default(NilTag));
        return result;
    }

    internal static unsafe NodeValue2** ValueCopySlot(NodeValue2** _Val) {
        return _Val;
    }

    internal static unsafe void ReleaseValueSlot(ValueTreeAllocator* self, NodeValue2** _Ptr) {
        ReleaseValue((ValueNodeAllocator*)self, _Ptr);
    }

    /// <summary>
    /// Classic lower bound: returns the first node whose key is not less than _Keyval, or the head
    /// sentinel when every key is smaller.
    /// </summary>
    internal static unsafe Block40Part81* FindLowerBound(ValueTree* self, NodeValue2** _Keyval) {
        // Starts at the root, which the tree keeps in the head's parent slot.
        Block40Part81* node = *TreeRootSlot(self);
        // The head stands for "past the end", so if no candidate is found the caller gets the end
        // position.
        Block40Part81* bound = *TreeHeadSlot((WideBlock63*)self);
        while (*IsNilFlag(node) == 0) {
            // If the node's key is less than the search key, the bound must lie to the right.
            // Otherwise the node is a candidate and a smaller one may still exist on the left. For
            // keys 3, 5 and 8 with root 5, searching 6 goes right to 8, records 8, goes left to
            // nil and returns 8.
            if (CompareKeys(self, KeyOfTreeNode(self, node), _Keyval)) {
                node = *RightSlot(node);
            } else {
                bound = node;
                node = *LeftSlot(node);
            }
        }
        return bound;
    }

    internal static unsafe Block40Part81** NodeSlotIdentity(Block40Part81** _Val) {
        return _Val;
    }

    internal static unsafe void ReleaseNodeSlot(ValueTreeAllocator* self, Block40Part81** _Ptr) {
        ReleaseNode((ValueNodeAllocator*)self, _Ptr);
    }

    /// <summary>
    /// The comparator argument is passed through but not stored, so the comparison state is taken
    /// from the tree's own memory. Only the allocator and tree data are initialized here.
    /// </summary>
    internal static unsafe ValueTreePair* ConstructPairFrom(ValueTreePair* self, _One_then_variadic_args_t marker, ValueLess* _Val1, _Zero_then_variadic_args_t* tag) {
        PassThroughBase(_Val1);
        InitHead((NativeBlock053*)self, *IdentityZeroTag(tag));
        return self;
    }

    /// <summary>
    /// Writes a copy of the link in source into the link storage at _Ptr, going through the
    /// allocator layer.
    /// </summary>
    internal static unsafe void ConstructSlot(ValueTreeAllocator* self, Block40Part81** _Ptr, Block40Part81** source) {
        ConstructNodeAt((ValueNodeAllocator*)self, _Ptr, SlotIdentity(source));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareKeys(ValueTree* self, NodeValue2** _Left, NodeValue2** _Right) {
        return LessThan(CastToComparator((WideBlock63*)self), _Left, _Right);
    }

    internal static unsafe ValueLess* CastToComparator(WideBlock63* self) {
        return CastToComparatorBase((ValueTreePair*)self);
    }

    internal static unsafe ValueLess* CastToComparatorBase(ValueTreePair* self) {
        return (ValueLess*)self;
    }

    /// <summary>
    /// Releasing a value slot reaches ReleaseValueImpl, which is empty, so the stored pointer and
    /// whatever it refers to are left untouched.
    /// </summary>
    internal static unsafe void ReleaseValue(ValueNodeAllocator* _Al, NodeValue2** _Ptr) {
        ReleaseValueImpl(_Al, _Ptr);
    }

    internal static unsafe void ReleaseNode(ValueNodeAllocator* _Al, Block40Part81** _Ptr) {
        ReleaseNodeImpl(_Al, _Ptr);
    }

    internal static unsafe ValueLess* PassThroughBase(ValueLess* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Sets up the allocator view first and the tree-data view second, both over the same memory at
    /// self.
    /// </summary>
    internal static unsafe NativeBlock053* InitHead(NativeBlock053* self, _Zero_then_variadic_args_t tag) {
        InitAllocator((ValueTreeAllocator*)self);
        InitTreeValue((ValueTreeData*)self);
        return self;
    }

    internal static unsafe Block40Part81** SlotIdentity(Block40Part81** _Arg) {
        return _Arg;
    }

    internal static unsafe void ConstructNodeAt(ValueNodeAllocator* _Al, Block40Part81** _Ptr, Block40Part81** source) {
        ConstructNodeImpl(_Al, _Ptr, SlotIdentity(source));
    }

    /// <summary>
    /// Moves the iterator through IncrementIterator and returns it so that calls can be chained.
    /// </summary>
    internal static unsafe Block8Part19* AdvanceIterator(Block8Part19* self) {
        IncrementIterator((EightByteRecord65*)self);
        return self;
    }

    internal static unsafe ValueTreeAllocator* InitAllocator(ValueTreeAllocator* self) {
        AllocatorSelf((ValueNodeAllocator*)self);
        return self;
    }

    internal static unsafe void DiscardNilArg(ValueTree* self, NilTag tag) {
    }

    /// <summary>
    /// Despite the name, this moves to the in-order predecessor. For keys 3, 5 and 8 with root 5,
    /// the iterator goes from 8 to 5 and from 5 to 3, and stepping back from 3 climbs to the head.
    /// </summary>
    internal static unsafe EightByteRecord65* IncrementIterator(EightByteRecord65* self) {
        // The iterator's first field is the current node pointer, so it is updated in place
        // through this alias.
        Block40Part81** current = (Block40Part81**)self;
        // On the head sentinel, stepping back jumps to the node held in the head's right slot.
        if (*NilMarkerOf(*current) != 0) {
            *current = *RightLinkOf(*current);
        } else if (*NilMarkerOf(*ToNodeSlot(*current)) == 0) {
            *current = FindRightmost(*ToNodeSlot(*current));
        } else {
            // With no left subtree, it climbs while the current node is its parent's left child;
            // the first ancestor reached from a right child is the predecessor.
            Block40Part81* parent;
            while (true) {
                parent = *ParentLinkOf(*current);
                // The climb stops at the head sentinel as well, so it cannot run past the root.
                if (*NilMarkerOf(parent) != 0 || *current != *ToNodeSlot(parent)) {
                    break;
                }
                *current = parent;
            }
            // The climb never stores the sentinel into the current pointer, so this step always
            // moves to the parent. From the smallest key that parent is the head.
            if (*NilMarkerOf(*current) == 0) {
                *current = parent;
            }
        }
        return self;
    }

    internal static unsafe ValueNodeAllocator* AllocatorSelf(ValueNodeAllocator* self) {
        return self;
    }

    internal static unsafe NodeValue2** ValueSlotPassThrough(NodeValue2** _Arg) {
        return _Arg;
    }

    internal static unsafe void ReleaseValueImpl(ValueNodeAllocator* self, NodeValue2** _Ptr) {
    }

    internal static unsafe Block8Part19* IteratorPassThrough(Block8Part19* _Arg) {
        return _Arg;
    }

    internal static unsafe void ReleaseNodeImpl(ValueNodeAllocator* self, Block40Part81** _Ptr) {
    }

    /// <summary>
    /// Places one 8-byte pointer at _Ptr and copies the source link into it, but only when
    /// PlacementNew returns a non-null address.
    /// </summary>
    internal static unsafe void ConstructNodeImpl(ValueNodeAllocator* self, Block40Part81** _Ptr, Block40Part81** source) {
        Block40Part81** slot = (Block40Part81**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null) {
            *slot = *SlotIdentity(source);
        }
    }

    /// <summary>
    /// Gets the largest node count the tree may hold, by way of the allocator view of the tree.
    /// </summary>
    internal static unsafe ulong GetMaxSize(ValueTree* self) {
        return GetMaxSizeImpl(CastToAllocator((WideBlock63*)self), default(NilTag));
    }

    internal static unsafe ulong GetMaxSizeImpl(ValueTreeAllocator* self, NilTag tag) {
        return MaxSizeOfAllocator((ValueNodeAllocator*)self);
    }

    internal static unsafe ValueTreeAllocator* CastToAllocator(WideBlock63* self) {
        return CastToAllocatorBase(CastToHeadBase((ValueTreePair*)self));
    }

    internal static unsafe ValueTreeAllocator* CastToAllocatorBase(NativeBlock053* self) {
        return (ValueTreeAllocator*)self;
    }

    internal static unsafe ulong MaxSizeOfAllocator(ValueNodeAllocator* _Al) {
        return MaxAllocationCount(_Al);
    }

    /// <summary>
    /// The value equals ulong.MaxValue divided by the 40-byte node size and rounded down:
    /// 18446744073709551615 / 40 = 461168601842738790.
    /// </summary>
    internal static unsafe ulong MaxAllocationCount(ValueNodeAllocator* self) {
        return 461168601842738790ul;
    }

    /// <summary>
    /// Builds a new node holding the value through BuyNode; no lookup is performed here.
    /// </summary>
    internal static unsafe Block40Part81* FindNodeForKey(ValueTree* self, NilTag tag, NodeValue2** _Val) {
        return BuyNode((WideBlock63*)self, ValueSlotPassThrough(_Val));
    }

    internal static unsafe Block8Part19* IteratorCopy(Block8Part19* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Releases the three link slots and then frees the single 40-byte block. The release calls end
    /// in empty methods, so freeing the block is the only real effect.
    /// </summary>
    internal static unsafe void DestroyNode(WideBlock63* self, Block40Part81* _Pnode) {
        ReleaseNodeSlot(NodeAllocatorOf(self), NodeSlotIdentity(LeftSlot(_Pnode)));
        ReleaseNodeSlot(NodeAllocatorOf(self), NodeSlotIdentity(ParentSlot(_Pnode)));
        ReleaseNodeSlot(NodeAllocatorOf(self), NodeSlotIdentity(RightSlot(_Pnode)));
        DeallocateNode(NodeAllocatorOf(self), _Pnode, 1ul);
    }

    /// <summary>
    /// Copies a NodeValue2 pointer into the slot at _Ptr through two allocator layers.
    /// </summary>
    internal static unsafe void ConstructValueAt(ValueTreeAllocator* self, NodeValue2** _Ptr, NodeValue2** source) {
        ConstructValueAtSlot((ValueNodeAllocator*)self, _Ptr, ValueSlotPassThrough(source));
    }

    internal static unsafe void ConstructValueAtSlot(ValueNodeAllocator* _Al, NodeValue2** _Ptr, NodeValue2** source) {
        ConstructValueInPlace(_Al, _Ptr, ValueSlotPassThrough(source));
    }

    internal static unsafe void ConstructValueInPlace(ValueNodeAllocator* self, NodeValue2** _Ptr, NodeValue2** source) {
        // Places one 8-byte pointer and, if the placement address is non-null, copies the source
        // pointer into it; the referenced value itself is not duplicated.
        NodeValue2** slot = (NodeValue2**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null) {
            *slot = *ValueSlotPassThrough(source);
        }
    }

    /// <summary>
    /// Builds a managed GXSURFACE.Contour around the native IContour pointer and passes the bXApp
    /// flag to it unchanged.
    /// </summary>
    internal static unsafe GXSURFACE.Contour WrapContour(PRILENOR.IContour* pObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp) {
        GXSURFACE.Contour contour = new GXSURFACE.Contour(pObj, bXApp);
        return contour;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualIterators(NarrowBlock23* self, NarrowBlock23* _Right) {
        // Iterators are unequal exactly when their node pointers differ; the container each was
        // bound to is not compared.
        return !IteratorsEqual(self, _Right);
    }

    internal static unsafe NarrowBlock23* StepIteratorForward(NarrowBlock23* self) {
        StepNodeForward((EightByteRecord07*)self);
        return self;
    }

    /// <summary>
    /// Reads the node pointer from the iterator and returns the address of that node's
    /// ContourHandle slot; the iterator must not sit on the head.
    /// </summary>
    internal static unsafe ContourHandle** IteratorValueSlot(NarrowBlock23* self) {
        return ContourValueOf(*(Block40Part23**)self);
    }

    internal static unsafe void ClearTree(ContourTree* self) {
        // Frees every real node starting from the root before the head's links are reset.
        // Resetting first would lose the root and leak the whole tree.
        DestroyNodes(self, *HeadParentSlot(self));
        *HeadParentSlot(self) = *HeadSlot((WideBlock05*)self);
        *HeadLeftSlot(self) = *HeadSlot((WideBlock05*)self);
        *HeadRightSlot(self) = *HeadSlot((WideBlock05*)self);
        *TreeSizeField((WideBlock05*)self) = 0;
    }

    /// <summary>
    /// Reads the element count that insertions maintain and ClearTree sets back to zero.
    /// </summary>
    internal static unsafe ulong GetSize(ContourTree* self) {
        return (ulong)*TreeSizeSlot((WideBlock05*)self);
    }

    /// <summary>
    /// Begin binds to the node in the head's left slot. In an empty tree that slot holds the head,
    /// so begin equals end.
    /// </summary>
    internal static unsafe NarrowBlock23* MakeBeginIterator(ContourTree* self, NarrowBlock23* result) {
        // The head pointer is recorded as the iterator's owning container when the iterator is
        // initialized.
        BindIterator(result, *HeadLeftSlot(self), HeadPointer((WideBlock05*)self));
        return result;
    }

    /// <summary>
    /// End binds to the head node itself.
    /// </summary>
    internal static unsafe NarrowBlock23* MakeEndIterator(ContourTree* self, NarrowBlock23* result) {
        BindIterator(result, *HeadSlot((WideBlock05*)self), HeadPointer((WideBlock05*)self));
        return result;
    }

    /// <summary>
    /// Reads the raw IContour pointer held in the handle's first field without changing the handle.
    /// </summary>
    internal static unsafe PRILENOR.IContour* PeekContourHandle(ContourHandle* self) {
        return *(PRILENOR.IContour**)self;
    }

    internal static unsafe PRILENOR.IContour* ReadContourHandle(ContourHandle* self) {
        return *(PRILENOR.IContour**)self;
    }

    /// <summary>
    /// The stored reference is released before the field is nulled, so the pointer is still
    /// available to ReleaseContourReference.
    /// </summary>
    internal static unsafe void ClearContourSlot(ContourHandle* self) {
        ReleaseContourReference(self);
        *(PRILENOR.IContour**)self = null;
    }

    /// <summary>
    /// A null IP leaves the old pointer in place, so passing null cannot clear the handle.
    /// </summary>
    internal static unsafe void AssignContourIfNotNull(ContourHandle* self, PRILENOR.IContour* IP) {
        if (IP != null) {
            *(PRILENOR.IContour**)self = IP;
        }
    }

    internal static unsafe void NoOpContourRelease(ContourHandle* self) {
    }

    internal static unsafe Block40Part23* ReadNodeLink(EightByteRecord07* self) {
        return *(Block40Part23**)self;
    }

    /// <summary>
    /// Moves to the in-order successor; on the head sentinel the iterator stays where it is.
    /// </summary>
    internal static unsafe EightByteRecord07* StepNodeForward(EightByteRecord07* self) {
        Block40Part23** current = (Block40Part23**)self;
        if (*TreeNilMarkerOf(*current) == 0) {
            // With a right subtree, the successor is that subtree's smallest node.
            if (*TreeNilMarkerOf(*TreeRightLinkOf(*current)) == 0) {
                *current = FindSubtreeMinimum(*TreeRightLinkOf(*current));
            } else {
                // Otherwise it climbs while the current node is its parent's right child. For keys
                // 3, 5 and 8 with root 5, stepping from 3 lands on 5, and stepping from 8 climbs
                // to 5 and then to the head, which is the end position.
                Block40Part23* parent;
                while (true) {
                    parent = *TreeParentLinkOf(*current);
                    if (*TreeNilMarkerOf(parent) != 0 || *current != *TreeRightLinkOf(parent)) {
                        break;
                    }
                    *current = parent;
                }
                *current = parent;
            }
        }
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(NarrowBlock23* self, NarrowBlock23* _Right) {
        // Equality compares only the node pointers stored in the first field of each iterator.
        return *(Block40Part23**)self == *(Block40Part23**)_Right;
    }

    internal static unsafe NarrowBlock23* BindIterator(NarrowBlock23* self, Block40Part23* _Pnode, SixteenByteRecord23* _Plist) {
        InitNodeIterator((EightByteRecord07*)self, _Pnode, _Plist);
        return self;
    }

    internal static unsafe Block40Part23** HeadSlot(WideBlock05* self) {
        return (Block40Part23**)HeadPointer(self);
    }

    /// <summary>
    /// The head slot shares its address with the tree's container base, so the same pointer serves
    /// both as the head slot and as the iterator's owner.
    /// </summary>
    internal static unsafe SixteenByteRecord23* HeadPointer(WideBlock05* self) {
        return CastListBase(CastNodeAllocator((NativeBlock085*)self));
    }

    internal static unsafe ContourLess* AllocatorOfTree(WideBlock05* self) {
        return CastTreeBase((NativeBlock085*)self);
    }

    /// <summary>
    /// Frees the head sentinel block through the same release path used for ordinary nodes.
    /// </summary>
    internal static unsafe void ReleaseHead(WideBlock05* self) {
        ReleaseNodeInTree(self, *HeadSlot(self));
    }

    /// <summary>
    /// Returns the address of the node's ContourHandle pointer, which serves both as the key and as
    /// the stored value.
    /// </summary>
    internal static unsafe ContourHandle** KeyOfNode(ContourTree* self, Block40Part23* _Pnode) {
        return ValueSlotOfKey(self, NodeKeySlot(_Pnode));
    }

    /// <summary>
    /// The head's parent slot holds the root, its left slot the begin node, and its right slot the
    /// node that the predecessor step jumps to from the end.
    /// </summary>
    internal static unsafe Block40Part23** HeadParentSlot(ContourTree* self) {
        return NodeParentSlot(*GetHeadPointer((WideBlock05*)self));
    }

    internal static unsafe Block40Part23** HeadRightSlot(ContourTree* self) {
        return NodeRightSlot(*GetHeadPointer((WideBlock05*)self));
    }

    internal static unsafe Block40Part23** HeadLeftSlot(ContourTree* self) {
        return NodeLeftSlot(*GetHeadPointer((WideBlock05*)self));
    }

    /// <summary>
    /// Recursion handles right subtrees, while left children are followed by the loop, so recursion
    /// depth grows only with the number of right links on a path.
    /// </summary>
    internal static unsafe void DestroyNodes(ContourTree* self, Block40Part23* _Rootnode) {
        Block40Part23* node = _Rootnode;
        // Stops at any nil node, so an empty tree whose root slot holds the head frees nothing.
        while (*NodeIsNil(node) == 0) {
            DestroyNodes(self, *NodeRightSlot(node));
            // The left child is read before the node is freed, because reading the link after
            // DeallocateBlock would touch released memory.
            node = *NodeLeftSlot(node);
            // The value release ends in an empty method, so the ContourHandle pointer is not
            // released here; only the 40-byte block is returned.
            ReleaseSlotBlock(GetNodeAllocator((WideBlock05*)self), ValueSlotPass(NodeKeySlot(_Rootnode)));
            DeallocateBlock(GetNodeAllocator((WideBlock05*)self), _Rootnode, 1ul);
            _Rootnode = node;
        }
    }

    /// <summary>
    /// Forwards to InsertUnique, which fills the caller's result buffer with the outcome.
    /// </summary>
    internal static unsafe ContourInsertResult* CreateInserter(ContourTree* self, ContourInsertResult* result, ContourHandle** _Keyval) {
        InsertUnique(self, result, _Keyval);
        return result;
    }

    /// <summary>
    /// Wraps the lower-bound node in an iterator; when no key qualifies, that node is the head and
    /// the iterator equals end.
    /// </summary>
    internal static unsafe NarrowBlock23* LowerBoundIterator(ContourTree* self, NarrowBlock23* result, ContourHandle** _Keyval) {
        BindIterator(result, LowerBoundNode(self, _Keyval), HeadPointer((WideBlock05*)self));
        return result;
    }

    internal static unsafe ContourTree* AssignAllocator(ContourTree* self, ContourLess* _Parg) {
        InitTreeBase((WideBlock05*)self, _Parg);
        return self;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PointerLess(ContourLess* self, ContourHandle** _Left, ContourHandle** _Right) {
        return *_Left < *_Right;
    }

    internal static unsafe EightByteRecord07* InitNodeIterator(EightByteRecord07* self, Block40Part23* _Pnode, SixteenByteRecord23* _Plist) {
        *(Block40Part23**)self = _Pnode;
        // The node pointer must already be stored when the iterator base is set up with its owning
        // container.
        InitIteratorBase((_Iterator_base0*)self, (void*)_Plist);
        return self;
    }

    internal static unsafe NativeRecord232* CastNodeAllocator(NativeBlock085* self) {
        return (NativeRecord232*)self;
    }

    internal static unsafe ContourLess* CastTreeBase(NativeBlock085* self) {
        return (ContourLess*)self;
    }

    internal static unsafe SixteenByteRecord23* CastListBase(NativeRecord232* self) {
        return (SixteenByteRecord23*)self;
    }

    /// <summary>
    /// Walks left links, which are the first field of each node, down to the smallest node; the
    /// caller must pass a real node.
    /// </summary>
    internal static unsafe Block40Part23* FindSubtreeMinimum(Block40Part23* _Pnode) {
        // For a left chain 5 → 3 → nil, the loop stops at 3.
        while (*TreeNilMarkerOf(*NodeSlotAddress(_Pnode)) == 0) {
            _Pnode = *NodeSlotAddress(_Pnode);
        }
        return _Pnode;
    }

    internal static unsafe void DeallocateBlock(ContourTreeAllocator* self, Block40Part23* _Ptr, ulong _Count) {
        DeallocateBlockImpl((ContourNodeAllocator*)self, _Ptr, _Count);
    }

    internal static unsafe Block40Part23** GetHeadPointer(WideBlock05* self) {
        return (Block40Part23**)GetHeadAllocator(self);
    }

    internal static unsafe SixteenByteRecord23* GetHeadAllocator(WideBlock05* self) {
        return CastToListBase(CastToDataBase((NativeBlock085*)self));
    }

    /// <summary>
    /// The allocator view is the same address as the tree, reinterpreted through two casts.
    /// </summary>
    internal static unsafe ContourTreeAllocator* GetNodeAllocator(WideBlock05* self) {
        return CastToDeallocatorBase(CastNodeAllocator((NativeBlock085*)self));
    }

    /// <summary>
    /// Releases the link slots, which does nothing in this tree's allocator, and then frees one
    /// 40-byte block.
    /// </summary>
    internal static unsafe void ReleaseNodeInTree(WideBlock05* self, Block40Part23* _Pnode) {
        ReleaseNodeSlotBlock(GetNodeAllocator(self), NodeSlotPass(NodeLeftSlot(_Pnode)));
        ReleaseNodeSlotBlock(GetNodeAllocator(self), NodeSlotPass(NodeParentSlot(_Pnode)));
        ReleaseNodeSlotBlock(GetNodeAllocator(self), NodeSlotPass(NodeRightSlot(_Pnode)));
        DeallocateBlock(GetNodeAllocator(self), _Pnode, 1ul);
    }

    internal static unsafe ContourHandle** NodeKeySlot(Block40Part23* _Pnode) {
        return ContourValueOf(_Pnode);
    }

    internal static unsafe Block40Part23** NodeRightSlot(Block40Part23* _Pnode) {
        return TreeRightLinkOf(_Pnode);
    }

    internal static unsafe Block40Part23** NodeParentSlot(Block40Part23* _Pnode) {
        return TreeParentLinkOf(_Pnode);
    }

    internal static unsafe Block40Part23** NodeLeftSlot(Block40Part23* _Pnode) {
        return NodeSlotAddress(_Pnode);
    }

    internal static unsafe sbyte* NodeIsNil(Block40Part23* _Pnode) {
        return TreeNilMarkerOf(_Pnode);
    }

    internal static unsafe ContourHandle** ValueSlotOfKey(ContourTree* self, ContourHandle** _Val) {
        return ValueSlotIdentity2(_Val);
    }

    internal static unsafe NativeRecord232* CastToDataBase(NativeBlock085* self) {
        return (NativeRecord232*)self;
    }

    internal static unsafe SixteenByteRecord23* CastToListBase(NativeRecord232* self) {
        return (SixteenByteRecord23*)self;
    }

    internal static unsafe ContourTreeAllocator* CastToDeallocatorBase(NativeRecord232* self) {
        return (ContourTreeAllocator*)self;
    }

    internal static unsafe Block40Part23** NodeSlotAddress(Block40Part23* _Pnode) {
        return (Block40Part23**)_Pnode;
    }

    /// <summary>
    /// The 40-byte size must match AllocateTreeBlock so that allocation and release agree on the
    /// block size.
    /// </summary>
    internal static unsafe void DeallocateBlockImpl(ContourNodeAllocator* self, Block40Part23* _Ptr, ulong _Count) {
        DeallocateArray((void*)_Ptr, _Count, 40ul);
    }

    /// <summary>
    /// Creates the head sentinel; every head-slot accessor depends on this having run first.
    /// </summary>
    internal static unsafe void InitHeadNode(WideBlock05* self) {
        *HeadSlot(self) = BuyTreeHeadNode(self);
    }

    internal static unsafe Block40Part23* LeftmostNode(Block40Part23* _Pnode) {
        return FindSubtreeMinimum(_Pnode);
    }

    internal static unsafe Block40Part23* RightmostNodeOf(Block40Part23* _Pnode) {
        return SubtreeMaximum(_Pnode);
    }

    internal static unsafe sbyte* NodeColorFlag(Block40Part23* _Pnode) {
        return TreeColorFlagFrom(_Pnode);
    }

    internal static unsafe ContourHandle** ValueSlotIdentity2(ContourHandle** _Val) {
        return _Val;
    }

    /// <summary>
    /// Follows right links to the largest node under _Pnode; the predecessor step uses this on a
    /// left subtree.
    /// </summary>
    internal static unsafe Block40Part23* SubtreeMaximum(Block40Part23* _Pnode) {
        while (*TreeNilMarkerOf(*TreeRightLinkOf(_Pnode)) == 0) {
            _Pnode = *TreeRightLinkOf(_Pnode);
        }
        return _Pnode;
    }

    /// <summary>
    /// Allocates _Count nodes by reinterpreting the tree allocator as the node allocator.
    /// </summary>
    internal static unsafe Block40Part23* AllocateNodeBlock2(ContourTreeAllocator* self, ulong _Count) {
        return AllocateTreeBlock((ContourNodeAllocator*)self, _Count);
    }

    internal static unsafe Block40Part23* AllocateTreeBlock(ContourNodeAllocator* self, ulong _Count) {
        return (Block40Part23*)AllocateArray(_Count, 40ul, true);
    }

    /// <summary>
    /// Forwards to InsertTreeNode with a false flag and an empty tag and returns the caller's
    /// result buffer.
    /// </summary>
    internal static unsafe ContourInsertPosition* InsertRangeAt(ContourTree* self, ContourInsertPosition* result, ContourHandle** _Val) {
        InsertTreeNode(self, result, false, _Val, default(NilTag));
        return result;
    }

    internal static unsafe ContourHandle** ValueSlotPass(ContourHandle** _Val) {
        return _Val;
    }

    internal static unsafe void ReleaseSlotBlock(ContourTreeAllocator* self, ContourHandle** _Ptr) {
        ReleaseValueSlotBlock((ContourNodeAllocator*)self, _Ptr);
    }

    /// <summary>
    /// Same lower-bound search as FindLowerBound, ordered by handle address. With keys at addresses
    /// 0x10, 0x20 and 0x30, searching 0x25 returns the node at 0x30, and searching 0x40 returns the
    /// head.
    /// </summary>
    internal static unsafe Block40Part23* LowerBoundNode(ContourTree* self, ContourHandle** _Keyval) {
        Block40Part23* node = *HeadParentSlot(self);
        Block40Part23* bound = *GetHeadPointer((WideBlock05*)self);
        while (*NodeIsNil(node) == 0) {
            if (TreeKeyLess(self, KeyOfNode(self, node), _Keyval)) {
                node = *NodeRightSlot(node);
            } else {
                bound = node;
                node = *NodeLeftSlot(node);
            }
        }
        return bound;
    }

    internal static unsafe Block40Part23** NodeSlotPass(Block40Part23** _Val) {
        return _Val;
    }

    internal static unsafe void ReleaseNodeSlotBlock(ContourTreeAllocator* self, Block40Part23** _Ptr) {
        ReleaseNodeBlock((ContourNodeAllocator*)self, _Ptr);
    }

    /// <summary>
    /// The comparator argument is only passed through; the allocator and then the container base
    /// are initialized over the tree's memory.
    /// </summary>
    internal static unsafe NativeBlock085* ConstructPairNode(NativeBlock085* self, _One_then_variadic_args_t marker, ContourLess* _Val1, _Zero_then_variadic_args_t* tag) {
        TreeNodePassThrough(_Val1);
        ConstructNodeHead((NativeRecord232*)self, *IdentityZeroTag(tag));
        return self;
    }

    internal static unsafe void ConstructNodeSlotBlock(ContourTreeAllocator* self, Block40Part23** _Ptr, Block40Part23** source) {
        ConstructSlotImpl((ContourNodeAllocator*)self, _Ptr, NodeSlotPassThrough(source));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TreeKeyLess(ContourTree* self, ContourHandle** _Left, ContourHandle** _Right) {
        return PointerLess(CastToKeyComparator((WideBlock05*)self), _Left, _Right);
    }

    internal static unsafe ContourLess* CastToKeyComparator(WideBlock05* self) {
        return CastToKeyComparatorBase((NativeBlock085*)self);
    }

    internal static unsafe ContourLess* CastToKeyComparatorBase(NativeBlock085* self) {
        return (ContourLess*)self;
    }

    /// <summary>
    /// Releasing a value slot reaches an empty method, so the handle pointer stays as it was.
    /// </summary>
    internal static unsafe void ReleaseValueSlotBlock(ContourNodeAllocator* _Al, ContourHandle** _Ptr) {
        ReleaseValueSlotNoOp(_Al, _Ptr);
    }

    internal static unsafe void ReleaseNodeBlock(ContourNodeAllocator* _Al, Block40Part23** _Ptr) {
        ReleaseNodeSlotNoOp(_Al, _Ptr);
    }

    internal static unsafe ContourLess* TreeNodePassThrough(ContourLess* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Sets up the allocator view first and the container base second, both at the same address.
    /// </summary>
    internal static unsafe NativeRecord232* ConstructNodeHead(NativeRecord232* self, _Zero_then_variadic_args_t tag) {
        InitTreeAllocator((ContourTreeAllocator*)self);
        InitContainerBase((SixteenByteRecord23*)self);
        return self;
    }

    internal static unsafe Block40Part23** NodeSlotPassThrough(Block40Part23** _Arg) {
        return _Arg;
    }

    internal static unsafe void ConstructSlotImpl(ContourNodeAllocator* _Al, Block40Part23** _Ptr, Block40Part23** source) {
        ConstructNodeSlotInPlace(_Al, _Ptr, NodeSlotPassThrough(source));
    }

    /// <summary>
    /// Moves the iterator with IncrementNodeIterator, which steps to the predecessor, and returns
    /// the iterator.
    /// </summary>
    internal static unsafe NarrowBlock23* IncrementTreeIterator(NarrowBlock23* self) {
        IncrementNodeIterator((EightByteRecord07*)self);
        return self;
    }

    internal static unsafe ContourTreeAllocator* InitTreeAllocator(ContourTreeAllocator* self) {
        TreeAllocatorSelf((ContourNodeAllocator*)self);
        return self;
    }

    internal static unsafe void DiscardTreeArg(ContourTree* self, NilTag tag) {
    }

    /// <summary>
    /// Steps to the in-order predecessor, mirroring IncrementIterator for the contour tree's nodes.
    /// </summary>
    internal static unsafe EightByteRecord07* IncrementNodeIterator(EightByteRecord07* self) {
        Block40Part23** current = (Block40Part23**)self;
        // From the head sentinel, stepping back goes to the node held in the head's right slot.
        if (*TreeNilMarkerOf(*current) != 0) {
            *current = *TreeRightLinkOf(*current);
        } else if (*TreeNilMarkerOf(*NodeSlotAddress(*current)) == 0) {
            *current = SubtreeMaximum(*NodeSlotAddress(*current));
        } else {
            // With no left subtree, it climbs while the current node is its parent's left child;
            // from the smallest key this ends on the head.
            Block40Part23* parent;
            while (true) {
                parent = *TreeParentLinkOf(*current);
                if (*TreeNilMarkerOf(parent) != 0 || *current != *NodeSlotAddress(parent)) {
                    break;
                }
                *current = parent;
            }
            // As in IncrementIterator, the climb never stores the sentinel, so this step moves to
            // the parent.
            if (*TreeNilMarkerOf(*current) == 0) {
                *current = parent;
            }
        }
        return self;
    }

    internal static unsafe ContourNodeAllocator* TreeAllocatorSelf(ContourNodeAllocator* self) {
        return self;
    }

    internal static unsafe ContourHandle** ValueSlotIdentity(ContourHandle** _Arg) {
        return _Arg;
    }

    internal static unsafe void ReleaseValueSlotNoOp(ContourNodeAllocator* self, ContourHandle** _Ptr) {
    }

    internal static unsafe NarrowBlock23* NodePassThroughSelf(NarrowBlock23* _Arg) {
        return _Arg;
    }

    internal static unsafe void ReleaseNodeSlotNoOp(ContourNodeAllocator* self, Block40Part23** _Ptr) {
    }

    /// <summary>
    /// Places one 8-byte link at _Ptr and copies the source link into it when the placement address
    /// is non-null.
    /// </summary>
    internal static unsafe void ConstructNodeSlotInPlace(ContourNodeAllocator* self, Block40Part23** _Ptr, Block40Part23** source) {
        Block40Part23** slot = (Block40Part23**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null) {
            *slot = *NodeSlotPassThrough(source);
        }
    }

    internal static unsafe ulong GetMaxTreeSize(ContourTree* self) {
        return GetMaxTreeSizeImpl(CastToTreeAllocator((WideBlock05*)self), default(NilTag));
    }

    internal static unsafe ulong GetMaxTreeSizeImpl(ContourTreeAllocator* self, NilTag tag) {
        return MaxTreeAllocation((ContourNodeAllocator*)self);
    }

    internal static unsafe ContourTreeAllocator* CastToTreeAllocator(WideBlock05* self) {
        return CastToTreeAllocatorBase(CastToDataBase((NativeBlock085*)self));
    }

    internal static unsafe ContourTreeAllocator* CastToTreeAllocatorBase(NativeRecord232* self) {
        return (ContourTreeAllocator*)self;
    }

    internal static unsafe ulong MaxTreeAllocation(ContourNodeAllocator* _Al) {
        return MaxTreeCount(_Al);
    }

    /// <summary>
    /// The same limit as MaxAllocationCount: ulong.MaxValue divided by 40 and rounded down.
    /// </summary>
    internal static unsafe ulong MaxTreeCount(ContourNodeAllocator* self) {
        return 461168601842738790ul;
    }

    /// <summary>
    /// Builds a new node carrying the handle pointer through BuyTreeNode; no search is made.
    /// </summary>
    internal static unsafe Block40Part23* FindTreeNodeForKey(ContourTree* self, NilTag tag, ContourHandle** _Val) {
        return BuyTreeNode((WideBlock05*)self, ValueSlotIdentity(_Val));
    }

    internal static unsafe NarrowBlock23* IteratorPassThroughTree(NarrowBlock23* _Arg) {
        return _Arg;
    }

    /// <summary>
    /// Performs the same teardown as ReleaseNodeInTree: it releases the links, which has no effect,
    /// and frees one block.
    /// </summary>
    internal static unsafe void DestroyNodeInAllocator(WideBlock05* self, Block40Part23* _Pnode) {
        ReleaseNodeSlotBlock(GetNodeAllocator(self), NodeSlotPass(NodeLeftSlot(_Pnode)));
        ReleaseNodeSlotBlock(GetNodeAllocator(self), NodeSlotPass(NodeParentSlot(_Pnode)));
        ReleaseNodeSlotBlock(GetNodeAllocator(self), NodeSlotPass(NodeRightSlot(_Pnode)));
        DeallocateBlock(GetNodeAllocator(self), _Pnode, 1ul);
    }

    internal static unsafe void ConstructContourSlot(ContourTreeAllocator* self, ContourHandle** _Ptr, ContourHandle** source) {
        ConstructContourSlotAt((ContourNodeAllocator*)self, _Ptr, ValueSlotIdentity(source));
    }

    internal static unsafe void ConstructContourSlotAt(ContourNodeAllocator* _Al, ContourHandle** _Ptr, ContourHandle** source) {
        ConstructContourInPlace(_Al, _Ptr, ValueSlotIdentity(source));
    }

    /// <summary>
    /// Copies only the ContourHandle pointer into the placed 8-byte slot; the handle it points to
    /// is shared, not duplicated.
    /// </summary>
    internal static unsafe void ConstructContourInPlace(ContourNodeAllocator* self, ContourHandle** _Ptr, ContourHandle** source) {
        ContourHandle** slot = (ContourHandle**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null) {
            *slot = *ValueSlotIdentity(source);
        }
    }

    /// <summary>
    /// Creates a managed GXSURFACE.ContoursEnum over the native IEnumVARIANT pointer and passes
    /// bXApp through.
    /// </summary>
    internal static unsafe GXSURFACE.ContoursEnum WrapContoursEnumerator(IEnumVARIANT* pObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp) {
        return new GXSURFACE.ContoursEnum(pObj, bXApp);
    }

    /// <summary>
    /// Creates a managed GXSURFACE.Contours over the native collection pointer and passes bXApp
    /// through.
    /// </summary>
    internal static unsafe GXSURFACE.Contours WrapContoursCollection(PRILENOR.Contours* pObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp) {
        GXSURFACE.Contours contours = new GXSURFACE.Contours(pObj, bXApp);
        return contours;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NotEqualTreeIterators(NarrowBlock10* self, NarrowBlock10* _Right) {
        // Iterators differ exactly when ContoursIteratorsEqual reports them unequal.
        return !ContoursIteratorsEqual(self, _Right);
    }

    /// <summary>
    /// Advances with IncrementContoursIterator and returns the same iterator.
    /// </summary>
    internal static unsafe NarrowBlock10* StepTreeIteratorForward(NarrowBlock10* self) {
        IncrementContoursIterator((Block8Part38*)self);
        return self;
    }

    /// <summary>
    /// Reads the iterator's current ContoursNode and returns the address of its NativeBuffer32L
    /// slot.
    /// </summary>
    internal static unsafe NativeBuffer32L** GetTreeHeadSlot(NarrowBlock10* self) {
        return ContoursValueOf(*(ContoursNode**)self);
    }

    internal static unsafe void ResetTreeHead(ContoursTree* self) {
        // Frees the subtree under the root before the head's parent, left and right slots are
        // reset to the head and the size is set to zero. Reversing the order would lose the root
        // and leak its nodes.
        DestroyContoursNodes(self, *ContoursHeadParentSlot(self));
        *ContoursHeadParentSlot(self) = *ContoursHeadSlot((ContoursTreeBase*)self);
        *ContoursHeadLeftSlot(self) = *ContoursHeadSlot((ContoursTreeBase*)self);
        *ContoursHeadRightSlot(self) = *ContoursHeadSlot((ContoursTreeBase*)self);
        *ContoursSizeField((ContoursTreeBase*)self) = 0;
    }

    /// <summary>
    /// Returns the element count kept in the contours tree's size field.
    /// </summary>
    internal static unsafe ulong GetTreeSize(ContoursTree* self) {
        return (ulong)*ContoursSizeSlot((ContoursTreeBase*)self);
    }

    /// <summary>
    /// Binds to the node in the head's left slot, which ResetTreeHead sets to the head, so in an
    /// empty tree begin equals end.
    /// </summary>
    internal static unsafe NarrowBlock10* MakeTreeBeginIterator(ContoursTree* self, NarrowBlock10* result) {
        BindContoursIterator(result, *ContoursHeadLeftSlot(self), ContoursHeadPointer((ContoursTreeBase*)self));
        return result;
    }

    /// <summary>
    /// End iterator for the contours tree, on the head node.
    /// </summary>
    internal static unsafe NarrowBlock10* MakeTreeEndIterator(ContoursTree* self, NarrowBlock10* result) {
        BindContoursIterator(result, *ContoursHeadSlot((ContoursTreeBase*)self), ContoursHeadPointer((ContoursTreeBase*)self));
        return result;
    }

    /// <summary>
    /// Reads the native Contours pointer from the buffer's first field without changing it.
    /// </summary>
    internal static unsafe PRILENOR.Contours* PeekContoursHandle(NativeBuffer32L* self) {
        return *(PRILENOR.Contours**)self;
    }

    internal static unsafe PRILENOR.Contours* ReadContoursHandle(NativeBuffer32L* self) {
        return *(PRILENOR.Contours**)self;
    }
}
