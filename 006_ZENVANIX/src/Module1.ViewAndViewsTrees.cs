/*
 * Keeps two ordered binary trees of 40-byte nodes: one holds ViewHandle slots inside a
 * ViewContainer, the other ViewRef slots inside a ViewMap. It also has the handles and cursors
 * that walk these trees, and small factories that wrap native Views objects in managed ZENVANIX
 * types. Each container's first 8 bytes point at a head node whose nil flag is set, and the head's
 * ParentLink holds the root from which every lookup descends. Keys are ordered by comparing the
 * stored 64-bit pointer values as unsigned numbers, and a lower-bound search returns the head when
 * no key qualifies, so the head doubles as the end position. A handle or cursor keeps its current
 * node in its first 8 bytes; equality compares only that field, and the stepping methods rewrite
 * it by following child and parent links.
 */
using System.Runtime.InteropServices;
using NativeInterop;

internal partial class Module1
{
    /// <summary>
    /// Two handles are equal when their first 64 bits, the node pointer written by SetIteratorNode,
    /// match, and nothing else in the record is compared. For example, two LowerBoundHandle results
    /// for keys above the largest key both hold the head and compare equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreHandlesEqual(Block8Part24* d, Block8Part24* _Right)
    {
        int num;
        if (*(long*)d == *(long*)_Right)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    /// <summary>
    /// Stores _Pnode as the handle's node and passes _Plist on through SetIteratorNode. It returns
    /// d so the handle can be built and used in one expression.
    /// </summary>
    internal unsafe static Block8Part24* InitHandleFromNode(Block8Part24* d, Block40Part86* _Pnode, TreeHead2* _Plist)
    {
        SetIteratorNode((EightByteRecord70*)d, _Pnode, _Plist);
        return d;
    }

    /// <summary>
    /// The container's first 8 bytes hold the pointer to the head node. This reinterprets the
    /// address of that field as a node-pointer slot, so writing through the result replaces the
    /// head, as ResetHeadSentinel does.
    /// </summary>
    internal unsafe static Block40Part86** GetHeadNodeSlot(WideBlock68* d)
    {
        Block40Part86** result = (Block40Part86**)GetHeadList(d);
        return result;
    }

    /// <summary>
    /// Container, head list, comparer and allocator views all start at the container's own address.
    /// This chain of casts only changes the pointer type and never offsets it.
    /// </summary>
    internal unsafe static TreeHead2* GetHeadList(WideBlock68* d)
    {
        TreeHead2* result = AsTreeHead(AsContainerHead((ContainerCore*)d));
        return result;
    }

    /// <summary>
    /// The comparer view has the same address as the container; CompareKeys receives this pointer
    /// but does not read through it.
    /// </summary>
    internal unsafe static KeyComparer3* GetKeyComparer(WideBlock68* d)
    {
        KeyComparer3* result = AsKeyComparer((ContainerCore*)d);
        return result;
    }

    /// <summary>
    /// Passes the head node itself, not the root, to FreeTreeNodes, which runs the three link-slot
    /// destroy steps and then releases that one 40-byte block. No linked node below the head is
    /// followed here.
    /// </summary>
    internal unsafe static void ClearAllNodes(WideBlock68* d)
    {
        FreeTreeNodes(d, *GetHeadNodeSlot(d));
    }

    /// <summary>
    /// Returns the address of the node's key slot; ForwardKeyValue passes the pointer through
    /// unchanged, so writes through the result change the stored key.
    /// </summary>
    internal unsafe static ViewHandle** GetNodeKeyValue(ViewContainer* d, Block40Part86* _Pnode)
    {
        ViewHandle** result = ForwardKeyValue(d, GetNodeValueSlot(_Pnode));
        return result;
    }

    /// <summary>
    /// The head's ParentLink field holds the root. When the node read here has its nil flag set,
    /// FindLowerBoundNode's loop never runs and the head comes back.
    /// </summary>
    internal unsafe static Block40Part86** GetHeadParentSlot(ViewContainer* d)
    {
        Block40Part86** result = GetParentSlot(*GetHeadNodeSlotRaw((WideBlock68*)d));
        return result;
    }

    /// <summary>
    /// The head's RightLink holds the node that AdvanceNodeIterator moves to when stepping back
    /// from the head, the largest key.
    /// </summary>
    internal unsafe static Block40Part86** GetHeadRightSlot(ViewContainer* d)
    {
        Block40Part86** result = GetRightSlot(*GetHeadNodeSlotRaw((WideBlock68*)d));
        return result;
    }

    /// <summary>
    /// Reads the head's offset-0 link, the same field that FindSubtreeMinimum follows on ordinary
    /// nodes.
    /// </summary>
    internal unsafe static Block40Part86** GetHeadLeftSlot(ViewContainer* d)
    {
        Block40Part86** result = GetLeftSlot(*GetHeadNodeSlotRaw((WideBlock68*)d));
        return result;
    }

    /// <summary>
    /// Frees every node of the subtree at _Rootnode. Each right subtree is handled by recursion,
    /// and left children by the loop, so recursion depth grows with the right links along a path
    /// rather than with the node count. The value destroy step ends in DestroyKeyValueBlock, whose
    /// body is empty, so each node costs one 40-byte block release. A _Rootnode with its nil flag
    /// set ends at once. Example: root 20 with children 10 and 30 frees 30 in the recursive call,
    /// then 20, then moves to 10 and frees it.
    /// </summary>
    internal unsafe static void DestroySubtree(ViewContainer* d, Block40Part86* _Rootnode)
    {
        Block40Part86* ptr = _Rootnode;
        while (*GetIsNilFlag(ptr) == 0)
        {
            DestroySubtree(d, *GetRightSlot(ptr));
            // The left link is read before the node's block is released two lines below, because
            // the block is not read again after release.
            ptr = *GetLeftSlot(ptr);
            DeallocateKeyValue(GetNodeAllocator((WideBlock68*)d), ForwardKeyValueRef(GetNodeValueSlot(_Rootnode)));
            DeallocateNode(GetNodeAllocator((WideBlock68*)d), _Rootnode, 1uL);
            _Rootnode = ptr;
        }
    }

    /// <summary>
    /// Passes the caller's result buffer e and the key to EqualRange and returns e, so the answer
    /// is whatever EqualRange leaves in that buffer.
    /// </summary>
    internal unsafe static RecordBlock081* InsertKeyValue(ViewContainer* d, RecordBlock081* e, ViewHandle** _Keyval)
    {
        EqualRange(d, e, _Keyval);
        RecordBlock081* result = e;
        return result;
    }

    /// <summary>
    /// Fills handle e with the first node whose key is not less than *_Keyval, or with the head
    /// when every key is smaller, and returns e.
    /// </summary>
    internal unsafe static Block8Part24* LowerBoundHandle(ViewContainer* d, Block8Part24* e, ViewHandle** _Keyval)
    {
        InitHandleFromNode(e, FindLowerBoundNode(d, _Keyval), GetHeadList((WideBlock68*)d));
        Block8Part24* result = e;
        return result;
    }

    /// <summary>
    /// Hands the comparer to InitTree and returns the container for chaining; the comparer lives at
    /// the container's own address (see GetKeyComparer).
    /// </summary>
    internal unsafe static ViewContainer* SetKeyComparer(ViewContainer* d, KeyComparer3* _Parg)
    {
        InitTree((WideBlock68*)d, _Parg);
        return d;
    }

    /// <summary>
    /// Orders keys by the raw 64-bit value in each slot compared as unsigned, so the tree is sorted
    /// by pointer value and d is never read. Example: 0x1000 against 0x2000 gives true; equal
    /// values give false, which FindLowerBoundNode treats as not less; a value with the top bit set
    /// compares above every value without it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CompareKeys(KeyComparer3* d, ViewHandle** _Left, ViewHandle** _Right)
    {
        int num;
        if ((ulong)(*((long*)_Left)) < (ulong)(*((long*)_Right)))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    /// <summary>
    /// Writes the node pointer into the first 8 bytes, the field that AreHandlesEqual compares and
    /// AdvanceNodeIterator moves, then calls InitIteratorBase with _Plist.
    /// </summary>
    internal unsafe static EightByteRecord70* SetIteratorNode(EightByteRecord70* d, Block40Part86* _Pnode, TreeHead2* _Plist)
    {
        *((long*)d) = (long)_Pnode;
        InitIteratorBase((_Iterator_base0*)d, _Plist);
        return d;
    }

    /// <summary>
    /// Reinterprets the container as its head block without moving the address; AsKeyComparer and
    /// AsTreeHead below are the same kind of cast.
    /// </summary>
    internal unsafe static NativeBlock058* AsContainerHead(ContainerCore* d)
    {
        NativeBlock058* result = (NativeBlock058*)d;
        return result;
    }

    internal unsafe static KeyComparer3* AsKeyComparer(ContainerCore* d)
    {
        KeyComparer3* result = (KeyComparer3*)d;
        return result;
    }

    internal unsafe static TreeHead2* AsTreeHead(NativeBlock058* d)
    {
        TreeHead2* result = (TreeHead2*)d;
        return result;
    }

    /// <summary>
    /// Follows offset-0 links while the next node is not nil and returns the last one reached, the
    /// smallest key under _Pnode. The loop tests the child, not _Pnode, so a non-nil start gives a
    /// non-nil result. Example: from 20 whose offset-0 child is 10, and 10's offset-0 link is nil,
    /// the result is 10.
    /// </summary>
    internal unsafe static Block40Part86* FindSubtreeMinimum(Block40Part86* _Pnode)
    {
        while (*IsNilFlag(*GetNodeLinkSlot(_Pnode)) == 0)
        {
            _Pnode = *GetNodeLinkSlot(_Pnode);
        }
        Block40Part86* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Returns _Count node blocks to the allocator; the allocator pointer is only a type view and
    /// ReleaseNodeBlock does not read it.
    /// </summary>
    internal unsafe static void DeallocateNode(NodeAllocator13* d, Block40Part86* _Ptr, ulong _Count)
    {
        ReleaseNodeBlock((Allocator2*)d, _Ptr, _Count);
    }

    /// <summary>
    /// Same cast chain as GetHeadNodeSlot, through the Raw helpers, so both return the container's
    /// own address.
    /// </summary>
    internal unsafe static Block40Part86** GetHeadNodeSlotRaw(WideBlock68* d)
    {
        Block40Part86** result = (Block40Part86**)GetHeadListRaw(d);
        return result;
    }

    internal unsafe static TreeHead2* GetHeadListRaw(WideBlock68* d)
    {
        TreeHead2* result = AsTreeHeadRaw(AsContainerHeadRaw((ContainerCore*)d));
        return result;
    }

    /// <summary>
    /// The allocator view also sits at the container's address, reached through the same head-block
    /// cast.
    /// </summary>
    internal unsafe static NodeAllocator13* GetNodeAllocator(WideBlock68* d)
    {
        NodeAllocator13* result = AsNodeAllocator(AsContainerHead((ContainerCore*)d));
        return result;
    }

    /// <summary>
    /// Runs the destroy step on the left, parent and right link fields, each ending in
    /// DestroyNodeSlotBlock with an empty body, then releases the single 40-byte block. The nodes
    /// those links point at are not visited.
    /// </summary>
    internal unsafe static void FreeTreeNodes(WideBlock68* d, Block40Part86* _Pnode)
    {
        ReleaseNodeSlot(GetNodeAllocator(d), ForwardNodeSlot(GetLeftSlot(_Pnode)));
        ReleaseNodeSlot(GetNodeAllocator(d), ForwardNodeSlot(GetParentSlot(_Pnode)));
        ReleaseNodeSlot(GetNodeAllocator(d), ForwardNodeSlot(GetRightSlot(_Pnode)));
        DeallocateNode(GetNodeAllocator(d), _Pnode, 1uL);
    }

    /// <summary>
    /// Where the value slot sits inside the 40-byte node is decided by NodeValueSlot.
    /// </summary>
    internal unsafe static ViewHandle** GetNodeValueSlot(Block40Part86* _Pnode)
    {
        ViewHandle** result = NodeValueSlot(_Pnode);
        return result;
    }

    /// <summary>
    /// RightLink leads to larger keys: FindLowerBoundNode moves through it when the node's key is
    /// less than the search key.
    /// </summary>
    internal unsafe static Block40Part86** GetRightSlot(Block40Part86* _Pnode)
    {
        Block40Part86** result = RightLink(_Pnode);
        return result;
    }

    /// <summary>
    /// ParentLink is the link AdvanceNodeIterator climbs; in the head it holds the root.
    /// </summary>
    internal unsafe static Block40Part86** GetParentSlot(Block40Part86* _Pnode)
    {
        Block40Part86** result = ParentLink(_Pnode);
        return result;
    }

    /// <summary>
    /// The left link is the node's offset-0 field, reached by reinterpreting the node pointer in
    /// GetNodeLinkSlot.
    /// </summary>
    internal unsafe static Block40Part86** GetLeftSlot(Block40Part86* _Pnode)
    {
        Block40Part86** result = GetNodeLinkSlot(_Pnode);
        return result;
    }

    /// <summary>
    /// Points at the nil flag byte. A nonzero value marks a nil node such as the head, and every
    /// loop in this file stops on it.
    /// </summary>
    internal unsafe static sbyte* GetIsNilFlag(Block40Part86* _Pnode)
    {
        sbyte* result = IsNilFlag(_Pnode);
        return result;
    }

    /// <summary>
    /// The container argument is not used; the slot pointer is returned as it came.
    /// </summary>
    internal unsafe static ViewHandle** ForwardKeyValue(ViewContainer* d, ViewHandle** _Val)
    {
        ViewHandle** result = ForwardKeyValuePtr(_Val);
        return result;
    }

    internal unsafe static NativeBlock058* AsContainerHeadRaw(ContainerCore* d)
    {
        NativeBlock058* result = (NativeBlock058*)d;
        return result;
    }

    internal unsafe static TreeHead2* AsTreeHeadRaw(NativeBlock058* d)
    {
        TreeHead2* result = (TreeHead2*)d;
        return result;
    }

    internal unsafe static NodeAllocator13* AsNodeAllocator(NativeBlock058* d)
    {
        NodeAllocator13* result = (NodeAllocator13*)d;
        return result;
    }

    /// <summary>
    /// A node pointer and a pointer to its first field share an address, so the offset-0 link is
    /// read by reinterpreting the node pointer.
    /// </summary>
    internal unsafe static Block40Part86** GetNodeLinkSlot(Block40Part86* _Pnode)
    {
        Block40Part86** result = (Block40Part86**)_Pnode;
        return result;
    }

    /// <summary>
    /// Passes the same 40-byte element size that AllocateNodeBlock requests with, so release and
    /// allocation describe the blocks alike.
    /// </summary>
    internal unsafe static void ReleaseNodeBlock(Allocator2* d, Block40Part86* _Ptr, ulong _Count)
    {
        DeallocateCounted(_Ptr, _Count, 40uL);
    }

    /// <summary>
    /// Overwrites the head pointer in the container's first field with a new head from BuyHeadNode;
    /// the previous head pointer is not released by this method.
    /// </summary>
    internal unsafe static void ResetHeadSentinel(WideBlock68* d)
    {
        *GetHeadNodeSlot(d) = BuyHeadNode(d);
    }

    internal unsafe static Block40Part86* FindMinimumNode(Block40Part86* _Pnode)
    {
        Block40Part86* result = FindSubtreeMinimum(_Pnode);
        return result;
    }

    /// <summary>
    /// Forwards to FindRightmostSubtreeNode, which descends RightLink links to the largest key
    /// under _Pnode.
    /// </summary>
    internal unsafe static Block40Part86* ResolveRightmostNode(Block40Part86* _Pnode)
    {
        Block40Part86* result = FindRightmostSubtreeNode(_Pnode);
        return result;
    }

    /// <summary>
    /// Same flag byte as GetIsNilFlag returns.
    /// </summary>
    internal unsafe static sbyte* GetNodeIsNilFlag(Block40Part86* _Pnode)
    {
        sbyte* result = IsNilFlag(_Pnode);
        return result;
    }

    internal unsafe static ViewHandle** ForwardKeyValuePtr(ViewHandle** _Val)
    {
        ViewHandle** result = _Val;
        return result;
    }

    /// <summary>
    /// Descends RightLink links while the next node is not nil and returns the last non-nil node,
    /// the largest key under _Pnode. AdvanceNodeIterator uses it on an offset-0 child to find the
    /// predecessor. Example: from 10 whose right child is 15, and 15's right link is nil, the
    /// result is 15.
    /// </summary>
    internal unsafe static Block40Part86* FindRightmostSubtreeNode(Block40Part86* _Pnode)
    {
        while (*IsNilFlag(*RightLink(_Pnode)) == 0)
        {
            _Pnode = *RightLink(_Pnode);
        }
        Block40Part86* result = _Pnode;
        return result;
    }

    internal unsafe static Block40Part86* AllocateNodes(NodeAllocator13* d, ulong _Count)
    {
        Block40Part86* result = AllocateNodeBlock((Allocator2*)d, _Count);
        return result;
    }

    /// <summary>
    /// Requests _Count elements of 40 bytes through AllocateCounted and reinterprets the returned
    /// block as nodes.
    /// </summary>
    internal unsafe static Block40Part86* AllocateNodeBlock(Allocator2* d, ulong _Count)
    {
        Block40Part86* result = (Block40Part86*)AllocateCounted(_Count, 40uL, true);
        return result;
    }

    /// <summary>
    /// Forwards to the five-argument InsertNodeAt overload with false and an empty NilTag, then
    /// returns the caller's buffer e.
    /// </summary>
    internal unsafe static RecordBlock080* InsertNodeAt(ViewContainer* d, RecordBlock080* e, ViewHandle** _Val)
    {
        NilTag nil = default(NilTag);
        InsertNodeAt(d, e, false, _Val, nil);
        RecordBlock080* result = e;
        return result;
    }

    internal unsafe static ViewHandle** ForwardKeyValueRef(ViewHandle** _Val)
    {
        ViewHandle** result = _Val;
        return result;
    }

    /// <summary>
    /// The destroy chain ends in DestroyKeyValueBlock, whose body is empty, so nothing is done to
    /// the stored key.
    /// </summary>
    internal unsafe static void DeallocateKeyValue(NodeAllocator13* d, ViewHandle** _Ptr)
    {
        DestroyKeyValue((Allocator2*)d, _Ptr);
    }

    /// <summary>
    /// Returns the first node whose key is not less than *_Keyval, or the head when every key is
    /// smaller. ptr2 is replaced each time the search turns left at a node that is not less, so it
    /// ends on the smallest such node, and an exact match is returned as itself. Example: keys 10,
    /// 20, 30 with root 20; searching 25 moves right to 30, records 30, finds a nil left link and
    /// returns 30. Searching 40 records nothing and returns the head.
    /// </summary>
    internal unsafe static Block40Part86* FindLowerBoundNode(ViewContainer* d, ViewHandle** _Keyval)
    {
        // The search starts from the node held in the head's GetParentSlot link.
        Block40Part86* ptr = *GetHeadParentSlot(d);
        // Starting ptr2 at the head is what makes a search past the largest key yield the end
        // position.
        Block40Part86* ptr2 = *GetHeadNodeSlotRaw((WideBlock68*)d);
        while (*GetIsNilFlag(ptr) == 0)
        {
            // True means this node's key is below the search key, so it and its whole left side
            // are too small and the search goes right.
            if (CompareKeysInMap(d, GetNodeKeyValue(d, ptr), _Keyval))
            {
                ptr = *GetRightSlot(ptr);
            }
            else
            {
                ptr2 = ptr;
                ptr = *GetLeftSlot(ptr);
            }
        }
        Block40Part86* result = ptr2;
        return result;
    }

    internal unsafe static Block40Part86** ForwardNodeSlot(Block40Part86** _Val)
    {
        Block40Part86** result = _Val;
        return result;
    }

    internal unsafe static void ReleaseNodeSlot(NodeAllocator13* d, Block40Part86** _Ptr)
    {
        DestroyNodeSlot((Allocator2*)d, _Ptr);
    }

    /// <summary>
    /// ForwardComparer's result is discarded, so _Val1 has no effect here. The only setup is
    /// InitializeHeadSentinel on the same address.
    /// </summary>
    internal unsafe static ContainerCore* ConstructHeadWithComparer(ContainerCore* d, _One_then_variadic_args_t _Unnamed_0, KeyComparer3* _Val1, _Zero_then_variadic_args_t* _Unnamed_2)
    {
        ForwardComparer(_Val1);
        InitializeHeadSentinel((NativeBlock058*)d, *IdentityZeroTag(_Unnamed_2));
        return d;
    }

    /// <summary>
    /// Copies the node pointer held in *_Other_arg1 into the 8-byte slot at _Ptr through placement
    /// construction in AllocateNodeSlot.
    /// </summary>
    internal unsafe static void ConstructNodeSlot(NodeAllocator13* d, Block40Part86** _Ptr, Block40Part86** _Other_arg1)
    {
        ConstructNodeSlotCopy((Allocator2*)d, _Ptr, ForwardNodeSlotRef(_Other_arg1));
    }

    /// <summary>
    /// Gets the comparer view of the container and applies CompareKeys' unsigned test;
    /// FindLowerBoundNode passes the node's key on the left and the search key on the right.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CompareKeysInMap(ViewContainer* d, ViewHandle** _Left, ViewHandle** _Right)
    {
        bool result = CompareKeys(GetKeyComparerRaw((WideBlock68*)d), _Left, _Right);
        return result;
    }

    internal unsafe static KeyComparer3* GetKeyComparerRaw(WideBlock68* d)
    {
        KeyComparer3* result = AsKeyComparerRaw((ContainerCore*)d);
        return result;
    }

    internal unsafe static KeyComparer3* AsKeyComparerRaw(ContainerCore* d)
    {
        KeyComparer3* result = (KeyComparer3*)d;
        return result;
    }

    /// <summary>
    /// Ends in DestroyKeyValueBlock, whose body is empty.
    /// </summary>
    internal unsafe static void DestroyKeyValue(Allocator2* _Al, ViewHandle** _Ptr)
    {
        DestroyKeyValueBlock(_Al, _Ptr);
    }

    /// <summary>
    /// Ends in DestroyNodeSlotBlock, whose body is empty.
    /// </summary>
    internal unsafe static void DestroyNodeSlot(Allocator2* _Al, Block40Part86** _Ptr)
    {
        DestroyNodeSlotBlock(_Al, _Ptr);
    }

    internal unsafe static KeyComparer3* ForwardComparer(KeyComparer3* _Arg)
    {
        KeyComparer3* result = _Arg;
        return result;
    }

    /// <summary>
    /// Runs the allocator step and then InitTreeData on the same address. ResetAllocatorState only
    /// forwards its pointer, so any head setup comes from InitTreeData.
    /// </summary>
    internal unsafe static NativeBlock058* InitializeHeadSentinel(NativeBlock058* d, _Zero_then_variadic_args_t _Unnamed_0)
    {
        ResetAllocatorState((NodeAllocator13*)d);
        InitTreeData((TreeHead2*)d);
        return d;
    }

    internal unsafe static Block40Part86** ForwardNodeSlotRef(Block40Part86** _Arg)
    {
        Block40Part86** result = _Arg;
        return result;
    }

    /// <summary>
    /// Places the copied node pointer at _Ptr via AllocateNodeSlot.
    /// </summary>
    internal unsafe static void ConstructNodeSlotCopy(Allocator2* _Al, Block40Part86** _Ptr, Block40Part86** _Arg)
    {
        AllocateNodeSlot(_Al, _Ptr, ForwardNodeSlotRef(_Arg));
    }

    /// <summary>
    /// Moves the handle with AdvanceNodeIterator and returns d. That method steps to the next
    /// smaller key, or from the head to the largest key.
    /// </summary>
    internal unsafe static Block8Part24* IncrementHandle(Block8Part24* d)
    {
        AdvanceNodeIterator((EightByteRecord70*)d);
        Block8Part24* result = d;
        return result;
    }

    /// <summary>
    /// ForwardAllocator's result is discarded, so no allocator state is written.
    /// </summary>
    internal unsafe static NodeAllocator13* ResetAllocatorState(NodeAllocator13* d)
    {
        ForwardAllocator((Allocator2*)d);
        return d;
    }

    internal unsafe static void NoOpMapInit(ViewContainer* d, NilTag _Unnamed_0)
    {
    }

    /// <summary>
    /// Rewrites the node pointer at offset 0 to the in-order predecessor. From a nil node such as
    /// the head it takes that node's RightLink, the largest key. With a non-nil offset-0 child it
    /// takes the rightmost node under that child. Otherwise it climbs. Example: keys 10, 20, 30
    /// rooted at 20; from 30, whose offset-0 link is nil, ParentLink gives 20 and 30 is not 20's
    /// offset-0 child, so the loop stops and the handle becomes 20.
    /// </summary>
    internal unsafe static EightByteRecord70* AdvanceNodeIterator(EightByteRecord70* d)
    {
        if (*IsNilFlag(*(Block40Part86**)d) != 0)
        {
            *(Block40Part86**)d = *RightLink(*(Block40Part86**)d);
        }
        else if (*IsNilFlag(*GetNodeLinkSlot(*(Block40Part86**)d)) == 0)
        {
            *(Block40Part86**)d = FindRightmostSubtreeNode(*GetNodeLinkSlot(*(Block40Part86**)d));
        }
        else
        {
            // There is no smaller-side child here. The loop climbs through the GetParentSlot link
            // while the cursor is the offset-0 child of that node. The first ancestor reached from
            // its GetRightSlot side is the result. Stepping back from the smallest key climbs to
            // the nil head, and the cursor then holds the head.
            Block40Part86* ptr;
            while (true)
            {
                ptr = *ParentLink(*(Block40Part86**)d);
                if (*IsNilFlag(ptr) != 0 || *(Block40Part86**)d != *GetNodeLinkSlot(ptr))
                {
                    break;
                }
                *(Block40Part86**)d = ptr;
            }
            if (*IsNilFlag(*(Block40Part86**)d) == 0)
            {
                *(Block40Part86**)d = ptr;
            }
        }
        EightByteRecord70* result = d;
        return result;
    }

    internal unsafe static Allocator2* ForwardAllocator(Allocator2* d)
    {
        return d;
    }

    internal unsafe static ViewHandle** ForwardKeyValueRaw(ViewHandle** _Arg)
    {
        ViewHandle** result = _Arg;
        return result;
    }

    /// <summary>
    /// Empty body: ConstructKeyValueAt placed the key as a plain 8-byte copy, and nothing here
    /// undoes it.
    /// </summary>
    internal unsafe static void DestroyKeyValueBlock(Allocator2* d, ViewHandle** _Ptr)
    {
    }

    /// <summary>
    /// Returns the same handle pointer; the handle is not copied.
    /// </summary>
    internal unsafe static Block8Part24* ForwardHandle(Block8Part24* _Arg)
    {
        Block8Part24* result = _Arg;
        return result;
    }

    internal unsafe static void DestroyNodeSlotBlock(Allocator2* d, Block40Part86** _Ptr)
    {
    }

    /// <summary>
    /// Constructs an 8-byte node-pointer slot at _Ptr and copies the pointer from _Other_arg1 into
    /// it. When PlacementNew returns null, nothing is written.
    /// </summary>
    internal unsafe static void AllocateNodeSlot(Allocator2* d, Block40Part86** _Ptr, Block40Part86** _Other_arg1)
    {
        Block40Part86** ptr = (Block40Part86**)PlacementNew(8uL, _Ptr);
        if (ptr != null)
        {
            *ptr = *ForwardNodeSlotRef(_Other_arg1);
        }
    }

    /// <summary>
    /// The bound comes from the allocator view and is the fixed constant in GetMaxNodeCount; it
    /// does not depend on how many nodes exist.
    /// </summary>
    internal unsafe static ulong GetMaxSize(ViewContainer* d)
    {
        NilTag nil = default(NilTag);
        ulong result;
        result = GetMaxSizeFromAllocator(GetAllocatorRaw((WideBlock68*)d), nil);
        return result;
    }

    internal unsafe static ulong GetMaxSizeFromAllocator(NodeAllocator13* d, NilTag _Unnamed_0)
    {
        ulong result = GetMaxAllocationCount((Allocator2*)d);
        return result;
    }

    internal unsafe static NodeAllocator13* GetAllocatorRaw(WideBlock68* d)
    {
        NodeAllocator13* result = AsNodeAllocatorRaw(AsContainerHeadRaw((ContainerCore*)d));
        return result;
    }

    internal unsafe static NodeAllocator13* AsNodeAllocatorRaw(NativeBlock058* d)
    {
        NodeAllocator13* result = (NodeAllocator13*)d;
        return result;
    }

    internal unsafe static ulong GetMaxAllocationCount(Allocator2* _Al)
    {
        ulong result = GetMaxNodeCount(_Al);
        return result;
    }

    /// <summary>
    /// A fixed constant with no dependence on the allocator; multiplied by the 40-byte node size it
    /// gives 18446744073709551600, which still fits in a ulong.
    /// </summary>
    internal unsafe static ulong GetMaxNodeCount(Allocator2* d)
    {
        ulong result = 461168601842738790uL;
        return result;
    }

    /// <summary>
    /// Builds a node for *_Val through BuyNode and returns it; this method does not attach the node
    /// to any parent.
    /// </summary>
    internal unsafe static Block40Part86* InsertNodeForKey(ViewContainer* d, NilTag _Unnamed_0, ViewHandle** _Val)
    {
        Block40Part86* result = BuyNode((WideBlock68*)d, ForwardKeyValueRaw(_Val));
        return result;
    }

    /// <summary>
    /// Returns the same handle pointer; no copy is made.
    /// </summary>
    internal unsafe static Block8Part24* ForwardHandleCopy(Block8Part24* _Arg)
    {
        Block8Part24* result = _Arg;
        return result;
    }

    /// <summary>
    /// Runs the same steps as FreeTreeNodes: three link-slot destroy steps with empty bodies, then
    /// one 40-byte block release. Child nodes are not followed.
    /// </summary>
    internal unsafe static void FreeNodeSubtree(WideBlock68* d, Block40Part86* _Pnode)
    {
        ReleaseNodeSlot(GetNodeAllocator(d), ForwardNodeSlot(GetLeftSlot(_Pnode)));
        ReleaseNodeSlot(GetNodeAllocator(d), ForwardNodeSlot(GetParentSlot(_Pnode)));
        ReleaseNodeSlot(GetNodeAllocator(d), ForwardNodeSlot(GetRightSlot(_Pnode)));
        DeallocateNode(GetNodeAllocator(d), _Pnode, 1uL);
    }

    /// <summary>
    /// Hands the slot and source to ConstructKeyValueAt; each forwarding step passes the pointer
    /// through unchanged.
    /// </summary>
    internal unsafe static void ConstructKeyValue(NodeAllocator13* d, ViewHandle** _Ptr, ViewHandle** _Other_arg1)
    {
        ConstructKeyValueBlock((Allocator2*)d, _Ptr, ForwardKeyValueRaw(_Other_arg1));
    }

    internal unsafe static void ConstructKeyValueBlock(Allocator2* _Al, ViewHandle** _Ptr, ViewHandle** _Arg)
    {
        ConstructKeyValueAt(_Al, _Ptr, ForwardKeyValueRaw(_Arg));
    }

    /// <summary>
    /// Places an 8-byte key slot at _Ptr and copies the key pointer from _Other_arg1 into it. A
    /// null result from PlacementNew skips the copy.
    /// </summary>
    internal unsafe static void ConstructKeyValueAt(Allocator2* d, ViewHandle** _Ptr, ViewHandle** _Other_arg1)
    {
        ViewHandle** ptr = (ViewHandle**)PlacementNew(8uL, _Ptr);
        if (ptr != null)
        {
            *ptr = *ForwardKeyValueRaw(_Other_arg1);
        }
    }

    /// <summary>
    /// Wraps the native IEnumVARIANT pointer and the bXApp flag in a new managed
    /// ZENVANIX.ViewsEnum; neither argument is checked here.
    /// </summary>
    internal unsafe static ZENVANIX.ViewsEnum CreateViewsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.ViewsEnum result = new ZENVANIX.ViewsEnum(pObj, bXApp);
        return result;
    }

    /// <summary>
    /// Wraps the native Views pointer and bXApp in a new managed ZENVANIX.Views, the same pattern
    /// as CreateViewsEnum.
    /// </summary>
    internal unsafe static ZENVANIX.Views CreateViews(PRILENOR.Views* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.Views views = null;
        views = new ZENVANIX.Views(pObj, bXApp);
        ZENVANIX.Views result = views;
        return result;
    }

    /// <summary>
    /// The negation of AreCursorsEqual, so it too compares only the node pointers in the first 8
    /// bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreCursorsNotEqual(Block8Part25* d, Block8Part25* _Right)
    {
        int num;
        if (!AreCursorsEqual(d, _Right))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    /// <summary>
    /// Steps forward through AdvanceCursorNode and returns d. A cursor already on the head stays
    /// there, so a loop from CursorAtBegin that stops at CursorAtEnd ends.
    /// </summary>
    internal unsafe static Block8Part25* IncrementCursor(Block8Part25* d)
    {
        AdvanceCursorNode((EightByteRecord71*)d);
        Block8Part25* result = d;
        return result;
    }

    /// <summary>
    /// Reads the node pointer at the cursor's offset 0 and returns that node's value slot. For the
    /// result to name an element, the cursor must not be on the head.
    /// </summary>
    internal unsafe static ViewRef** GetCursorValueSlot(Block8Part25* d)
    {
        ViewRef** result = NodeValueSlot(*(Block40Part87**)d);
        return result;
    }

    /// <summary>
    /// Frees every node reachable from the head's ParentLink link. Then it points all three head links
    /// back at the head and zeroes the 64-bit value at SizeSlot. Freeing must come first, because the
    /// walk starts from a link that the next lines overwrite. Afterwards CursorAtBegin and
    /// CursorAtEnd both land on the head and compare equal.
    /// </summary>
    internal unsafe static void ClearViewTree(ViewMap* d)
    {
        FreeViewNodeSubtree(d, *GetViewsRootNodeSlot(d));
        *GetViewsRootNodeSlot(d) = *GetViewsHeadSlot((WideBlock69*)d);
        *GetViewsLeftmostSlot(d) = *GetViewsHeadSlot((WideBlock69*)d);
        *GetViewsRightmostSlot(d) = *GetViewsHeadSlot((WideBlock69*)d);
        *((long*)SizeSlot((WideBlock69*)d)) = 0L;
    }

    /// <summary>
    /// Reads the 64-bit value at SizeSlot as an unsigned count.
    /// </summary>
    internal unsafe static ulong GetViewCount(ViewMap* d)
    {
        ulong result = (ulong)(*((long*)SizeSlot((WideBlock69*)d)));
        return result;
    }

    /// <summary>
    /// The cursor is placed on the node in the head's offset-0 link, the leftmost node, not on a
    /// node found by key. After ClearViewTree, that link is the head itself.
    /// </summary>
    internal unsafe static Block8Part25* CursorAtBegin(ViewMap* d, Block8Part25* e)
    {
        InitCursorFromNode(e, *GetViewsLeftmostSlot(d), GetViewsHeadList((WideBlock69*)d));
        Block8Part25* result = e;
        return result;
    }

    /// <summary>
    /// The cursor is placed on the node stored in the container's first field, which is the head.
    /// </summary>
    internal unsafe static Block8Part25* CursorAtEnd(ViewMap* d, Block8Part25* e)
    {
        InitCursorFromNode(e, *GetViewsHeadSlot((WideBlock69*)d), GetViewsHeadList((WideBlock69*)d));
        Block8Part25* result = e;
        return result;
    }

    /// <summary>
    /// Reads the first 8 bytes of the ViewRef as the native Views pointer; GetViewsPointerRaw below
    /// performs the same read.
    /// </summary>
    internal unsafe static PRILENOR.Views* GetViewsPointer(ViewRef* d)
    {
        PRILENOR.Views* result = *(PRILENOR.Views**)d;
        return result;
    }

    internal unsafe static PRILENOR.Views* GetViewsPointerRaw(ViewRef* d)
    {
        PRILENOR.Views* result = *(PRILENOR.Views**)d;
        return result;
    }

    /// <summary>
    /// The slot is zeroed after ReleaseComSlot runs, so later reads through GetViewsPointer return null.
    /// </summary>
    internal unsafe static void ReleaseViews(ViewRef* d)
    {
        ReleaseComSlot(d);
        *((long*)d) = 0L;
    }

    /// <summary>
    /// Stores IP only when it is non-null, so a null IP leaves the previous pointer in place. No
    /// release is called on a pointer being replaced.
    /// </summary>
    internal unsafe static void AssignViews(ViewRef* d, PRILENOR.Views* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.Views**)d = IP;
        }
    }

    internal unsafe static void NoOpViewsRelease(ViewRef* d)
    {
    }

    /// <summary>
    /// Returns the node pointer at the cursor's offset 0, the same field AreCursorsEqual compares.
    /// </summary>
    internal unsafe static Block40Part87* GetCursorNode(EightByteRecord71* d)
    {
        Block40Part87* result = *(Block40Part87**)d;
        return result;
    }

    /// <summary>
    /// Moves to the next larger key. The direction follows FindViewsLowerBound, where the RightLink link
    /// (GetViewsRightSlot) leads to larger keys. A cursor on the head, whose nil flag is set, is
    /// left unchanged.
    /// </summary>
    internal unsafe static EightByteRecord71* AdvanceCursorNode(EightByteRecord71* d)
    {
        if (*IsNilFlag(*(Block40Part87**)d) == 0)
        {
            // With a non-nil right child, the successor is the smallest key in that subtree.
            // Example: from 20 whose right child is 30, and 30's offset-0 link is nil, the cursor
            // moves to 30.
            if (*IsNilFlag(*RightLink(*(Block40Part87**)d)) == 0)
            {
                *(Block40Part87**)d = FindViewsSubtreeMinimum(*RightLink(*(Block40Part87**)d));
            }
            else
            {
                // Otherwise the loop climbs through the ParentLink link while the cursor is the RightLink
                // child of that node. Stepping from the largest key reaches the nil head, and the
                // cursor then holds the head.
                Block40Part87* ptr;
                // Example with keys 10, 20, 30 rooted at 20: from 10, ParentLink gives 20 and 10
                // is not its RightLink child, so the cursor becomes 20. From 30, the loop moves up
                // to 20, then reaches the head and stops.
                while (true)
                {
                    ptr = *ParentLink(*(Block40Part87**)d);
                    if (*IsNilFlag(ptr) != 0 || *(Block40Part87**)d != *RightLink(ptr))
                    {
                        break;
                    }
                    *(Block40Part87**)d = ptr;
                }
                *(Block40Part87**)d = ptr;
            }
        }
        EightByteRecord71* result = d;
        return result;
    }

    /// <summary>
    /// Equal when the first 8 bytes, the node pointers, match; two cursors on the head compare
    /// equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreCursorsEqual(Block8Part25* d, Block8Part25* _Right)
    {
        int num;
        if (*(long*)d == *(long*)_Right)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    /// <summary>
    /// Stores _Pnode as the cursor's node and passes _Plist through SetCursorNode, returning d for
    /// chaining.
    /// </summary>
    internal unsafe static Block8Part25* InitCursorFromNode(Block8Part25* d, Block40Part87* _Pnode, ViewHead* _Plist)
    {
        SetCursorNode((EightByteRecord71*)d, _Pnode, _Plist);
        return d;
    }

    /// <summary>
    /// ViewMap's first 8 bytes hold the head pointer; CursorAtEnd reads it and ResetViewsHeadSlot
    /// writes it.
    /// </summary>
    internal unsafe static Block40Part87** GetViewsHeadSlot(WideBlock69* d)
    {
        Block40Part87** result = (Block40Part87**)GetViewsHeadList(d);
        return result;
    }

    /// <summary>
    /// The head list view sits at the map's own address; the casts change only the pointer type.
    /// </summary>
    internal unsafe static ViewHead* GetViewsHeadList(WideBlock69* d)
    {
        ViewHead* result = AsViewsHead(AsViewsBaseRaw((ViewBase*)d));
        return result;
    }

    /// <summary>
    /// Same address as the map; CompareViewKeys receives this pointer but does not read through it.
    /// </summary>
    internal unsafe static ViewComparer* GetViewsComparer(WideBlock69* d)
    {
        ViewComparer* result = AsViewsComparer((ViewBase*)d);
        return result;
    }

    /// <summary>
    /// Hands the head node itself to FreeViewsSubtree, which runs the three empty link destroy
    /// steps and releases its 40-byte block. No other node is visited.
    /// </summary>
    internal unsafe static void ClearViewsHead(WideBlock69* d)
    {
        FreeViewsSubtree(d, *GetViewsHeadSlot(d));
    }

    /// <summary>
    /// Returns the node's value slot; ForwardViewSlot passes the pointer through unchanged.
    /// </summary>
    internal unsafe static ViewRef** GetViewSlotForNode(ViewMap* d, Block40Part87* _Pnode)
    {
        ViewRef** result = ForwardViewSlot(d, GetViewValueSlot(_Pnode));
        return result;
    }

    /// <summary>
    /// FindViewsLowerBound starts its descent from the node held here, and ClearViewTree frees from
    /// it.
    /// </summary>
    internal unsafe static Block40Part87** GetViewsRootNodeSlot(ViewMap* d)
    {
        Block40Part87** result = GetViewsParentSlot(*GetViewsHeadNodeSlotRaw((WideBlock69*)d));
        return result;
    }

    /// <summary>
    /// AdvanceViewCursorNode reads this head link when stepping back from the head to the largest
    /// key.
    /// </summary>
    internal unsafe static Block40Part87** GetViewsRightmostSlot(ViewMap* d)
    {
        Block40Part87** result = GetViewsRightSlot(*GetViewsHeadNodeSlotRaw((WideBlock69*)d));
        return result;
    }

    internal unsafe static Block40Part87** GetViewsLeftmostSlot(ViewMap* d)
    {
        Block40Part87** result = GetViewsLeftSlot(*GetViewsHeadNodeSlotRaw((WideBlock69*)d));
        return result;
    }

    /// <summary>
    /// Frees the subtree at _Rootnode: recursion handles each right subtree and the loop handles
    /// left children. The value destroy chain ends in DestroyViewRefBlock, whose body is empty, so
    /// the stored ViewRef is left as it is and only the 40-byte block is returned. A nil _Rootnode,
    /// as after ClearViewTree resets the root to the head, does nothing.
    /// </summary>
    internal unsafe static void FreeViewNodeSubtree(ViewMap* d, Block40Part87* _Rootnode)
    {
        Block40Part87* ptr = _Rootnode;
        while (*GetViewsIsNilFlag(ptr) == 0)
        {
            FreeViewNodeSubtree(d, *GetViewsRightSlot(ptr));
            // The left link is read before the block is released below, because the block is not
            // read after release.
            ptr = *GetViewsLeftSlot(ptr);
            ReleaseViewSlot(GetViewsAllocator((WideBlock69*)d), ForwardViewRefCopy(GetViewValueSlot(_Rootnode)));
            ReleaseViewNodeBlock(GetViewsAllocator((WideBlock69*)d), _Rootnode, 1uL);
            _Rootnode = ptr;
        }
    }

    /// <summary>
    /// Passes the result buffer e and the key to EqualRange and returns e unchanged as a pointer.
    /// </summary>
    internal unsafe static RecordBlock083* InsertViewResult(ViewMap* d, RecordBlock083* e, ViewRef** _Keyval)
    {
        EqualRange(d, e, _Keyval);
        RecordBlock083* result = e;
        return result;
    }

    /// <summary>
    /// Places e at the lower bound of *_Keyval: the first element not less than it, or the head,
    /// equal to CursorAtEnd, when none qualifies.
    /// </summary>
    internal unsafe static Block8Part25* FindViewCursor(ViewMap* d, Block8Part25* e, ViewRef** _Keyval)
    {
        InitCursorFromNode(e, FindViewsLowerBound(d, _Keyval), GetViewsHeadList((WideBlock69*)d));
        Block8Part25* result = e;
        return result;
    }

    /// <summary>
    /// Passes the comparer to InitTree and returns the map for chaining.
    /// </summary>
    internal unsafe static ViewMap* SetViewsComparer(ViewMap* d, ViewComparer* _Parg)
    {
        InitTree((WideBlock69*)d, _Parg);
        return d;
    }

    /// <summary>
    /// Compares the pointer values stored in the two slots as unsigned 64-bit numbers, so ViewRef
    /// entries are ordered by address. Equal values return false, which FindViewsLowerBound treats
    /// as not less.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CompareViewKeys(ViewComparer* d, ViewRef** _Left, ViewRef** _Right)
    {
        int num;
        if ((ulong)(*((long*)_Left)) < (ulong)(*((long*)_Right)))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = num != 0;
        return result;
    }

    /// <summary>
    /// Writes the node pointer into the first 8 bytes, the field the cursor methods read and move,
    /// then calls InitIteratorBase with _Plist.
    /// </summary>
    internal unsafe static EightByteRecord71* SetCursorNode(EightByteRecord71* d, Block40Part87* _Pnode, ViewHead* _Plist)
    {
        *((long*)d) = (long)_Pnode;
        InitIteratorBase((_Iterator_base0*)d, _Plist);
        return d;
    }

    /// <summary>
    /// Reinterprets the map as its base block without moving the address; the other As helpers are
    /// the same kind of cast.
    /// </summary>
    internal unsafe static NativeBlock059* AsViewsBaseRaw(ViewBase* d)
    {
        NativeBlock059* result = (NativeBlock059*)d;
        return result;
    }

    internal unsafe static ViewComparer* AsViewsComparer(ViewBase* d)
    {
        ViewComparer* result = (ViewComparer*)d;
        return result;
    }

    internal unsafe static ViewHead* AsViewsHead(NativeBlock059* d)
    {
        ViewHead* result = (ViewHead*)d;
        return result;
    }

    /// <summary>
    /// Follows offset-0 links while the next node is not nil and returns the smallest key under
    /// _Pnode. AdvanceCursorNode calls it on a right child to find the successor.
    /// </summary>
    internal unsafe static Block40Part87* FindViewsSubtreeMinimum(Block40Part87* _Pnode)
    {
        while (*IsNilFlag(*GetViewsLinkSlot(_Pnode)) == 0)
        {
            _Pnode = *GetViewsLinkSlot(_Pnode);
        }
        Block40Part87* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Forwards to ReleaseViewBlock, which passes the 40-byte element size.
    /// </summary>
    internal unsafe static void ReleaseViewNodeBlock(ViewAllocator* d, Block40Part87* _Ptr, ulong _Count)
    {
        ReleaseViewBlock((ViewAllocatorBase*)d, _Ptr, _Count);
    }

    /// <summary>
    /// Same address as GetViewsHeadSlot, reached through the Raw cast helpers.
    /// </summary>
    internal unsafe static Block40Part87** GetViewsHeadNodeSlotRaw(WideBlock69* d)
    {
        Block40Part87** result = (Block40Part87**)GetViewsHeadListRaw(d);
        return result;
    }

    internal unsafe static ViewHead* GetViewsHeadListRaw(WideBlock69* d)
    {
        ViewHead* result = AsViewsHeadList(AsViewsBaseNode((ViewBase*)d));
        return result;
    }

    /// <summary>
    /// The allocator view also begins at the map's address.
    /// </summary>
    internal unsafe static ViewAllocator* GetViewsAllocator(WideBlock69* d)
    {
        ViewAllocator* result = AsViewsAllocator(AsViewsBaseRaw((ViewBase*)d));
        return result;
    }

    /// <summary>
    /// Runs the destroy step on the left, parent and right link fields, each ending in an empty
    /// body, then releases the single 40-byte block. Linked nodes are not followed.
    /// </summary>
    internal unsafe static void FreeViewsSubtree(WideBlock69* d, Block40Part87* _Pnode)
    {
        ReleaseViewNodeSlot(GetViewsAllocator(d), ForwardViewNodeSlot(GetViewsLeftSlot(_Pnode)));
        ReleaseViewNodeSlot(GetViewsAllocator(d), ForwardViewNodeSlot(GetViewsParentSlot(_Pnode)));
        ReleaseViewNodeSlot(GetViewsAllocator(d), ForwardViewNodeSlot(GetViewsRightSlot(_Pnode)));
        ReleaseViewNodeBlock(GetViewsAllocator(d), _Pnode, 1uL);
    }

    internal unsafe static ViewRef** GetViewValueSlot(Block40Part87* _Pnode)
    {
        ViewRef** result = NodeValueSlot(_Pnode);
        return result;
    }

    /// <summary>
    /// RightLink leads to larger keys, as FindViewsLowerBound shows by moving right past keys that
    /// are too small.
    /// </summary>
    internal unsafe static Block40Part87** GetViewsRightSlot(Block40Part87* _Pnode)
    {
        Block40Part87** result = RightLink(_Pnode);
        return result;
    }

    /// <summary>
    /// In the head this link holds the root; in other nodes the cursor methods climb through it.
    /// </summary>
    internal unsafe static Block40Part87** GetViewsParentSlot(Block40Part87* _Pnode)
    {
        Block40Part87** result = ParentLink(_Pnode);
        return result;
    }

    /// <summary>
    /// The left link is the node's offset-0 field.
    /// </summary>
    internal unsafe static Block40Part87** GetViewsLeftSlot(Block40Part87* _Pnode)
    {
        Block40Part87** result = GetViewsLinkSlot(_Pnode);
        return result;
    }

    /// <summary>
    /// A nonzero flag marks a nil node such as the head; the descent and teardown loops stop on it.
    /// </summary>
    internal unsafe static sbyte* GetViewsIsNilFlag(Block40Part87* _Pnode)
    {
        sbyte* result = IsNilFlag(_Pnode);
        return result;
    }

    internal unsafe static ViewRef** ForwardViewSlot(ViewMap* d, ViewRef** _Val)
    {
        ViewRef** result = ForwardViewRef(_Val);
        return result;
    }

    internal unsafe static NativeBlock059* AsViewsBaseNode(ViewBase* d)
    {
        NativeBlock059* result = (NativeBlock059*)d;
        return result;
    }

    internal unsafe static ViewHead* AsViewsHeadList(NativeBlock059* d)
    {
        ViewHead* result = (ViewHead*)d;
        return result;
    }

    internal unsafe static ViewAllocator* AsViewsAllocator(NativeBlock059* d)
    {
        ViewAllocator* result = (ViewAllocator*)d;
        return result;
    }

    /// <summary>
    /// Reinterprets the node pointer to reach its offset-0 link, since both share an address.
    /// </summary>
    internal unsafe static Block40Part87** GetViewsLinkSlot(Block40Part87* _Pnode)
    {
        Block40Part87** result = (Block40Part87**)_Pnode;
        return result;
    }

    /// <summary>
    /// Uses the same 40-byte element size as AllocateViewNodeBlock.
    /// </summary>
    internal unsafe static void ReleaseViewBlock(ViewAllocatorBase* d, Block40Part87* _Ptr, ulong _Count)
    {
        DeallocateCounted(_Ptr, _Count, 40uL);
    }

    /// <summary>
    /// Overwrites the map's head pointer with a new head from BuyHeadNode; the previous pointer is
    /// not released here.
    /// </summary>
    internal unsafe static void ResetViewsHeadSlot(WideBlock69* d)
    {
        *GetViewsHeadSlot(d) = BuyHeadNode(d);
    }

    internal unsafe static Block40Part87* FindViewsMinimum(Block40Part87* _Pnode)
    {
        Block40Part87* result = FindViewsSubtreeMinimum(_Pnode);
        return result;
    }

    internal unsafe static Block40Part87* FindViewsRightmost(Block40Part87* _Pnode)
    {
        Block40Part87* result = FindViewsRightmostNode(_Pnode);
        return result;
    }

    internal unsafe static sbyte* GetViewsNodeIsNil(Block40Part87* _Pnode)
    {
        sbyte* result = IsNilFlag(_Pnode);
        return result;
    }

    internal unsafe static ViewRef** ForwardViewRef(ViewRef** _Val)
    {
        ViewRef** result = _Val;
        return result;
    }

    /// <summary>
    /// Descends RightLink links to the largest key under _Pnode.
    /// </summary>
    internal unsafe static Block40Part87* FindViewsRightmostNode(Block40Part87* _Pnode)
    {
        while (*IsNilFlag(*RightLink(_Pnode)) == 0)
        {
            _Pnode = *RightLink(_Pnode);
        }
        Block40Part87* result = _Pnode;
        return result;
    }

    internal unsafe static Block40Part87* AllocateViewNodes(ViewAllocator* d, ulong _Count)
    {
        Block40Part87* result = AllocateViewNodeBlock((ViewAllocatorBase*)d, _Count);
        return result;
    }

    /// <summary>
    /// Requests _Count elements of 40 bytes through AllocateCounted and reinterprets the block as
    /// nodes.
    /// </summary>
    internal unsafe static Block40Part87* AllocateViewNodeBlock(ViewAllocatorBase* d, ulong _Count)
    {
        Block40Part87* result = (Block40Part87*)AllocateCounted(_Count, 40uL, true);
        return result;
    }

    /// <summary>
    /// Forwards to the five-argument InsertNodeAt overload with false and an empty NilTag and
    /// returns the caller's buffer e.
    /// </summary>
    internal unsafe static RecordBlock082* InsertViewsAtLowerBound(ViewMap* d, RecordBlock082* e, ViewRef** _Val)
    {
        NilTag nil = default(NilTag);
        InsertNodeAt(d, e, false, _Val, nil);
        RecordBlock082* result = e;
        return result;
    }

    internal unsafe static ViewRef** ForwardViewRefCopy(ViewRef** _Val)
    {
        ViewRef** result = _Val;
        return result;
    }

    /// <summary>
    /// The chain ends in DestroyViewRefBlock, whose body is empty, so the ViewRef in the slot is
    /// not changed.
    /// </summary>
    internal unsafe static void ReleaseViewSlot(ViewAllocator* d, ViewRef** _Ptr)
    {
        DestroyViewRef((ViewAllocatorBase*)d, _Ptr);
    }

    /// <summary>
    /// Returns the first node whose key is not less than *_Keyval, or the head when none is. ptr2
    /// holds the best candidate so far and is replaced on each left turn. After ClearViewTree the
    /// root slot holds the head, so the loop is skipped and the head is returned.
    /// </summary>
    internal unsafe static Block40Part87* FindViewsLowerBound(ViewMap* d, ViewRef** _Keyval)
    {
        Block40Part87* ptr = *GetViewsRootNodeSlot(d);
        Block40Part87* ptr2 = *GetViewsHeadNodeSlotRaw((WideBlock69*)d);
        while (*GetViewsIsNilFlag(ptr) == 0)
        {
            if (CompareViewKeysInMap(d, GetViewSlotForNode(d, ptr), _Keyval))
            {
                ptr = *GetViewsRightSlot(ptr);
            }
            else
            {
                ptr2 = ptr;
                ptr = *GetViewsLeftSlot(ptr);
            }
        }
        Block40Part87* result = ptr2;
        return result;
    }

    internal unsafe static Block40Part87** ForwardViewNodeSlot(Block40Part87** _Val)
    {
        Block40Part87** result = _Val;
        return result;
    }

    internal unsafe static void ReleaseViewNodeSlot(ViewAllocator* d, Block40Part87** _Ptr)
    {
        DestroyViewNodeSlot((ViewAllocatorBase*)d, _Ptr);
    }

    /// <summary>
    /// ForwardViewComparer's result is discarded, so _Val1 has no effect. The setup is
    /// InitializeViewsSentinel on the same address.
    /// </summary>
    internal unsafe static ViewBase* ConstructViewsHeadWithComparer(ViewBase* d, _One_then_variadic_args_t _Unnamed_0, ViewComparer* _Val1, _Zero_then_variadic_args_t* _Unnamed_2)
    {
        ForwardViewComparer(_Val1);
        InitializeViewsSentinel((NativeBlock059*)d, *IdentityZeroTag(_Unnamed_2));
        return d;
    }

    internal unsafe static void ConstructViewNodeSlot(ViewAllocator* d, Block40Part87** _Ptr, Block40Part87** _Other_arg1)
    {
        ConstructViewNodeRef((ViewAllocatorBase*)d, _Ptr, ForwardViewNodeRef(_Other_arg1));
    }

    /// <summary>
    /// Applies CompareViewKeys' unsigned test with the node's value on the left, as
    /// FindViewsLowerBound calls it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CompareViewKeysInMap(ViewMap* d, ViewRef** _Left, ViewRef** _Right)
    {
        bool result = CompareViewKeys(GetViewsComparerRaw((WideBlock69*)d), _Left, _Right);
        return result;
    }

    internal unsafe static ViewComparer* GetViewsComparerRaw(WideBlock69* d)
    {
        ViewComparer* result = AsViewsComparerRaw((ViewBase*)d);
        return result;
    }

    internal unsafe static ViewComparer* AsViewsComparerRaw(ViewBase* d)
    {
        ViewComparer* result = (ViewComparer*)d;
        return result;
    }

    internal unsafe static void DestroyViewRef(ViewAllocatorBase* _Al, ViewRef** _Ptr)
    {
        DestroyViewRefBlock(_Al, _Ptr);
    }

    internal unsafe static void DestroyViewNodeSlot(ViewAllocatorBase* _Al, Block40Part87** _Ptr)
    {
        DestroyViewNodeBlock(_Al, _Ptr);
    }

    internal unsafe static ViewComparer* ForwardViewComparer(ViewComparer* _Arg)
    {
        ViewComparer* result = _Arg;
        return result;
    }

    /// <summary>
    /// ResetViewsAllocator only forwards its pointer, so the map's head data comes from
    /// InitTreeData.
    /// </summary>
    internal unsafe static NativeBlock059* InitializeViewsSentinel(NativeBlock059* d, _Zero_then_variadic_args_t _Unnamed_0)
    {
        ResetViewsAllocator((ViewAllocator*)d);
        InitTreeData((ViewHead*)d);
        return d;
    }

    internal unsafe static Block40Part87** ForwardViewNodeRef(Block40Part87** _Arg)
    {
        Block40Part87** result = _Arg;
        return result;
    }

    internal unsafe static void ConstructViewNodeRef(ViewAllocatorBase* _Al, Block40Part87** _Ptr, Block40Part87** _Other_arg1)
    {
        AllocateViewNodeSlot(_Al, _Ptr, ForwardViewNodeRef(_Other_arg1));
    }

    /// <summary>
    /// Steps the cursor through AdvanceViewCursorNode and returns d. One step from CursorAtEnd
    /// lands on the largest key.
    /// </summary>
    internal unsafe static Block8Part25* AdvanceViewCursor(Block8Part25* d)
    {
        AdvanceViewCursorNode((EightByteRecord71*)d);
        Block8Part25* result = d;
        return result;
    }

    internal unsafe static ViewAllocator* ResetViewsAllocator(ViewAllocator* d)
    {
        ForwardViewAllocator((ViewAllocatorBase*)d);
        return d;
    }

    internal unsafe static void NoOpViewsInit(ViewMap* d, NilTag _Unnamed_0)
    {
    }

    /// <summary>
    /// Moves to the next smaller key, which is the reverse of AdvanceCursorNode. From the head it
    /// goes to the node in the head's RightLink link. AdvanceViewCursor uses this method, while
    /// IncrementCursor uses AdvanceCursorNode.
    /// </summary>
    internal unsafe static EightByteRecord71* AdvanceViewCursorNode(EightByteRecord71* d)
    {
        if (*IsNilFlag(*(Block40Part87**)d) != 0)
        {
            *(Block40Part87**)d = *RightLink(*(Block40Part87**)d);
        }
        else if (*IsNilFlag(*GetViewsLinkSlot(*(Block40Part87**)d)) == 0)
        {
            *(Block40Part87**)d = FindViewsRightmostNode(*GetViewsLinkSlot(*(Block40Part87**)d));
        }
        else
        {
            // The loop climbs through the ParentLink link while the cursor is the offset-0 child of that
            // node. Leaving the smallest key ends on the nil head.
            Block40Part87* ptr;
            // Example with keys 10, 20, 30 rooted at 20: from 30, ParentLink gives 20 and 30 is
            // not 20's offset-0 child, so the loop stops and the cursor becomes 20.
            while (true)
            {
                ptr = *ParentLink(*(Block40Part87**)d);
                if (*IsNilFlag(ptr) != 0 || *(Block40Part87**)d != *GetViewsLinkSlot(ptr))
                {
                    break;
                }
                *(Block40Part87**)d = ptr;
            }
            if (*IsNilFlag(*(Block40Part87**)d) == 0)
            {
                *(Block40Part87**)d = ptr;
            }
        }
        EightByteRecord71* result = d;
        return result;
    }

    internal unsafe static ViewAllocatorBase* ForwardViewAllocator(ViewAllocatorBase* d)
    {
        return d;
    }

    internal unsafe static ViewRef** ForwardViewRefRaw(ViewRef** _Arg)
    {
        ViewRef** result = _Arg;
        return result;
    }

    /// <summary>
    /// Empty body: a ViewRef slot is released without any call on the pointer it holds.
    /// </summary>
    internal unsafe static void DestroyViewRefBlock(ViewAllocatorBase* d, ViewRef** _Ptr)
    {
    }

    /// <summary>
    /// Returns the same cursor pointer; the cursor is not copied.
    /// </summary>
    internal unsafe static Block8Part25* ForwardViewCursor(Block8Part25* _Arg)
    {
        Block8Part25* result = _Arg;
        return result;
    }

    internal unsafe static void DestroyViewNodeBlock(ViewAllocatorBase* d, Block40Part87** _Ptr)
    {
    }

    /// <summary>
    /// Constructs an 8-byte node-pointer slot at _Ptr and copies the pointer from _Other_arg1 into
    /// it. A null result from PlacementNew skips the copy.
    /// </summary>
    internal unsafe static void AllocateViewNodeSlot(ViewAllocatorBase* d, Block40Part87** _Ptr, Block40Part87** _Other_arg1)
    {
        Block40Part87** ptr = (Block40Part87**)PlacementNew(8uL, _Ptr);
        if (ptr != null)
        {
            *ptr = *ForwardViewNodeRef(_Other_arg1);
        }
    }

    /// <summary>
    /// The limit is the fixed constant from GetViewsMaxNodeCount, read through the allocator view,
    /// whatever the current element count.
    /// </summary>
    internal unsafe static ulong GetViewsMaxSize(ViewMap* d)
    {
        NilTag nil = default(NilTag);
        ulong result;
        result = GetViewsAllocatorMaxSize(GetViewsAllocatorRaw((WideBlock69*)d), nil);
        return result;
    }

    internal unsafe static ulong GetViewsAllocatorMaxSize(ViewAllocator* d, NilTag _Unnamed_0)
    {
        ulong result = GetViewsMaxAllocation((ViewAllocatorBase*)d);
        return result;
    }

    internal unsafe static ViewAllocator* GetViewsAllocatorRaw(WideBlock69* d)
    {
        ViewAllocator* result = AsViewsAllocatorRaw(AsViewsBaseNode((ViewBase*)d));
        return result;
    }

    internal unsafe static ViewAllocator* AsViewsAllocatorRaw(NativeBlock059* d)
    {
        ViewAllocator* result = (ViewAllocator*)d;
        return result;
    }

    internal unsafe static ulong GetViewsMaxAllocation(ViewAllocatorBase* _Al)
    {
        ulong result = GetViewsMaxNodeCount(_Al);
        return result;
    }

    /// <summary>
    /// Same constant as GetMaxNodeCount; times the 40-byte node size it stays within the ulong
    /// range.
    /// </summary>
    internal unsafe static ulong GetViewsMaxNodeCount(ViewAllocatorBase* d)
    {
        ulong result = 461168601842738790uL;
        return result;
    }

    /// <summary>
    /// Builds a node for *_Val through BuyNode and returns it without attaching it to a parent.
    /// </summary>
    internal unsafe static Block40Part87* InsertViewNodeForKey(ViewMap* d, NilTag _Unnamed_0, ViewRef** _Val)
    {
        Block40Part87* result = BuyNode((WideBlock69*)d, ForwardViewRefRaw(_Val));
        return result;
    }

    /// <summary>
    /// Returns the same cursor pointer; no copy is made.
    /// </summary>
    internal unsafe static Block8Part25* ForwardViewCursorCopy(Block8Part25* _Arg)
    {
        Block8Part25* result = _Arg;
        return result;
    }
}
