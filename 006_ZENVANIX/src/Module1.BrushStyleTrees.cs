/*
 * Keeps two sorted containers of native pointers as binary search trees with a head node: StyleSet
 * holds BrushStyle pointers in Block40Part04 nodes and MapBase2 holds BrushStyles pointers in
 * Block40Part05 nodes, and a third group of helpers works on Block40Part03 nodes. Each container's
 * first word holds its head; the head's parent, left and right links hold the root, the leftmost
 * and the rightmost node, and a cleared tree points all three back at the head. An iterator is a
 * node pointer in its first word plus a container pointer: begin reads the head's left link, end
 * is the head itself, and the successor and predecessor walks move between them. Keys are ordered
 * by raw address, and the allocator and comparer views are plain casts of the container's own
 * address. The file also wraps native BrushStyle, BrushStyles and enumerator pointers in new
 * managed ZENVANIX objects and copies VARIANTs.
 */
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Moves the node pointer in self's first word one step back in key order. It uses the same
    /// walk as NormalizeHeadIterator, but over Block40Part03 nodes, with GetBoxChildSlot in the
    /// left-link role and FindBoxRightmost for the descent. With keys 5, 10 (root) and 15, stepping
    /// from 15 climbs once and lands on 10. Stepping from 5 climbs to 10, meets the nil parent
    /// above it and lands on that nil node. Returns self so calls can chain.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part31* StepForward(NativeInterop.Block8Part31* self)
    {
        // Views self as a pointer to its first field, so every assignment to *current updates the
        // caller's iterator in place.
        NativeInterop.Block40Part03** current = (NativeInterop.Block40Part03**) self;
        NativeInterop.Block40Part03* parent = null;
        // A nil starting node takes whatever its right link holds, with no descent or climb.
        if (*GetBoxIsNilSlot(*current) != 0)
        {
            *current = *GetBoxRightSlot(*current);
        }
        else if (*GetBoxIsNilSlot(*GetBoxChildSlot(*current)) == 0)
        {
            *current = FindBoxRightmost(*GetBoxChildSlot(*current));
        }
        else
        {
            // There is no child subtree, so the walk climbs. It goes on while current is the
            // child-slot child of its parent, and the first ancestor reached from the other side
            // is the result.
            while (true)
            {
                parent = *GetBoxParentSlot(*current);
                // The nil test stops the climb above the root, so the loop ends even when current
                // held the smallest key.
                if ((*GetBoxIsNilSlot(parent) != 0) || (*current != *GetBoxChildSlot(parent)))
                {
                    break;
                }
                *current = parent;
            }
            // Takes the ancestor where the climb stopped. When the climb passed the root, this is
            // the nil node above it.
            if (*GetBoxIsNilSlot(*current) == 0)
            {
                *current = parent;
            }
        }
        NativeInterop.Block8Part31* result = self;
        return result;
    }

    /// <summary>
    /// Identity view: the Box allocator views in this file all share the caller's address.
    /// </summary>
    internal static unsafe NativeInterop.BoxAllocator* AsAllocatorBase(NativeInterop.BoxAllocator* self)
    {
        return self;
    }

    /// <summary>
    /// Pass-through used by the value-copy chain, so each layer hands on the same slot address.
    /// </summary>
    internal static unsafe NativeBuffer32E** AsValuePointer(NativeBuffer32E** argument)
    {
        NativeBuffer32E** result = argument;
        return result;
    }

    /// <summary>
    /// Empty body: releasing a value slot through this allocator leaves both the slot and the
    /// pointer in it untouched.
    /// </summary>
    internal static unsafe void ReleaseValue(NativeInterop.BoxAllocator* self, NativeBuffer32E** ptr)
    {
    }

    internal static unsafe NativeInterop.NarrowBlock03* AsIteratorBase(NativeInterop.NarrowBlock03* argument)
    {
        NativeInterop.NarrowBlock03* result = argument;
        return result;
    }

    /// <summary>
    /// Empty body: destroying a node-link slot here changes nothing, and memory is returned only by
    /// the node frees.
    /// </summary>
    internal static unsafe void ReleaseNode(NativeInterop.BoxAllocator* self, NativeInterop.Block40Part03** ptr)
    {
    }

    /// <summary>
    /// Copies the link value read through GetBoxSlotIdentityAlt(source) into the 8-byte slot that
    /// PlacementNew returns for ptr. When PlacementNew yields null, nothing is written and ptr
    /// keeps its old bits.
    /// </summary>
    internal static unsafe void AllocateNodeCopy(NativeInterop.BoxAllocator* self, NativeInterop.Block40Part03** ptr, NativeInterop.Block40Part03** source)
    {
        NativeInterop.Block40Part03** slot = (NativeInterop.Block40Part03**) PlacementNew(8, (void*) ptr);
        if (slot != null)
        {
            *slot = *GetBoxSlotIdentityAlt(source);
        }
    }

    /// <summary>
    /// The largest element count comes from the allocator viewed at the tree's own address. The
    /// NilTag is a default value that GetMaxSizeFrom never reads.
    /// </summary>
    internal static unsafe ulong GetMaxSize(NativeInterop.BoxTree* self)
    {
        ulong result;
        NativeInterop.NilTag nil = default(NativeInterop.NilTag);
        // CastToHeadPointer only reinterprets the tree address, so the allocator and the tree are
        // the same memory here.
        result = GetMaxSizeFrom(CastToHeadPointer((NativeInterop.BoxTreeBase*) self), nil);
        return result;
    }

    internal static unsafe ulong GetMaxSizeFrom(NativeInterop.BoxAllocatorBase* self, NativeInterop.NilTag tag)
    {
        ulong result = GetMaxAllocSize((NativeInterop.BoxAllocator*) self);
        return result;
    }

    /// <summary>
    /// Two casts in a row, tree to holder base to allocator base, with no offset added.
    /// </summary>
    internal static unsafe NativeInterop.BoxAllocatorBase* CastToHeadPointer(NativeInterop.BoxTreeBase* self)
    {
        NativeInterop.BoxAllocatorBase* result = CastToNodeBase(CastToBoxHolderBase((NativeInterop.NativeBlock065*) self));
        return result;
    }

    internal static unsafe NativeInterop.BoxAllocatorBase* CastToNodeBase(NativeInterop.NativeRecord03* self)
    {
        NativeInterop.BoxAllocatorBase* result = (NativeInterop.BoxAllocatorBase*) self;
        return result;
    }

    internal static unsafe ulong GetMaxAllocSize(NativeInterop.BoxAllocator* allocator)
    {
        ulong result = ComputeMaxAllocCount(allocator);
        return result;
    }

    /// <summary>
    /// Returns a fixed limit that does not read self. It equals ulong.MaxValue / 40 in integer
    /// division: 18446744073709551615 / 40 gives 461168601842738790, remainder 15. ComputeRawMax
    /// returns the same value for the StyleSet allocator.
    /// </summary>
    internal static unsafe ulong ComputeMaxAllocCount(NativeInterop.BoxAllocator* self)
    {
        ulong result = 461168601842738790UL;
        return result;
    }

    /// <summary>
    /// Builds a node holding value through BuildBoxNode on the tree viewed as BoxTreeBase. The tag
    /// argument is not read.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part03* BuildNodeFromValue(NativeInterop.BoxTree* self, NativeInterop.NilTag tag, NativeBuffer32E** value)
    {
        NativeInterop.Block40Part03* result = BuildBoxNode((NativeInterop.BoxTreeBase*) self, AsValuePointer(value));
        return result;
    }

    internal static unsafe NativeInterop.NarrowBlock03* AsIteratorView(NativeInterop.NarrowBlock03* argument)
    {
        NativeInterop.NarrowBlock03* result = argument;
        return result;
    }

    /// <summary>
    /// Releases only the given node, not its children. The slot addresses for its left, parent and
    /// right links are all computed from node. Each goes to DeallocateBoxSlots first, and
    /// FreeBoxNodes returns the node's memory last, once no slot address is needed any more.
    /// </summary>
    internal static unsafe void DetachNodeLinks(NativeInterop.BoxTreeBase* self, NativeInterop.Block40Part03* node)
    {
        DeallocateBoxSlots(GetBoxAllocatorBase(self), GetBoxSlotIdentity(GetBoxLeftSlotRaw(node)));
        DeallocateBoxSlots(GetBoxAllocatorBase(self), GetBoxSlotIdentity(GetBoxParentSlotRaw(node)));
        DeallocateBoxSlots(GetBoxAllocatorBase(self), GetBoxSlotIdentity(GetBoxRightSlotRaw(node)));
        FreeBoxNodes(GetBoxAllocatorBase(self), node, 1);
    }

    /// <summary>
    /// The value copy passes through three layers that only change the allocator view. The actual
    /// write happens in AllocateValueCopyIn.
    /// </summary>
    internal static unsafe void AllocateValueCopy(NativeInterop.BoxAllocatorBase* self, NativeBuffer32E** ptr, NativeBuffer32E** source)
    {
        AllocateValueCopyAt((NativeInterop.BoxAllocator*) self, ptr, AsValuePointer(source));
    }

    internal static unsafe void AllocateValueCopyAt(NativeInterop.BoxAllocator* allocator, NativeBuffer32E** ptr, NativeBuffer32E** source)
    {
        AllocateValueCopyIn(allocator, ptr, AsValuePointer(source));
    }

    /// <summary>
    /// Copies the pointer held at source into the 8-byte slot PlacementNew yields for ptr. A null
    /// result skips the store.
    /// </summary>
    internal static unsafe void AllocateValueCopyIn(NativeInterop.BoxAllocator* self, NativeBuffer32E** ptr, NativeBuffer32E** source)
    {
        NativeBuffer32E** slot = (NativeBuffer32E**) PlacementNew(8, (void*) ptr);
        if (slot != null)
        {
            *slot = *AsValuePointer(source);
        }
    }

    /// <summary>
    /// VariantCopy copies varSrc into target, and its HRESULT is handed to ThrowIfFailed. Target is
    /// returned so calls can chain.
    /// </summary>
    internal static unsafe _variant_t* CopyVariant2(_variant_t* target, _variant_t* varSrc)
    {
        ThrowIfFailed(VariantCopy((tagVARIANT*) target, (tagVARIANT*) varSrc));
        _variant_t* result = target;
        return result;
    }

    /// <summary>
    /// Creates a new ZENVANIX.BrushStyle around pObj on every call, so two calls with one native
    /// pointer give two distinct managed objects. bXApp is passed through unchanged.
    /// </summary>
    internal static unsafe ZENVANIX.BrushStyle WrapBrushStyle(PRILENOR.BrushStyle* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp = false)
    {
        ZENVANIX.BrushStyle wrapper = null;
        wrapper = new ZENVANIX.BrushStyle(pObj, bXApp);
        ZENVANIX.BrushStyle result = wrapper;
        return result;
    }

    /// <summary>
    /// Exact inverse of IsIteratorEqual, so it also compares node pointers only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorNotEqual(NativeInterop.NarrowBlock04* self, NativeInterop.NarrowBlock04* right)
    {
        int flag;
        if (!IsIteratorEqual(self, right))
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
    /// Advances in place through NormalizeTreeIterator and returns the same iterator. An iterator
    /// at end stays at end.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock04* NormalizeIterator(NativeInterop.NarrowBlock04* self)
    {
        NormalizeTreeIterator((NativeInterop.Block8Part32*) self);
        NativeInterop.NarrowBlock04* result = self;
        return result;
    }

    /// <summary>
    /// Reads the node pointer from the iterator's first word and returns that node's value slot
    /// from GetNodeMyval. No test for the head is made, so at end the head's value slot comes back.
    /// </summary>
    internal static unsafe NativeBuffer32F** GetIteratorNodeSlot(NativeInterop.NarrowBlock04* self)
    {
        NativeBuffer32F** result = GetNodeMyval(*(NativeInterop.Block40Part04**) self);
        return result;
    }

    /// <summary>
    /// Empties the set. It first frees every node below the root, then points the root, leftmost
    /// and rightmost links back at the head and zeroes the count. Afterwards BeginIterator reads
    /// the head and so matches EndIterator.
    /// </summary>
    internal static unsafe void ResetTree(NativeInterop.StyleSet* self)
    {
        // The subtree is freed before the root slot is overwritten, because that slot is the only
        // path to the nodes here.
        DestroySubtree(self, *GetRootSlot(self));
        *GetRootSlot(self) = *GetHeadSlot((NativeInterop.StyleSetValue*) self);
        *GetLeftmostSlot(self) = *GetHeadSlot((NativeInterop.StyleSetValue*) self);
        *GetRightmostSlot(self) = *GetHeadSlot((NativeInterop.StyleSetValue*) self);
        *GetSizeSlot((NativeInterop.StyleSetValue*) self) = 0;
    }

    /// <summary>
    /// The stored count is read through GetSizeRef and widened to ulong.
    /// </summary>
    internal static unsafe ulong GetTreeSize(NativeInterop.StyleSet* self)
    {
        ulong result = (ulong) (*GetSizeRef((NativeInterop.StyleSetValue*) self));
        return result;
    }

    /// <summary>
    /// Begin uses the head's left link, the leftmost node. On an empty set that link holds the
    /// head, so begin equals end.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock04* BeginIterator(NativeInterop.StyleSet* self, NativeInterop.NarrowBlock04* iterator)
    {
        MakeIterator(iterator, *GetLeftmostSlot(self), GetNodeListRef((NativeInterop.StyleSetValue*) self));
        NativeInterop.NarrowBlock04* result = iterator;
        return result;
    }

    /// <summary>
    /// End wraps the head node itself, the node the successor walk reaches after the largest key.
    /// It gets the same node-list pointer as BeginIterator.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock04* EndIterator(NativeInterop.StyleSet* self, NativeInterop.NarrowBlock04* iterator)
    {
        MakeIterator(iterator, *GetHeadSlot((NativeInterop.StyleSetValue*) self), GetNodeListRef((NativeInterop.StyleSetValue*) self));
        NativeInterop.NarrowBlock04* result = iterator;
        return result;
    }

    /// <summary>
    /// Reads the buffer's first pointer-sized field as the native BrushStyle pointer.
    /// PeekBrushStyle performs the identical read.
    /// </summary>
    internal static unsafe PRILENOR.BrushStyle* GetBrushStyleAt(NativeBuffer32F* self)
    {
        PRILENOR.BrushStyle* result = *(PRILENOR.BrushStyle**) self;
        return result;
    }

    internal static unsafe PRILENOR.BrushStyle* PeekBrushStyle(NativeBuffer32F* self)
    {
        PRILENOR.BrushStyle* result = *(PRILENOR.BrushStyle**) self;
        return result;
    }

    /// <summary>
    /// ReleaseBrushStyle runs while the field still holds the pointer, and only then is the field
    /// set to null. A second ClearSlot therefore passes a null field to ReleaseBrushStyle.
    /// </summary>
    internal static unsafe void ClearSlot(NativeBuffer32F* self)
    {
        ReleaseBrushStyle(self);
        *(PRILENOR.BrushStyle**) self = null;
    }

    /// <summary>
    /// A null IP leaves the field as it was. A non-null IP overwrites it, and no release is made on
    /// the pointer it replaces.
    /// </summary>
    internal static unsafe void AssignSlot(NativeBuffer32F* self, PRILENOR.BrushStyle* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.BrushStyle**) self = IP;
        }
    }

    /// <summary>
    /// Empty body: unlike ClearSlot, this neither releases nor nulls the stored pointer.
    /// </summary>
    internal static unsafe void DisposeSlot(NativeBuffer32F* self)
    {
    }

    /// <summary>
    /// The iterator's first word is its current node pointer.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04* GetHeadNode(NativeInterop.Block8Part32* self)
    {
        NativeInterop.Block40Part04* result = *(NativeInterop.Block40Part04**) self;
        return result;
    }

    /// <summary>
    /// Moves the node pointer in self's first word to the next key in order. A nil node stays put,
    /// so stepping from end remains at end. With a right subtree, the next node is that subtree's
    /// minimum. Otherwise the walk climbs while current is its parent's right child and takes the
    /// first parent reached from the left. With keys 5, 10 (root) and 15: from 5 it climbs once to
    /// 10. From 10 it takes FindMinNode(15) = 15. From 15 it climbs to 10, meets the nil parent and
    /// ends on the head, which is end.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part32* NormalizeTreeIterator(NativeInterop.Block8Part32* self)
    {
        NativeInterop.Block40Part04** current = (NativeInterop.Block40Part04**) self;
        NativeInterop.Block40Part04* parent = null;
        if (*GetNodeIsNil(*current) != 0)
        {
        }
        else if (*GetNodeIsNil(*GetNodeRightRaw(*current)) == 0)
        {
            *current = FindMinNode(*GetNodeRightRaw(*current));
        }
        else
        {
            while (true)
            {
                parent = *GetNodeParentRaw(*current);
                // The nil test stops the climb above the root, which happens only when current
                // held the largest key.
                if ((*GetNodeIsNil(parent) != 0) || (*current != *GetNodeRightRaw(parent)))
                {
                    break;
                }
                *current = parent;
            }
            *current = parent;
        }
        NativeInterop.Block8Part32* result = self;
        return result;
    }

    /// <summary>
    /// Iterators are equal exactly when their first words hold the same node pointer. The container
    /// pointer set by InitIteratorBase is not compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorEqual(NativeInterop.NarrowBlock04* self, NativeInterop.NarrowBlock04* right)
    {
        int flag;
        if (*(NativeInterop.Block40Part04**) self == *(NativeInterop.Block40Part04**) right)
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
    /// Fills the iterator through InitIterator and returns self so calls can chain.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock04* MakeIterator(NativeInterop.NarrowBlock04* self, NativeInterop.Block40Part04* node, NativeInterop.SixteenByteRecord04* list)
    {
        InitIterator((NativeInterop.Block8Part32*) self, node, list);
        return self;
    }

    /// <summary>
    /// Reaches the head through GetNodeListRef, GetListFromPair and AsPairBase, which are all plain
    /// casts. So the head pointer is the set's first word, the same word GetNodeSlotFromTree reads.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04** GetHeadSlot(NativeInterop.StyleSetValue* self)
    {
        NativeInterop.Block40Part04** result = (NativeInterop.Block40Part04**) GetNodeListRef(self);
        return result;
    }

    internal static unsafe NativeInterop.SixteenByteRecord04* GetNodeListRef(NativeInterop.StyleSetValue* self)
    {
        NativeInterop.SixteenByteRecord04* result = GetListFromPair(AsPairBase((NativeInterop.NativeBlock066*) self));
        return result;
    }

    /// <summary>
    /// The comparer view shares the set's address. CompareLess never reads it, so it holds no state
    /// that matters to ordering.
    /// </summary>
    internal static unsafe NativeInterop.StyleLess* GetCompareRef(NativeInterop.StyleSetValue* self)
    {
        NativeInterop.StyleLess* result = GetCompareFromPair((NativeInterop.NativeBlock066*) self);
        return result;
    }

    /// <summary>
    /// Frees the node held in the head slot, including its three link slots, and leaves the slot
    /// value unchanged.
    /// </summary>
    internal static unsafe void ResetRootSlot(NativeInterop.StyleSetValue* self)
    {
        FreeSubtree(self, *GetHeadSlot(self));
    }

    /// <summary>
    /// GetValueSlot only passes the address through, so this returns the node's value slot from
    /// GetNodeMyval.
    /// </summary>
    internal static unsafe NativeBuffer32F** GetKeySlot(NativeInterop.StyleSet* self, NativeInterop.Block40Part04* node)
    {
        NativeBuffer32F** result = GetValueSlot(self, GetNodeKeySlot(node));
        return result;
    }

    /// <summary>
    /// The root lives in the head's parent link. After ResetTree it points at the head, which is
    /// nil, so LowerBoundNode's loop ends at once.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04** GetRootSlot(NativeInterop.StyleSet* self)
    {
        NativeInterop.Block40Part04** result = GetParentSlot(*GetNodeSlotFromTree((NativeInterop.StyleSetValue*) self));
        return result;
    }

    /// <summary>
    /// The rightmost node is cached in the head's right link, which NormalizeHeadIterator follows
    /// when stepping back from end.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04** GetRightmostSlot(NativeInterop.StyleSet* self)
    {
        NativeInterop.Block40Part04** result = GetRightChildSlot(*GetNodeSlotFromTree((NativeInterop.StyleSetValue*) self));
        return result;
    }

    /// <summary>
    /// The leftmost node is cached in the head's left link. BeginIterator reads it, so begin costs
    /// no descent.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04** GetLeftmostSlot(NativeInterop.StyleSet* self)
    {
        NativeInterop.Block40Part04** result = GetLeftSlot(*GetNodeSlotFromTree((NativeInterop.StyleSetValue*) self));
        return result;
    }

    /// <summary>
    /// Frees a whole subtree. Each node's right subtree is freed by recursion, and the loop then
    /// moves down the left link, so recursion depth grows only along right links. The left link is
    /// read into node before rootNode is freed, because that link sits in the freed memory. Each
    /// value slot goes to FreeValueSlot, whose chain ends in the empty ReleaseKeySlot, so the
    /// stored pointer gets no release call. A nil rootNode frees nothing.
    /// </summary>
    internal static unsafe void DestroySubtree(NativeInterop.StyleSet* self, NativeInterop.Block40Part04* rootNode)
    {
        NativeInterop.Block40Part04* node = rootNode;
        while (*IsNodeNil(node) == 0)
        {
            DestroySubtree(self, *GetRightChildSlot(node));
            node = *GetLeftSlot(node);
            FreeValueSlot(GetAllocatorRef((NativeInterop.StyleSetValue*) self), GetKeyValueSlot(GetNodeKeySlot(rootNode)));
            FreeNodes(GetAllocatorRef((NativeInterop.StyleSetValue*) self), rootNode, 1);
            rootNode = node;
        }
    }

    /// <summary>
    /// InsertKeyCore fills insertResult, and the same pointer is returned so calls can chain.
    /// </summary>
    internal static unsafe NativeInterop.StyleInsertResult* InsertKeyInto(NativeInterop.StyleSet* self, NativeInterop.StyleInsertResult* insertResult, NativeBuffer32F** keyval)
    {
        InsertKeyCore(self, insertResult, keyval);
        NativeInterop.StyleInsertResult* result = insertResult;
        return result;
    }

    /// <summary>
    /// The iterator lands on the lower bound, not on an exact match. That is the first node whose
    /// key is not less than keyval, or end when every key is smaller. With keys 5, 10 and 15,
    /// searching for 12 gives the node holding 15.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock04* FindIterator(NativeInterop.StyleSet* self, NativeInterop.NarrowBlock04* iterator, NativeBuffer32F** keyval)
    {
        MakeIterator(iterator, LowerBoundNode(self, keyval), GetNodeListRef((NativeInterop.StyleSetValue*) self));
        NativeInterop.NarrowBlock04* result = iterator;
        return result;
    }

    /// <summary>
    /// Stores comparer through SetComparer and returns self so calls can chain.
    /// </summary>
    internal static unsafe NativeInterop.StyleSet* AssignComparer(NativeInterop.StyleSet* self, NativeInterop.StyleLess* comparer)
    {
        SetComparer((NativeInterop.StyleSetValue*) self, comparer);
        return self;
    }

    /// <summary>
    /// Orders keys by their numeric address, and self is not read. A left of 0x1000 and a right of
    /// 0x2000 give true, and equal pointers give false in both directions.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareLess(NativeInterop.StyleLess* self, NativeBuffer32F** left, NativeBuffer32F** right)
    {
        int flag;
        if ((ulong) (*left) < (ulong) (*right))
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
    /// The node is written to the first word, which equality and the step walks read.
    /// InitIteratorBase then attaches the container list.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part32* InitIterator(NativeInterop.Block8Part32* self, NativeInterop.Block40Part04* node, NativeInterop.SixteenByteRecord04* list)
    {
        *(NativeInterop.Block40Part04**) self = node;
        InitIteratorBase((NativeInterop._Iterator_base0*) self, (void*) list);
        return self;
    }

    internal static unsafe NativeInterop.NativeRecord04* AsPairBase(NativeInterop.NativeBlock066* self)
    {
        NativeInterop.NativeRecord04* result = (NativeInterop.NativeRecord04*) self;
        return result;
    }

    internal static unsafe NativeInterop.StyleLess* GetCompareFromPair(NativeInterop.NativeBlock066* self)
    {
        NativeInterop.StyleLess* result = (NativeInterop.StyleLess*) self;
        return result;
    }

    internal static unsafe NativeInterop.SixteenByteRecord04* GetListFromPair(NativeInterop.NativeRecord04* self)
    {
        NativeInterop.SixteenByteRecord04* result = (NativeInterop.SixteenByteRecord04*) self;
        return result;
    }

    /// <summary>
    /// Follows left links until the next one is nil and returns the last real node. Node itself is
    /// returned when its left link is already nil. Its own left link is read first, so node must be
    /// a valid node pointer.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04* FindMinNode(NativeInterop.Block40Part04* node)
    {
        while (*GetNodeIsNil(*GetLeftLinkSlot(node)) == 0)
        {
            node = *GetLeftLinkSlot(node);
        }
        NativeInterop.Block40Part04* result = node;
        return result;
    }

    /// <summary>
    /// Returns count nodes through ReleaseNodeBlock, which passes the 40-byte node size to
    /// DeallocateBytes.
    /// </summary>
    internal static unsafe void FreeNodes(NativeInterop.StyleNodeAllocator* self, NativeInterop.Block40Part04* ptr, ulong count)
    {
        ReleaseNodeBlock((NativeInterop.StyleRawAllocator*) self, ptr, count);
    }

    /// <summary>
    /// Another cast chain to the set's first word, so this is the head slot, the same one
    /// GetHeadSlot returns.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04** GetNodeSlotFromTree(NativeInterop.StyleSetValue* self)
    {
        NativeInterop.Block40Part04** result = (NativeInterop.Block40Part04**) GetListFromTree(self);
        return result;
    }

    internal static unsafe NativeInterop.SixteenByteRecord04* GetListFromTree(NativeInterop.StyleSetValue* self)
    {
        NativeInterop.SixteenByteRecord04* result = AsListView(AsPairFirst((NativeInterop.NativeBlock066*) self));
        return result;
    }

    /// <summary>
    /// The allocator view also sits at the set's address. ResetAllocator only casts it, so it
    /// carries no state of its own.
    /// </summary>
    internal static unsafe NativeInterop.StyleNodeAllocator* GetAllocatorRef(NativeInterop.StyleSetValue* self)
    {
        NativeInterop.StyleNodeAllocator* result = AsAllocatorView(AsPairBase((NativeInterop.NativeBlock066*) self));
        return result;
    }

    /// <summary>
    /// Releases only node, not its children. Its left, parent and right link slots go to
    /// FreeNodePointerSlot, whose chain ends in the empty ReleaseNodeSlot. FreeNodes then returns
    /// the node's 40 bytes. The slots come first because their addresses lie inside the node; the
    /// left link is at offset 0.
    /// </summary>
    internal static unsafe void FreeSubtree(NativeInterop.StyleSetValue* self, NativeInterop.Block40Part04* node)
    {
        FreeNodePointerSlot(GetAllocatorRef(self), GetNodePointerSlot(GetLeftSlot(node)));
        FreeNodePointerSlot(GetAllocatorRef(self), GetNodePointerSlot(GetParentSlot(node)));
        FreeNodePointerSlot(GetAllocatorRef(self), GetNodePointerSlot(GetRightChildSlot(node)));
        FreeNodes(GetAllocatorRef(self), node, 1);
    }

    internal static unsafe NativeBuffer32F** GetNodeKeySlot(NativeInterop.Block40Part04* node)
    {
        NativeBuffer32F** result = GetNodeMyval(node);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part04** GetRightChildSlot(NativeInterop.Block40Part04* node)
    {
        NativeInterop.Block40Part04** result = GetNodeRightRaw(node);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part04** GetParentSlot(NativeInterop.Block40Part04* node)
    {
        NativeInterop.Block40Part04** result = GetNodeParentRaw(node);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part04** GetLeftSlot(NativeInterop.Block40Part04* node)
    {
        NativeInterop.Block40Part04** result = GetLeftLinkSlot(node);
        return result;
    }

    internal static unsafe sbyte* IsNodeNil(NativeInterop.Block40Part04* node)
    {
        sbyte* result = GetNodeIsNil(node);
        return result;
    }

    internal static unsafe NativeBuffer32F** GetValueSlot(NativeInterop.StyleSet* self, NativeBuffer32F** value)
    {
        NativeBuffer32F** result = IdentitySlot(value);
        return result;
    }

    internal static unsafe NativeInterop.NativeRecord04* AsPairFirst(NativeInterop.NativeBlock066* self)
    {
        NativeInterop.NativeRecord04* result = (NativeInterop.NativeRecord04*) self;
        return result;
    }

    internal static unsafe NativeInterop.SixteenByteRecord04* AsListView(NativeInterop.NativeRecord04* self)
    {
        NativeInterop.SixteenByteRecord04* result = (NativeInterop.SixteenByteRecord04*) self;
        return result;
    }

    internal static unsafe NativeInterop.StyleNodeAllocator* AsAllocatorView(NativeInterop.NativeRecord04* self)
    {
        NativeInterop.StyleNodeAllocator* result = (NativeInterop.StyleNodeAllocator*) self;
        return result;
    }

    /// <summary>
    /// The left link is the node's first field, so the node and its left slot share one address.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04** GetLeftLinkSlot(NativeInterop.Block40Part04* node)
    {
        NativeInterop.Block40Part04** result = (NativeInterop.Block40Part04**) node;
        return result;
    }

    /// <summary>
    /// DeallocateBytes receives the element count and the 40-byte node size. AllocateRawNodes
    /// passes the same 40 to AllocateBytes, and the two sizes must stay equal.
    /// </summary>
    internal static unsafe void ReleaseNodeBlock(NativeInterop.StyleRawAllocator* allocator, NativeInterop.Block40Part04* ptr, ulong count)
    {
        DeallocateBytes((void*) ptr, count, 40);
    }

    /// <summary>
    /// Stores the result of BuyTreeHeadNode in the head slot. It must run again whenever that node
    /// changes.
    /// </summary>
    internal static unsafe void StoreNewHeadNode(NativeInterop.StyleSetValue* self)
    {
        *GetHeadSlot(self) = BuyTreeHeadNode(self);
    }

    /// <summary>
    /// Thin wrapper over FindMinNode, with the same precondition that node is a real node.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04* FindMinOfSubtree(NativeInterop.Block40Part04* node)
    {
        NativeInterop.Block40Part04* result = FindMinNode(node);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part04* FindMaxOfSubtree(NativeInterop.Block40Part04* node)
    {
        NativeInterop.Block40Part04* result = FindMaxNode(node);
        return result;
    }

    internal static unsafe sbyte* GetColorSlot(NativeInterop.Block40Part04* node)
    {
        sbyte* result = GetNodeColorRaw(node);
        return result;
    }

    internal static unsafe NativeBuffer32F** IdentitySlot(NativeBuffer32F** value)
    {
        NativeBuffer32F** result = value;
        return result;
    }

    /// <summary>
    /// Mirror of FindMinNode over right links, returning the subtree's largest key.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04* FindMaxNode(NativeInterop.Block40Part04* node)
    {
        while (*GetNodeIsNil(*GetNodeRightRaw(node)) == 0)
        {
            node = *GetNodeRightRaw(node);
        }
        NativeInterop.Block40Part04* result = node;
        return result;
    }

    /// <summary>
    /// Views the node allocator as the raw allocator, which is the same address, and allocates
    /// count nodes.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04* AllocateNodeBlock(NativeInterop.StyleNodeAllocator* self, ulong count)
    {
        NativeInterop.Block40Part04* result = AllocateRawNodes((NativeInterop.StyleRawAllocator*) self, count);
        return result;
    }

    /// <summary>
    /// Requests count 40-byte nodes from AllocateBytes. The third argument, true, is passed as
    /// written.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04* AllocateRawNodes(NativeInterop.StyleRawAllocator* self, ulong count)
    {
        NativeInterop.Block40Part04* result = (NativeInterop.Block40Part04*) AllocateBytes(count, 40, true);
        return result;
    }

    /// <summary>
    /// EmplaceCore fills emplaceResult, given a false flag and a default NilTag. The same result
    /// pointer is returned.
    /// </summary>
    internal static unsafe NativeInterop.StyleEmplaceResult* EmplaceIterator(NativeInterop.StyleSet* self, NativeInterop.StyleEmplaceResult* emplaceResult, NativeBuffer32F** value)
    {
        NativeInterop.StyleEmplaceResult* result;
        NativeInterop.NilTag nil = default(NativeInterop.NilTag);
        EmplaceCore(self, emplaceResult, false, value, nil);
        result = emplaceResult;
        return result;
    }

    internal static unsafe NativeBuffer32F** GetKeyValueSlot(NativeBuffer32F** value)
    {
        NativeBuffer32F** result = value;
        return result;
    }

    /// <summary>
    /// The chain through FreeKeySlot ends in the empty ReleaseKeySlot, so freeing a value slot
    /// performs no work.
    /// </summary>
    internal static unsafe void FreeValueSlot(NativeInterop.StyleNodeAllocator* self, NativeBuffer32F** ptr)
    {
        FreeKeySlot((NativeInterop.StyleRawAllocator*) self, ptr);
    }

    /// <summary>
    /// Searches for the first node whose key is not less than keyval. bound starts at the head, so
    /// the head (end) is returned when every key is smaller. Each node whose key is not less
    /// becomes the new bound, and the search moves left for a smaller candidate. Smaller keys send
    /// it right. With keys 5, 10 (root) and 15 and keyval 12: 10 &lt; 12 moves right to 15, then 15
    /// becomes bound, and its nil left link ends the loop.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04* LowerBoundNode(NativeInterop.StyleSet* self, NativeBuffer32F** keyval)
    {
        NativeInterop.Block40Part04* node = *GetRootSlot(self);
        // GetNodeSlotFromTree reads the set's first word, which is the head.
        NativeInterop.Block40Part04* bound = *GetNodeSlotFromTree((NativeInterop.StyleSetValue*) self);
        while (*IsNodeNil(node) == 0)
        {
            if (IsKeyLess(self, GetKeySlot(self, node), keyval))
            {
                node = *GetRightChildSlot(node);
            }
            else
            {
                bound = node;
                node = *GetLeftSlot(node);
            }
        }
        NativeInterop.Block40Part04* result = bound;
        return result;
    }

    internal static unsafe NativeInterop.Block40Part04** GetNodePointerSlot(NativeInterop.Block40Part04** value)
    {
        NativeInterop.Block40Part04** result = value;
        return result;
    }

    internal static unsafe void FreeNodePointerSlot(NativeInterop.StyleNodeAllocator* self, NativeInterop.Block40Part04** ptr)
    {
        FreeNodeSlot((NativeInterop.StyleRawAllocator*) self, ptr);
    }

    /// <summary>
    /// The comparer is passed through IdentityComparer and then dropped, not stored. ResetPair then
    /// prepares the allocator and node list at self's address. The tag argument is not read, and
    /// rest is read only through IdentityZeroTag.
    /// </summary>
    internal static unsafe NativeInterop.NativeBlock066* ConstructPair(NativeInterop.NativeBlock066* self, NativeInterop._One_then_variadic_args_t tag, NativeInterop.StyleLess* comparer, NativeInterop._Zero_then_variadic_args_t* rest)
    {
        IdentityComparer(comparer);
        ResetPair((NativeInterop.NativeRecord04*) self, *IdentityZeroTag(rest));
        return self;
    }

    /// <summary>
    /// Placement store of one node pointer, reached through AssignNodeSlot and
    /// AllocateNodeSlotCopy.
    /// </summary>
    internal static unsafe void ConstructNodePointer(NativeInterop.StyleNodeAllocator* self, NativeInterop.Block40Part04** ptr, NativeInterop.Block40Part04** source)
    {
        AssignNodeSlot((NativeInterop.StyleRawAllocator*) self, ptr, IdentityNodeSlot(source));
    }

    /// <summary>
    /// Compares through the set's comparer view, which CompareLess ignores, so the order is always
    /// by address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsKeyLess(NativeInterop.StyleSet* self, NativeBuffer32F** left, NativeBuffer32F** right)
    {
        bool result = CompareLess(AsComparer((NativeInterop.StyleSetValue*) self), left, right);
        return result;
    }

    internal static unsafe NativeInterop.StyleLess* AsComparer(NativeInterop.StyleSetValue* self)
    {
        NativeInterop.StyleLess* result = AsComparerView((NativeInterop.NativeBlock066*) self);
        return result;
    }

    internal static unsafe NativeInterop.StyleLess* AsComparerView(NativeInterop.NativeBlock066* self)
    {
        NativeInterop.StyleLess* result = (NativeInterop.StyleLess*) self;
        return result;
    }

    internal static unsafe void FreeKeySlot(NativeInterop.StyleRawAllocator* allocator, NativeBuffer32F** ptr)
    {
        ReleaseKeySlot(allocator, ptr);
    }

    internal static unsafe void FreeNodeSlot(NativeInterop.StyleRawAllocator* allocator, NativeInterop.Block40Part04** ptr)
    {
        ReleaseNodeSlot(allocator, ptr);
    }

    internal static unsafe NativeInterop.StyleLess* IdentityComparer(NativeInterop.StyleLess* argument)
    {
        NativeInterop.StyleLess* result = argument;
        return result;
    }

    /// <summary>
    /// ResetAllocator only casts, so the work here is InitNodeList on the same address that later
    /// holds the head.
    /// </summary>
    internal static unsafe NativeInterop.NativeRecord04* ResetPair(NativeInterop.NativeRecord04* self, NativeInterop._Zero_then_variadic_args_t tag)
    {
        ResetAllocator((NativeInterop.StyleNodeAllocator*) self);
        InitNodeList((NativeInterop.SixteenByteRecord04*) self);
        return self;
    }

    internal static unsafe NativeInterop.Block40Part04** IdentityNodeSlot(NativeInterop.Block40Part04** argument)
    {
        NativeInterop.Block40Part04** result = argument;
        return result;
    }

    internal static unsafe void AssignNodeSlot(NativeInterop.StyleRawAllocator* allocator, NativeInterop.Block40Part04** ptr, NativeInterop.Block40Part04** source)
    {
        AllocateNodeSlotCopy(allocator, ptr, IdentityNodeSlot(source));
    }

    /// <summary>
    /// Steps the iterator back one key in place through NormalizeHeadIterator and returns it.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock04* ResetIterator(NativeInterop.NarrowBlock04* self)
    {
        NormalizeHeadIterator((NativeInterop.Block8Part32*) self);
        NativeInterop.NarrowBlock04* result = self;
        return result;
    }

    internal static unsafe NativeInterop.StyleNodeAllocator* ResetAllocator(NativeInterop.StyleNodeAllocator* self)
    {
        AsRawAllocator((NativeInterop.StyleRawAllocator*) self);
        return self;
    }

    /// <summary>
    /// Empty body: the head node is not freed by this call.
    /// </summary>
    internal static unsafe void ReleaseTreeHead(NativeInterop.StyleSet* self, NativeInterop.NilTag tag)
    {
    }

    /// <summary>
    /// Moves the stored node back one key. From a nil node, the head at end, it takes the head's
    /// right link, the cached rightmost node, so stepping back from end gives the largest key. With
    /// a left subtree, the answer is that subtree's maximum. Otherwise the walk climbs while
    /// current is its parent's left child. With keys 5, 10 (root) and 15: from 15 it climbs once to
    /// 10. From 5 it climbs to 10, the nil parent stops the climb, and current becomes the head.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part32* NormalizeHeadIterator(NativeInterop.Block8Part32* self)
    {
        NativeInterop.Block40Part04** current = (NativeInterop.Block40Part04**) self;
        NativeInterop.Block40Part04* parent = null;
        if (*GetNodeIsNil(*current) != 0)
        {
            *current = *GetNodeRightRaw(*current);
        }
        else if (*GetNodeIsNil(*GetLeftLinkSlot(*current)) == 0)
        {
            *current = FindMaxNode(*GetLeftLinkSlot(*current));
        }
        else
        {
            while (true)
            {
                parent = *GetNodeParentRaw(*current);
                // Stops at the first ancestor reached from the right, or at the nil node above the
                // root.
                if ((*GetNodeIsNil(parent) != 0) || (*current != *GetLeftLinkSlot(parent)))
                {
                    break;
                }
                *current = parent;
            }
            // Takes the ancestor where the climb stopped. When that climb passed the root, this is
            // the head.
            if (*GetNodeIsNil(*current) == 0)
            {
                *current = parent;
            }
        }
        NativeInterop.Block8Part32* result = self;
        return result;
    }

    internal static unsafe NativeInterop.StyleRawAllocator* AsRawAllocator(NativeInterop.StyleRawAllocator* self)
    {
        return self;
    }

    internal static unsafe NativeBuffer32F** IdentityKeySlot(NativeBuffer32F** argument)
    {
        NativeBuffer32F** result = argument;
        return result;
    }

    /// <summary>
    /// Empty body: the stored key pointer is left untouched when its slot is destroyed.
    /// </summary>
    internal static unsafe void ReleaseKeySlot(NativeInterop.StyleRawAllocator* self, NativeBuffer32F** ptr)
    {
    }

    internal static unsafe NativeInterop.NarrowBlock04* IdentityIterator(NativeInterop.NarrowBlock04* argument)
    {
        NativeInterop.NarrowBlock04* result = argument;
        return result;
    }

    /// <summary>
    /// Empty body: destroying a link slot leaves it untouched, and only FreeNodes returns memory.
    /// </summary>
    internal static unsafe void ReleaseNodeSlot(NativeInterop.StyleRawAllocator* self, NativeInterop.Block40Part04** ptr)
    {
    }

    /// <summary>
    /// PlacementNew gets the 8-byte pointer size and ptr, and the copy is skipped only when it
    /// returns null.
    /// </summary>
    internal static unsafe void AllocateNodeSlotCopy(NativeInterop.StyleRawAllocator* self, NativeInterop.Block40Part04** ptr, NativeInterop.Block40Part04** source)
    {
        NativeInterop.Block40Part04** slot = (NativeInterop.Block40Part04**) PlacementNew(8, (void*) ptr);
        if (slot != null)
        {
            *slot = *IdentityNodeSlot(source);
        }
    }

    /// <summary>
    /// Reads the limit through the allocator viewed at the set's address. The default NilTag is not
    /// read by GetMaxAllocCount.
    /// </summary>
    internal static unsafe ulong GetMaxTreeSize(NativeInterop.StyleSet* self)
    {
        ulong result;
        NativeInterop.NilTag nil = default(NativeInterop.NilTag);
        result = GetMaxAllocCount(GetAllocatorFromTree((NativeInterop.StyleSetValue*) self), nil);
        return result;
    }

    internal static unsafe ulong GetMaxAllocCount(NativeInterop.StyleNodeAllocator* self, NativeInterop.NilTag tag)
    {
        ulong result = GetMaxRawSize((NativeInterop.StyleRawAllocator*) self);
        return result;
    }

    internal static unsafe NativeInterop.StyleNodeAllocator* GetAllocatorFromTree(NativeInterop.StyleSetValue* self)
    {
        NativeInterop.StyleNodeAllocator* result = AsNodeAllocator(AsPairFirst((NativeInterop.NativeBlock066*) self));
        return result;
    }

    internal static unsafe NativeInterop.StyleNodeAllocator* AsNodeAllocator(NativeInterop.NativeRecord04* self)
    {
        NativeInterop.StyleNodeAllocator* result = (NativeInterop.StyleNodeAllocator*) self;
        return result;
    }

    internal static unsafe ulong GetMaxRawSize(NativeInterop.StyleRawAllocator* allocator)
    {
        ulong result = ComputeRawMax(allocator);
        return result;
    }

    /// <summary>
    /// Returns a constant that ignores self. It is ulong.MaxValue / 40 in integer division,
    /// 461168601842738790 with remainder 15, and 40 is the node size used by AllocateRawNodes and
    /// ReleaseNodeBlock.
    /// </summary>
    internal static unsafe ulong ComputeRawMax(NativeInterop.StyleRawAllocator* self)
    {
        ulong result = 461168601842738790UL;
        return result;
    }

    /// <summary>
    /// BuildKeyNode makes the node from value. The tag argument is not read.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part04* CreateKeyNode(NativeInterop.StyleSet* self, NativeInterop.NilTag tag, NativeBuffer32F** value)
    {
        NativeInterop.Block40Part04* result = BuildKeyNode((NativeInterop.StyleSetValue*) self, IdentityKeySlot(value));
        return result;
    }

    internal static unsafe NativeInterop.NarrowBlock04* IdentityIteratorRef(NativeInterop.NarrowBlock04* argument)
    {
        NativeInterop.NarrowBlock04* result = argument;
        return result;
    }

    /// <summary>
    /// Same steps as FreeSubtree: the three link slots first, then the node's 40 bytes. Children
    /// are not visited.
    /// </summary>
    internal static unsafe void FreeSubtreeAlloc(NativeInterop.StyleSetValue* self, NativeInterop.Block40Part04* node)
    {
        FreeNodePointerSlot(GetAllocatorRef(self), GetNodePointerSlot(GetLeftSlot(node)));
        FreeNodePointerSlot(GetAllocatorRef(self), GetNodePointerSlot(GetParentSlot(node)));
        FreeNodePointerSlot(GetAllocatorRef(self), GetNodePointerSlot(GetRightChildSlot(node)));
        FreeNodes(GetAllocatorRef(self), node, 1);
    }

    /// <summary>
    /// Three layers that only change the allocator view. The store happens in AllocateKeyCopyIn.
    /// </summary>
    internal static unsafe void AllocateKeyCopy(NativeInterop.StyleNodeAllocator* self, NativeBuffer32F** ptr, NativeBuffer32F** source)
    {
        AllocateKeyCopyAt((NativeInterop.StyleRawAllocator*) self, ptr, IdentityKeySlot(source));
    }

    internal static unsafe void AllocateKeyCopyAt(NativeInterop.StyleRawAllocator* allocator, NativeBuffer32F** ptr, NativeBuffer32F** source)
    {
        AllocateKeyCopyIn(allocator, ptr, IdentityKeySlot(source));
    }

    /// <summary>
    /// Copies the key pointer at source into the slot PlacementNew yields for ptr, and skips the
    /// store on null.
    /// </summary>
    internal static unsafe void AllocateKeyCopyIn(NativeInterop.StyleRawAllocator* self, NativeBuffer32F** ptr, NativeBuffer32F** source)
    {
        NativeBuffer32F** slot = (NativeBuffer32F**) PlacementNew(8, (void*) ptr);
        if (slot != null)
        {
            *slot = *IdentityKeySlot(source);
        }
    }

    /// <summary>
    /// Each call makes a new enumerator wrapper around pObj, passing bXApp through unchanged.
    /// </summary>
    internal static unsafe ZENVANIX.BrushStylesEnum WrapBrushStylesEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp = false)
    {
        ZENVANIX.BrushStylesEnum result = new ZENVANIX.BrushStylesEnum(pObj, bXApp);
        return result;
    }

    /// <summary>
    /// Each call makes a new ZENVANIX.BrushStyles around pObj, so wrappers for one pointer are
    /// distinct objects.
    /// </summary>
    internal static unsafe ZENVANIX.BrushStyles WrapBrushStyles(PRILENOR.BrushStyles* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp = false)
    {
        ZENVANIX.BrushStyles wrapper = null;
        wrapper = new ZENVANIX.BrushStyles(pObj, bXApp);
        ZENVANIX.BrushStyles result = wrapper;
        return result;
    }

    /// <summary>
    /// Exact inverse of IsListIteratorEqual, so only node pointers are compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsListIteratorNotEqual(NativeInterop.NarrowBlock05* self, NativeInterop.NarrowBlock05* right)
    {
        int flag;
        if (!IsListIteratorEqual(self, right))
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
    /// Advances the map iterator in place through NormalizeListIterator. At end it stays at end.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock05* NormalizeListIteratorRef(NativeInterop.NarrowBlock05* self)
    {
        NormalizeListIterator((NativeInterop.Block8Part33*) self);
        NativeInterop.NarrowBlock05* result = self;
        return result;
    }

    /// <summary>
    /// Reads the node from the iterator's first word and returns its value slot. No test for the
    /// head is made.
    /// </summary>
    internal static unsafe NativeBuffer32G** GetListIteratorSlot(NativeInterop.NarrowBlock05* self)
    {
        NativeBuffer32G** result = GetListNodeMyval(*(NativeInterop.Block40Part05**) self);
        return result;
    }

    /// <summary>
    /// Empties the map the same way ResetTree empties the set. It frees the nodes under the root
    /// first, then points the root, leftmost and rightmost links at the head and zeroes the count.
    /// </summary>
    internal static unsafe void DestroyListTree(NativeInterop.MapBase2* self)
    {
        DestroyListSubtree(self, *GetListRootSlot(self));
        *GetListRootSlot(self) = *GetListHeadSlot((NativeInterop.MapHead*) self);
        *GetListLeftmostSlot(self) = *GetListHeadSlot((NativeInterop.MapHead*) self);
        *GetListRightmostSlot(self) = *GetListHeadSlot((NativeInterop.MapHead*) self);
        *GetListSizeSlot((NativeInterop.MapHead*) self) = 0;
    }

    /// <summary>
    /// The stored count is read through GetListSizeRef and widened to ulong.
    /// </summary>
    internal static unsafe ulong GetListSize(NativeInterop.MapBase2* self)
    {
        ulong result = (ulong) (*GetListSizeRef((NativeInterop.MapHead*) self));
        return result;
    }

    /// <summary>
    /// Begin comes from the head's left link. On an empty map it is the head, so begin equals end.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock05* ListBeginIterator(NativeInterop.MapBase2* self, NativeInterop.NarrowBlock05* iterator)
    {
        MakeListIterator(iterator, *GetListLeftmostSlot(self), GetListNodeList((NativeInterop.MapHead*) self));
        NativeInterop.NarrowBlock05* result = iterator;
        return result;
    }

    /// <summary>
    /// End wraps the map's head node, which the successor walk reaches after the largest key.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock05* ListEndIterator(NativeInterop.MapBase2* self, NativeInterop.NarrowBlock05* iterator)
    {
        MakeListIterator(iterator, *GetListHeadSlot((NativeInterop.MapHead*) self), GetListNodeList((NativeInterop.MapHead*) self));
        NativeInterop.NarrowBlock05* result = iterator;
        return result;
    }

    /// <summary>
    /// Reads the buffer's first field as the native BrushStyles pointer. PeekBrushStyles performs
    /// the same read.
    /// </summary>
    internal static unsafe PRILENOR.BrushStyles* GetBrushStylesAt(NativeBuffer32G* self)
    {
        PRILENOR.BrushStyles* result = *(PRILENOR.BrushStyles**) self;
        return result;
    }

    internal static unsafe PRILENOR.BrushStyles* PeekBrushStyles(NativeBuffer32G* self)
    {
        PRILENOR.BrushStyles* result = *(PRILENOR.BrushStyles**) self;
        return result;
    }

    /// <summary>
    /// ReleaseBrushStyles sees the pointer before the field is set to null.
    /// </summary>
    internal static unsafe void ClearBrushStylesSlot(NativeBuffer32G* self)
    {
        ReleaseBrushStyles(self);
        *(PRILENOR.BrushStyles**) self = null;
    }

    /// <summary>
    /// A null IP keeps the old pointer. A non-null IP overwrites it without releasing the previous
    /// one.
    /// </summary>
    internal static unsafe void AssignBrushStylesSlot(NativeBuffer32G* self, PRILENOR.BrushStyles* IP)
    {
        if (IP != null)
        {
            *(PRILENOR.BrushStyles**) self = IP;
        }
    }

    /// <summary>
    /// Empty body: the stored pointer is neither released nor cleared.
    /// </summary>
    internal static unsafe void DisposeBrushStylesSlot(NativeBuffer32G* self)
    {
    }

    internal static unsafe NativeInterop.Block40Part05* GetIteratorNodeValue(NativeInterop.Block8Part33* self)
    {
        NativeInterop.Block40Part05* result = *(NativeInterop.Block40Part05**) self;
        return result;
    }

    /// <summary>
    /// Successor walk for map nodes, with the same steps as NormalizeTreeIterator. A nil node
    /// stays, a right subtree gives its minimum, and otherwise the walk climbs past right-child
    /// links and takes the parent. With keys 5, 10 (root) and 15, stepping from 15 ends on the
    /// head.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part33* NormalizeListIterator(NativeInterop.Block8Part33* self)
    {
        NativeInterop.Block40Part05** current = (NativeInterop.Block40Part05**) self;
        NativeInterop.Block40Part05* parent = null;
        if (*GetListNodeIsNil(*current) != 0)
        {
        }
        else if (*GetListNodeIsNil(*GetListNodeRightRaw(*current)) == 0)
        {
            *current = FindListMinNode(*GetListNodeRightRaw(*current));
        }
        else
        {
            while (true)
            {
                parent = *GetListNodeParentRaw(*current);
                if ((*GetListNodeIsNil(parent) != 0) || (*current != *GetListNodeRightRaw(parent)))
                {
                    break;
                }
                *current = parent;
            }
            *current = parent;
        }
        NativeInterop.Block8Part33* result = self;
        return result;
    }

    /// <summary>
    /// Two map iterators are equal when they hold the same node pointer. Their container pointers
    /// are not compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsListIteratorEqual(NativeInterop.NarrowBlock05* self, NativeInterop.NarrowBlock05* right)
    {
        int flag;
        if (*(NativeInterop.Block40Part05**) self == *(NativeInterop.Block40Part05**) right)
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
    /// Fills the iterator through InitListIterator and returns self so calls can chain.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock05* MakeListIterator(NativeInterop.NarrowBlock05* self, NativeInterop.Block40Part05* node, NativeInterop.SixteenByteRecord05* list)
    {
        InitListIterator((NativeInterop.Block8Part33*) self, node, list);
        return self;
    }

    /// <summary>
    /// The cast chain lands on the map's first word, so this is the head slot that the end iterator
    /// wraps.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part05** GetListHeadSlot(NativeInterop.MapHead* self)
    {
        NativeInterop.Block40Part05** result = (NativeInterop.Block40Part05**) GetListNodeList(self);
        return result;
    }

    internal static unsafe NativeInterop.SixteenByteRecord05* GetListNodeList(NativeInterop.MapHead* self)
    {
        NativeInterop.SixteenByteRecord05* result = AsListNodeList(AsListPairBase((NativeInterop.NativeBlock067*) self));
        return result;
    }

    /// <summary>
    /// The comparer view sits at the map's address. CompareListLess does not read it.
    /// </summary>
    internal static unsafe NativeInterop.PairFirst* GetListCompareRef(NativeInterop.MapHead* self)
    {
        NativeInterop.PairFirst* result = GetListComparer((NativeInterop.NativeBlock067*) self);
        return result;
    }

    /// <summary>
    /// Frees the node held in the head slot, including its three link slots, through
    /// FreeListSubtree. The head slot keeps its old value.
    /// </summary>
    internal static unsafe void ResetListRoot(NativeInterop.MapHead* self)
    {
        FreeListSubtree(self, *GetListHeadSlot(self));
    }

    internal static unsafe NativeBuffer32G** FindListSlot(NativeInterop.MapBase2* self, NativeInterop.Block40Part05* node)
    {
        NativeBuffer32G** result = GetListValueSlot(self, GetListNodeKeySlot(node));
        return result;
    }

    /// <summary>
    /// The map's root lives in the head's parent link, its leftmost node in the left link and its
    /// rightmost node in the right link.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part05** GetListRootSlot(NativeInterop.MapBase2* self)
    {
        NativeInterop.Block40Part05** result = GetListParentSlot(*GetListNodeSlotFromTree((NativeInterop.MapHead*) self));
        return result;
    }

    internal static unsafe NativeInterop.Block40Part05** GetListRightmostSlot(NativeInterop.MapBase2* self)
    {
        NativeInterop.Block40Part05** result = GetListRightChildSlot(*GetListNodeSlotFromTree((NativeInterop.MapHead*) self));
        return result;
    }

    internal static unsafe NativeInterop.Block40Part05** GetListLeftmostSlot(NativeInterop.MapBase2* self)
    {
        NativeInterop.Block40Part05** result = GetListLeftSlot(*GetListNodeSlotFromTree((NativeInterop.MapHead*) self));
        return result;
    }

    /// <summary>
    /// Frees a map subtree: recursion takes each right subtree and the loop walks left links. The
    /// left link is read before rootNode's memory is released. Each value slot is passed through
    /// PassValuePtr to DestroyValueNode before the node's 40 bytes go to FreeListNodes.
    /// </summary>
    internal static unsafe void DestroyListSubtree(NativeInterop.MapBase2* self, NativeInterop.Block40Part05* rootNode)
    {
        NativeInterop.Block40Part05* node = rootNode;
        while (*IsListNodeNil(node) == 0)
        {
            DestroyListSubtree(self, *GetListRightChildSlot(node));
            node = *GetListLeftSlot(node);
            DestroyValueNode(GetListAllocator((NativeInterop.MapHead*) self), PassValuePtr(GetListNodeKeySlot(rootNode)));
            FreeListNodes(GetListAllocator((NativeInterop.MapHead*) self), rootNode, 1);
            rootNode = node;
        }
    }

    /// <summary>
    /// InsertListKeyCore fills insertResult, and the same pointer is returned so calls can chain.
    /// </summary>
    internal static unsafe NativeInterop.ListInsertResult* InsertListKey(NativeInterop.MapBase2* self, NativeInterop.ListInsertResult* insertResult, NativeBuffer32G** keyval)
    {
        InsertListKeyCore(self, insertResult, keyval);
        NativeInterop.ListInsertResult* result = insertResult;
        return result;
    }

    /// <summary>
    /// The target node comes from FindLowerBound. The iterator carries the map's node list, as
    /// begin and end do.
    /// </summary>
    internal static unsafe NativeInterop.NarrowBlock05* FindListIterator(NativeInterop.MapBase2* self, NativeInterop.NarrowBlock05* iterator, NativeBuffer32G** keyval)
    {
        MakeListIterator(iterator, FindLowerBound(self, keyval), GetListNodeList((NativeInterop.MapHead*) self));
        NativeInterop.NarrowBlock05* result = iterator;
        return result;
    }

    internal static unsafe NativeInterop.MapBase2* AssignListComparer(NativeInterop.MapBase2* self, NativeInterop.PairFirst* comparer)
    {
        SetListComparer((NativeInterop.MapHead*) self, comparer);
        return self;
    }

    /// <summary>
    /// Orders map keys by numeric address. Equal pointers give false in both directions, and self
    /// is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareListLess(NativeInterop.PairFirst* self, NativeBuffer32G** left, NativeBuffer32G** right)
    {
        int flag;
        if ((ulong) (*left) < (ulong) (*right))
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
    /// The node goes into the first word before InitIteratorBase attaches the map's node list.
    /// </summary>
    internal static unsafe NativeInterop.Block8Part33* InitListIterator(NativeInterop.Block8Part33* self, NativeInterop.Block40Part05* node, NativeInterop.SixteenByteRecord05* list)
    {
        *(NativeInterop.Block40Part05**) self = node;
        InitIteratorBase((NativeInterop._Iterator_base0*) self, (void*) list);
        return self;
    }

    internal static unsafe NativeInterop.NativeRecord052* AsListPairBase(NativeInterop.NativeBlock067* self)
    {
        NativeInterop.NativeRecord052* result = (NativeInterop.NativeRecord052*) self;
        return result;
    }

    internal static unsafe NativeInterop.PairFirst* GetListComparer(NativeInterop.NativeBlock067* self)
    {
        NativeInterop.PairFirst* result = (NativeInterop.PairFirst*) self;
        return result;
    }

    internal static unsafe NativeInterop.SixteenByteRecord05* AsListNodeList(NativeInterop.NativeRecord052* self)
    {
        NativeInterop.SixteenByteRecord05* result = (NativeInterop.SixteenByteRecord05*) self;
        return result;
    }

    /// <summary>
    /// Follows left links until the next is nil. Node must be a real node, since its left link is
    /// read first.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part05* FindListMinNode(NativeInterop.Block40Part05* node)
    {
        while (*GetListNodeIsNil(*GetListLeftLinkSlot(node)) == 0)
        {
            node = *GetListLeftLinkSlot(node);
        }
        NativeInterop.Block40Part05* result = node;
        return result;
    }

    /// <summary>
    /// Returns count map nodes through ReleaseListNodeBlock, using the 40-byte node size.
    /// </summary>
    internal static unsafe void FreeListNodes(NativeInterop.AllocatorBase4* self, NativeInterop.Block40Part05* ptr, ulong count)
    {
        ReleaseListNodeBlock((NativeInterop.NodeAllocator6*) self, ptr, count);
    }

    internal static unsafe NativeInterop.Block40Part05** GetListNodeSlotFromTree(NativeInterop.MapHead* self)
    {
        NativeInterop.Block40Part05** result = (NativeInterop.Block40Part05**) GetListNodesFromTree(self);
        return result;
    }

    internal static unsafe NativeInterop.SixteenByteRecord05* GetListNodesFromTree(NativeInterop.MapHead* self)
    {
        NativeInterop.SixteenByteRecord05* result = AsListNodeBase(AsListPairFirst((NativeInterop.NativeBlock067*) self));
        return result;
    }

    internal static unsafe NativeInterop.AllocatorBase4* GetListAllocator(NativeInterop.MapHead* self)
    {
        NativeInterop.AllocatorBase4* result = AsListAllocatorView(AsListPairBase((NativeInterop.NativeBlock067*) self));
        return result;
    }

    /// <summary>
    /// Releases only node: its three link slots go through DestroyNodePtr, and then FreeListNodes
    /// returns its memory. Children are not visited.
    /// </summary>
    internal static unsafe void FreeListSubtree(NativeInterop.MapHead* self, NativeInterop.Block40Part05* node)
    {
        DestroyNodePtr(GetListAllocator(self), ForwardNodePtr(GetListLeftSlot(node)));
        DestroyNodePtr(GetListAllocator(self), ForwardNodePtr(GetListParentSlot(node)));
        DestroyNodePtr(GetListAllocator(self), ForwardNodePtr(GetListRightChildSlot(node)));
        FreeListNodes(GetListAllocator(self), node, 1);
    }

    internal static unsafe NativeBuffer32G** GetListNodeKeySlot(NativeInterop.Block40Part05* node)
    {
        NativeBuffer32G** result = GetListNodeMyval(node);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part05** GetListRightChildSlot(NativeInterop.Block40Part05* node)
    {
        NativeInterop.Block40Part05** result = GetListNodeRightRaw(node);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part05** GetListParentSlot(NativeInterop.Block40Part05* node)
    {
        NativeInterop.Block40Part05** result = GetListNodeParentRaw(node);
        return result;
    }

    internal static unsafe NativeInterop.Block40Part05** GetListLeftSlot(NativeInterop.Block40Part05* node)
    {
        NativeInterop.Block40Part05** result = GetListLeftLinkSlot(node);
        return result;
    }

    internal static unsafe sbyte* IsListNodeNil(NativeInterop.Block40Part05* node)
    {
        sbyte* result = GetListNodeIsNil(node);
        return result;
    }

    /// <summary>
    /// ForwardValuePtr passes the address on, so this is the node's own value slot.
    /// </summary>
    internal static unsafe NativeBuffer32G** GetListValueSlot(NativeInterop.MapBase2* self, NativeBuffer32G** value)
    {
        NativeBuffer32G** result = ForwardValuePtr(value);
        return result;
    }

    internal static unsafe NativeInterop.NativeRecord052* AsListPairFirst(NativeInterop.NativeBlock067* self)
    {
        NativeInterop.NativeRecord052* result = (NativeInterop.NativeRecord052*) self;
        return result;
    }

    internal static unsafe NativeInterop.SixteenByteRecord05* AsListNodeBase(NativeInterop.NativeRecord052* self)
    {
        NativeInterop.SixteenByteRecord05* result = (NativeInterop.SixteenByteRecord05*) self;
        return result;
    }

    internal static unsafe NativeInterop.AllocatorBase4* AsListAllocatorView(NativeInterop.NativeRecord052* self)
    {
        NativeInterop.AllocatorBase4* result = (NativeInterop.AllocatorBase4*) self;
        return result;
    }

    /// <summary>
    /// The left link is the node's first field, sharing the node's address.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part05** GetListLeftLinkSlot(NativeInterop.Block40Part05* node)
    {
        NativeInterop.Block40Part05** result = (NativeInterop.Block40Part05**) node;
        return result;
    }

    /// <summary>
    /// Hands DeallocateBytes the count and the 40-byte size of a map node.
    /// </summary>
    internal static unsafe void ReleaseListNodeBlock(NativeInterop.NodeAllocator6* allocator, NativeInterop.Block40Part05* ptr, ulong count)
    {
        DeallocateBytes((void*) ptr, count, 40);
    }

    /// <summary>
    /// Caches the result of BuyListTreeHeadNode in the head slot, which the end iterator reads.
    /// </summary>
    internal static unsafe void StoreNewListHeadNode(NativeInterop.MapHead* self)
    {
        *GetListHeadSlot(self) = BuyListTreeHeadNode(self);
    }

    /// <summary>
    /// Thin wrapper over FindListMinNode, with the same requirement that node is a real node.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part05* FindListMinOfSubtree(NativeInterop.Block40Part05* node)
    {
        NativeInterop.Block40Part05* result = FindListMinNode(node);
        return result;
    }

    /// <summary>
    /// Descends right links through FindMaxNode to find the subtree's largest key.
    /// </summary>
    internal static unsafe NativeInterop.Block40Part05* FindListMaxOfSubtree(NativeInterop.Block40Part05* node)
    {
        NativeInterop.Block40Part05* result = FindMaxNode(node);
        return result;
    }

    /// <summary>
    /// Returns a pointer to the node's color byte from GetListNodeColorRaw. Nothing in this file
    /// reads or writes it.
    /// </summary>
    internal static unsafe sbyte* GetListColorSlot(NativeInterop.Block40Part05* node)
    {
        sbyte* result = GetListNodeColorRaw(node);
        return result;
    }
}
