internal partial class Module1
{
    /// <summary>
    /// Reinterprets the same address as a ValuePointer; no offset is applied and nothing is read or
    /// checked, so a null input comes back as null.
    /// </summary>
    internal static unsafe NativeInterop.ValuePointer* ToValuePointer(NativeInterop.RawPointer* self)
    {
        NativeInterop.ValuePointer* result = (NativeInterop.ValuePointer*)(self);
        return result;
    }
    /// <summary>
    /// Forwards to ReleaseBlock, whose body is empty, so this call leaves both the allocator and
    /// the slot at _Ptr unchanged.
    /// </summary>
    internal static unsafe void DeallocateBlock(NativeInterop.AllocatorBase2* _Al, BlockHandle** _Ptr)
    {
        ReleaseBlock(_Al, _Ptr);
    }
    /// <summary>
    /// Forwards to ReleaseNodeBlock, which has an empty body, so the node slot keeps whatever
    /// pointer it held.
    /// </summary>
    internal static unsafe void DeallocateNodeBlock(NativeInterop.AllocatorBase2* _Al, NativeInterop.Block40Part89** _Ptr)
    {
        ReleaseNodeBlock(_Al, _Ptr);
    }
    /// <summary>
    /// Identity helper: returns _Arg unchanged so that call chains can pass a value pointer through
    /// a uniform step.
    /// </summary>
    internal static unsafe NativeInterop.ValuePointer* PassThroughValue(NativeInterop.ValuePointer* _Arg)
    {
        NativeInterop.ValuePointer*    value = _Arg;
        return value;
    }
    /// <summary>
    /// Builds the list head in place at self, in two steps on the same address: first the list-base
    /// and allocator view, then InitNodeLink. The tag argument is never read. Returning self lets a
    /// caller chain construction.
    /// </summary>
    internal static unsafe NativeInterop.NativeBlock061*
        ConstructListHead(NativeInterop.NativeBlock061* self, NativeInterop._Zero_then_variadic_args_t tag)
    {
        // ConvertToListBase only walks zero-offset casts down to AsAllocatorBase, which returns
        // its argument. So this step writes no memory; all setup happens in InitNodeLink.
        ConvertToListBase((NativeInterop.ListBase2*)(self));
        InitNodeLink((NativeInterop.NodeLink*)(self));
        return self;
    }
    internal static unsafe NativeInterop.Block40Part89** AsNodeRef(NativeInterop.Block40Part89** _Arg)
    {
        NativeInterop.Block40Part89**   value = _Arg;
        return value;
    }
    /// <summary>
    /// Copies the node pointer held at value into the slot at _Ptr. AsNodeRef returns its argument
    /// unchanged, so AllocateAndCopyNode receives the caller's own pointer.
    /// </summary>
    internal static unsafe void
        AllocateNodeCopy
        (NativeInterop.AllocatorBase2* _Al, NativeInterop.Block40Part89** _Ptr, NativeInterop.Block40Part89** value)
    {
        AllocateAndCopyNode(_Al, _Ptr,
            AsNodeRef(value));
    }
    /// <summary>
    /// Moves the iterator in place by one node through StepToSuccessor, then returns the same
    /// iterator pointer. The node word at offset 0 is the only state that changes.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part27* NormalizeIterator(NativeInterop.Block8Part27* self)
    {
        StepToSuccessor((NativeInterop.EightByteRecord73*)(self));
        NativeInterop.Block8Part27* result = self;
        return result;
    }
    internal static unsafe NativeInterop.ListBase2* ConvertToListBase(NativeInterop.ListBase2* self)
    {
        AsAllocatorBase((NativeInterop.AllocatorBase2*)(self));
        return self;
    }
    internal static unsafe void InitializeEmpty(NativeInterop.ContainerBase* self, NativeInterop.NilTag tag)
    {
    }
    /// <summary>
    /// Moves the node pointer stored in the first word of self one step to the left in key order.
    /// Worked example with root 5, left child 3, and 3's right child 4: from 4 the step gives 3,
    /// from 3 it gives 5 (3 is 5's left child), and from 5 the climb reaches the head so the result
    /// is the head. From the head itself it jumps to the head's right link.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord73* StepToSuccessor(NativeInterop.EightByteRecord73* self)
    {
        NativeInterop.Block40Part89*    parent;
        // A nonzero nil flag means the iterator sits on the head node. In that case it takes the
        // head's right link rather than walking a subtree.
        if (*GetBlockIsNil(*(NativeInterop.Block40Part89**)(self)) != 0)
        {
         *(NativeInterop.Block40Part89**)(self) = *GetBlockRight(*(NativeInterop.Block40Part89**)(self));
        }
        else
        {
            // When a real left subtree exists, the answer is the maximum node in it, found by
            // FindBlockMax. For example, with 7 whose left child is 3 and 3's right child is 4,
            // the step from 7 lands on 4.
            if (*GetBlockIsNil(*GetBlockLeft(*(NativeInterop.Block40Part89**)(self))) == 0)
            {
             *(NativeInterop.Block40Part89**)(self) = FindBlockMax(*GetBlockLeft(*(NativeInterop.Block40Part89**)(self)));
            }
            else
            {
                // With no left subtree, the loop climbs while the current node is its parent's
                // left child. It stops when the parent is the head or when it arrives from a right
                // child, and keeps that parent in parent.
                while (true)
                {parent = *GetBlockParent(*(NativeInterop.Block40Part89**)(self));
                    if (*GetBlockIsNil(parent) != 0 || *(NativeInterop.Block40Part89**)(self) != *GetBlockLeft(parent)) break;else {
                 *(NativeInterop.Block40Part89**)(self) = parent;}
                }

                // Only a non-nil current node is replaced by the parent found by the climb. When
                // the climb began at the leftmost node, that parent is the head.
                if (*GetBlockIsNil(*(NativeInterop.Block40Part89**)(self)) == 0)
                {
                 *(NativeInterop.Block40Part89**)(self) = parent;
                }

            }

        }

        NativeInterop.EightByteRecord73*    result = self;
        return result;
    }
    internal static unsafe NativeInterop.AllocatorBase2* AsAllocatorBase(NativeInterop.AllocatorBase2* self)
    {
        return self;
    }
    internal static unsafe BlockHandle** AsBlockHandle(BlockHandle** _Arg)
    {
        BlockHandle**    value = _Arg;
        return value;
    }
    internal static unsafe void ReleaseBlock(NativeInterop.AllocatorBase2* self, BlockHandle** _Ptr)
    {
    }
    internal static unsafe NativeInterop.Block8Part27* PassThroughIterator(NativeInterop.Block8Part27* _Arg)
    {
        NativeInterop.Block8Part27*    value = _Arg;
        return value;
    }
    internal static unsafe void
        ReleaseNodeBlock
        (NativeInterop.AllocatorBase2* self, NativeInterop.Block40Part89** _Ptr)
    {
    }
    /// <summary>
    /// Builds an 8-byte slot at the address _Ptr through PlacementNew, then copies the node pointer
    /// from value into it as a raw 64-bit word. When PlacementNew yields null, nothing is written
    /// and the slot keeps its old contents.
    /// </summary>
    internal static unsafe void
        AllocateAndCopyNode
        (NativeInterop.AllocatorBase2* self, NativeInterop.Block40Part89** _Ptr, NativeInterop.Block40Part89** value)
    {
        NativeInterop.Block40Part89**   slot = (NativeInterop.Block40Part89**)(PlacementNew(8UL, (void*)(_Ptr)));
        if (slot != null)
        {
         *(long*)(slot) = *(long*)(AsNodeRef(value));
        }

    }
    /// <summary>
    /// Chain: container, then head view (ToHeadNode), then allocator view, then MaxAllocCount. The
    /// result is a fixed constant that depends neither on the container's contents nor on its
    /// allocator.
    /// </summary>
    internal static unsafe ulong GetMaxSize(NativeInterop.ContainerBase* self)
    {
        ulong   maxSize;
        NativeInterop.NilTag    tag = new NativeInterop.NilTag();
        maxSize = GetMaxSizeFor(ToHeadNode((NativeInterop.WideBlock71*)(self)), tag);
        return maxSize;
    }
    internal static unsafe ulong
        GetMaxSizeFor
        (NativeInterop.ListBase2* self, NativeInterop.NilTag tag)
    {
        // The list base is read as an allocator at the same address, because the allocator view
        // shares the container's starting word.
        ulong   maxSize = GetMaxAllocSize((NativeInterop.AllocatorBase2*)(self));
        return maxSize;
    }
    internal static unsafe NativeInterop.ListBase2* ToHeadNode(NativeInterop.WideBlock71* self)
    {
        // ToNativeBlock gives the native block view, and ToNodeBase reinterprets it without moving
        // the address.
        NativeInterop.ListBase2*    result = ToNodeBase(ToNativeBlock((NativeInterop.RawPointer*)(self)));
        return result;
    }
    internal static unsafe NativeInterop.ListBase2* ToNodeBase(NativeInterop.NativeBlock061* self)
    {
        NativeInterop.ListBase2*    result = (NativeInterop.ListBase2*)(self);
        return result;
    }
    internal static unsafe ulong GetMaxAllocSize(NativeInterop.AllocatorBase2* _Al)
    {
        ulong   maxSize = MaxAllocCount(_Al);
        return maxSize;
    }
    internal static unsafe ulong MaxAllocCount(NativeInterop.AllocatorBase2* self)
    {
        // Fixed upper bound on element count. It is returned for every allocator because self is
        // never read, and it matches MaxAllocCountImpl exactly.
        ulong   maxCount = 461168601842738790UL;
        return maxCount;
    }
    /// <summary>
    /// Delegates creation of the node to BuyBlockNode, passing the value handle through
    /// AsBlockHandle unchanged. The tag is not read.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part89*
        AllocateValue
        (NativeInterop.ContainerBase* self, NativeInterop.NilTag tag, BlockHandle** _Val)
    {
        NativeInterop.Block40Part89*    node = BuyBlockNode((NativeInterop.WideBlock71*)(self), AsBlockHandle(_Val));
        return node;
    }
    internal static unsafe NativeInterop.Block8Part27* PassThroughApi(NativeInterop.Block8Part27* _Arg)
    {
        NativeInterop.Block8Part27*    value = _Arg;
        return value;
    }
    /// <summary>
    /// Tears the node down in a fixed order: the right, parent and left link slots are each
    /// destroyed, and only then is the node's own memory released with a count of 1. The node
    /// memory has to outlive the slot teardown, because the slot addresses point into it.
    /// </summary>
    internal static unsafe void EraseNode(NativeInterop.WideBlock71* self, NativeInterop.Block40Part89* _Pnode)
    {
        DestroyBlockSlot(GetBlockAllocator(self), ReturnBlockSlot(GetBlockRightSlot(_Pnode)));
        DestroyBlockSlot(GetBlockAllocator(self), ReturnBlockSlot(GetBlockParentSlot(_Pnode)));
        DestroyBlockSlot(GetBlockAllocator(self), ReturnBlockSlot(GetBlockLeftSlot(_Pnode)));
        DeallocateBlockNodes(GetBlockAllocator(self), _Pnode, 1UL);
    }
    /// <summary>
    /// Views the list base as its allocator at the same address, then copies the block handle
    /// pointer from value into the slot at _Ptr.
    /// </summary>
    internal static unsafe void AllocatePointerBlock(NativeInterop.ListBase2* self, BlockHandle** _Ptr, BlockHandle** value)
    {
        AllocatePointerBlockFrom((NativeInterop.AllocatorBase2*)(self), _Ptr, AsBlockHandle(value));
    }
    internal static unsafe void
        AllocatePointerBlockFrom
        (NativeInterop.AllocatorBase2* _Al, BlockHandle** _Ptr, BlockHandle** value)
    {
        AllocatePointerCopy(_Al, _Ptr,
            AsBlockHandle(value));
    }
    /// <summary>
    /// Same placement-and-copy pattern as AllocateAndCopyNode, but for BlockHandle pointers: one
    /// 64-bit word is copied from value into the new slot, and nothing happens when placement
    /// yields null.
    /// </summary>
    internal static unsafe void
        AllocatePointerCopy
        (NativeInterop.AllocatorBase2* self, BlockHandle** _Ptr, BlockHandle** value)
    {
        BlockHandle**    slot = (BlockHandle**)(PlacementNew(8UL, (void*)(_Ptr)));
        if (slot != null)
        {
         *(long*)(slot) = *(long*)(AsBlockHandle(value));
        }

    }
    /// <summary>
    /// Wraps the native paper-space pointer in a new managed GXMPS.PaperSpace on every call, so two
    /// calls with the same pObj give distinct wrapper objects. bXApp is marshaled as a one-byte
    /// boolean and passed to the constructor unchanged.
    /// </summary>
    internal static unsafe GXMPS.PaperSpace
        CreatePaperSpace
        (PRILENOR.PaperSpace* pObj, [System.Runtime.InteropServices.
            MarshalAs
         (System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
    {
        GXMPS.PaperSpace    paperSpace = null;
        paperSpace=new GXMPS.PaperSpace(pObj,bXApp);
        GXMPS.PaperSpace    result = paperSpace;
        return result;
    }
    /// <summary>
    /// Negation of EqualsIterator. Like it, the result depends only on the node word at offset 0 of
    /// each iterator, and the bool is returned marshaled as one byte.
    /// </summary>
    [return: System.Runtime.InteropServices.
        MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static unsafe bool
        NotEqualIterator
        (NativeInterop.NarrowBlock61* self, NativeInterop.NarrowBlock61* _Right)
    {
        int flag;
        if (!EqualsIterator(self, _Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool    result = flag != 0;
        return result;
    }
    /// <summary>
    /// Advances the iterator in place to the next node in key order through NormalizeHead. Starting
    /// from the head, the position does not change.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock61* IncrementIterator(NativeInterop.NarrowBlock61* self)
    {
        NormalizeHead((NativeInterop.EightByteRecord45*)(self));
        NativeInterop.NarrowBlock61*    result = self;
        return result;
    }
    /// <summary>
    /// Reads the node pointer from the iterator's first word and returns that node's value slot. No
    /// nil check is made, so an end iterator yields the head node's value slot.
    /// </summary>
    internal static unsafe KeyValueHandle** GetValuePointer(NativeInterop.NarrowBlock61* self)
    {
        KeyValueHandle**   value = GetNodeValue(*(NativeInterop.Block40Part61**)(self));
        return value;
    }
    /// <summary>
    /// Empties the tree. Every element reachable from the root is freed first, then the root,
    /// leftmost and rightmost links all point back at the head and the size becomes 0. The order
    /// matters because EraseSubtree reads the root slot before that slot is overwritten.
    /// </summary>
    internal static unsafe void ResetTreeHead(NativeInterop.TreeBase2* self)
    {
        EraseSubtree(self, *GetRootSlot(self));
     *(long*)(GetRootSlot(self)) = *(long*)(GetHeadSlot((NativeInterop.WideBlock43*)(self)));
     *(long*)(GetLeftmostSlot(self)) = *(long*)(GetHeadSlot((NativeInterop.WideBlock43*)(self)));
     *(long*)(GetRightmostSlot(self)) = *(long*)(GetHeadSlot((NativeInterop.WideBlock43*)(self)));
     *(long*)(GetSizeSlot((NativeInterop.WideBlock43*)(self))) = 0L;
    }
    internal static unsafe ulong GetTreeSize(NativeInterop.TreeBase2* self)
    {
        // The size word is stored as a signed 64-bit value and reinterpreted as unsigned, so the
        // bits are returned as they are.
        ulong   size = (ulong)(*(long*)(GetSizeSlotConst((NativeInterop.WideBlock43*)(self))));
        return size;
    }
    /// <summary>
    /// The returned iterator starts at the node in the head's left slot and is bound to this tree's
    /// list, so the two form a comparable pair with EndIterator.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock61*
        BeginIterator
        (NativeInterop.TreeBase2* self, NativeInterop.NarrowBlock61* result)
    {
        // When the tree is empty, the leftmost slot holds the head itself, which makes this
        // iterator equal to EndIterator's.
        BindTreeList(result, *GetLeftmostSlot(self),
            GetListBase((NativeInterop.WideBlock43*)(self)));
        NativeInterop.NarrowBlock61*    iterator = result;
        return iterator;
    }
    /// <summary>
    /// The end iterator is built from the head node itself.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock61*
        EndIterator
        (NativeInterop.TreeBase2* self, NativeInterop.NarrowBlock61* result)
    {
        BindTreeList(result, *GetHeadSlot((NativeInterop.WideBlock43*)(self)), GetListBase((NativeInterop.WideBlock43*)(self)));
        NativeInterop.NarrowBlock61*    iterator = result;
        return iterator;
    }
    internal static unsafe PRILENOR.PaperSpace* GetCurrentPaperSpace(KeyValueHandle* self)
    {
        // Returns the native PaperSpace pointer kept in the handle's first word, without any
        // change to reference counts or ownership.
        PRILENOR.PaperSpace*  pointer = *(PRILENOR.PaperSpace**)(self);
        return pointer;
    }
    /// <summary>
    /// Reads the same first word as GetCurrentPaperSpace, so the two calls always agree for the
    /// same handle.
    /// </summary>
    internal static unsafe PRILENOR.PaperSpace* GetPaperSpaceValue(KeyValueHandle* self)
    {
        PRILENOR.PaperSpace*  pointer = *(PRILENOR.PaperSpace**)(self);
        return pointer;
    }
    /// <summary>
    /// Releases through ReleaseKeyValue first and only then zeroes the stored pointer. After this
    /// call, both getters return null.
    /// </summary>
    internal static unsafe void ReleasePaperSpace(KeyValueHandle* self)
    {
        ReleaseKeyValue(self);
     *(long*)(self) = 0L;
    }
    /// <summary>
    /// Stores IP only when it is non-null. A null IP leaves the pointer already in the handle in
    /// place, and no release is called here.
    /// </summary>
    internal static unsafe void AssignPaperSpace(KeyValueHandle* self, PRILENOR.PaperSpace* IP)
    {
        if (IP != null)
        {
         *(PRILENOR.PaperSpace**)(self) = IP;
        }
    }
    internal static unsafe void NoOpRelease(KeyValueHandle* self)
    {
    }
    /// <summary>
    /// The iterator's first word is the current node pointer; this returns it as read.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part61* GetHeadNode(NativeInterop.EightByteRecord45* self)
    {
        NativeInterop.Block40Part61*    node = *(NativeInterop.Block40Part61**)(self);
        return node;
    }
    /// <summary>
    /// Moves the node pointer in self's first word to the next node in key order. Worked example
    /// with root 5, left child 3, and 3's right child 4: from 3 the right subtree gives 4; from 4
    /// the climb passes 3 and stops at 5; from 5 with no right child the climb reaches the head,
    /// which is the end position. A head-positioned iterator stays unchanged.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord45* NormalizeHead(NativeInterop.EightByteRecord45* self)
    {
        NativeInterop.Block40Part61*    parent;
        if (*GetIsNilFlag(*(NativeInterop.Block40Part61**)(self)) == 0)
        {
            // When a right subtree exists, the successor is its minimum, found by following
            // offset-0 links in FindMinNode.
            if (*GetIsNilFlag(*GetRightSlot(*(NativeInterop.Block40Part61**)(self))) == 0)
            {
             *(NativeInterop.Block40Part61**)(self) = FindMinNode(*GetRightSlot(*(NativeInterop.Block40Part61**)(self)));
            }
            else
            {
                // The climb runs while the current node is its parent's right child. The parent at
                // which it stops is the successor, or the head once every ancestor has been
                // passed.
                while (true)
                {parent = *GetParentSlot(*(NativeInterop.Block40Part61**)(self));
                    if (*GetIsNilFlag(parent) != 0 || *(NativeInterop.Block40Part61**)(self) != *GetRightSlot(parent)) break;else {
                 *(NativeInterop.Block40Part61**)(self) = parent;}
                }

             *(NativeInterop.Block40Part61**)(self) = parent;
            }

        }

        NativeInterop.EightByteRecord45*    result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.
        MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static unsafe bool
        EqualsIterator
        (NativeInterop.NarrowBlock61* self, NativeInterop.NarrowBlock61* _Right)
    {
        int flag;
        // Only the first 64-bit word, the node pointer, is compared. Two iterators bound to
        // different lists but to the same node therefore count as equal.
        if (*(long*)(self) == *(long*)(_Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool    result = flag != 0;
        return result;
    }
    /// <summary>
    /// Initialises the iterator with its node pointer and its owning list, then returns it for
    /// chaining.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock61*
        BindTreeList
        (NativeInterop.NarrowBlock61* self, NativeInterop.Block40Part61* _Pnode, NativeInterop.TreeList* _Plist)
    {
        InitTreeIterator((NativeInterop.EightByteRecord45*)(self), _Pnode, _Plist);
        return self;
    }
    internal static unsafe NativeInterop.Block40Part61** GetHeadSlot(NativeInterop.WideBlock43* self)
    {
        // Zero-offset cast: the head node pointer is the first word of the container, so the
        // address of the container is also the address of the head slot.
        NativeInterop.Block40Part61**   slot = (NativeInterop.Block40Part61**)(GetListBase(self));
        return slot;
    }
    internal static unsafe NativeInterop.TreeList* GetListBase(NativeInterop.WideBlock43* self)
    {
        // Two zero-offset casts, which is why the list, the allocator and the comparator views all
        // share the container's address.
        NativeInterop.TreeList*    list = AsListAllocator(AsListBase((NativeInterop.NativeBlock123*)(self)));
        return list;
    }
    internal static unsafe NativeInterop.KeyComparer* GetListAllocator(NativeInterop.WideBlock43* self)
    {
        // The comparator view is a plain reinterpretation of the container at offset 0.
        NativeInterop.KeyComparer*    comparer = AsAllocBase((NativeInterop.NativeBlock123*)(self));
        return comparer;
    }
    internal static unsafe void ClearTree(NativeInterop.WideBlock43* self)
    {
        // Frees only the head node and its link slots. EraseNodeTree does not visit children, so
        // elements must be gone before this runs, for example through ResetTreeHead.
        EraseNodeTree(self, *GetHeadSlot(self));
    }
    internal static unsafe KeyValueHandle**
        GetNodeKeySlot
        (NativeInterop.TreeBase2* self, NativeInterop.Block40Part61* _Pnode)
    {
        // The node's whole value acts as its key. GetValueRef returns its argument unchanged, so
        // the result is the node's value slot as given by GetNodeValue.
        KeyValueHandle**   key = GetValueRef(self,
                GetKeyOf(_Pnode));
        return key;
    }
    internal static unsafe NativeInterop.Block40Part61** GetRootSlot(NativeInterop.TreeBase2* self)
    {
        // The root pointer is kept in the head node's parent link.
        NativeInterop.Block40Part61**   slot = GetParentLink(*GetHeadSlotFrom((NativeInterop.WideBlock43*)(self)));
        return slot;
    }
    internal static unsafe NativeInterop.Block40Part61** GetRightmostSlot(NativeInterop.TreeBase2* self)
    {
        // The head node's right link holds the rightmost node, and NormalizeFrom follows that link
        // when stepping back from the end.
        NativeInterop.Block40Part61**   slot = GetRightLink(*GetHeadSlotFrom((NativeInterop.WideBlock43*)(self)));
        return slot;
    }
    /// <summary>
    /// The leftmost node is kept in the head's offset-0 link, the same slot that GetLeftLink
    /// reads on ordinary nodes.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part61** GetLeftmostSlot(NativeInterop.TreeBase2* self)
    {
        NativeInterop.Block40Part61**   slot = GetLeftLink(*GetHeadSlotFrom((NativeInterop.WideBlock43*)(self)));
        return slot;
    }
    /// <summary>
    /// Frees every node in the subtree rooted at _Rootnode. Right subtrees are handled by recursion
    /// and left chains by iteration, so the recursion depth grows only with right links. Worked
    /// example with root 5, left 3 and right 8: the first pass frees 8 recursively and then 5, and
    /// the second pass frees 3; the loop ends on the nil left link of 3.
    /// </summary>
    internal static unsafe void
        EraseSubtree
        (NativeInterop.TreeBase2* self, NativeInterop.Block40Part61* _Rootnode)
    {
        NativeInterop.Block40Part61*    node = _Rootnode;
        // A nonzero nil flag marks the head node, which stands in for every empty child, so the
        // loop stops at empty links.
        while (*IsHeadNode(node) == 0)
        {
            EraseSubtree(self, *GetRightLink(node));
            // The left child is saved before _Rootnode is freed, because its links cannot be read
            // once the node's memory is released.
            node = *GetLeftLink(node);
            // Releases the value slot before the node itself, since the slot's address lies inside
            // the node being freed.
            DeallocateNodes(GetTreeAllocator((NativeInterop.WideBlock43*)(self)), ReturnKeyRef(GetKeyOf(
                _Rootnode)));
            DeallocateTreeNode(GetTreeAllocator((NativeInterop.WideBlock43*)(self)), _Rootnode, 1UL);
            _Rootnode = node;
        }

    }
    /// <summary>
    /// Delegates the whole insertion to InsertNodeImpl and returns the result record the caller
    /// supplied.
    /// </summary>
    internal static unsafe NativeInterop.RecordBlock031*
        InsertNodeAt
        (NativeInterop.TreeBase2* self, NativeInterop.RecordBlock031* result, KeyValueHandle** _Keyval)
    {
        InsertNodeImpl(self, result, _Keyval);
        NativeInterop.RecordBlock031*    position = result;
        return position;
    }
    /// <summary>
    /// Positions an iterator at the first node whose key is not less than _Keyval, as found by
    /// FindInsertPosition. This method itself adds no node and changes no size.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock61*
        InsertValueAt
        (NativeInterop.TreeBase2* self, NativeInterop.NarrowBlock61* result, KeyValueHandle** _Keyval)
    {
        BindTreeList(result, FindInsertPosition(self, _Keyval), GetListBase((NativeInterop.WideBlock43*)(self)));
        NativeInterop.NarrowBlock61*    iterator = result;
        return iterator;
    }
    internal static unsafe NativeInterop.TreeBase2* SetComparator(NativeInterop.TreeBase2* self, NativeInterop.KeyComparer* _Parg)
    {
        InitComparator((NativeInterop.WideBlock43*)(self), _Parg);
        return self;
    }
    /// <summary>
    /// Orders keys by the raw 64-bit value of the stored pointer, compared as unsigned; the
    /// comparator object self is not read. For example, 0x10 against 0x20 gives true, while equal
    /// values or 0x20 against 0x10 give false.
    /// </summary>
    [return: System.Runtime.InteropServices.
        MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static unsafe bool
        LessThanKey
        (NativeInterop.KeyComparer* self, KeyValueHandle** _Left, KeyValueHandle** _Right)
    {
        int flag;
        if ((ulong)(*(long*)(_Left)) < (ulong)(*(long*)(_Right)))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool    result = flag != 0;
        return result;
    }
    /// <summary>
    /// Writes the node pointer into the iterator's first word, then hands the list pointer to
    /// InitIteratorBase. That first word is the only field EqualsIterator compares.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord45*
        InitTreeIterator
        (NativeInterop.EightByteRecord45* self, NativeInterop.Block40Part61* _Pnode, NativeInterop.TreeList* _Plist)
    {
     *(long*)(self) = (long)(_Pnode);
        InitIteratorBase((NativeInterop._Iterator_base0*)(self), (void*)(_Plist));
        return self;
    }
    internal static unsafe NativeInterop.NativeBlock033* AsListBase(NativeInterop.NativeBlock123* self)
    {
        NativeInterop.NativeBlock033*    result = (NativeInterop.NativeBlock033*)(self);
        return result;
    }
    internal static unsafe NativeInterop.KeyComparer* AsAllocBase(NativeInterop.NativeBlock123* self)
    {
        NativeInterop.KeyComparer*    result = (NativeInterop.KeyComparer*)(self);
        return result;
    }
    internal static unsafe NativeInterop.TreeList* AsListAllocator(NativeInterop.NativeBlock033* self)
    {
        NativeInterop.TreeList*    result = (NativeInterop.TreeList*)(self);
        return result;
    }
    /// <summary>
    /// Follows offset-0 links while the next node is not the head. It returns the last real node
    /// reached, which is _Pnode itself when its first link is already nil.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part61*
        FindMinNode
        (NativeInterop.Block40Part61* _Pnode)
    {
        while (*GetIsNilFlag(*GetChildSlot(_Pnode)) == 0)
        {
         _Pnode = *GetChildSlot(_Pnode);
        }

        NativeInterop.Block40Part61*    node = _Pnode;
        return node;
    }
    /// <summary>
    /// Despite passing through AllocateTreeNodes, this releases _Count nodes of 40 bytes each
    /// through DeallocateBytes.
    /// </summary>
    internal static unsafe void
        DeallocateTreeNode
        (NativeInterop.TreeAllocator2* self, NativeInterop.Block40Part61* _Ptr, ulong _Count)
    {
        AllocateTreeNodes((NativeInterop.TreeAllocatorBase2*)(self), _Ptr, _Count);
    }
    internal static unsafe NativeInterop.Block40Part61** GetHeadSlotFrom(NativeInterop.WideBlock43* self)
    {
        // Resolves to the same address as GetHeadSlot through a different cast chain, so both read
        // the same head word.
        NativeInterop.Block40Part61**   slot = (NativeInterop.Block40Part61**)(GetListFrom(self));
        return slot;
    }
    internal static unsafe NativeInterop.TreeList* GetListFrom(NativeInterop.WideBlock43* self)
    {
        NativeInterop.TreeList*    list = AsTreeListBase(AsNodeBlock((NativeInterop.NativeBlock123*)(self)));
        return list;
    }
    internal static unsafe NativeInterop.TreeAllocator2* GetTreeAllocator(NativeInterop.WideBlock43* self)
    {
        // The allocator view is also at the container's offset 0.
        NativeInterop.TreeAllocator2*    allocator = AsTreeAllocator(AsListBase((NativeInterop.NativeBlock123*)(self)));
        return allocator;
    }
    /// <summary>
    /// Destroys the node's left, parent and right link slots, then frees its 40 bytes. The nodes
    /// those links point to are neither visited nor freed, so only this one node is released.
    /// </summary>
    internal static unsafe void
        EraseNodeTree
        (NativeInterop.WideBlock43* self, NativeInterop.Block40Part61* _Pnode)
    {
        DeallocateTreeNodes(GetTreeAllocator(self),
            ReturnChildSlot(GetLeftLink(_Pnode)));
        DeallocateTreeNodes(GetTreeAllocator(self),
            ReturnChildSlot(GetParentLink(_Pnode)));
        DeallocateTreeNodes(GetTreeAllocator(self),
            ReturnChildSlot(GetRightLink(_Pnode)));
        DeallocateTreeNode(GetTreeAllocator(self), _Pnode, 1UL);
    }
    internal static unsafe KeyValueHandle** GetKeyOf(NativeInterop.Block40Part61* _Pnode)
    {
        KeyValueHandle**   key = GetNodeValue(_Pnode);
        return key;
    }
    internal static unsafe NativeInterop.Block40Part61** GetRightLink(NativeInterop.Block40Part61* _Pnode)
    {
        NativeInterop.Block40Part61**   slot = GetRightSlot(_Pnode);
        return slot;
    }
    internal static unsafe NativeInterop.Block40Part61** GetParentLink(NativeInterop.Block40Part61* _Pnode)
    {
        NativeInterop.Block40Part61**   slot = GetParentSlot(_Pnode);
        return slot;
    }
    internal static unsafe NativeInterop.Block40Part61** GetLeftLink(NativeInterop.Block40Part61* _Pnode)
    {
        NativeInterop.Block40Part61**   slot = GetChildSlot(_Pnode);
        return slot;
    }
    /// <summary>
    /// Returns a pointer to the node's nil flag rather than the flag itself. Callers dereference
    /// it, and any nonzero value means head or empty position.
    /// </summary>
    internal static unsafe sbyte* IsHeadNode(NativeInterop.Block40Part61* _Pnode)
    {
        sbyte*  flag = GetIsNilFlag(_Pnode);
        return flag;
    }
    internal static unsafe KeyValueHandle** GetValueRef(NativeInterop.TreeBase2* self, KeyValueHandle** _Val)
    {
        KeyValueHandle**   value = ReturnValueRef(_Val);
        return value;
    }
    internal static unsafe NativeInterop.NativeBlock033* AsNodeBlock(NativeInterop.NativeBlock123* self)
    {
        NativeInterop.NativeBlock033*    result = (NativeInterop.NativeBlock033*)(self);
        return result;
    }
    internal static unsafe NativeInterop.TreeList* AsTreeListBase(NativeInterop.NativeBlock033* self)
    {
        NativeInterop.TreeList*    result = (NativeInterop.TreeList*)(self);
        return result;
    }
    internal static unsafe NativeInterop.TreeAllocator2* AsTreeAllocator(NativeInterop.NativeBlock033* self)
    {
        NativeInterop.TreeAllocator2*    result = (NativeInterop.TreeAllocator2*)(self);
        return result;
    }
    /// <summary>
    /// The offset-0 word of a node is the link used as the left child by GetLeftLink,
    /// FindMinNode and NormalizeFrom.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part61** GetChildSlot(NativeInterop.Block40Part61* _Pnode)
    {
        NativeInterop.Block40Part61**   slot = (NativeInterop.Block40Part61**)(_Pnode);
        return slot;
    }
    /// <summary>
    /// Each tree node is 40 bytes, so _Count nodes release _Count × 40 bytes; for example, a count
    /// of 1 gives 40.
    /// </summary>
    internal static unsafe void
        AllocateTreeNodes
        (NativeInterop.TreeAllocatorBase2* self, NativeInterop.Block40Part61* _Ptr, ulong _Count)
    {
        DeallocateBytes((void*)(_Ptr), _Count,
            40UL);
    }
    /// <summary>
    /// Replaces whatever node pointer is in the head slot with the node returned by BuyHeadNode.
    /// </summary>
    internal static unsafe void AssignHeadFromRoot(NativeInterop.WideBlock43* self)
    {
     *GetHeadSlot(self) = BuyHeadNode(self);
    }
    internal static unsafe NativeInterop.Block40Part61*
        FindMinFromNode
        (NativeInterop.Block40Part61* _Pnode)
    {
        NativeInterop.Block40Part61*    node = FindMinNode(_Pnode);
        return node;
    }
    /// <summary>
    /// This returns the end of the left-link chain through FindRightmostNode.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part61* FindMaxFromNode(NativeInterop.Block40Part61* _Pnode)
    {
        NativeInterop.Block40Part61*    node = FindRightmostNode(_Pnode);
        return node;
    }
    internal static unsafe sbyte* GetHeadFlag(NativeInterop.Block40Part61* _Pnode)
    {
        sbyte*  flag = GetNodeFlag(_Pnode);
        return flag;
    }
    internal static unsafe KeyValueHandle** ReturnValueRef(KeyValueHandle** _Val)
    {
        KeyValueHandle**   value = _Val;
        return value;
    }
    /// <summary>
    /// Follows right links until the next node is the head, and returns the last real node reached,
    /// or _Pnode when it has no right child.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part61* FindRightmostNode(NativeInterop.Block40Part61* _Pnode)
    {
        while (*GetIsNilFlag(*GetRightSlot(_Pnode)) == 0)
        {
         _Pnode = *GetRightSlot(_Pnode);
        }

        NativeInterop.Block40Part61*    node = _Pnode;
        return node;
    }
    internal static unsafe NativeInterop.Block40Part61* AllocateNodes(NativeInterop.TreeAllocator2* self, ulong _Count)
    {
        NativeInterop.Block40Part61*    nodes = AllocateNodesImpl((NativeInterop.TreeAllocatorBase2*)(self), _Count);
        return nodes;
    }
    internal static unsafe NativeInterop.Block40Part61* AllocateNodesImpl(NativeInterop.TreeAllocatorBase2* self, ulong _Count)
    {
        // Requests _Count elements of 40 bytes each from AllocateBytes, and returns the block as a
        // node pointer without any further initialisation.
        NativeInterop.Block40Part61*    nodes = (NativeInterop.Block40Part61*)(AllocateBytes(_Count,
                40UL,true));
        return nodes;
    }
    internal static unsafe NativeInterop.RecordBlock030*
        InsertAt
        (NativeInterop.TreeBase2* self, NativeInterop.RecordBlock030* result, KeyValueHandle** _Val)
    {
        NativeInterop.RecordBlock030*    position;
        NativeInterop.NilTag    tag=new NativeInterop.NilTag();
        // Delegates to EmplaceNode with a false flag and a default NilTag, then returns the
        // caller-supplied result record.
        EmplaceNode(self, result, false, _Val,tag);
        position = result;
        return position;
    }
    internal static unsafe KeyValueHandle** ReturnKeyRef(KeyValueHandle** _Val)
    {
        KeyValueHandle**   value = _Val;
        return value;
    }
    internal static unsafe void
        DeallocateNodes
        (NativeInterop.TreeAllocator2* self, KeyValueHandle** _Ptr)
    {
        DeallocateAllocatorNodes((NativeInterop.TreeAllocatorBase2*)(self), _Ptr);
    }
    /// <summary>
    /// Finds the first node whose key is not less than _Keyval; when there is none, the head is
    /// returned. Worked example with keys 3, 5 and 8 and root 5: a search for 6 goes right to 8,
    /// where 8 is not less than 6, so 8 is recorded and its empty left link ends the walk, giving
    /// 8. A search for 9 never records a bound and gives the head.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part61* FindInsertPosition(NativeInterop.TreeBase2* self, KeyValueHandle** _Keyval)
    {
        NativeInterop.Block40Part61*    node = *GetRootSlot(self);
        NativeInterop.Block40Part61*    bound = *GetHeadSlotFrom((NativeInterop.WideBlock43*)(self));
        while (*IsHeadNode(node) == 0)
        {
            // When the node's key is strictly less, no answer lies at or to the left of it, so the
            // walk moves right without recording the node.
            if (CompareKeys(self, GetNodeKeySlot(self, node),
                    _Keyval))
            {
             node = *GetRightLink(node);
            }
            else
            {
             // Any node that is not less than the key is a candidate; recording it and moving left
             // looks for a smaller candidate.
             bound = node;
             node = *GetLeftLink(node);
            }

        }

        NativeInterop.Block40Part61*    result = bound;
        return result;
    }
    internal static unsafe NativeInterop.Block40Part61** ReturnChildSlot(NativeInterop.Block40Part61** _Val)
    {
        NativeInterop.Block40Part61**   value = _Val;
        return value;
    }
    internal static unsafe void
        DeallocateTreeNodes
        (NativeInterop.TreeAllocator2* self, NativeInterop.Block40Part61** _Ptr)
    {
        DeallocateNodeSlots((NativeInterop.TreeAllocatorBase2*)(self), _Ptr);
    }
    /// <summary>
    /// Builds the allocator and list part in place at self through ConstructTreeHead, copying the
    /// zero-args tag out of args by way of IdentityZeroTag.
    /// </summary>
    internal static unsafe NativeInterop.NativeBlock123*
        ConstructNodeVariadic
        (NativeInterop.NativeBlock123* self,
            NativeInterop._One_then_variadic_args_t tag, NativeInterop.KeyComparer* _Val1,
            NativeInterop._Zero_then_variadic_args_t* args)
    {
        AsVariadicArg(_Val1);
        ConstructTreeHead((NativeInterop.NativeBlock033*)(self), *(NativeInterop._Zero_then_variadic_args_t*)(IdentityZeroTag(args)));
        return self;
    }
    internal static unsafe void
        ReallocateNodeSlot
        (NativeInterop.TreeAllocator2* self, NativeInterop.Block40Part61** _Ptr, NativeInterop.Block40Part61** value)
    {
        // Creates the link slot at _Ptr holding the node pointer taken from value, through
        // placement and a 64-bit copy.
        ReallocateNodeSlotImpl((NativeInterop.TreeAllocatorBase2*)(self), _Ptr,
            AsNodeSlot(value));
    }
    [return: System.Runtime.InteropServices.
        MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static unsafe bool
        CompareKeys
        (NativeInterop.TreeBase2* self, KeyValueHandle** _Left, KeyValueHandle** _Right)
    {
        // The comparator is the container viewed at offset 0, and the ordering itself comes from
        // LessThanKey's unsigned pointer comparison.
        bool    result = LessThanKey(GetComparatorFrom((NativeInterop.WideBlock43*)(self)), _Left, _Right);
        return result;
    }
    internal static unsafe NativeInterop.KeyComparer* GetComparatorFrom(NativeInterop.WideBlock43* self)
    {
        NativeInterop.KeyComparer*    comparer = AsComparator((NativeInterop.NativeBlock123*)(self));
        return comparer;
    }
    internal static unsafe NativeInterop.KeyComparer* AsComparator(NativeInterop.NativeBlock123* self)
    {
        NativeInterop.KeyComparer*    result = (NativeInterop.KeyComparer*)(self);
        return result;
    }
    internal static unsafe void
        DeallocateAllocatorNodes
        (NativeInterop.TreeAllocatorBase2* _Al, KeyValueHandle** _Ptr)
    {
        DeallocateNodesImpl(_Al, _Ptr);
    }
    internal static unsafe void
        DeallocateNodeSlots
        (NativeInterop.TreeAllocatorBase2* _Al, NativeInterop.Block40Part61** _Ptr)
    {
        DeallocateSlot(_Al, _Ptr);
    }
    internal static unsafe NativeInterop.KeyComparer* AsVariadicArg(NativeInterop.KeyComparer* _Arg)
    {
        NativeInterop.KeyComparer*    value = _Arg;
        return value;
    }
    internal static unsafe NativeInterop.NativeBlock033*
        ConstructTreeHead
        (NativeInterop.NativeBlock033* self, NativeInterop._Zero_then_variadic_args_t tag)
    {
        // The allocator step only reinterprets self, and the list initialisation is done by
        // InitTreeList on the same address.
        ResetAllocator((NativeInterop.TreeAllocator2*)(self));
        InitTreeList((NativeInterop.TreeList*)(self));
        return self;
    }
    internal static unsafe NativeInterop.Block40Part61** AsNodeSlot(NativeInterop.Block40Part61** _Arg)
    {
        NativeInterop.Block40Part61**   value = _Arg;
        return value;
    }
    internal static unsafe void
        ReallocateNodeSlotImpl
        (NativeInterop.TreeAllocatorBase2* _Al, NativeInterop.Block40Part61** _Ptr, NativeInterop.Block40Part61** value)
    {
        ReallocateSlotPointer(_Al, _Ptr,
            AsNodeSlot(value));
    }
    /// <summary>
    /// Steps the iterator backward in place through NormalizeFrom and returns the same iterator.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock61* NormalizeBase(NativeInterop.NarrowBlock61* self)
    {
        NormalizeFrom((NativeInterop.EightByteRecord45*)(self));
        NativeInterop.NarrowBlock61*    result = self;
        return result;
    }
    internal static unsafe NativeInterop.TreeAllocator2* ResetAllocator(NativeInterop.TreeAllocator2* self)
    {
        AsAllocBaseRef((NativeInterop.TreeAllocatorBase2*)(self));
        return self;
    }
    internal static unsafe void NoOpTreeRelease(NativeInterop.TreeBase2* self, NativeInterop.NilTag tag)
    {
    }
    /// <summary>
    /// Steps the node pointer in self's first word to the previous node in key order. From the head
    /// it moves to the rightmost node, which makes stepping back from the end land on the last
    /// element. Worked example with root 5, left child 3, and 3's right child 4: from 5 it gives 4,
    /// the maximum of the left subtree; from 4 it gives 3; from 3 the climb reaches the head.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord45* NormalizeFrom(NativeInterop.EightByteRecord45* self)
    {
        NativeInterop.Block40Part61*    parent;
        if (*GetIsNilFlag(*(NativeInterop.Block40Part61**)(self)) != 0)
        {
         *(NativeInterop.Block40Part61**)(self) = *GetRightSlot(*(NativeInterop.Block40Part61**)(self));
        }
        else
        {
            // When a left subtree exists, its rightmost node is the predecessor.
            if (*GetIsNilFlag(*GetChildSlot(*(NativeInterop.Block40Part61**)(self))) == 0)
            {
             *(NativeInterop.Block40Part61**)(self) = FindRightmostNode(*GetChildSlot(*(NativeInterop.Block40Part61**)(self)));
            }
            else
            {
                // With no left subtree, the loop climbs while the current node is its parent's
                // offset-0 (left) child. It stops at a head parent or on arriving from a right
                // child.
                while (true)
                {parent = *GetParentSlot(*(NativeInterop.Block40Part61**)(self));
                    if (*GetIsNilFlag(parent) != 0 || *(NativeInterop.Block40Part61**)(self) != *GetChildSlot(parent)) break;else {
                 *(NativeInterop.Block40Part61**)(self) = parent;}
                }

                if (*GetIsNilFlag(*(NativeInterop.Block40Part61**)(self)) == 0)
                {
                 *(NativeInterop.Block40Part61**)(self) = parent;
                }

            }

        }

        NativeInterop.EightByteRecord45*    result = self;
        return result;
    }
    internal static unsafe NativeInterop.TreeAllocatorBase2* AsAllocBaseRef(NativeInterop.TreeAllocatorBase2* self)
    {
        return self;
    }
    internal static unsafe KeyValueHandle** ReturnKeyRef2(KeyValueHandle** _Arg)
    {
        KeyValueHandle**   value = _Arg;
        return value;
    }
    internal static unsafe void
        DeallocateNodesImpl
        (NativeInterop.TreeAllocatorBase2* self, KeyValueHandle** _Ptr)
    {
    }
    internal static unsafe NativeInterop.NarrowBlock61* PassThroughNode(NativeInterop.NarrowBlock61* _Arg)
    {
        NativeInterop.NarrowBlock61*    value = _Arg;
        return value;
    }
    internal static unsafe void
        DeallocateSlot
        (NativeInterop.TreeAllocatorBase2* self, NativeInterop.Block40Part61** _Ptr)
    {
    }
    /// <summary>
    /// Placement-constructs an 8-byte slot at _Ptr and copies the node pointer from value into it
    /// as one 64-bit word. When placement yields null, it does nothing.
    /// </summary>
    internal static unsafe void
        ReallocateSlotPointer
        (NativeInterop.TreeAllocatorBase2* self, NativeInterop.Block40Part61** _Ptr, NativeInterop.Block40Part61** value)
    {
        NativeInterop.Block40Part61**   slot = (NativeInterop.Block40Part61**)(PlacementNew(8UL, (void*)(_Ptr)));
        if (slot != null)
        {
         *(long*)(slot) = *(long*)(AsNodeSlot(value));
        }

    }
    internal static unsafe ulong GetMaxSizeTree(NativeInterop.TreeBase2* self)
    {
        ulong   maxSize;
        NativeInterop.NilTag    tag = new NativeInterop.NilTag();
        // Reaches the allocator at the container's address and returns MaxAllocCountImpl's
        // constant, whatever the tree holds.
        maxSize = GetMaxSizeImpl(GetTreeAllocatorFrom((NativeInterop.WideBlock43*)(self)), tag);
        return maxSize;
    }
    internal static unsafe ulong
        GetMaxSizeImpl
        (NativeInterop.TreeAllocator2* self, NativeInterop.NilTag tag)
    {
        ulong   maxSize = GetMaxAllocCount((NativeInterop.TreeAllocatorBase2*)(self));
        return maxSize;
    }
    internal static unsafe NativeInterop.TreeAllocator2* GetTreeAllocatorFrom(NativeInterop.WideBlock43* self)
    {
        NativeInterop.TreeAllocator2*    allocator = AsTreeAllocatorRef(AsNodeBlock((NativeInterop.NativeBlock123*)(self)));
        return allocator;
    }
    internal static unsafe NativeInterop.TreeAllocator2* AsTreeAllocatorRef(NativeInterop.NativeBlock033* self)
    {
        NativeInterop.TreeAllocator2*    result = (NativeInterop.TreeAllocator2*)(self);
        return result;
    }
    internal static unsafe ulong GetMaxAllocCount(NativeInterop.TreeAllocatorBase2* _Al)
    {
        ulong   maxCount = MaxAllocCountImpl(_Al);
        return maxCount;
    }
    internal static unsafe ulong MaxAllocCountImpl(NativeInterop.TreeAllocatorBase2* self)
    {
        // Same fixed bound as MaxAllocCount, and equally independent of self.
        ulong   maxCount = 461168601842738790UL;
        return maxCount;
    }
    internal static unsafe NativeInterop.Block40Part61*
        InsertNodeValue
        (NativeInterop.TreeBase2* self, NativeInterop.NilTag tag, KeyValueHandle** _Val)
    {
        // Node creation is left to BuyTreeNode, with the value handle passed through unchanged;
        // the tag is not read.
        NativeInterop.Block40Part61*    node = BuyTreeNode((NativeInterop.WideBlock43*)(self), ReturnKeyRef2(_Val));
        return node;
    }
    internal static unsafe NativeInterop.NarrowBlock61* PassThroughNode2(NativeInterop.NarrowBlock61* _Arg)
    {
        NativeInterop.NarrowBlock61*    value = _Arg;
        return value;
    }
    /// <summary>
    /// Same teardown as EraseNodeTree: the three link slots of this node are destroyed, then its 40
    /// bytes are freed, and no child is visited.
    /// </summary>
    internal static unsafe void
        ResetTreeNodeSlot
        (NativeInterop.WideBlock43* self, NativeInterop.Block40Part61* _Pnode)
    {
        DeallocateTreeNodes(GetTreeAllocator(self),
            ReturnChildSlot(GetLeftLink(_Pnode)));
        DeallocateTreeNodes(GetTreeAllocator(self),
            ReturnChildSlot(GetParentLink(_Pnode)));
        DeallocateTreeNodes(GetTreeAllocator(self),
            ReturnChildSlot(GetRightLink(_Pnode)));
        DeallocateTreeNode(GetTreeAllocator(self), _Pnode, 1UL);
    }
    internal static unsafe void
        ReallocateKeySlot
        (NativeInterop.TreeAllocator2* self, KeyValueHandle** _Ptr, KeyValueHandle** value)
    {
        // Passes the key handle pointer through ReturnKeyRef2, which returns it unchanged, down to
        // ReallocateKeyBlock.
        ReallocateKeySlotImpl((NativeInterop.TreeAllocatorBase2*)(self), _Ptr,
            ReturnKeyRef2(value));
    }
    internal static unsafe void
        ReallocateKeySlotImpl
        (NativeInterop.TreeAllocatorBase2* _Al, KeyValueHandle** _Ptr, KeyValueHandle** value)
    {
        ReallocateKeyBlock(_Al, _Ptr,
            ReturnKeyRef2(value));
    }
    internal static unsafe void
        ReallocateKeyBlock
        (NativeInterop.TreeAllocatorBase2* self, KeyValueHandle** _Ptr, KeyValueHandle** value)
    {
        // Builds an 8-byte slot at _Ptr and copies the key handle pointer from value into it; a
        // null placement result leaves memory untouched.
        KeyValueHandle**   slot = (KeyValueHandle**)(PlacementNew(8UL, (void*)(_Ptr)));
        if (slot != null)
        {
         *(long*)(slot) = *(long*)(ReturnKeyRef2(value));
        }

    }
    /// <summary>
    /// Wraps a COM IEnumVARIANT enumerator in a new managed PaperSpacesEnum on every call, passing
    /// bXApp unchanged.
    /// </summary>
    internal static unsafe GXMPS.PaperSpacesEnum
        CreatePaperSpacesEnum
        (IEnumVARIANT* pObj, [System.Runtime.InteropServices.
            MarshalAs
         (System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
    {
        GXMPS.PaperSpacesEnum   paperSpacesEnum = new GXMPS.PaperSpacesEnum(pObj,
            bXApp);
        return paperSpacesEnum;
    }
    /// <summary>
    /// Creates a new managed PaperSpaces wrapper for the native collection pointer on every call,
    /// so repeated calls with the same pointer give distinct objects.
    /// </summary>
    internal static unsafe GXMPS.PaperSpaces
        CreatePaperSpaces
        (PRILENOR.PaperSpaces* pObj, [System.Runtime.InteropServices.
            MarshalAs
         (System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
    {
        GXMPS.PaperSpaces    paperSpaces = null;
        paperSpaces=new GXMPS.PaperSpaces(pObj,bXApp);
        GXMPS.PaperSpaces    result = paperSpaces;
        return result;
    }
    /// <summary>
    /// Inverts SpacesEquals, which compares only the node word at offset 0.
    /// </summary>
    [return: System.Runtime.InteropServices.
        MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static unsafe bool
        NotEqualsSpaces
        (NativeInterop.NarrowBlock62* self, NativeInterop.NarrowBlock62* _Right)
    {
        int flag;
        if (!SpacesEquals(self, _Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool    result = flag != 0;
        return result;
    }
    /// <summary>
    /// Advances the collection iterator to the next node in key order through NormalizeSpacesNode,
    /// in place.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock62* NormalizeSpacesHead(NativeInterop.NarrowBlock62* self)
    {
        NormalizeSpacesNode((NativeInterop.EightByteRecord46*)(self));
        NativeInterop.NarrowBlock62*    result = self;
        return result;
    }
    /// <summary>
    /// Returns the value slot of the current node with no check for the head, so an end iterator
    /// yields the head's slot.
    /// </summary>
    internal static unsafe PaperSpacesHandle** GetSpaceValueSlot(NativeInterop.NarrowBlock62* self)
    {
        PaperSpacesHandle**   value = GetSpacesNodeValue(*(NativeInterop.Block40Part62**)(self));
        return value;
    }
    /// <summary>
    /// Same reset pattern as ResetTreeHead: all nodes under the root are freed before the root slot
    /// is read again, then the root, left and right links point to the head and the size is set to
    /// 0.
    /// </summary>
    internal static unsafe void ResetSpacesTree(NativeInterop.SpacesTreeBase* self)
    {
        EraseSpacesSubtree(self, *GetSpacesRootSlot(self));
     *(long*)(GetSpacesRootSlot(self)) = *(long*)(GetSpacesHeadSlot((NativeInterop.WideBlock44*)(self)));
     *(long*)(GetSpacesLeftSlot(self)) = *(long*)(GetSpacesHeadSlot((NativeInterop.WideBlock44*)(self)));
     *(long*)(GetSpacesRightSlot(self)) = *(long*)(GetSpacesHeadSlot((NativeInterop.WideBlock44*)(self)));
     *(long*)(GetSpacesSizeSlot((NativeInterop.WideBlock44*)(self))) = 0L;
    }
    internal static unsafe ulong GetSpacesSize(NativeInterop.SpacesTreeBase* self)
    {
        // Returns the stored signed size word reinterpreted as unsigned.
        ulong   size = (ulong)(*(long*)(GetSpacesSizeSlotConst((NativeInterop.WideBlock44*)(self))));
        return size;
    }
    /// <summary>
    /// This binds the begin iterator to the node in the sheet-collection head's left slot.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock62*
        BeginSpaces
        (NativeInterop.SpacesTreeBase* self, NativeInterop.NarrowBlock62* result)
    {
        BindSpacesList(result, *GetSpacesLeftSlot(self),
            GetSpacesListBase((NativeInterop.WideBlock44*)(self)));
        NativeInterop.NarrowBlock62*    iterator = result;
        return iterator;
    }
    /// <summary>
    /// The end iterator uses the head node itself.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock62*
        EndSpaces
        (NativeInterop.SpacesTreeBase* self, NativeInterop.NarrowBlock62* result)
    {
        // On an empty collection the left slot also holds the head, so the iterator from
        // BeginSpaces equals this one.
        BindSpacesList(result, *GetSpacesHeadSlot((NativeInterop.WideBlock44*)(self)),
            GetSpacesListBase((NativeInterop.WideBlock44*)(self)));
        NativeInterop.NarrowBlock62*    iterator = result;
        return iterator;
    }
    internal static unsafe PRILENOR.PaperSpaces* GetCurrentPaperSpaces(PaperSpacesHandle* self)
    {
        // Reads the native PaperSpaces pointer from the handle's first word, with no ownership
        // change.
        PRILENOR.PaperSpaces* pointer = *(PRILENOR.PaperSpaces**)(self);
        return pointer;
    }
    internal static unsafe PRILENOR.PaperSpaces* GetPaperSpacesValue(PaperSpacesHandle* self)
    {
        PRILENOR.PaperSpaces* pointer = *(PRILENOR.PaperSpaces**)(self);
        return pointer;
    }
    /// <summary>
    /// Releases through ReleaseSpacesValue, then zeroes the word so that both getters return null
    /// afterwards.
    /// </summary>
    internal static unsafe void ReleasePaperSpaces(PaperSpacesHandle* self)
    {
        ReleaseSpacesValue(self);
     *(long*)(self) = 0L;
    }
    internal static unsafe void
        AssignPaperSpaces
        (PaperSpacesHandle* self, PRILENOR.PaperSpaces* IP)
    {
        // A null IP is ignored, and the handle keeps its current pointer.
        if (IP != null)
        {
         *(PRILENOR.PaperSpaces**)(self) = IP;
        }
    }
    internal static unsafe void NoOpSpacesRelease(PaperSpacesHandle* self)
    {
    }
    internal static unsafe NativeInterop.Block40Part62* GetSpacesHead(NativeInterop.EightByteRecord46* self)
    {
        NativeInterop.Block40Part62*    node = *(NativeInterop.Block40Part62**)(self);
        return node;
    }
    /// <summary>
    /// Forward step for the collection tree, with the same steps as NormalizeHead. A right
    /// subtree's minimum is taken first; otherwise the climb passes right-child links, and reaching
    /// the head means the end. An iterator on the head stays put.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord46* NormalizeSpacesNode(NativeInterop.EightByteRecord46* self)
    {
        NativeInterop.Block40Part62*    parent;
        if (*GetSpacesIsNilFlag(*(NativeInterop.Block40Part62**)(self)) == 0)
        {
            if (*GetSpacesIsNilFlag(*GetSpacesRightSlotOf(*(NativeInterop.Block40Part62**)(self))) == 0)
            {
             *(NativeInterop.Block40Part62**)(self) = FindSpacesMinNode(*GetSpacesRightSlotOf(*(NativeInterop.Block40Part62**)(self)));
            }
            else
            {
                while (true)
                {parent = *GetSpacesParentSlotOf(*(NativeInterop.Block40Part62**)(self));
                    if (*GetSpacesIsNilFlag(parent) != 0 || *(NativeInterop.Block40Part62**)(self) != *GetSpacesRightSlotOf(parent)) break;else {
                 *(NativeInterop.Block40Part62**)(self) = parent;}
                }

             *(NativeInterop.Block40Part62**)(self) = parent;
            }

        }

        NativeInterop.EightByteRecord46*    result = self;
        return result;
    }
    [return: System.Runtime.InteropServices.
        MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static unsafe bool
        SpacesEquals
        (NativeInterop.NarrowBlock62* self, NativeInterop.NarrowBlock62* _Right)
    {
        int flag;
        // Equality uses only the first 64-bit word, the node pointer.
        if (*(long*)(self) == *(long*)(_Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool    result = flag != 0;
        return result;
    }
    internal static unsafe NativeInterop.NarrowBlock62*
        BindSpacesList
        (NativeInterop.NarrowBlock62* self, NativeInterop.Block40Part62* _Pnode, NativeInterop.SpacesList* _Plist)
    {
        // Stores the node pointer in the iterator's first word and passes the list to
        // InitIteratorBase.
        InitSpacesIterator((NativeInterop.EightByteRecord46*)(self), _Pnode, _Plist);
        return self;
    }
    internal static unsafe NativeInterop.Block40Part62** GetSpacesHeadSlot(NativeInterop.WideBlock44* self)
    {
        // The head pointer is the container's first word, reached through zero-offset casts.
        NativeInterop.Block40Part62**   slot = (NativeInterop.Block40Part62**)(GetSpacesListBase(self));
        return slot;
    }
    internal static unsafe NativeInterop.SpacesList* GetSpacesListBase(NativeInterop.WideBlock44* self)
    {
        NativeInterop.SpacesList*    list = AsSpacesListBase(AsSpacesListAllocator((NativeInterop.NativeBlock124*)(self)));
        return list;
    }
    internal static unsafe NativeInterop.SpacesComparer* GetSpacesAllocator(NativeInterop.WideBlock44* self)
    {
        // The comparator view shares the container's address.
        NativeInterop.SpacesComparer*    comparer = AsSpacesAllocator((NativeInterop.NativeBlock124*)(self));
        return comparer;
    }
    /// <summary>
    /// Frees only the node in the head slot and its link slots. Elements must already have been
    /// erased through EraseSpacesSubtree.
    /// </summary>
    internal static unsafe void DeleteSpacesTree(NativeInterop.WideBlock44* self)
    {
        EraseSpacesNodeTree(self, *GetSpacesHeadSlot(self));
    }
    internal static unsafe PaperSpacesHandle**
        GetSpacesKeySlot
        (NativeInterop.SpacesTreeBase* self, NativeInterop.Block40Part62* _Pnode)
    {
        // The node's full value is used as its key; GetSpacesValueRef does not change the slot it
        // is given.
        PaperSpacesHandle**   key = GetSpacesValueRef(self,
                GetSpacesKeyOf(_Pnode));
        return key;
    }
    internal static unsafe NativeInterop.Block40Part62** GetSpacesRootSlot(NativeInterop.SpacesTreeBase* self)
    {
        // The collection's root is held in the head node's parent link.
        NativeInterop.Block40Part62**   slot = GetSpacesParentLink(*GetSpacesHeadSlotFrom((NativeInterop.WideBlock44*)(self)));
        return slot;
    }
    internal static unsafe NativeInterop.Block40Part62** GetSpacesRightSlot(NativeInterop.SpacesTreeBase* self)
    {
        NativeInterop.Block40Part62**   slot = GetSpacesRightLink(*GetSpacesHeadSlotFrom((NativeInterop.WideBlock44*)(self)));
        return slot;
    }
    internal static unsafe NativeInterop.Block40Part62** GetSpacesLeftSlot(NativeInterop.SpacesTreeBase* self)
    {
        NativeInterop.Block40Part62**   slot = GetSpacesLeftLink(*GetSpacesHeadSlotFrom((NativeInterop.WideBlock44*)(self)));
        return slot;
    }
    /// <summary>
    /// Frees the whole subtree, recursing on right children and iterating down left chains until
    /// the head, which marks an empty link, is reached. Each node's value slot is released before
    /// the node's memory.
    /// </summary>
    internal static unsafe void
        EraseSpacesSubtree
        (NativeInterop.SpacesTreeBase* self, NativeInterop.Block40Part62* _Rootnode)
    {
        NativeInterop.Block40Part62*    node = _Rootnode;
        while (*IsSpacesHeadNode(node) == 0)
        {
            EraseSpacesSubtree(self, *GetSpacesRightLink(node));
            node = *GetSpacesLeftLink(node);
            // The key is read from _Rootnode, the node being freed, while node already holds its
            // left child for the next pass.
            DeallocateSpacesNodes(GetSpacesAllocatorFrom((NativeInterop.WideBlock44*)(self)), ReturnSpacesKeyRef(GetSpacesKeyOf(_Rootnode)));
            DeallocateSpacesNode(GetSpacesAllocatorFrom((NativeInterop.WideBlock44*)(self)), _Rootnode, 1UL);
            _Rootnode = node;
        }

    }
    internal static unsafe NativeInterop.RecordBlock033*
        InsertSpaceNode
        (NativeInterop.SpacesTreeBase* self, NativeInterop.RecordBlock033* result, PaperSpacesHandle** _Keyval)
    {
        // All insertion work is done by InsertSpacesNodeImpl, and the caller's result record is
        // returned.
        InsertSpacesNodeImpl(self, result, _Keyval);
        NativeInterop.RecordBlock033*    position = result;
        return position;
    }
    internal static unsafe NativeInterop.NarrowBlock62*
        InsertSpaceValue
        (NativeInterop.SpacesTreeBase* self, NativeInterop.NarrowBlock62* result, PaperSpacesHandle** _Keyval)
    {
        // Binds the iterator to the first node not less than _Keyval, or to the head; no node is
        // added by this method.
        BindSpacesList(result, FindSpacesInsertPosition(self, _Keyval),
            GetSpacesListBase((NativeInterop.WideBlock44*)(self)));
        NativeInterop.NarrowBlock62*    iterator = result;
        return iterator;
    }
    internal static unsafe NativeInterop.SpacesTreeBase*
        SetSpacesComparator
        (NativeInterop.SpacesTreeBase* self, NativeInterop.SpacesComparer* _Parg)
    {
        // Installs the comparator through InitSpacesComparator and returns self for chaining.
        InitSpacesComparator((NativeInterop.WideBlock44*)(self), _Parg);
        return self;
    }
    [return: System.Runtime.InteropServices.
        MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] internal static unsafe bool
        SpacesLessThan
        (NativeInterop.SpacesComparer* self, PaperSpacesHandle** _Left, PaperSpacesHandle** _Right)
    {
        int flag;
        // Orders by the raw stored pointer value compared as unsigned 64-bit, with self not read.
        // Equal pointers give false, so neither is less than the other.
        if ((ulong)(*(long*)(_Left)) < (ulong)(*(long*)(_Right)))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool    result = flag != 0;
        return result;
    }
    internal static unsafe NativeInterop.EightByteRecord46*
        InitSpacesIterator
        (NativeInterop.EightByteRecord46* self, NativeInterop.Block40Part62* _Pnode, NativeInterop.SpacesList* _Plist)
    {
     *(long*)(self) = (long)(_Pnode);
        // The first word of the iterator becomes the node pointer, and the list goes to
        // InitIteratorBase.
        InitIteratorBase((NativeInterop._Iterator_base0*)(self), (void*)(_Plist));
        return self;
    }
    internal static unsafe NativeInterop.NativeBlock034* AsSpacesListAllocator(NativeInterop.NativeBlock124* self)
    {
        NativeInterop.NativeBlock034*    result = (NativeInterop.NativeBlock034*)(self);
        return result;
    }
    internal static unsafe NativeInterop.SpacesComparer* AsSpacesAllocator(NativeInterop.NativeBlock124* self)
    {
        NativeInterop.SpacesComparer*    result = (NativeInterop.SpacesComparer*)(self);
        return result;
    }
    internal static unsafe NativeInterop.SpacesList* AsSpacesListBase(NativeInterop.NativeBlock034* self)
    {
        NativeInterop.SpacesList*    result = (NativeInterop.SpacesList*)(self);
        return result;
    }
    internal static unsafe NativeInterop.Block40Part62*
        FindSpacesMinNode
        (NativeInterop.Block40Part62* _Pnode)
    {
        // Walks offset-0 links down to the last non-head node, which is the minimum under this
        // ordering.
        while (*GetSpacesIsNilFlag(*GetSpacesChildSlot(_Pnode)) == 0)
        {
         _Pnode = *GetSpacesChildSlot(_Pnode);
        }

        NativeInterop.Block40Part62*    node = _Pnode;
        return node;
    }
    internal static unsafe void
        DeallocateSpacesNode
        (NativeInterop.SpacesAllocator* self, NativeInterop.Block40Part62* _Ptr, ulong _Count)
    {
        // Forwards the release of _Count nodes to DeallocateSpacesNodeImpl with the allocator
        // viewed as its base type.
        DeallocateSpacesNodeImpl((NativeInterop.SpacesAllocatorBase*)(self), _Ptr, _Count);
    }
    internal static unsafe NativeInterop.Block40Part62** GetSpacesHeadSlotFrom(NativeInterop.WideBlock44* self)
    {
        // Reaches the same head word as GetSpacesHeadSlot by another zero-offset cast path.
        NativeInterop.Block40Part62**   slot = (NativeInterop.Block40Part62**)(GetSpacesListFrom(self));
        return slot;
    }
    internal static unsafe NativeInterop.SpacesList* GetSpacesListFrom(NativeInterop.WideBlock44* self)
    {
        NativeInterop.SpacesList*    list = AsSpacesListFrom(AsSpacesNodeBlock((NativeInterop.NativeBlock124*)(self)));
        return list;
    }
    internal static unsafe NativeInterop.SpacesAllocator* GetSpacesAllocatorFrom(NativeInterop.WideBlock44* self)
    {
        // The collection's allocator also lives at the container's offset 0, so all of these views
        // alias one address.
        NativeInterop.SpacesAllocator*    allocator = AsSpacesAllocatorRef(AsSpacesListAllocator((NativeInterop.NativeBlock124*)(self)));
        return allocator;
    }
}
