/*
 * Keeps ordered trees of 40-byte nodes whose values are 8-byte interface handles, one tree for
 * RegenMethods pointers and one for Selection pointers, and builds the managed RegenMethods and
 * Selection wrappers and enumerators from raw COM pointers. Each tree reaches its head node
 * through a list handle at the tree's own address. The head's parent, left and right links hold
 * the root, leftmost and rightmost nodes, and a nonzero IsNilFlag marks the head and nil nodes.
 * Keys are ordered by comparing the stored pointers as unsigned integers, and lookups are
 * lower-bound searches. Iterators are 8-byte cursors holding a node address; they are stepped in
 * place and compared by that address.
 */
using System.Runtime.InteropServices;
using NativeInterop;

internal partial class Module1
{
    /// <summary>
    /// Builds the head part of the container in place at self. _Val1 is only passed through
    /// PassThroughValue and is not stored. The real work is done by InitializeHeadNode with the
    /// zero-argument tag. Returns self so the call can be chained.
    /// </summary>
    internal static unsafe NativeBlock129* ConstructHead(NativeBlock129* self, _One_then_variadic_args_t __unnamed000, ValueHandle* _Val1, _Zero_then_variadic_args_t* tag)
    {
        PassThroughValue(_Val1);
        InitializeHeadNode((NativeBlock039*)self, *IdentityZeroTag(tag));
        return self;
    }

    /// <summary>
    /// Copies the node pointer held at source into the 8-byte slot at _Ptr, through
    /// AllocateAndAssignNodeSlot and then AllocateNodeSlotStorage. self is only reinterpreted as
    /// the allocator and is not read.
    /// </summary>
    internal static unsafe void AllocateNodeSlot(AllocatorBase* self, Block40Part67** _Ptr, Block40Part67** source)
    {
        AllocateAndAssignNodeSlot((Allocator*)self, _Ptr, PassThroughNodeSlot(source));
    }

    /// <summary>
    /// Returns whatever the IsKeyLess overload for the container's value-handle view gives for
    /// _Left and _Right. No other test is made here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSameIterator(ContainerHandle* self, KeyHandle** _Left, KeyHandle** _Right)
    {
        bool num = IsKeyLess(AsValueHandle((WideBlock49*)self), _Left, _Right);
        return num;
    }

    /// <summary>
    /// Two reinterpret casts of the same address with no offset added, so the value-handle view
    /// begins at the container's first byte.
    /// </summary>
    internal static unsafe ValueHandle* AsValueHandle(WideBlock49* self)
    {
        ValueHandle* num = CastToValueHandle((NativeBlock129*)self);
        return num;
    }

    internal static unsafe ValueHandle* CastToValueHandle(NativeBlock129* self)
    {
        ValueHandle* num = (ValueHandle*)self;
        return num;
    }

    /// <summary>
    /// Forwards to ReleaseKeyStorage, whose body is empty, so the 8 bytes at _Ptr are left as they
    /// are.
    /// </summary>
    internal static unsafe void ReleaseKey(Allocator* _Al, KeyHandle** _Ptr)
    {
        ReleaseKeyStorage(_Al, _Ptr);
    }

    /// <summary>
    /// Forwards to ReleaseNodeSlotStorage, whose body is empty, so the slot at _Ptr is not changed.
    /// </summary>
    internal static unsafe void ReleaseNodeSlot(Allocator* _Al, Block40Part67** _Ptr)
    {
        ReleaseNodeSlotStorage(_Al, _Ptr);
    }

    internal static unsafe ValueHandle* PassThroughValue(ValueHandle* _Arg)
    {
        ValueHandle* num = _Arg;
        return num;
    }

    /// <summary>
    /// The allocator base is set up before InitTreeData so that InitTreeData sees an initialized allocator at the
    /// same address.
    /// </summary>
    internal static unsafe NativeBlock039* InitializeHeadNode(NativeBlock039* self, _Zero_then_variadic_args_t tag)
    {
        InitializeAllocatorBase((AllocatorBase*)self);
        InitTreeData((agv*)self);
        return self;
    }

    internal static unsafe Block40Part67** PassThroughNodeSlot(Block40Part67** _Arg)
    {
        Block40Part67** num = _Arg;
        return num;
    }

    internal static unsafe void AllocateAndAssignNodeSlot(Allocator* _Al, Block40Part67** _Ptr, Block40Part67** source)
    {
        AllocateNodeSlotStorage(_Al, _Ptr, PassThroughNodeSlot(source));
    }

    /// <summary>
    /// Moves the iterator one position with IncrementCursor, which rewrites the node address in the
    /// cursor's first 8 bytes in place. Returns the same iterator.
    /// </summary>
    internal static unsafe Block8Part05* AdvanceNode(Block8Part05* self)
    {
        IncrementCursor((EightByteRecord51*)self);
        Block8Part05* num = self;
        return num;
    }

    /// <summary>
    /// GetAllocatorRef only returns its argument, so no memory is written while the allocator base
    /// is set up.
    /// </summary>
    internal static unsafe AllocatorBase* InitializeAllocatorBase(AllocatorBase* self)
    {
        GetAllocatorRef((Allocator*)self);
        return self;
    }

    internal static unsafe void ClearContainerHead(ContainerHandle* self, NilTag tag)
    {
    }

    /// <summary>
    /// One step of an in-order walk over a threaded tree. A nonzero flag from IsNilFlag marks a sentinel
    /// node. From a sentinel the cursor moves to LeftLink of it. If the RightLink child is a real node, the
    /// cursor moves to MinNode of that child. Otherwise it climbs while it is the RightLink child of a real
    /// parent.
    /// </summary>
    internal static unsafe EightByteRecord51* IncrementCursor(EightByteRecord51* self)
    {
        // The cursor's first 8 bytes hold the current node's address, and every branch below
        // overwrites only those bytes.
        if (*IsNilFlag((Block40Part67*)(*(long*)self)) != 0)
        {
            *(long*)self = *(long*)LeftLink((Block40Part67*)(*(long*)self));
        }
        else if (*IsNilFlag((Block40Part67*)(*(long*)RightLink((Block40Part67*)(*(long*)self)))) == 0)
        {
            *(long*)self = (long)MinNode((Block40Part67*)(*(long*)RightLink((Block40Part67*)(*(long*)self))));
        }
        else
        {
            Block40Part67* parent;
            while (true)
            {
                parent = (Block40Part67*)(*(long*)ParentLink((Block40Part67*)(*(long*)self)));
                // The climb stops at a sentinel or when the cursor is not the parent's RightLink child.
                // Without the sentinel check the walk would run past the tree head.
                if (*IsNilFlag(parent) != 0 || *(long*)self != *(long*)RightLink(parent))
                {
                    break;
                }
                *(long*)self = (long)parent;
            }
            // parent is where the climb stopped and becomes the new position. Example: R is the
            // right child of P, and P is the left child of G. The loop moves the cursor to P, then
            // stops because P is not G's right child, and G becomes the position.
            if (*IsNilFlag((Block40Part67*)(*(long*)self)) == 0)
            {
                *(long*)self = (long)parent;
            }
        }
        EightByteRecord51* num = self;
        return num;
    }

    internal static unsafe Allocator* GetAllocatorRef(Allocator* self)
    {
        return self;
    }

    internal static unsafe KeyHandle** PassThroughKey(KeyHandle** _Arg)
    {
        KeyHandle** num = _Arg;
        return num;
    }

