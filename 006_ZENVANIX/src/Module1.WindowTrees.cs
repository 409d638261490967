/*
 * Keeps two ordered trees of native pointers, one keyed by window pointers and one by
 * window-collection pointers, with a few helpers for a third view tree, all by raw reads and
 * writes of node memory. Each tree hangs off a head node: its first-word link holds the leftmost
 * node, its parent link the root and its right link the rightmost node, and a per-node nil flag
 * marks the head and ends every descent. Lookups start at the root and descend using an unsigned
 * comparison of key words. Iterators hold a node pointer and move in order through the successor
 * and predecessor routines. Teardown frees the nodes under the root before pointing the links back
 * at the head and zeroing the count. The allocator, comparer and iterator-list views of a tree all
 * start at the tree block's own address.
 */
using System.Runtime.InteropServices;
using PRILENOR;



internal partial class Module1
{
    /// <summary>
    /// Frees only this one node. Its left, parent and right link slots go through
    /// ReleaseViewNodeSlot, then the block goes back to the allocator as a single element; no child
    /// is visited.
    /// </summary>
    internal static unsafe void DestroyNodeTree(NativeInterop.WideBlock69* self, NativeInterop.Block40Part87* _Pnode)
    {
        ReleaseViewNodeSlot(GetViewsAllocator(self), ForwardViewNodeSlot(GetViewsLeftSlot(_Pnode)));
        ReleaseViewNodeSlot(GetViewsAllocator(self), ForwardViewNodeSlot(GetViewsParentSlot(_Pnode)));
        ReleaseViewNodeSlot(GetViewsAllocator(self), ForwardViewNodeSlot(GetViewsRightSlot(_Pnode)));
        // The link slots are released first, while the node memory is still valid; the count of 1
        // returns exactly this node.
        ReleaseViewNodeBlock(GetViewsAllocator(self), _Pnode, 1ul);
    }

    /// <summary>
    /// Copies one ViewRef pointer word into caller-supplied storage by way of
    /// ForwardConstructFromValue and AllocateValueCopy. The allocator argument is only
    /// reinterpreted and never used to obtain memory.
    /// </summary>
    internal static unsafe void ConstructFromValue(NativeInterop.ViewAllocator* self, ViewRef* * _Ptr, ViewRef* * value)
    {
        ForwardConstructFromValue((NativeInterop.ViewAllocatorBase*)self, _Ptr, ForwardViewRefRaw(value));
    }

    internal static unsafe void ForwardConstructFromValue(NativeInterop.ViewAllocatorBase* _Al, ViewRef* * _Ptr, ViewRef* * value)
    {
        AllocateValueCopy(_Al, _Ptr, ForwardViewRefRaw(value));
    }

    internal static unsafe void AllocateValueCopy(NativeInterop.ViewAllocatorBase* self, ViewRef* * _Ptr, ViewRef* * value)
    {
        // PlacementNew yields the 8-byte slot at _Ptr rather than new memory. The single
        // pointer-sized word is copied only when that slot is non-null.
        ViewRef* * slot = (ViewRef* *)PlacementNew(8uL, _Ptr);

        if (slot != null)
        {
            *(long*)slot = *(long*)ForwardViewRefRaw(value);
        }
    }

    /// <summary>
    /// Creates a new managed ZENVANIX.Window around the native pointer on every call and passes
    /// bXApp through unchanged. Two calls with the same pointer therefore give two distinct wrapper
    /// objects.
    /// </summary>
    internal static unsafe ZENVANIX.Window WrapWindow(PRILENOR.Window* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.Window wrapper = null;
        wrapper = new ZENVANIX.Window(pObj, bXApp);
        ZENVANIX.Window result = wrapper;
        return result;
    }

