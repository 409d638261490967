/*
 * Implements two ordered binary trees: one keyed by PRILENOR.INormal pointers held in NormalNative
 * slots, the other by PRILENOR.Normals pointers held in NormalsNative slots, with a parallel set
 * of helpers for each. Keys are ordered by comparing the stored pointers as unsigned 64-bit
 * addresses. Each container begins with a pointer to a head node flagged as nil; the head's parent
 * link is the root, and its first-field and GetRightLink2 links are the two ends that
 * BeginIterator and DecrementNode read. An iterator keeps its current node in its first 8 bytes,
 * begins at the head's first-field link and ends on the head, and moves with IncrementNode or
 * DecrementNode. Nodes are 40-byte blocks from AllocateArray and are returned through FreeArray,
 * and erasing a tree frees the nodes without releasing the interface pointers they hold.
 */
using System.Runtime.InteropServices;
using NativeInterop;

internal partial class Module1
{
    /// <summary>
    /// True when the two iterators sit on different nodes. Since IsEqual compares only the first 8
    /// bytes, the list pointer stored by InitIteratorBase has no effect on the result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqual(NarrowBlock35* d, NarrowBlock35* _Right)
    {
        int i;
        if (!IsEqual(d, _Right))
        {
            i = 1;
        }
        else
        {
            i = 0;
        }
        bool flag = i != 0;
        return flag;
    }

    /// <summary>
    /// Steps forward in place and returns the same iterator pointer. From the end position it stays
    /// on the head, because IncrementNode leaves a nil node where it is.
    /// </summary>
    internal unsafe static NarrowBlock35* AdvanceIterator(NarrowBlock35* d)
    {
        IncrementNode((EightByteRecord19*)d);
        NarrowBlock35* result = d;
        return result;
    }

    /// <summary>
    /// Reads the node pointer from the iterator's first 8 bytes and returns the address of that
    /// node's key slot. On the end position this points into the head node.
    /// </summary>
    internal unsafe static NormalNative** GetValueSlot(NarrowBlock35* d)
    {
        NormalNative** result = GetNodeValuePtr(*(Block40Part35**)d);
        return result;
    }

    /// <summary>
    /// Returns the tree to its empty state: the nodes are freed, the root, first-field and right
    /// links of the head all point back at the head, and the count becomes zero.
    /// </summary>
    internal unsafe static void ClearTree(TreeMap3* d)
    {
        // The old root has to be read and erased before the next line overwrites the root slot, or
        // every node would be unreachable. After the reset the head links to itself, so
        // BeginIterator and EndIterator land on the same node and compare equal.
        EraseSubtree(d, *GetRootSlot(d));
        *(long*)GetRootSlot(d) = *(long*)GetHeadSlot((WideBlock17*)d);
        *(long*)GetLeftSlot(d) = *(long*)GetHeadSlot((WideBlock17*)d);
        *(long*)GetRightSlot(d) = *(long*)GetHeadSlot((WideBlock17*)d);
        *(long*)GetSizeSlot((WideBlock17*)d) = 0L;
    }

    /// <summary>
    /// Reinterprets the stored signed 64-bit count as unsigned. ClearTree sets it to 0.
    /// </summary>
    internal unsafe static ulong GetSize(TreeMap3* d)
    {
        ulong result = (ulong)(*(long*)GetSizeRef((WideBlock17*)d));
        return result;
    }

    /// <summary>
    /// Positions on the node stored in the head's first link slot, the leftmost node. EndIterator
    /// is the one on the head.
    /// </summary>
    internal unsafe static NarrowBlock35* BeginIterator(TreeMap3* d, NarrowBlock35* e)
    {
        // In an empty tree the head's first-field link holds the head itself, so this position is
        // equal to EndIterator.
        InitIterator(e, *GetLeftSlot(d), GetHeadList((WideBlock17*)d));
        NarrowBlock35* result = e;
        return result;
    }

    /// <summary>
    /// Positions on the head node itself, whose pointer is read from the start of the container.
    /// IncrementNode leaves a nil node unchanged, so this position never moves forward.
    /// </summary>
    internal unsafe static NarrowBlock35* EndIterator(TreeMap3* d, NarrowBlock35* e)
    {
        InitIterator(e, *GetHeadSlot((WideBlock17*)d), GetHeadList((WideBlock17*)d));
        NarrowBlock35* result = e;
        return result;
    }

    /// <summary>
    /// This and ReadINormalValue do the same thing: they return the interface pointer kept in the
    /// first 8 bytes of the slot without changing it.
    /// </summary>
    internal unsafe static PRILENOR.INormal* ReadINormalRef(NormalNative* d)
    {
        PRILENOR.INormal* result = *(PRILENOR.INormal**)d;
        return result;
    }

    internal unsafe static PRILENOR.INormal* ReadINormalValue(NormalNative* d)
    {
        PRILENOR.INormal* result = *(PRILENOR.INormal**)d;
        return result;
    }

    /// <summary>
    /// ReleaseINormalCore runs first. The slot is then zeroed so that a later read returns null.
    /// </summary>
    internal unsafe static void ReleaseINormal(NormalNative* d)
    {
        ReleaseINormalCore(d);
        *(long*)d = 0L;
    }

