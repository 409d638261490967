/*
 * Implements two ordered binary trees in native memory. The first tree's 40-byte nodes each hold a
 * PRILENOR.GraphicSets pointer, and the second tree's nodes each hold a PRILENOR.ICustomTable
 * pointer. Both trees order their nodes by the numeric address of that pointer. Each tree object
 * begins with a pointer to a sentinel head node: the head's parent link is the root, and its left
 * and right links are the minimum and maximum nodes. The header, comparer and allocator views are
 * all casts of that same start address. Iterators keep their current node in their first eight
 * bytes: begin is the head's left link, end is the head, and stepping walks child and parent
 * links. A factory also wraps a native ICustomTable pointer in a managed CustomTable.
 */
using NativeInterop;

internal unsafe partial class Module1
{
    /// <summary>
    /// Moves the iterator to its in-order successor in place through NormalizeIterator and returns
    /// the same pointer, like a prefix increment.
    /// </summary>
    internal static NarrowBlock18* AdvanceIterator(NarrowBlock18* iterator)
    {
        NormalizeIterator((EightByteRecord02*)iterator);
        return iterator;
    }

    /// <summary>
    /// Reads the node pointer from the iterator's first eight bytes and returns the address of that
    /// node's value field. On an end iterator this points into the head node.
    /// </summary>
    internal static ValueSlot** GetValueSlot(NarrowBlock18* iterator)
    {
        return GetNodeValue(*(Block40Part18**)iterator);
    }

    /// <summary>
    /// Frees every node reachable from the slot GetRootSlot reads (the head's parent link),
    /// then points all three head links back at the head and zeroes the count. The subtree has to
    /// be destroyed first, because the reset overwrites the very slot it starts from.
    /// </summary>
    internal static void TransferAllNodes(TreeBase4* tree)
    {
        DestroySubtree(tree, *GetRootSlot(tree));
        *GetRootSlot(tree) = *GetHeadSlot((TreeAllocBase*)tree);
        *GetLeftmostSlot(tree) = *GetHeadSlot((TreeAllocBase*)tree);
        *GetRightmostSlot(tree) = *GetHeadSlot((TreeAllocBase*)tree);
        *GetSizeSlot((TreeAllocBase*)tree) = 0;
    }

    /// <summary>
    /// Returns the count held in the size slot, widened to ulong. TransferAllNodes and
    /// TransferAllSetNodes set it back to 0.
    /// </summary>
    internal static ulong GetSize(TreeBase4* tree)
    {
        return (ulong)*GetConstSizeSlot((TreeAllocBase*)tree);
    }

    /// <summary>
    /// Builds the iterator on the node read through GetLeftmostSlot, which is the head's left link.
    /// </summary>
    internal static NarrowBlock18* BeginIterator(TreeBase4* tree, NarrowBlock18* result)
    {
        MakeIterator(result, *GetLeftmostSlot(tree), GetHeader((TreeAllocBase*)tree));
        return result;
    }

    /// <summary>
    /// Builds an iterator on the head node itself, which serves as end. NormalizeIterator leaves
    /// such an iterator where it is, and DecrementNode moves it to the rightmost node.
    /// </summary>
    internal static NarrowBlock18* EndIterator(TreeBase4* tree, NarrowBlock18* result)
    {
        MakeIterator(result, *GetHeadSlot((TreeAllocBase*)tree), GetHeader((TreeAllocBase*)tree));
        return result;
    }

    /// <summary>
    /// GetSlotInterface and PeekSlotInterface perform the same pointer-sized read at the slot, and
    /// neither writes to it.
    /// </summary>
    internal static PRILENOR.GraphicSets* GetSlotInterface(ValueSlot* slot)
    {
        return *(PRILENOR.GraphicSets**)slot;
    }

    internal static PRILENOR.GraphicSets* PeekSlotInterface(ValueSlot* slot)
    {
        return *(PRILENOR.GraphicSets**)slot;
    }

    /// <summary>
    /// ReleaseSlotInterface receives the slot, not the pointer, so the slot is nulled only after
    /// that call has run on the value still stored there.
    /// </summary>
    internal static void ReleaseValueSlot(ValueSlot* slot)
    {
        ReleaseSlotInterface(slot);
        *(PRILENOR.GraphicSets**)slot = null;
    }

    /// <summary>
    /// A null source leaves the slot's current pointer in place instead of clearing it; only a
    /// non-null pointer overwrites.
    /// </summary>
    internal static void AssignValueSlot(ValueSlot* slot, PRILENOR.GraphicSets* source)
    {
        if (source != null)
        {
            *(PRILENOR.GraphicSets**)slot = source;
        }
    }

    internal static void NoOpRelease(ValueSlot* slot)
    {
    }

    /// <summary>
    /// Returns the node the iterator currently sits on, read from its first eight bytes.
    /// </summary>
    internal static Block40Part18* GetIteratorNode(EightByteRecord02* iterator)
    {
        return *(Block40Part18**)iterator;
    }

    /// <summary>
    /// In-order successor step, written back into the iterator. A head (nil) node stays as is. With
    /// a right subtree, the successor is that subtree's minimum. Otherwise it climbs while coming
    /// from a right child. Example with root 20, left child 10 and right child 30: from 10 the
    /// right link is nil and 10 is 20's left child, so the result is 20. From 30 the climb passes
    /// 20 and reaches the head, so the iterator becomes end.
    /// </summary>
    internal static EightByteRecord02* NormalizeIterator(EightByteRecord02* iterator)
    {
        Block40Part18** current = (Block40Part18**)iterator;
        if (*NodeIsNil(*current) == 0)
        {
            if (*NodeIsNil(*NodeRight(*current)) == 0)
            {
                *current = FindMinimumNode(*NodeRight(*current));
            }
            else
            {
                Block40Part18* parent = *NodeParent(*current);
                // The nil test on parent stops the climb at a node whose isnil flag is nonzero.
                // That is how stepping past the maximum lands on the head.
                while (*NodeIsNil(parent) == 0 && *current == *NodeRight(parent))
                {
                    *current = parent;
                    parent = *NodeParent(*current);
                }
                *current = parent;
            }
        }
        return iterator;
    }