    internal static unsafe void ReleaseKeyStorage(Allocator* self, KeyHandle** _Ptr)
    {
    }

    internal static unsafe Block8Part05* PassThroughNode(Block8Part05* _Arg)
    {
        Block8Part05* num = _Arg;
        return num;
    }

    internal static unsafe void ReleaseNodeSlotStorage(Allocator* self, Block40Part67** _Ptr)
    {
    }

    /// <summary>
    /// Placement-constructs an 8-byte slot at _Ptr and copies into it the pointer value held at
    /// source. When PlacementNew returns null, nothing is written.
    /// </summary>
    internal static unsafe void AllocateNodeSlotStorage(Allocator* self, Block40Part67** _Ptr, Block40Part67** source)
    {
        Block40Part67** slot = (Block40Part67**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null)
        {
            *(long*)slot = *(long*)PassThroughNodeSlot(source);
        }
    }

    /// <summary>
    /// The limit comes from a chain of forwarding calls ending in ComputeMaxSizeValue. That method
    /// returns a fixed constant and reads neither the allocator nor the tree.
    /// </summary>
    internal static unsafe ulong GetMaxSize(ContainerHandle* self)
    {
        NilTag tag = default(NilTag);
        ulong num = GetAllocatorMaxSize(GetAllocatorBase((WideBlock49*)self), tag);
        return num;
    }

    internal static unsafe ulong GetAllocatorMaxSize(AllocatorBase* self, NilTag tag)
    {
        ulong num = ComputeAllocatorMaxSize((Allocator*)self);
        return num;
    }

    internal static unsafe AllocatorBase* GetAllocatorBase(WideBlock49* self)
    {
        AllocatorBase* num = AsAllocatorBase(AsNativeBlock039((NativeBlock129*)self));
        return num;
    }

    internal static unsafe AllocatorBase* AsAllocatorBase(NativeBlock039* self)
    {
        AllocatorBase* num = (AllocatorBase*)self;
        return num;
    }

    internal static unsafe ulong ComputeAllocatorMaxSize(Allocator* _Al)
    {
        ulong num = ComputeMaxSizeValue(_Al);
        return num;
    }

    internal static unsafe ulong ComputeMaxSizeValue(Allocator* self)
    {
        // This is the same constant that ComputeNodeMaxSize returns. self is not read.
        ulong num = 461168601842738790ul;
        return num;
    }

    /// <summary>
    /// Creates a node for the key at _Val through BuyNode on the container's wide view. This method
    /// returns the node and does not link it into the tree.
    /// </summary>
    internal static unsafe Block40Part67* EmplaceKey(ContainerHandle* self, NilTag __unnamed000, KeyHandle** _Val)
    {
        Block40Part67* num = BuyNode((WideBlock49*)self, PassThroughKey(_Val));
        return num;
    }

    internal static unsafe Block8Part05* PassThroughNodeRef(Block8Part05* _Arg)
    {
        Block8Part05* num = _Arg;
        return num;
    }

    /// <summary>
    /// Passes the node's left, parent and right link fields to DestroyLink in that order. Only then
    /// does it release the node itself with a count of 1. The nodes those links point to are not
    /// visited.
    /// </summary>
    internal static unsafe void UnlinkNodeAndFree(WideBlock49* self, Block40Part67* _Pnode)
    {
        DestroyLink(AsAllocator(self), PassLink(LeftLink(_Pnode)));
        DestroyLink(AsAllocator(self), PassLink(ParentLink(_Pnode)));
        DestroyLink(AsAllocator(self), PassLink(RightLink(_Pnode)));
        FreeNodes(AsAllocator(self), _Pnode, 1ul);
    }

    /// <summary>
    /// Copies the key pointer at source into the slot at _Ptr through AllocateKeySlotWith and then
    /// AllocateKeyStorage. Each step only forwards or reinterprets its arguments.
    /// </summary>
    internal static unsafe void AllocateKeySlot(AllocatorBase* self, KeyHandle** _Ptr, KeyHandle** source)
    {
        AllocateKeySlotWith((Allocator*)self, _Ptr, PassThroughKey(source));
    }

    internal static unsafe void AllocateKeySlotWith(Allocator* _Al, KeyHandle** _Ptr, KeyHandle** source)
    {
        AllocateKeyStorage(_Al, _Ptr, PassThroughKey(source));
    }

    internal static unsafe void AllocateKeyStorage(Allocator* self, KeyHandle** _Ptr, KeyHandle** source)
    {
        // Same pattern as AllocateNodeSlotStorage, applied to a key handle. A null result from
        // PlacementNew leaves the slot unwritten.
        KeyHandle** slot = (KeyHandle**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null)
        {
            *(long*)slot = *(long*)PassThroughKey(source);
        }
    }

    /// <summary>
    /// Wraps the raw IEnumVARIANT pointer in a new managed RegenMethodsEnum and passes bXApp
    /// through unchanged. Each call creates a new wrapper.
    /// </summary>
    internal static unsafe ZENVANIX.RegenMethodsEnum CreateRegenMethodsEnumerator(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.RegenMethodsEnum num = new ZENVANIX.RegenMethodsEnum(pObj, bXApp);
        return num;
    }

    /// <summary>
    /// Wraps a raw RegenMethods interface pointer in a new managed RegenMethods object. Each call
    /// creates a new wrapper, even for a pointer that was wrapped before.
    /// </summary>
    internal static unsafe ZENVANIX.RegenMethods CreateRegenMethodsWrapper(PRILENOR.RegenMethods* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.RegenMethods num = new ZENVANIX.RegenMethods(pObj, bXApp);
        return num;
    }

    /// <summary>
    /// Negation of AreIteratorsEqual, so two iterators differ exactly when their stored node
    /// addresses differ.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualIterator(Block8Part06* self, Block8Part06* _Right)
    {
        bool num = !AreIteratorsEqual(self, _Right);
        return num;
    }

    /// <summary>
    /// Steps the iterator forward through NormalizeHead and returns it. An iterator positioned on a
    /// sentinel is left where it is.
    /// </summary>
    internal static unsafe Block8Part06* PrepareIterator(Block8Part06* self)
    {
        NormalizeHead((EightByteRecord52*)self);
        Block8Part06* num = self;
        return num;
    }

    /// <summary>
    /// Reads the current node address from the iterator's first 8 bytes. Returns the address of
    /// that node's value slot, found through NodeValueSlot.
    /// </summary>
    internal static unsafe KeyValueHandle2** GetKeySlot(Block8Part06* self)
    {
        KeyValueHandle2** num = NodeValueSlot((Block40Part68*)(*(long*)self));
        return num;
    }

    /// <summary>
    /// Frees every node reachable from the root, then points the root, leftmost and rightmost links
    /// back at the head and sets the size to zero. DestroySubtree has to run first because it reads
    /// the root link that the following lines overwrite. The head node is kept, because
    /// DestroySubtree stops at nil-flagged nodes.
    /// </summary>
    internal static unsafe void ResetTree(TreeHandle2* self)
    {
        DestroySubtree(self, *GetRootLink(self));
        *(long*)GetRootLink(self) = *(long*)GetHeadLink((WideBlock50*)self);
        *(long*)GetLeftmostLink(self) = *(long*)GetHeadLink((WideBlock50*)self);
        *(long*)GetRightmostLink(self) = *(long*)GetHeadLink((WideBlock50*)self);
        *(long*)SizeSlot((WideBlock50*)self) = 0L;
    }

