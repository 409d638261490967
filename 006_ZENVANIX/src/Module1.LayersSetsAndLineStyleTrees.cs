/*
 * Keeps two parallel ordered trees, one whose key slots hold LayersSets object pointers and one
 * whose key slots hold LineStyle pointers, each built from 40-byte nodes with three links, a color
 * byte, a nil flag and a key slot, plus a head node that serves as the end position. Every view
 * accessor is a plain pointer cast, so the container, its head slot, comparator view and allocator
 * view all share the container's start address. Iterators keep the current node in their first 8
 * bytes; the begin, end and lower-bound helpers create them, and IncrementNode, DecrementNode and
 * AdvanceLineIterator move them in key order. Keys compare as unsigned 64-bit values. ClearTree
 * and ClearLineTree must erase the nodes before they reset the head links. Each call to a Wrap
 * helper builds a new managed wrapper around a native pointer.
 */
using System.Runtime.InteropServices;
using NativeInterop;

internal partial class Module1
{
    /// <summary>
    /// Builds a new wrapper from the enumerator pointer and the bXApp flag on every call, with no
    /// lookup of an earlier wrapper, so two calls with one pointer give two distinct managed
    /// objects.
    /// </summary>
    internal static unsafe ZENVANIX.LayersSetsEnum WrapLayersSetsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.LayersSetsEnum layersSetsEnum = new ZENVANIX.LayersSetsEnum(pObj, bXApp);
        ZENVANIX.LayersSetsEnum result = layersSetsEnum;
        return result;
    }

    /// <summary>
    /// Follows the same pattern as WrapLayersSetsEnum for a LayersSets pointer: the null assignment
    /// is overwritten at once, and the new wrapper is returned.
    /// </summary>
    internal static unsafe ZENVANIX.LayersSets WrapLayersSets(PRILENOR.LayersSets* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.LayersSets result = null;
        result = new ZENVANIX.LayersSets(pObj, bXApp);
        ZENVANIX.LayersSets result2 = result;
        return result2;
    }

    /// <summary>
    /// Negation of IteratorsEqual, so two iterators differ only when their stored node pointers
    /// differ; the list-head part written by InitIterator plays no role.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsDiffer(NarrowBlock45* iterator, NarrowBlock45* _Right)
    {
        bool result = !IteratorsEqual(iterator, _Right);
        return result;
    }

    /// <summary>
    /// Moves the iterator in place to the next node in key order through IncrementNode and returns
    /// the same pointer, so a loop can advance and test in one expression; at the end position it
    /// stays put.
    /// </summary>
    internal static unsafe NarrowBlock45* AdvanceIterator(NarrowBlock45* iterator)
    {
        IncrementNode((EightByteRecord29*)iterator);
        NarrowBlock45* result = iterator;
        return result;
    }

    /// <summary>
    /// Reads the node pointer stored in the iterator's first 8 bytes and returns the address of
    /// that node's key via NodeValueSlot.
    /// </summary>
    internal static unsafe TreeKeyValue** GetIteratorValuePtr(NarrowBlock45* iterator)
    {
        // The cast reads the node pointer that InitNodeIterator stored at offset 0; on the end
        // iterator this yields the head node's key slot rather than a stored element.
        TreeKeyValue** result = NodeValueSlot(*(Block40Part45**)iterator);
        return result;
    }

    /// <summary>
    /// Frees every node reachable from the slot read by GetRootSlot and then resets the
    /// container to its empty state. The erase must run first, because the three slot writes below
    /// overwrite the only link to the nodes still to be freed.
    /// </summary>
    internal static unsafe void ClearTree(TreeContainer3* tree)
    {
        // GetRootSlot reads the head node's parent link. After an earlier ClearTree that link
        // holds the head itself, so EraseSubtree meets a nil flag and returns at once.
        EraseSubtree(tree, *GetRootSlot(tree));
        *GetRootSlot(tree) = *GetHeadSlot((WideBlock27*)tree);
        *GetLeftSlot(tree) = *GetHeadSlot((WideBlock27*)tree);
        *GetRightmostSlot(tree) = *GetHeadSlot((WideBlock27*)tree);
        *(long*)SizeSlot((WideBlock27*)tree) = 0L;
    }

    /// <summary>
    /// Reads the stored element count. It is kept as a signed 64-bit field and returned unsigned,
    /// so a count of 3 comes back as 3ul. ClearTree sets the field it reaches through SizeSlot to zero.
    /// </summary>
    internal static unsafe ulong GetTreeSize(TreeContainer3* tree)
    {
        ulong result = (ulong)(*(long*)SizeSlot((WideBlock27*)tree));
        return result;
    }

    /// <summary>
    /// Builds the begin iterator from the node in the head's left link, tied to this container's
    /// list head.
    /// </summary>
    internal static unsafe NarrowBlock45* GetBeginIterator(TreeContainer3* tree, NarrowBlock45* iterator)
    {
        // ClearTree writes the head node into the head's left link, so on an empty tree begin and
        // end hold the same node and IteratorsEqual reports them equal, which is how a loop sees
        // the tree as empty.
        InitIterator(iterator, *GetLeftSlot(tree), GetListHead((WideBlock27*)tree));
        NarrowBlock45* result = iterator;
        return result;
    }

    /// <summary>
    /// Builds the end iterator from the head node held in the head slot. This is the position
    /// IncrementNode reaches after the last element.
    /// </summary>
    internal static unsafe NarrowBlock45* GetEndIterator(TreeContainer3* tree, NarrowBlock45* iterator)
    {
        // No search is needed here: end is simply the head, and IteratorsEqual matches it against
        // any iterator that IncrementNode has walked off the last element.
        InitIterator(iterator, *GetHeadSlot((WideBlock27*)tree), GetListHead((WideBlock27*)tree));
        NarrowBlock45* result = iterator;
        return result;
    }

    /// <summary>
    /// Reads the key slot's first 8 bytes as a LayersSets pointer without changing the slot.
    /// </summary>
    internal static unsafe PRILENOR.LayersSets* GetNodePointer(TreeKeyValue* slot)
    {
        PRILENOR.LayersSets* result = *(PRILENOR.LayersSets**)slot;
        return result;
    }

    /// <summary>
    /// Performs the same read as GetNodePointer, of the same 8 bytes under the same type.
    /// </summary>
    internal static unsafe PRILENOR.LayersSets* GetNodePointerAlt(TreeKeyValue* slot)
    {
        PRILENOR.LayersSets* result = *(PRILENOR.LayersSets**)slot;
        return result;
    }

    /// <summary>
    /// After ReleaseComSlot runs, the slot is zeroed, so it never keeps a stale object pointer.
    /// </summary>
    internal static unsafe void ReleaseNodeSlot(TreeKeyValue* slot)
    {
        // Order matters: ReleaseComSlot gets the slot while it still holds the pointer, and
        // zeroing first would hand it a zero value instead.
        ReleaseComSlot(slot);
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Writes IP only when it is non-null. Passing null leaves the pointer the slot already held,
    /// so clearing a slot goes through ReleaseNodeSlot instead.
    /// </summary>
    internal static unsafe void AssignNodeSlot(TreeKeyValue* slot, PRILENOR.LayersSets* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.LayersSets**)slot = IP;
        }
    }

    /// <summary>
    /// The body is empty, so the slot keeps its pointer and nothing is released.
    /// </summary>
    internal static unsafe void ClearNodeSlotNoOp(TreeKeyValue* slot)
    {
    }

    /// <summary>
    /// Returns the raw node pointer from the iterator's first 8 bytes, the same value
    /// IteratorsEqual compares.
    /// </summary>
    internal static unsafe Block40Part45* GetIteratorNodeHandle(EightByteRecord29* iterator)
    {
        Block40Part45* result = *(Block40Part45**)iterator;
        return result;
    }

    /// <summary>
    /// Finds the next node in key order in place. A current node with its nil flag set, such as the
    /// head used as end, is left unchanged, so advancing past end does nothing.
    /// </summary>
    internal static unsafe EightByteRecord29* IncrementNode(EightByteRecord29* iterator)
    {
        Block40Part45** current = (Block40Part45**)iterator;
        if (*IsNilFlag(*current) == 0)
        {
            // If the link read by RightLink leads to a real node, the next node is the extreme node of
            // that subtree, found by FindLeftmostNode.
            if (*IsNilFlag(*RightLink(*current)) == 0)
            {
                *current = FindLeftmostNode(*RightLink(*current));
            }
            else
            {
                // Example with root 20, left child 10 and right child 30. From 10 the right link
                // is nil and parent 20 does not hold 10 as its right child, so the step lands on
                // 20. From 30 the loop climbs to 20, then meets a parent whose nil flag is set and
                // lands on it.
                Block40Part45* parent;
                // Otherwise the loop climbs through ParentLink links while the current node is the RightLink
                // child of its parent. It stops at the first ancestor reached from the other side,
                // or at the nil head.
                while (true)
                {
                    parent = *ParentLink(*current);
                    // The nil test runs first and short-circuits, so a nil parent ends the climb
                    // before its RightLink is read.
                    if (*IsNilFlag(parent) != 0 || *current != *RightLink(parent))
                    {
                        break;
                    }

                    *current = parent;
                }

                *current = parent;
            }
        }

        EightByteRecord29* result = iterator;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorsEqual(NarrowBlock45* iterator, NarrowBlock45* _Right)
    {
        // Only the first 8 bytes, the node pointer, take part, so two iterators holding one node
        // compare equal whatever list head they were built with.
        bool result = *(long*)iterator == *(long*)_Right;
        return result;
    }

    internal static unsafe NarrowBlock45* InitIterator(NarrowBlock45* iterator, Block40Part45* _Pnode, SixteenByteRecord45* _Plist)
    {
        // The caller owns the iterator memory. InitNodeIterator fills the node pointer and the
        // list-head link, and the same pointer comes back for chaining.
        InitNodeIterator((EightByteRecord29*)iterator, _Pnode, _Plist);
        return iterator;
    }

    internal static unsafe Block40Part45** GetHeadSlot(WideBlock27* head)
    {
        // GetListHead returns the container address unchanged, so the head slot is the container's
        // first 8 bytes read as a node pointer.
        Block40Part45** result = (Block40Part45**)GetListHead(head);
        return result;
    }

    internal static unsafe SixteenByteRecord45* GetListHead(WideBlock27* head)
    {
        // Both conversions are plain casts with no offset, so the result is the holder's own
        // address.
        SixteenByteRecord45* result = AsListHeadPointer(AsBaseView((NativeBlock107*)head));
        return result;
    }

    internal static unsafe TreeComparator* GetHeadAllocatorBase(WideBlock27* head)
    {
        // This is also the container address, so the comparator view overlaps the head slot and
        // the allocator view; LessThanKeys never reads it.
        TreeComparator* result = AsComparatorView((NativeBlock107*)head);
        return result;
    }

    internal static unsafe void DestroyHead(WideBlock27* head)
    {
        // Releases the head node held in the head slot through FreeSubtreeNode. The slot itself is
        // not reset here and still holds that address afterwards.
        FreeSubtreeNode(head, *GetHeadSlot(head));
    }

    internal static unsafe TreeKeyValue** GetNodeKeyRef(TreeContainer3* tree, Block40Part45* _Pnode)
    {
        // GetNodeKey yields NodeValueSlot's address and ForwardKeyValue returns it unchanged, so
        // the result is the node's own key slot.
        TreeKeyValue** result = ForwardKeyValue(tree, GetNodeKey(_Pnode));
        return result;
    }

    internal static unsafe Block40Part45** GetRootSlot(TreeContainer3* tree)
    {
        // The root slot is the parent link of the head node, which is found through the head
        // pointer stored at the container's start.
        Block40Part45** result = GetParentLinkSlot(*GetHeadPointerSlot((WideBlock27*)tree));
        return result;
    }

    internal static unsafe Block40Part45** GetRightmostSlot(TreeContainer3* tree)
    {
        // The head node's RightLink slot. DecrementNode follows the same link when it steps back
        // from end.
        Block40Part45** result = GetRightChildSlot(*GetHeadPointerSlot((WideBlock27*)tree));
        return result;
    }

    internal static unsafe Block40Part45** GetLeftSlot(TreeContainer3* tree)
    {
        // The head node's offset-0 link, which GetBeginIterator uses as the first position.
        Block40Part45** result = GetLeftChildSlot(*GetHeadPointerSlot((WideBlock27*)tree));
        return result;
    }

    /// <summary>
    /// Frees a whole subtree. It recurses down the RightLink links and loops along the parent-link
    /// slots, so the recursion depth follows only one side of the tree.
    /// </summary>
    internal static unsafe void EraseSubtree(TreeContainer3* tree, Block40Part45* _Rootnode)
    {
        // Order for a node N with children L and R: the recursive call frees all of R's subtree, L
        // is saved in node, then N's key and 40-byte block are released and the loop continues at
        // L. L is saved first because the link lives inside N's block.
        Block40Part45* node = _Rootnode;
        while (*GetIsNilFlag(node) == 0)
        {
            EraseSubtree(tree, *GetRightChildSlot(node));
            node = *GetLeftChildSlot(node);
            // For this tree DeallocateKeyBlock ends in NoOpDeallocate, whose body is empty, so
            // erasing runs no cleanup on the stored LayersSets pointer.
            DeallocateKeyBlock(GetNodeAllocator((WideBlock27*)tree), ForwardKeyPointer(GetNodeKey(_Rootnode)));
            // A count of 1 releases exactly one 40-byte block, matching how AllocateNodes obtains
            // nodes.
            DeallocateNodes(GetNodeAllocator((WideBlock27*)tree), _Rootnode, 1ul);
            _Rootnode = node;
        }
    }

    internal static unsafe TreeInsertResult2* EmplaceTreeNode(TreeContainer3* tree, TreeInsertResult2* insertResult, TreeKeyValue** _Keyval)
    {
        // InsertKeyCore fills insertResult, whose storage the caller supplies, and the same
        // pointer is returned.
        InsertKeyCore(tree, insertResult, _Keyval);
        TreeInsertResult2* result = insertResult;
        return result;
    }

    internal static unsafe NarrowBlock45* LowerBoundIterator(TreeContainer3* tree, NarrowBlock45* iterator, TreeKeyValue** _Keyval)
    {
        // LowerBoundSearch returns the head when no key is at least _Keyval, and the iterator then
        // equals the one GetEndIterator builds.
        InitIterator(iterator, LowerBoundSearch(tree, _Keyval), GetListHead((WideBlock27*)tree));
        NarrowBlock45* result = iterator;
        return result;
    }

    internal static unsafe TreeContainer3* BindTreeComparator(TreeContainer3* tree, TreeComparator* _Parg)
    {
        // InitTree receives the container address and the comparator, and the container pointer is
        // returned for chaining.
        InitTree((WideBlock27*)tree, _Parg);
        return tree;
    }

    /// <summary>
    /// The comparator argument is not read: keys are ordered by the unsigned 64-bit value at each
    /// key slot. For example 0x10 is less than 0xFFFF000000000000 here, while a signed comparison
    /// would put them the other way round.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessThanKeys(TreeComparator* comparator, TreeKeyValue** _Left, TreeKeyValue** _Right)
    {
        bool result = (ulong)(*(long*)_Left) < (ulong)(*(long*)_Right);
        return result;
    }

    internal static unsafe EightByteRecord29* InitNodeIterator(EightByteRecord29* iterator, Block40Part45* _Pnode, SixteenByteRecord45* _Plist)
    {
        *(Block40Part45**)iterator = _Pnode;
        // The node pointer is written first, at offset 0, where IteratorsEqual, IncrementNode and
        // GetIteratorValuePtr read it. InitIteratorBase then receives the same iterator with the
        // list head.
        InitIteratorBase((_Iterator_base0*)iterator, (void*)_Plist);
        return iterator;
    }

    internal static unsafe NativeBlock017* AsBaseView(NativeBlock107* holder)
    {
        // These view helpers are plain casts with no offset, so the holder, base view, comparator
        // and list head all name the same bytes.
        NativeBlock017* result = (NativeBlock017*)holder;
        return result;
    }

    internal static unsafe TreeComparator* AsComparatorView(NativeBlock107* holder)
    {
        TreeComparator* result = (TreeComparator*)holder;
        return result;
    }

    internal static unsafe SixteenByteRecord45* AsListHeadPointer(NativeBlock017* baseView)
    {
        SixteenByteRecord45* result = (SixteenByteRecord45*)baseView;
        return result;
    }

    internal static unsafe Block40Part45* FindLeftmostNode(Block40Part45* _Pnode)
    {
        // Follows offset-0 links until the next one has its nil flag set and returns the last real
        // node. A node whose offset-0 link is already nil is returned as it is.
        while (*IsNilFlag(*GetNodeLinkBase(_Pnode)) == 0)
        {
            _Pnode = *GetNodeLinkBase(_Pnode);
        }

        Block40Part45* result = _Pnode;
        return result;
    }

    internal static unsafe void DeallocateNodes(TreeNodeAllocator2* allocator, Block40Part45* _Ptr, ulong _Count)
    {
        // Passes the same count on to DeallocateNodeBlock. The allocator pointer is only cast
        // along the way.
        DeallocateNodeBlock((TreeAllocatorTraits*)allocator, _Ptr, _Count);
    }

    internal static unsafe Block40Part45** GetHeadPointerSlot(WideBlock27* head)
    {
        // Reaches the same address as GetHeadSlot through the CastHolderToBase and
        // CastBaseToListHead casts.
        Block40Part45** result = (Block40Part45**)GetHeadPointerAddress(head);
        return result;
    }

    internal static unsafe SixteenByteRecord45* GetHeadPointerAddress(WideBlock27* head)
    {
        SixteenByteRecord45* result = CastBaseToListHead(CastHolderToBase((NativeBlock107*)head));
        return result;
    }

    internal static unsafe TreeNodeAllocator2* GetNodeAllocator(WideBlock27* head)
    {
        // The allocator view is also the container address. The layers allocate and deallocate
        // helpers only pass it on and never read from it.
        TreeNodeAllocator2* result = CastBaseToAllocator(AsBaseView((NativeBlock107*)head));
        return result;
    }

    internal static unsafe void FreeSubtreeNode(WideBlock27* head, Block40Part45* _Pnode)
    {
        // Each link-slot call ends in NoOpDeallocateNodes, whose body is empty, so only the final
        // DeallocateNodes call releases memory.
        DeallocateNodeSlot(GetNodeAllocator(head), ForwardNodeSlot(GetLeftChildSlot(_Pnode)));
        DeallocateNodeSlot(GetNodeAllocator(head), ForwardNodeSlot(GetParentLinkSlot(_Pnode)));
        DeallocateNodeSlot(GetNodeAllocator(head), ForwardNodeSlot(GetRightChildSlot(_Pnode)));
        DeallocateNodes(GetNodeAllocator(head), _Pnode, 1ul);
    }

    internal static unsafe TreeKeyValue** GetNodeKey(Block40Part45* _Pnode)
    {
        // Every key access in this tree goes through NodeValueSlot, wherever that places the key
        // inside the 40-byte node.
        TreeKeyValue** result = NodeValueSlot(_Pnode);
        return result;
    }

    internal static unsafe Block40Part45** GetRightChildSlot(Block40Part45* _Pnode)
    {
        Block40Part45** result = RightLink(_Pnode);
        return result;
    }

    internal static unsafe Block40Part45** GetParentLinkSlot(Block40Part45* _Pnode)
    {
        Block40Part45** result = ParentLink(_Pnode);
        return result;
    }

    internal static unsafe Block40Part45** GetLeftChildSlot(Block40Part45* _Pnode)
    {
        // GetNodeLinkBase is the node's own address, so the left link occupies the first 8 bytes
        // of each node.
        Block40Part45** result = GetNodeLinkBase(_Pnode);
        return result;
    }

    internal static unsafe sbyte* GetIsNilFlag(Block40Part45* _Pnode)
    {
        sbyte* result = IsNilFlag(_Pnode);
        return result;
    }

    internal static unsafe TreeKeyValue** ForwardKeyValue(TreeContainer3* tree, TreeKeyValue** _Val)
    {
        // ForwardValue returns its argument, so this is the identity on the key slot address, and
        // the container argument is not used.
        TreeKeyValue** result = ForwardValue(_Val);
        return result;
    }

    internal static unsafe NativeBlock017* CastHolderToBase(NativeBlock107* holder)
    {
        NativeBlock017* result = (NativeBlock017*)holder;
        return result;
    }

    internal static unsafe SixteenByteRecord45* CastBaseToListHead(NativeBlock017* baseView)
    {
        SixteenByteRecord45* result = (SixteenByteRecord45*)baseView;
        return result;
    }

    internal static unsafe TreeNodeAllocator2* CastBaseToAllocator(NativeBlock017* baseView)
    {
        TreeNodeAllocator2* result = (TreeNodeAllocator2*)baseView;
        return result;
    }

    internal static unsafe Block40Part45** GetNodeLinkBase(Block40Part45* _Pnode)
    {
        // Casting the node to a slot pointer gives offset 0, the link that FindLeftmostNode and
        // the begin slot follow.
        Block40Part45** result = (Block40Part45**)_Pnode;
        return result;
    }

    /// <summary>
    /// Returns _Count blocks of 40 bytes each. One node gives DeallocateCounted(p, 1, 40), which is 40 bytes. The
    /// count and size must match those given to AllocateCounted.
    /// </summary>
    internal static unsafe void DeallocateNodeBlock(TreeAllocatorTraits* allocator, Block40Part45* _Ptr, ulong _Count)
    {
        // The size is fixed at 40, so releasing 3 nodes hands DeallocateCounted a count of 3 and a
        // size of 40, which is 120 bytes.
        DeallocateCounted((void*)_Ptr, _Count, 40ul);
    }

    /// <summary>
    /// Overwrites the head slot with the node BuyHeadNode returns. Any earlier head is not freed
    /// here, and DestroyHead is the release that matches it.
    /// </summary>
    internal static unsafe void ResetHeadSentinel(WideBlock27* head)
    {
        *GetHeadSlot(head) = BuyHeadNode(head);
    }

    internal static unsafe Block40Part45* LocateMinimum(Block40Part45* _Pnode)
    {
        // LowerBoundSearch sends smaller keys through offset 0, so following that side gives the
        // smallest key of the subtree rooted at _Pnode.
        Block40Part45* result = FindLeftmostNode(_Pnode);
        return result;
    }

    internal static unsafe Block40Part45* LocateMaximum(Block40Part45* _Pnode)
    {
        // Following RightLink gives the largest key of the subtree rooted at _Pnode.
        Block40Part45* result = FindRightmostNode(_Pnode);
        return result;
    }

    internal static unsafe sbyte* GetColorFlagAlt(Block40Part45* _Pnode)
    {
        // Returns the address of the node's color byte from ColorFlag; nothing shown here reads or
        // writes that byte.
        sbyte* result = ColorFlag(_Pnode);
        return result;
    }

    internal static unsafe TreeKeyValue** ForwardValue(TreeKeyValue** _Val)
    {
        TreeKeyValue** result = _Val;
        return result;
    }

    /// <summary>
    /// Walks RightLink links until the next node has its nil flag set. This is the mirror of
    /// FindLeftmostNode, and DecrementNode uses it.
    /// </summary>
    internal static unsafe Block40Part45* FindRightmostNode(Block40Part45* _Pnode)
    {
        // Example: starting at 20, whose right child 30 has a nil right link, the loop moves once
        // to 30 and returns it. A node whose right link is nil returns itself.
        while (*IsNilFlag(*RightLink(_Pnode)) == 0)
        {
            _Pnode = *RightLink(_Pnode);
        }

        Block40Part45* result = _Pnode;
        return result;
    }

    internal static unsafe Block40Part45* AllocateNodes(TreeNodeAllocator2* allocator, ulong _Count)
    {
        // The allocator pointer is only cast; AllocateNodeBlock does the work.
        Block40Part45* result = AllocateNodeBlock((TreeAllocatorTraits*)allocator, _Count);
        return result;
    }

    internal static unsafe Block40Part45* AllocateNodeBlock(TreeAllocatorTraits* allocator, ulong _Count)
    {
        // Each node takes 40 bytes, the same size DeallocateNodeBlock releases. The true argument
        // goes to AllocateCounted as is.
        Block40Part45* result = (Block40Part45*)AllocateCounted(_Count, 40ul, true);
        return result;
    }

    /// <summary>
    /// Passes false and a default NilTag to InsertNodeAt. The result is written into insertResult, which is
    /// also returned.
    /// </summary>
    internal static unsafe TreeEmplaceResult* InsertValueHint(TreeContainer3* tree, TreeEmplaceResult* insertResult, TreeKeyValue** _Val)
    {
        NilTag tag = new NilTag();
        InsertNodeAt(tree, insertResult, false, _Val, tag);
        TreeEmplaceResult* result = insertResult;
        return result;
    }

    internal static unsafe TreeKeyValue** ForwardKeyPointer(TreeKeyValue** _Val)
    {
        TreeKeyValue** result = _Val;
        return result;
    }

    internal static unsafe void DeallocateKeyBlock(TreeNodeAllocator2* allocator, TreeKeyValue** _Ptr)
    {
        // DeallocateSlot ends in NoOpDeallocate, so this call frees nothing. The key slot lies
        // inside the node block that DeallocateNodes releases.
        DeallocateSlot((TreeAllocatorTraits*)allocator, _Ptr);
    }

    internal static unsafe Block40Part45* LowerBoundSearch(TreeContainer3* tree, TreeKeyValue** _Keyval)
    {
        // The search starts at the root and keeps the head as its fallback answer, so a key larger
        // than every stored key yields the head, the end position.
        Block40Part45* node = *GetRootSlot(tree);
        Block40Part45* bound = *GetHeadPointerSlot((WideBlock27*)tree);
        while (*GetIsNilFlag(node) == 0)
        {
            // When the node's key is less, the search moves along the RightLink link. Otherwise the
            // node becomes the new candidate and the search continues through the parent-link
            // slot.
            if (KeyLess(tree, GetNodeKeyRef(tree, node), _Keyval))
            {
                node = *GetRightChildSlot(node);
            }
            else
            {
                // Example with keys 10, 20 and 30 rooted at 20, searching for 15: 20 is not less,
                // so bound becomes 20 and the search moves to 10. 10 is less, so it moves right,
                // meets a nil node and stops, returning 20, the first key not less than 15.
                bound = node;
                node = *GetLeftChildSlot(node);
            }
        }

        // An equal key is not less than _Keyval, so an exact match is taken as bound and returned.
        Block40Part45* result = bound;
        return result;
    }

    internal static unsafe Block40Part45** ForwardNodeSlot(Block40Part45** _Val)
    {
        Block40Part45** result = _Val;
        return result;
    }

    internal static unsafe void DeallocateNodeSlot(TreeNodeAllocator2* allocator, Block40Part45** _Ptr)
    {
        DeallocateNodeSlotArr((TreeAllocatorTraits*)allocator, _Ptr);
    }

    internal static unsafe NativeBlock107* ConstructPairBase(NativeBlock107* pair, _One_then_variadic_args_t oneTag, TreeComparator* _Val1, _Zero_then_variadic_args_t* zeroTag)
    {
        // The result of ForwardArg is discarded, so _Val1 is not stored. Only the head setup below
        // writes to pair, using the tag read through IdentityZeroTag.
        ForwardArg(_Val1);
        InitHeadSentinel((NativeBlock017*)pair, *IdentityZeroTag(zeroTag));
        return pair;
    }

    internal static unsafe void ConstructNodeAt(TreeNodeAllocator2* allocator, Block40Part45** _Ptr, Block40Part45** source)
    {
        // AllocateNodeAt copies the source link into _Ptr through AllocateNodeCopy.
        AllocateNodeAt((TreeAllocatorTraits*)allocator, _Ptr, ForwardNodeSlotArg(source));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool KeyLess(TreeContainer3* tree, TreeKeyValue** _Left, TreeKeyValue** _Right)
    {
        // The comparator is taken from the container's own address, but LessThanKeys ignores it
        // and compares raw unsigned values.
        bool result = LessThanKeys(GetComparator((WideBlock27*)tree), _Left, _Right);
        return result;
    }

    internal static unsafe TreeComparator* GetComparator(WideBlock27* head)
    {
        TreeComparator* result = CastToComparator((NativeBlock107*)head);
        return result;
    }

    internal static unsafe TreeComparator* CastToComparator(NativeBlock107* holder)
    {
        TreeComparator* result = (TreeComparator*)holder;
        return result;
    }

    internal static unsafe void DeallocateSlot(TreeAllocatorTraits* _Al, TreeKeyValue** _Ptr)
    {
        // NoOpDeallocate has an empty body, so key slots of this tree get no cleanup through this
        // path.
        NoOpDeallocate(_Al, _Ptr);
    }

    internal static unsafe void DeallocateNodeSlotArr(TreeAllocatorTraits* _Al, Block40Part45** _Ptr)
    {
        NoOpDeallocateNodes(_Al, _Ptr);
    }

    internal static unsafe TreeComparator* ForwardArg(TreeComparator* _Arg)
    {
        TreeComparator* result = _Arg;
        return result;
    }

    /// <summary>
    /// Same two-step head setup as the line-style version. The allocator view is handled first,
    /// then InitTreeData runs on the list view of the same address.
    /// </summary>
    internal static unsafe NativeBlock017* InitHeadSentinel(NativeBlock017* baseView, _Zero_then_variadic_args_t zeroTag)
    {
        // ReleaseAllocatorBase only passes the pointer to ForwardAllocator and returns it, so this
        // step writes nothing.
        ReleaseAllocatorBase((TreeNodeAllocator2*)baseView);
        // InitTreeData gets the same address viewed as a list head, which is where the head slot
        // lives.
        InitTreeData((SixteenByteRecord45*)baseView);
        return baseView;
    }

    internal static unsafe Block40Part45** ForwardNodeSlotArg(Block40Part45** _Arg)
    {
        Block40Part45** result = _Arg;
        return result;
    }

    internal static unsafe void AllocateNodeAt(TreeAllocatorTraits* _Al, Block40Part45** _Ptr, Block40Part45** source)
    {
        // ForwardNodeSlotArg returns its argument, so the source slot reaches AllocateNodeCopy
        // unchanged.
        AllocateNodeCopy(_Al, _Ptr, ForwardNodeSlotArg(source));
    }

    internal static unsafe NarrowBlock45* StepBackIterator(NarrowBlock45* iterator)
    {
        // Moves the iterator in place to the previous node in key order; from end it reaches the
        // last element.
        DecrementNode((EightByteRecord29*)iterator);
        NarrowBlock45* result = iterator;
        return result;
    }

    internal static unsafe TreeNodeAllocator2* ReleaseAllocatorBase(TreeNodeAllocator2* allocator)
    {
        // ForwardAllocator returns its argument and that result is ignored, so the call has no
        // effect beyond returning allocator.
        ForwardAllocator((TreeAllocatorTraits*)allocator);
        return allocator;
    }

    /// <summary>
    /// The body is empty, so a call changes no field of the tree.
    /// </summary>
    internal static unsafe void NoOpTreeReset(TreeContainer3* tree, NilTag tag)
    {
    }

    /// <summary>
    /// These are the same cases as IncrementNode with the sides swapped. A real offset-0 child
    /// leads to the rightmost node of that subtree; otherwise the loop climbs.
    /// </summary>
    internal static unsafe EightByteRecord29* DecrementNode(EightByteRecord29* iterator)
    {
        Block40Part45** current = (Block40Part45**)iterator;
        // From the head/end position (nil flag set), stepping back takes the node that the head's
        // RightLink link holds.
        if (*IsNilFlag(*current) != 0)
        {
            *current = *RightLink(*current);
        }
        else if (*IsNilFlag(*GetNodeLinkBase(*current)) == 0)
        {
            *current = FindRightmostNode(*GetNodeLinkBase(*current));
        }
        else
        {
            // Example with root 20, left 10 and right 30. From 30 the offset-0 link is nil and 20
            // does not hold 30 at offset 0, so the step lands on 20. From 20 the offset-0 child 10
            // is real, and FindRightmostNode returns 10.
            Block40Part45* parent;
            // Climbs through ParentLink links while the current node is the GetNodeLinkBase child of its
            // parent.
            while (true)
            {
                parent = *ParentLink(*current);
                if (*IsNilFlag(parent) != 0 || *current != *GetNodeLinkBase(parent))
                {
                    break;
                }

                *current = parent;
            }

            // The climb only moves current to parents whose nil flag is clear, so this test passes
            // and current takes the parent. Stepping back from 10, the smallest key, the climb
            // reaches 20, then stops at a nil parent, and the iterator lands on that nil node.
            if (*IsNilFlag(*current) == 0)
            {
                *current = parent;
            }
        }

        EightByteRecord29* result = iterator;
        return result;
    }

    internal static unsafe TreeAllocatorTraits* ForwardAllocator(TreeAllocatorTraits* allocator)
    {
        return allocator;
    }

    internal static unsafe TreeKeyValue** ForwardKeySlot(TreeKeyValue** _Arg)
    {
        TreeKeyValue** result = _Arg;
        return result;
    }

    /// <summary>
    /// The body is empty; the key slot is left as it is.
    /// </summary>
    internal static unsafe void NoOpDeallocate(TreeAllocatorTraits* allocator, TreeKeyValue** _Ptr)
    {
    }

    internal static unsafe NarrowBlock45* ForwardIterator(NarrowBlock45* _Arg)
    {
        NarrowBlock45* result = _Arg;
        return result;
    }

    internal static unsafe void NoOpDeallocateNodes(TreeAllocatorTraits* allocator, Block40Part45** _Ptr)
    {
    }

    internal static unsafe void AllocateNodeCopy(TreeAllocatorTraits* allocator, Block40Part45** _Ptr, Block40Part45** source)
    {
        // PlacementNew is asked for 8 bytes, one pointer, at _Ptr. A null return skips the copy;
        // otherwise the pointer held in source is written there.
        Block40Part45** slot = (Block40Part45**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null)
        {
            *slot = *ForwardNodeSlotArg(source);
        }
    }

    internal static unsafe ulong GetMaxSize(TreeContainer3* tree)
    {
        NilTag tag = new NilTag();
        // The NilTag carries no data and the allocator view is the container address, so the
        // answer comes straight from GetMaxNodeCount.
        ulong result = GetMaxSizeFromAllocator(CastToAllocatorBase((WideBlock27*)tree), tag);
        return result;
    }

    internal static unsafe ulong GetMaxSizeFromAllocator(TreeNodeAllocator2* allocator, NilTag tag)
    {
        ulong result = GetAllocatorMaxSize((TreeAllocatorTraits*)allocator);
        return result;
    }

    internal static unsafe TreeNodeAllocator2* CastToAllocatorBase(WideBlock27* head)
    {
        TreeNodeAllocator2* result = CastBaseToAllocatorBase(CastHolderToBase((NativeBlock107*)head));
        return result;
    }

    internal static unsafe TreeNodeAllocator2* CastBaseToAllocatorBase(NativeBlock017* baseView)
    {
        TreeNodeAllocator2* result = (TreeNodeAllocator2*)baseView;
        return result;
    }

    internal static unsafe ulong GetAllocatorMaxSize(TreeAllocatorTraits* _Al)
    {
        ulong result = GetMaxNodeCount(_Al);
        return result;
    }

    internal static unsafe ulong GetMaxNodeCount(TreeAllocatorTraits* allocator)
    {
        // A fixed constant. The allocator argument is not read, so every tree reports the same
        // limit.
        ulong result = 0x666666666666666uL;
        return result;
    }

    internal static unsafe Block40Part45* CreateNodeWithKey(TreeContainer3* tree, NilTag tag, TreeKeyValue** _Val)
    {
        // BuyNode receives the container and the key slot unchanged through ForwardKeySlot; the
        // NilTag argument is not used.
        Block40Part45* result = BuyNode((WideBlock27*)tree, ForwardKeySlot(_Val));
        return result;
    }

    internal static unsafe NarrowBlock45* ForwardIteratorAlt(NarrowBlock45* _Arg)
    {
        NarrowBlock45* result = _Arg;
        return result;
    }

    internal static unsafe void FreeNodeTree(WideBlock27* head, Block40Part45* _Pnode)
    {
        // Same steps as FreeSubtreeNode: three link-slot calls that end in empty bodies, then the
        // 40-byte block is released.
        DeallocateNodeSlot(GetNodeAllocator(head), ForwardNodeSlot(GetLeftChildSlot(_Pnode)));
        DeallocateNodeSlot(GetNodeAllocator(head), ForwardNodeSlot(GetParentLinkSlot(_Pnode)));
        DeallocateNodeSlot(GetNodeAllocator(head), ForwardNodeSlot(GetRightChildSlot(_Pnode)));
        DeallocateNodes(GetNodeAllocator(head), _Pnode, 1ul);
    }

    internal static unsafe void AssignKeySlot(TreeNodeAllocator2* allocator, TreeKeyValue** _Ptr, TreeKeyValue** source)
    {
        // AssignKeySlot, AssignKeyPointer and AllocateKeySlot each pass the pointers on unchanged,
        // so the only real work is the 8-byte placement copy at the end of the chain.
        AssignKeyPointer((TreeAllocatorTraits*)allocator, _Ptr, ForwardKeySlot(source));
    }

    internal static unsafe void AssignKeyPointer(TreeAllocatorTraits* _Al, TreeKeyValue** _Ptr, TreeKeyValue** source)
    {
        AllocateKeySlot(_Al, _Ptr, ForwardKeySlot(source));
    }

    internal static unsafe void AllocateKeySlot(TreeAllocatorTraits* allocator, TreeKeyValue** _Ptr, TreeKeyValue** source)
    {
        // When PlacementNew returns non-null, the key pointer held in source is copied into _Ptr;
        // the object it points to is not touched here.
        TreeKeyValue** slot = (TreeKeyValue**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null)
        {
            *slot = *ForwardKeySlot(source);
        }
    }

    /// <summary>
    /// Works like WrapLayersSets but for a LineStyle pointer, and builds a new wrapper on each
    /// call.
    /// </summary>
    internal static unsafe ZENVANIX.LineStyle WrapLineStyle(PRILENOR.LineStyle* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.LineStyle result = null;
        result = new ZENVANIX.LineStyle(pObj, bXApp);
        ZENVANIX.LineStyle value = result;
        return value;
    }

    /// <summary>
    /// Returns true exactly when LineIteratorsEqual finds different node pointers in the first 8
    /// bytes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LineIteratorsDiffer(NarrowBlock46* iterator, NarrowBlock46* _Right)
    {
        bool result = !LineIteratorsEqual(iterator, _Right);
        return result;
    }

    /// <summary>
    /// Steps the line iterator in place through AdvanceLineIterator and returns the same pointer.
    /// </summary>
    internal static unsafe NarrowBlock46* AdvanceLineIteratorRef(NarrowBlock46* iterator)
    {
        AdvanceLineIterator((EightByteRecord30*)iterator);
        NarrowBlock46* result = iterator;
        return result;
    }

    /// <summary>
    /// Reads the iterator's first 8 bytes as the node pointer and returns the address of that
    /// node's key via NodeValueSlot.
    /// </summary>
    internal static unsafe LineTreeKeyValue** GetLineKeyPointer(NarrowBlock46* iterator)
    {
        LineTreeKeyValue** result = NodeValueSlot(*(Block40Part46**)iterator);
        return result;
    }

    /// <summary>
    /// Line-style counterpart of ClearTree. Its nodes are freed before the head slots are reset,
    /// and the count field reached through SizeSlot is zeroed last.
    /// </summary>
    internal static unsafe void ClearLineTree(LineTreeContainer* tree)
    {
        // The root is read from the head node's parent link. Reading it after the resets below
        // would give the head, and nothing would be freed.
        EraseLineSubtree(tree, *GetLineRootSlot(tree));
        *GetLineRootSlot(tree) = *GetLineHeadSlot((WideBlock28*)tree);
        *GetLineLeftSlot(tree) = *GetLineHeadSlot((WideBlock28*)tree);
        *GetLineRightmostSlot(tree) = *GetLineHeadSlot((WideBlock28*)tree);
        *(long*)SizeSlot((WideBlock28*)tree) = 0L;
    }

    internal static unsafe ulong GetLineTreeSize(LineTreeContainer* tree)
    {
        // Uses the same bitwise reinterpretation as GetTreeSize, so the field ClearLineTree zeroes
        // reads as 0ul.
        ulong result = (ulong)(*(long*)SizeSlot((WideBlock28*)tree));
        return result;
    }

    /// <summary>
    /// The begin position comes from GetLineLeftSlot, the head node's left link.
    /// GetLineEndIterator below uses the head node held in the line head slot.
    /// </summary>
    internal static unsafe NarrowBlock46* GetLineBeginIterator(LineTreeContainer* tree, NarrowBlock46* iterator)
    {
        // After ClearLineTree the head's left link holds the head, so on an empty tree begin
        // equals end.
        InitLineIterator(iterator, *GetLineLeftSlot(tree), GetLineListHead((WideBlock28*)tree));
        NarrowBlock46* result = iterator;
        return result;
    }

    internal static unsafe NarrowBlock46* GetLineEndIterator(LineTreeContainer* tree, NarrowBlock46* iterator)
    {
        // End is the head node, and AdvanceLineIterator leaves it unchanged once reached.
        InitLineIterator(iterator, *GetLineHeadSlot((WideBlock28*)tree), GetLineListHead((WideBlock28*)tree));
        NarrowBlock46* result = iterator;
        return result;
    }

    /// <summary>
    /// Reads the slot's first 8 bytes as a LineStyle pointer; GetLineNodePointerAlt performs the
    /// identical read.
    /// </summary>
    internal static unsafe PRILENOR.LineStyle* GetLineNodePointer(LineTreeKeyValue* slot)
    {
        PRILENOR.LineStyle* result = *(PRILENOR.LineStyle**)slot;
        return result;
    }

    internal static unsafe PRILENOR.LineStyle* GetLineNodePointerAlt(LineTreeKeyValue* slot)
    {
        PRILENOR.LineStyle* result = *(PRILENOR.LineStyle**)slot;
        return result;
    }

    /// <summary>
    /// The slot is zeroed after ReleaseComSlot, so it never keeps a released object pointer.
    /// </summary>
    internal static unsafe void ReleaseLineNodeSlot(LineTreeKeyValue* slot)
    {
        // ReleaseComSlot sees the stored pointer before the zeroing that follows.
        ReleaseComSlot(slot);
        *(long*)slot = 0L;
    }

    /// <summary>
    /// A null IP is ignored, and the slot keeps its previous pointer.
    /// </summary>
    internal static unsafe void AssignLineNodeSlot(LineTreeKeyValue* slot, PRILENOR.LineStyle* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.LineStyle**)slot = IP;
        }
    }

    /// <summary>
    /// The body is empty; the slot keeps its pointer.
    /// </summary>
    internal static unsafe void ClearLineNodeSlotNoOp(LineTreeKeyValue* slot)
    {
    }

    /// <summary>
    /// Returns the raw node pointer stored at offset 0 of the line iterator.
    /// </summary>
    internal static unsafe Block40Part46* GetLineIteratorNodeHandle(EightByteRecord30* iterator)
    {
        Block40Part46* result = *(Block40Part46**)iterator;
        return result;
    }

    /// <summary>
    /// Forward step for line-style iterators, with the same rules as IncrementNode. Positions whose
    /// IsNilFlag flag is set stay where they are.
    /// </summary>
    internal static unsafe EightByteRecord30* AdvanceLineIterator(EightByteRecord30* iterator)
    {
        // Example with root 20, left 10 and right 30. From 10 the right link is nil and 10 is not
        // its parent's right child, so the step lands on 20. From 20 the right child 30 is real,
        // and FindLineLeftmostNode returns 30.
        Block40Part46** current = (Block40Part46**)iterator;
        if (*IsNilFlag(*current) == 0)
        {
            if (*IsNilFlag(*RightLink(*current)) == 0)
            {
                *current = FindLineLeftmostNode(*RightLink(*current));
            }
            else
            {
                Block40Part46* parent;
                while (true)
                {
                    // The nil test short-circuits first, so a nil parent ends the climb before its
                    // RightLink is read.
                    parent = *ParentLink(*current);
                    if (*IsNilFlag(parent) != 0 || *current != *RightLink(parent))
                    {
                        break;
                    }

                    *current = parent;
                }

                *current = parent;
            }
        }

        EightByteRecord30* result = iterator;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LineIteratorsEqual(NarrowBlock46* iterator, NarrowBlock46* _Right)
    {
        // Only the node pointer in the first 8 bytes is compared.
        bool result = *(long*)iterator == *(long*)_Right;
        return result;
    }

    internal static unsafe NarrowBlock46* InitLineIterator(NarrowBlock46* iterator, Block40Part46* _Pnode, SixteenByteRecord46* _Plist)
    {
        InitLineNodeIterator((EightByteRecord30*)iterator, _Pnode, _Plist);
        return iterator;
    }

    internal static unsafe Block40Part46** GetLineHeadSlot(WideBlock28* head)
    {
        // GetLineListHead only casts the address, so the line head slot is the container's first 8
        // bytes.
        Block40Part46** result = (Block40Part46**)GetLineListHead(head);
        return result;
    }

    internal static unsafe SixteenByteRecord46* GetLineListHead(WideBlock28* head)
    {
        SixteenByteRecord46* result = AsLineListHeadPointer(AsLineBaseView((NativeBlock108*)head));
        return result;
    }

    internal static unsafe LineTreeComparator* GetLineAllocatorBase(WideBlock28* head)
    {
        // This is the container's own address, so the line comparator view overlaps the head slot.
        LineTreeComparator* result = AsLineComparatorView((NativeBlock108*)head);
        return result;
    }

    internal static unsafe void FreeLineTree(WideBlock28* head)
    {
        // The head slot is not reset afterwards and still holds the released address.
        FreeLineSubtreeNode(head, *GetLineHeadSlot(head));
    }

    internal static unsafe LineTreeKeyValue** GetLineKeyRef(LineTreeContainer* tree, Block40Part46* _Pnode)
    {
        // GetLineNodeKey yields NodeValueSlot's address and LineKeyPointer returns it unchanged.
        LineTreeKeyValue** result = LineKeyPointer(tree, GetLineNodeKey(_Pnode));
        return result;
    }

    internal static unsafe Block40Part46** GetLineRootSlot(LineTreeContainer* tree)
    {
        // The root, rightmost and leftmost slots are the head node's parent, RightLink and
        // offset-0 links, reached through the head pointer at the container's start.
        Block40Part46** result = GetLineParentSlot(*GetLineHeadPointerSlot((WideBlock28*)tree));
        return result;
    }

    internal static unsafe Block40Part46** GetLineRightmostSlot(LineTreeContainer* tree)
    {
        Block40Part46** result = GetLineRightChildSlot(*GetLineHeadPointerSlot((WideBlock28*)tree));
        return result;
    }

    internal static unsafe Block40Part46** GetLineLeftSlot(LineTreeContainer* tree)
    {
        Block40Part46** result = GetLineLeftChildSlot(*GetLineHeadPointerSlot((WideBlock28*)tree));
        return result;
    }

    /// <summary>
    /// Frees a line-style subtree. It recurses on RightLink links and loops along link-base slots, and
    /// reads the next node before freeing the current one.
    /// </summary>
    internal static unsafe void EraseLineSubtree(LineTreeContainer* tree, Block40Part46* _Rootnode)
    {
        // Example with root 20 and children 10 and 30: the call erases 30's subtree recursively,
        // saves 10, frees 20's key and block, then repeats with 10, ending when the saved link is
        // nil.
        Block40Part46* node = _Rootnode;
        while (*GetLineIsNilFlag(node) == 0)
        {
            EraseLineSubtree(tree, *GetLineRightChildSlot(node));
            node = *GetLineLeftChildSlot(node);
            // The key slot goes through DestroyValue before the node's 40 bytes are released, so
            // that cleanup runs while the block still holds the key.
            DeallocateLineKeySlot(GetLineNodeAllocator((WideBlock28*)tree), ForwardLineKeyPtr(GetLineNodeKey(_Rootnode)));
            DeallocateLineNodes(GetLineNodeAllocator((WideBlock28*)tree), _Rootnode, 1ul);
            _Rootnode = node;
        }
    }

    internal static unsafe RecordBlock001* EmplaceLineNode(LineTreeContainer* tree, RecordBlock001* insertResult, LineTreeKeyValue** _Keyval)
    {
        // Makes the same InsertKeyCore call as EmplaceTreeNode, here with a caller-owned
        // RecordBlock001 result.
        InsertKeyCore(tree, insertResult, _Keyval);
        RecordBlock001* result = insertResult;
        return result;
    }

    internal static unsafe NarrowBlock46* LineLowerBoundIterator(LineTreeContainer* tree, NarrowBlock46* iterator, LineTreeKeyValue** _Keyval)
    {
        // A head result from LineLowerBoundSearch means no key is at least _Keyval, which gives
        // the end position.
        InitLineIterator(iterator, LineLowerBoundSearch(tree, _Keyval), GetLineListHead((WideBlock28*)tree));
        NarrowBlock46* result = iterator;
        return result;
    }

    internal static unsafe LineTreeContainer* BindLineComparator(LineTreeContainer* tree, LineTreeComparator* _Parg)
    {
        InitTree((WideBlock28*)tree, _Parg);
        return tree;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LineKeyLess(LineTreeComparator* comparator, LineTreeKeyValue** _Left, LineTreeKeyValue** _Right)
    {
        // Ignores the comparator and orders keys by unsigned 64-bit value, so 1 sorts before
        // 0x8000000000000000 even though the latter is negative when read as signed.
        bool result = (ulong)(*(long*)_Left) < (ulong)(*(long*)_Right);
        return result;
    }

    internal static unsafe EightByteRecord30* InitLineNodeIterator(EightByteRecord30* iterator, Block40Part46* _Pnode, SixteenByteRecord46* _Plist)
    {
        *(Block40Part46**)iterator = _Pnode;
        // The node pointer goes to offset 0 first; InitIteratorBase then receives the iterator and
        // the list head.
        InitIteratorBase((_Iterator_base0*)iterator, (void*)_Plist);
        return iterator;
    }

    internal static unsafe NativeBlock018* AsLineBaseView(NativeBlock108* holder)
    {
        // Like the other line view helpers, this is a plain cast, so holder, base view and list
        // head share one address.
        NativeBlock018* result = (NativeBlock018*)holder;
        return result;
    }

    internal static unsafe LineTreeComparator* AsLineComparatorView(NativeBlock108* holder)
    {
        LineTreeComparator* result = (LineTreeComparator*)holder;
        return result;
    }

    internal static unsafe SixteenByteRecord46* AsLineListHeadPointer(NativeBlock018* baseView)
    {
        SixteenByteRecord46* result = (SixteenByteRecord46*)baseView;
        return result;
    }

    internal static unsafe Block40Part46* FindLineLeftmostNode(Block40Part46* _Pnode)
    {
        // Follows offset-0 links down to the smallest key of the subtree, returning the argument
        // itself when its offset-0 link is already nil.
        while (*IsNilFlag(*GetLineNodeLinkBase(_Pnode)) == 0)
        {
            _Pnode = *GetLineNodeLinkBase(_Pnode);
        }

        Block40Part46* result = _Pnode;
        return result;
    }

    internal static unsafe void DeallocateLineNodes(LineTreeNodeAllocator* allocator, Block40Part46* _Ptr, ulong _Count)
    {
        // Passes the count on unchanged to the fixed 40-byte release.
        DeallocateLineNodeBlock((LineTreeAllocatorTraits*)allocator, _Ptr, _Count);
    }

    internal static unsafe Block40Part46** GetLineHeadPointerSlot(WideBlock28* head)
    {
        // Reaches the same address as GetLineHeadSlot through a different chain of casts.
        Block40Part46** result = (Block40Part46**)GetLineHeadPointerAddress(head);
        return result;
    }

    internal static unsafe SixteenByteRecord46* GetLineHeadPointerAddress(WideBlock28* head)
    {
        SixteenByteRecord46* result = CastLineBaseToList(CastLineHolderToBase((NativeBlock108*)head));
        return result;
    }

    internal static unsafe LineTreeNodeAllocator* GetLineNodeAllocator(WideBlock28* head)
    {
        // CastLineListToHead only casts, so the line allocator view is also the container address.
        LineTreeNodeAllocator* result = CastLineListToHead(AsLineBaseView((NativeBlock108*)head));
        return result;
    }

    /// <summary>
    /// Releases the three link slots of the line head through DestroyLink before the 40-byte node block.
    /// </summary>
    internal static unsafe void FreeLineSubtreeNode(WideBlock28* head, Block40Part46* _Pnode)
    {
        DeallocateLineNodeSlot(GetLineNodeAllocator(head), ForwardLineNodeSlot(GetLineLeftChildSlot(_Pnode)));
        DeallocateLineNodeSlot(GetLineNodeAllocator(head), ForwardLineNodeSlot(GetLineParentSlot(_Pnode)));
        DeallocateLineNodeSlot(GetLineNodeAllocator(head), ForwardLineNodeSlot(GetLineRightChildSlot(_Pnode)));
        // The block is released after the three link slots, so DestroyLink works on them while
        // their memory is still valid.
        DeallocateLineNodes(GetLineNodeAllocator(head), _Pnode, 1ul);
    }

    internal static unsafe LineTreeKeyValue** GetLineNodeKey(Block40Part46* _Pnode)
    {
        LineTreeKeyValue** result = NodeValueSlot(_Pnode);
        return result;
    }

    internal static unsafe Block40Part46** GetLineRightChildSlot(Block40Part46* _Pnode)
    {
        Block40Part46** result = RightLink(_Pnode);
        return result;
    }

    internal static unsafe Block40Part46** GetLineParentSlot(Block40Part46* _Pnode)
    {
        Block40Part46** result = ParentLink(_Pnode);
        return result;
    }

    internal static unsafe Block40Part46** GetLineLeftChildSlot(Block40Part46* _Pnode)
    {
        // Offset 0 of the node, the line tree's left link.
        Block40Part46** result = GetLineNodeLinkBase(_Pnode);
        return result;
    }

    internal static unsafe sbyte* GetLineIsNilFlag(Block40Part46* _Pnode)
    {
        sbyte* result = IsNilFlag(_Pnode);
        return result;
    }

    internal static unsafe LineTreeKeyValue** LineKeyPointer(LineTreeContainer* tree, LineTreeKeyValue** _Val)
    {
        // Identity on the key slot address; the container argument is not used.
        LineTreeKeyValue** result = ForwardLineKey(_Val);
        return result;
    }

    internal static unsafe NativeBlock018* CastLineHolderToBase(NativeBlock108* holder)
    {
        NativeBlock018* result = (NativeBlock018*)holder;
        return result;
    }

    internal static unsafe SixteenByteRecord46* CastLineBaseToList(NativeBlock018* baseView)
    {
        SixteenByteRecord46* result = (SixteenByteRecord46*)baseView;
        return result;
    }

    internal static unsafe LineTreeNodeAllocator* CastLineListToHead(NativeBlock018* baseView)
    {
        LineTreeNodeAllocator* result = (LineTreeNodeAllocator*)baseView;
        return result;
    }

    internal static unsafe Block40Part46** GetLineNodeLinkBase(Block40Part46* _Pnode)
    {
        Block40Part46** result = (Block40Part46**)_Pnode;
        return result;
    }

    internal static unsafe void DeallocateLineNodeBlock(LineTreeAllocatorTraits* allocator, Block40Part46* _Ptr, ulong _Count)
    {
        // The size is fixed at 40 here as well, so a count of 2 releases 2 × 40 = 80 bytes.
        DeallocateCounted((void*)_Ptr, _Count, 40ul);
    }

    /// <summary>
    /// Stores a new head from BuyHeadNode in the line head slot. The earlier head is not freed
    /// here.
    /// </summary>
    internal static unsafe void ResetLineHeadValue(WideBlock28* head)
    {
        *GetLineHeadSlot(head) = BuyHeadNode(head);
    }

    internal static unsafe Block40Part46* FindLineMinNodeAlt(Block40Part46* _Pnode)
    {
        // Gives the smallest key of the subtree through FindLineLeftmostNode.
        Block40Part46* result = FindLineLeftmostNode(_Pnode);
        return result;
    }

    internal static unsafe Block40Part46* FindLineMaxNode(Block40Part46* _Pnode)
    {
        // Gives the largest key of the subtree through FindLineRightmostNode.
        Block40Part46* result = FindLineRightmostNode(_Pnode);
        return result;
    }

    internal static unsafe sbyte* GetLineColorFlagAlt(Block40Part46* _Pnode)
    {
        // Returns the address of the node's color byte from ColorFlag.
        sbyte* result = ColorFlag(_Pnode);
        return result;
    }

    internal static unsafe LineTreeKeyValue** ForwardLineKey(LineTreeKeyValue** _Val)
    {
        LineTreeKeyValue** result = _Val;
        return result;
    }

    /// <summary>
    /// Walks RightLink links until the next node is nil.
    /// </summary>
    internal static unsafe Block40Part46* FindLineRightmostNode(Block40Part46* _Pnode)
    {
        // Example: from 20, whose right child 30 has a nil right link, one step reaches 30, which
        // is returned.
        while (*IsNilFlag(*RightLink(_Pnode)) == 0)
        {
            _Pnode = *RightLink(_Pnode);
        }

        Block40Part46* result = _Pnode;
        return result;
    }

    internal static unsafe Block40Part46* AllocateLineNodesBlock(LineTreeNodeAllocator* allocator, ulong _Count)
    {
        // The allocator is only cast; AllocateLineBlock does the work.
        Block40Part46* result = AllocateLineBlock((LineTreeAllocatorTraits*)allocator, _Count);
        return result;
    }

    internal static unsafe Block40Part46* AllocateLineBlock(LineTreeAllocatorTraits* allocator, ulong _Count)
    {
        // Requests _Count blocks of 40 bytes, the size DeallocateLineNodeBlock releases, and
        // passes true on as AllocateCounted's third argument.
        Block40Part46* result = (Block40Part46*)AllocateCounted(_Count, 40ul, true);
        return result;
    }

    /// <summary>
    /// Passes false and a default NilTag to InsertNodeAt. The result is written into insertResult, which is
    /// also returned.
    /// </summary>
    internal static unsafe LineTreeEmplaceResult* InsertLineValueHint(LineTreeContainer* tree, LineTreeEmplaceResult* insertResult, LineTreeKeyValue** _Val)
    {
        NilTag tag = new NilTag();
        InsertNodeAt(tree, insertResult, false, _Val, tag);
        LineTreeEmplaceResult* result = insertResult;
        return result;
    }

    internal static unsafe LineTreeKeyValue** ForwardLineKeyPtr(LineTreeKeyValue** _Val)
    {
        LineTreeKeyValue** result = _Val;
        return result;
    }

    internal static unsafe void DeallocateLineKeySlot(LineTreeNodeAllocator* allocator, LineTreeKeyValue** _Ptr)
    {
        // Ends in DestroyValue with the key slot, where the layers tree's path ends in an empty
        // body.
        DeallocateLineKeyPtr((LineTreeAllocatorTraits*)allocator, _Ptr);
    }

    internal static unsafe Block40Part46* LineLowerBoundSearch(LineTreeContainer* tree, LineTreeKeyValue** _Keyval)
    {
        // Starts at the root with the head as the fallback answer, so a key above every stored key
        // yields end.
        Block40Part46* node = *GetLineRootSlot(tree);
        Block40Part46* bound = *GetLineHeadPointerSlot((WideBlock28*)tree);
        while (*GetLineIsNilFlag(node) == 0)
        {
            // A smaller key moves the search along RightLink. Otherwise the node is kept as the
            // candidate and the search continues along the link base.
            if (LineKeyLessCheck(tree, GetLineKeyRef(tree, node), _Keyval))
            {
                node = *GetLineRightChildSlot(node);
            }
            else
            {
                // Example with keys 10, 20 and 30 rooted at 20, searching for 30: 20 is less, so
                // the search goes right to 30. 30 is not less, so bound becomes 30; its offset-0
                // link is nil, and 30 is returned.
                bound = node;
                node = *GetLineLeftChildSlot(node);
            }
        }

        Block40Part46* result = bound;
        return result;
    }

    internal static unsafe Block40Part46** ForwardLineNodeSlot(Block40Part46** _Val)
    {
        Block40Part46** result = _Val;
        return result;
    }

    internal static unsafe void DeallocateLineNodeSlot(LineTreeNodeAllocator* allocator, Block40Part46** _Ptr)
    {
        // Ends in DestroyLink, where the layers tree's path ends in an empty body.
        DeallocateLineNodePtr((LineTreeAllocatorTraits*)allocator, _Ptr);
    }

    internal static unsafe NativeBlock108* ConstructLinePairBase(NativeBlock108* pair, _One_then_variadic_args_t oneTag, LineTreeComparator* _Val1, _Zero_then_variadic_args_t* zeroTag)
    {
        // ForwardLineArg's result is discarded, so _Val1 is not stored in pair.
        ForwardLineArg(_Val1);
        InitLineHeadSentinel((NativeBlock018*)pair, *IdentityZeroTag(zeroTag));
        return pair;
    }

    internal static unsafe void ConstructLineNodeAt(LineTreeNodeAllocator* allocator, Block40Part46** _Ptr, Block40Part46** source)
    {
        // ConstructNodeAt copies through AllocateNodeCopy, but this one calls ConstructLink with
        // the source passed through PassLink.
        ConstructLink((LineTreeAllocatorTraits*)allocator, _Ptr, PassLink(source));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LineKeyLessCheck(LineTreeContainer* tree, LineTreeKeyValue** _Left, LineTreeKeyValue** _Right)
    {
        // The comparator view is the container address, and LineKeyLess ignores it.
        bool result = LineKeyLess(GetLineComparator((WideBlock28*)tree), _Left, _Right);
        return result;
    }

    internal static unsafe LineTreeComparator* GetLineComparator(WideBlock28* head)
    {
        LineTreeComparator* result = CastLineToComparator((NativeBlock108*)head);
        return result;
    }

    internal static unsafe LineTreeComparator* CastLineToComparator(NativeBlock108* holder)
    {
        LineTreeComparator* result = (LineTreeComparator*)holder;
        return result;
    }

    internal static unsafe void DeallocateLineKeyPtr(LineTreeAllocatorTraits* _Al, LineTreeKeyValue** _Ptr)
    {
        DestroyValue(_Al, _Ptr);
    }

    internal static unsafe void DeallocateLineNodePtr(LineTreeAllocatorTraits* _Al, Block40Part46** _Ptr)
    {
        DestroyLink(_Al, _Ptr);
    }

    internal static unsafe LineTreeComparator* ForwardLineArg(LineTreeComparator* _Arg)
    {
        LineTreeComparator* result = _Arg;
        return result;
    }

    /// <summary>
    /// Prepares the line-style head by running ConstructAllocator on the allocator view and then InitTreeData on the list
    /// view of the same memory, in that order.
    /// </summary>
    internal static unsafe NativeBlock018* InitLineHeadSentinel(NativeBlock018* baseView, _Zero_then_variadic_args_t zeroTag)
    {
        // InitHeadSentinel's allocator step only passes the pointer on, but here
        // ConstructAllocator is called on the allocator view.
        ConstructAllocator((LineTreeNodeAllocator*)baseView);
        InitTreeData((SixteenByteRecord46*)baseView);
        return baseView;
    }
}