    /// <summary>
    /// Only the first eight bytes of each iterator, the node pointers, are compared.
    /// </summary>
    internal static bool IsSameIterator(NarrowBlock18* iterator, NarrowBlock18* other)
    {
        return *(Block40Part18**)iterator == *(Block40Part18**)other;
    }

    /// <summary>
    /// Stores the node and ties the iterator to the tree's header record through InitNodeIterator.
    /// </summary>
    internal static NarrowBlock18* MakeIterator(NarrowBlock18* iterator, Block40Part18* node, SixteenByteRecord18* list)
    {
        InitNodeIterator((EightByteRecord02*)iterator, node, list);
        return iterator;
    }

    /// <summary>
    /// The head pointer lives at the very start of the tree object, so the header record's address
    /// is reinterpreted as the slot that holds it.
    /// </summary>
    internal static Block40Part18** GetHeadSlot(TreeAllocBase* tree)
    {
        return (Block40Part18**)GetHeader(tree);
    }

    /// <summary>
    /// The tree object, its native record and its header record share one address; both casts only
    /// change the pointer type.
    /// </summary>
    internal static SixteenByteRecord18* GetHeader(TreeAllocBase* tree)
    {
        return ToHeaderRecord(ToNativeRecord((NativeBlock080*)tree));
    }

    /// <summary>
    /// The comparer view aliases the tree's start address.
    /// </summary>
    internal static NodeComparer* GetHeaderProxy(TreeAllocBase* tree)
    {
        return ToComparer((NativeBlock080*)tree);
    }

    /// <summary>
    /// Frees only the head node found through the head slot; nodes still linked below it are not
    /// visited.
    /// </summary>
    internal static void ClearTree(TreeAllocBase* tree)
    {
        DeleteNode(tree, *GetHeadSlot(tree));
    }

    /// <summary>
    /// The tree argument is passed through and not read; the key is simply the node's value field.
    /// </summary>
    internal static ValueSlot** GetKeySlot(TreeBase4* tree, Block40Part18* node)
    {
        return GetKeyReference(tree, GetNodeKey(node));
    }

    /// <summary>
    /// The root is the head node's parent link, and the leftmost and rightmost slots below are its
    /// left and right links. TransferAllNodes makes all three point back at the head when the tree
    /// is emptied.
    /// </summary>
    internal static Block40Part18** GetRootSlot(TreeBase4* tree)
    {
        return GetParentSlot(*GetHeadNodeSlot((TreeAllocBase*)tree));
    }

    internal static Block40Part18** GetRightmostSlot(TreeBase4* tree)
    {
        return GetRightSlot(*GetHeadNodeSlot((TreeAllocBase*)tree));
    }

    internal static Block40Part18** GetLeftmostSlot(TreeBase4* tree)
    {
        return GetLeftSlot(*GetHeadNodeSlot((TreeAllocBase*)tree));
    }

    /// <summary>
    /// Frees the subtree under rootNode. Each pass recurses into the right child, then steps left
    /// and frees the node it came from, so the left spine is handled by the loop and only right
    /// subtrees add stack depth. Example with 20 having left 10 and right 30: the pass recurses on
    /// 30, frees 20, then loops on 10. The loop stops at a node whose isnil flag is nonzero.
    /// </summary>
    internal static void DestroySubtree(TreeBase4* tree, Block40Part18* rootNode)
    {
        Block40Part18* node = rootNode;
        while (*GetIsNilSlot(node) == 0)
        {
            DestroySubtree(tree, *GetRightSlot(node));
            // The left child is read before the current node is freed, because DeallocateNode
            // releases the memory that holds the link.
            node = *GetLeftSlot(node);
            // DestroyKey ends in DestroyValueNoOp, so the stored GraphicSets pointer is neither
            // released nor cleared; only the 40-byte block is returned.
            DestroyKey(GetNodeAllocator((TreeAllocBase*)tree), PassKeySlot(GetNodeKey(rootNode)));
            DeallocateNode(GetNodeAllocator((TreeAllocBase*)tree), rootNode, 1ul);
            rootNode = node;
        }
    }

    /// <summary>
    /// Inserts through EmplaceUnique and returns the result buffer the caller supplied.
    /// </summary>
    internal static InsertResult4* InsertAt(TreeBase4* tree, InsertResult4* result, ValueSlot** keyValue)
    {
        EmplaceUnique(tree, result, keyValue);
        return result;
    }

    /// <summary>
    /// The iterator lands on LowerBoundNode's result, the first node whose key is not less than
    /// keyValue. That node may hold a different key than the one sought. The head (end) comes back
    /// only when every stored key is smaller.
    /// </summary>
    internal static NarrowBlock18* FindIterator(TreeBase4* tree, NarrowBlock18* result, ValueSlot** keyValue)
    {
        MakeIterator(result, LowerBoundNode(tree, keyValue), GetHeader((TreeAllocBase*)tree));
        return result;
    }

    /// <summary>
    /// Sets up the tree storage through InitTreeValue with the given comparer and returns the same
    /// pointer.
    /// </summary>
    internal static TreeBase4* ResetTree(TreeBase4* tree, NodeComparer* comparer)
    {
        InitTreeValue((TreeAllocBase*)tree, comparer);
        return tree;
    }

    /// <summary>
    /// Orders keys by the numeric value of the stored pointers, compared as unsigned 64-bit; the
    /// comparer argument is not read. Example: a slot holding 4096 sorts before one holding 8192.
    /// </summary>
    internal static bool LessThanKey(NodeComparer* comparer, ValueSlot** left, ValueSlot** right)
    {
        return (ulong)*left < (ulong)*right;
    }

    /// <summary>
    /// The node pointer goes into the iterator's first eight bytes, where every iterator helper
    /// here reads it; InitIteratorBase then receives the header record.
    /// </summary>
    internal static EightByteRecord02* InitNodeIterator(EightByteRecord02* iterator, Block40Part18* node, SixteenByteRecord18* list)
    {
        *(Block40Part18**)iterator = node;
        InitIteratorBase((_Iterator_base0*)iterator, (void*)list);
        return iterator;
    }

    internal static NativeRecord182* ToNativeRecord(NativeBlock080* block)
    {
        return (NativeRecord182*)block;
    }

    internal static NodeComparer* ToComparer(NativeBlock080* block)
    {
        return (NodeComparer*)block;
    }