    /// <summary>
    /// A null IP leaves the old pointer in the slot. A non-null IP overwrites it without releasing
    /// the value that was there.
    /// </summary>
    internal unsafe static void AssignINormal(NormalNative* d, PRILENOR.INormal* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.INormal**)d = IP;
        }
    }

    /// <summary>
    /// Does nothing. Unlike ReleaseINormal, the pointer in the slot stays as it was.
    /// </summary>
    internal unsafe static void EmptyReleaseINormal(NormalNative* d)
    {
    }

    /// <summary>
    /// The node pointer is the iterator's first field, the same 8 bytes that IsEqual compares.
    /// </summary>
    internal unsafe static Block40Part35* GetCurrentNode(EightByteRecord19* d)
    {
        Block40Part35* result = *(Block40Part35**)d;
        return result;
    }

    /// <summary>
    /// Moves to the next larger key. GetLowerBoundNode goes down GetRightLink2 when a node's key is
    /// less than the search key, so that side holds larger keys. GetMinNode then walks the other
    /// link to the smallest of them. A nil node (the head) is left in place, so stepping from the
    /// end position does nothing.
    /// </summary>
    internal unsafe static EightByteRecord19* IncrementNode(EightByteRecord19* d)
    {
        Block40Part35* ptr;
        // The head is the only nil node that can be reached here, so stepping from the end
        // position leaves the iterator unchanged.
        if (*IsNilNode2(*(Block40Part35**)d) != 0)
        {
        }
        else if (*IsNilNode2(*GetRightLink2(*(Block40Part35**)d)) == 0)
        {
            *(Block40Part35**)d = GetMinNode(*GetRightLink2(*(Block40Part35**)d));
        }
        else
        {
            // There is no larger subtree, so climb while the current node is its parent's
            // GetRightLink2 child, then take the parent. The root's parent is the head, so stepping
            // past the largest key ends on the head.
            while (true)
            {
                // Example with keys 10, 20 and 30 and root 20. Starting from 30, which has no
                // right subtree: 30 is 20's right child, so the loop climbs to 20. The parent of
                // 20 is the head, which is nil, so the loop breaks and the iterator moves to the
                // head.
                ptr = *GetParentLink2(*(Block40Part35**)d);
                // Starting from 10 instead, 10 is not the right child of 20, so the loop breaks at
                // once and the iterator moves to 20, the next larger key.
                if (*IsNilNode2(ptr) != 0 || *(long*)d != *(long*)GetRightLink2(ptr))
                {
                    break;
                }
                *(Block40Part35**)d = ptr;
            }
            *(Block40Part35**)d = ptr;
        }
        EightByteRecord19* result = d;
        return result;
    }

    /// <summary>
    /// Compares only the node pointers. Two iterators built over different containers but on the
    /// same node would therefore compare equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEqual(NarrowBlock35* d, NarrowBlock35* _Right)
    {
        int i;
        if (*(long*)d == *(long*)_Right)
        {
            i = 1;
        }
        else
        {
            i = 0;
        }
        bool flag = i != 0;
        return flag;
    }

    /// <summary>
    /// Stores the node first and then records the list pointer through InitIteratorNode, and
    /// returns the same iterator.
    /// </summary>
    internal unsafe static NarrowBlock35* InitIterator(NarrowBlock35* d, Block40Part35* _Pnode, SixteenByteRecord35* _Plist)
    {
        InitIteratorNode((EightByteRecord19*)d, _Pnode, _Plist);
        return d;
    }

    /// <summary>
    /// The container's first 8 bytes hold the head node pointer. Every cast on this path returns
    /// its argument, so the slot is the container's own address.
    /// </summary>
    internal unsafe static Block40Part35** GetHeadSlot(WideBlock17* d)
    {
        Block40Part35** result = (Block40Part35**)GetHeadList(d);
        return result;
    }

    /// <summary>
    /// CastToHeadBase and CastToList only reinterpret the pointer, so the list pointer passed to
    /// iterators is the container address itself.
    /// </summary>
    internal unsafe static SixteenByteRecord35* GetHeadList(WideBlock17* d)
    {
        SixteenByteRecord35* result = CastToList(CastToHeadBase((NativeBlock097*)d));
        return result;
    }

    /// <summary>
    /// Resolves to the same address as the head slot and the allocator. IsLessThan never reads
    /// through this pointer.
    /// </summary>
    internal unsafe static KeyComparer6* GetComparator(WideBlock17* d)
    {
        KeyComparer6* result = CastToComparator((NativeBlock097*)d);
        return result;
    }

    /// <summary>
    /// Frees only the head node through DestroyNodeChildren. Nodes still linked below the head are
    /// not visited.
    /// </summary>
    internal unsafe static void ResetHead(WideBlock17* d)
    {
        DestroyNodeChildren(d, *GetHeadSlot(d));
    }

    /// <summary>
    /// Returns the node's key slot. The container argument passes through GetKeyValueSlot unused.
    /// </summary>
    internal unsafe static NormalNative** GetNodeKeyRef(TreeMap3* d, Block40Part35* _Pnode)
    {
        NormalNative** result = GetKeyValueSlot(d, GetNodeKey(_Pnode));
        return result;
    }

    /// <summary>
    /// The root is stored in the head node's parent link.
    /// </summary>
    internal unsafe static Block40Part35** GetRootSlot(TreeMap3* d)
    {
        Block40Part35** result = GetParentLinkSlot(*GetHeadSlotCopy((WideBlock17*)d));
        return result;
    }

    /// <summary>
    /// The head's GetRightLink2 slot, which DecrementNode reads when stepping back from the end
    /// position.
    /// </summary>
    internal unsafe static Block40Part35** GetRightSlot(TreeMap3* d)
    {
        Block40Part35** result = GetRightLinkSlot(*GetHeadSlotCopy((WideBlock17*)d));
        return result;
    }

    /// <summary>
    /// The head's first-field link, which BeginIterator uses as the first position.
    /// </summary>
    internal unsafe static Block40Part35** GetLeftSlot(TreeMap3* d)
    {
        Block40Part35** result = GetLeftLinkSlot(*GetHeadSlotCopy((WideBlock17*)d));
        return result;
    }

    /// <summary>
    /// The recursion takes the GetRightLink2 side and the loop takes the first-field side. Stack
    /// depth therefore grows only with the number of GetRightLink2 steps along a path. The
    /// first-field child is read before the node is freed, because the node's memory is gone
    /// afterwards. Destroying the key does nothing, so the interface pointer a node holds is not
    /// released here.
    /// </summary>
    internal unsafe static void EraseSubtree(TreeMap3* d, Block40Part35* _Rootnode)
    {
        Block40Part35* ptr = _Rootnode;
        // The loop ends on a nil node. Erasing an empty tree, where the root slot holds the head,
        // therefore frees nothing.
        while (*GetIsNil(ptr) == 0)
        {
            _Rootnode = ptr;
            EraseSubtree(d, *GetRightLinkSlot(ptr));
            ptr = *GetLeftLinkSlot(ptr);
            DeallocateKeyed(GetNodeAllocator((WideBlock17*)d), CopyValueSlot(GetNodeKey(_Rootnode)));
            DeallocateNode(GetNodeAllocator((WideBlock17*)d), _Rootnode, 1uL);
        }
    }

    /// <summary>
    /// FindKeyRange fills the caller-supplied result e, and the same pointer is returned.
    /// </summary>
    internal unsafe static TreeRangeResult3* InsertKeyAt(TreeMap3* d, TreeRangeResult3* e, NormalNative** _Keyval)
    {
        FindKeyRange(d, e, _Keyval);
        TreeRangeResult3* result = e;
        return result;
    }

    /// <summary>
    /// The iterator lands on the first node whose key is not less than the search key, or on the
    /// head. The node found may hold a larger key, so landing on a node does not mean the key is
    /// present.
    /// </summary>
    internal unsafe static NarrowBlock35* FindIterator(TreeMap3* d, NarrowBlock35* e, NormalNative** _Keyval)
    {
        InitIterator(e, GetLowerBoundNode(d, _Keyval), GetHeadList((WideBlock17*)d));
        NarrowBlock35* result = e;
        return result;
    }

    /// <summary>
    /// Passes the comparator to SetComparatorCore and returns the container so calls can be
    /// chained.
    /// </summary>
    internal unsafe static TreeMap3* SetComparator(TreeMap3* d, KeyComparer6* _Parg)
    {
        SetComparatorCore((WideBlock17*)d, _Parg);
        return d;
    }

    /// <summary>
    /// Orders keys by the addresses of the interface pointers they hold, compared as unsigned
    /// numbers. For stored pointers 16 and 32 this returns true, and for 32 and 16, or 32 and 32,
    /// it returns false. The comparator d is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLessThan(KeyComparer6* d, NormalNative** _Left, NormalNative** _Right)
    {
        int i;
        if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
        {
            i = 1;
        }
        else
        {
            i = 0;
        }
        bool flag = i != 0;
        return flag;
    }

    /// <summary>
    /// Writes the node into the iterator's first 8 bytes, which IsEqual and GetCurrentNode read,
    /// then hands the iterator and list to InitIteratorBase.
    /// </summary>
    internal unsafe static EightByteRecord19* InitIteratorNode(EightByteRecord19* d, Block40Part35* _Pnode, SixteenByteRecord35* _Plist)
    {
        *(Block40Part35**)d = _Pnode;
        InitIteratorBase((_Iterator_base0*)d, _Plist);
        return d;
    }

    /// <summary>
    /// This cast and the Cast helpers below each return their argument at another type. The head
    /// slot, comparator and allocator therefore all resolve to the container's start.
    /// </summary>
    internal unsafe static NativeBlock007* CastToHeadBase(NativeBlock097* d)
    {
        NativeBlock007* result = (NativeBlock007*)d;
        return result;
    }

    internal unsafe static KeyComparer6* CastToComparator(NativeBlock097* d)
    {
        KeyComparer6* result = (KeyComparer6*)d;
        return result;
    }

    internal unsafe static SixteenByteRecord35* CastToList(NativeBlock007* d)
    {
        SixteenByteRecord35* result = (SixteenByteRecord35*)d;
        return result;
    }

    /// <summary>
    /// Follows the first-field link until the next one is nil. In GetLowerBoundNode that side holds
    /// keys that are not smaller, so this reaches the subtree's smallest key. For root 20 with left
    /// child 10 and no further children, the result is 10.
    /// </summary>
    internal unsafe static Block40Part35* GetMinNode(Block40Part35* _Pnode)
    {
        while (*IsNilNode2(*GetNodeSlots(_Pnode)) == 0)
        {
            _Pnode = *GetNodeSlots(_Pnode);
        }
        Block40Part35* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Frees _Count 40-byte node blocks through FreeArray. The allocator pointer is passed along
    /// but never read.
    /// </summary>
    internal unsafe static void DeallocateNode(TreeAllocator4* d, Block40Part35* _Ptr, ulong _Count)
    {
        FreeNodes((TreeAllocatorBase3*)d, _Ptr, _Count);
    }

    /// <summary>
    /// Reaches the same address as GetHeadSlot through different cast helpers. Both forms read the
    /// container's head pointer.
    /// </summary>
    internal unsafe static Block40Part35** GetHeadSlotCopy(WideBlock17* d)
    {
        Block40Part35** result = (Block40Part35**)GetListFromBase(d);
        return result;
    }

    internal unsafe static SixteenByteRecord35* GetListFromBase(WideBlock17* d)
    {
        SixteenByteRecord35* result = CastToListHead(CastToBaseHead((NativeBlock097*)d));
        return result;
    }

    /// <summary>
    /// Another view of the container start. EraseSubtree and DestroyNodeChildren pass it to the
    /// no-op destroy helpers and to FreeNodes.
    /// </summary>
    internal unsafe static TreeAllocator4* GetNodeAllocator(WideBlock17* d)
    {
        TreeAllocator4* result = CastToAllocator(CastToHeadBase((NativeBlock097*)d));
        return result;
    }

    /// <summary>
    /// The three link destroys go through DestroySlotNoop and have no effect. Only the final call
    /// frees the node's 40-byte block.
    /// </summary>
    internal unsafe static void DestroyNodeChildren(WideBlock17* d, Block40Part35* _Pnode)
    {
        DeallocateSlot(GetNodeAllocator(d), CopySlotRef(GetLeftLinkSlot(_Pnode)));
        DeallocateSlot(GetNodeAllocator(d), CopySlotRef(GetParentLinkSlot(_Pnode)));
        DeallocateSlot(GetNodeAllocator(d), CopySlotRef(GetRightLinkSlot(_Pnode)));
        DeallocateNode(GetNodeAllocator(d), _Pnode, 1uL);
    }

    /// <summary>
    /// Delegates to GetNodeValuePtr, which GetValueSlot also uses. A node's key and its iterator
    /// value are therefore the same slot.
    /// </summary>
    internal unsafe static NormalNative** GetNodeKey(Block40Part35* _Pnode)
    {
        NormalNative** result = GetNodeValuePtr(_Pnode);
        return result;
    }

    internal unsafe static Block40Part35** GetRightLinkSlot(Block40Part35* _Pnode)
    {
        Block40Part35** result = GetRightLink2(_Pnode);
        return result;
    }

    internal unsafe static Block40Part35** GetParentLinkSlot(Block40Part35* _Pnode)
    {
        Block40Part35** result = GetParentLink2(_Pnode);
        return result;
    }

    /// <summary>
    /// The first field of a node. GetMinNode follows this link, and GetLowerBoundNode takes it when
    /// a node's key is not less than the search key.
    /// </summary>
    internal unsafe static Block40Part35** GetLeftLinkSlot(Block40Part35* _Pnode)
    {
        Block40Part35** result = GetNodeSlots(_Pnode);
        return result;
    }

    /// <summary>
    /// A nonzero byte marks a nil node. The head is such a node, and the loops in this file stop on
    /// it.
    /// </summary>
    internal unsafe static sbyte* GetIsNil(Block40Part35* _Pnode)
    {
        sbyte* result = IsNilNode2(_Pnode);
        return result;
    }

    /// <summary>
    /// Returns _Val unchanged through CopyKeySlot. The container is not used.
    /// </summary>
    internal unsafe static NormalNative** GetKeyValueSlot(TreeMap3* d, NormalNative** _Val)
    {
        NormalNative** result = CopyKeySlot(_Val);
        return result;
    }

    internal unsafe static NativeBlock007* CastToBaseHead(NativeBlock097* d)
    {
        NativeBlock007* result = (NativeBlock007*)d;
        return result;
    }

    internal unsafe static SixteenByteRecord35* CastToListHead(NativeBlock007* d)
    {
        SixteenByteRecord35* result = (SixteenByteRecord35*)d;
        return result;
    }

    internal unsafe static TreeAllocator4* CastToAllocator(NativeBlock007* d)
    {
        TreeAllocator4* result = (TreeAllocator4*)d;
        return result;
    }

    /// <summary>
    /// Reinterprets the node as an array of link pointers, so index 0 is the first-field link.
    /// </summary>
    internal unsafe static Block40Part35** GetNodeSlots(Block40Part35* _Pnode)
    {
        Block40Part35** result = (Block40Part35**)_Pnode;
        return result;
    }

    /// <summary>
    /// Nodes are released as _Count elements of 40 bytes each, matching the size AllocateRaw
    /// requests.
    /// </summary>
    internal unsafe static void FreeNodes(TreeAllocatorBase3* d, Block40Part35* _Ptr, ulong _Count)
    {
        FreeArray(_Ptr, _Count, 40uL);
    }

    /// <summary>
    /// Stores the node built by BuildHeadNode into the container's first 8 bytes, where GetHeadSlot
    /// and GetHeadSlotCopy read it.
    /// </summary>
    internal unsafe static void SetHeadFromAllocation(WideBlock17* d)
    {
        *GetHeadSlot(d) = BuildHeadNode(d);
    }

    internal unsafe static Block40Part35* GetSubtreeMin(Block40Part35* _Pnode)
    {
        Block40Part35* result = GetMinNode(_Pnode);
        return result;
    }

    internal unsafe static Block40Part35* GetSubtreeMax(Block40Part35* _Pnode)
    {
        Block40Part35* result = GetMaxNode(_Pnode);
        return result;
    }

    /// <summary>
    /// Returns the byte pointer from GetNodeColorFlag. It does not return the key slot.
    /// </summary>
    internal unsafe static sbyte* GetNodeKeySlot(Block40Part35* _Pnode)
    {
        sbyte* result = GetNodeColorFlag(_Pnode);
        return result;
    }

    internal unsafe static NormalNative** CopyKeySlot(NormalNative** _Val)
    {
        NormalNative** result = _Val;
        return result;
    }

    /// <summary>
    /// Follows GetRightLink2, the side that holds larger keys in GetLowerBoundNode, so this reaches
    /// the largest key of the subtree.
    /// </summary>
    internal unsafe static Block40Part35* GetMaxNode(Block40Part35* _Pnode)
    {
        while (*IsNilNode2(*GetRightLink2(_Pnode)) == 0)
        {
            _Pnode = *GetRightLink2(_Pnode);
        }
        Block40Part35* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Requests _Count blocks of 40 bytes each through AllocateArray.
    /// </summary>
    internal unsafe static Block40Part35* AllocateNodes(TreeAllocator4* d, ulong _Count)
    {
        Block40Part35* result = AllocateRaw((TreeAllocatorBase3*)d, _Count);
        return result;
    }

    internal unsafe static Block40Part35* AllocateRaw(TreeAllocatorBase3* d, ulong _Count)
    {
        Block40Part35* result = (Block40Part35*)AllocateArray(_Count, 40uL, true);
        return result;
    }

    /// <summary>
    /// Calls InsertNodeAt with false and an empty NilTag, then returns the caller's result buffer
    /// e.
    /// </summary>
    internal unsafe static TreeInsertResult3* InsertAtHint(TreeMap3* d, TreeInsertResult3* e, NormalNative** _Val)
    {
        TreeInsertResult3* result;
        NilTag nil = new NilTag();
        InsertNodeAt(d, e, false, _Val, nil);
        result = e;
        return result;
    }

    internal unsafe static NormalNative** CopyValueSlot(NormalNative** _Val)
    {
        NormalNative** result = _Val;
        return result;
    }

    /// <summary>
    /// Ends in DestroyKeyNoop, so the key slot and the interface pointer it holds are left as they
    /// are.
    /// </summary>
    internal unsafe static void DeallocateKeyed(TreeAllocator4* d, NormalNative** _Ptr)
    {
        DestroyKey((TreeAllocatorBase3*)d, _Ptr);
    }

    internal unsafe static Block40Part35* GetLowerBoundNode(TreeMap3* d, NormalNative** _Keyval)
    {
        Block40Part35* ptr = *GetRootSlot(d);
        // The candidate starts at the head. If every key is less than the search key, the result
        // is the head, which is the end position.
        Block40Part35* ptr2 = *GetHeadSlotCopy((WideBlock17*)d);
        while (*GetIsNil(ptr) == 0)
        {
            // A node whose key is less than the search key cannot be the answer, so the search
            // moves to the side with larger keys.
            if (CompareKeys(d, GetNodeKeyRef(d, ptr), _Keyval))
            {
                ptr = *GetRightLinkSlot(ptr);
            }
            else
            {
                // This node's key is not less than the search key, so it becomes the best
                // candidate so far, and the search looks for a smaller one down the first-field
                // side. For keys 10, 20 and 30 with root 20 and search key 25, the search goes 20,
                // then 30, then nil, and returns 30.
                ptr2 = ptr;
                ptr = *GetLeftLinkSlot(ptr);
            }
        }
        Block40Part35* result = ptr2;
        return result;
    }

    internal unsafe static Block40Part35** CopySlotRef(Block40Part35** _Val)
    {
        Block40Part35** result = _Val;
        return result;
    }

    /// <summary>
    /// Routes through DestroySlot to DestroySlotNoop, so nothing happens to the slot.
    /// </summary>
    internal unsafe static void DeallocateSlot(TreeAllocator4* d, Block40Part35** _Ptr)
    {
        DestroySlot((TreeAllocatorBase3*)d, _Ptr);
    }

    /// <summary>
    /// IdentityComparator returns _Val1, and the result is discarded, so the comparator argument is
    /// not stored. ResetHeadList then sets up the container base at d.
    /// </summary>
    internal unsafe static NativeBlock097* ConstructCompareHead(NativeBlock097* d, _One_then_variadic_args_t __unnamed000, KeyComparer6* _Val1, _Zero_then_variadic_args_t* e)
    {
        IdentityComparator(_Val1);
        ResetHeadList((NativeBlock007*)d, *IdentityZeroTag(e));
        return d;
    }

    /// <summary>
    /// Copies the link pointer in e into the slot at _Ptr through ConstructSlotAt and
    /// AllocateSlotCopy.
    /// </summary>
    internal unsafe static void ConstructSlot(TreeAllocator4* d, Block40Part35** _Ptr, Block40Part35** e)
    {
        ConstructSlotAt((TreeAllocatorBase3*)d, _Ptr, GetSlotIdentity(e));
    }

    /// <summary>
    /// Strict less-than through IsLessThan. GetLowerBoundNode treats false as "not less", which
    /// covers equal keys.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CompareKeys(TreeMap3* d, NormalNative** _Left, NormalNative** _Right)
    {
        bool flag = IsLessThan(GetComparatorBase((WideBlock17*)d), _Left, _Right);
        return flag;
    }

    internal unsafe static KeyComparer6* GetComparatorBase(WideBlock17* d)
    {
        KeyComparer6* result = CastToComparatorBase((NativeBlock097*)d);
        return result;
    }

    internal unsafe static KeyComparer6* CastToComparatorBase(NativeBlock097* d)
    {
        KeyComparer6* result = (KeyComparer6*)d;
        return result;
    }

    internal unsafe static void DestroyKey(TreeAllocatorBase3* _Al, NormalNative** _Ptr)
    {
        DestroyKeyNoop(_Al, _Ptr);
    }

    internal unsafe static void DestroySlot(TreeAllocatorBase3* _Al, Block40Part35** _Ptr)
    {
        DestroySlotNoop(_Al, _Ptr);
    }

    internal unsafe static KeyComparer6* IdentityComparator(KeyComparer6* _Arg)
    {
        KeyComparer6* result = _Arg;
        return result;
    }

    /// <summary>
    /// ResetAllocator has no effect on memory. InitContainerBase then prepares the same address as
    /// the container base.
    /// </summary>
    internal unsafe static NativeBlock007* ResetHeadList(NativeBlock007* d, _Zero_then_variadic_args_t A_0)
    {
        ResetAllocator((TreeAllocator4*)d);
        InitContainerBase((SixteenByteRecord35*)d);
        return d;
    }

    internal unsafe static Block40Part35** GetSlotIdentity(Block40Part35** _Arg)
    {
        Block40Part35** result = _Arg;
        return result;
    }

    /// <summary>
    /// Passes the source slot through GetSlotIdentity unchanged before the copy.
    /// </summary>
    internal unsafe static void ConstructSlotAt(TreeAllocatorBase3* _Al, Block40Part35** _Ptr, Block40Part35** d)
    {
        AllocateSlotCopy(_Al, _Ptr, GetSlotIdentity(d));
    }

    /// <summary>
    /// Steps back in place and returns the same iterator. From the end position it moves to the
    /// node in the head's GetRightLink2 slot.
    /// </summary>
    internal unsafe static NarrowBlock35* DecrementIterator(NarrowBlock35* d)
    {
        DecrementNode((EightByteRecord19*)d);
        NarrowBlock35* result = d;
        return result;
    }

    /// <summary>
    /// Only calls GetAllocatorIdentity, which returns its argument, so nothing is changed.
    /// </summary>
    internal unsafe static TreeAllocator4* ResetAllocator(TreeAllocator4* d)
    {
        GetAllocatorIdentity((TreeAllocatorBase3*)d);
        return d;
    }

    /// <summary>
    /// Empty body. The container is left untouched.
    /// </summary>
    internal unsafe static void NoOpClear(TreeMap3* d, NilTag A_0)
    {
    }

    /// <summary>
    /// Reverse of IncrementNode. From the head it moves to the node in the head's GetRightLink2
    /// slot. ClearTree points that slot back at the head when the tree is empty.
    /// </summary>
    internal unsafe static EightByteRecord19* DecrementNode(EightByteRecord19* d)
    {
        Block40Part35* ptr;
        if (*IsNilNode2(*(Block40Part35**)d) != 0)
        {
            *(long*)d = *(long*)GetRightLink2(*(Block40Part35**)d);
        }
        else if (*IsNilNode2(*GetNodeSlots(*(Block40Part35**)d)) == 0)
        {
            *(Block40Part35**)d = GetMaxNode(*GetNodeSlots(*(Block40Part35**)d));
        }
        else
        {
            while (true)
            {
                // Climbs while the current node is its parent's first-field child. For keys 10, 20
                // and 30 with root 20, stepping back from 10 climbs to 20, then breaks on the nil
                // head, and the iterator ends on the head.
                ptr = *GetParentLink2(*(Block40Part35**)d);
                if (*IsNilNode2(ptr) != 0 || *(long*)d != *(long*)GetNodeSlots(ptr))
                {
                    break;
                }
                *(Block40Part35**)d = ptr;
            }
            // The iterator moves to the parent where the climb stopped. From 30, whose first-field
            // link is nil, this is 20.
            if (*IsNilNode2(*(Block40Part35**)d) == 0)
            {
                *(Block40Part35**)d = ptr;
            }
        }
        EightByteRecord19* result = d;
        return result;
    }

    internal unsafe static TreeAllocatorBase3* GetAllocatorIdentity(TreeAllocatorBase3* d)
    {
        return d;
    }

    internal unsafe static NormalNative** GetKeyIdentity(NormalNative** _Arg)
    {
        NormalNative** result = _Arg;
        return result;
    }

    internal unsafe static void DestroyKeyNoop(TreeAllocatorBase3* d, NormalNative** _Ptr)
    {
    }

    internal unsafe static NarrowBlock35* GetIteratorIdentity(NarrowBlock35* _Arg)
    {
        NarrowBlock35* result = _Arg;
        return result;
    }

    internal unsafe static void DestroySlotNoop(TreeAllocatorBase3* d, Block40Part35** _Ptr)
    {
    }

    /// <summary>
    /// Copies the 8-byte link pointer from e into the memory at _Ptr after PlacementNew. Nothing is
    /// returned to the caller; the copy into the slot is the only effect.
    /// </summary>
    internal unsafe static void AllocateSlotCopy(TreeAllocatorBase3* d, Block40Part35** _Ptr, Block40Part35** e)
    {
        Block40Part35** ptr = (Block40Part35**)PlacementNew(8uL, (void*)_Ptr);
        Block40Part35** result;
        if (ptr != null)
        {
            *(long*)ptr = *(long*)GetSlotIdentity(e);
            result = ptr;
        }
        else
        {
            result = null;
        }
    }

    /// <summary>
    /// Returns the allocator's node limit, reached through a chain of casts and pass-through calls.
    /// </summary>
    internal unsafe static ulong GetMaxSize(TreeMap3* d)
    {
        ulong result;
        NilTag nil = new NilTag();
        result = GetMaxSizeOf(GetAllocatorFromBase((WideBlock17*)d), nil);
        return result;
    }

    internal unsafe static ulong GetMaxSizeOf(TreeAllocator4* d, NilTag A_0)
    {
        ulong result = GetMaxNodeCount((TreeAllocatorBase3*)d);
        return result;
    }

    internal unsafe static TreeAllocator4* GetAllocatorFromBase(WideBlock17* d)
    {
        TreeAllocator4* result = CastToAllocatorBase(CastToBaseHead((NativeBlock097*)d));
        return result;
    }

    internal unsafe static TreeAllocator4* CastToAllocatorBase(NativeBlock007* d)
    {
        TreeAllocator4* result = (TreeAllocator4*)d;
        return result;
    }

    internal unsafe static ulong GetMaxNodeCount(TreeAllocatorBase3* _Al)
    {
        ulong result = GetMaxNodeCountConstant(_Al);
        return result;
    }

    /// <summary>
    /// Returns the same fixed value for every allocator. d is not read.
    /// </summary>
    internal unsafe static ulong GetMaxNodeCountConstant(TreeAllocatorBase3* d)
    {
        ulong result = 461168601842738790uL;
        return result;
    }

    /// <summary>
    /// Passes _Val unchanged to BuildNodeFromValue along with the container, and returns the node
    /// it builds.
    /// </summary>
    internal unsafe static Block40Part35* ConstructNodeFromValue(TreeMap3* d, NilTag __unnamed000, NormalNative** _Val)
    {
        Block40Part35* result = BuildNodeFromValue((WideBlock17*)d, GetKeyIdentity(_Val));
        return result;
    }

    internal unsafe static NarrowBlock35* CopyIterator(NarrowBlock35* _Arg)
    {
        NarrowBlock35* result = _Arg;
        return result;
    }

    /// <summary>
    /// Same steps as DestroyNodeChildren: three no-op link destroys, then the 40-byte node is
    /// freed.
    /// </summary>
    internal unsafe static void DestroyNodeTree(WideBlock17* d, Block40Part35* _Pnode)
    {
        DeallocateSlot(GetNodeAllocator(d), CopySlotRef(GetLeftLinkSlot(_Pnode)));
        DeallocateSlot(GetNodeAllocator(d), CopySlotRef(GetParentLinkSlot(_Pnode)));
        DeallocateSlot(GetNodeAllocator(d), CopySlotRef(GetRightLinkSlot(_Pnode)));
        DeallocateNode(GetNodeAllocator(d), _Pnode, 1uL);
    }

    /// <summary>
    /// Passes through ConstructKeyAt to ConstructKeyInPlace, which copies the interface pointer
    /// held in e into _Ptr.
    /// </summary>
    internal unsafe static void ConstructKeyCopy(TreeAllocator4* d, NormalNative** _Ptr, NormalNative** e)
    {
        ConstructKeyAt((TreeAllocatorBase3*)d, _Ptr, GetKeyIdentity(e));
    }

    internal unsafe static void ConstructKeyAt(TreeAllocatorBase3* _Al, NormalNative** _Ptr, NormalNative** d)
    {
        ConstructKeyInPlace(_Al, _Ptr, GetKeyIdentity(d));
    }

    /// <summary>
    /// Copies the 8-byte interface pointer into place without calling AddRef, so both slots then
    /// hold the same pointer.
    /// </summary>
    internal unsafe static void ConstructKeyInPlace(TreeAllocatorBase3* d, NormalNative** _Ptr, NormalNative** e)
    {
        NormalNative** ptr = (NormalNative**)PlacementNew(8uL, (void*)_Ptr);
        NormalNative** result;
        if (ptr != null)
        {
            *(long*)ptr = *(long*)GetKeyIdentity(e);
            result = ptr;
        }
        else
        {
            result = null;
        }
    }

    /// <summary>
    /// Wraps the native enumerator pointer and the bXApp flag in a new managed
    /// GXSURFACE.NormalsEnum.
    /// </summary>
    internal unsafe static GXSURFACE.NormalsEnum CreateNormalsEnumerator(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        GXSURFACE.NormalsEnum result = new GXSURFACE.NormalsEnum(pObj, bXApp);
        return result;
    }

    /// <summary>
    /// Wraps the native Normals pointer in a new managed GXSURFACE.Normals, passing bXApp through.
    /// </summary>
    internal unsafe static GXSURFACE.Normals CreateNormals(PRILENOR.Normals* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        GXSURFACE.Normals result = null;
        result = new GXSURFACE.Normals(pObj, bXApp);
        GXSURFACE.Normals result2 = result;
        return result2;
    }

    /// <summary>
    /// Negation of IsEqualTwo. Only the node pointers of the two iterators are compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualTwo(NarrowBlock59* d, NarrowBlock59* _Right)
    {
        int i;
        if (!IsEqualTwo(d, _Right))
        {
            i = 1;
        }
        else
        {
            i = 0;
        }
        bool flag = i != 0;
        return flag;
    }

    /// <summary>
    /// Moves forward through DecrementNodeTwo. That method's body steps to the next larger key, in
    /// the same way as IncrementNode.
    /// </summary>
    internal unsafe static NarrowBlock59* AdvanceIteratorTwo(NarrowBlock59* d)
    {
        DecrementNodeTwo((EightByteRecord43*)d);
        NarrowBlock59* result = d;
        return result;
    }

    /// <summary>
    /// Returns the key slot of the node the iterator currently points to. On the end position this
    /// is inside the head node.
    /// </summary>
    internal unsafe static NormalsNative** GetValueSlotTwo(NarrowBlock59* d)
    {
        NormalsNative** result = GetNodeValuePtrTwo(*(Block40Part59**)d);
        return result;
    }

    /// <summary>
    /// EraseSubtreeTwo must read the root before the next lines overwrite it with the head pointer
    /// from GetHeadSlotTwo.
    /// </summary>
    internal unsafe static void ClearTreeTwo(TreeMapTwo* d)
    {
        EraseSubtreeTwo(d, *GetRootSlotCopy(d));
        *(long*)GetRootSlotCopy(d) = *(long*)GetHeadSlotTwo((WideBlock41*)d);
        *(long*)GetLeftSlotTwo(d) = *(long*)GetHeadSlotTwo((WideBlock41*)d);
        *(long*)GetRightSlotTwo(d) = *(long*)GetHeadSlotTwo((WideBlock41*)d);
        *(long*)GetSizeSlotTwo((WideBlock41*)d) = 0L;
    }

    /// <summary>
    /// Reinterprets the stored signed count as unsigned. ClearTreeTwo sets it to 0.
    /// </summary>
    internal unsafe static ulong GetSizeTwo(TreeMapTwo* d)
    {
        ulong result = (ulong)(*(long*)GetSizeRefTwo((WideBlock41*)d));
        return result;
    }

    /// <summary>
    /// GetLeftSlotTwo reads the head's left link, so this positions on the leftmost node, as
    /// BeginIterator does; EndIteratorTwo positions on the head.
    /// </summary>
    internal unsafe static NarrowBlock59* BeginIteratorTwo(TreeMapTwo* d, NarrowBlock59* e)
    {
        InitIteratorTwo(e, *GetLeftSlotTwo(d), GetTreeBaseList((WideBlock41*)d));
        NarrowBlock59* result = e;
        return result;
    }

    /// <summary>
    /// Positions on the head node, whose pointer sits at the container's start.
    /// </summary>
    internal unsafe static NarrowBlock59* EndIteratorTwo(TreeMapTwo* d, NarrowBlock59* e)
    {
        InitIteratorTwo(e, *GetHeadSlotTwo((WideBlock41*)d), GetTreeBaseList((WideBlock41*)d));
        NarrowBlock59* result = e;
        return result;
    }

    /// <summary>
    /// This and ReadNormalsValue both return the pointer held in the first 8 bytes of the slot.
    /// </summary>
    internal unsafe static PRILENOR.Normals* ReadNormalsRef(NormalsNative* d)
    {
        PRILENOR.Normals* result = *(PRILENOR.Normals**)d;
        return result;
    }

    internal unsafe static PRILENOR.Normals* ReadNormalsValue(NormalsNative* d)
    {
        PRILENOR.Normals* result = *(PRILENOR.Normals**)d;
        return result;
    }

    /// <summary>
    /// The slot is zeroed after ReleaseNormalsCore, so a later read returns null.
    /// </summary>
    internal unsafe static void ReleaseNormals(NormalsNative* d)
    {
        ReleaseNormalsCore(d);
        *(long*)d = 0L;
    }

    /// <summary>
    /// A null IP is ignored, and the previous pointer stays. A non-null IP replaces it without
    /// releasing the old one.
    /// </summary>
    internal unsafe static void AssignNormals(NormalsNative* d, PRILENOR.Normals* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.Normals**)d = IP;
        }
    }

    /// <summary>
    /// Does nothing. The held pointer stays in the slot.
    /// </summary>
    internal unsafe static void EmptyReleaseNormals(NormalsNative* d)
    {
    }

    /// <summary>
    /// Reads the node pointer stored in the iterator's first 8 bytes.
    /// </summary>
    internal unsafe static Block40Part59* GetCurrentNodeTwo(EightByteRecord43* d)
    {
        Block40Part59* result = *(Block40Part59**)d;
        return result;
    }

    /// <summary>
    /// Despite the name, this steps to the next larger key: into the GetRightLinkTwo subtree's
    /// smallest node, or up to the first ancestor reached from its first-field side. A nil
    /// position, the head, is left unchanged.
    /// </summary>
    internal unsafe static EightByteRecord43* DecrementNodeTwo(EightByteRecord43* d)
    {
        Block40Part59* ptr;
        if (*IsNilNodeTwo(*(Block40Part59**)d) != 0)
        {
        }
        else if (*IsNilNodeTwo(*GetRightLinkTwo(*(Block40Part59**)d)) == 0)
        {
            *(Block40Part59**)d = GetMinNodeTwo(*GetRightLinkTwo(*(Block40Part59**)d));
        }
        else
        {
            while (true)
            {
                ptr = *GetParentLinkTwo(*(Block40Part59**)d);
                // The climb stops at the nil head or at the first parent whose right child is not
                // the current node. Stepping past the largest key therefore ends on the head.
                if (*IsNilNodeTwo(ptr) != 0 || *(long*)d != *(long*)GetRightLinkTwo(ptr))
                {
                    break;
                }
                *(Block40Part59**)d = ptr;
            }
            *(Block40Part59**)d = ptr;
        }
        EightByteRecord43* result = d;
        return result;
    }

    /// <summary>
    /// Iterators are equal when their first 8 bytes, the node pointers, match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEqualTwo(NarrowBlock59* d, NarrowBlock59* _Right)
    {
        int i;
        if (*(long*)d == *(long*)_Right)
        {
            i = 1;
        }
        else
        {
            i = 0;
        }
        bool flag = i != 0;
        return flag;
    }

    internal unsafe static NarrowBlock59* InitIteratorTwo(NarrowBlock59* d, Block40Part59* _Pnode, SixteenByteRecord59* _Plist)
    {
        InitIteratorNodeTwo((EightByteRecord43*)d, _Pnode, _Plist);
        return d;
    }

    /// <summary>
    /// The head pointer is stored at the container's own address, because GetTreeBaseList only
    /// casts.
    /// </summary>
    internal unsafe static Block40Part59** GetHeadSlotTwo(WideBlock41* d)
    {
        Block40Part59** result = (Block40Part59**)GetTreeBaseList(d);
        return result;
    }

    internal unsafe static SixteenByteRecord59* GetTreeBaseList(WideBlock41* d)
    {
        SixteenByteRecord59* result = CastToListTwo(CastToHeadBaseTwo((NativeBlock121*)d));
        return result;
    }

    /// <summary>
    /// Returns the container start typed as KeyComparerTwo. It is the same address as the head
    /// slot.
    /// </summary>
    internal unsafe static KeyComparerTwo* GetNodeAllocatorTwo(WideBlock41* d)
    {
        KeyComparerTwo* result = CastToAllocatorTwo((NativeBlock121*)d);
        return result;
    }

    /// <summary>
    /// Frees only the head node through DestroyNodeChildrenTwo. Nodes still linked below it are not
    /// visited.
    /// </summary>
    internal unsafe static void ClearTreeNodes(WideBlock41* d)
    {
        DestroyNodeChildrenTwo(d, *GetHeadSlotTwo(d));
    }

    /// <summary>
    /// Returns the node's key slot. The container argument passes through GetKeyRefTwo unused.
    /// </summary>
    internal unsafe static NormalsNative** GetNodeKeyRefTwo(TreeMapTwo* d, Block40Part59* _Pnode)
    {
        NormalsNative** result = GetKeyRefTwo(d, GetNodeKeyTwo(_Pnode));
        return result;
    }

    /// <summary>
    /// This is the real root, the head's parent link. GetHeadSlotTwo returns the head slot instead.
    /// </summary>
    internal unsafe static Block40Part59** GetRootSlotCopy(TreeMapTwo* d)
    {
        Block40Part59** result = GetParentLinkSlotTwo(*GetHeadSlotCopyTwo((WideBlock41*)d));
        return result;
    }

    /// <summary>
    /// The head's GetRightLinkTwo slot, set back to the head by ClearTreeTwo.
    /// </summary>
    internal unsafe static Block40Part59** GetRightSlotTwo(TreeMapTwo* d)
    {
        Block40Part59** result = GetRightLinkSlotTwo(*GetHeadSlotCopyTwo((WideBlock41*)d));
        return result;
    }

    /// <summary>
    /// The head's first-field link, used by BeginIteratorTwo as the first position.
    /// </summary>
    internal unsafe static Block40Part59** GetLeftSlotTwo(TreeMapTwo* d)
    {
        Block40Part59** result = GetLeftLinkSlotTwo(*GetHeadSlotCopyTwo((WideBlock41*)d));
        return result;
    }

    /// <summary>
    /// Recurses into the GetRightLinkTwo side and loops down the first-field side. The first-field
    /// child is read before the current node is freed, and the key destroy is a no-op. An empty
    /// tree, whose root is the head, frees nothing.
    /// </summary>
    internal unsafe static void EraseSubtreeTwo(TreeMapTwo* d, Block40Part59* _Rootnode)
    {
        Block40Part59* ptr = _Rootnode;
        while (*GetIsNilTwo(ptr) == 0)
        {
            _Rootnode = ptr;
            EraseSubtreeTwo(d, *GetRightLinkSlotTwo(ptr));
            ptr = *GetLeftLinkSlotTwo(ptr);
            DeallocateKeyTwo(GetNodeAllocatorThree((WideBlock41*)d), CopyKeyRef(GetNodeKeyTwo(_Rootnode)));
            DeallocateNodeTwo(GetNodeAllocatorThree((WideBlock41*)d), _Rootnode, 1uL);
        }
    }

    /// <summary>
    /// FindKeyRangeTwo fills e, and the same pointer is returned.
    /// </summary>
    internal unsafe static RecordBlock027* InsertKeyAtTwo(TreeMapTwo* d, RecordBlock027* e, NormalsNative** _Keyval)
    {
        FindKeyRangeTwo(d, e, _Keyval);
        RecordBlock027* result = e;
        return result;
    }

    /// <summary>
    /// Lands on the first node whose key is not less than _Keyval, or on the head if there is none.
    /// That node's key may be larger than _Keyval.
    /// </summary>
    internal unsafe static NarrowBlock59* FindIteratorTwo(TreeMapTwo* d, NarrowBlock59* e, NormalsNative** _Keyval)
    {
        InitIteratorTwo(e, GetLowerBoundNodeTwo(d, _Keyval), GetTreeBaseList((WideBlock41*)d));
        NarrowBlock59* result = e;
        return result;
    }

    /// <summary>
    /// Hands the comparator to SetComparatorCoreTwo and returns the container.
    /// </summary>
    internal unsafe static TreeMapTwo* SetComparatorTwo(TreeMapTwo* d, KeyComparerTwo* _Parg)
    {
        SetComparatorCoreTwo((WideBlock41*)d, _Parg);
        return d;
    }

    /// <summary>
    /// Compares the two stored Normals pointers as unsigned addresses. For 16 and 32 the result is
    /// true, and for equal pointers it is false. d is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLessThanTwo(KeyComparerTwo* d, NormalsNative** _Left, NormalsNative** _Right)
    {
        int i;
        if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
        {
            i = 1;
        }
        else
        {
            i = 0;
        }
        bool flag = i != 0;
        return flag;
    }

    /// <summary>
    /// Stores the node in the iterator's first field, then records the list through
    /// InitIteratorBase.
    /// </summary>
    internal unsafe static EightByteRecord43* InitIteratorNodeTwo(EightByteRecord43* d, Block40Part59* _Pnode, SixteenByteRecord59* _Plist)
    {
        *(Block40Part59**)d = _Pnode;
        InitIteratorBase((_Iterator_base0*)d, _Plist);
        return d;
    }

    /// <summary>
    /// This cast and the other Two cast helpers return their argument unchanged. The head,
    /// comparator and allocator all share the container's address.
    /// </summary>
    internal unsafe static NativeBlock031* CastToHeadBaseTwo(NativeBlock121* d)
    {
        NativeBlock031* result = (NativeBlock031*)d;
        return result;
    }

    internal unsafe static KeyComparerTwo* CastToAllocatorTwo(NativeBlock121* d)
    {
        KeyComparerTwo* result = (KeyComparerTwo*)d;
        return result;
    }

    internal unsafe static SixteenByteRecord59* CastToListTwo(NativeBlock031* d)
    {
        SixteenByteRecord59* result = (SixteenByteRecord59*)d;
        return result;
    }

    /// <summary>
    /// Follows the first-field link, the side with keys that are not smaller, down to the subtree's
    /// smallest key.
    /// </summary>
    internal unsafe static Block40Part59* GetMinNodeTwo(Block40Part59* _Pnode)
    {
        while (*IsNilNodeTwo(*GetNodeSlotsTwo(_Pnode)) == 0)
        {
            _Pnode = *GetNodeSlotsTwo(_Pnode);
        }
        Block40Part59* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Frees _Count 40-byte blocks. The allocator pointer is not read.
    /// </summary>
    internal unsafe static void DeallocateNodeTwo(TreeAllocatorTwo* d, Block40Part59* _Ptr, ulong _Count)
    {
        FreeNodesTwo((TreeAllocatorBaseTwo*)d, _Ptr, _Count);
    }

    /// <summary>
    /// Reaches the same head slot as GetHeadSlotTwo through different casts.
    /// </summary>
    internal unsafe static Block40Part59** GetHeadSlotCopyTwo(WideBlock41* d)
    {
        Block40Part59** result = (Block40Part59**)GetListFromBaseTwo(d);
        return result;
    }

    internal unsafe static SixteenByteRecord59* GetListFromBaseTwo(WideBlock41* d)
    {
        SixteenByteRecord59* result = CastToListHeadTwo(CastToBaseHeadTwo((NativeBlock121*)d));
        return result;
    }

    /// <summary>
    /// Returns the container start typed as TreeAllocatorTwo, for the destroy and free calls.
    /// </summary>
    internal unsafe static TreeAllocatorTwo* GetNodeAllocatorThree(WideBlock41* d)
    {
        TreeAllocatorTwo* result = CastToAllocatorThree(CastToHeadBaseTwo((NativeBlock121*)d));
        return result;
    }

    /// <summary>
    /// The three link destroys end in DestroySlotNoop. Only the final call releases the node
    /// memory.
    /// </summary>
    internal unsafe static void DestroyNodeChildrenTwo(WideBlock41* d, Block40Part59* _Pnode)
    {
        DeallocateSlotTwo(GetNodeAllocatorThree(d), CopySlotRefTwo(GetLeftLinkSlotTwo(_Pnode)));
        DeallocateSlotTwo(GetNodeAllocatorThree(d), CopySlotRefTwo(GetParentLinkSlotTwo(_Pnode)));
        DeallocateSlotTwo(GetNodeAllocatorThree(d), CopySlotRefTwo(GetRightLinkSlotTwo(_Pnode)));
        DeallocateNodeTwo(GetNodeAllocatorThree(d), _Pnode, 1uL);
    }

    /// <summary>
    /// Shares GetNodeValuePtrTwo with GetValueSlotTwo, so key and iterator value are the same slot.
    /// </summary>
    internal unsafe static NormalsNative** GetNodeKeyTwo(Block40Part59* _Pnode)
    {
        NormalsNative** result = GetNodeValuePtrTwo(_Pnode);
        return result;
    }

    internal unsafe static Block40Part59** GetRightLinkSlotTwo(Block40Part59* _Pnode)
    {
        Block40Part59** result = GetRightLinkTwo(_Pnode);
        return result;
    }

    internal unsafe static Block40Part59** GetParentLinkSlotTwo(Block40Part59* _Pnode)
    {
        Block40Part59** result = GetParentLinkTwo(_Pnode);
        return result;
    }

    /// <summary>
    /// A node's first field, followed by GetMinNodeTwo and taken by GetLowerBoundNodeTwo when a key
    /// is not less than the search key.
    /// </summary>
    internal unsafe static Block40Part59** GetLeftLinkSlotTwo(Block40Part59* _Pnode)
    {
        Block40Part59** result = GetNodeSlotsTwo(_Pnode);
        return result;
    }

    internal unsafe static sbyte* GetIsNilTwo(Block40Part59* _Pnode)
    {
        sbyte* result = IsNilNodeTwo(_Pnode);
        return result;
    }

    /// <summary>
    /// Returns _Val unchanged. The container is unused.
    /// </summary>
    internal unsafe static NormalsNative** GetKeyRefTwo(TreeMapTwo* d, NormalsNative** _Val)
    {
        NormalsNative** result = CopyKeyRefTwo(_Val);
        return result;
    }

    internal unsafe static NativeBlock031* CastToBaseHeadTwo(NativeBlock121* d)
    {
        NativeBlock031* result = (NativeBlock031*)d;
        return result;
    }

    internal unsafe static SixteenByteRecord59* CastToListHeadTwo(NativeBlock031* d)
    {
        SixteenByteRecord59* result = (SixteenByteRecord59*)d;
        return result;
    }

    internal unsafe static TreeAllocatorTwo* CastToAllocatorThree(NativeBlock031* d)
    {
        TreeAllocatorTwo* result = (TreeAllocatorTwo*)d;
        return result;
    }

    /// <summary>
    /// Casts the node to a pointer array, so index 0 is the first-field link.
    /// </summary>
    internal unsafe static Block40Part59** GetNodeSlotsTwo(Block40Part59* _Pnode)
    {
        Block40Part59** result = (Block40Part59**)_Pnode;
        return result;
    }

    /// <summary>
    /// Element size 40 matches the size AllocateRawTwo requests.
    /// </summary>
    internal unsafe static void FreeNodesTwo(TreeAllocatorBaseTwo* d, Block40Part59* _Ptr, ulong _Count)
    {
        FreeArray(_Ptr, _Count, 40uL);
    }

    /// <summary>
    /// Writes the node from BuildHeadNodeTwo into the container's first 8 bytes.
    /// </summary>
    internal unsafe static void SetHeadFromAllocationTwo(WideBlock41* d)
    {
        *GetHeadSlotTwo(d) = BuildHeadNodeTwo(d);
    }

    internal unsafe static Block40Part59* GetSubtreeMinTwo(Block40Part59* _Pnode)
    {
        Block40Part59* result = GetMinNodeTwo(_Pnode);
        return result;
    }

    internal unsafe static Block40Part59* GetSubtreeMaxTwoCopy(Block40Part59* _Pnode)
    {
        Block40Part59* result = GetMaxNodeTwo(_Pnode);
        return result;
    }

    /// <summary>
    /// Returns the byte pointer from GetNodeColorFlagTwo, not a key slot.
    /// </summary>
    internal unsafe static sbyte* GetNodeKeySlotTwo(Block40Part59* _Pnode)
    {
        sbyte* result = GetNodeColorFlagTwo(_Pnode);
        return result;
    }

    internal unsafe static NormalsNative** CopyKeyRefTwo(NormalsNative** _Val)
    {
        NormalsNative** result = _Val;
        return result;
    }

    /// <summary>
    /// Follows GetRightLinkTwo, the side with larger keys, down to the subtree's largest key.
    /// </summary>
    internal unsafe static Block40Part59* GetMaxNodeTwo(Block40Part59* _Pnode)
    {
        while (*IsNilNodeTwo(*GetRightLinkTwo(_Pnode)) == 0)
        {
            _Pnode = *GetRightLinkTwo(_Pnode);
        }
        Block40Part59* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Requests _Count blocks of 40 bytes through AllocateArray.
    /// </summary>
    internal unsafe static Block40Part59* AllocateNodesTwo(TreeAllocatorTwo* d, ulong _Count)
    {
        Block40Part59* result = AllocateRawTwo((TreeAllocatorBaseTwo*)d, _Count);
        return result;
    }

    internal unsafe static Block40Part59* AllocateRawTwo(TreeAllocatorBaseTwo* d, ulong _Count)
    {
        Block40Part59* result = (Block40Part59*)AllocateArray(_Count, 40uL, true);
        return result;
    }

    /// <summary>
    /// Calls InsertNodeAtTwo with false and an empty NilTag, and returns the caller's buffer e.
    /// </summary>
    internal unsafe static RecordBlock026* InsertAtHintTwo(TreeMapTwo* d, RecordBlock026* e, NormalsNative** _Val)
    {
        RecordBlock026* result;
        NilTag nil = new NilTag();
        InsertNodeAtTwo(d, e, false, _Val, nil);
        result = e;
        return result;
    }

    internal unsafe static NormalsNative** CopyKeyRef(NormalsNative** _Val)
    {
        NormalsNative** result = _Val;
        return result;
    }

    /// <summary>
    /// Goes through DestroyKeyTwo to DestroyKeyNoopTwo, so the key is left untouched.
    /// </summary>
    internal unsafe static void DeallocateKeyTwo(TreeAllocatorTwo* d, NormalsNative** _Ptr)
    {
        DestroyKeyTwo((TreeAllocatorBaseTwo*)d, _Ptr);
    }

    /// <summary>
    /// The same lower-bound search as GetLowerBoundNode. Nodes whose key is less than the search
    /// key send it down GetRightLinkTwo, and the others become the candidate before it goes down
    /// the first-field side. The result is the head when no key is at least _Keyval.
    /// </summary>
    internal unsafe static Block40Part59* GetLowerBoundNodeTwo(TreeMapTwo* d, NormalsNative** _Keyval)
    {
        Block40Part59* ptr = *GetRootSlotCopy(d);
        Block40Part59* ptr2 = *GetHeadSlotCopyTwo((WideBlock41*)d);
        while (*GetIsNilTwo(ptr) == 0)
        {
            if (CompareKeysTwo(d, GetNodeKeyRefTwo(d, ptr), _Keyval))
            {
                ptr = *GetRightLinkSlotTwo(ptr);
            }
            else
            {
                ptr2 = ptr;
                ptr = *GetLeftLinkSlotTwo(ptr);
            }
        }
        Block40Part59* result = ptr2;
        return result;
    }

    internal unsafe static Block40Part59** CopySlotRefTwo(Block40Part59** _Val)
    {
        Block40Part59** result = _Val;
        return result;
    }

    /// <summary>
    /// Ends in DestroySlotNoopTwo, so nothing happens to the slot.
    /// </summary>
    internal unsafe static void DeallocateSlotTwo(TreeAllocatorTwo* d, Block40Part59** _Ptr)
    {
        DestroySlotTwo((TreeAllocatorBaseTwo*)d, _Ptr);
    }

    /// <summary>
    /// The comparator argument passes through IdentityComparatorTwo and is discarded. Unlike
    /// ConstructCompareHead, this calls InitContainerBaseTwo directly, with no allocator reset
    /// step.
    /// </summary>
    internal unsafe static NativeBlock121* ConstructCompareHeadTwo(NativeBlock121* d, _One_then_variadic_args_t __unnamed000, KeyComparerTwo* _Val1, _Zero_then_variadic_args_t* e)
    {
        IdentityComparatorTwo(_Val1);
        InitContainerBaseTwo((NativeBlock031*)d, *IdentityZeroTag(e));
        return d;
    }

    /// <summary>
    /// Copies the link pointer in e into _Ptr through ConstructSlotAtTwo.
    /// </summary>
    internal unsafe static void ConstructSlotTwo(TreeAllocatorTwo* d, Block40Part59** _Ptr, Block40Part59** e)
    {
        ConstructSlotAtTwo((TreeAllocatorBaseTwo*)d, _Ptr, GetSlotIdentityTwo(e));
    }

    /// <summary>
    /// Strict less-than through IsLessThanTwo, using the comparator view of the container.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CompareKeysTwo(TreeMapTwo* d, NormalsNative** _Left, NormalsNative** _Right)
    {
        bool flag = IsLessThanTwo(GetComparatorBaseTwo((WideBlock41*)d), _Left, _Right);
        return flag;
    }

    internal unsafe static KeyComparerTwo* GetComparatorBaseTwo(WideBlock41* d)
    {
        KeyComparerTwo* result = CastToComparatorBaseTwo((NativeBlock121*)d);
        return result;
    }

    internal unsafe static KeyComparerTwo* CastToComparatorBaseTwo(NativeBlock121* d)
    {
        KeyComparerTwo* result = (KeyComparerTwo*)d;
        return result;
    }

    /// <summary>
    /// Forwards to DestroyKeyNoopTwo.
    /// </summary>
    internal unsafe static void DestroyKeyTwo(TreeAllocatorBaseTwo* _Al, NormalsNative** _Ptr)
    {
        DestroyKeyNoopTwo(_Al, _Ptr);
    }

    internal unsafe static void DestroySlotTwo(TreeAllocatorBaseTwo* _Al, Block40Part59** _Ptr)
    {
        DestroySlotNoopTwo(_Al, _Ptr);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static KeyComparerTwo* IdentityComparatorTwo(KeyComparerTwo* _Arg)
    {
        KeyComparerTwo* result = _Arg;
        return result;
    }
}