    /// <summary>
    /// The size slot is read as a signed 64-bit value and reinterpreted as unsigned. ResetTree
    /// writes 0 to this slot.
    /// </summary>
    internal static unsafe ulong GetTreeSize(TreeHandle2* self)
    {
        ulong num = (ulong)(*(long*)SizeSlot((WideBlock50*)self));
        return num;
    }

    internal static unsafe Block8Part06* GetBeginIterator(TreeHandle2* self, Block8Part06* result)
    {
        // The begin iterator is built from the node in the head's left link. Every iterator also
        // records the list handle so it stays tied to this tree.
        MakeIterator(result, *GetLeftmostLink(self), GetListHandle((WideBlock50*)self));
        Block8Part06* num = result;
        return num;
    }

    internal static unsafe Block8Part06* GetEndIterator(TreeHandle2* self, Block8Part06* result)
    {
        // The end iterator is the head node. It equals begin when the tree is empty, because
        // ResetTree points the left link at the head.
        MakeIterator(result, *GetHeadLink((WideBlock50*)self), GetListHandle((WideBlock50*)self));
        Block8Part06* num = result;
        return num;
    }

    /// <summary>
    /// Returns the interface pointer stored in the handle's first 8 bytes, exactly like
    /// GetNodeReference. No reference is added and there is no null check.
    /// </summary>
    internal static unsafe PRILENOR.RegenMethods* GetNodeAddress(KeyValueHandle2* self)
    {
        PRILENOR.RegenMethods* num = (PRILENOR.RegenMethods*)(*(long*)self);
        return num;
    }

    internal static unsafe PRILENOR.RegenMethods* GetNodeReference(KeyValueHandle2* self)
    {
        PRILENOR.RegenMethods* num = (PRILENOR.RegenMethods*)(*(long*)self);
        return num;
    }

    /// <summary>
    /// ReleaseComSlot runs before the pointer is zeroed, so it still sees the old interface pointer. Zeroing
    /// afterwards keeps a second reset from acting on a stale pointer.
    /// </summary>
    internal static unsafe void ResetHandle(KeyValueHandle2* self)
    {
        ReleaseComSlot(self);
        *(long*)self = 0L;
    }

    /// <summary>
    /// A null IP leaves the previous pointer in place instead of clearing it. A non-null IP
    /// overwrites the old pointer without any call to release it.
    /// </summary>
    internal static unsafe void AssignHandle(KeyValueHandle2* self, PRILENOR.RegenMethods* IP)
    {
        if (IP != null)
        {
            *(long*)self = (long)IP;
        }
    }

    internal static unsafe void ReleaseHandle(KeyValueHandle2* self)
    {
    }

    /// <summary>
    /// Returns the node address the cursor currently holds, whichever node that is.
    /// </summary>
    internal static unsafe Block40Part68* GetHeadNode(EightByteRecord52* self)
    {
        Block40Part68* num = (Block40Part68*)(*(long*)self);
        return num;
    }

    /// <summary>
    /// Steps the cursor in place in the direction opposite to NormalizeCursor. Nodes flagged
    /// nonzero by IsNilFlag are sentinels and are left unchanged here.
    /// </summary>
    internal static unsafe EightByteRecord52* NormalizeHead(EightByteRecord52* self)
    {
        if (*IsNilFlag((Block40Part68*)(*(long*)self)) == 0)
        {
            // If the RightLink child is a real node, the next position is the extreme node of that
            // subtree found by FindMinimumNode.
            if (*IsNilFlag(*RightLink((Block40Part68*)(*(long*)self))) == 0)
            {
                *(long*)self = (long)FindMinimumNode(*RightLink((Block40Part68*)(*(long*)self)));
            }
            else
            {
                // Example: the cursor is at L, the right child of A, and A is the left child of T.
                // The climb moves the cursor to A, stops because A is not T's right child, and T
                // becomes the position.
                Block40Part68* parent;
                while (true)
                {
                    // Climbs through ParentLink parents while the cursor is the RightLink child of a real
                    // parent. The parent at which the climb stops becomes the new position, even
                    // when it is a sentinel.
                    parent = *ParentLink((Block40Part68*)(*(long*)self));
                    if (*IsNilFlag(parent) != 0 || *(long*)self != *(long*)RightLink(parent))
                    {
                        break;
                    }
                    *(long*)self = (long)parent;
                }
                *(long*)self = (long)parent;
            }
        }
        EightByteRecord52* num = self;
        return num;
    }

    /// <summary>
    /// Compares only the first 8 bytes, the node address. The list handle that InitIteratorBase
    /// receives plays no part in equality.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreIteratorsEqual(Block8Part06* self, Block8Part06* _Right)
    {
        bool num = *(long*)self == *(long*)_Right;
        return num;
    }