    internal static SixteenByteRecord18* ToHeaderRecord(NativeRecord182* record)
    {
        return (SixteenByteRecord18*)record;
    }

    /// <summary>
    /// Follows left links down to the leftmost node of the subtree; a node whose left link is nil
    /// is returned as is.
    /// </summary>
    internal static Block40Part18* FindMinimumNode(Block40Part18* node)
    {
        while (*NodeIsNil(*NodeLeft(node)) == 0)
        {
            node = *NodeLeft(node);
        }
        return node;
    }

    /// <summary>
    /// Hands the block to FreeBlock, which ignores the allocator.
    /// </summary>
    internal static void DeallocateNode(NodeAllocator9* allocator, Block40Part18* node, ulong count)
    {
        FreeBlock((AllocatorBase5*)allocator, node, count);
    }

    /// <summary>
    /// Dereferencing this slot gives the head node; GetRootSlot and the leftmost and rightmost
    /// helpers start from it.
    /// </summary>
    internal static Block40Part18** GetHeadNodeSlot(TreeAllocBase* tree)
    {
        return (Block40Part18**)GetHeadStorage(tree);
    }

    internal static SixteenByteRecord18* GetHeadStorage(TreeAllocBase* tree)
    {
        return ToConstHeaderRecord(ToConstNativeRecord((NativeBlock080*)tree));
    }

    /// <summary>
    /// The allocator view is the tree's start address again; none of the allocator helpers in this
    /// file read it.
    /// </summary>
    internal static NodeAllocator9* GetNodeAllocator(TreeAllocBase* tree)
    {
        return ToNodeAllocator(ToNativeRecord((NativeBlock080*)tree));
    }

    /// <summary>
    /// Each DestroyLink call ends in DestroyLinkNoOp, so the three links keep their values until
    /// the single 40-byte block is released. FreeNode performs the same steps.
    /// </summary>
    internal static void DeleteNode(TreeAllocBase* tree, Block40Part18* node)
    {
        DestroyLink(GetNodeAllocator(tree), PassNodeLink(GetLeftSlot(node)));
        DestroyLink(GetNodeAllocator(tree), PassNodeLink(GetParentSlot(node)));
        DestroyLink(GetNodeAllocator(tree), PassNodeLink(GetRightSlot(node)));
        DeallocateNode(GetNodeAllocator(tree), node, 1ul);
    }

    /// <summary>
    /// Key and value are the same field, so a node's one element serves as both ordering key and
    /// payload.
    /// </summary>
    internal static ValueSlot** GetNodeKey(Block40Part18* node)
    {
        return GetNodeValue(node);
    }

    internal static Block40Part18** GetRightSlot(Block40Part18* node)
    {
        return NodeRight(node);
    }

    internal static Block40Part18** GetParentSlot(Block40Part18* node)
    {
        return NodeParent(node);
    }

    internal static Block40Part18** GetLeftSlot(Block40Part18* node)
    {
        return NodeLeft(node);
    }

    internal static sbyte* GetIsNilSlot(Block40Part18* node)
    {
        return NodeIsNil(node);
    }

    internal static ValueSlot** GetKeyReference(TreeBase4* tree, ValueSlot** value)
    {
        return PassValueSlot(value);
    }

    internal static NativeRecord182* ToConstNativeRecord(NativeBlock080* block)
    {
        return (NativeRecord182*)block;
    }

    internal static SixteenByteRecord18* ToConstHeaderRecord(NativeRecord182* record)
    {
        return (SixteenByteRecord18*)record;
    }

    internal static NodeAllocator9* ToNodeAllocator(NativeRecord182* record)
    {
        return (NodeAllocator9*)record;
    }

    /// <summary>
    /// The left link sits at offset 0, so the node's own address is its left slot.
    /// </summary>
    internal static Block40Part18** NodeLeft(Block40Part18* node)
    {
        return (Block40Part18**)node;
    }

    /// <summary>
    /// Releases count blocks of 40 bytes, the same element size AllocateNode requests. The
    /// allocator argument is not read.
    /// </summary>
    internal static void FreeBlock(AllocatorBase5* allocator, Block40Part18* node, ulong count)
    {
        DeallocateElements((void*)node, count, 40ul);
    }

    /// <summary>
    /// Creates the head node through CreateHeadNode and stores it at the start of the tree object,
    /// where GetHeadSlot and GetHeadNodeSlot read it.
    /// </summary>
    internal static void InitHeadNode(TreeAllocBase* tree)
    {
        *GetHeadSlot(tree) = CreateHeadNode(tree);
    }

    internal static Block40Part18* GetMinNode(Block40Part18* node)
    {
        return FindMinimumNode(node);
    }

    internal static Block40Part18* GetMaxNode(Block40Part18* node)
    {
        return FindMaximumNode(node);
    }

    internal static sbyte* GetIsNilFlag(Block40Part18* node)
    {
        return NodeIsNilConst(node);
    }

    internal static ValueSlot** PassValueSlot(ValueSlot** value)
    {
        return value;
    }

    /// <summary>
    /// Mirror of FindMinimumNode along right links. DecrementNode uses it to find a predecessor
    /// inside a left subtree.
    /// </summary>
    internal static Block40Part18* FindMaximumNode(Block40Part18* node)
    {
        while (*NodeIsNil(*NodeRight(node)) == 0)
        {
            node = *NodeRight(node);
        }
        return node;
    }

    internal static Block40Part18* AllocateNodes(NodeAllocator9* allocator, ulong count)
    {
        return AllocateNode((AllocatorBase5*)allocator, count);
    }

    /// <summary>
    /// Requests count elements of 40 bytes each from AllocateElements, passing true as its third
    /// argument. Nothing in the block is written here.
    /// </summary>
    internal static Block40Part18* AllocateNode(AllocatorBase5* allocator, ulong count)
    {
        return (Block40Part18*)AllocateElements(count, 40ul, true);
    }

    /// <summary>
    /// Forwards to InsertNoHint with false and a fresh NilTag; the outcome is written into result,
    /// which is also returned.
    /// </summary>
    internal static TreeInsertPair* InsertNode(TreeBase4* tree, TreeInsertPair* result, ValueSlot** value)
    {
        InsertNoHint(tree, result, false, value, new NilTag());
        return result;
    }

