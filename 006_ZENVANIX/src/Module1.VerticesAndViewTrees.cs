/*
 * Provides pointer-level operations for three ordered binary search trees of the same shape: a
 * value tree of Block40Part41 nodes, a key tree of Block40Part85 nodes holding VertexHandle keys,
 * and a view tree of Block40Part86 nodes. Each tree keeps a head node that serves as the nil
 * sentinel and as end(). The head's parent link is the root, and its left and right links are the
 * first and last nodes. Iterators are eight-byte records holding one node pointer, stepped forward
 * or back along child and parent links. Lookups run a lower-bound descent through a comparer, and
 * factory methods wrap native vertex and view pointers in managed objects.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NativeInterop;

internal unsafe partial class Module1
{
    /// <summary>
    /// Releases one node. The three FreeLinkSlot calls end in the empty NoopDeallocateLink, so only
    /// ReleaseNodes, with a count of 1, acts on memory. No link of the tree is repaired here, so
    /// the node must already be unlinked.
    /// </summary>
    static internal void EraseSubtree(WideBlock23* tree, Block40Part41* node)
    {
        FreeLinkSlot(GetAllocatorRef(tree), LinkSlotIdentity(LeftLinkSlot(node)));
        FreeLinkSlot(GetAllocatorRef(tree), LinkSlotIdentity(ParentLinkSlot(node)));
        FreeLinkSlot(GetAllocatorRef(tree), LinkSlotIdentity(RightLinkSlot(node)));
        ReleaseNodes(GetAllocatorRef(tree), node, 1ul);
    }

    static internal TreeValue** NodeValuePtr(Block40Part41* node)
    {
        return NodeValueSlot(node);
    }

    static internal Block40Part41** RightLinkSlot(Block40Part41* node)
    {
        return RightLinkPtr(node);
    }

    static internal Block40Part41** ParentLinkSlot(Block40Part41* node)
    {
        return ParentLinkPtr(node);
    }

    /// <summary>
    /// The left link is the node's first field, so the node address is also the address of its
    /// left-child pointer.
    /// </summary>
    static internal Block40Part41** LeftLinkSlot(Block40Part41* node)
    {
        return NodeAsLinkSlot(node);
    }

    /// <summary>
    /// Returns the byte that marks the head sentinel; the loops in this class treat any nonzero
    /// value as nil and stop there.
    /// </summary>
    static internal sbyte* NodeNilFlag(Block40Part41* node)
    {
        return NodeIsNilPtr(node);
    }

    /// <summary>
    /// Returns the pointer it was given and ignores the tree argument.
    /// </summary>
    static internal TreeValue** CopyValue(TreeContainer2* tree, TreeValue** value)
    {
        return ValueIdentity(value);
    }

    /// <summary>
    /// The allocator reference, head record and base proxy all start at the block's first byte, so
    /// these casts only retype the same address.
    /// </summary>
    static internal NativeBlock013* AsBaseProxy(NativeBlock103* block)
    {
        return (NativeBlock013*)block;
    }

    static internal SixteenByteRecord41* AsHeadBase(NativeBlock013* block)
    {
        return (SixteenByteRecord41*)block;
    }

    static internal AllocatorRef* AsAllocatorRef(NativeBlock013* block)
    {
        return (AllocatorRef*)block;
    }

    static internal Block40Part41** NodeAsLinkSlot(Block40Part41* node)
    {
        return (Block40Part41**)node;
    }

    /// <summary>
    /// Passes count and the 40-byte node size to FreeBlock, matching AllocateNodeBlock; the
    /// allocator argument is ignored.
    /// </summary>
    static internal void FreeNodes(NodeAllocator3* allocator, Block40Part41* ptr, ulong count)
    {
        FreeBlock((void*)ptr, count, 40ul);
    }

    /// <summary>
    /// Overwrites the tree's head slot with the node returned by BuyHeadNode; the previous pointer
    /// is not released here.
    /// </summary>
    static internal void ResetNodeCount(WideBlock23* tree)
    {
        *HeadNodeSlot(tree) = BuyHeadNode(tree);
    }

    static internal Block40Part41* GetLeftmostNode(Block40Part41* node)
    {
        return FindLeftmostNode(node);
    }

    static internal Block40Part41* GetRightmostNode(Block40Part41* node)
    {
        return FindRightmost(node);
    }

    static internal sbyte* NodeHeadFlag(Block40Part41* node)
    {
        return NodeHeadFlagPtr(node);
    }

    static internal TreeValue** ValueIdentity(TreeValue** value)
    {
        return value;
    }

    /// <summary>
    /// Walks right links until the next right child is nil, giving the largest node of the subtree.
    /// Example: root 20 with right child 30, whose right link is nil, gives 30. If the start node's
    /// right child is nil, the start node itself is returned.
    /// </summary>
    static internal Block40Part41* FindRightmost(Block40Part41* node)
    {
        while (*NodeIsNilPtr(*RightLinkPtr(node)) == 0)
        {
            node = *RightLinkPtr(node);
        }
        return node;
    }

    /// <summary>
    /// Retypes the allocator reference and requests count nodes of 40 bytes each; the true flag is
    /// passed to AllocateBlock unchanged.
    /// </summary>
    static internal Block40Part41* AllocateNodes(AllocatorRef* allocator, ulong count)
    {
        return AllocateNodeBlock((NodeAllocator3*)allocator, count);
    }

    static internal Block40Part41* AllocateNodeBlock(NodeAllocator3* allocator, ulong count)
    {
        return (Block40Part41*)AllocateBlock(count, 40ul, true);
    }

    /// <summary>
    /// InsertValueImpl fills result in place. The false flag and default NilTag are fixed for every
    /// call, and result is returned so that calls can chain.
    /// </summary>
    static internal InsertResult* InsertValueAt(TreeContainer2* tree, InsertResult* result, TreeValue** value)
    {
        InsertValueImpl(tree, result, false, value, default(NilTag));
        return result;
    }

    static internal TreeValue** ValueCopyRef(TreeValue** value)
    {
        return value;
    }

    static internal void DeallocateValue(AllocatorRef* allocator, TreeValue** ptr)
    {
        DeallocateValueSlot((NodeAllocator3*)allocator, ptr);
    }

    /// <summary>
    /// Lower-bound search. Each node whose key is not less than key becomes the new bound and the
    /// walk goes left; otherwise it goes right. Example with root 20, left 10, right 30 and key 20:
    /// 20 is not less, so bound becomes 20 and the walk moves to 10. 10 is less, so the walk moves
    /// right to nil, and the result is 20.
    /// </summary>
    static internal Block40Part41* LowerBoundNode(TreeContainer2* tree, TreeValue** key)
    {
        Block40Part41* node = *TreeRootSlot(tree);
        // The head stands for end(), so it is returned when every key is less than key. For
        // example, a key of 35 in the tree above never sets bound.
        Block40Part41* bound = *TreeHeadSlot((WideBlock23*)tree);
        while (*NodeNilFlag(node) == 0)
        {
            if (KeyLessThan(tree, KeyOfValueNode(tree, node), key))
            {
                node = *RightLinkSlot(node);
            }
            else
            {
                bound = node;
                node = *LeftLinkSlot(node);
            }
        }
        return bound;
    }

    static internal Block40Part41** LinkSlotIdentity(Block40Part41** value)
    {
        return value;
    }

    /// <summary>
    /// DeallocateLinkSlot ends in NoopDeallocateLink, so this call changes nothing.
    /// </summary>
    static internal void FreeLinkSlot(AllocatorRef* allocator, Block40Part41** ptr)
    {
        DeallocateLinkSlot((NodeAllocator3*)allocator, ptr);
    }

    /// <summary>
    /// The comparer passes through ComparerIdentity and is not stored. Initialisation is done by
    /// InitHeadBase on the same address.
    /// </summary>
    static internal NativeBlock103* ConstructAllocatorPair(NativeBlock103* pair, _One_then_variadic_args_t tag, ValueComparer* comparer, _Zero_then_variadic_args_t* zeroTag)
    {
        ComparerIdentity(comparer);
        InitHeadBase((NativeBlock013*)pair, *IdentityZeroTag(zeroTag));
        return pair;
    }

    /// <summary>
    /// Writes a copy of the pointer at source into the slot at ptr through AllocateLinkSlot and
    /// AllocateLinkCopy.
    /// </summary>
    static internal void CopyLinkSlot(AllocatorRef* allocator, Block40Part41** ptr, Block40Part41** source)
    {
        AllocateLinkSlot((NodeAllocator3*)allocator, ptr, LinkSlotCopy(source));
    }

    /// <summary>
    /// Runs CompareValues on the comparer that starts at the tree's address. LowerBoundNode moves
    /// right only when this returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool KeyLessThan(TreeContainer2* tree, TreeValue** left, TreeValue** right)
    {
        return CompareValues(AsValueComparer((WideBlock23*)tree), left, right);
    }

    static internal ValueComparer* AsValueComparer(WideBlock23* tree)
    {
        return AsComparerBase((NativeBlock103*)tree);
    }

    static internal ValueComparer* AsComparerBase(NativeBlock103* block)
    {
        return (ValueComparer*)block;
    }

    static internal void DeallocateValueSlot(NodeAllocator3* allocator, TreeValue** ptr)
    {
        NoopDeallocateValue(allocator, ptr);
    }

    static internal void DeallocateLinkSlot(NodeAllocator3* allocator, Block40Part41** ptr)
    {
        NoopDeallocateLink(allocator, ptr);
    }

    static internal ValueComparer* ComparerIdentity(ValueComparer* comparer)
    {
        return comparer;
    }

    /// <summary>
    /// Both initialisers run on the same address, the allocator first and then the container proxy;
    /// the tag is not read.
    /// </summary>
    static internal NativeBlock013* InitHeadBase(NativeBlock013* block, _Zero_then_variadic_args_t tag)
    {
        InitAllocatorRef((AllocatorRef*)block);
        InitContainerProxy((SixteenByteRecord41*)block);
        return block;
    }

    static internal Block40Part41** LinkSlotCopy(Block40Part41** value)
    {
        return value;
    }

    static internal void AllocateLinkSlot(NodeAllocator3* allocator, Block40Part41** ptr, Block40Part41** source)
    {
        AllocateLinkCopy(allocator, ptr, LinkSlotCopy(source));
    }

    /// <summary>
    /// Steps the iterator once through AdvanceIterator, which moves it to the predecessor node,
    /// before returning it.
    /// </summary>
    static internal NarrowBlock41* InitIteratorBase(NarrowBlock41* iterator)
    {
        AdvanceIterator((EightByteRecord25*)iterator);
        return iterator;
    }

    static internal AllocatorRef* InitAllocatorRef(AllocatorRef* allocator)
    {
        AllocatorIdentity((NodeAllocator3*)allocator);
        return allocator;
    }

    static internal void NoopInit(TreeContainer2* tree, NilTag tag)
    {
    }

    /// <summary>
    /// Moves the iterator to the in-order predecessor. From the head it goes to the head's right
    /// link, the last node. With a real left subtree it takes that subtree's rightmost node.
    /// Otherwise it climbs while the current node is its parent's left child.
    /// </summary>
    static internal EightByteRecord25* AdvanceIterator(EightByteRecord25* iterator)
    {
        Block40Part41** current = (Block40Part41**)iterator;
        if (*NodeIsNilPtr(*current) != 0)
        {
            *current = *RightLinkPtr(*current);
        }
        else if (*NodeIsNilPtr(*NodeAsLinkSlot(*current)) == 0)
        {
            *current = FindRightmost(*NodeAsLinkSlot(*current));
        }
        else
        {
            Block40Part41* next;
            while (true)
            {
                // Example: from the smallest node, the climb goes up left links to the root. The
                // root's parent is the head, so the loop stops with current at the root and next
                // at the head.
                next = *ParentLinkPtr(*current);
                if (*NodeIsNilPtr(next) != 0 || *current != *NodeAsLinkSlot(next))
                {
                    break;
                }
                *current = next;
            }
            // After the climb, current moves to next. That is the parent when the climb met a
            // right child, or the head when it reached the root, so stepping back from the first
            // node reaches end.
            if (*NodeIsNilPtr(*current) == 0)
            {
                *current = next;
            }
        }
        return iterator;
    }

    static internal NodeAllocator3* AllocatorIdentity(NodeAllocator3* allocator)
    {
        return allocator;
    }

    static internal TreeValue** ValueIdentityRef(TreeValue** value)
    {
        return value;
    }

    static internal void NoopDeallocateValue(NodeAllocator3* allocator, TreeValue** ptr)
    {
    }

    static internal NarrowBlock41* IteratorIdentity(NarrowBlock41* iterator)
    {
        return iterator;
    }

    static internal void NoopDeallocateLink(NodeAllocator3* allocator, Block40Part41** ptr)
    {
    }

    /// <summary>
    /// PlacementNew with size 8 gives the place to build one pointer at ptr. When it yields null
    /// nothing is written; otherwise the pointer stored at source is copied in.
    /// </summary>
    static internal void AllocateLinkCopy(NodeAllocator3* allocator, Block40Part41** ptr, Block40Part41** source)
    {
        Block40Part41** slot = (Block40Part41**)PlacementNew(8ul, (void*)ptr);
        if (slot != null)
        {
            *slot = *LinkSlotCopy(source);
        }
    }

    /// <summary>
    /// Follows the tree's allocator base down to MaxAllocationCount, so the limit is a fixed count
    /// that does not depend on the tree's contents.
    /// </summary>
    static internal ulong MaxSize(TreeContainer2* tree)
    {
        return MaxSizeOf(AsAllocatorOf((WideBlock23*)tree), default(NilTag));
    }

    static internal ulong MaxSizeOf(AllocatorRef* allocator, NilTag tag)
    {
        return AllocatorMaxSize((NodeAllocator3*)allocator);
    }

    static internal AllocatorRef* AsAllocatorOf(WideBlock23* tree)
    {
        return AsAllocatorPtr(AsBaseProxy((NativeBlock103*)tree));
    }

    static internal AllocatorRef* AsAllocatorPtr(NativeBlock013* block)
    {
        return (AllocatorRef*)block;
    }

    static internal ulong AllocatorMaxSize(NodeAllocator3* allocator)
    {
        return MaxAllocationCount(allocator);
    }

    /// <summary>
    /// Returns the same fixed count whatever allocator is passed.
    /// </summary>
    static internal ulong MaxAllocationCount(NodeAllocator3* allocator)
    {
        return 461168601842738790ul;
    }

    /// <summary>
    /// BuyValueNode receives the value pointer unchanged; the tag argument is ignored.
    /// </summary>
    static internal Block40Part41* CreateValueNode(TreeContainer2* tree, NilTag tag, TreeValue** value)
    {
        return BuyValueNode((WideBlock23*)tree, ValueIdentityRef(value));
    }

    static internal NarrowBlock41* IteratorCopy(NarrowBlock41* iterator)
    {
        return iterator;
    }

    /// <summary>
    /// Same steps as EraseSubtree: the link frees do nothing, and ReleaseNodes frees the single
    /// node.
    /// </summary>
    static internal void EraseSubtreeNodes(WideBlock23* tree, Block40Part41* node)
    {
        FreeLinkSlot(GetAllocatorRef(tree), LinkSlotIdentity(LeftLinkSlot(node)));
        FreeLinkSlot(GetAllocatorRef(tree), LinkSlotIdentity(ParentLinkSlot(node)));
        FreeLinkSlot(GetAllocatorRef(tree), LinkSlotIdentity(RightLinkSlot(node)));
        ReleaseNodes(GetAllocatorRef(tree), node, 1ul);
    }

    static internal void AllocateValueSlot(AllocatorRef* allocator, TreeValue** ptr, TreeValue** source)
    {
        AllocateValueSlotAt((NodeAllocator3*)allocator, ptr, ValueIdentityRef(source));
    }

    static internal void AllocateValueSlotAt(NodeAllocator3* allocator, TreeValue** ptr, TreeValue** source)
    {
        AllocateValueCopy(allocator, ptr, ValueIdentityRef(source));
    }

    /// <summary>
    /// Copies the value pointer at source into the eight-byte slot at ptr, but only when
    /// PlacementNew returns a non-null place.
    /// </summary>
    static internal void AllocateValueCopy(NodeAllocator3* allocator, TreeValue** ptr, TreeValue** source)
    {
        TreeValue** slot = (TreeValue**)PlacementNew(8ul, (void*)ptr);
        if (slot != null)
        {
            *slot = *ValueIdentityRef(source);
        }
    }

    /// <summary>
    /// Builds a new wrapper around the native enumerator pointer with bXApp passed unchanged; the
    /// default assignment is replaced at once.
    /// </summary>
    static internal ZENVANIX.VerticesEnum CreateVerticesEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.VerticesEnum verticesEnum = default(ZENVANIX.VerticesEnum);
        verticesEnum = new ZENVANIX.VerticesEnum(pObj, bXApp);

        return verticesEnum;
    }

    static internal ZENVANIX.Vertices CreateVertices(PRILENOR.Vertices* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.Vertices VertexNew = default;
        VertexNew = new ZENVANIX.Vertices(pObj, bXApp);
        return VertexNew;
    }

    /// <summary>
    /// Negates IteratorsEqual, which compares the node pointers held by the two iterators.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool NotEqualIterators(Block8Part23* _Left, Block8Part23* _Right)
    {
        int result;
        if (!IteratorsEqual(_Left, _Right))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result != 0;
    }

    /// <summary>
    /// Steps to the in-order successor through AdvanceHeadNode.
    /// </summary>
    static internal Block8Part23* AdvanceIteratorV(Block8Part23* iterator)
    {
        AdvanceHeadNode((EightByteRecord69*)iterator);
        return iterator;
    }

    /// <summary>
    /// An iterator's first eight bytes hold its node pointer, and this returns that node's key
    /// slot, so the iterator must not be at end.
    /// </summary>
    static internal VertexHandle** IteratorKeyPtr(Block8Part23* iterator)
    {
        return TreeNodeKeySlot(*(Block40Part85**)iterator);
    }

    /// <summary>
    /// Frees every node under the root, then restores the empty-tree shape: the head's parent, left
    /// and right links all point back to the head, and the size is zero. The erase must come first,
    /// because it reads the root from the head's parent slot, which the next lines overwrite.
    /// </summary>
    static internal void ResetTreeState(KeyedTree* tree)
    {
        EraseNodeTree(tree, *HeadParentSlot(tree));
        *HeadParentSlot(tree) = *HeadLinkSlot((WideBlock67*)tree);
        *HeadLeftSlot(tree) = *HeadLinkSlot((WideBlock67*)tree);
        *HeadRightSlot(tree) = *HeadLinkSlot((WideBlock67*)tree);
        *TreeSizeRef((WideBlock67*)tree) = 0;
    }

    /// <summary>
    /// Reads the stored element count rather than walking the nodes, so the cost is constant.
    /// </summary>
    static internal ulong TreeSizeOf(KeyedTree* tree)
    {
        return (ulong)*TreeSizeSlot((WideBlock67*)tree);
    }

    /// <summary>
    /// Begin is built from the head's left link, and end from the head that HeadLinkSlot returns.
    /// Iteration runs until the two compare equal.
    /// </summary>
    static internal Block8Part23* BeginIterator(KeyedTree* tree, Block8Part23* result)
    {
        MakeIterator(result, *HeadLeftSlot(tree), ComparerOf((WideBlock67*)tree));
        return result;
    }

    /// <summary>
    /// The end iterator is the head node. Advancing past the last node reaches it.
    /// </summary>
    static internal Block8Part23* EndIterator(KeyedTree* tree, Block8Part23* result)
    {
        MakeIterator(result, *HeadLinkSlot((WideBlock67*)tree), ComparerOf((WideBlock67*)tree));
        return result;
    }

    /// <summary>
    /// Reads the native pointer stored in the handle's first eight bytes without changing the
    /// handle; VertexHandleCopy does the same.
    /// </summary>
    static internal PRILENOR.Vertices* VertexHandleValue(VertexHandle* handle)
    {
        return *(PRILENOR.Vertices**)handle;
    }

    static internal PRILENOR.Vertices* VertexHandleCopy(VertexHandle* handle)
    {
        return *(PRILENOR.Vertices**)handle;
    }

    /// <summary>
    /// ReleaseVertexHandle runs while the handle still holds the old pointer; the handle is null
    /// afterwards.
    /// </summary>
    static internal void ResetVertexHandle(VertexHandle* handle)
    {
        ReleaseVertexHandle(handle);
        *(PRILENOR.Vertices**)handle = null;
    }

    /// <summary>
    /// A null argument leaves the handle's current pointer in place rather than clearing it.
    /// </summary>
    static internal void AssignVertexHandle(VertexHandle* handle, PRILENOR.Vertices* vertices)
    {
        if (vertices != null)
        {
            *(PRILENOR.Vertices**)handle = vertices;
        }
    }

    static internal void NoopVertexHandle(VertexHandle* handle)
    {
    }

    static internal Block40Part85* HeadNodeOf(EightByteRecord69* record)
    {
        return *(Block40Part85**)record;
    }

    /// <summary>
    /// Moves the iterator to the in-order successor. A real node with a right subtree goes to that
    /// subtree's minimum. Otherwise the walk climbs while current is its parent's right child, then
    /// takes the parent. At the head the iterator does not move.
    /// </summary>
    static internal EightByteRecord69* AdvanceHeadNode(EightByteRecord69* record)
    {
        Block40Part85** current = (Block40Part85**)record;
        if (*TreeNodeIsNil(*current) == 0)
        {
            if (*TreeNodeIsNil(*TreeNodeRightPtr(*current)) == 0)
            {
                *current = MinimumNode(*TreeNodeRightPtr(*current));
            }
            else
            {
                Block40Part85* next;
                while (true)
                {
                    // Example: from the largest node, every step up comes from a right child until
                    // the root, whose parent is the head. The loop stops there, and current
                    // becomes the head, which is end().
                    next = *TreeNodeParentPtr(*current);
                    if (*TreeNodeIsNil(next) != 0 || *current != *TreeNodeRightPtr(next))
                    {
                        break;
                    }
                    *current = next;
                }
                *current = next;
            }
        }
        return record;
    }

    /// <summary>
    /// True only when both records point at the same node.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool IteratorsEqual(Block8Part23* left, Block8Part23* right)
    {
        return *(Block40Part85**)left == *(Block40Part85**)right;
    }

    /// <summary>
    /// Stores the node pointer, then attaches the iterator to list through InitIteratorBase.
    /// </summary>
    static internal Block8Part23* MakeIterator(Block8Part23* iterator, Block40Part85* node, NodeList2* list)
    {
        InitHeadNode((EightByteRecord69*)iterator, node, list);
        return iterator;
    }

    /// <summary>
    /// The head pointer sits at the container's first byte, so the container address, retyped,
    /// addresses the head slot.
    /// </summary>
    static internal Block40Part85** HeadLinkSlot(WideBlock67* tree)
    {
        return (Block40Part85**)ComparerOf(tree);
    }

    /// <summary>
    /// Returns the tree address itself, retyped as NodeList2; MakeIterator receives it as the
    /// owning list.
    /// </summary>
    static internal NodeList2* ComparerOf(WideBlock67* tree)
    {
        return AsListBase(AsBaseTyped((ListBase*)tree));
    }

    static internal KeyComparer* NodeAllocatorOf(WideBlock67* tree)
    {
        return AsComparerTyped((ListBase*)tree);
    }

    /// <summary>
    /// Frees only the head node itself, through EraseSubtreeAlt; the tree is not walked.
    /// </summary>
    static internal void ClearTree(WideBlock67* tree)
    {
        EraseSubtreeAlt(tree, *HeadLinkSlot(tree));
    }

    static internal VertexHandle** KeyOfNode(KeyedTree* tree, Block40Part85* node)
    {
        return KeyIdentity(tree, NodeKeyOf(node));
    }

    /// <summary>
    /// The head's parent, left and right slots hold the root, the leftmost node and the rightmost
    /// node.
    /// </summary>
    static internal Block40Part85** HeadParentSlot(KeyedTree* tree)
    {
        return NodeParentSlot(*HeadLinkPtr((WideBlock67*)tree));
    }

    static internal Block40Part85** HeadRightSlot(KeyedTree* tree)
    {
        return NodeRightSlot(*HeadLinkPtr((WideBlock67*)tree));
    }

    static internal Block40Part85** HeadLeftSlot(KeyedTree* tree)
    {
        return NodeLeftSlot(*HeadLinkPtr((WideBlock67*)tree));
    }

    /// <summary>
    /// Releases the subtree at rootNode. The right subtree is erased recursively and the left one
    /// in the loop, so recursion goes deeper only along right links. For each node, the key destroy
    /// does nothing and the 40-byte block is freed. Passing the head returns at once, because its
    /// nil flag is set.
    /// </summary>
    static internal void EraseNodeTree(KeyedTree* tree, Block40Part85* rootNode)
    {
        Block40Part85* next = rootNode;
        while (*NodeIsNilFlag(next) == 0)
        {
            EraseNodeTree(tree, *NodeRightSlot(next));
            // The left child is read before the node is freed, since the node's links cannot be
            // read afterwards.
            next = *NodeLeftSlot(next);
            DeallocateKey(NodeAllocatorRef((WideBlock67*)tree), KeyIdentityRef(NodeKeyOf(rootNode)));
            FreeNodeBlock(NodeAllocatorRef((WideBlock67*)tree), rootNode, 1ul);
            rootNode = next;
        }
    }

    /// <summary>
    /// InsertKeyHintImpl fills result in place, with the key pointer passed through.
    /// </summary>
    static internal RecordBlock079* InsertHintAt(KeyedTree* tree, RecordBlock079* result, VertexHandle** key)
    {
        InsertKeyHintImpl(tree, result, key);
        return result;
    }

    /// <summary>
    /// Builds an iterator at the lower bound of key: the first node whose handle is not below key,
    /// or end when there is none. The node found may hold a larger key.
    /// </summary>
    static internal Block8Part23* FindIterator(KeyedTree* tree, Block8Part23* result, VertexHandle** key)
    {
        MakeIterator(result, LowerBoundKey(tree, key), ComparerOf((WideBlock67*)tree));
        return result;
    }

    static internal KeyedTree* AssignComparer(KeyedTree* tree, KeyComparer* comparer)
    {
        AssignTreeComparer((WideBlock67*)tree, comparer);
        return tree;
    }

    /// <summary>
    /// Orders handles by the address stored in them, compared as unsigned 64-bit values; the
    /// comparer argument is unused. Example: 0x1000 against 0x2000 is true and the reverse is
    /// false. Two equal addresses are false both ways, so they count as the same key.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool CompareVertexHandles(KeyComparer* comparer, VertexHandle** _Left, VertexHandle** _Right)
    {
        bool result = default;
        if ((ulong)*_Left < (ulong)*_Right)
        {
            result = 1 != 0;
        }
        else
        {
            result = 0 != 0;
        }

        return result;
    }

    /// <summary>
    /// The node is written before InitIteratorBase, so the record already names its node when it is
    /// attached to list.
    /// </summary>
    static internal EightByteRecord69* InitHeadNode(EightByteRecord69* record, Block40Part85* node, NodeList2* list)
    {
        *(Block40Part85**)record = node;
        InitIteratorBase((_Iterator_base0*)record, (void*)list);
        return record;
    }

    static internal NativeBlock057* AsBaseTyped(ListBase* list)
    {
        return (NativeBlock057*)list;
    }

    static internal KeyComparer* AsComparerTyped(ListBase* list)
    {
        return (KeyComparer*)list;
    }

    static internal NodeList2* AsListBase(NativeBlock057* block)
    {
        return (NodeList2*)block;
    }

    /// <summary>
    /// Follows left links to the smallest node of the subtree. It returns the start node itself
    /// when that node's left child is nil.
    /// </summary>
    static internal Block40Part85* MinimumNode(Block40Part85* node)
    {
        while (*TreeNodeIsNil(*NodeLeftLinkSlot(node)) == 0)
        {
            node = *NodeLeftLinkSlot(node);
        }
        return node;
    }

    /// <summary>
    /// Frees count nodes of 40 bytes through FreeNodeBlockAlt, which ignores the allocator.
    /// </summary>
    static internal void FreeNodeBlock(NodeAllocatorBase3* allocator, Block40Part85* ptr, ulong count)
    {
        FreeNodeBlockAlt((NodeAllocatorCore*)allocator, ptr, count);
    }

    /// <summary>
    /// Reaches the same address as HeadLinkSlot, through the list-base casts.
    /// </summary>
    static internal Block40Part85** HeadLinkPtr(WideBlock67* tree)
    {
        return (Block40Part85**)AsTreeNodeList(tree);
    }

    static internal NodeList2* AsTreeNodeList(WideBlock67* tree)
    {
        return AsListNodeBase(AsListBaseRef((ListBase*)tree));
    }

    static internal NodeAllocatorBase3* NodeAllocatorRef(WideBlock67* tree)
    {
        return AsNodeAllocatorBase(AsBaseTyped((ListBase*)tree));
    }

    /// <summary>
    /// Frees just the given node. The three link frees end in the empty NoopDeallocateNodeLink.
    /// </summary>
    static internal void EraseSubtreeAlt(WideBlock67* tree, Block40Part85* node)
    {
        FreeNodeLink(NodeAllocatorRef(tree), NodeLinkIdentity(NodeLeftSlot(node)));
        FreeNodeLink(NodeAllocatorRef(tree), NodeLinkIdentity(NodeParentSlot(node)));
        FreeNodeLink(NodeAllocatorRef(tree), NodeLinkIdentity(NodeRightSlot(node)));
        FreeNodeBlock(NodeAllocatorRef(tree), node, 1ul);
    }

    static internal VertexHandle** NodeKeyOf(Block40Part85* node)
    {
        return TreeNodeKeySlot(node);
    }

    static internal Block40Part85** NodeRightSlot(Block40Part85* node)
    {
        return TreeNodeRightPtr(node);
    }

    static internal Block40Part85** NodeParentSlot(Block40Part85* node)
    {
        return TreeNodeParentPtr(node);
    }

    static internal Block40Part85** NodeLeftSlot(Block40Part85* node)
    {
        return NodeLeftLinkSlot(node);
    }

    static internal sbyte* NodeIsNilFlag(Block40Part85* node)
    {
        return TreeNodeIsNil(node);
    }

    static internal VertexHandle** KeyIdentity(KeyedTree* tree, VertexHandle** value)
    {
        return KeyCopy(value);
    }

    static internal NativeBlock057* AsListBaseRef(ListBase* list)
    {
        return (NativeBlock057*)list;
    }

    static internal NodeList2* AsListNodeBase(NativeBlock057* block)
    {
        return (NodeList2*)block;
    }

    static internal NodeAllocatorBase3* AsNodeAllocatorBase(NativeBlock057* block)
    {
        return (NodeAllocatorBase3*)block;
    }

    /// <summary>
    /// The left link is at offset zero, as for Block40Part41 nodes.
    /// </summary>
    static internal Block40Part85** NodeLeftLinkSlot(Block40Part85* node)
    {
        return (Block40Part85**)node;
    }

    static internal void FreeNodeBlockAlt(NodeAllocatorCore* allocator, Block40Part85* ptr, ulong count)
    {
        FreeBlock((void*)ptr, count, 40ul);
    }

    /// <summary>
    /// Overwrites the head slot with the node from BuyTreeHeadNode; the previous pointer is not
    /// released here.
    /// </summary>
    static internal void ResetTreeNodeCount(WideBlock67* tree)
    {
        *HeadLinkSlot(tree) = BuyTreeHeadNode(tree);
    }

    static internal Block40Part85* NodeMinimum(Block40Part85* node)
    {
        return MinimumNode(node);
    }

    static internal Block40Part85* NodeRightmost(Block40Part85* node)
    {
        return NodeRightmostImpl(node);
    }

    static internal sbyte* NodeHeadFlag(Block40Part85* node)
    {
        return TreeNodeHeadFlagPtr(node);
    }

    static internal VertexHandle** KeyCopy(VertexHandle** value)
    {
        return value;
    }

    /// <summary>
    /// Follows right links until the next one is nil. As in FindRightmost, the start node must be
    /// real.
    /// </summary>
    static internal Block40Part85* NodeRightmostImpl(Block40Part85* node)
    {
        while (*TreeNodeIsNil(*TreeNodeRightPtr(node)) == 0)
        {
            node = *TreeNodeRightPtr(node);
        }
        return node;
    }

    static internal Block40Part85* AllocateTreeNodes(NodeAllocatorBase3* allocator, ulong count)
    {
        return AllocateTreeNodeBlock((NodeAllocatorCore*)allocator, count);
    }

    static internal Block40Part85* AllocateTreeNodeBlock(NodeAllocatorCore* allocator, ulong count)
    {
        return (Block40Part85*)AllocateBlock(count, 40ul, true);
    }

    /// <summary>
    /// InsertKeyImpl fills result; false and a default NilTag are fixed for every call.
    /// </summary>
    static internal RecordBlock078* InsertNodeAt(KeyedTree* tree, RecordBlock078* result, VertexHandle** value)
    {
        InsertKeyImpl(tree, result, false, value, default(NilTag));
        return result;
    }

    static internal VertexHandle** KeyIdentityRef(VertexHandle** value)
    {
        return value;
    }

    static internal void DeallocateKey(NodeAllocatorBase3* allocator, VertexHandle** ptr)
    {
        DeallocateKeySlot((NodeAllocatorCore*)allocator, ptr);
    }

    /// <summary>
    /// Same lower-bound descent as LowerBoundNode, but using CompareKeys, so keys are ordered by
    /// handle address. Example with root 0x2000, left child 0x1000 and key 0x1800: the root is not
    /// less, so bound becomes 0x2000 and the walk goes left. 0x1000 is less, so the walk goes right
    /// to nil, and the result is 0x2000.
    /// </summary>
    static internal Block40Part85* LowerBoundKey(KeyedTree* tree, VertexHandle** key)
    {
        // The root is the head's parent. In an empty tree that is the head itself, so the loop is
        // skipped and end is returned.
        Block40Part85* node = *HeadParentSlot(tree);
        Block40Part85* bound = *HeadLinkPtr((WideBlock67*)tree);
        while (*NodeIsNilFlag(node) == 0)
        {
            if (CompareKeys(tree, KeyOfNode(tree, node), key))
            {
                node = *NodeRightSlot(node);
            }
            else
            {
                bound = node;
                node = *NodeLeftSlot(node);
            }
        }
        return bound;
    }

    static internal Block40Part85** NodeLinkIdentity(Block40Part85** value)
    {
        return value;
    }

    static internal void FreeNodeLink(NodeAllocatorBase3* allocator, Block40Part85** ptr)
    {
        DeallocateNodeLinkSlot((NodeAllocatorCore*)allocator, ptr);
    }

    /// <summary>
    /// The comparer is not stored; InitListBase builds the allocator and the node list on the same
    /// address.
    /// </summary>
    static internal ListBase* ConstructListBase(ListBase* list, _One_then_variadic_args_t tag, KeyComparer* comparer, _Zero_then_variadic_args_t* zeroTag)
    {
        ComparerIdentityRef(comparer);
        InitListBase((NativeBlock057*)list, *IdentityZeroTag(zeroTag));
        return list;
    }

    static internal void CopyNodeLink(NodeAllocatorBase3* allocator, Block40Part85** ptr, Block40Part85** source)
    {
        AllocateNodeLink((NodeAllocatorCore*)allocator, ptr, NodeLinkCopy(source));
    }

    /// <summary>
    /// Passes the comparer located at the tree's address, but CompareVertexHandles ignores it and
    /// compares addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool CompareKeys(KeyedTree* tree, VertexHandle** left, VertexHandle** right)
    {
        return CompareVertexHandles(AsComparerRef((WideBlock67*)tree), left, right);
    }

    static internal KeyComparer* AsComparerRef(WideBlock67* tree)
    {
        return AsComparerBaseRef((ListBase*)tree);
    }

    static internal KeyComparer* AsComparerBaseRef(ListBase* list)
    {
        return (KeyComparer*)list;
    }

    static internal void DeallocateKeySlot(NodeAllocatorCore* allocator, VertexHandle** ptr)
    {
        NoopDeallocateKey(allocator, ptr);
    }

    static internal void DeallocateNodeLinkSlot(NodeAllocatorCore* allocator, Block40Part85** ptr)
    {
        NoopDeallocateNodeLink(allocator, ptr);
    }

    static internal KeyComparer* ComparerIdentityRef(KeyComparer* comparer)
    {
        return comparer;
    }

    /// <summary>
    /// Initialises the allocator first and then the node list, both at the block's start; the tag
    /// is not read.
    /// </summary>
    static internal NativeBlock057* InitListBase(NativeBlock057* block, _Zero_then_variadic_args_t tag)
    {
        InitNodeAllocator((NodeAllocatorBase3*)block);
        InitNodeList((NodeList2*)block);
        return block;
    }

    static internal Block40Part85** NodeLinkCopy(Block40Part85** value)
    {
        return value;
    }

    static internal void AllocateNodeLink(NodeAllocatorCore* allocator, Block40Part85** ptr, Block40Part85** source)
    {
        AllocateNodeLinkCopy(allocator, ptr, NodeLinkCopy(source));
    }

    /// <summary>
    /// Steps to the in-order predecessor through AdvanceHeadNodeAlt.
    /// </summary>
    static internal Block8Part23* AdvanceIteratorAlt(Block8Part23* iterator)
    {
        AdvanceHeadNodeAlt((EightByteRecord69*)iterator);
        return iterator;
    }

    static internal NodeAllocatorBase3* InitNodeAllocator(NodeAllocatorBase3* allocator)
    {
        NodeAllocatorIdentity((NodeAllocatorCore*)allocator);
        return allocator;
    }

    static internal void NoopTreeInit(KeyedTree* tree, NilTag tag)
    {
    }

    /// <summary>
    /// Predecessor step for Block40Part85 nodes. From the head it goes to the head's right link,
    /// the last node. A real left subtree gives its rightmost node. Otherwise the walk climbs while
    /// current is its parent's left child.
    /// </summary>
    static internal EightByteRecord69* AdvanceHeadNodeAlt(EightByteRecord69* record)
    {
        Block40Part85** current = (Block40Part85**)record;
        if (*TreeNodeIsNil(*current) != 0)
        {
            *current = *TreeNodeRightPtr(*current);
        }
        else if (*TreeNodeIsNil(*NodeLeftLinkSlot(*current)) == 0)
        {
            *current = NodeRightmostImpl(*NodeLeftLinkSlot(*current));
        }
        else
        {
            Block40Part85* next;
            while (true)
            {
                next = *TreeNodeParentPtr(*current);
                if (*TreeNodeIsNil(next) != 0 || *current != *NodeLeftLinkSlot(next))
                {
                    break;
                }
                *current = next;
            }
            // After the climb, current moves to next. Starting from the first node, that is the
            // head, so stepping back from begin reaches end.
            if (*TreeNodeIsNil(*current) == 0)
            {
                *current = next;
            }
        }
        return record;
    }

    static internal NodeAllocatorCore* NodeAllocatorIdentity(NodeAllocatorCore* allocator)
    {
        return allocator;
    }

    static internal VertexHandle** KeyCopyRef(VertexHandle** value)
    {
        return value;
    }

    static internal void NoopDeallocateKey(NodeAllocatorCore* allocator, VertexHandle** ptr)
    {
    }

    static internal Block8Part23* IteratorIdentityRef(Block8Part23* iterator)
    {
        return iterator;
    }

    static internal void NoopDeallocateNodeLink(NodeAllocatorCore* allocator, Block40Part85** ptr)
    {
    }

    /// <summary>
    /// Copies the link pointer into ptr only when PlacementNew returns a non-null place.
    /// </summary>
    static internal void AllocateNodeLinkCopy(NodeAllocatorCore* allocator, Block40Part85** ptr, Block40Part85** source)
    {
        Block40Part85** slot = (Block40Part85**)PlacementNew(8ul, (void*)ptr);
        if (slot != null)
        {
            *slot = *NodeLinkCopy(source);
        }
    }

    /// <summary>
    /// The limit comes from NodeAllocatorMaxCount, a fixed value independent of the tree's
    /// contents.
    /// </summary>
    static internal ulong TreeMaxSize(KeyedTree* tree)
    {
        return TreeMaxSizeOf(AsNodeAllocatorRef((WideBlock67*)tree), default(NilTag));
    }

    static internal ulong TreeMaxSizeOf(NodeAllocatorBase3* allocator, NilTag tag)
    {
        return NodeAllocatorMaxSize((NodeAllocatorCore*)allocator);
    }

    static internal NodeAllocatorBase3* AsNodeAllocatorRef(WideBlock67* tree)
    {
        return AsNodeAllocatorBaseRef(AsListBaseRef((ListBase*)tree));
    }

    static internal NodeAllocatorBase3* AsNodeAllocatorBaseRef(NativeBlock057* block)
    {
        return (NodeAllocatorBase3*)block;
    }

    static internal ulong NodeAllocatorMaxSize(NodeAllocatorCore* allocator)
    {
        return NodeAllocatorMaxCount(allocator);
    }

    static internal ulong NodeAllocatorMaxCount(NodeAllocatorCore* allocator)
    {
        return 461168601842738790ul;
    }

    /// <summary>
    /// BuyKeyNode receives the handle pointer unchanged; the tag is unused.
    /// </summary>
    static internal Block40Part85* CreateKeyNode(KeyedTree* tree, NilTag tag, VertexHandle** value)
    {
        return BuyKeyNode((WideBlock67*)tree, KeyCopyRef(value));
    }

    static internal Block8Part23* IteratorCopyRef(Block8Part23* iterator)
    {
        return iterator;
    }

    /// <summary>
    /// Same steps as EraseSubtreeAlt: only FreeNodeBlock acts on memory.
    /// </summary>
    static internal void EraseSubtreeNodesAlt(WideBlock67* tree, Block40Part85* node)
    {
        FreeNodeLink(NodeAllocatorRef(tree), NodeLinkIdentity(NodeLeftSlot(node)));
        FreeNodeLink(NodeAllocatorRef(tree), NodeLinkIdentity(NodeParentSlot(node)));
        FreeNodeLink(NodeAllocatorRef(tree), NodeLinkIdentity(NodeRightSlot(node)));
        FreeNodeBlock(NodeAllocatorRef(tree), node, 1ul);
    }

    static internal void AllocateKeySlot(NodeAllocatorBase3* allocator, VertexHandle** ptr, VertexHandle** source)
    {
        AllocateKeySlotAt((NodeAllocatorCore*)allocator, ptr, KeyCopyRef(source));
    }

    static internal void AllocateKeySlotAt(NodeAllocatorCore* allocator, VertexHandle** ptr, VertexHandle** source)
    {
        AllocateKeyCopy(allocator, ptr, KeyCopyRef(source));
    }

    /// <summary>
    /// Copies the handle pointer at source into the eight-byte slot at ptr when PlacementNew
    /// returns a non-null place.
    /// </summary>
    static internal void AllocateKeyCopy(NodeAllocatorCore* allocator, VertexHandle** ptr, VertexHandle** source)
    {
        VertexHandle** slot = (VertexHandle**)PlacementNew(8ul, (void*)ptr);
        if (slot != null)
        {
            *slot = *KeyCopyRef(source);
        }
    }

    /// <summary>
    /// Wraps the native view pointer in a new managed View, with bXApp passed unchanged.
    /// </summary>
    static internal ZENVANIX.View CreateViews(PRILENOR.View* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.View ViewNew = default;
        ViewNew = new ZENVANIX.View(pObj, bXApp);
        return ViewNew;
    }

    /// <summary>
    /// True when the two view iterators hold different nodes, as judged by ViewIteratorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static internal bool NotEqualViewIterators(Block8Part24* _Left, Block8Part24* _Right)
    {
        int result;
        if (!ViewIteratorsEqual(_Left, _Right))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result != 0;
    }

    static internal Block8Part24* AdvanceViewIterator(Block8Part24* iterator)
    {
        AdvanceViewNode((EightByteRecord70*)iterator);
        return iterator;
    }

    /// <summary>
    /// Returns the key slot of the node held by the iterator, so the iterator must not be at end.
    /// </summary>
    static internal ViewHandle** ViewHandleOf(Block8Part24* iterator)
    {
        return ViewNodeKeySlot(*(Block40Part86**)iterator);
    }

    /// <summary>
    /// The same reset as ResetTreeState, applied to the view container. The erase reads the root
    /// first; then the head's parent, left and right links point back at the head and the size
    /// becomes zero.
    /// </summary>
    static internal void ResetViewState(ViewContainer* container)
    {
        EraseViewTree(container, *ViewHeadParentSlot(container));
        *ViewHeadParentSlot(container) = *ViewHeadLinkSlot((WideBlock68*)container);
        *ViewHeadLeftSlot(container) = *ViewHeadLinkSlot((WideBlock68*)container);
        *ViewHeadRightSlot(container) = *ViewHeadLinkSlot((WideBlock68*)container);
        *ViewSizeRef((WideBlock68*)container) = 0;
    }

    /// <summary>
    /// Returns the stored count without walking the nodes.
    /// </summary>
    static internal ulong ViewSizeOf(ViewContainer* container)
    {
        return (ulong)*ViewSizeSlot((WideBlock68*)container);
    }

    /// <summary>
    /// Begin uses the head's left link and end uses the head itself. After ResetViewState both are
    /// the head, so a loop comparing them runs zero times.
    /// </summary>
    static internal Block8Part24* BeginViewIterator(ViewContainer* container, Block8Part24* result)
    {
        MakeViewIterator(result, *ViewHeadLeftSlot(container), ViewNodeList((WideBlock68*)container));
        return result;
    }

    static internal Block8Part24* EndViewIterator(ViewContainer* container, Block8Part24* result)
    {
        MakeViewIterator(result, *ViewHeadLinkSlot((WideBlock68*)container), ViewNodeList((WideBlock68*)container));
        return result;
    }

    static internal PRILENOR.View* ViewHandleValue(ViewHandle* handle)
    {
        return *(PRILENOR.View**)handle;
    }

    static internal PRILENOR.View* ViewHandleCopy(ViewHandle* handle)
    {
        return *(PRILENOR.View**)handle;
    }

    /// <summary>
    /// ReleaseViewHandle sees the old pointer before the handle is cleared to null.
    /// </summary>
    static internal void ResetViewHandle(ViewHandle* handle)
    {
        ReleaseViewHandle(handle);
        *(PRILENOR.View**)handle = null;
    }

    /// <summary>
    /// A null view leaves the existing pointer unchanged.
    /// </summary>
    static internal void AssignViewHandle(ViewHandle* handle, PRILENOR.View* view)
    {
        if (view != null)
        {
            *(PRILENOR.View**)handle = view;
        }
    }

    static internal void NoopViewHandle(ViewHandle* handle)
    {
    }

    static internal Block40Part86* ViewNodeOf(EightByteRecord70* record)
    {
        return *(Block40Part86**)record;
    }

    /// <summary>
    /// Successor step for view nodes. A real node goes to its right subtree's minimum, or else
    /// climbs past right-child links and takes the parent. At the head the iterator does not move.
    /// </summary>
    static internal EightByteRecord70* AdvanceViewNode(EightByteRecord70* record)
    {
        Block40Part86** current = (Block40Part86**)record;
        if (*ViewNodeIsNil(*current) == 0)
        {
            if (*ViewNodeIsNil(*ViewNodeRightPtr(*current)) == 0)
            {
                *current = ViewNodeMinimum(*ViewNodeRightPtr(*current));
            }
            else
            {
                Block40Part86* next;
                while (true)
                {
                    // Example: from a node that is its parent's left child, the check breaks at
                    // once, and the parent becomes current.
                    next = *ViewNodeParentPtr(*current);
                    if (*ViewNodeIsNil(next) != 0 || *current != *ViewNodeRightPtr(next))
                    {
                        break;
                    }
                    *current = next;
                }
                *current = next;
            }
        }
        return record;
    }
}