    /// <summary>
    /// Stores _Pnode as the position and registers _Plist through InitializeCursor. Returns self so
    /// begin, end and find can fill a caller's result in one call.
    /// </summary>
    internal static unsafe Block8Part06* MakeIterator(Block8Part06* self, Block40Part68* _Pnode, NodeList* _Plist)
    {
        InitializeCursor((EightByteRecord52*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// The list view shares the tree's address, and its first field is read as the head-node
    /// pointer. GetHeadSlot reaches that same address through a different pair of casts.
    /// </summary>
    internal static unsafe Block40Part68** GetHeadLink(WideBlock50* self)
    {
        Block40Part68** num = (Block40Part68**)GetListHandle(self);
        return num;
    }

    internal static unsafe NodeList* GetListHandle(WideBlock50* self)
    {
        NodeList* num = AsListHandle(AsProxyHandle((NativeBlock130*)self));
        return num;
    }

    /// <summary>
    /// A comparator view at the tree's own address with no offset. IsKeyLess does not read it.
    /// </summary>
    internal static unsafe Comparator* GetComparatorHandle(WideBlock50* self)
    {
        Comparator* num = AsComparatorBase((NativeBlock130*)self);
        return num;
    }

    /// <summary>
    /// Releases only the head node, with its three link fields, through EraseSubtreeNode. No other
    /// node is visited.
    /// </summary>
    internal static unsafe void ClearNodes(WideBlock50* self)
    {
        EraseSubtreeNode(self, *GetHeadLink(self));
    }

    /// <summary>
    /// Finds the node's value slot through NodeValueSlot. GetValueRef then returns that address
    /// unchanged.
    /// </summary>
    internal static unsafe KeyValueHandle2** GetNodeKeySlot(TreeHandle2* self, Block40Part68* _Pnode)
    {
        KeyValueHandle2** num = GetValueRef(self, GetNodeKeyRef(_Pnode));
        return num;
    }

    /// <summary>
    /// The root, rightmost and leftmost links are the parent, right and left fields of the head
    /// node. These getters return the addresses of those fields so callers such as ResetTree can
    /// overwrite them.
    /// </summary>
    internal static unsafe Block40Part68** GetRootLink(TreeHandle2* self)
    {
        Block40Part68** num = GetParentLink(*GetHeadSlot((WideBlock50*)self));
        return num;
    }

    internal static unsafe Block40Part68** GetRightmostLink(TreeHandle2* self)
    {
        Block40Part68** num = GetRightLink(*GetHeadSlot((WideBlock50*)self));
        return num;
    }

    internal static unsafe Block40Part68** GetLeftmostLink(TreeHandle2* self)
    {
        Block40Part68** num = GetLeftLink(*GetHeadSlot((WideBlock50*)self));
        return num;
    }

    /// <summary>
    /// Frees a subtree by recursing into right children and looping down left children. Each pass
    /// recurses into the right child, remembers the left child, releases the current node's value
    /// slot and its 40-byte block, and then continues with the left child. The walk ends at any
    /// nil-flagged node, so the head is never freed.
    /// </summary>
    internal static unsafe void DestroySubtree(TreeHandle2* self, Block40Part68* _Rootnode)
    {
        Block40Part68* node = _Rootnode;
        while (*IsHeadNode(node) == 0)
        {
            DestroySubtree(self, *GetRightLink(node));
            // The left child must be read before the node is freed, because the link field lies
            // inside the block that is about to be released.
            node = *GetLeftLink(node);
            DeallocateKeySlot(GetNodeAllocator((WideBlock50*)self), PassThroughKeyRef(GetNodeKeyRef(_Rootnode)));
            FreeNodes(GetNodeAllocator((WideBlock50*)self), _Rootnode, 1ul);
            _Rootnode = node;
        }
    }

    /// <summary>
    /// InsertKeyCore fills result. The same pointer is returned so the call can be chained.
    /// </summary>
    internal static unsafe RecordBlock045* InsertKeyValueResult(TreeHandle2* self, RecordBlock045* result, KeyValueHandle2** _Keyval)
    {
        InsertKeyCore(self, result, _Keyval);
        RecordBlock045* num = result;
        return num;
    }

    /// <summary>
    /// The iterator is placed at the lower-bound node for _Keyval. That node holds either an equal
    /// key or the next larger one, so a hit needs a further key comparison. The head as result
    /// means no key is greater than or equal to _Keyval.
    /// </summary>
    internal static unsafe Block8Part06* FindIterator(TreeHandle2* self, Block8Part06* result, KeyValueHandle2** _Keyval)
    {
        MakeIterator(result, FindLowerBoundNode(self, _Keyval), GetListHandle((WideBlock50*)self));
        Block8Part06* num = result;
        return num;
    }

    /// <summary>
    /// Initializes the tree through InitTree on its wide view, passing _Parg along, and returns
    /// self.
    /// </summary>
    internal static unsafe TreeHandle2* SetComparator(TreeHandle2* self, Comparator* _Parg)
    {
        InitTree((WideBlock50*)self, _Parg);
        return self;
    }

    /// <summary>
    /// Orders keys by the raw 64-bit value in each handle, compared as unsigned, so handles sort by
    /// interface address. Example: for handles holding 0x10 and 0x20, (0x10, 0x20) gives true and
    /// (0x20, 0x10) gives false. Two equal pointers give false in both orders. The comparator at
    /// self is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKeyLess(Comparator* self, KeyValueHandle2** _Left, KeyValueHandle2** _Right)
    {
        bool num = (ulong)(*(long*)_Left) < (ulong)(*(long*)_Right);
        return num;
    }

    /// <summary>
    /// Writes the node address into the first 8 bytes, then passes the same address and the list
    /// handle to InitIteratorBase.
    /// </summary>
    internal static unsafe EightByteRecord52* InitializeCursor(EightByteRecord52* self, Block40Part68* _Pnode, NodeList* _Plist)
    {
        *(long*)self = (long)_Pnode;
        InitIteratorBase((_Iterator_base0*)self, (void*)_Plist);
        return self;
    }

    internal static unsafe NativeBlock040* AsProxyHandle(NativeBlock130* self)
    {
        NativeBlock040* num = (NativeBlock040*)self;
        return num;
    }

    internal static unsafe Comparator* AsComparatorBase(NativeBlock130* self)
    {
        Comparator* num = (Comparator*)self;
        return num;
    }

    internal static unsafe NodeList* AsListHandle(NativeBlock040* self)
    {
        NodeList* num = (NodeList*)self;
        return num;
    }

    /// <summary>
    /// GetNodeLink is the left link, so this walks the left chain and returns its last node whose
    /// left link is not nil. If the start's own left link is nil, the start is returned. Example:
    /// root 50 has left child 30, and 30 has a nil left link, so the result is 30.
    /// </summary>
    internal static unsafe Block40Part68* FindMinimumNode(Block40Part68* _Pnode)
    {
        while (*IsNilFlag(*GetNodeLink(_Pnode)) == 0)
        {
            _Pnode = *GetNodeLink(_Pnode);
        }
        Block40Part68* num = _Pnode;
        return num;
    }

    /// <summary>
    /// Forwards to DeallocateNodes, which gives the block, the count and the 40-byte element size
    /// to DeallocateCounted.
    /// </summary>
    internal static unsafe void FreeNodes(NodeAllocatorBase* self, Block40Part68* _Ptr, ulong _Count)
    {
        DeallocateNodes((NodeAllocator*)self, _Ptr, _Count);
    }

    internal static unsafe Block40Part68** GetHeadSlot(WideBlock50* self)
    {
        Block40Part68** num = (Block40Part68**)GetRootListHandle(self);
        return num;
    }

    internal static unsafe NodeList* GetRootListHandle(WideBlock50* self)
    {
        NodeList* num = AsListBase(AsProxyBase((NativeBlock130*)self));
        return num;
    }

    internal static unsafe NodeAllocatorBase* GetNodeAllocator(WideBlock50* self)
    {
        NodeAllocatorBase* num = AsNodeAllocator(AsProxyHandle((NativeBlock130*)self));
        return num;
    }

    /// <summary>
    /// Releases the left, parent and right link fields of _Pnode through FreeLinkSlot, then frees
    /// that one 40-byte node. FreeLinkSlot ends in ReleaseLinkStorageRaw, whose body is empty. The
    /// nodes the links point to are not touched.
    /// </summary>
    internal static unsafe void EraseSubtreeNode(WideBlock50* self, Block40Part68* _Pnode)
    {
        FreeLinkSlot(GetNodeAllocator(self), PassThroughLinkSlot(GetLeftLink(_Pnode)));
        FreeLinkSlot(GetNodeAllocator(self), PassThroughLinkSlot(GetParentLink(_Pnode)));
        FreeLinkSlot(GetNodeAllocator(self), PassThroughLinkSlot(GetRightLink(_Pnode)));
        FreeNodes(GetNodeAllocator(self), _Pnode, 1ul);
    }

    internal static unsafe KeyValueHandle2** GetNodeKeyRef(Block40Part68* _Pnode)
    {
        KeyValueHandle2** num = NodeValueSlot(_Pnode);
        return num;
    }

    internal static unsafe Block40Part68** GetRightLink(Block40Part68* _Pnode)
    {
        Block40Part68** num = RightLink(_Pnode);
        return num;
    }

    internal static unsafe Block40Part68** GetParentLink(Block40Part68* _Pnode)
    {
        Block40Part68** num = ParentLink(_Pnode);
        return num;
    }

    internal static unsafe Block40Part68** GetLeftLink(Block40Part68* _Pnode)
    {
        Block40Part68** num = GetNodeLink(_Pnode);
        return num;
    }

    /// <summary>
    /// The head and nil nodes are recognized only by the flag byte that IsNilFlag addresses.
    /// </summary>
    internal static unsafe sbyte* IsHeadNode(Block40Part68* _Pnode)
    {
        sbyte* num = IsNilFlag(_Pnode);
        return num;
    }

    internal static unsafe KeyValueHandle2** GetValueRef(TreeHandle2* self, KeyValueHandle2** _Val)
    {
        KeyValueHandle2** num = PassThroughKeySlot(_Val);
        return num;
    }

    internal static unsafe NativeBlock040* AsProxyBase(NativeBlock130* self)
    {
        NativeBlock040* num = (NativeBlock040*)self;
        return num;
    }

    internal static unsafe NodeList* AsListBase(NativeBlock040* self)
    {
        NodeList* num = (NodeList*)self;
        return num;
    }

    internal static unsafe NodeAllocatorBase* AsNodeAllocator(NativeBlock040* self)
    {
        NodeAllocatorBase* num = (NodeAllocatorBase*)self;
        return num;
    }

    /// <summary>
    /// The left link is at offset zero of the node, so the node's address is itself the address of
    /// that field.
    /// </summary>
    internal static unsafe Block40Part68** GetNodeLink(Block40Part68* _Pnode)
    {
        Block40Part68** num = (Block40Part68**)_Pnode;
        return num;
    }

    /// <summary>
    /// The byte count is formed from _Count and the fixed size of 40. For example, one node
    /// describes a block of 40 bytes.
    /// </summary>
    internal static unsafe void DeallocateNodes(NodeAllocator* self, Block40Part68* _Ptr, ulong _Count)
    {
        DeallocateCounted((void*)_Ptr, _Count, 40ul);
    }

    /// <summary>
    /// Writes the node returned by BuyHeadNode into the list's head slot, the same slot that
    /// GetHeadLink and GetHeadSlot read.
    /// </summary>
    internal static unsafe void ResetRootLink(WideBlock50* self)
    {
        *(long*)GetHeadLink(self) = (long)BuyHeadNode(self);
    }

    internal static unsafe Block40Part68* FindMinimumOf(Block40Part68* _Pnode)
    {
        Block40Part68* num = FindMinimumNode(_Pnode);
        return num;
    }

    internal static unsafe Block40Part68* FindMaximumOf(Block40Part68* _Pnode)
    {
        Block40Part68* num = FindMaximumNode(_Pnode);
        return num;
    }

    /// <summary>
    /// Returns the address that ColorFlag gives for the node.
    /// </summary>
    internal static unsafe sbyte* GetNodeValueStorage(Block40Part68* _Pnode)
    {
        sbyte* num = ColorFlag(_Pnode);
        return num;
    }

    internal static unsafe KeyValueHandle2** PassThroughKeySlot(KeyValueHandle2** _Val)
    {
        KeyValueHandle2** num = _Val;
        return num;
    }

    /// <summary>
    /// Mirror of FindMinimumNode, following the RightLink link instead. Stops at the last real node
    /// before a sentinel.
    /// </summary>
    internal static unsafe Block40Part68* FindMaximumNode(Block40Part68* _Pnode)
    {
        while (*IsNilFlag(*RightLink(_Pnode)) == 0)
        {
            _Pnode = *RightLink(_Pnode);
        }
        Block40Part68* num = _Pnode;
        return num;
    }

    /// <summary>
    /// Gets raw storage for _Count nodes from AllocateNodeStorage. The nodes are not constructed
    /// here.
    /// </summary>
    internal static unsafe Block40Part68* AllocateNodes(NodeAllocatorBase* self, ulong _Count)
    {
        Block40Part68* num = AllocateNodeStorage((NodeAllocator*)self, _Count);
        return num;
    }

    /// <summary>
    /// Each node is 40 bytes. The count is passed to AllocateCounted, so the size product is formed there
    /// rather than here.
    /// </summary>
    internal static unsafe Block40Part68* AllocateNodeStorage(NodeAllocator* self, ulong _Count)
    {
        Block40Part68* num = (Block40Part68*)AllocateCounted(_Count, 40ul, true);
        return num;
    }

    /// <summary>
    /// Inserts through InsertNodeAt with the flag false and a default NilTag. result receives what
    /// InsertNodeAt writes and is returned.
    /// </summary>
    internal static unsafe RecordBlock044* InsertValue(TreeHandle2* self, RecordBlock044* result, KeyValueHandle2** _Val)
    {
        NilTag tag = default(NilTag);
        InsertNodeAt(self, result, false, _Val, tag);
        RecordBlock044* num = result;
        return num;
    }

    internal static unsafe KeyValueHandle2** PassThroughKeyRef(KeyValueHandle2** _Val)
    {
        KeyValueHandle2** num = _Val;
        return num;
    }

    internal static unsafe void DeallocateKeySlot(NodeAllocatorBase* self, KeyValueHandle2** _Ptr)
    {
        DeallocateKeyStorage((NodeAllocator*)self, _Ptr);
    }

    /// <summary>
    /// Lower-bound search that starts at the root, with the head as the default answer. Each node
    /// whose key is not less than _Keyval becomes the candidate, and the search moves left. A
    /// smaller key moves the search right. Example: keys 10, 20 and 30 with root 20, and _Keyval
    /// 25. 20 is less, so the search goes right to 30. 30 is not less, so bound becomes 30. Its
    /// left link is nil, so the result is 30. An empty tree, or a key above every stored key,
    /// returns the head.
    /// </summary>
    internal static unsafe Block40Part68* FindLowerBoundNode(TreeHandle2* self, KeyValueHandle2** _Keyval)
    {
        Block40Part68* node = *GetRootLink(self);
        Block40Part68* bound = *GetHeadSlot((WideBlock50*)self);
        while (*IsHeadNode(node) == 0)
        {
            if (IsKeyLessInTree(self, GetNodeKeySlot(self, node), _Keyval))
            {
                node = *GetRightLink(node);
            }
            else
            {
                bound = node;
                node = *GetLeftLink(node);
            }
        }
        Block40Part68* num = bound;
        return num;
    }

    internal static unsafe Block40Part68** PassThroughLinkSlot(Block40Part68** _Val)
    {
        Block40Part68** num = _Val;
        return num;
    }

    internal static unsafe void FreeLinkSlot(NodeAllocatorBase* self, Block40Part68** _Ptr)
    {
        DeallocateLinkStorage((NodeAllocator*)self, _Ptr);
    }

    /// <summary>
    /// Same shape as ConstructHead: _Val1 is passed through and not stored. InitializeListBase then
    /// builds the list at self. Returns self.
    /// </summary>
    internal static unsafe NativeBlock130* ConstructComparator(NativeBlock130* self, _One_then_variadic_args_t __unnamed000, Comparator* _Val1, _Zero_then_variadic_args_t* tag)
    {
        PassThroughComparator(_Val1);
        InitializeListBase((NativeBlock040*)self, *IdentityZeroTag(tag));
        return self;
    }

    internal static unsafe void AllocateLinkSlot(NodeAllocatorBase* self, Block40Part68** _Ptr, Block40Part68** source)
    {
        AllocateLinkStorage((NodeAllocator*)self, _Ptr, PassThroughLinkRef(source));
    }

    /// <summary>
    /// Uses the comparator view at the tree's own address. IsKeyLess ignores that view and compares
    /// the raw pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKeyLessInTree(TreeHandle2* self, KeyValueHandle2** _Left, KeyValueHandle2** _Right)
    {
        bool num = IsKeyLess(GetComparator((WideBlock50*)self), _Left, _Right);
        return num;
    }

    internal static unsafe Comparator* GetComparator(WideBlock50* self)
    {
        Comparator* num = AsComparator((NativeBlock130*)self);
        return num;
    }

    internal static unsafe Comparator* AsComparator(NativeBlock130* self)
    {
        Comparator* num = (Comparator*)self;
        return num;
    }

    internal static unsafe void DeallocateKeyStorage(NodeAllocator* _Al, KeyValueHandle2** _Ptr)
    {
        ReleaseKeyStorageRaw(_Al, _Ptr);
    }

    internal static unsafe void DeallocateLinkStorage(NodeAllocator* _Al, Block40Part68** _Ptr)
    {
        ReleaseLinkStorageRaw(_Al, _Ptr);
    }

    internal static unsafe Comparator* PassThroughComparator(Comparator* _Arg)
    {
        Comparator* num = _Arg;
        return num;
    }

    /// <summary>
    /// The allocator view is prepared before InitTreeData builds the list at the same address.
    /// </summary>
    internal static unsafe NativeBlock040* InitializeListBase(NativeBlock040* self, _Zero_then_variadic_args_t tag)
    {
        ResetNodeAllocator((NodeAllocatorBase*)self);
        InitTreeData((NodeList*)self);
        return self;
    }

    internal static unsafe Block40Part68** PassThroughLinkRef(Block40Part68** _Arg)
    {
        Block40Part68** num = _Arg;
        return num;
    }

    /// <summary>
    /// Ends in AllocateLinkStorageRaw, which copies the node pointer at source into the
    /// placement-constructed slot at _Ptr.
    /// </summary>
    internal static unsafe void AllocateLinkStorage(NodeAllocator* _Al, Block40Part68** _Ptr, Block40Part68** source)
    {
        AllocateLinkStorageRaw(_Al, _Ptr, PassThroughLinkRef(source));
    }

    /// <summary>
    /// Steps the iterator with NormalizeCursor, which moves in the direction opposite to
    /// PrepareIterator, and returns it.
    /// </summary>
    internal static unsafe Block8Part06* NormalizeIterator(Block8Part06* self)
    {
        NormalizeCursor((EightByteRecord52*)self);
        Block8Part06* num = self;
        return num;
    }

    /// <summary>
    /// PassThroughNodeAllocator returns its argument unchanged, so no memory is written here.
    /// </summary>
    internal static unsafe NodeAllocatorBase* ResetNodeAllocator(NodeAllocatorBase* self)
    {
        PassThroughNodeAllocator((NodeAllocator*)self);
        return self;
    }

    internal static unsafe void ClearTreeHead(TreeHandle2* self, NilTag tag)
    {
    }

    /// <summary>
    /// One step of a walk that is the reverse of NormalizeHead. A sentinel cursor moves to its RightLink
    /// link. If the first-link child is real, the cursor moves to the maximum of that subtree.
    /// Otherwise it climbs the ParentLink parents.
    /// </summary>
    internal static unsafe EightByteRecord52* NormalizeCursor(EightByteRecord52* self)
    {
        // From a sentinel, the cursor moves to its RightLink. For the head, that link holds the
        // rightmost node, so stepping back from the end iterator lands on the last element.
        if (*IsNilFlag((Block40Part68*)(*(long*)self)) != 0)
        {
            *(long*)self = *(long*)RightLink((Block40Part68*)(*(long*)self));
        }
        else if (*IsNilFlag(*GetNodeLink((Block40Part68*)(*(long*)self))) == 0)
        {
            *(long*)self = (long)FindMaximumNode(*GetNodeLink((Block40Part68*)(*(long*)self)));
        }
        else
        {
            Block40Part68* parent;
            while (true)
            {
                parent = *ParentLink((Block40Part68*)(*(long*)self));
                if (*IsNilFlag(parent) != 0 || *(long*)self != *(long*)GetNodeLink(parent))
                {
                    break;
                }
                *(long*)self = (long)parent;
            }
            // Example: L is the left child of P, and P is the right child of G. The climb moves
            // the cursor to P, stops because P is not G's left child, and G becomes the position.
            if (*IsNilFlag((Block40Part68*)(*(long*)self)) == 0)
            {
                *(long*)self = (long)parent;
            }
        }
        EightByteRecord52* num = self;
        return num;
    }

    internal static unsafe NodeAllocator* PassThroughNodeAllocator(NodeAllocator* self)
    {
        return self;
    }

    internal static unsafe KeyValueHandle2** PassThroughKeyHandle(KeyValueHandle2** _Arg)
    {
        KeyValueHandle2** num = _Arg;
        return num;
    }

    internal static unsafe void ReleaseKeyStorageRaw(NodeAllocator* self, KeyValueHandle2** _Ptr)
    {
    }

    internal static unsafe Block8Part06* PassThroughIteratorRef(Block8Part06* _Arg)
    {
        Block8Part06* num = _Arg;
        return num;
    }

    internal static unsafe void ReleaseLinkStorageRaw(NodeAllocator* self, Block40Part68** _Ptr)
    {
    }

    /// <summary>
    /// Same copy-into-slot pattern as AllocateNodeSlotStorage, here for a link slot. A null slot
    /// from PlacementNew leaves _Ptr unwritten.
    /// </summary>
    internal static unsafe void AllocateLinkStorageRaw(NodeAllocator* self, Block40Part68** _Ptr, Block40Part68** source)
    {
        Block40Part68** slot = (Block40Part68**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null)
        {
            *(long*)slot = *(long*)PassThroughLinkRef(source);
        }
    }

    /// <summary>
    /// Returns the same fixed limit as GetMaxSize, reached through the node allocator view at the
    /// tree's address.
    /// </summary>
    internal static unsafe ulong GetTreeMaxSize(TreeHandle2* self)
    {
        NilTag tag = default(NilTag);
        ulong num = GetNodeMaxSize(GetNodeAllocatorBase((WideBlock50*)self), tag);
        return num;
    }

    internal static unsafe ulong GetNodeMaxSize(NodeAllocatorBase* self, NilTag tag)
    {
        ulong num = GetNodeMaxSizeStorage((NodeAllocator*)self);
        return num;
    }

    internal static unsafe NodeAllocatorBase* GetNodeAllocatorBase(WideBlock50* self)
    {
        NodeAllocatorBase* num = AsNodeAllocatorBase(AsProxyBase((NativeBlock130*)self));
        return num;
    }

    internal static unsafe NodeAllocatorBase* AsNodeAllocatorBase(NativeBlock040* self)
    {
        NodeAllocatorBase* num = (NodeAllocatorBase*)self;
        return num;
    }

    internal static unsafe ulong GetNodeMaxSizeStorage(NodeAllocator* _Al)
    {
        ulong num = ComputeNodeMaxSize(_Al);
        return num;
    }

    internal static unsafe ulong ComputeNodeMaxSize(NodeAllocator* self)
    {
        ulong num = 461168601842738790ul;
        return num;
    }

    /// <summary>
    /// Creates a node for the handle at _Val through BuyNode on the tree's wide view. This method
    /// does not link it into the tree.
    /// </summary>
    internal static unsafe Block40Part68* EmplaceKeyValue(TreeHandle2* self, NilTag __unnamed000, KeyValueHandle2** _Val)
    {
        Block40Part68* num = BuyNode((WideBlock50*)self, PassThroughKeyHandle(_Val));
        return num;
    }

    internal static unsafe Block8Part06* PassThroughIteratorCopy(Block8Part06* _Arg)
    {
        Block8Part06* num = _Arg;
        return num;
    }

    /// <summary>
    /// The same release sequence as EraseSubtreeNode: the three link fields first, then the single
    /// 40-byte node.
    /// </summary>
    internal static unsafe void EraseTreeNode(WideBlock50* self, Block40Part68* _Pnode)
    {
        FreeLinkSlot(GetNodeAllocator(self), PassThroughLinkSlot(GetLeftLink(_Pnode)));
        FreeLinkSlot(GetNodeAllocator(self), PassThroughLinkSlot(GetParentLink(_Pnode)));
        FreeLinkSlot(GetNodeAllocator(self), PassThroughLinkSlot(GetRightLink(_Pnode)));
        FreeNodes(GetNodeAllocator(self), _Pnode, 1ul);
    }

    internal static unsafe void AllocateKeyValueSlot(NodeAllocatorBase* self, KeyValueHandle2** _Ptr, KeyValueHandle2** source)
    {
        AllocateKeyValueSlotRaw((NodeAllocator*)self, _Ptr, PassThroughKeyHandle(source));
    }

    internal static unsafe void AllocateKeyValueSlotRaw(NodeAllocator* _Al, KeyValueHandle2** _Ptr, KeyValueHandle2** source)
    {
        AllocateKeyValueStorage(_Al, _Ptr, PassThroughKeyHandle(source));
    }

    /// <summary>
    /// Placement-constructs the value slot at _Ptr and copies the interface pointer from source
    /// into it. Nothing is written when PlacementNew gives null.
    /// </summary>
    internal static unsafe void AllocateKeyValueStorage(NodeAllocator* self, KeyValueHandle2** _Ptr, KeyValueHandle2** source)
    {
        KeyValueHandle2** slot = (KeyValueHandle2**)PlacementNew(8ul, (void*)_Ptr);
        if (slot != null)
        {
            *(long*)slot = *(long*)PassThroughKeyHandle(source);
        }
    }

    /// <summary>
    /// Wraps the raw IEnumVARIANT pointer in a new managed SelectionEnum and passes bXApp through
    /// unchanged.
    /// </summary>
    internal static unsafe ZENVANIX.SelectionEnum CreateSelectionEnumerator(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.SelectionEnum num = new ZENVANIX.SelectionEnum(pObj, bXApp);
        return num;
    }

    /// <summary>
    /// Wraps a raw Selection interface pointer in a new managed Selection object on every call.
    /// </summary>
    internal static unsafe ZENVANIX.Selection CreateSelectionWrapper(PRILENOR.Selection* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
    {
        ZENVANIX.Selection num = new ZENVANIX.Selection(pObj, bXApp);
        return num;
    }

    /// <summary>
    /// True exactly when the two set iterators hold different node addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotEqualSetIterator(Block8Part11* self, Block8Part11* _Right)
    {
        bool num = !AreSetIteratorsEqual(self, _Right);
        return num;
    }

    /// <summary>
    /// Steps the set iterator forward through NormalizeSetHead. An iterator on a sentinel stays
    /// put.
    /// </summary>
    internal static unsafe Block8Part11* PrepareSetIterator(Block8Part11* self)
    {
        NormalizeSetHead((EightByteRecord57*)self);
        Block8Part11* num = self;
        return num;
    }

    internal static unsafe SelectionHandle** GetSetKeySlot(Block8Part11* self)
    {
        SelectionHandle** num = NodeValueSlot((Block40Part73*)(*(long*)self));
        return num;
    }

    /// <summary>
    /// The same reset as ResetTree, for the Selection tree. DestroySetSubtree runs first because it
    /// starts from the root link, which is then pointed back at the head along with leftmost and
    /// rightmost.
    /// </summary>
    internal static unsafe void ResetSetTree(MapBase* self)
    {
        DestroySetSubtree(self, *GetSetRootLink(self));
        *(long*)GetSetRootLink(self) = *(long*)GetSetHeadLink((WideBlock55*)self);
        *(long*)GetSetLeftmostLink(self) = *(long*)GetSetHeadLink((WideBlock55*)self);
        *(long*)GetSetRightmostLink(self) = *(long*)GetSetHeadLink((WideBlock55*)self);
        *(long*)SizeSlot((WideBlock55*)self) = 0L;
    }

    internal static unsafe ulong GetSetSize(MapBase* self)
    {
        ulong num = (ulong)(*(long*)SizeSlot((WideBlock55*)self));
        return num;
    }

    /// <summary>
    /// Begin is the head's left link, and end is the head itself. After ResetSetTree both name the
    /// head, so begin equals end on an empty tree.
    /// </summary>
    internal static unsafe Block8Part11* GetSetBeginIterator(MapBase* self, Block8Part11* result)
    {
        MakeSetIterator(result, *GetSetLeftmostLink(self), GetSetListHandle((WideBlock55*)self));
        Block8Part11* num = result;
        return num;
    }

    internal static unsafe Block8Part11* GetSetEndIterator(MapBase* self, Block8Part11* result)
    {
        MakeSetIterator(result, *GetSetHeadLink((WideBlock55*)self), GetSetListHandle((WideBlock55*)self));
        Block8Part11* num = result;
        return num;
    }

    /// <summary>
    /// Returns the Selection pointer stored in the handle's first 8 bytes, with no reference
    /// counting and no null check.
    /// </summary>
    internal static unsafe PRILENOR.Selection* GetSelectionNodeAddress(SelectionHandle* self)
    {
        PRILENOR.Selection* num = (PRILENOR.Selection*)(*(long*)self);
        return num;
    }

    internal static unsafe PRILENOR.Selection* GetSelectionNodeReference(SelectionHandle* self)
    {
        PRILENOR.Selection* num = (PRILENOR.Selection*)(*(long*)self);
        return num;
    }

    /// <summary>
    /// Same order as ResetHandle: ReleaseComSlot sees the stored pointer, and zeroing follows.
    /// </summary>
    internal static unsafe void ResetSelectionHandle(SelectionHandle* self)
    {
        ReleaseComSlot(self);
        *(long*)self = 0L;
    }

    /// <summary>
    /// A null IP keeps the previous pointer. A non-null one overwrites it without a release call.
    /// </summary>
    internal static unsafe void AssignSelectionHandle(SelectionHandle* self, PRILENOR.Selection* IP)
    {
        if (IP != null)
        {
            *(long*)self = (long)IP;
        }
    }

    internal static unsafe void ReleaseSelectionHandle(SelectionHandle* self)
    {
    }

    /// <summary>
    /// Returns the node address the set cursor currently holds.
    /// </summary>
    internal static unsafe Block40Part73* GetSetHeadNode(EightByteRecord57* self)
    {
        Block40Part73* num = (Block40Part73*)(*(long*)self);
        return num;
    }

    /// <summary>
    /// Set version of NormalizeHead. IsNilFlag marks sentinel nodes, RightLink is the link that is descended,
    /// and ParentLink is the parent link that is climbed.
    /// </summary>
    internal static unsafe EightByteRecord57* NormalizeSetHead(EightByteRecord57* self)
    {
        if (*IsNilFlag((Block40Part73*)(*(long*)self)) == 0)
        {
            // When the right child is real, the next position is LeftmostNode of that subtree.
            // Otherwise the climb below finds the first ancestor reached from its left side, or a
            // sentinel after the last node.
            if (*IsNilFlag((Block40Part73*)(*(long*)RightLink((Block40Part73*)(*(long*)self)))) == 0)
            {
                *(long*)self = (long)LeftmostNode((Block40Part73*)(*(long*)RightLink((Block40Part73*)(*(long*)self))));
            }
            else
            {
                Block40Part73* parent;
                while (true)
                {
                    parent = (Block40Part73*)(*(long*)ParentLink((Block40Part73*)(*(long*)self)));
                    if (*IsNilFlag(parent) != 0 || *(long*)self != *(long*)RightLink(parent))
                    {
                        break;
                    }
                    *(long*)self = (long)parent;
                }
                *(long*)self = (long)parent;
            }
        }
        EightByteRecord57* num = self;
        return num;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AreSetIteratorsEqual(Block8Part11* self, Block8Part11* _Right)
    {
        bool num = *(long*)self == *(long*)_Right;
        return num;
    }

    /// <summary>
    /// Stores _Pnode as the position and registers _Plist through InitializeSetCursor, then returns
    /// self.
    /// </summary>
    internal static unsafe Block8Part11* MakeSetIterator(Block8Part11* self, Block40Part73* _Pnode, SetNodeList* _Plist)
    {
        InitializeSetCursor((EightByteRecord57*)self, _Pnode, _Plist);
        return self;
    }

    /// <summary>
    /// The set list view shares the tree's address through two casts. Its first field is read as
    /// the head-node pointer.
    /// </summary>
    internal static unsafe Block40Part73** GetSetHeadLink(WideBlock55* self)
    {
        Block40Part73** num = (Block40Part73**)GetSetListHandle(self);
        return num;
    }

    internal static unsafe SetNodeList* GetSetListHandle(WideBlock55* self)
    {
        SetNodeList* num = AsSetListHandle(AsSetProxyBase((CompressedPairBase*)self));
        return num;
    }

    internal static unsafe KeyComparator* GetSetComparatorHandle(WideBlock55* self)
    {
        KeyComparator* num = AsSetComparatorBase((CompressedPairBase*)self);
        return num;
    }

    /// <summary>
    /// Passes the head node to the DestroySubtree overload for the set's wide view.
    /// </summary>
    internal static unsafe void ClearSetNodes(WideBlock55* self)
    {
        DestroySubtree(self, *GetSetHeadLink(self));
    }

    /// <summary>
    /// Finds the node's value slot through GetNodeValueRef and returns what ForwardValue gives for
    /// it.
    /// </summary>
    internal static unsafe SelectionHandle** GetSetNodeKeySlot(MapBase* self, Block40Part73* _Pnode)
    {
        SelectionHandle** num = ForwardValue(self, GetNodeValueRef(_Pnode));
        return num;
    }

    internal static unsafe Block40Part73** GetSetRootLink(MapBase* self)
    {
        // In this tree the root link is the parent field of the node behind GetHeadLink. The field
        // roles differ from those in the regen-methods tree.
        Block40Part73** num = GetParentLink((Block40Part73*)(*(long*)GetHeadLink((WideBlock55*)self)));
        return num;
    }

    internal static unsafe Block40Part73** GetSetRightmostLink(MapBase* self)
    {
        Block40Part73** num = GetRightLink((Block40Part73*)(*(long*)GetHeadLink((WideBlock55*)self)));
        return num;
    }

    internal static unsafe Block40Part73** GetSetLeftmostLink(MapBase* self)
    {
        Block40Part73** num = GetLeftLink((Block40Part73*)(*(long*)GetHeadLink((WideBlock55*)self)));
        return num;
    }

    /// <summary>
    /// Uses the same scheme as DestroySubtree: it recurses right, loops left, and ends at a node
    /// with a nonzero GetNodeNilFlag. Each node's value goes through DestroyValue before FreeNode
    /// releases the node.
    /// </summary>
    internal static unsafe void DestroySetSubtree(MapBase* self, Block40Part73* _Rootnode)
    {
        Block40Part73* node = _Rootnode;
        while (*GetNodeNilFlag(node) == 0)
        {
            DestroySetSubtree(self, *GetRightLink(node));
            // The left child is saved before the node is freed, because its link lives inside that
            // node.
            node = *GetLeftLink(node);
            DestroyValue(GetAllocator((WideBlock55*)self), CopyValueRef(GetNodeValueRef(_Rootnode)));
            FreeNode(GetAllocator((WideBlock55*)self), _Rootnode, 1ul);
            _Rootnode = node;
        }
    }

    /// <summary>
    /// InsertKeyCore fills result, and result is returned for chaining.
    /// </summary>
    internal static unsafe RecordBlock055* InsertSetValueResult(MapBase* self, RecordBlock055* result, SelectionHandle** _Keyval)
    {
        InsertKeyCore(self, result, _Keyval);
        RecordBlock055* num = result;
        return num;
    }

    /// <summary>
    /// Places the iterator at the node returned by FindLowerBound for _Keyval and ties it to the
    /// set's list handle.
    /// </summary>
    internal static unsafe Block8Part11* FindSetIterator(MapBase* self, Block8Part11* result, SelectionHandle** _Keyval)
    {
        MakeSetIterator(result, FindLowerBound(self, _Keyval), GetSetListHandle((WideBlock55*)self));
        Block8Part11* num = result;
        return num;
    }

    /// <summary>
    /// Initializes the set through InitTree on its wide view, passing _Parg along.
    /// </summary>
    internal static unsafe MapBase* SetSetComparator(MapBase* self, KeyComparator* _Parg)
    {
        InitTree((WideBlock55*)self, _Parg);
        return self;
    }

    /// <summary>
    /// Selection handles are ordered by their raw pointer values, compared as unsigned. The
    /// comparator at self is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSetKeyLess(KeyComparator* self, SelectionHandle** _Left, SelectionHandle** _Right)
    {
        bool num = (ulong)(*(long*)_Left) < (ulong)(*(long*)_Right);
        return num;
    }

    /// <summary>
    /// Writes the node address into the cursor's first 8 bytes, then hands the same address and the
    /// list handle to InitIteratorBase.
    /// </summary>
    internal static unsafe EightByteRecord57* InitializeSetCursor(EightByteRecord57* self, Block40Part73* _Pnode, SetNodeList* _Plist)
    {
        *(long*)self = (long)_Pnode;
        InitIteratorBase((_Iterator_base0*)self, (void*)_Plist);
        return self;
    }

    /// <summary>
    /// The set proxy, comparator and list views all share the tree's address. These casts add no
    /// offset.
    /// </summary>
    internal static unsafe NativeBlock045* AsSetProxyBase(CompressedPairBase* self)
    {
        NativeBlock045* num = (NativeBlock045*)self;
        return num;
    }

    internal static unsafe KeyComparator* AsSetComparatorBase(CompressedPairBase* self)
    {
        KeyComparator* num = (KeyComparator*)self;
        return num;
    }

    internal static unsafe SetNodeList* AsSetListHandle(NativeBlock045* self)
    {
        SetNodeList* num = (SetNodeList*)self;
        return num;
    }
}