    internal static ValueSlot** PassKeySlot(ValueSlot** value)
    {
        return value;
    }

    internal static void DestroyKey(NodeAllocator9* allocator, ValueSlot** slot)
    {
        DestroyValue((AllocatorBase5*)allocator, slot);
    }

    /// <summary>
    /// Lower-bound descent: it moves right past keys less than keyValue, and otherwise records the
    /// node and goes left. Example with root 20 and children 10 and 30, searching 25: 20 is less,
    /// so it goes right to 30; 30 is not less, so the bound becomes 30 and it goes left to nil; the
    /// result is 30. A search for 35 never records a node and returns the head.
    /// </summary>
    internal static Block40Part18* LowerBoundNode(TreeBase4* tree, ValueSlot** keyValue)
    {
        // The search starts from the node in the head's parent link (GetRootSlot), not from
        // the head's left link.
        Block40Part18* node = *GetRootSlot(tree);
        // The head is the default answer, the same node EndIterator uses as end.
        Block40Part18* bound = *GetHeadNodeSlot((TreeAllocBase*)tree);
        while (*GetIsNilSlot(node) == 0)
        {
            if (CompareKeys(tree, GetKeySlot(tree, node), keyValue))
            {
                node = *GetRightSlot(node);
            }
            else
            {
                bound = node;
                node = *GetLeftSlot(node);
            }
        }
        return bound;
    }

    internal static Block40Part18** PassNodeLink(Block40Part18** link)
    {
        return link;
    }

    internal static void DestroyLink(NodeAllocator9* allocator, Block40Part18** link)
    {
        DestroyLinkValue((AllocatorBase5*)allocator, link);
    }

    /// <summary>
    /// The comparer is forwarded and the return value dropped, so nothing from it is stored. The
    /// pair is set up by the allocator and header initializers running at the pair's own address.
    /// </summary>
    internal static NativeBlock080* InitComparerPair(NativeBlock080* pair, _One_then_variadic_args_t tag, NodeComparer* comparer, _Zero_then_variadic_args_t* zeroTag)
    {
        ForwardComparer(comparer);
        InitAllocatorRecord((NativeRecord182*)pair, *IdentityZeroTag(zeroTag));
        return pair;
    }

    /// <summary>
    /// Copies the node pointer found at value into link by placement, through ConstructLinkValue
    /// and PlaceLink.
    /// </summary>
    internal static void ConstructLink(NodeAllocator9* allocator, Block40Part18** link, Block40Part18** value)
    {
        ConstructLinkValue((AllocatorBase5*)allocator, link, ForwardLink(value));
    }

    internal static bool CompareKeys(TreeBase4* tree, ValueSlot** left, ValueSlot** right)
    {
        return LessThanKey(GetKeyComparer((TreeAllocBase*)tree), left, right);
    }

    internal static NodeComparer* GetKeyComparer(TreeAllocBase* tree)
    {
        return ToKeyComparer((NativeBlock080*)tree);
    }

    internal static NodeComparer* ToKeyComparer(NativeBlock080* block)
    {
        return (NodeComparer*)block;
    }

    internal static void DestroyValue(AllocatorBase5* allocator, ValueSlot** slot)
    {
        DestroyValueNoOp(allocator, slot);
    }

    internal static void DestroyLinkValue(AllocatorBase5* allocator, Block40Part18** link)
    {
        DestroyLinkNoOp(allocator, link);
    }

    internal static NodeComparer* ForwardComparer(NodeComparer* comparer)
    {
        return comparer;
    }

    /// <summary>
    /// InitNodeAllocator only returns its argument, so InitHeaderRecord is the only call here that
    /// can set state.
    /// </summary>
    internal static NativeRecord182* InitAllocatorRecord(NativeRecord182* record, _Zero_then_variadic_args_t tag)
    {
        InitNodeAllocator((NodeAllocator9*)record);
        InitHeaderRecord((SixteenByteRecord18*)record);
        return record;
    }

    internal static Block40Part18** ForwardLink(Block40Part18** link)
    {
        return link;
    }

    internal static void ConstructLinkValue(AllocatorBase5* allocator, Block40Part18** link, Block40Part18** value)
    {
        PlaceLink(allocator, link, ForwardLink(value));
    }

    /// <summary>
    /// Moves the iterator to its in-order predecessor in place through DecrementNode.
    /// </summary>
    internal static NarrowBlock18* RetreatIterator(NarrowBlock18* iterator)
    {
        DecrementNode((EightByteRecord02*)iterator);
        return iterator;
    }

    internal static NodeAllocator9* InitNodeAllocator(NodeAllocator9* allocator)
    {
        InitAllocatorBase((AllocatorBase5*)allocator);
        return allocator;
    }

    internal static void IgnoreNil(TreeBase4* tree, NilTag tag)
    {
    }

    /// <summary>
    /// In-order predecessor step. From the head (end) it moves to the head's right link, the
    /// rightmost node. With a left subtree it takes that subtree's maximum. Otherwise it climbs
    /// while coming from a left child, then moves to the parent. Example with root 20, left 10 and
    /// right 30: from 30 the result is 20. From 10 the climb reaches 20 and then its parent, the
    /// head, so the iterator becomes end.
    /// </summary>
    internal static EightByteRecord02* DecrementNode(EightByteRecord02* iterator)
    {
        Block40Part18** current = (Block40Part18**)iterator;
        if (*NodeIsNil(*current) != 0)
        {
            *current = *NodeRight(*current);
        }
        else if (*NodeIsNil(*NodeLeft(*current)) == 0)
        {
            *current = FindMaximumNode(*NodeLeft(*current));
        }
        else
        {
            Block40Part18* parent = *NodeParent(*current);
            while (*NodeIsNil(parent) == 0 && *current == *NodeLeft(parent))
            {
                *current = parent;
                parent = *NodeParent(*current);
            }
            if (*NodeIsNil(*current) == 0)
            {
                *current = parent;
            }
        }
        return iterator;
    }

    internal static AllocatorBase5* InitAllocatorBase(AllocatorBase5* allocator)
    {
        return allocator;
    }

    internal static ValueSlot** ForwardValueSlot(ValueSlot** value)
    {
        return value;
    }

