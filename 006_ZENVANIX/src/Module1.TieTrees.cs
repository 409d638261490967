using System.Runtime.InteropServices;


internal partial class Module1
{
    /// <summary>
    /// Follows left links until the next left child is a nil node and returns the last real node it
    /// reached. For example, from a node A whose left child B has a nil left child, the loop moves
    /// once and returns B.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part74* FindLeftmost(NativeInterop.Block40Part74* _Pnode)
    {
        while (*NodeIsNilSlot(*GetLinkAt(_Pnode)) == 0)
            _Pnode = *GetLinkAt(_Pnode);
        NativeInterop.Block40Part74* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Frees _Count nodes by handing them to DeallocateBlock, which releases _Count × 40 bytes. The
    /// allocator pointer is only reinterpreted and is not read.
    /// </summary>
    internal static unsafe void ReleaseNodes(NativeInterop.TreeNodeAllocator3* self, NativeInterop.Block40Part74* _Ptr, ulong _Count)
    {
        DeallocateBlock((NativeInterop.AllocatorBase9*)self, _Ptr, _Count);
    }

    /// <summary>
    /// The head-node pointer is stored at the tree's own address, so the node view of the tree is
    /// reinterpreted as a slot holding a node pointer.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part74** GetHeadLink(NativeInterop.WideBlock56* self)
    {
        NativeInterop.Block40Part74** result = (NativeInterop.Block40Part74**)GetHeadNode(self);
        return result;
    }

    /// <summary>
    /// The chain WideBlock56 → TreeBaseHolder → NativeBlock046 → NodeBase changes only the pointer
    /// type, so the result is the tree's own address.
    /// </summary>
    internal static unsafe NativeInterop.NodeBase* GetHeadNode(NativeInterop.WideBlock56* self)
    {
        NativeInterop.NodeBase* result = AsNodeBase(AsTreeBase((NativeInterop.TreeBaseHolder*)self));
        return result;
    }

    /// <summary>
    /// The node allocator view is whatever GetSetBaseComparer returns for the tree base,
    /// reinterpreted as a TreeNodeAllocator3.
    /// </summary>
    internal static unsafe NativeInterop.TreeNodeAllocator3* GetAllocator(NativeInterop.WideBlock56* self)
    {
        NativeInterop.TreeNodeAllocator3* result = AsNodeAllocator(GetSetBaseComparer((NativeInterop.TreeBaseHolder*)self));
        return result;
    }

    /// <summary>
    /// Each link is passed to ReleaseLink, which ends in the empty DestroyLinkNoOp, so only the
    /// final ReleaseNodes call has an effect and frees the 40-byte block. The key slot is not
    /// touched here, and _Pnode must not be read afterwards.
    /// </summary>
    internal static unsafe void DestroyNodeLinks(NativeInterop.WideBlock56* self, NativeInterop.Block40Part74* _Pnode)
    {
        ReleaseLink(GetAllocator(self), PassThroughLink(GetLeftLink(_Pnode)));
        ReleaseLink(GetAllocator(self), PassThroughLink(GetParentLink(_Pnode)));
        ReleaseLink(GetAllocator(self), PassThroughLink(GetRightLink(_Pnode)));
        ReleaseNodes(GetAllocator(self), _Pnode, 1ul);
    }

    /// <summary>
    /// Returns the address of the key slot inside the node, not the key itself, so callers can read
    /// or overwrite the stored KeyRef pointer.
    /// </summary>
    internal static unsafe KeyRef** GetNodeValue(NativeInterop.Block40Part74* _Pnode)
    {
        KeyRef** result = NodeKeySlot(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part74** GetRightLink(NativeInterop.Block40Part74* _Pnode)
    {
        NativeInterop.Block40Part74** result = NodeRightSlot(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part74** GetParentLink(NativeInterop.Block40Part74* _Pnode)
    {
        NativeInterop.Block40Part74** result = NodeParentSlot(_Pnode);
        return result;
    }

    /// <summary>
    /// The left link is the node's first field, so reaching it needs only a reinterpretation of the
    /// node address through GetLinkAt.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part74** GetLeftLink(NativeInterop.Block40Part74* _Pnode)
    {
        NativeInterop.Block40Part74** result = GetLinkAt(_Pnode);
        return result;
    }

    /// <summary>
    /// A nonzero byte marks a nil node such as the head, and every walk in this file stops when it
    /// reads a nonzero value here.
    /// </summary>
    internal static unsafe sbyte* GetNilFlagPtr(NativeInterop.Block40Part74* _Pnode)
    {
        sbyte* result = NodeIsNilSlot(_Pnode);
        return result;
    }

    /// <summary>
    /// Returns _Val unchanged; the map pointer is not used.
    /// </summary>
    internal static unsafe KeyRef** GetKeyRef(NativeInterop.MapBase5* self, KeyRef** _Val)
    {
        KeyRef** result = PassThroughKeyRef(_Val);
        return result;
    }

    /// <summary>
    /// A plain cast: the tree base shares the holder's address.
    /// </summary>
    internal static unsafe NativeInterop.NativeBlock046* AsTreeBase(NativeInterop.TreeBaseHolder* self)
    {
        NativeInterop.NativeBlock046* result = (NativeInterop.NativeBlock046*)self;
        return result;
    }

    internal static unsafe NativeInterop.NodeBase* AsNodeBase(NativeInterop.NativeBlock046* self)
    {
        NativeInterop.NodeBase* result = (NativeInterop.NodeBase*)self;
        return result;
    }

    internal static unsafe NativeInterop.TreeNodeAllocator3* AsNodeAllocator(NativeInterop.NativeBlock046* self)
    {
        NativeInterop.TreeNodeAllocator3* result = (NativeInterop.TreeNodeAllocator3*)self;
        return result;
    }

    /// <summary>
    /// Reinterprets the node address as a pointer to its first field, the left link.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part74** GetLinkAt(NativeInterop.Block40Part74* _Pnode)
    {
        NativeInterop.Block40Part74** result = (NativeInterop.Block40Part74**)_Pnode;
        return result;
    }

    /// <summary>
    /// The element size of 40 bytes must match the size used in AllocateBlock, or DeallocateRaw is
    /// given a size that differs from the allocation.
    /// </summary>
    internal static unsafe void DeallocateBlock(NativeInterop.AllocatorBase9* self, NativeInterop.Block40Part74* _Ptr, ulong _Count)
    {
        DeallocateRaw((void*)_Ptr, _Count, 40ul);
    }

    /// <summary>
    /// Creates the head node with CreateHeadNode and stores it in the tree's head slot. This must
    /// run before GetHeadLink, FindLowerBound or any walk reads the head.
    /// </summary>
    internal static unsafe void InitializeHeader(NativeInterop.WideBlock56* self)
    {
        *GetSetHeadNodeSlot(self) = CreateHeadNode(self);
    }

    /// <summary>
    /// Finds the first node of the subtree under _Pnode by following left links through
    /// FindLeftmost.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part74* GetFirstNode(NativeInterop.Block40Part74* _Pnode)
    {
        NativeInterop.Block40Part74* result = FindLeftmost(_Pnode);
        return result;
    }

    /// <summary>
    /// Finds the last node of the subtree under _Pnode by following right links through
    /// FindRightmost.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part74* GetLastNode(NativeInterop.Block40Part74* _Pnode)
    {
        NativeInterop.Block40Part74* result = FindRightmost(_Pnode);
        return result;
    }

    /// <summary>
    /// Returns the address of the node's flag byte; nothing in this file reads or writes the byte
    /// itself.
    /// </summary>
    internal static unsafe sbyte* GetNodeFlagPtr(NativeInterop.Block40Part74* _Pnode)
    {
        sbyte* result = NodeFlagSlot(_Pnode);
        return result;
    }

    /// <summary>
    /// Identity helper that returns the same pointer.
    /// </summary>
    internal static unsafe KeyRef** PassThroughKeyRef(KeyRef** _Val)
    {
        KeyRef** result = _Val;
        return result;
    }

    /// <summary>
    /// Mirror of FindLeftmost: it follows right links until the next right child is nil and returns
    /// the last real node.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part74* FindRightmost(NativeInterop.Block40Part74* _Pnode)
    {
        while (*NodeIsNilSlot(*NodeRightSlot(_Pnode)) == 0)
            _Pnode = *NodeRightSlot(_Pnode);
        NativeInterop.Block40Part74* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Casts the allocator to its base view and delegates to AllocateBlock, so one call yields
    /// _Count contiguous 40-byte nodes.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part74* AllocateNodes(NativeInterop.TreeNodeAllocator3* self, ulong _Count)
    {
        NativeInterop.Block40Part74* result = AllocateBlock((NativeInterop.AllocatorBase9*)self, _Count);
        return result;
    }

    /// <summary>
    /// Requests _Count elements of 40 bytes each from AllocateRaw, always passing true as the third
    /// argument. The pointer that comes back is used directly as the first node.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part74* AllocateBlock(NativeInterop.AllocatorBase9* self, ulong _Count)
    {
        NativeInterop.Block40Part74* result = (NativeInterop.Block40Part74*)AllocateRaw(_Count, 40ul, true);
        return result;
    }

    /// <summary>
    /// Calls InsertNodeCore with false and a default NilTag and returns the caller's buffer where,
    /// which was handed to InsertNodeCore to receive the result.
    /// </summary>
    internal static unsafe NativeInterop.RecordBlock056* InsertKeyAt(NativeInterop.MapBase5* self, NativeInterop.RecordBlock056* where, KeyRef** _Val)
    {
        NativeInterop.RecordBlock056* result;
        NativeInterop.NilTag tag = default(NativeInterop.NilTag);
        InsertNodeCore(self, where, false, _Val, tag);
        result = where;
        return result;
    }

    /// <summary>
    /// Identity helper.
    /// </summary>
    internal static unsafe KeyRef** CopyKeyRef(KeyRef** _Val)
    {
        KeyRef** result = _Val;
        return result;
    }

    /// <summary>
    /// Ends in the empty DestroyKeyNoOp, so releasing a key slot does nothing to the KeyRef it
    /// holds.
    /// </summary>
    internal static unsafe void ReleaseKeySlot(NativeInterop.TreeNodeAllocator3* self, KeyRef** _Ptr)
    {
        DestroyKey((NativeInterop.AllocatorBase9*)self, _Ptr);
    }

    /// <summary>
    /// Returns the first node whose key is not less than _Keyval, or the head when every key is
    /// smaller or the tree is empty. Example with keys 10, 20 and 30 and root 20, searching for 20:
    /// 20 is not less, so bound becomes 20 and the walk goes left to 10; 10 is less, so it goes
    /// right to nil and returns 20. Searching for 35 never takes the else branch and returns the
    /// head.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part74* FindLowerBound(NativeInterop.MapBase5* self, KeyRef** _Keyval)
    {
        NativeInterop.Block40Part74* node = *GetSetRootNodeSlot(self);
        // Starting the bound at the head makes "no such node" come back as the end position.
        NativeInterop.Block40Part74* bound = *GetHeadLink((NativeInterop.WideBlock56*)self);
        while (*GetNilFlagPtr(node) == 0)
            if (CompareKeys(self, GetSetNodeValueSlot(self, node), _Keyval))
                node = *GetRightLink(node);
            else
            {
                // Records this node because its key is not less than _Keyval; later nodes on the
                // left can only replace it with a smaller qualifying key.
                bound = node;
                node = *GetLeftLink(node);
            }
        NativeInterop.Block40Part74* result = bound;
        return result;
    }

    /// <summary>
    /// Identity helper for a link slot.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part74** PassThroughLink(NativeInterop.Block40Part74** _Val)
    {
        NativeInterop.Block40Part74** result = _Val;
        return result;
    }

    /// <summary>
    /// Casts the allocator to its base view and forwards to DestroyLink, which runs the empty
    /// DestroyLinkNoOp.
    /// </summary>
    internal static unsafe void ReleaseLink(NativeInterop.TreeNodeAllocator3* self, NativeInterop.Block40Part74** _Ptr)
    {
        DestroyLink((NativeInterop.AllocatorBase9*)self, _Ptr);
    }

    /// <summary>
    /// The comparator argument passes through PassThroughComparator and is then dropped. Only the
    /// zero tag reaches InitializeTreeBase, and self is returned for chaining.
    /// </summary>
    internal static unsafe NativeInterop.TreeBaseHolder* ConstructTreeBase(NativeInterop.TreeBaseHolder* self, NativeInterop._One_then_variadic_args_t tag, NativeInterop.KeyComparer5* _Val1, NativeInterop._Zero_then_variadic_args_t* zeroTag)
    {
        PassThroughComparator(_Val1);
        InitializeTreeBase((NativeInterop.NativeBlock046*)self, *IdentityZeroTag(zeroTag));
        return self;
    }

    /// <summary>
    /// Copies the node pointer held in source into the link slot _Ptr through
    /// ConstructLinkFromPointer and CopyConstructLink.
    /// </summary>
    internal static unsafe void ConstructLink(NativeInterop.TreeNodeAllocator3* self, NativeInterop.Block40Part74** _Ptr, NativeInterop.Block40Part74** source)
    {
        ConstructLinkFromPointer((NativeInterop.AllocatorBase9*)self, _Ptr, PassThroughLinkRef(source));
    }

    /// <summary>
    /// Strict less-than for the KeyRef tree. It takes the comparator view at the tree's address and
    /// delegates to IsSetKeyLessThan; FindLowerBound goes right only when this returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareKeys(NativeInterop.MapBase5* self, KeyRef** _Left, KeyRef** _Right)
    {
        bool result = IsSetKeyLessThan(GetComparator((NativeInterop.WideBlock56*)self), _Left, _Right);
        return result;
    }

    /// <summary>
    /// The comparator view sits at the same address as the tree.
    /// </summary>
    internal static unsafe NativeInterop.KeyComparer5* GetComparator(NativeInterop.WideBlock56* self)
    {
        NativeInterop.KeyComparer5* result = AsComparator((NativeInterop.TreeBaseHolder*)self);
        return result;
    }

    internal static unsafe NativeInterop.KeyComparer5* AsComparator(NativeInterop.TreeBaseHolder* self)
    {
        NativeInterop.KeyComparer5* result = (NativeInterop.KeyComparer5*)self;
        return result;
    }

    /// <summary>
    /// Forwards to the empty DestroyKeyNoOp.
    /// </summary>
    internal static unsafe void DestroyKey(NativeInterop.AllocatorBase9* _Al, KeyRef** _Ptr)
    {
        DestroyKeyNoOp(_Al, _Ptr);
    }

    /// <summary>
    /// Forwards to the empty DestroyLinkNoOp.
    /// </summary>
    internal static unsafe void DestroyLink(NativeInterop.AllocatorBase9* _Al, NativeInterop.Block40Part74** _Ptr)
    {
        DestroyLinkNoOp(_Al, _Ptr);
    }

    /// <summary>
    /// Returns the comparator pointer unchanged; its value is not used by ConstructTreeBase.
    /// </summary>
    internal static unsafe NativeInterop.KeyComparer5* PassThroughComparator(NativeInterop.KeyComparer5* _Arg)
    {
        NativeInterop.KeyComparer5* result = _Arg;
        return result;
    }

    /// <summary>
    /// Runs the allocator step first, which only returns its argument, and then ResetNodeBase on
    /// the same address. The tag parameter is not read.
    /// </summary>
    internal static unsafe NativeInterop.NativeBlock046* InitializeTreeBase(NativeInterop.NativeBlock046* self, NativeInterop._Zero_then_variadic_args_t tag)
    {
        InitializeAllocator((NativeInterop.TreeNodeAllocator3*)self);
        ResetNodeBase((NativeInterop.NodeBase*)self);
        return self;
    }

    internal static unsafe NativeInterop.Block40Part74** PassThroughLinkRef(NativeInterop.Block40Part74** _Arg)
    {
        NativeInterop.Block40Part74** result = _Arg;
        return result;
    }

    /// <summary>
    /// Forwards to CopyConstructLink without changing any pointer.
    /// </summary>
    internal static unsafe void ConstructLinkFromPointer(NativeInterop.AllocatorBase9* _Al, NativeInterop.Block40Part74** _Ptr, NativeInterop.Block40Part74** source)
    {
        CopyConstructLink(_Al, _Ptr, PassThroughLinkRef(source));
    }

    /// <summary>
    /// Steps a KeyRef-tree iterator back to its predecessor in place by running
    /// NormalizeNodePointer on its 8-byte record.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part12* NormalizeIteratorPos(NativeInterop.Block8Part12* self)
    {
        NormalizeNodePointer((NativeInterop.EightByteRecord58*)self);
        return self;
    }

    /// <summary>
    /// AsAllocatorBase only returns its argument, so this initialization writes no memory.
    /// </summary>
    internal static unsafe NativeInterop.TreeNodeAllocator3* InitializeAllocator(NativeInterop.TreeNodeAllocator3* self)
    {
        AsAllocatorBase((NativeInterop.AllocatorBase9*)self);
        return self;
    }

    /// <summary>
    /// Empty: the NilTag overload does nothing.
    /// </summary>
    internal static unsafe void IgnoreNil(NativeInterop.MapBase5* self, NativeInterop.NilTag tag)
    {
    }

    /// <summary>
    /// Moves the node pointer stored at self to its in-order predecessor. From the head it jumps to
    /// the last node, from a node with a left child it goes to the rightmost node of that left
    /// subtree, and otherwise it climbs to the nearest ancestor of which the node lies in the right
    /// subtree.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord58* NormalizeNodePointer(NativeInterop.EightByteRecord58* self)
    {
        NativeInterop.Block40Part74** current = (NativeInterop.Block40Part74**)self;
        NativeInterop.Block40Part74* parent;
        // The head's right link holds the last node, so stepping back from the end position lands
        // on it.
        if (*NodeIsNilSlot(*current) != 0)
            *current = *NodeRightSlot(*current);
        else if (*NodeIsNilSlot(*GetLinkAt(*current)) == 0)
            *current = FindRightmost(*GetLinkAt(*current));
        else
        {
            // Climbs while the current node is its parent's left child. Example with root 20 and
            // left child 10, starting at 10: the parent is 20 and 10 is its left child, so current
            // becomes 20; the parent of 20 is the head, which is nil, so the loop stops.
            while (true)
            {
                parent = *NodeParentSlot(*current);
                if (*NodeIsNilSlot(parent) != 0 || *current != *GetLinkAt(parent))
                    break;
                *current = parent;
            }
            // In the trace above, 20 is not nil, so current becomes the head: stepping back from
            // the first node yields the end position.
            if (*NodeIsNilSlot(*current) == 0)
                *current = parent;
        }
        NativeInterop.EightByteRecord58* result = self;
        return result;
    }

    /// <summary>
    /// Returns its argument; nothing is initialized.
    /// </summary>
    internal static unsafe NativeInterop.AllocatorBase9* AsAllocatorBase(NativeInterop.AllocatorBase9* self)
    {
        return self;
    }

    /// <summary>
    /// Identity helper.
    /// </summary>
    internal static unsafe KeyRef** CopyKeyRefParam(KeyRef** _Arg)
    {
        KeyRef** result = _Arg;
        return result;
    }

    /// <summary>
    /// Empty: destroying a KeyRef slot does no work.
    /// </summary>
    internal static unsafe void DestroyKeyNoOp(NativeInterop.AllocatorBase9* self, KeyRef** _Ptr)
    {
    }

    /// <summary>
    /// Identity helper for an iterator.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part12* PassThroughIterator(NativeInterop.Block8Part12* _Arg)
    {
        NativeInterop.Block8Part12* result = _Arg;
        return result;
    }

    /// <summary>
    /// Empty: destroying a link slot does no work.
    /// </summary>
    internal static unsafe void DestroyLinkNoOp(NativeInterop.AllocatorBase9* self, NativeInterop.Block40Part74** _Ptr)
    {
    }

    /// <summary>
    /// PlacementNew gives back the 8-byte slot at _Ptr. When that slot is non-null, the source node
    /// pointer is copied into it as a raw 64-bit value; when it is null, nothing is written.
    /// </summary>
    internal static unsafe void CopyConstructLink(NativeInterop.AllocatorBase9* self, NativeInterop.Block40Part74** _Ptr, NativeInterop.Block40Part74** source)
    {
        NativeInterop.Block40Part74** slot = (NativeInterop.Block40Part74**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null)
        {
            *(long*)slot = *(long*)PassThroughLinkRef(source);
        }
    }

    /// <summary>
    /// Returns the fixed limit from ReturnMaxSizeConstant; the tree's contents and allocator state
    /// do not affect it.
    /// </summary>
    internal static unsafe ulong GetMaxSize(NativeInterop.MapBase5* self)
    {
        ulong result;
        NativeInterop.NilTag tag = default(NativeInterop.NilTag);
        result = GetMaxSizeFromAllocator(GetAllocatorFromTree((NativeInterop.WideBlock56*)self), tag);
        return result;
    }

    /// <summary>
    /// The tag is not read; only the allocator's base view is passed on.
    /// </summary>
    internal static unsafe ulong GetMaxSizeFromAllocator(NativeInterop.TreeNodeAllocator3* self, NativeInterop.NilTag tag)
    {
        ulong result = GetAllocatorMaxSize((NativeInterop.AllocatorBase9*)self);
        return result;
    }

    /// <summary>
    /// Reaches the allocator view by casts alone, so it resolves to the tree's own address.
    /// </summary>
    internal static unsafe NativeInterop.TreeNodeAllocator3* GetAllocatorFromTree(NativeInterop.WideBlock56* self)
    {
        NativeInterop.TreeNodeAllocator3* result = AsAllocatorFromBase(AsTreeBase((NativeInterop.TreeBaseHolder*)self));
        return result;
    }

    internal static unsafe NativeInterop.TreeNodeAllocator3* AsAllocatorFromBase(NativeInterop.NativeBlock046* self)
    {
        NativeInterop.TreeNodeAllocator3* result = (NativeInterop.TreeNodeAllocator3*)self;
        return result;
    }

    internal static unsafe ulong GetAllocatorMaxSize(NativeInterop.AllocatorBase9* _Al)
    {
        ulong result = ReturnMaxSizeConstant(_Al);
        return result;
    }

    /// <summary>
    /// Returns the same constant on every call, without reading the allocator.
    /// ReturnMaxNodeConstant returns the same value for the KeyValueRef tree.
    /// </summary>
    internal static unsafe ulong ReturnMaxSizeConstant(NativeInterop.AllocatorBase9* self)
    {
        ulong result = 461168601842738790ul;
        return result;
    }

    /// <summary>
    /// Builds a node for the key through CreateNodeWithKey; the tag is ignored.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part74* InsertNodeWithKey(NativeInterop.MapBase5* self, NativeInterop.NilTag tag, KeyRef** _Val)
    {
        NativeInterop.Block40Part74* result = CreateNodeWithKey((NativeInterop.WideBlock56*)self, CopyKeyRefParam(_Val));
        return result;
    }

    /// <summary>
    /// Identity helper for an iterator.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part12* CopyIterator(NativeInterop.Block8Part12* _Arg)
    {
        NativeInterop.Block8Part12* result = _Arg;
        return result;
    }

    /// <summary>
    /// Same steps as DestroyNodeLinks: the three link releases do nothing and the node's 40 bytes
    /// are freed, while its key slot is left alone.
    /// </summary>
    internal static unsafe void DetachNodeLinks(NativeInterop.WideBlock56* self, NativeInterop.Block40Part74* _Pnode)
    {
        ReleaseLink(GetAllocator(self), PassThroughLink(GetLeftLink(_Pnode)));
        ReleaseLink(GetAllocator(self), PassThroughLink(GetParentLink(_Pnode)));
        ReleaseLink(GetAllocator(self), PassThroughLink(GetRightLink(_Pnode)));
        ReleaseNodes(GetAllocator(self), _Pnode, 1ul);
    }

    /// <summary>
    /// Copies the KeyRef pointer held in source into the slot _Ptr through ConstructKeyFromRef and
    /// ConstructKeyCopy.
    /// </summary>
    internal static unsafe void ConstructKeyAt(NativeInterop.TreeNodeAllocator3* self, KeyRef** _Ptr, KeyRef** source)
    {
        ConstructKeyFromRef((NativeInterop.AllocatorBase9*)self, _Ptr, CopyKeyRefParam(source));
    }

    internal static unsafe void ConstructKeyFromRef(NativeInterop.AllocatorBase9* _Al, KeyRef** _Ptr, KeyRef** source)
    {
        ConstructKeyCopy(_Al, _Ptr, CopyKeyRefParam(source));
    }

    /// <summary>
    /// Same pattern as CopyConstructLink: the 8-byte KeyRef pointer is copied into the slot only
    /// when PlacementNew returns a non-null address.
    /// </summary>
    internal static unsafe void ConstructKeyCopy(NativeInterop.AllocatorBase9* self, KeyRef** _Ptr, KeyRef** source)
    {
        KeyRef** slot = (KeyRef**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null)
        {
            *(long*)slot = *(long*)CopyKeyRefParam(source);
        }
    }

    /// <summary>
    /// Wraps the native pointer and the bXApp flag in a new GXTIES.Tie and returns it.
    /// </summary>
    internal static unsafe GXTIES.Tie CreateTie(PRILENOR.Tie* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        GXTIES.Tie result = default(GXTIES.Tie);
        result = new GXTIES.Tie(pObj, bXApp);
        return result;
    }

    /// <summary>
    /// True exactly when AreIteratorsEqual is false, that is, when the two iterators hold different
    /// node pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIterator(NativeInterop.Block8Part15* self, NativeInterop.Block8Part15* _Right)
    {
        bool result = AreIteratorsEqual(self, _Right) ? false : true;
        return result;
    }

    /// <summary>
    /// Advances in place to the in-order successor through NormalizeIteratorNode; an iterator
    /// already at the head stays there.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part15* IncrementIterator(NativeInterop.Block8Part15* self)
    {
        NormalizeIteratorNode((NativeInterop.EightByteRecord61*)self);
        return self;
    }

    /// <summary>
    /// Reads the node pointer from the iterator's first 8 bytes and returns the address of that
    /// node's key slot, so the iterator must not be at the head.
    /// </summary>
    internal static unsafe KeyValueRef** GetIteratorNodeLink(NativeInterop.Block8Part15* self)
    {
        KeyValueRef** result = TreeNodeKeySlot(*(NativeInterop.Block40Part77**)self);
        return result;
    }

    /// <summary>
    /// Frees every node, then points the root, leftmost and rightmost links back at the head and
    /// stores a size of zero, so begin and end compare equal afterwards.
    /// </summary>
    internal static unsafe void ClearTree(NativeInterop.TreeMap2* self)
    {
        // The root is read before the links are reset. Reversing the order would pass the head,
        // which is nil, and DestroyTreeRecursive would free nothing.
        DestroyTreeRecursive(self, *GetRootLink(self));
        *(long*)GetRootLink(self) = *(long*)GetHeadLinkOfTree((NativeInterop.WideBlock59*)self);
        *(long*)GetLeftmostLink(self) = *(long*)GetHeadLinkOfTree((NativeInterop.WideBlock59*)self);
        *(long*)GetRightmostLink(self) = *(long*)GetHeadLinkOfTree((NativeInterop.WideBlock59*)self);
        *(long*)GetTreeSizeSlot((NativeInterop.WideBlock59*)self) = 0L;
    }

    /// <summary>
    /// The size is stored as a 64-bit signed value and returned reinterpreted as unsigned.
    /// </summary>
    internal static unsafe ulong GetTreeSize(NativeInterop.TreeMap2* self)
    {
        ulong result = (ulong)(*(long*)GetTreeSizeRef((NativeInterop.WideBlock59*)self));
        return result;
    }

    /// <summary>
    /// Begin is the leftmost node; in a tree emptied by ClearTree the leftmost link is the head, so
    /// begin equals end.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part15* GetBeginIterator(NativeInterop.TreeMap2* self, NativeInterop.Block8Part15* where)
    {
        SetIterator(where, *GetLeftmostLink(self), GetTreeRootBase((NativeInterop.WideBlock59*)self));
        return where;
    }

    /// <summary>
    /// End is the head node itself, the position FindUpperBoundNode also returns when no key
    /// qualifies.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part15* GetEndIterator(NativeInterop.TreeMap2* self, NativeInterop.Block8Part15* where)
    {
        SetIterator(where, *GetHeadLinkOfTree((NativeInterop.WideBlock59*)self), GetTreeRootBase((NativeInterop.WideBlock59*)self));
        return where;
    }

    /// <summary>
    /// Reads the 8-byte pointer stored at self; ownership stays with the slot.
    /// </summary>
    internal static unsafe PRILENOR.Tie* GetTieHandle(KeyValueRef* self)
    {
        PRILENOR.Tie* result = *(PRILENOR.Tie**)self;
        return result;
    }

    /// <summary>
    /// Performs the same read as GetTieHandle.
    /// </summary>
    internal static unsafe PRILENOR.Tie* PeekTieHandle(KeyValueRef* self)
    {
        PRILENOR.Tie* result = *(PRILENOR.Tie**)self;
        return result;
    }

    /// <summary>
    /// ReleaseTieHandle runs before the slot is zeroed, so it still sees the old pointer; the slot
    /// then holds null.
    /// </summary>
    internal static unsafe void ResetTie(KeyValueRef* self)
    {
        ReleaseTieHandle(self);
        *(long*)self = 0L;
    }

    /// <summary>
    /// A null IP leaves the current pointer in place instead of clearing it.
    /// </summary>
    internal static unsafe void AssignTie(KeyValueRef* self, PRILENOR.Tie* IP)
    {
        if (IP != null)
            *(PRILENOR.Tie**)self = IP;
    }

    /// <summary>
    /// Empty: disposing a KeyValueRef slot does nothing.
    /// </summary>
    internal static unsafe void DisposeNoOp(KeyValueRef* self)
    {
    }

    /// <summary>
    /// The node pointer is the iterator's first field.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77* GetNodeFromIterator(NativeInterop.EightByteRecord61* self)
    {
        NativeInterop.Block40Part77* result = *(NativeInterop.Block40Part77**)self;
        return result;
    }

    /// <summary>
    /// Moves the node pointer at self to its in-order successor. The head is left unchanged, a node
    /// with a right child moves to the leftmost node of that right subtree, and otherwise it climbs
    /// to the nearest ancestor of which the node lies in the left subtree.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord61* NormalizeIteratorNode(NativeInterop.EightByteRecord61* self)
    {
        NativeInterop.Block40Part77** current = (NativeInterop.Block40Part77**)self;
        NativeInterop.Block40Part77* parent;
        if (*TreeNodeIsNilSlot(*current) != 0)
        {
        }
        else if (*TreeNodeIsNilSlot(*TreeNodeRightSlot(*current)) == 0)
            *current = FindLeftmostNode(*TreeNodeRightSlot(*current));
        else
        {
            // Climbs while the current node is its parent's right child. Example with root 20 and
            // right child 30, starting at 30: the parent is 20 and 30 is its right child, so
            // current becomes 20; the parent of 20 is the head, so the loop stops and current
            // becomes the head, which means stepping past the last node reaches end.
            while (true)
            {
                parent = *TreeNodeParentSlot(*current);
                if (*TreeNodeIsNilSlot(parent) != 0 || *current != *TreeNodeRightSlot(parent))
                    break;
                *current = parent;
            }
            *current = parent;
        }
        NativeInterop.EightByteRecord61* result = self;
        return result;
    }

    /// <summary>
    /// Compares only the first 8 bytes, the node pointers; anything stored after them is ignored.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreIteratorsEqual(NativeInterop.Block8Part15* self, NativeInterop.Block8Part15* _Right)
    {
        bool result = *(long*)self == *(long*)_Right ? true : false;
        return result;
    }

    /// <summary>
    /// Casts the iterator to its record view and delegates to InitIterator.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part15* SetIterator(NativeInterop.Block8Part15* self, NativeInterop.Block40Part77* _Pnode, NativeInterop.NodeListBase* _Plist)
    {
        InitIterator((NativeInterop.EightByteRecord61*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// The head-node pointer is stored at the tree's own address, so the list-base view of the tree
    /// is reinterpreted as a slot holding a node pointer.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77** GetHeadLinkOfTree(NativeInterop.WideBlock59* self)
    {
        NativeInterop.Block40Part77** result = (NativeInterop.Block40Part77**)GetTreeRootBase(self);
        return result;
    }

    /// <summary>
    /// Casts only, so the list base shares the tree's address.
    /// </summary>
    internal static unsafe NativeInterop.NodeListBase* GetTreeRootBase(NativeInterop.WideBlock59* self)
    {
        NativeInterop.NodeListBase* result = AsNodeListBase2(AsTreeHeaderBase((NativeInterop.TreeHeaderBase*)self));
        return result;
    }

    /// <summary>
    /// Returns the comparator view, which shares the tree's address.
    /// </summary>
    internal static unsafe NativeInterop.KeyComparerBase* GetTreeBaseAsNode(NativeInterop.WideBlock59* self)
    {
        NativeInterop.KeyComparerBase* result = AsNodeListBase((NativeInterop.TreeHeaderBase*)self);
        return result;
    }

    /// <summary>
    /// Frees only the head node through DestroyNodeLinksOfTree; any other nodes still linked under
    /// it are not freed, and the head slot keeps the old pointer.
    /// </summary>
    internal static unsafe void ReleaseTreeHead(NativeInterop.WideBlock59* self)
    {
        DestroyNodeLinksOfTree(self, *GetHeadLinkOfTree(self));
    }

    /// <summary>
    /// Returns the address of the node's key slot; the tree pointer is not used.
    /// </summary>
    internal static unsafe KeyValueRef** GetNodeKeyRef(NativeInterop.TreeMap2* self, NativeInterop.Block40Part77* _Pnode)
    {
        KeyValueRef** result = GetKeyRefOfTree(self, GetKeyOfNode(_Pnode));
        return result;
    }

    /// <summary>
    /// The root is held in the head's parent link.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77** GetRootLink(NativeInterop.TreeMap2* self)
    {
        NativeInterop.Block40Part77** result = GetNodeParentLink(*GetHeadLinkPointer((NativeInterop.WideBlock59*)self));
        return result;
    }

    /// <summary>
    /// The last node is held in the head's right link.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77** GetRightmostLink(NativeInterop.TreeMap2* self)
    {
        NativeInterop.Block40Part77** result = GetNodeRightLink(*GetHeadLinkPointer((NativeInterop.WideBlock59*)self));
        return result;
    }

    /// <summary>
    /// The first node is held in the head's left link.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77** GetLeftmostLink(NativeInterop.TreeMap2* self)
    {
        NativeInterop.Block40Part77** result = GetNodeLeftLink(*GetHeadLinkPointer((NativeInterop.WideBlock59*)self));
        return result;
    }

    /// <summary>
    /// Frees the subtree under _Rootnode: each pass recurses into the right subtree, moves along
    /// the left link and frees the node it left. Recursion happens only for right children, so its
    /// depth follows right links while the left spine is handled by the loop.
    /// </summary>
    internal static unsafe void DestroyTreeRecursive(NativeInterop.TreeMap2* self, NativeInterop.Block40Part77* _Rootnode)
    {
        NativeInterop.Block40Part77* node = _Rootnode;
        while (*GetNodeNilFlagPtr(node) == 0)
        {
            // The right subtree is freed before this node's links become unreadable.
            DestroyTreeRecursive(self, *GetNodeRightLink(node));
            // The left child is saved before the node is freed, because its link field is gone
            // afterwards.
            node = *GetNodeLeftLink(node);
            // Releasing the key slot ends in the empty DestroyKeyRefNoOp, so the KeyValueRef
            // stored there is not released by this walk.
            ReleaseKeyBlockOf(GetNodeAllocator((NativeInterop.WideBlock59*)self), PassThroughKeyRef3(GetKeyOfNode(_Rootnode)));
            ReleaseNodes2(GetNodeAllocator((NativeInterop.WideBlock59*)self), _Rootnode, 1ul);
            _Rootnode = node;
        }
    }

    /// <summary>
    /// Delegates to InsertUniqueKey and returns the caller's buffer where.
    /// </summary>
    internal static unsafe NativeInterop.RecordBlock063* InsertKeyValue(NativeInterop.TreeMap2* self, NativeInterop.RecordBlock063* where, KeyValueRef** _Keyval)
    {
        InsertUniqueKey(self, where, _Keyval);
        return where;
    }

    /// <summary>
    /// Sets where to the first node whose key is not less than _Keyval, or to the end position when
    /// none qualifies.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part15* FindIteratorForKey(NativeInterop.TreeMap2* self, NativeInterop.Block8Part15* where, KeyValueRef** _Keyval)
    {
        SetIterator(where, FindUpperBoundNode(self, _Keyval), GetTreeRootBase((NativeInterop.WideBlock59*)self));
        return where;
    }

    /// <summary>
    /// Delegates to InitTreeWithComparator and returns self for chaining.
    /// </summary>
    internal static unsafe NativeInterop.TreeMap2* SetComparator(NativeInterop.TreeMap2* self, NativeInterop.KeyComparerBase* _Parg)
    {
        InitTreeWithComparator((NativeInterop.WideBlock59*)self, _Parg);
        return self;
    }

    /// <summary>
    /// Orders entries by the unsigned value of their first 8 bytes; the comparator pointer is not
    /// read. Example: 0x1000 against 0x2000 gives true, and equal values give false, so this is a
    /// strict ordering.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareKeyOrder(NativeInterop.KeyComparerBase* self, KeyValueRef** _Left, KeyValueRef** _Right)
    {
        bool result = (ulong)(*(long*)_Left) < (ulong)(*(long*)_Right) ? true : false;
        return result;
    }

    /// <summary>
    /// Stores the node pointer in the first 8 bytes, then hands the same record and the list
    /// pointer to InitIteratorBase.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord61* InitIterator(NativeInterop.EightByteRecord61* self, NativeInterop.Block40Part77* _Pnode, NativeInterop.NodeListBase* _Plist)
    {
        *(NativeInterop.Block40Part77**)self = _Pnode;
        InitIteratorBase((NativeInterop._Iterator_base0*)self, (void*)_Plist);
        return self;
    }

    internal static unsafe NativeInterop.NativeBlock049* AsTreeHeaderBase(NativeInterop.TreeHeaderBase* self)
    {
        NativeInterop.NativeBlock049* result = (NativeInterop.NativeBlock049*)self;
        return result;
    }

    internal static unsafe NativeInterop.KeyComparerBase* AsNodeListBase(NativeInterop.TreeHeaderBase* self)
    {
        NativeInterop.KeyComparerBase* result = (NativeInterop.KeyComparerBase*)self;
        return result;
    }

    internal static unsafe NativeInterop.NodeListBase* AsNodeListBase2(NativeInterop.NativeBlock049* self)
    {
        NativeInterop.NodeListBase* result = (NativeInterop.NodeListBase*)self;
        return result;
    }

    /// <summary>
    /// Follows left links until the next left child is nil and returns the last real node.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77* FindLeftmostNode(NativeInterop.Block40Part77* _Pnode)
    {
        while (*TreeNodeIsNilSlot(*GetNodeLinkPtr(_Pnode)) == 0)
            _Pnode = *GetNodeLinkPtr(_Pnode);
        NativeInterop.Block40Part77* result = _Pnode;
        return result;
    }

    /// <summary>
    /// Frees _Count nodes of 40 bytes each through DeallocateNodeBlock.
    /// </summary>
    internal static unsafe void ReleaseNodes2(NativeInterop.TreeNodeAllocator22* self, NativeInterop.Block40Part77* _Ptr, ulong _Count)
    {
        DeallocateNodeBlock((NativeInterop.AllocatorImpl*)self, _Ptr, _Count);
    }

    /// <summary>
    /// The head-node view is reinterpreted as a slot holding the head pointer; it resolves to the
    /// tree's own address.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77** GetHeadLinkPointer(NativeInterop.WideBlock59* self)
    {
        NativeInterop.Block40Part77** result = (NativeInterop.Block40Part77**)GetHeadNodeBase(self);
        return result;
    }

    internal static unsafe NativeInterop.NodeListBase* GetHeadNodeBase(NativeInterop.WideBlock59* self)
    {
        NativeInterop.NodeListBase* result = AsNodeListBase3(AsHeaderBase((NativeInterop.TreeHeaderBase*)self));
        return result;
    }

    /// <summary>
    /// Casts only, so the node allocator shares the tree's address.
    /// </summary>
    internal static unsafe NativeInterop.TreeNodeAllocator22* GetNodeAllocator(NativeInterop.WideBlock59* self)
    {
        NativeInterop.TreeNodeAllocator22* result = AsTreeAllocator(AsTreeHeaderBase((NativeInterop.TreeHeaderBase*)self));
        return result;
    }

    /// <summary>
    /// The three link destructions are empty, so this frees the node's 40 bytes and nothing else;
    /// its key slot is not released.
    /// </summary>
    internal static unsafe void DestroyNodeLinksOfTree(NativeInterop.WideBlock59* self, NativeInterop.Block40Part77* _Pnode)
    {
        DestroyNodeLink(GetNodeAllocator(self), PassThroughNodeLink(GetNodeLeftLink(_Pnode)));
        DestroyNodeLink(GetNodeAllocator(self), PassThroughNodeLink(GetNodeParentLink(_Pnode)));
        DestroyNodeLink(GetNodeAllocator(self), PassThroughNodeLink(GetNodeRightLink(_Pnode)));
        ReleaseNodes2(GetNodeAllocator(self), _Pnode, 1ul);
    }

    /// <summary>
    /// Returns the address of the node's key slot.
    /// </summary>
    internal static unsafe KeyValueRef** GetKeyOfNode(NativeInterop.Block40Part77* _Pnode)
    {
        KeyValueRef** result = TreeNodeKeySlot(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part77** GetNodeRightLink(NativeInterop.Block40Part77* _Pnode)
    {
        NativeInterop.Block40Part77** result = TreeNodeRightSlot(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part77** GetNodeParentLink(NativeInterop.Block40Part77* _Pnode)
    {
        NativeInterop.Block40Part77** result = TreeNodeParentSlot(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part77** GetNodeLeftLink(NativeInterop.Block40Part77* _Pnode)
    {
        // The left link is the first field, which GetNodeLinkPtr reaches by a cast.
        NativeInterop.Block40Part77** result = GetNodeLinkPtr(_Pnode);
        return result;
    }

    /// <summary>
    /// A nonzero byte marks a nil node, which every loop here treats as a stopping point.
    /// </summary>
    internal static unsafe sbyte* GetNodeNilFlagPtr(NativeInterop.Block40Part77* _Pnode)
    {
        sbyte* result = TreeNodeIsNilSlot(_Pnode);
        return result;
    }

    /// <summary>
    /// Returns _Val unchanged; the tree pointer is not used.
    /// </summary>
    internal static unsafe KeyValueRef** GetKeyRefOfTree(NativeInterop.TreeMap2* self, KeyValueRef** _Val)
    {
        KeyValueRef** result = PassThroughKeyRef2(_Val);
        return result;
    }

    internal static unsafe NativeInterop.NativeBlock049* AsHeaderBase(NativeInterop.TreeHeaderBase* self)
    {
        NativeInterop.NativeBlock049* result = (NativeInterop.NativeBlock049*)self;
        return result;
    }

    internal static unsafe NativeInterop.NodeListBase* AsNodeListBase3(NativeInterop.NativeBlock049* self)
    {
        NativeInterop.NodeListBase* result = (NativeInterop.NodeListBase*)self;
        return result;
    }

    internal static unsafe NativeInterop.TreeNodeAllocator22* AsTreeAllocator(NativeInterop.NativeBlock049* self)
    {
        NativeInterop.TreeNodeAllocator22* result = (NativeInterop.TreeNodeAllocator22*)self;
        return result;
    }

    /// <summary>
    /// Reinterprets the node address as its first field, the left link.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77** GetNodeLinkPtr(NativeInterop.Block40Part77* _Pnode)
    {
        NativeInterop.Block40Part77** result = (NativeInterop.Block40Part77**)_Pnode;
        return result;
    }

    /// <summary>
    /// Uses 40 bytes per element, matching AllocateNodeBuffer.
    /// </summary>
    internal static unsafe void DeallocateNodeBlock(NativeInterop.AllocatorImpl* self, NativeInterop.Block40Part77* _Ptr, ulong _Count)
    {
        DeallocateRaw((void*)_Ptr, _Count, 40ul);
    }

    /// <summary>
    /// Creates the head with CreateTreeHeadNode and stores it at the tree address; GetRootLink and
    /// the other head-based links read through it.
    /// </summary>
    internal static unsafe void SetHeadNode(NativeInterop.WideBlock59* self)
    {
        *GetHeadLinkOfTree(self) = CreateTreeHeadNode(self);
    }

    /// <summary>
    /// Returns the first node of the subtree under _Pnode through FindLeftmostNode.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77* FindLeftmostNodeDirect(NativeInterop.Block40Part77* _Pnode)
    {
        NativeInterop.Block40Part77* result = FindLeftmostNode(_Pnode);
        return result;
    }

    /// <summary>
    /// Returns the last node of the subtree under _Pnode through FindRightmostNode2.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77* FindRightmostNodeDirect(NativeInterop.Block40Part77* _Pnode)
    {
        NativeInterop.Block40Part77* result = FindRightmostNode2(_Pnode);
        return result;
    }

    /// <summary>
    /// Returns the address of the node's flag byte.
    /// </summary>
    internal static unsafe sbyte* GetNodeColorFlagPointer(NativeInterop.Block40Part77* _Pnode)
    {
        sbyte* result = TreeNodeFlagSlot(_Pnode);
        return result;
    }

    internal static unsafe KeyValueRef** PassThroughKeyRef2(KeyValueRef** _Val)
    {
        KeyValueRef** result = _Val;
        return result;
    }

    /// <summary>
    /// Follows right links until the next right child is nil and returns the last real node.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77* FindRightmostNode2(NativeInterop.Block40Part77* _Pnode)
    {
        while (*TreeNodeIsNilSlot(*TreeNodeRightSlot(_Pnode)) == 0)
            _Pnode = *TreeNodeRightSlot(_Pnode);
        NativeInterop.Block40Part77* result = _Pnode;
        return result;
    }

    internal static unsafe NativeInterop.Block40Part77* AllocateNodeBlock(NativeInterop.TreeNodeAllocator22* self, ulong _Count)
    {
        NativeInterop.Block40Part77* result = AllocateNodeBuffer((NativeInterop.AllocatorImpl*)self, _Count);
        return result;
    }

    /// <summary>
    /// Requests _Count elements of 40 bytes from AllocateRaw with true as the third argument.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77* AllocateNodeBuffer(NativeInterop.AllocatorImpl* self, ulong _Count)
    {
        NativeInterop.Block40Part77* result = (NativeInterop.Block40Part77*)AllocateRaw(_Count, 40ul, true);
        return result;
    }

    /// <summary>
    /// Calls InsertTreeNodeCore with false and a default NilTag and returns where, the buffer that
    /// call received.
    /// </summary>
    internal static unsafe NativeInterop.RecordBlock062* InsertNodeAt(NativeInterop.TreeMap2* self, NativeInterop.RecordBlock062* where, KeyValueRef** _Val)
    {
        NativeInterop.RecordBlock062* result;
        NativeInterop.NilTag tag = default(NativeInterop.NilTag);
        InsertTreeNodeCore(self, where, false, _Val, tag);
        result = where;
        return result;
    }

    internal static unsafe KeyValueRef** PassThroughKeyRef3(KeyValueRef** _Val)
    {
        KeyValueRef** result = _Val;
        return result;
    }

    /// <summary>
    /// Ends in the empty DestroyKeyRefNoOp, so the slot's KeyValueRef is left as is.
    /// </summary>
    internal static unsafe void ReleaseKeyBlockOf(NativeInterop.TreeNodeAllocator22* self, KeyValueRef** _Ptr)
    {
        DestroyKeyRefBlock((NativeInterop.AllocatorImpl*)self, _Ptr);
    }

    /// <summary>
    /// Returns the first node whose key is not less than _Keyval under CompareKeyOrder, or the head
    /// if none. Example with keys at addresses 0x10, 0x20 and 0x30 and root 0x20, searching for
    /// 0x20: 0x20 is not less, so bound becomes 0x20 and the walk goes left to 0x10; 0x10 is less,
    /// so it goes right to nil and returns 0x20, an equal key rather than a greater one.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77* FindUpperBoundNode(NativeInterop.TreeMap2* self, KeyValueRef** _Keyval)
    {
        NativeInterop.Block40Part77* node = *GetRootLink(self);
        // The bound starts at the head so an unsuccessful search yields the end position.
        NativeInterop.Block40Part77* bound = *GetHeadLinkPointer((NativeInterop.WideBlock59*)self);
        while (*GetNodeNilFlagPtr(node) == 0)
            if (IsKeyLessInTree(self, GetNodeKeyRef(self, node), _Keyval))
                node = *GetNodeRightLink(node);
            else
            {
                bound = node;
                node = *GetNodeLeftLink(node);
            }
        NativeInterop.Block40Part77* result = bound;
        return result;
    }

    internal static unsafe NativeInterop.Block40Part77** PassThroughNodeLink(NativeInterop.Block40Part77** _Val)
    {
        NativeInterop.Block40Part77** result = _Val;
        return result;
    }

    /// <summary>
    /// Casts the allocator and forwards to DestroyNodeLinkBlock, which runs the empty
    /// DestroyNodeLinkNoOp.
    /// </summary>
    internal static unsafe void DestroyNodeLink(NativeInterop.TreeNodeAllocator22* self, NativeInterop.Block40Part77** _Ptr)
    {
        DestroyNodeLinkBlock((NativeInterop.AllocatorImpl*)self, _Ptr);
    }

    /// <summary>
    /// The comparator argument is passed through and dropped; only the zero tag reaches
    /// ConstructTreeHeadWithNil, and self is returned for chaining.
    /// </summary>
    internal static unsafe NativeInterop.TreeHeaderBase* ConstructTreeHeader(NativeInterop.TreeHeaderBase* self, NativeInterop._One_then_variadic_args_t tag, NativeInterop.KeyComparerBase* _Val1, NativeInterop._Zero_then_variadic_args_t* zeroTag)
    {
        PassThroughComparatorArg(_Val1);
        ConstructTreeHeadWithNil((NativeInterop.NativeBlock049*)self, *IdentityZeroTag(zeroTag));
        return self;
    }

    /// <summary>
    /// Copies the node pointer in source into the link slot _Ptr through ConstructNodeLinkCopy.
    /// </summary>
    internal static unsafe void ConstructNodeLinkAt(NativeInterop.TreeNodeAllocator22* self, NativeInterop.Block40Part77** _Ptr, NativeInterop.Block40Part77** source)
    {
        ConstructNodeLinkCopy((NativeInterop.AllocatorImpl*)self, _Ptr, PassThroughNodeLinkArg(source));
    }

    /// <summary>
    /// Strict less-than used by FindUpperBoundNode; it compares key addresses through
    /// CompareKeyOrder.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKeyLessInTree(NativeInterop.TreeMap2* self, KeyValueRef** _Left, KeyValueRef** _Right)
    {
        bool result = CompareKeyOrder(GetComparatorOfTree((NativeInterop.WideBlock59*)self), _Left, _Right);
        return result;
    }

    /// <summary>
    /// Casts only, so the comparator shares the tree's address.
    /// </summary>
    internal static unsafe NativeInterop.KeyComparerBase* GetComparatorOfTree(NativeInterop.WideBlock59* self)
    {
        NativeInterop.KeyComparerBase* result = AsComparatorBase((NativeInterop.TreeHeaderBase*)self);
        return result;
    }

    internal static unsafe NativeInterop.KeyComparerBase* AsComparatorBase(NativeInterop.TreeHeaderBase* self)
    {
        NativeInterop.KeyComparerBase* result = (NativeInterop.KeyComparerBase*)self;
        return result;
    }

    internal static unsafe void DestroyKeyRefBlock(NativeInterop.AllocatorImpl* _Al, KeyValueRef** _Ptr)
    {
        DestroyKeyRefNoOp(_Al, _Ptr);
    }

    internal static unsafe void DestroyNodeLinkBlock(NativeInterop.AllocatorImpl* _Al, NativeInterop.Block40Part77** _Ptr)
    {
        DestroyNodeLinkNoOp(_Al, _Ptr);
    }

    internal static unsafe NativeInterop.KeyComparerBase* PassThroughComparatorArg(NativeInterop.KeyComparerBase* _Arg)
    {
        NativeInterop.KeyComparerBase* result = _Arg;
        return result;
    }

    /// <summary>
    /// The allocator step only returns its argument, and ResetNodeListBase then runs on the same
    /// address; the tag parameter is not read.
    /// </summary>
    internal static unsafe NativeInterop.NativeBlock049* ConstructTreeHeadWithNil(NativeInterop.NativeBlock049* self, NativeInterop._Zero_then_variadic_args_t tag)
    {
        ConstructHeadNodeNoOp((NativeInterop.TreeNodeAllocator22*)self);
        ResetNodeListBase((NativeInterop.NodeListBase*)self);
        return self;
    }

    internal static unsafe NativeInterop.Block40Part77** PassThroughNodeLinkArg(NativeInterop.Block40Part77** _Arg)
    {
        NativeInterop.Block40Part77** result = _Arg;
        return result;
    }

    internal static unsafe void ConstructNodeLinkCopy(NativeInterop.AllocatorImpl* _Al, NativeInterop.Block40Part77** _Ptr, NativeInterop.Block40Part77** source)
    {
        ConstructNodeLinkBlock(_Al, _Ptr, PassThroughNodeLinkArg(source));
    }

    /// <summary>
    /// Steps a KeyValueRef-tree iterator back to its predecessor in place through
    /// NormalizeIteratorNode2.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part15* NormalizeIteratorInPlace(NativeInterop.Block8Part15* self)
    {
        NormalizeIteratorNode2((NativeInterop.EightByteRecord61*)self);
        return self;
    }

    internal static unsafe NativeInterop.TreeNodeAllocator22* ConstructHeadNodeNoOp(NativeInterop.TreeNodeAllocator22* self)
    {
        PassThroughTreeAllocator((NativeInterop.AllocatorImpl*)self);
        return self;
    }

    /// <summary>
    /// Empty: the NilTag overload does nothing.
    /// </summary>
    internal static unsafe void NoOpNil(NativeInterop.TreeMap2* self, NativeInterop.NilTag tag)
    {
    }

    /// <summary>
    /// Predecessor walk for the KeyValueRef tree, the same steps as NormalizeNodePointer. From the
    /// head it moves to the last node through the head's right link, and from the first node it
    /// climbs to the root and then moves to the head.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord61* NormalizeIteratorNode2(NativeInterop.EightByteRecord61* self)
    {
        NativeInterop.Block40Part77** current = (NativeInterop.Block40Part77**)self;
        NativeInterop.Block40Part77* parent;
        if (*TreeNodeIsNilSlot(*current) != 0)
            *current = *TreeNodeRightSlot(*current);
        else if (*TreeNodeIsNilSlot(*GetNodeLinkPtr(*current)) == 0)
            *current = FindRightmostNode2(*GetNodeLinkPtr(*current));
        else
        {
            // Climbs while the current node is its parent's left child, stopping at the head or at
            // a right child.
            while (true)
            {
                parent = *TreeNodeParentSlot(*current);
                if (*TreeNodeIsNilSlot(parent) != 0 || *current != *GetNodeLinkPtr(parent))
                    break;
                *current = parent;
            }
            // After the climb, a real node steps to the parent saved at the last loop pass.
            if (*TreeNodeIsNilSlot(*current) == 0)
                *current = parent;
        }
        NativeInterop.EightByteRecord61* result = self;
        return result;
    }

    internal static unsafe NativeInterop.AllocatorImpl* PassThroughTreeAllocator(NativeInterop.AllocatorImpl* self)
    {
        return self;
    }

    internal static unsafe KeyValueRef** PassThroughKeyRef4(KeyValueRef** _Arg)
    {
        KeyValueRef** result = _Arg;
        return result;
    }

    internal static unsafe void DestroyKeyRefNoOp(NativeInterop.AllocatorImpl* self, KeyValueRef** _Ptr)
    {
    }

    internal static unsafe NativeInterop.Block8Part15* PassThroughIteratorArg(NativeInterop.Block8Part15* _Arg)
    {
        NativeInterop.Block8Part15* result = _Arg;
        return result;
    }

    internal static unsafe void DestroyNodeLinkNoOp(NativeInterop.AllocatorImpl* self, NativeInterop.Block40Part77** _Ptr)
    {
    }

    /// <summary>
    /// Copies the 8-byte node pointer into _Ptr only when PlacementNew returns a non-null slot.
    /// </summary>
    internal static unsafe void ConstructNodeLinkBlock(NativeInterop.AllocatorImpl* self, NativeInterop.Block40Part77** _Ptr, NativeInterop.Block40Part77** source)
    {
        NativeInterop.Block40Part77** slot = (NativeInterop.Block40Part77**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null)
        {
            *(long*)slot = *(long*)PassThroughNodeLinkArg(source);
        }
    }

    /// <summary>
    /// Returns ReturnMaxNodeConstant's fixed value through the allocator view; the tag is not read.
    /// </summary>
    internal static unsafe ulong GetMaxNodeCount(NativeInterop.TreeMap2* self)
    {
        ulong result;
        NativeInterop.NilTag tag = default(NativeInterop.NilTag);
        result = GetMaxNodeCountFromAllocator(GetAllocatorOfTree((NativeInterop.WideBlock59*)self), tag);
        return result;
    }

    internal static unsafe ulong GetMaxNodeCountFromAllocator(NativeInterop.TreeNodeAllocator22* self, NativeInterop.NilTag tag)
    {
        ulong result = GetAllocatorMaxCount((NativeInterop.AllocatorImpl*)self);
        return result;
    }

    internal static unsafe NativeInterop.TreeNodeAllocator22* GetAllocatorOfTree(NativeInterop.WideBlock59* self)
    {
        NativeInterop.TreeNodeAllocator22* result = AsNodeAllocator2(AsHeaderBase((NativeInterop.TreeHeaderBase*)self));
        return result;
    }

    internal static unsafe NativeInterop.TreeNodeAllocator22* AsNodeAllocator2(NativeInterop.NativeBlock049* self)
    {
        NativeInterop.TreeNodeAllocator22* result = (NativeInterop.TreeNodeAllocator22*)self;
        return result;
    }

    internal static unsafe ulong GetAllocatorMaxCount(NativeInterop.AllocatorImpl* _Al)
    {
        ulong result = ReturnMaxNodeConstant(_Al);
        return result;
    }

    /// <summary>
    /// Fixed constant, the same value ReturnMaxSizeConstant returns; the allocator is not read.
    /// </summary>
    internal static unsafe ulong ReturnMaxNodeConstant(NativeInterop.AllocatorImpl* self)
    {
        ulong result = 461168601842738790ul;
        return result;
    }

    /// <summary>
    /// Builds a node holding the given entry through CreateTreeNodeWithKey; the tag is ignored.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part77* InsertKeyAtTree(NativeInterop.TreeMap2* self, NativeInterop.NilTag tag, KeyValueRef** _Val)
    {
        NativeInterop.Block40Part77* result = CreateTreeNodeWithKey((NativeInterop.WideBlock59*)self, PassThroughKeyRef4(_Val));
        return result;
    }

    internal static unsafe NativeInterop.Block8Part15* PassThroughIterator2(NativeInterop.Block8Part15* _Arg)
    {
        NativeInterop.Block8Part15* result = _Arg;
        return result;
    }

    /// <summary>
    /// Same steps as DestroyNodeLinksOfTree: the link destructions do nothing and the 40-byte node
    /// is freed.
    /// </summary>
    internal static unsafe void EraseNodeLinks(NativeInterop.WideBlock59* self, NativeInterop.Block40Part77* _Pnode)
    {
        DestroyNodeLink(GetNodeAllocator(self), PassThroughNodeLink(GetNodeLeftLink(_Pnode)));
        DestroyNodeLink(GetNodeAllocator(self), PassThroughNodeLink(GetNodeParentLink(_Pnode)));
        DestroyNodeLink(GetNodeAllocator(self), PassThroughNodeLink(GetNodeRightLink(_Pnode)));
        ReleaseNodes2(GetNodeAllocator(self), _Pnode, 1ul);
    }

    internal static unsafe void ConstructKeyRefAt(NativeInterop.TreeNodeAllocator22* self, KeyValueRef** _Ptr, KeyValueRef** source)
    {
        ConstructKeyRefFromRef((NativeInterop.AllocatorImpl*)self, _Ptr, PassThroughKeyRef4(source));
    }

    internal static unsafe void ConstructKeyRefFromRef(NativeInterop.AllocatorImpl* _Al, KeyValueRef** _Ptr, KeyValueRef** source)
    {
        ConstructKeyRefCopy(_Al, _Ptr, PassThroughKeyRef4(source));
    }

    /// <summary>
    /// Copies the 8-byte KeyValueRef pointer into _Ptr only when PlacementNew returns a non-null
    /// slot.
    /// </summary>
    internal static unsafe void ConstructKeyRefCopy(NativeInterop.AllocatorImpl* self, KeyValueRef** _Ptr, KeyValueRef** source)
    {
        KeyValueRef** slot = (KeyValueRef**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null)
        {
            *(long*)slot = *(long*)PassThroughKeyRef4(source);
        }
    }

    /// <summary>
    /// Wraps the native pointer and the bXApp flag in a new GXTIES.TieMethod.
    /// </summary>
    internal static unsafe GXTIES.TieMethod CreateTieMethod(PRILENOR.TieMethod* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        GXTIES.TieMethod result = default(GXTIES.TieMethod);
        result = new GXTIES.TieMethod(pObj, bXApp);
        return result;
    }

    /// <summary>
    /// True exactly when AreTieMethodIteratorsEqual is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualTieMethodIterator(NativeInterop.Block8Part16* self, NativeInterop.Block8Part16* _Right)
    {
        bool result = AreTieMethodIteratorsEqual(self, _Right) ? false : true;
        return result;
    }

    /// <summary>
    /// Advances the iterator in place through AdvanceTieMethodIterator.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part16* IncrementTieMethodIterator(NativeInterop.Block8Part16* self)
    {
        AdvanceTieMethodIterator((NativeInterop.EightByteRecord62*)self);
        return self;
    }

    /// <summary>
    /// Reads the current node pointer from the iterator and returns the address of its key slot, so
    /// the iterator must not be at the end position.
    /// </summary>
    internal static unsafe TieMethodValueRef** GetTieMethodNodeLink(NativeInterop.Block8Part16* self)
    {
        TieMethodValueRef** result = TieMethodNodeKeySlot(*(NativeInterop.Block40Part78**)self);
        return result;
    }

    /// <summary>
    /// Frees all nodes from the root down, then points the root, rightmost and leftmost links at
    /// the head and stores a size of zero. The root has to be read before it is reset to the head,
    /// or the destroy call would receive the head instead of the root.
    /// </summary>
    internal static unsafe void ClearTieMethodMap(NativeInterop.TieMethodMap* self)
    {
        DestroyTieMethodTree(self, *GetTieMethodRootLink(self));
        *(long*)GetTieMethodRootLink(self) = *(long*)GetTieMethodHeadLink((NativeInterop.WideBlock60*)self);
        *(long*)GetTieMethodRightmostLink(self) = *(long*)GetTieMethodHeadLink((NativeInterop.WideBlock60*)self);
        *(long*)GetTieMethodLeftmostLink(self) = *(long*)GetTieMethodHeadLink((NativeInterop.WideBlock60*)self);
        *(long*)GetTieMethodSizeSlot((NativeInterop.WideBlock60*)self) = 0L;
    }

    /// <summary>
    /// The stored 64-bit size is reinterpreted as unsigned.
    /// </summary>
    internal static unsafe ulong GetTieMethodCount(NativeInterop.TieMethodMap* self)
    {
        ulong result = (ulong)(*(long*)GetTieMethodSizeRef((NativeInterop.WideBlock60*)self));
        return result;
    }

    /// <summary>
    /// Begin is the leftmost node, which after ClearTieMethodMap is the head, so begin and end then
    /// compare equal.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part16* GetBeginTieMethod(NativeInterop.TieMethodMap* self, NativeInterop.Block8Part16* where)
    {
        SetTieMethodIterator(where, *GetTieMethodLeftmostLink(self), GetTieMethodNodeList((NativeInterop.WideBlock60*)self));
        return where;
    }

    /// <summary>
    /// End is the head node.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part16* GetEndTieMethod(NativeInterop.TieMethodMap* self, NativeInterop.Block8Part16* where)
    {
        SetTieMethodIterator(where, *GetTieMethodHeadLink((NativeInterop.WideBlock60*)self), GetTieMethodNodeList((NativeInterop.WideBlock60*)self));
        return where;
    }

    /// <summary>
    /// Reads the 8-byte pointer stored at self without changing it.
    /// </summary>
    internal static unsafe PRILENOR.TieMethod* GetTieMethodHandle(TieMethodValueRef* self)
    {
        PRILENOR.TieMethod* result = *(PRILENOR.TieMethod**)self;
        return result;
    }

    internal static unsafe PRILENOR.TieMethod* PeekTieMethodHandle(TieMethodValueRef* self)
    {
        PRILENOR.TieMethod* result = *(PRILENOR.TieMethod**)self;
        return result;
    }

    /// <summary>
    /// Releases the stored handle first and then zeroes the slot, so the release runs while the old
    /// pointer is still in place.
    /// </summary>
    internal static unsafe void ResetTieMethod(TieMethodValueRef* self)
    {
        ReleaseTieMethodHandle(self);
        *(long*)self = 0L;
    }

    /// <summary>
    /// A null IP leaves the existing pointer untouched.
    /// </summary>
    internal static unsafe void AssignTieMethod(TieMethodValueRef* self, PRILENOR.TieMethod* IP)
    {
        if (IP != null)
            *(PRILENOR.TieMethod**)self = IP;
    }

    /// <summary>
    /// Empty: disposing the slot does nothing.
    /// </summary>
    internal static unsafe void DisposeTieMethodNoOp(TieMethodValueRef* self)
    {
    }

    /// <summary>
    /// The node pointer is the iterator's first field.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part78* GetTieMethodNode(NativeInterop.EightByteRecord62* self)
    {
        NativeInterop.Block40Part78* result = *(NativeInterop.Block40Part78**)self;
        return result;
    }
}