    /// <summary>
    /// Plain negation of AreIteratorsEqual, so two iterators differ exactly when they hold
    /// different node pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorNotEqual(NativeInterop.Block8Part26* self, NativeInterop.Block8Part26* _Right)
    {
        int flag;

        if (!AreIteratorsEqual(self, _Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Advances the iterator in place to its in-order successor and returns the same pointer, so it
    /// is used like a pre-increment.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part26* NormalizeIteratorCopy(NativeInterop.Block8Part26* self)
    {
        NormalizeIteratorNode((NativeInterop.EightByteRecord72*)self);
        NativeInterop.Block8Part26* result = self;
        return result;
    }

    /// <summary>
    /// Reads the current node from the iterator's first word and returns the address of the value
    /// stored in that node.
    /// </summary>
    internal static unsafe WindowSlot** GetNodeValuePointer(NativeInterop.Block8Part26* self)
    {
        WindowSlot** result = GetNodeValue(*(NativeInterop.Block40Part88**)self);
        return result;
    }

    /// <summary>
    /// Empties the tree. The nodes under the root are freed, then root, leftmost and rightmost all
    /// point back at the head and the stored count becomes 0. After this, MakeBeginIterator and
    /// MakeEndIterator yield equal iterators.
    /// </summary>
    internal static unsafe void ResetHeadNode(NativeInterop.WindowTree* self)
    {
        // Freeing has to come first: once the root link points at the head, the old nodes can no
        // longer be reached.
        DestroySubtree(self, *GetRootSlot(self));
        *(long*)GetRootSlot(self) = *(long*)GetHeadSlot((NativeInterop.WideBlock70*)self);
        *(long*)GetLeftmostSlot(self) = *(long*)GetHeadSlot((NativeInterop.WideBlock70*)self);
        *(long*)GetRightmostSlot(self) = *(long*)GetHeadSlot((NativeInterop.WideBlock70*)self);
        *(long*)GetSizeSlotFromMap((NativeInterop.WideBlock70*)self) = 0;
    }

    /// <summary>
    /// Reads the stored element count as a signed 64-bit word and returns it reinterpreted as
    /// unsigned.
    /// </summary>
    internal static unsafe ulong GetNodeCount(NativeInterop.WindowTree* self)
    {
        ulong result = (ulong)(*(long*)GetSizeSlot((NativeInterop.WideBlock70*)self));
        return result;
    }

    /// <summary>
    /// Places the iterator on the node held in the head's first-word link and registers it with
    /// the tree's iterator list. On an empty tree that is the head.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part26* MakeBeginIterator(NativeInterop.WindowTree* self, NativeInterop.Block8Part26* target)
    {
        InitIterator(target, *GetLeftmostSlot(self), GetListHeader((NativeInterop.WideBlock70*)self));
        NativeInterop.Block8Part26* result = target;
        return result;
    }

    /// <summary>
    /// Places the iterator on the head node itself.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part26* MakeEndIterator(NativeInterop.WindowTree* self, NativeInterop.Block8Part26* target)
    {
        InitIterator(target, *GetHeadSlot((NativeInterop.WideBlock70*)self), GetListHeader((NativeInterop.WideBlock70*)self));
        NativeInterop.Block8Part26* result = target;
        return result;
    }

    /// <summary>
    /// Reads the window pointer from the slot's first word without touching any reference.
    /// ReadWindowPointer performs the identical read.
    /// </summary>
    internal static unsafe PRILENOR.Window* GetWindowPointer(WindowSlot* self)
    {
        PRILENOR.Window* result = *(PRILENOR.Window**)self;
        return result;
    }

    internal static unsafe PRILENOR.Window* ReadWindowPointer(WindowSlot* self)
    {
        PRILENOR.Window* result = *(PRILENOR.Window**)self;
        return result;
    }

    /// <summary>
    /// ReleaseWindowReference acts on the slot while it still holds the pointer, and only then is
    /// the word zeroed. Reversing the steps would hand it a null slot. The zeroing stops later
    /// reads through GetWindowPointer from seeing the old pointer.
    /// </summary>
    internal static unsafe void ReleaseWindowPointer(WindowSlot* self)
    {
        ReleaseWindowReference(self);
        *(long*)self = 0;
    }

    /// <summary>
    /// A null IP is ignored and the slot keeps the pointer it already held. A non-null pointer is
    /// stored as is, with no reference taken here.
    /// </summary>
    internal static unsafe void AssignWindowPointer(WindowSlot* self, PRILENOR.Window* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.Window**)self = IP;
        }
    }

    internal static unsafe void ClearWindowSlot(WindowSlot* self)
    {
    }

    /// <summary>
    /// An iterator's first word is its current node: the same word InitializeIterator writes and
    /// AreIteratorsEqual compares.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part88* GetIteratorNode(NativeInterop.EightByteRecord72* self)
    {
        NativeInterop.Block40Part88* result = *(NativeInterop.Block40Part88**)self;
        return result;
    }

    /// <summary>
    /// Moves the iterator to the in-order successor of its node. Example: root 10 with left child 5
    /// and right child 20. From 5 the right link is nil and 5 is its parent's left child, so the
    /// climb stops at once and lands on 10. From 10 the right subtree's leftmost node is 20. From
    /// 20 the climb passes 10 and stops at 10's nil-flagged parent, which becomes the position.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord72* NormalizeIteratorNode(NativeInterop.EightByteRecord72* self)
    {
        NativeInterop.Block40Part88* parent;

        // An iterator already on a nil-flagged node, such as the end position, is left where it
        // is.
        if (*GetNodeNilFlag(*(NativeInterop.Block40Part88**)self) != 0)
        {
        }
        else if (*GetNodeNilFlag(*GetNodeRightLink(*(NativeInterop.Block40Part88**)self)) == 0)
        {
            *(NativeInterop.Block40Part88**)self = FindLeftmostNode(*GetNodeRightLink(*(NativeInterop.Block40Part88**)self));
        }
        else
        {
            // With no right subtree, climb while the current node is its parent's right child. The
            // first parent reached from a left child, or the first nil-flagged parent, is the
            // successor.
            for (; ; )
            {
                parent = *GetNodeParentLink(*(NativeInterop.Block40Part88**)self);

                if (*GetNodeNilFlag(parent) != 0 || *(NativeInterop.Block40Part88**)self != *GetNodeRightLink(parent))
                {
                    break;
                }

                *(NativeInterop.Block40Part88**)self = parent;
            }

            *(NativeInterop.Block40Part88**)self = parent;
        }

        NativeInterop.EightByteRecord72* result = self;
        return result;
    }

    /// <summary>
    /// Compares only the first 8-byte word, the current node pointer, so two iterators on the same
    /// node are equal however they were created.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreIteratorsEqual(NativeInterop.Block8Part26* self, NativeInterop.Block8Part26* _Right)
    {
        int flag;

        if (*(long*)self == *(long*)_Right)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Reinterprets the iterator as its node-holding record and fills it through
    /// InitializeIterator, returning the same pointer for chaining.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part26* InitIterator(NativeInterop.Block8Part26* self, NativeInterop.Block40Part88* _Pnode, NativeInterop.WindowNodeLink* _Plist)
    {
        InitializeIterator((NativeInterop.EightByteRecord72*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// This and GetHeadSlotFromMap both reinterpret the tree's own address with no offset, so they
    /// read the same word: the pointer to the nil-flagged head node.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part88** GetHeadSlot(NativeInterop.WideBlock70* self)
    {
        NativeInterop.Block40Part88** result = (NativeInterop.Block40Part88**)GetListHeader(self);
        return result;
    }

    /// <summary>
    /// Neither CastToHeadBase nor CastToListHeader adds an offset. The list header, the allocator
    /// view from GetAllocator and the comparer from GetComparer therefore all begin at the tree
    /// block's first byte.
    /// </summary>
    internal static unsafe NativeInterop.WindowNodeLink* GetListHeader(NativeInterop.WideBlock70* self)
    {
        NativeInterop.WindowNodeLink* result = CastToListHeader(CastToHeadBase((NativeInterop.WindowRawPointer*)self));
        return result;
    }

    internal static unsafe NativeInterop.WindowKeyComparer* GetComparer(NativeInterop.WideBlock70* self)
    {
        NativeInterop.WindowKeyComparer* result = CastToComparer((NativeInterop.WindowRawPointer*)self);
        return result;
    }

    /// <summary>
    /// Frees only the head node through DestroyNodeAndChildren. Any other nodes must already have
    /// been released, as ResetHeadNode does through DestroySubtree.
    /// </summary>
    internal static unsafe void DestroyTreeFromHead(NativeInterop.WideBlock70* self)
    {
        DestroyNodeAndChildren(self, *GetHeadSlot(self));
    }

    /// <summary>
    /// GetNodeKey returns the node's value address and GetKeyValueSlot hands it back unchanged, so
    /// the key pointer and the value pointer are the same address.
    /// </summary>
    internal static unsafe WindowSlot** GetNodeKeyPointer(NativeInterop.WindowTree* self, NativeInterop.Block40Part88* _Pnode)
    {
        WindowSlot** result = GetKeyValueSlot(self, GetNodeKey(_Pnode));
        return result;
    }

    /// <summary>
    /// The root is kept in the head node's parent link.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part88** GetRootSlot(NativeInterop.WindowTree* self)
    {
        NativeInterop.Block40Part88** result = GetParentSlot(*GetHeadSlotFromMap((NativeInterop.WideBlock70*)self));
        return result;
    }

    /// <summary>
    /// The head node's right link holds the rightmost node, the position NormalizeIteratorRight
    /// steps to from the end.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part88** GetRightmostSlot(NativeInterop.WindowTree* self)
    {
        NativeInterop.Block40Part88** result = GetRightChildSlot(*GetHeadSlotFromMap((NativeInterop.WideBlock70*)self));
        return result;
    }

    /// <summary>
    /// The head node's first-word link holds the leftmost node, where MakeBeginIterator starts. In
    /// an empty tree that link is the head itself, which makes begin equal end.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part88** GetLeftmostSlot(NativeInterop.WindowTree* self)
    {
        NativeInterop.Block40Part88** result = GetLeftChildSlot(*GetHeadSlotFromMap((NativeInterop.WideBlock70*)self));
        return result;
    }

    /// <summary>
    /// Frees every node from _Rootnode downward. It recurses into each right subtree and walks the
    /// left spine in a loop, so recursion depth grows only with right turns. Example: 10 with left
    /// 5 and right 20. The call recurses on 20 and frees it, moves to 5, frees 10, then frees 5 on
    /// the next pass. A nil-flagged start, as in an empty tree, frees nothing.
    /// </summary>
    internal static unsafe void DestroySubtree(NativeInterop.WindowTree* self, NativeInterop.Block40Part88* _Rootnode)
    {
        NativeInterop.Block40Part88* node = _Rootnode;

        while (*GetIsNilFlag(node) == 0)
        {
            DestroySubtree(self, *GetRightChildSlot(node));
            // The left child must be read here, before the current node is returned to the
            // allocator and its links become unreadable.
            node = *GetLeftChildSlot(node);
            // ReleaseNodeBuffer ends in ReleaseValueNoOp, whose body is empty. The stored pointer
            // key is left as is, and only DeallocateNodes returns memory.
            ReleaseNodeBuffer(GetAllocator((NativeInterop.WideBlock70*)self), IdentityValuePointer(GetNodeKey(_Rootnode)));
            DeallocateNodes(GetAllocator((NativeInterop.WideBlock70*)self), _Rootnode, 1ul);
            _Rootnode = node;
        }
    }

    /// <summary>
    /// Forwards to InsertUniqueKey, which fills target, and returns that same target so the result
    /// record can be read directly.
    /// </summary>
    internal static unsafe NativeInterop.RecordBlock085* InsertKeyValue(NativeInterop.WindowTree* self, NativeInterop.RecordBlock085* target, WindowSlot** _Keyval)
    {
        InsertUniqueKey(self, target, _Keyval);
        NativeInterop.RecordBlock085* result = target;
        return result;
    }

    /// <summary>
    /// Builds an iterator on the lower-bound node: the first whose key is not less than _Keyval, or
    /// the end position when every key is smaller. Landing on a node does not mean the keys are
    /// equal, so callers still have to compare the found key with _Keyval.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part26* FindIteratorByKey(NativeInterop.WindowTree* self, NativeInterop.Block8Part26* target, WindowSlot** _Keyval)
    {
        InitIterator(target, FindLowerBoundNode(self, _Keyval), GetListHeader((NativeInterop.WideBlock70*)self));
        NativeInterop.Block8Part26* result = target;
        return result;
    }

    /// <summary>
    /// Stores the comparer through StoreComparer and returns the tree pointer for chaining.
    /// </summary>
    internal static unsafe NativeInterop.WindowTree* SetComparer(NativeInterop.WindowTree* self, NativeInterop.WindowKeyComparer* _Parg)
    {
        StoreComparer((NativeInterop.WideBlock70*)self, _Parg);
        return self;
    }

    /// <summary>
    /// Orders keys by their first 8-byte word read as unsigned, so pointer keys sort by address.
    /// Example: 0x1000 against 0x2000 gives true, the reverse gives false, and equal words give
    /// false. The unsigned cast keeps addresses with the top bit set above small ones, as a signed
    /// compare would not.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsLessThanKey(NativeInterop.WindowKeyComparer* self, WindowSlot** _Left, WindowSlot** _Right)
    {
        int flag;

        if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// The node pointer must sit in the first word, where AreIteratorsEqual and GetIteratorNode
    /// read it. The rest of the record is set by InitIteratorBase from the list header.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord72* InitializeIterator(NativeInterop.EightByteRecord72* self, NativeInterop.Block40Part88* _Pnode, NativeInterop.WindowNodeLink* _Plist)
    {
        *(NativeInterop.Block40Part88**)self = _Pnode;
        InitIteratorBase((NativeInterop._Iterator_base0*)self, _Plist);
        return self;
    }

    internal static unsafe NativeInterop.NativeBlock060* CastToHeadBase(NativeInterop.WindowRawPointer* self)
    {
        NativeInterop.NativeBlock060* result = (NativeInterop.NativeBlock060*)self;
        return result;
    }

    internal static unsafe NativeInterop.WindowKeyComparer* CastToComparer(NativeInterop.WindowRawPointer* self)
    {
        NativeInterop.WindowKeyComparer* result = (NativeInterop.WindowKeyComparer*)self;
        return result;
    }

    internal static unsafe NativeInterop.WindowNodeLink* CastToListHeader(NativeInterop.NativeBlock060* self)
    {
        NativeInterop.WindowNodeLink* result = (NativeInterop.WindowNodeLink*)self;
        return result;
    }

    /// <summary>
    /// Follows first-word links while the next node is not nil-flagged and returns the last real
    /// node reached. A node with no left child is returned unchanged. The successor step and
    /// FindMinimumNode both rely on it.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part88* FindLeftmostNode(NativeInterop.Block40Part88* _Pnode)
    {
        while (*GetNodeNilFlag(*GetSlotFromNode(_Pnode)) == 0)
        {
            _Pnode = *GetSlotFromNode(_Pnode);
        }

        NativeInterop.Block40Part88* result = _Pnode;
        return result;
    }

    internal static unsafe void DeallocateNodes(NativeInterop.ListBase1* self, NativeInterop.Block40Part88* _Ptr, ulong _Count)
    {
        DeallocateBuffer((NativeInterop.AllocatorBase1*)self, _Ptr, _Count);
    }

    internal static unsafe NativeInterop.Block40Part88** GetHeadSlotFromMap(NativeInterop.WideBlock70* self)
    {
        NativeInterop.Block40Part88** result = (NativeInterop.Block40Part88**)GetListHeaderFromMap(self);
        return result;
    }

    internal static unsafe NativeInterop.WindowNodeLink* GetListHeaderFromMap(NativeInterop.WideBlock70* self)
    {
        NativeInterop.WindowNodeLink* result = CastToListHeaderBase(CastToBaseNode((NativeInterop.WindowRawPointer*)self));
        return result;
    }

    internal static unsafe NativeInterop.ListBase1* GetAllocator(NativeInterop.WideBlock70* self)
    {
        NativeInterop.ListBase1* result = CastToAllocatorView(CastToHeadBase((NativeInterop.WindowRawPointer*)self));
        return result;
    }

    /// <summary>
    /// Frees only _Pnode. The three link releases end in ReleaseSlotNoOp, whose body is empty, then
    /// DeallocateNodes returns one 40-byte element; no child is visited.
    /// </summary>
    internal static unsafe void DestroyNodeAndChildren(NativeInterop.WideBlock70* self, NativeInterop.Block40Part88* _Pnode)
    {
        ReleaseSlot(GetAllocator(self), IdentitySlot(GetLeftChildSlot(_Pnode)));
        ReleaseSlot(GetAllocator(self), IdentitySlot(GetParentSlot(_Pnode)));
        ReleaseSlot(GetAllocator(self), IdentitySlot(GetRightChildSlot(_Pnode)));
        DeallocateNodes(GetAllocator(self), _Pnode, 1ul);
    }

    internal static unsafe WindowSlot** GetNodeKey(NativeInterop.Block40Part88* _Pnode)
    {
        WindowSlot** result = GetNodeValue(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part88** GetRightChildSlot(NativeInterop.Block40Part88* _Pnode)
    {
        NativeInterop.Block40Part88** result = GetNodeRightLink(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part88** GetParentSlot(NativeInterop.Block40Part88* _Pnode)
    {
        NativeInterop.Block40Part88** result = GetNodeParentLink(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part88** GetLeftChildSlot(NativeInterop.Block40Part88* _Pnode)
    {
        NativeInterop.Block40Part88** result = GetSlotFromNode(_Pnode);
        return result;
    }

    internal static unsafe sbyte* GetIsNilFlag(NativeInterop.Block40Part88* _Pnode)
    {
        sbyte* result = GetNodeNilFlag(_Pnode);
        return result;
    }

    internal static unsafe WindowSlot** GetKeyValueSlot(NativeInterop.WindowTree* self, WindowSlot** _Val)
    {
        WindowSlot** result = IdentityKeyPointer(_Val);
        return result;
    }

    internal static unsafe NativeInterop.NativeBlock060* CastToBaseNode(NativeInterop.WindowRawPointer* self)
    {
        NativeInterop.NativeBlock060* result = (NativeInterop.NativeBlock060*)self;
        return result;
    }

    internal static unsafe NativeInterop.WindowNodeLink* CastToListHeaderBase(NativeInterop.NativeBlock060* self)
    {
        NativeInterop.WindowNodeLink* result = (NativeInterop.WindowNodeLink*)self;
        return result;
    }

    internal static unsafe NativeInterop.ListBase1* CastToAllocatorView(NativeInterop.NativeBlock060* self)
    {
        NativeInterop.ListBase1* result = (NativeInterop.ListBase1*)self;
        return result;
    }

    /// <summary>
    /// A node's first word is the link used by GetLeftChildSlot and FindLeftmostNode. The node
    /// address itself points at it, so no offset is applied.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part88** GetSlotFromNode(NativeInterop.Block40Part88* _Pnode)
    {
        NativeInterop.Block40Part88** result = (NativeInterop.Block40Part88**)_Pnode;
        return result;
    }

    /// <summary>
    /// Nodes are freed as 40-byte elements, the size AllocateNodeBuffer requests, so the two sizes
    /// have to change together.
    /// </summary>
    internal static unsafe void DeallocateBuffer(NativeInterop.AllocatorBase1* self, NativeInterop.Block40Part88* _Ptr, ulong _Count)
    {
        DeallocateArray(_Ptr, _Count, 40ul);
    }

    /// <summary>
    /// Stores the node from CreateHeadNode in the tree's first word, the slot every head, root and
    /// end lookup reads. It must run before GetRootSlot or the begin and end iterators are used.
    /// </summary>
    internal static unsafe void SetListHead(NativeInterop.WideBlock70* self)
    {
        *GetHeadSlot(self) = CreateHeadNode(self);
    }

    /// <summary>
    /// Thin name over FindLeftmostNode; FindMaximumNode is the matching name over
    /// FindRightmostNode.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part88* FindMinimumNode(NativeInterop.Block40Part88* _Pnode)
    {
        NativeInterop.Block40Part88* result = FindLeftmostNode(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part88* FindMaximumNode(NativeInterop.Block40Part88* _Pnode)
    {
        NativeInterop.Block40Part88* result = FindRightmostNode(_Pnode);
        return result;
    }

    internal static unsafe sbyte* GetIsNilFlagFromNode(NativeInterop.Block40Part88* _Pnode)
    {
        sbyte* result = GetNodeNilFlagRaw(_Pnode);
        return result;
    }

    internal static unsafe WindowSlot** IdentityKeyPointer(WindowSlot** _Val)
    {
        WindowSlot** result = _Val;
        return result;
    }

    /// <summary>
    /// Mirror of FindLeftmostNode along right links. NormalizeIteratorRight uses it to reach the
    /// largest key in a left subtree.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part88* FindRightmostNode(NativeInterop.Block40Part88* _Pnode)
    {
        while (*GetNodeNilFlag(*GetNodeRightLink(_Pnode)) == 0)
        {
            _Pnode = *GetNodeRightLink(_Pnode);
        }

        NativeInterop.Block40Part88* result = _Pnode;
        return result;
    }

    internal static unsafe NativeInterop.Block40Part88* AllocateNodes(NativeInterop.ListBase1* self, ulong _Count)
    {
        NativeInterop.Block40Part88* result = AllocateNodeBuffer((NativeInterop.AllocatorBase1*)self, _Count);
        return result;
    }

    /// <summary>
    /// Requests _Count elements of 40 bytes each from AllocateArray, the element size
    /// DeallocateBuffer frees with.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part88* AllocateNodeBuffer(NativeInterop.AllocatorBase1* self, ulong _Count)
    {
        NativeInterop.Block40Part88* result = (NativeInterop.Block40Part88*)AllocateArray(_Count, 40ul, true);
        return result;
    }

    /// <summary>
    /// Runs EmplaceHintCore with false and a default NilTag, then returns target, which that call
    /// fills.
    /// </summary>
    internal static unsafe NativeInterop.RecordBlock084* EmplaceAtHint(NativeInterop.WindowTree* self, NativeInterop.RecordBlock084* target, WindowSlot** _Val)
    {
        NativeInterop.RecordBlock084* result; NativeInterop.NilTag tag = default(NativeInterop.NilTag);
        EmplaceHintCore(self, target, false, _Val, tag);
        result = target;
        return result;
    }

    internal static unsafe WindowSlot** IdentityValuePointer(WindowSlot** _Val)
    {
        WindowSlot** result = _Val;
        return result;
    }

    internal static unsafe void ReleaseNodeBuffer(NativeInterop.ListBase1* self, WindowSlot** _Ptr)
    {
        ReleaseValueBuffer((NativeInterop.AllocatorBase1*)self, _Ptr);
    }

    /// <summary>
    /// Returns the first node whose key is not less than _Keyval; the head is the answer when no
    /// such node exists. Example with keys 10, 20 and 30 rooted at 20. A search for 20 records 20,
    /// goes left to 10, finds 10 smaller, ends and returns 20. A search for 25 passes right from 20
    /// and records 30. A search for 35 moves right each time and returns the head.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part88* FindLowerBoundNode(NativeInterop.WindowTree* self, WindowSlot** _Keyval)
    {
        NativeInterop.Block40Part88* node = *GetRootSlot(self);
        NativeInterop.Block40Part88* bound = *GetHeadSlotFromMap((NativeInterop.WideBlock70*)self);

        while (*GetIsNilFlag(node) == 0)
        {
            // Equal keys take the else branch, so the bound moves to the equal node and the search
            // continues left. That is what makes the result the first match rather than any match.
            if (IsKeyLess(self, GetNodeKeyPointer(self, node), _Keyval))
            {
                node = *GetRightChildSlot(node);
            }
            else
            {
                bound = node;
                node = *GetLeftChildSlot(node);
            }
        }

        NativeInterop.Block40Part88* result = bound;
        return result;
    }

    internal static unsafe NativeInterop.Block40Part88** IdentitySlot(NativeInterop.Block40Part88** _Val)
    {
        NativeInterop.Block40Part88** result = _Val;
        return result;
    }

    /// <summary>
    /// Ends in ReleaseSlotNoOp, whose body is empty, so releasing a link slot leaves its pointer
    /// untouched.
    /// </summary>
    internal static unsafe void ReleaseSlot(NativeInterop.ListBase1* self, NativeInterop.Block40Part88** _Ptr)
    {
        ReleaseSlotBuffer((NativeInterop.AllocatorBase1*)self, _Ptr);
    }

    /// <summary>
    /// Sets up the tree block's allocator and iterator-list parts at its base address through
    /// InitializeHeadNode, and returns the block.
    /// </summary>
    internal static unsafe NativeInterop.WindowRawPointer* ConstructNodeWithArgs(NativeInterop.WindowRawPointer* self, NativeInterop._One_then_variadic_args_t tag, NativeInterop.WindowKeyComparer* _Val1, NativeInterop._Zero_then_variadic_args_t* args)
    {
        IdentityArgument(_Val1);
        InitializeHeadNode((NativeInterop.NativeBlock060*)self, *IdentityZeroTag(args));
        return self;
    }

    internal static unsafe void ConstructSlotCopy(NativeInterop.ListBase1* self, NativeInterop.Block40Part88** _Ptr, NativeInterop.Block40Part88** value)
    {
        ConstructSlotCopyAlloc((NativeInterop.AllocatorBase1*)self, _Ptr, IdentitySlotPointer(value));
    }

    /// <summary>
    /// Takes the comparer view at the tree's base address and applies IsLessThanKey, the only
    /// ordering test the lower-bound search uses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKeyLess(NativeInterop.WindowTree* self, WindowSlot** _Left, WindowSlot** _Right)
    {
        bool result = IsLessThanKey(GetComparerFromMap((NativeInterop.WideBlock70*)self), _Left, _Right);
        return result;
    }

    internal static unsafe NativeInterop.WindowKeyComparer* GetComparerFromMap(NativeInterop.WideBlock70* self)
    {
        NativeInterop.WindowKeyComparer* result = CastToComparerBase((NativeInterop.WindowRawPointer*)self);
        return result;
    }

    internal static unsafe NativeInterop.WindowKeyComparer* CastToComparerBase(NativeInterop.WindowRawPointer* self)
    {
        NativeInterop.WindowKeyComparer* result = (NativeInterop.WindowKeyComparer*)self;
        return result;
    }

    internal static unsafe void ReleaseValueBuffer(NativeInterop.AllocatorBase1* _Al, WindowSlot** _Ptr)
    {
        ReleaseValueNoOp(_Al, _Ptr);
    }

    internal static unsafe void ReleaseSlotBuffer(NativeInterop.AllocatorBase1* _Al, NativeInterop.Block40Part88** _Ptr)
    {
        ReleaseSlotNoOp(_Al, _Ptr);
    }

    internal static unsafe NativeInterop.WindowKeyComparer* IdentityArgument(NativeInterop.WindowKeyComparer* _Arg)
    {
        NativeInterop.WindowKeyComparer* result = _Arg;
        return result;
    }

    /// <summary>
    /// Treats the same address first as the allocator view, which InitializeAllocatorBase leaves
    /// unchanged, then as the iterator-list proxy. The two parts therefore overlap at the block
    /// start.
    /// </summary>
    internal static unsafe NativeInterop.NativeBlock060* InitializeHeadNode(NativeInterop.NativeBlock060* self, NativeInterop._Zero_then_variadic_args_t tag)
    {
        InitializeAllocatorBase((NativeInterop.ListBase1*)self);
        InitializeContainerProxy((NativeInterop.WindowNodeLink*)self);
        return self;
    }

    internal static unsafe NativeInterop.Block40Part88** IdentitySlotPointer(NativeInterop.Block40Part88** _Arg)
    {
        NativeInterop.Block40Part88** result = _Arg;
        return result;
    }

    internal static unsafe void ConstructSlotCopyAlloc(NativeInterop.AllocatorBase1* _Al, NativeInterop.Block40Part88** _Ptr, NativeInterop.Block40Part88** value)
    {
        AllocateSlotCopy(_Al, _Ptr, IdentitySlotPointer(value));
    }

    /// <summary>
    /// Steps the iterator back in place to its in-order predecessor through NormalizeIteratorRight
    /// and returns the same pointer.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part26* NormalizeIteratorLeft(NativeInterop.Block8Part26* self)
    {
        NormalizeIteratorRight((NativeInterop.EightByteRecord72*)self);
        NativeInterop.Block8Part26* result = self;
        return result;
    }

    internal static unsafe NativeInterop.ListBase1* InitializeAllocatorBase(NativeInterop.ListBase1* self)
    {
        IdentityAllocator((NativeInterop.AllocatorBase1*)self);
        return self;
    }

    internal static unsafe void NoOpSentinel(NativeInterop.WindowTree* self, NativeInterop.NilTag tag)
    {
    }

    /// <summary>
    /// Moves to the in-order predecessor. From a nil-flagged node such as the end position it takes
    /// that node's right link, which for the head is the rightmost node, so stepping back from end
    /// lands on the largest key. Otherwise it takes the rightmost node of a non-empty left subtree,
    /// or climbs. Example: root 10, left 5, right 20. From 20 the left link is nil and 20 is not
    /// its parent's left child, so it lands on 10. From 10 it goes to 5.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord72* NormalizeIteratorRight(NativeInterop.EightByteRecord72* self)
    {
        NativeInterop.Block40Part88* parent;

        if (*GetNodeNilFlag(*(NativeInterop.Block40Part88**)self) != 0)
        {
            *(NativeInterop.Block40Part88**)self = *GetNodeRightLink(*(NativeInterop.Block40Part88**)self);
        }
        else if (*GetNodeNilFlag(*GetSlotFromNode(*(NativeInterop.Block40Part88**)self)) == 0)
        {
            *(NativeInterop.Block40Part88**)self = FindRightmostNode(*GetSlotFromNode(*(NativeInterop.Block40Part88**)self));
        }
        else
        {
            // With no left subtree, climb while the current node is its parent's left child. The
            // first parent reached from a right child is the predecessor.
            for (; ; )
            {
                parent = *GetNodeParentLink(*(NativeInterop.Block40Part88**)self);

                if (*GetNodeNilFlag(parent) != 0 || *(NativeInterop.Block40Part88**)self != *GetSlotFromNode(parent))
                {
                    break;
                }

                *(NativeInterop.Block40Part88**)self = parent;
            }

            if (*GetNodeNilFlag(*(NativeInterop.Block40Part88**)self) == 0)
            {
                *(NativeInterop.Block40Part88**)self = parent;
            }
        }

        NativeInterop.EightByteRecord72* result = self;
        return result;
    }

    internal static unsafe NativeInterop.AllocatorBase1* IdentityAllocator(NativeInterop.AllocatorBase1* self)
    {
        return self;
    }

    internal static unsafe WindowSlot** IdentityValueArg(WindowSlot** _Arg)
    {
        WindowSlot** result = _Arg;
        return result;
    }

    internal static unsafe void ReleaseValueNoOp(NativeInterop.AllocatorBase1* self, WindowSlot** _Ptr)
    {
    }

    internal static unsafe NativeInterop.Block8Part26* IdentityIterator(NativeInterop.Block8Part26* _Arg)
    {
        NativeInterop.Block8Part26* result = _Arg;
        return result;
    }

    internal static unsafe void ReleaseSlotNoOp(NativeInterop.AllocatorBase1* self, NativeInterop.Block40Part88** _Ptr)
    {
    }

    internal static unsafe void AllocateSlotCopy(NativeInterop.AllocatorBase1* self, NativeInterop.Block40Part88** _Ptr, NativeInterop.Block40Part88** value)
    {
        NativeInterop.Block40Part88** slot = (NativeInterop.Block40Part88* *)PlacementNew(8uL, _Ptr);

        if (slot != null)
        {
            *(long*)slot = *(long*)IdentitySlotPointer(value);
        }
    }

    /// <summary>
    /// Reports the fixed limit from GetMaxElementCount, reached through the allocator view; the
    /// tree's current count plays no part.
    /// </summary>
    internal static unsafe ulong GetMaxSize(NativeInterop.WindowTree* self)
    {
        ulong result; NativeInterop.NilTag tag = default(NativeInterop.NilTag);
        result = GetMaxSizeFromAllocator(GetAllocatorFromMap((NativeInterop.WideBlock70*)self), tag);
        return result;
    }

    internal static unsafe ulong GetMaxSizeFromAllocator(NativeInterop.ListBase1* self, NativeInterop.NilTag tag)
    {
        ulong result = GetMaxAllocationSize((NativeInterop.AllocatorBase1*)self);
        return result;
    }

    internal static unsafe NativeInterop.ListBase1* GetAllocatorFromMap(NativeInterop.WideBlock70* self)
    {
        NativeInterop.ListBase1* result = CastToAllocatorBase(CastToBaseNode((NativeInterop.WindowRawPointer*)self));
        return result;
    }

    internal static unsafe NativeInterop.ListBase1* CastToAllocatorBase(NativeInterop.NativeBlock060* self)
    {
        NativeInterop.ListBase1* result = (NativeInterop.ListBase1*)self;
        return result;
    }

    internal static unsafe ulong GetMaxAllocationSize(NativeInterop.AllocatorBase1* _Al)
    {
        ulong result = GetMaxElementCount(_Al);
        return result;
    }

    internal static unsafe ulong GetMaxElementCount(NativeInterop.AllocatorBase1* self)
    {
        ulong result = 461168601842738790ul;
        return result;
    }

    internal static unsafe NativeInterop.Block40Part88* FindNodeByValue(NativeInterop.WindowTree* self, NativeInterop.NilTag tag, WindowSlot** _Val)
    {
        NativeInterop.Block40Part88* result = FindNodeCore((NativeInterop.WideBlock70*)self, IdentityValueArg(_Val));
        return result;
    }

    internal static unsafe NativeInterop.Block8Part26* IdentityIteratorArg(NativeInterop.Block8Part26* _Arg)
    {
        NativeInterop.Block8Part26* result = _Arg;
        return result;
    }

    /// <summary>
    /// Same steps as DestroyNodeAndChildren: only _Pnode is returned to the allocator and its
    /// children are not visited.
    /// </summary>
    internal static unsafe void DestroyNodeChildren(NativeInterop.WideBlock70* self, NativeInterop.Block40Part88* _Pnode)
    {
        ReleaseSlot(GetAllocator(self), IdentitySlot(GetLeftChildSlot(_Pnode)));
        ReleaseSlot(GetAllocator(self), IdentitySlot(GetParentSlot(_Pnode)));
        ReleaseSlot(GetAllocator(self), IdentitySlot(GetRightChildSlot(_Pnode)));
        DeallocateNodes(GetAllocator(self), _Pnode, 1ul);
    }

    /// <summary>
    /// Copies one window-slot pointer word into storage at _Ptr through ConstructValueCopy and
    /// AllocateValueCopyAt, without asking the allocator for memory.
    /// </summary>
    internal static unsafe void ConstructValueAt(NativeInterop.ListBase1* self, WindowSlot** _Ptr, WindowSlot** value)
    {
        ConstructValueCopy((NativeInterop.AllocatorBase1*)self, _Ptr, IdentityValueArg(value));
    }

    internal static unsafe void ConstructValueCopy(NativeInterop.AllocatorBase1* _Al, WindowSlot** _Ptr, WindowSlot** value)
    {
        AllocateValueCopyAt(_Al, _Ptr, IdentityValueArg(value));
    }

    internal static unsafe void AllocateValueCopyAt(NativeInterop.AllocatorBase1* self, WindowSlot** _Ptr, WindowSlot** value)
    {
        // Only a non-null slot from PlacementNew receives the 8-byte copy.
        WindowSlot** slot = (WindowSlot* *)PlacementNew(8uL, _Ptr);

        if (slot != null)
        {
            *(long*)slot = *(long*)IdentityValueArg(value);
        }
    }

    /// <summary>
    /// Wraps the COM enumerator pointer in a new managed WindowsEnum on every call and passes bXApp
    /// through.
    /// </summary>
    internal static unsafe ZENVANIX.WindowsEnum WrapWindowsEnumerator(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.WindowsEnum result = new ZENVANIX.WindowsEnum(pObj, bXApp);
        return result;
    }

    /// <summary>
    /// Counterpart of WrapWindow for the collection pointer; each call creates a separate
    /// ZENVANIX.Windows object.
    /// </summary>
    internal static unsafe ZENVANIX.Windows WrapWindows(PRILENOR.Windows* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.Windows wrapper = null;
        wrapper = new ZENVANIX.Windows(pObj, bXApp);
        ZENVANIX.Windows result = wrapper;
        return result;
    }

    /// <summary>
    /// Negation of AreWindowsIteratorsEqual.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreWindowsIteratorsNotEqual(NativeInterop.Block8Part27* self, NativeInterop.Block8Part27* _Right)
    {
        int flag;

        if (!AreWindowsIteratorsEqual(self, _Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Advances the collection-tree iterator in place to its in-order successor and returns it.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part27* NormalizeWindowsIteratorCopy(NativeInterop.Block8Part27* self)
    {
        NormalizeWindowsNode((NativeInterop.EightByteRecord73*)self);
        NativeInterop.Block8Part27* result = self;
        return result;
    }

    /// <summary>
    /// Returns the address of the value stored in the iterator's current node.
    /// </summary>
    internal static unsafe BlockHandle** GetWindowsValuePointer(NativeInterop.Block8Part27* self)
    {
        BlockHandle** result = GetWindowsNodeValue(*(NativeInterop.Block40Part89**)self);
        return result;
    }

    /// <summary>
    /// Empties the collection tree in the same order as ResetHeadNode. The nodes under the root are
    /// destroyed while still reachable, then root, leftmost and rightmost point at the head and the
    /// count is set to 0.
    /// </summary>
    internal static unsafe void ResetWindowsHead(NativeInterop.ContainerBase* self)
    {
        DestroyWindowsSubtree(self, *GetWindowsRootSlot(self));
        *(long*)GetWindowsRootSlot(self) = *(long*)GetWindowsHeadSlot((NativeInterop.WideBlock71*)self);
        *(long*)GetWindowsLeftmostSlot(self) = *(long*)GetWindowsHeadSlot((NativeInterop.WideBlock71*)self);
        *(long*)GetWindowsRightmostSlot(self) = *(long*)GetWindowsHeadSlot((NativeInterop.WideBlock71*)self);
        *(long*)GetWindowsSizeSlotFromMap((NativeInterop.WideBlock71*)self) = 0;
    }

    /// <summary>
    /// Reads the collection tree's stored count and reinterprets it as unsigned.
    /// </summary>
    internal static unsafe ulong GetWindowsCount(NativeInterop.ContainerBase* self)
    {
        ulong result = (ulong)(*(long*)GetWindowsSizeSlot((NativeInterop.WideBlock71*)self));
        return result;
    }

    /// <summary>
    /// Positions the iterator on the node in the head's first-word link and registers it with the
    /// collection tree's iterator list.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part27* MakeWindowsBeginIterator(NativeInterop.ContainerBase* self, NativeInterop.Block8Part27* target)
    {
        InitWindowsIterator(target, *GetWindowsLeftmostSlot(self), GetWindowsListHeader((NativeInterop.WideBlock71*)self));
        NativeInterop.Block8Part27* result = target;
        return result;
    }

    /// <summary>
    /// Positions the iterator on the head node, where begin also stands when the tree is empty.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part27* MakeWindowsEndIterator(NativeInterop.ContainerBase* self, NativeInterop.Block8Part27* target)
    {
        InitWindowsIterator(target, *GetWindowsHeadSlot((NativeInterop.WideBlock71*)self), GetWindowsListHeader((NativeInterop.WideBlock71*)self));
        NativeInterop.Block8Part27* result = target;
        return result;
    }

    /// <summary>
    /// Reads the collection pointer from the slot's first word; ReadWindowsPointer performs the
    /// identical read.
    /// </summary>
    internal static unsafe PRILENOR.Windows* GetWindowsPointer(BlockHandle* self)
    {
        PRILENOR.Windows* result = *(PRILENOR.Windows**)self;
        return result;
    }

    internal static unsafe PRILENOR.Windows* ReadWindowsPointer(BlockHandle* self)
    {
        PRILENOR.Windows* result = *(PRILENOR.Windows**)self;
        return result;
    }

    /// <summary>
    /// ReleaseWindowsReference runs while the slot still holds the pointer, and then the word is
    /// zeroed so the slot reads as null afterwards.
    /// </summary>
    internal static unsafe void ReleaseWindowsSlot(BlockHandle* self)
    {
        ReleaseWindowsReference(self);
        *(long*)self = 0;
    }

    /// <summary>
    /// Stores IP only when it is non-null; a null argument leaves the previous pointer in the slot.
    /// </summary>
    internal static unsafe void AssignWindowsPointer(BlockHandle* self, PRILENOR.Windows* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.Windows**)self = IP;
        }
    }

    internal static unsafe void ClearWindowsSlot(BlockHandle* self)
    {
    }

    /// <summary>
    /// The iterator's first word is its current collection-tree node.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part89* GetWindowsNodeHeader(NativeInterop.EightByteRecord73* self)
    {
        NativeInterop.Block40Part89* result = *(NativeInterop.Block40Part89**)self;
        return result;
    }

    /// <summary>
    /// Same successor step as NormalizeIteratorNode. It takes the leftmost node of the right
    /// subtree when there is one, otherwise the first ancestor reached from a left child or a
    /// nil-flagged parent. An iterator on a nil-flagged node is left unchanged.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord73* NormalizeWindowsNode(NativeInterop.EightByteRecord73* self)
    {
        NativeInterop.Block40Part89* parent;

        if (*GetWindowsNodeNilFlag(*(NativeInterop.Block40Part89**)self) != 0)
        {
        }
        else if (*GetWindowsNodeNilFlag(*GetWindowsNodeRightLink(*(NativeInterop.Block40Part89**)self)) == 0)
        {
            *(NativeInterop.Block40Part89**)self = FindWindowsLeftmostNode(*GetWindowsNodeRightLink(*(NativeInterop.Block40Part89**)self));
        }
        else
        {
            for (; ; )
            {
                parent = *GetWindowsNodeParentLink(*(NativeInterop.Block40Part89**)self);

                if (*GetWindowsNodeNilFlag(parent) != 0 || *(NativeInterop.Block40Part89**)self != *GetWindowsNodeRightLink(parent))
                {
                    break;
                }

                *(NativeInterop.Block40Part89**)self = parent;
            }

            *(NativeInterop.Block40Part89**)self = parent;
        }

        NativeInterop.EightByteRecord73* result = self;
        return result;
    }

    /// <summary>
    /// Equality is decided by the node pointer in the first word alone.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreWindowsIteratorsEqual(NativeInterop.Block8Part27* self, NativeInterop.Block8Part27* _Right)
    {
        int flag;

        if (*(long*)self == *(long*)_Right)
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// Fills the iterator through InitializeWindowsNodeIterator and returns it for chaining.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part27* InitWindowsIterator(NativeInterop.Block8Part27* self, NativeInterop.Block40Part89* _Pnode, NativeInterop.NodeLink* _Plist)
    {
        InitializeWindowsNodeIterator((NativeInterop.EightByteRecord73*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// Same as GetHeadSlot: the tree's own address is reinterpreted, so this and
    /// GetWindowsHeadSlotFromMap read the same word, the head node pointer.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part89** GetWindowsHeadSlot(NativeInterop.WideBlock71* self)
    {
        NativeInterop.Block40Part89** result = (NativeInterop.Block40Part89**)GetWindowsListHeader(self);
        return result;
    }

    /// <summary>
    /// Neither cast shifts the address, so the list header, GetWindowsAllocator's view and
    /// GetWindowsComparer's view all start at the block's base.
    /// </summary>
    internal static unsafe NativeInterop.NodeLink* GetWindowsListHeader(NativeInterop.WideBlock71* self)
    {
        NativeInterop.NodeLink* result = CastToWindowsListHeader(CastToWindowsBase((NativeInterop.RawPointer*)self));
        return result;
    }

    internal static unsafe NativeInterop.ValuePointer* GetWindowsComparer(NativeInterop.WideBlock71* self)
    {
        NativeInterop.ValuePointer* result = CastToWindowsComparer((NativeInterop.RawPointer*)self);
        return result;
    }

    /// <summary>
    /// Frees only the head node through DestroyWindowsNodeAndChildren, so the other nodes must
    /// already have been destroyed, as ResetWindowsHead does.
    /// </summary>
    internal static unsafe void DestroyWindowsTree(NativeInterop.WideBlock71* self)
    {
        DestroyWindowsNodeAndChildren(self, *GetWindowsHeadSlot(self));
    }

    /// <summary>
    /// GetWindowsNodeKey returns the value address and GetWindowsKeyValueSlot passes it through, so
    /// key and value are one address.
    /// </summary>
    internal static unsafe BlockHandle** GetWindowsKeySlot(NativeInterop.ContainerBase* self, NativeInterop.Block40Part89* _Pnode)
    {
        BlockHandle** result = GetWindowsKeyValueSlot(self, GetWindowsNodeKey(_Pnode));
        return result;
    }

    /// <summary>
    /// The root is kept in the head node's parent link.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part89** GetWindowsRootSlot(NativeInterop.ContainerBase* self)
    {
        NativeInterop.Block40Part89** result = GetWindowsParentSlot(*GetWindowsHeadSlotFromMap((NativeInterop.WideBlock71*)self));
        return result;
    }

    /// <summary>
    /// The head node's right link holds the rightmost node.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part89** GetWindowsRightmostSlot(NativeInterop.ContainerBase* self)
    {
        NativeInterop.Block40Part89** result = GetWindowsRightChildSlot(*GetWindowsHeadSlotFromMap((NativeInterop.WideBlock71*)self));
        return result;
    }

    /// <summary>
    /// The head node's first-word link holds the leftmost node, equal to the head while the tree is
    /// empty.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part89** GetWindowsLeftmostSlot(NativeInterop.ContainerBase* self)
    {
        NativeInterop.Block40Part89** result = GetWindowsLeftChildSlot(*GetWindowsHeadSlotFromMap((NativeInterop.WideBlock71*)self));
        return result;
    }

    /// <summary>
    /// Same teardown as DestroySubtree. It recurses on right children, loops down the left spine
    /// and frees each node after reading its left child. The stored key is handed to
    /// DeallocateBlock through ReleaseWindowsNodeBuffer.
    /// </summary>
    internal static unsafe void DestroyWindowsSubtree(NativeInterop.ContainerBase* self, NativeInterop.Block40Part89* _Rootnode)
    {
        NativeInterop.Block40Part89* node = _Rootnode;

        while (*GetWindowsIsNilFlag(node) == 0)
        {
            DestroyWindowsSubtree(self, *GetWindowsRightChildSlot(node));
            // Saved before the node's memory is returned, since its links cannot be read
            // afterwards.
            node = *GetWindowsLeftChildSlot(node);
            ReleaseWindowsNodeBuffer(GetWindowsAllocator((NativeInterop.WideBlock71*)self), IdentityWindowsValuePointer(GetWindowsNodeKey(_Rootnode)));
            DeallocateWindowsNodes(GetWindowsAllocator((NativeInterop.WideBlock71*)self), _Rootnode, 1ul);
            _Rootnode = node;
        }
    }

    /// <summary>
    /// Forwards to InsertUniqueWindowsKey, which fills target, and returns target.
    /// </summary>
    internal static unsafe NativeInterop.RecordBlock087* InsertWindowsKeyValue(NativeInterop.ContainerBase* self, NativeInterop.RecordBlock087* target, BlockHandle** _Keyval)
    {
        InsertUniqueWindowsKey(self, target, _Keyval);
        NativeInterop.RecordBlock087* result = target;
        return result;
    }

    /// <summary>
    /// Lower-bound lookup: the iterator lands on the first node whose key is not below _Keyval, or
    /// on the head when none is. An exact match still has to be checked by comparing keys.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part27* FindWindowsIteratorByKey(NativeInterop.ContainerBase* self, NativeInterop.Block8Part27* target, BlockHandle** _Keyval)
    {
        InitWindowsIterator(target, FindWindowsLowerBoundNode(self, _Keyval), GetWindowsListHeader((NativeInterop.WideBlock71*)self));
        NativeInterop.Block8Part27* result = target;
        return result;
    }

    /// <summary>
    /// Stores the comparer through StoreWindowsComparer and returns the tree for chaining.
    /// </summary>
    internal static unsafe NativeInterop.ContainerBase* SetWindowsComparer(NativeInterop.ContainerBase* self, NativeInterop.ValuePointer* _Parg)
    {
        StoreWindowsComparer((NativeInterop.WideBlock71*)self, _Parg);
        return self;
    }

    /// <summary>
    /// Compares the first 8-byte words as unsigned numbers, so collection pointers are ordered by
    /// address and equal pointers are not below each other.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWindowsKeyBelow(NativeInterop.ValuePointer* self, BlockHandle** _Left, BlockHandle** _Right)
    {
        int flag;

        if ((ulong)(*(long*)_Left) < (ulong)(*(long*)_Right))
        {
            flag = 1;
        }
        else
        {
            flag = 0;
        }

        bool result = flag != 0;
        return result;
    }

    /// <summary>
    /// The node pointer goes into the first word before InitIteratorBase sets up the rest from the
    /// list header, the same layout the window-tree iterator uses.
    /// </summary>
    internal static unsafe NativeInterop.EightByteRecord73* InitializeWindowsNodeIterator(NativeInterop.EightByteRecord73* self, NativeInterop.Block40Part89* _Pnode, NativeInterop.NodeLink* _Plist)
    {
        *(NativeInterop.Block40Part89**)self = _Pnode;
        InitIteratorBase((NativeInterop._Iterator_base0*)self, _Plist);
        return self;
    }

    internal static unsafe NativeInterop.NativeBlock061* CastToWindowsBase(NativeInterop.RawPointer* self)
    {
        NativeInterop.NativeBlock061* result = (NativeInterop.NativeBlock061*)self;
        return result;
    }

    internal static unsafe NativeInterop.ValuePointer* CastToWindowsComparer(NativeInterop.RawPointer* self)
    {
        NativeInterop.ValuePointer* result = (NativeInterop.ValuePointer*)self;
        return result;
    }

    internal static unsafe NativeInterop.NodeLink* CastToWindowsListHeader(NativeInterop.NativeBlock061* self)
    {
        NativeInterop.NodeLink* result = (NativeInterop.NodeLink*)self;
        return result;
    }

    /// <summary>
    /// Walks first-word links while the next node is not nil-flagged. It returns the smallest key
    /// under _Pnode, or _Pnode itself when it has no left child.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part89* FindWindowsLeftmostNode(NativeInterop.Block40Part89* _Pnode)
    {
        while (*GetWindowsNodeNilFlag(*GetWindowsSlotFromNode(_Pnode)) == 0)
        {
            _Pnode = *GetWindowsSlotFromNode(_Pnode);
        }

        NativeInterop.Block40Part89* result = _Pnode;
        return result;
    }

    internal static unsafe void DeallocateWindowsNodes(NativeInterop.ListBase2* self, NativeInterop.Block40Part89* _Ptr, ulong _Count)
    {
        DeallocateWindowsBuffer((NativeInterop.AllocatorBase2*)self, _Ptr, _Count);
    }

    internal static unsafe NativeInterop.Block40Part89** GetWindowsHeadSlotFromMap(NativeInterop.WideBlock71* self)
    {
        NativeInterop.Block40Part89** result = (NativeInterop.Block40Part89**)GetWindowsListHeaderFromMap(self);
        return result;
    }

    internal static unsafe NativeInterop.NodeLink* GetWindowsListHeaderFromMap(NativeInterop.WideBlock71* self)
    {
        NativeInterop.NodeLink* result = CastToWindowsAllocatorBase(CastToWindowsBaseNode((NativeInterop.RawPointer*)self));
        return result;
    }

    internal static unsafe NativeInterop.ListBase2* GetWindowsAllocator(NativeInterop.WideBlock71* self)
    {
        NativeInterop.ListBase2* result = CastToWindowsAllocatorView(CastToWindowsBase((NativeInterop.RawPointer*)self));
        return result;
    }

    /// <summary>
    /// Frees only _Pnode. Each link slot goes through ReleaseWindowsSlotEntry and
    /// DeallocateNodeBlock, then one 40-byte node is returned; the children are not visited.
    /// </summary>
    internal static unsafe void DestroyWindowsNodeAndChildren(NativeInterop.WideBlock71* self, NativeInterop.Block40Part89* _Pnode)
    {
        ReleaseWindowsSlotEntry(GetWindowsAllocator(self), IdentityWindowsSlot(GetWindowsLeftChildSlot(_Pnode)));
        ReleaseWindowsSlotEntry(GetWindowsAllocator(self), IdentityWindowsSlot(GetWindowsParentSlot(_Pnode)));
        ReleaseWindowsSlotEntry(GetWindowsAllocator(self), IdentityWindowsSlot(GetWindowsRightChildSlot(_Pnode)));
        DeallocateWindowsNodes(GetWindowsAllocator(self), _Pnode, 1ul);
    }

    internal static unsafe BlockHandle** GetWindowsNodeKey(NativeInterop.Block40Part89* _Pnode)
    {
        BlockHandle** result = GetWindowsNodeValue(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part89** GetWindowsRightChildSlot(NativeInterop.Block40Part89* _Pnode)
    {
        NativeInterop.Block40Part89** result = GetWindowsNodeRightLink(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part89** GetWindowsParentSlot(NativeInterop.Block40Part89* _Pnode)
    {
        NativeInterop.Block40Part89** result = GetWindowsNodeParentLink(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part89** GetWindowsLeftChildSlot(NativeInterop.Block40Part89* _Pnode)
    {
        NativeInterop.Block40Part89** result = GetWindowsSlotFromNode(_Pnode);
        return result;
    }

    internal static unsafe sbyte* GetWindowsIsNilFlag(NativeInterop.Block40Part89* _Pnode)
    {
        sbyte* result = GetWindowsNodeNilFlag(_Pnode);
        return result;
    }

    internal static unsafe BlockHandle** GetWindowsKeyValueSlot(NativeInterop.ContainerBase* self, BlockHandle** _Val)
    {
        BlockHandle** result = IdentityWindowsKeyPointer(_Val);
        return result;
    }

    internal static unsafe NativeInterop.NativeBlock061* CastToWindowsBaseNode(NativeInterop.RawPointer* self)
    {
        NativeInterop.NativeBlock061* result = (NativeInterop.NativeBlock061*)self;
        return result;
    }

    internal static unsafe NativeInterop.NodeLink* CastToWindowsAllocatorBase(NativeInterop.NativeBlock061* self)
    {
        NativeInterop.NodeLink* result = (NativeInterop.NodeLink*)self;
        return result;
    }

    internal static unsafe NativeInterop.ListBase2* CastToWindowsAllocatorView(NativeInterop.NativeBlock061* self)
    {
        NativeInterop.ListBase2* result = (NativeInterop.ListBase2*)self;
        return result;
    }

    internal static unsafe NativeInterop.Block40Part89** GetWindowsSlotFromNode(NativeInterop.Block40Part89* _Pnode)
    {
        NativeInterop.Block40Part89** result = (NativeInterop.Block40Part89**)_Pnode;
        return result;
    }

    /// <summary>
    /// Frees nodes as 40-byte elements, the size AllocateWindowsNodeBuffer requests.
    /// </summary>
    internal static unsafe void DeallocateWindowsBuffer(NativeInterop.AllocatorBase2* self, NativeInterop.Block40Part89* _Ptr, ulong _Count)
    {
        DeallocateArray(_Ptr, _Count, 40ul);
    }

    /// <summary>
    /// Stores the node from CreateWindowsHeadNode in the block's first word, the slot every head,
    /// root and end lookup reads, so it must run before those are used.
    /// </summary>
    internal static unsafe void SetWindowsListHead(NativeInterop.WideBlock71* self)
    {
        *GetWindowsHeadSlot(self) = CreateWindowsHeadNode(self);
    }

    internal static unsafe NativeInterop.Block40Part89* FindWindowsMinimumNode(NativeInterop.Block40Part89* _Pnode)
    {
        NativeInterop.Block40Part89* result = FindWindowsLeftmostNode(_Pnode);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part89* FindWindowsMaximumNode(NativeInterop.Block40Part89* _Pnode)
    {
        NativeInterop.Block40Part89* result = FindWindowsRightmostNode(_Pnode);
        return result;
    }

    internal static unsafe sbyte* GetWindowsColorFlagFromNode(NativeInterop.Block40Part89* _Pnode)
    {
        sbyte* result = GetWindowsNodeColorFlagRaw(_Pnode);
        return result;
    }

    internal static unsafe BlockHandle** IdentityWindowsKeyPointer(BlockHandle** _Val)
    {
        BlockHandle** result = _Val;
        return result;
    }

    /// <summary>
    /// Follows right links to the largest key under _Pnode, returning _Pnode itself when it has no
    /// right child; FindWindowsMaximumNode relies on it.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part89* FindWindowsRightmostNode(NativeInterop.Block40Part89* _Pnode)
    {
        while (*GetWindowsNodeNilFlag(*GetWindowsNodeRightLink(_Pnode)) == 0)
        {
            _Pnode = *GetWindowsNodeRightLink(_Pnode);
        }

        NativeInterop.Block40Part89* result = _Pnode;
        return result;
    }

    internal static unsafe NativeInterop.Block40Part89* AllocateWindowsNodes(NativeInterop.ListBase2* self, ulong _Count)
    {
        NativeInterop.Block40Part89* result = AllocateWindowsNodeBuffer((NativeInterop.AllocatorBase2*)self, _Count);
        return result;
    }

    /// <summary>
    /// Requests _Count elements of 40 bytes from AllocateArray, matching the size
    /// DeallocateWindowsBuffer frees.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part89* AllocateWindowsNodeBuffer(NativeInterop.AllocatorBase2* self, ulong _Count)
    {
        NativeInterop.Block40Part89* result = (NativeInterop.Block40Part89*)AllocateArray(_Count, 40ul, true);
        return result;
    }

    /// <summary>
    /// Runs EmplaceWindowsHintCore with false and a default tag; target is filled by that call and
    /// returned.
    /// </summary>
    internal static unsafe NativeInterop.RecordBlock086* EmplaceWindowsAtHint(NativeInterop.ContainerBase* self, NativeInterop.RecordBlock086* target, BlockHandle** _Val)
    {
        NativeInterop.RecordBlock086* result; NativeInterop.NilTag tag = default(NativeInterop.NilTag);
        EmplaceWindowsHintCore(self, target, false, _Val, tag);
        result = target;
        return result;
    }

    internal static unsafe BlockHandle** IdentityWindowsValuePointer(BlockHandle** _Val)
    {
        BlockHandle** result = _Val;
        return result;
    }

    internal static unsafe void ReleaseWindowsNodeBuffer(NativeInterop.ListBase2* self, BlockHandle** _Ptr)
    {
        DeallocateBlock((NativeInterop.AllocatorBase2*)self, _Ptr);
    }

    /// <summary>
    /// Same search as FindLowerBoundNode. A node whose key is below _Keyval sends the walk right;
    /// any other node becomes the bound and the walk goes left. Example with keys 10, 20 and 30
    /// rooted at 20 and a search for 15: 20 becomes the bound, 10 is below, the walk goes right
    /// into a nil node, and 20 is returned.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part89* FindWindowsLowerBoundNode(NativeInterop.ContainerBase* self, BlockHandle** _Keyval)
    {
        NativeInterop.Block40Part89* node = *GetWindowsRootSlot(self);
        NativeInterop.Block40Part89* bound = *GetWindowsHeadSlotFromMap((NativeInterop.WideBlock71*)self);

        while (*GetWindowsIsNilFlag(node) == 0)
        {
            // Equal keys fall to the else branch, so among equal keys the walk keeps the leftmost
            // one found.
            if (IsWindowsKeyLess(self, GetWindowsKeySlot(self, node), _Keyval))
            {
                node = *GetWindowsRightChildSlot(node);
            }
            else
            {
                bound = node;
                node = *GetWindowsLeftChildSlot(node);
            }
        }

        NativeInterop.Block40Part89* result = bound;
        return result;
    }

    internal static unsafe NativeInterop.Block40Part89** IdentityWindowsSlot(NativeInterop.Block40Part89** _Val)
    {
        NativeInterop.Block40Part89** result = _Val;
        return result;
    }

    internal static unsafe void ReleaseWindowsSlotEntry(NativeInterop.ListBase2* self, NativeInterop.Block40Part89** _Ptr)
    {
        DeallocateNodeBlock((NativeInterop.AllocatorBase2*)self, _Ptr);
    }

    /// <summary>
    /// Initializes the block's list parts at its base address through ConstructListHead and returns
    /// the block.
    /// </summary>
    internal static unsafe NativeInterop.RawPointer* ConstructWindowsNodeWithArgs(NativeInterop.RawPointer* self, NativeInterop._One_then_variadic_args_t tag, NativeInterop.ValuePointer* _Val1, NativeInterop._Zero_then_variadic_args_t* args)
    {
        PassThroughValue(_Val1);
        ConstructListHead((NativeInterop.NativeBlock061*)self, *IdentityZeroTag(args));
        return self;
    }

    /// <summary>
    /// Copies a node pointer word into storage at _Ptr through AllocateNodeCopy.
    /// </summary>
    internal static unsafe void ConstructWindowsSlotCopy(NativeInterop.ListBase2* self, NativeInterop.Block40Part89** _Ptr, NativeInterop.Block40Part89** value)
    {
        AllocateNodeCopy((NativeInterop.AllocatorBase2*)self, _Ptr, AsNodeRef(value));
    }

    /// <summary>
    /// Takes the comparer view at the tree's base address and applies IsWindowsKeyBelow; the
    /// lower-bound search uses no other ordering test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsWindowsKeyLess(NativeInterop.ContainerBase* self, BlockHandle** _Left, BlockHandle** _Right)
    {
        bool result = IsWindowsKeyBelow(GetWindowsComparerFromMap((NativeInterop.WideBlock71*)self), _Left, _Right);
        return result;
    }

    internal static unsafe NativeInterop.ValuePointer* GetWindowsComparerFromMap(NativeInterop.WideBlock71* self)
    {
        NativeInterop.ValuePointer* result = ToValuePointer((NativeInterop.RawPointer*)self);
        return result;
    }
}