    internal static void DestroyValueNoOp(AllocatorBase5* allocator, ValueSlot** slot)
    {
    }

    internal static NarrowBlock18* ForwardIterator(NarrowBlock18* iterator)
    {
        return iterator;
    }

    internal static void DestroyLinkNoOp(AllocatorBase5* allocator, Block40Part18** link)
    {
    }

    /// <summary>
    /// PlacementNew is asked for 8 bytes at link, the size of one node pointer; the copy happens
    /// only when it returns a non-null address.
    /// </summary>
    internal static void PlaceLink(AllocatorBase5* allocator, Block40Part18** link, Block40Part18** value)
    {
        Block40Part18** target = (Block40Part18**)PlacementNew(8ul, (void*)link);
        if (target != null)
        {
            *target = *ForwardLink(value);
        }
    }

    /// <summary>
    /// The maximum comes from MaxNodeCount and does not depend on the current size.
    /// </summary>
    internal static ulong GetMaxSize(TreeBase4* tree)
    {
        return GetAllocatorMaxSize(GetConstNodeAllocator((TreeAllocBase*)tree), new NilTag());
    }

    internal static ulong GetAllocatorMaxSize(NodeAllocator9* allocator, NilTag tag)
    {
        return QueryMaxSize((AllocatorBase5*)allocator);
    }

    internal static NodeAllocator9* GetConstNodeAllocator(TreeAllocBase* tree)
    {
        return ToConstNodeAllocator(ToConstNativeRecord((NativeBlock080*)tree));
    }

    internal static NodeAllocator9* ToConstNodeAllocator(NativeRecord182* record)
    {
        return (NodeAllocator9*)record;
    }

    internal static ulong QueryMaxSize(AllocatorBase5* allocator)
    {
        return MaxNodeCount(allocator);
    }

    /// <summary>
    /// Returns the same fixed constant whatever allocator is passed.
    /// </summary>
    internal static ulong MaxNodeCount(AllocatorBase5* allocator)
    {
        return 461168601842738790ul;
    }

    /// <summary>
    /// Builds a node from the given value through BuyNode; the NilTag argument is not read.
    /// </summary>
    internal static Block40Part18* CreateNode(TreeBase4* tree, NilTag tag, ValueSlot** value)
    {
        return BuyNode((TreeAllocBase*)tree, ForwardValueSlot(value));
    }

    internal static NarrowBlock18* PassIterator(NarrowBlock18* iterator)
    {
        return iterator;
    }

    internal static void FreeNode(TreeAllocBase* tree, Block40Part18* node)
    {
        DestroyLink(GetNodeAllocator(tree), PassNodeLink(GetLeftSlot(node)));
        DestroyLink(GetNodeAllocator(tree), PassNodeLink(GetParentSlot(node)));
        DestroyLink(GetNodeAllocator(tree), PassNodeLink(GetRightSlot(node)));
        DeallocateNode(GetNodeAllocator(tree), node, 1ul);
    }

    /// <summary>
    /// Copies the pointer at value into slot by placement through PlaceValue, the value counterpart
    /// of ConstructLink.
    /// </summary>
    internal static void ConstructValue(NodeAllocator9* allocator, ValueSlot** slot, ValueSlot** value)
    {
        ConstructValueSlot((AllocatorBase5*)allocator, slot, ForwardValueSlot(value));
    }

    internal static void ConstructValueSlot(AllocatorBase5* allocator, ValueSlot** slot, ValueSlot** value)
    {
        PlaceValue(allocator, slot, ForwardValueSlot(value));
    }

    internal static void PlaceValue(AllocatorBase5* allocator, ValueSlot** slot, ValueSlot** value)
    {
        // Same 8-byte placement as PlaceLink; a null result from PlacementNew leaves the slot
        // unwritten.
        ValueSlot** target = (ValueSlot**)PlacementNew(8ul, (void*)slot);
        if (target != null)
        {
            *target = *ForwardValueSlot(value);
        }
    }

    /// <summary>
    /// Wraps the native pointer and the flag in a new managed ZENVANIX.CustomTable on each call.
    /// </summary>
    internal static ZENVANIX.CustomTable CreateCustomTable(PRILENOR.ICustomTable* pObj, bool bXApp)
    {
        return new ZENVANIX.CustomTable(pObj, bXApp);
    }

    /// <summary>
    /// True when the two iterators sit on different nodes; only their first eight bytes are
    /// compared.
    /// </summary>
    internal static bool IsNotEqualIterator(NarrowBlock24* iterator, NarrowBlock24* other)
    {
        return !IsSameSetIterator(iterator, other);
    }

    /// <summary>
    /// The helpers from here on repeat the first tree for Block40Part24 nodes holding ICustomTable
    /// pointers, with the same link layout, 40-byte node size and address ordering.
    /// </summary>
    internal static NarrowBlock24* AdvanceSetIterator(NarrowBlock24* iterator)
    {
        NormalizeSetIterator((EightByteRecord08*)iterator);
        return iterator;
    }

    /// <summary>
    /// Returns the address of the value field of the node the iterator sits on.
    /// </summary>
    internal static MapValueSlot** GetBucketSlot(NarrowBlock24* iterator)
    {
        return GetSetNodeValue(*(Block40Part24**)iterator);
    }

    /// <summary>
    /// Same order as TransferAllNodes: the nodes below the root are freed before the root slot is
    /// overwritten with the head. The min and max slots then point at the head and the count
    /// becomes 0.
    /// </summary>
    internal static void TransferAllSetNodes(SetTreeBase* tree)
    {
        DestroySetSubtree(tree, *GetSetRootSlot(tree));
        *GetSetRootSlot(tree) = *GetSetHeaderSlot((WideBlock06*)tree);
        *GetSetMinSlot(tree) = *GetSetHeaderSlot((WideBlock06*)tree);
        *GetSetMaxSlot(tree) = *GetSetHeaderSlot((WideBlock06*)tree);
        *GetSetSizeSlot((WideBlock06*)tree) = 0;
    }

    internal static ulong GetSetSize(SetTreeBase* tree)
    {
        return (ulong)*GetSetConstSizeSlot((WideBlock06*)tree);
    }

    /// <summary>
    /// Begin sits on the head's left link (the minimum), while end sits on the head node itself.
    /// </summary>
    internal static NarrowBlock24* BeginSetIterator(SetTreeBase* tree, NarrowBlock24* result)
    {
        MakeSetIterator(result, *GetSetMinSlot(tree), GetSetHeader((WideBlock06*)tree));
        return result;
    }

    internal static NarrowBlock24* EndSetIterator(SetTreeBase* tree, NarrowBlock24* result)
    {
        MakeSetIterator(result, *GetSetHeaderSlot((WideBlock06*)tree), GetSetHeader((WideBlock06*)tree));
        return result;
    }

    internal static PRILENOR.ICustomTable* GetSetValueSlot(MapValueSlot* slot)
    {
        return *(PRILENOR.ICustomTable**)slot;
    }

    internal static PRILENOR.ICustomTable* PeekSetInterface(MapValueSlot* slot)
    {
        return *(PRILENOR.ICustomTable**)slot;
    }

    /// <summary>
    /// ReleaseSetInterface receives the slot while it still holds the pointer; the slot is nulled
    /// afterward.
    /// </summary>
    internal static void ReleaseSetValueSlot(MapValueSlot* slot)
    {
        ReleaseSetInterface(slot);
        *(PRILENOR.ICustomTable**)slot = null;
    }

    /// <summary>
    /// A null source leaves the slot unchanged.
    /// </summary>
    internal static void AssignSetValueSlot(MapValueSlot* slot, PRILENOR.ICustomTable* source)
    {
        if (source != null)
        {
            *(PRILENOR.ICustomTable**)slot = source;
        }
    }

    internal static void NoOpSetRelease(MapValueSlot* slot)
    {
    }

    internal static Block40Part24* GetSetHeadSlot(EightByteRecord08* iterator)
    {
        return *(Block40Part24**)iterator;
    }

    /// <summary>
    /// Same successor walk as NormalizeIterator: a head iterator does not move, and stepping past
    /// the maximum climbs to the head.
    /// </summary>
    internal static EightByteRecord08* NormalizeSetIterator(EightByteRecord08* iterator)
    {
        Block40Part24** current = (Block40Part24**)iterator;
        if (*SetNodeIsNil(*current) == 0)
        {
            if (*SetNodeIsNil(*SetNodeRight(*current)) == 0)
            {
                *current = FindSetMinimumNode(*SetNodeRight(*current));
            }
            else
            {
                Block40Part24* parent = *SetNodeParent(*current);
                while (*SetNodeIsNil(parent) == 0 && *current == *SetNodeRight(parent))
                {
                    *current = parent;
                    parent = *SetNodeParent(*current);
                }
                *current = parent;
            }
        }
        return iterator;
    }

    internal static bool IsSameSetIterator(NarrowBlock24* iterator, NarrowBlock24* other)
    {
        return *(Block40Part24**)iterator == *(Block40Part24**)other;
    }

    internal static NarrowBlock24* MakeSetIterator(NarrowBlock24* iterator, Block40Part24* node, SixteenByteRecord24* list)
    {
        InitSetNodeIterator((EightByteRecord08*)iterator, node, list);
        return iterator;
    }

    internal static Block40Part24** GetSetHeaderSlot(WideBlock06* tree)
    {
        return (Block40Part24**)GetSetHeader(tree);
    }

    internal static SixteenByteRecord24* GetSetHeader(WideBlock06* tree)
    {
        return ToSetHeaderRecord(ToSetNativeRecord((NativeBlock086*)tree));
    }

    internal static SetNodeComparer* GetSetHeaderProxy(WideBlock06* tree)
    {
        return ToSetComparer((NativeBlock086*)tree);
    }

    /// <summary>
    /// Frees only the head node; nothing linked below it is visited.
    /// </summary>
    internal static void ClearSetTree(WideBlock06* tree)
    {
        DeleteSetNode(tree, *GetSetHeaderSlot(tree));
    }

    internal static MapValueSlot** GetSetKeySlot(SetTreeBase* tree, Block40Part24* node)
    {
        return GetSetKeyReference(tree, GetSetNodeKey(node));
    }

    /// <summary>
    /// The root, max and min slots are the head node's parent, right and left links.
    /// </summary>
    internal static Block40Part24** GetSetRootSlot(SetTreeBase* tree)
    {
        return GetSetParentSlot(*GetSetHeadNodeSlot((WideBlock06*)tree));
    }

    internal static Block40Part24** GetSetMaxSlot(SetTreeBase* tree)
    {
        return GetSetRightSlot(*GetSetHeadNodeSlot((WideBlock06*)tree));
    }

    internal static Block40Part24** GetSetMinSlot(SetTreeBase* tree)
    {
        return GetSetLeftSlot(*GetSetHeadNodeSlot((WideBlock06*)tree));
    }

    /// <summary>
    /// Same teardown as DestroySubtree: it recurses into the right child and loops down the left.
    /// FreeSetKey ends in DestroySetValueNoOp, so the stored ICustomTable pointer is not released.
    /// </summary>
    internal static void DestroySetSubtree(SetTreeBase* tree, Block40Part24* rootNode)
    {
        Block40Part24* node = rootNode;
        while (*GetSetIsNilSlot(node) == 0)
        {
            DestroySetSubtree(tree, *GetSetRightSlot(node));
            node = *GetSetLeftSlot(node);
            FreeSetKey(GetSetNodeAllocator((WideBlock06*)tree), PassSetKeySlot(GetSetNodeKey(rootNode)));
            DeallocateSetNode(GetSetNodeAllocator((WideBlock06*)tree), rootNode, 1ul);
            rootNode = node;
        }
    }

    internal static SetInsertResult* InsertSetAt(SetTreeBase* tree, SetInsertResult* result, MapValueSlot** keyValue)
    {
        SetEmplaceUnique(tree, result, keyValue);
        return result;
    }

    /// <summary>
    /// As with FindIterator, this is a lower bound. It lands on the first node whose key is not
    /// less than keyValue, or on the head when every key is smaller.
    /// </summary>
    internal static NarrowBlock24* FindSetIterator(SetTreeBase* tree, NarrowBlock24* result, MapValueSlot** keyValue)
    {
        MakeSetIterator(result, LowerBoundSetNode(tree, keyValue), GetSetHeader((WideBlock06*)tree));
        return result;
    }

    internal static SetTreeBase* ResetSetTree(SetTreeBase* tree, SetNodeComparer* comparer)
    {
        InitSetTreeValue((WideBlock06*)tree, comparer);
        return tree;
    }

    /// <summary>
    /// Compares the stored pointers as unsigned 64-bit numbers; the comparer argument is not read.
    /// </summary>
    internal static bool LessThanSetKey(SetNodeComparer* comparer, MapValueSlot** left, MapValueSlot** right)
    {
        return (ulong)*left < (ulong)*right;
    }

    internal static EightByteRecord08* InitSetNodeIterator(EightByteRecord08* iterator, Block40Part24* node, SixteenByteRecord24* list)
    {
        *(Block40Part24**)iterator = node;
        InitIteratorBase((_Iterator_base0*)iterator, (void*)list);
        return iterator;
    }

    internal static NativeRecord242* ToSetNativeRecord(NativeBlock086* block)
    {
        return (NativeRecord242*)block;
    }

    internal static SetNodeComparer* ToSetComparer(NativeBlock086* block)
    {
        return (SetNodeComparer*)block;
    }

    internal static SixteenByteRecord24* ToSetHeaderRecord(NativeRecord242* record)
    {
        return (SixteenByteRecord24*)record;
    }

    internal static Block40Part24* FindSetMinimumNode(Block40Part24* node)
    {
        while (*SetNodeIsNil(*SetNodeLeft(node)) == 0)
        {
            node = *SetNodeLeft(node);
        }
        return node;
    }

    internal static void DeallocateSetNode(SetNodeAllocator* allocator, Block40Part24* node, ulong count)
    {
        FreeSetBlock((SetAllocatorBase*)allocator, node, count);
    }

    internal static Block40Part24** GetSetHeadNodeSlot(WideBlock06* tree)
    {
        return (Block40Part24**)GetSetHeadStorage(tree);
    }

    internal static SixteenByteRecord24* GetSetHeadStorage(WideBlock06* tree)
    {
        return ToConstSetHeaderRecord(ToConstSetNativeRecord((NativeBlock086*)tree));
    }

    internal static SetNodeAllocator* GetSetNodeAllocator(WideBlock06* tree)
    {
        return ToSetNodeAllocator(ToSetNativeRecord((NativeBlock086*)tree));
    }

    /// <summary>
    /// Link destruction ends in DestroySetLinkNoOp, then the single 40-byte block is freed.
    /// </summary>
    internal static void DeleteSetNode(WideBlock06* tree, Block40Part24* node)
    {
        DestroySetLink(GetSetNodeAllocator(tree), PassSetNodeLink(GetSetLeftSlot(node)));
        DestroySetLink(GetSetNodeAllocator(tree), PassSetNodeLink(GetSetParentSlot(node)));
        DestroySetLink(GetSetNodeAllocator(tree), PassSetNodeLink(GetSetRightSlot(node)));
        DeallocateSetNode(GetSetNodeAllocator(tree), node, 1ul);
    }

    internal static MapValueSlot** GetSetNodeKey(Block40Part24* node)
    {
        return GetSetNodeValue(node);
    }

    internal static Block40Part24** GetSetRightSlot(Block40Part24* node)
    {
        return SetNodeRight(node);
    }

    internal static Block40Part24** GetSetParentSlot(Block40Part24* node)
    {
        return SetNodeParent(node);
    }

    internal static Block40Part24** GetSetLeftSlot(Block40Part24* node)
    {
        return SetNodeLeft(node);
    }

    internal static sbyte* GetSetIsNilSlot(Block40Part24* node)
    {
        return SetNodeIsNil(node);
    }

    internal static MapValueSlot** GetSetKeyReference(SetTreeBase* tree, MapValueSlot** value)
    {
        return PassSetValueSlot(value);
    }

    internal static NativeRecord242* ToConstSetNativeRecord(NativeBlock086* block)
    {
        return (NativeRecord242*)block;
    }

    internal static SixteenByteRecord24* ToConstSetHeaderRecord(NativeRecord242* record)
    {
        return (SixteenByteRecord24*)record;
    }

    internal static SetNodeAllocator* ToSetNodeAllocator(NativeRecord242* record)
    {
        return (SetNodeAllocator*)record;
    }

    /// <summary>
    /// The left link is at offset 0, so the node address is its left slot.
    /// </summary>
    internal static Block40Part24** SetNodeLeft(Block40Part24* node)
    {
        return (Block40Part24**)node;
    }

    /// <summary>
    /// Block size 40 matches AllocateSetNode; the allocator argument is not read.
    /// </summary>
    internal static void FreeSetBlock(SetAllocatorBase* allocator, Block40Part24* node, ulong count)
    {
        DeallocateElements((void*)node, count, 40ul);
    }

    /// <summary>
    /// Stores a newly created head node at the start of the tree object.
    /// </summary>
    internal static void ResetSetHeader(WideBlock06* tree)
    {
        *GetSetHeaderSlot(tree) = CreateSetHeadNode(tree);
    }

    internal static Block40Part24* GetSetMinNode(Block40Part24* node)
    {
        return FindSetMinimumNode(node);
    }

    internal static Block40Part24* GetSetMaxNode(Block40Part24* node)
    {
        return FindSetMaximumNode(node);
    }

    internal static sbyte* GetSetIsNilFlag(Block40Part24* node)
    {
        return SetNodeIsNilConst(node);
    }

    internal static MapValueSlot** PassSetValueSlot(MapValueSlot** value)
    {
        return value;
    }

    internal static Block40Part24* FindSetMaximumNode(Block40Part24* node)
    {
        while (*SetNodeIsNil(*SetNodeRight(node)) == 0)
        {
            node = *SetNodeRight(node);
        }
        return node;
    }

    internal static Block40Part24* AllocateSetNodeBlock(SetNodeAllocator* allocator, ulong count)
    {
        return AllocateSetNode((SetAllocatorBase*)allocator, count);
    }

    /// <summary>
    /// Requests count 40-byte elements, the size FreeSetBlock releases.
    /// </summary>
    internal static Block40Part24* AllocateSetNode(SetAllocatorBase* allocator, ulong count)
    {
        return (Block40Part24*)AllocateElements(count, 40ul, true);
    }

    /// <summary>
    /// Forwards to SetInsertNoHint with false and a fresh NilTag, writing into result.
    /// </summary>
    internal static SetInsertPair* InsertSetNode(SetTreeBase* tree, SetInsertPair* result, MapValueSlot** value)
    {
        SetInsertNoHint(tree, result, false, value, new NilTag());
        return result;
    }

    internal static MapValueSlot** PassSetKeySlot(MapValueSlot** value)
    {
        return value;
    }

    internal static void FreeSetKey(SetNodeAllocator* allocator, MapValueSlot** slot)
    {
        DestroySetValue((SetAllocatorBase*)allocator, slot);
    }

    /// <summary>
    /// Same descent as LowerBoundNode: it starts at the root, moves right past smaller keys, and
    /// returns the head when no key is large enough.
    /// </summary>
    internal static Block40Part24* LowerBoundSetNode(SetTreeBase* tree, MapValueSlot** keyValue)
    {
        Block40Part24* node = *GetSetRootSlot(tree);
        Block40Part24* bound = *GetSetHeadNodeSlot((WideBlock06*)tree);
        while (*GetSetIsNilSlot(node) == 0)
        {
            if (CompareSetKeys(tree, GetSetKeySlot(tree, node), keyValue))
            {
                node = *GetSetRightSlot(node);
            }
            else
            {
                bound = node;
                node = *GetSetLeftSlot(node);
            }
        }
        return bound;
    }

    internal static Block40Part24** PassSetNodeLink(Block40Part24** link)
    {
        return link;
    }

    internal static void DestroySetLink(SetNodeAllocator* allocator, Block40Part24** link)
    {
        DestroySetLinkValue((SetAllocatorBase*)allocator, link);
    }

    /// <summary>
    /// The comparer is forwarded and dropped; only the allocator and header setup touch the pair.
    /// </summary>
    internal static NativeBlock086* InitSetComparerPair(NativeBlock086* pair, _One_then_variadic_args_t tag, SetNodeComparer* comparer, _Zero_then_variadic_args_t* zeroTag)
    {
        ForwardSetComparer(comparer);
        InitSetAllocatorRecord((NativeRecord242*)pair, *IdentityZeroTag(zeroTag));
        return pair;
    }

    internal static void ConstructSetLink(SetNodeAllocator* allocator, Block40Part24** link, Block40Part24** value)
    {
        ConstructSetLinkValue((SetAllocatorBase*)allocator, link, ForwardSetLink(value));
    }

    internal static bool CompareSetKeys(SetTreeBase* tree, MapValueSlot** left, MapValueSlot** right)
    {
        return LessThanSetKey(GetSetKeyComparer((WideBlock06*)tree), left, right);
    }

    internal static SetNodeComparer* GetSetKeyComparer(WideBlock06* tree)
    {
        return ToSetKeyComparer((NativeBlock086*)tree);
    }

    internal static SetNodeComparer* ToSetKeyComparer(NativeBlock086* block)
    {
        return (SetNodeComparer*)block;
    }

    internal static void DestroySetValue(SetAllocatorBase* allocator, MapValueSlot** slot)
    {
        DestroySetValueNoOp(allocator, slot);
    }

    internal static void DestroySetLinkValue(SetAllocatorBase* allocator, Block40Part24** link)
    {
        DestroySetLinkNoOp(allocator, link);
    }

    internal static SetNodeComparer* ForwardSetComparer(SetNodeComparer* comparer)
    {
        return comparer;
    }

    /// <summary>
    /// ReleaseSetAllocator only passes the pointer to GetSetAllocatorBase, which returns it, so
    /// nothing changes before InitSetHeaderRecord runs.
    /// </summary>
    internal static NativeRecord242* InitSetAllocatorRecord(NativeRecord242* record, _Zero_then_variadic_args_t tag)
    {
        ReleaseSetAllocator((SetNodeAllocator*)record);
        InitSetHeaderRecord((SixteenByteRecord24*)record);
        return record;
    }

    internal static Block40Part24** ForwardSetLink(Block40Part24** link)
    {
        return link;
    }

    internal static void ConstructSetLinkValue(SetAllocatorBase* allocator, Block40Part24** link, Block40Part24** value)
    {
        PlaceSetLink(allocator, link, ForwardSetLink(value));
    }

    /// <summary>
    /// Steps to the in-order predecessor through DecrementSetNode, the same move RetreatIterator
    /// makes on the first tree.
    /// </summary>
    internal static NarrowBlock24* AdvanceSetIteratorToRoot(NarrowBlock24* iterator)
    {
        DecrementSetNode((EightByteRecord08*)iterator);
        return iterator;
    }

    internal static SetNodeAllocator* ReleaseSetAllocator(SetNodeAllocator* allocator)
    {
        GetSetAllocatorBase((SetAllocatorBase*)allocator);
        return allocator;
    }

    internal static void IgnoreSetNil(SetTreeBase* tree, NilTag tag)
    {
    }

    /// <summary>
    /// Same predecessor walk as DecrementNode: from the head it moves to the maximum, and with a
    /// left subtree it takes that subtree's maximum. Otherwise it climbs past left-child links to
    /// the parent, so stepping back from the minimum lands on the head.
    /// </summary>
    internal static EightByteRecord08* DecrementSetNode(EightByteRecord08* iterator)
    {
        Block40Part24** current = (Block40Part24**)iterator;
        if (*SetNodeIsNil(*current) != 0)
        {
            *current = *SetNodeRight(*current);
        }
        else if (*SetNodeIsNil(*SetNodeLeft(*current)) == 0)
        {
            *current = FindSetMaximumNode(*SetNodeLeft(*current));
        }
        else
        {
            Block40Part24* parent = *SetNodeParent(*current);
            while (*SetNodeIsNil(parent) == 0 && *current == *SetNodeLeft(parent))
            {
                *current = parent;
                parent = *SetNodeParent(*current);
            }
            if (*SetNodeIsNil(*current) == 0)
            {
                *current = parent;
            }
        }
        return iterator;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static SetAllocatorBase* GetSetAllocatorBase(SetAllocatorBase* allocator)
    {
        return allocator;
    }
}
