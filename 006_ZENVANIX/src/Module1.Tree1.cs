using System.Runtime.InteropServices;
using NativeInterop;

/// <summary>
/// The red-black tree routines behind the ordered sets of Module1.cs to Module1.8.cs and Program.cs.
/// Every tree keeps the same node layout: the link at offset 0 (smaller keys), the parent at 8,
/// the link at 16 (larger keys), the colour byte at 24 (0 red, 1 black), the nil flag at 25 and the
/// 8-byte value at 32; a node takes 40 bytes. The container holds the head node in its first 8
/// bytes and the element count in the next 8. The head's parent link is the root, its offset-0
/// link the smallest node and its offset-16 link the largest; its nil flag is set.
/// </summary>
internal unsafe partial class Module1
{
    /// <summary>Orders two value slots (each the address of an 8-byte value).</summary>
    internal unsafe delegate bool Tree1Less(void* left, void* right);

    internal static byte** Tree1Left(void* node) => (byte**)node;
    internal static byte** Tree1Parent(void* node) => (byte**)((byte*)node + 8);
    internal static byte** Tree1Right(void* node) => (byte**)((byte*)node + 16);
    internal static sbyte* Tree1Color(void* node) => (sbyte*)node + 24;
    internal static sbyte* Tree1Nil(void* node) => (sbyte*)node + 25;
    internal static void* Tree1Value(void* node) => (byte*)node + 32;
    internal static byte** Tree1HeadSlot(void* tree) => (byte**)tree;
    internal static long* Tree1Size(void* tree) => (long*)((byte*)tree + 8);

    /// <summary>A new head node: all three links point at itself, black, nil flag set.</summary>
    internal static byte* Tree1BuyHead()
    {
        byte* head = (byte*)veb(1uL, 40uL, true);
        *Tree1Left(head) = head;
        *Tree1Parent(head) = head;
        *Tree1Right(head) = head;
        *Tree1Color(head) = 1;
        *Tree1Nil(head) = 1;
        return head;
    }

    /// <summary>A new red node holding a copy of the 8-byte value; its links point at the head.</summary>
    internal static byte* Tree1BuyNode(void* tree, void* value)
    {
        byte* head = *Tree1HeadSlot(tree);
        byte* node = (byte*)veb(1uL, 40uL, true);
        *Tree1Left(node) = head;
        *Tree1Parent(node) = head;
        *Tree1Right(node) = head;
        *Tree1Color(node) = 0;
        *Tree1Nil(node) = 0;
        *(long*)Tree1Value(node) = *(long*)value;
        return node;
    }

    /// <summary>Builds an empty tree in place: a fresh head node and a count of 0.</summary>
    internal static void Tree1Construct(void* tree)
    {
        Tree1Clear(tree);
        *Tree1HeadSlot(tree) = Tree1BuyHead();
    }

    /// <summary>The head/count pair before the head is allocated: null and 0.</summary>
    internal static void Tree1Clear(void* tree)
    {
        *Tree1HeadSlot(tree) = null;
        *Tree1Size(tree) = 0L;
    }

    internal static byte* Tree1Min(void* node)
    {
        byte* p = (byte*)node;
        while (*Tree1Nil(*Tree1Left(p)) == 0)
        {
            p = *Tree1Left(p);
        }
        return p;
    }

    /// <summary>Frees a subtree and its nodes; the stored values are plain pointers and are not released.</summary>
    internal static void Tree1EraseSubtree(void* node)
    {
        byte* p = (byte*)node;
        while (*Tree1Nil(p) == 0)
        {
            Tree1EraseSubtree(*Tree1Right(p));
            byte* next = *Tree1Left(p);
            vec(p, 1uL, 40uL);
            p = next;
        }
    }

    /// <summary>Frees every node under the head, then the head node itself.</summary>
    internal static void Tree1EraseHead(void* head)
    {
        Tree1EraseSubtree(*Tree1Parent(head));
        vec(head, 1uL, 40uL);
    }

    internal static void Tree1RotateLeft(byte* head, byte* where)
    {
        byte* p = *Tree1Right(where);
        *Tree1Right(where) = *Tree1Left(p);
        if (*Tree1Nil(*Tree1Left(p)) == 0)
        {
            *Tree1Parent(*Tree1Left(p)) = where;
        }
        *Tree1Parent(p) = *Tree1Parent(where);
        if (where == *Tree1Parent(head))
        {
            *Tree1Parent(head) = p;
        }
        else if (where == *Tree1Left(*Tree1Parent(where)))
        {
            *Tree1Left(*Tree1Parent(where)) = p;
        }
        else
        {
            *Tree1Right(*Tree1Parent(where)) = p;
        }
        *Tree1Left(p) = where;
        *Tree1Parent(where) = p;
    }

    internal static void Tree1RotateRight(byte* head, byte* where)
    {
        byte* p = *Tree1Left(where);
        *Tree1Left(where) = *Tree1Right(p);
        if (*Tree1Nil(*Tree1Right(p)) == 0)
        {
            *Tree1Parent(*Tree1Right(p)) = where;
        }
        *Tree1Parent(p) = *Tree1Parent(where);
        if (where == *Tree1Parent(head))
        {
            *Tree1Parent(head) = p;
        }
        else if (where == *Tree1Right(*Tree1Parent(where)))
        {
            *Tree1Right(*Tree1Parent(where)) = p;
        }
        else
        {
            *Tree1Left(*Tree1Parent(where)) = p;
        }
        *Tree1Right(p) = where;
        *Tree1Parent(where) = p;
    }

    /// <summary>
    /// Links node under where (on the offset-0 side when addLeft), keeps the head's smallest and
    /// largest links current, counts it and restores the red-black rules.
    /// </summary>
    internal static void Tree1InsertAt(void* tree, bool addLeft, byte* where, byte* node)
    {
        byte* head = *Tree1HeadSlot(tree);
        *Tree1Size(tree) += 1;
        *Tree1Parent(node) = where;
        if (where == head)
        {
            *Tree1Parent(head) = node;
            *Tree1Left(head) = node;
            *Tree1Right(head) = node;
        }
        else if (addLeft)
        {
            *Tree1Left(where) = node;
            if (where == *Tree1Left(head))
            {
                *Tree1Left(head) = node;
            }
        }
        else
        {
            *Tree1Right(where) = node;
            if (where == *Tree1Right(head))
            {
                *Tree1Right(head) = node;
            }
        }
        byte* p = node;
        while (*Tree1Color(*Tree1Parent(p)) == 0)
        {
            byte* parent = *Tree1Parent(p);
            byte* grand = *Tree1Parent(parent);
            if (parent == *Tree1Left(grand))
            {
                byte* uncle = *Tree1Right(grand);
                if (*Tree1Color(uncle) == 0)
                {
                    *Tree1Color(parent) = 1;
                    *Tree1Color(uncle) = 1;
                    *Tree1Color(grand) = 0;
                    p = grand;
                    continue;
                }
                if (p == *Tree1Right(parent))
                {
                    p = parent;
                    Tree1RotateLeft(head, p);
                }
                *Tree1Color(*Tree1Parent(p)) = 1;
                *Tree1Color(*Tree1Parent(*Tree1Parent(p))) = 0;
                Tree1RotateRight(head, *Tree1Parent(*Tree1Parent(p)));
            }
            else
            {
                byte* uncle = *Tree1Left(grand);
                if (*Tree1Color(uncle) == 0)
                {
                    *Tree1Color(parent) = 1;
                    *Tree1Color(uncle) = 1;
                    *Tree1Color(grand) = 0;
                    p = grand;
                    continue;
                }
                if (p == *Tree1Left(parent))
                {
                    p = parent;
                    Tree1RotateRight(head, p);
                }
                *Tree1Color(*Tree1Parent(p)) = 1;
                *Tree1Color(*Tree1Parent(*Tree1Parent(p))) = 0;
                Tree1RotateLeft(head, *Tree1Parent(*Tree1Parent(p)));
            }
        }
        *Tree1Color(*Tree1Parent(head)) = 1;
    }

    /// <summary>
    /// Inserts a copy of the value unless an equivalent key is present. The result is the node
    /// pointer (offset 0) and whether it was inserted (offset 8), as std::pair&lt;iterator, bool&gt;.
    /// </summary>
    internal static void Tree1InsertUnique(void* tree, void* result, void* value, Tree1Less less)
    {
        byte* head = *Tree1HeadSlot(tree);
        byte* tryNode = *Tree1Parent(head);
        byte* where = head;
        bool addLeft = true;
        while (*Tree1Nil(tryNode) == 0)
        {
            where = tryNode;
            addLeft = less(value, Tree1Value(tryNode));
            tryNode = addLeft ? *Tree1Left(tryNode) : *Tree1Right(tryNode);
        }
        byte* prev = where;
        if (addLeft)
        {
            if (where == *Tree1Left(head))
            {
                prev = null;
            }
            else
            {
                prev = Tree1Predecessor(where);
            }
        }
        bool inserted = prev == null || less(Tree1Value(prev), value);
        byte* node = prev;
        if (inserted)
        {
            node = Tree1BuyNode(tree, value);
            Tree1InsertAt(tree, addLeft, where, node);
        }
        *(byte**)result = node;
        *((byte*)result + 8) = (byte)(inserted ? 1 : 0);
    }

    internal static byte* Tree1Predecessor(byte* node)
    {
        if (*Tree1Nil(node) != 0)
        {
            return *Tree1Right(node);
        }
        if (*Tree1Nil(*Tree1Left(node)) == 0)
        {
            byte* p = *Tree1Left(node);
            while (*Tree1Nil(*Tree1Right(p)) == 0)
            {
                p = *Tree1Right(p);
            }
            return p;
        }
        byte* parent = *Tree1Parent(node);
        while (*Tree1Nil(parent) == 0 && node == *Tree1Left(parent))
        {
            node = parent;
            parent = *Tree1Parent(node);
        }
        return parent;
    }

    /// <summary>The first node whose key is not less than the key, or the head.</summary>
    internal static byte* Tree1LowerBound(void* tree, void* key, Tree1Less less)
    {
        byte* head = *Tree1HeadSlot(tree);
        byte* bound = head;
        byte* p = *Tree1Parent(head);
        while (*Tree1Nil(p) == 0)
        {
            if (less(Tree1Value(p), key))
            {
                p = *Tree1Right(p);
            }
            else
            {
                bound = p;
                p = *Tree1Left(p);
            }
        }
        return bound;
    }

    /// <summary>The node holding an equivalent key, or the head when there is none.</summary>
    internal static byte* Tree1Find(void* tree, void* key, Tree1Less less)
    {
        byte* bound = Tree1LowerBound(tree, key, less);
        return *Tree1Nil(bound) != 0 || less(key, Tree1Value(bound)) ? *Tree1HeadSlot(tree) : bound;
    }

    /// <summary>
    /// The range of nodes equivalent to the key: the lower bound at offset 0 and the upper bound
    /// (first node whose key is greater) at offset 8. Both are the head when every key is smaller.
    /// </summary>
    internal static void Tree1EqualRange(void* tree, void* result, void* key, Tree1Less less)
    {
        byte* head = *Tree1HeadSlot(tree);
        byte* lower = Tree1LowerBound(tree, key, less);
        byte* upper = head;
        byte* p = *Tree1Parent(head);
        while (*Tree1Nil(p) == 0)
        {
            if (less(key, Tree1Value(p)))
            {
                upper = p;
                p = *Tree1Left(p);
            }
            else
            {
                p = *Tree1Right(p);
            }
        }
        *(byte**)result = lower;
        *((byte**)result + 1) = upper;
    }

    /// <summary>Releases the interface pointer held in a slot, if any.</summary>
    internal static void Tree1ReleaseSlot(void* slot)
    {
        void* p = *(void**)slot;
        if (p != null)
        {
            Marshal.Release((System.IntPtr)p);
        }
    }
}

/// <summary>
/// The named tree operations the files call, each forwarding to the routines above. The link each
/// accessor returns follows how the iterator steps and searches use it (the step that moves to
/// larger keys descends the offset-16 link and climbs the parent link), not its name.
/// </summary>
internal unsafe partial class Module1
{
    // Program.cs: the view handle set (ViewContainer, nodes Block40Part86).
    internal static ViewHandle** afcu(Block40Part86* n) => (ViewHandle**)Tree1Value(n);
    internal static Block40Part86** afdp(Block40Part86* n) => (Block40Part86**)Tree1Right(n);
    internal static Block40Part86** afdq(Block40Part86* n) => (Block40Part86**)Tree1Parent(n);
    internal static sbyte* afdr(Block40Part86* n) => Tree1Nil(n);
    internal static sbyte* afen(Block40Part86* n) => Tree1Nil(n);
    internal static void afdv(WideBlock68* d, KeyComparer3* _Parg) => Tree1Construct(d);
    internal static Block40Part86* afeo(WideBlock68* d) => (Block40Part86*)Tree1BuyHead();
    internal static void afev(ViewContainer* d, RecordBlock081* e, ViewHandle** _Keyval) => Tree1EqualRange(d, e, _Keyval, (a, b) => CompareKeysInMap(d, (ViewHandle**)a, (ViewHandle**)b));
    internal static void affc(ViewContainer* d, RecordBlock080* e, bool _Leftish, ViewHandle** _Val, NilTag _Pnode) => Tree1InsertUnique(d, e, _Val, (a, b) => CompareKeysInMap(d, (ViewHandle**)a, (ViewHandle**)b));
    internal static void affm(TreeHead2* d) => Tree1Clear(d);
    internal static Block40Part86* afgf(WideBlock68* d, ViewHandle** _Val) => (Block40Part86*)Tree1BuyNode(d, _Val);

    // Program.cs: the views map (ViewMap, nodes Block40Part87).
    internal static void afhi(ViewRef* d) => Tree1ReleaseSlot(d);
    internal static ViewRef** afhp(Block40Part87* n) => (ViewRef**)Tree1Value(n);
    internal static long* afhq(WideBlock69* d) => Tree1Size(d);
    internal static long* aqcr(WideBlock69* d) => Tree1Size(d);
    internal static Block40Part87** afik(Block40Part87* n) => (Block40Part87**)Tree1Right(n);
    internal static Block40Part87** afil(Block40Part87* n) => (Block40Part87**)Tree1Parent(n);
    internal static sbyte* afim(Block40Part87* n) => Tree1Nil(n);
    internal static sbyte* afji(Block40Part87* n) => Tree1Nil(n);
    internal static void afiq(WideBlock69* d, ViewComparer* _Parg) => Tree1Construct(d);
    internal static Block40Part87* afjj(WideBlock69* d) => (Block40Part87*)Tree1BuyHead();
    internal static void afjq(ViewMap* d, RecordBlock083* e, ViewRef** _Keyval) => Tree1EqualRange(d, e, _Keyval, (a, b) => CompareViewKeysInMap(d, (ViewRef**)a, (ViewRef**)b));
    internal static void afjx(ViewMap* d, RecordBlock082* e, bool _Leftish, ViewRef** _Val, NilTag _Pnode) => Tree1InsertUnique(d, e, _Val, (a, b) => CompareViewKeysInMap(d, (ViewRef**)a, (ViewRef**)b));
    internal static void afkh(ViewHead* d) => Tree1Clear(d);
    internal static Block40Part87* afla(WideBlock69* d, ViewRef** _Val) => (Block40Part87*)Tree1BuyNode(d, _Val);

    // Node storage: count blocks of size bytes.
    internal static void* AllocateElements(ulong _Count, ulong _Size, bool _Try) => veb(_Count, _Size, _Try);
    internal static void DeallocateElements(void* _Ptr, ulong _Count, ulong _Size) => vec(_Ptr, _Count, _Size);

    // Module1.cs: the tool events tree (TreeContainer, nodes Block40Part39).
    internal static Block40Part39* BuyNode(WideBlock21* tree, ToolEventsRef** _Val) => (Block40Part39*)Tree1BuyNode(tree, _Val);
    internal static sbyte* GetNodeIsNil(Block40Part39* n) => Tree1Nil(n);
    internal static sbyte* GetNodeNilMarker(Block40Part39* n) => Tree1Nil(n);
    internal static Block40Part39** GetNodeRightLink(Block40Part39* n) => (Block40Part39**)Tree1Right(n);
    internal static ToolEventsRef** GetNodeValueAddress(Block40Part39* n) => (ToolEventsRef**)Tree1Value(n);
    internal static long* GetSizePtr(WideBlock21* tree) => Tree1Size(tree);
    internal static long* GetSizePtrFromBase(WideBlock21* tree) => Tree1Size(tree);

    // Module1.cs: the application set (SetContainer, nodes Block40Part20). ClearSet erases from
    // GetSetLeftLinkPtr, so that one reads the root; GetSetEnd's slot is the smallest node.
    internal static SetHeadBase* CastToSetComparer(NativeBlock082* set) => (SetHeadBase*)set;
    internal static NativeBlock082* CastToSetHeadBase(NativeBlock082* set) => set;
    internal static SixteenByteRecord20* CastToSetHead(NativeBlock082* set) => (SixteenByteRecord20*)set;
    internal static void DestroySetNodeAndChildren(WideBlock02* set, Block40Part20* head) => Tree1EraseHead(head);
    internal static void DestroySetSubtree(SetContainer* set, Block40Part20* _Rootnode) => Tree1EraseSubtree(_Rootnode);
    internal static Block40Part20* FindSetLeftmostNode(Block40Part20* n) => (Block40Part20*)Tree1Min(n);
    internal static sbyte* GetSetNodeIsNil(Block40Part20* n) => Tree1Nil(n);
    internal static Block40Part20** GetSetNodeLeftChildPtr(Block40Part20* n) => (Block40Part20**)Tree1Right(n);
    internal static Block40Part20** GetSetNodeParentLinkPtr(Block40Part20* n) => (Block40Part20**)Tree1Left(n);
    internal static Block40Part20** GetSetNodeRightChildPtr(Block40Part20* n) => (Block40Part20**)Tree1Parent(n);
    internal static ApplicationRef** GetSetNodeValueAddress(Block40Part20* n) => (ApplicationRef**)Tree1Value(n);
    internal static ApplicationRef** GetSetNodeValuePointer(Block40Part20* n) => (ApplicationRef**)Tree1Value(n);
    internal static Block40Part20** GetSetRootLinkPtrFromBase(WideBlock02* set) => (Block40Part20**)Tree1HeadSlot(set);
    internal static long* GetSetSizePtr(WideBlock02* set) => Tree1Size(set);
    internal static long* GetSetSizePtrFromBase(WideBlock02* set) => Tree1Size(set);
    internal static ApplicationRef** GetSetValuePtrIdentity(SetContainer* set, ApplicationRef** _Val) => _Val;
    internal static void InitSetIteratorFromNode(EightByteRecord04* iterator, Block40Part20* _Pnode, SixteenByteRecord20* _Plist) => *(Block40Part20**)iterator = _Pnode;

    // Module1.2.cs: the blocks set (BlocksTree, nodes Block40Part02).
    internal static Block40Part02* BuyNode(BlocksTreeBase* d, NativeBuffer32D** _Val) => (Block40Part02*)Tree1BuyNode(d, _Val);
    internal static void EmplaceBlocksNode(BlocksTree* d, BlocksEmplaceResult* e, bool _Leftish, NativeBuffer32D** _Val, NilTag _Pnode) => Tree1InsertUnique(d, e, _Val, (a, b) => KeyLess(d, (NativeBuffer32D**)a, (NativeBuffer32D**)b));
    internal static void InsertBlocksNode(BlocksTree* d, BlocksInsertResult* e, NativeBuffer32D** _Keyval) => Tree1EqualRange(d, e, _Keyval, (a, b) => KeyLess(d, (NativeBuffer32D**)a, (NativeBuffer32D**)b));
    internal static long* GetHeaderSizeSlot(BlocksTreeBase* d) => Tree1Size(d);
    internal static sbyte* GetNilFlag(Block40Part02* n) => Tree1Nil(n);
    internal static sbyte* ReadNilFlag(Block40Part02* n) => Tree1Nil(n);
    internal static NativeBuffer32D** GetNodeValuePointer(Block40Part02* n) => (NativeBuffer32D**)Tree1Value(n);
    internal static Block40Part02** GetParentLink(Block40Part02* n) => (Block40Part02**)Tree1Parent(n);
    internal static Block40Part02** GetRightLink(Block40Part02* n) => (Block40Part02**)Tree1Right(n);
    internal static void InitTreeData(SixteenByteRecord02* d) => Tree1Clear(d);
    internal static void SetComparatorOnBase(BlocksTreeBase* d, BlocksComparator* _Parg) => Tree1Construct(d);

    // Module1.2.cs and Module1.3.cs: the bounding box set (BoxTree, nodes Block40Part03).
    // StepForward steps to smaller keys: from the head it takes GetBoxRightSlot, the largest node.
    internal static Block40Part03* BuildBoxNode(BoxTreeBase* d, NativeBuffer32E** _Val) => (Block40Part03*)Tree1BuyNode(d, _Val);
    internal static Block40Part03* CreateBoxHeadNode(BoxTreeBase* d) => (Block40Part03*)Tree1BuyHead();
    internal static void EmplaceBoxCore(BoxTree* d, BoxEmplaceResult* e, bool _Leftish, NativeBuffer32E** _Val, NilTag _Pnode) => Tree1InsertUnique(d, e, _Val, (a, b) => BoxKeyLess(d, (NativeBuffer32E**)a, (NativeBuffer32E**)b));
    internal static void InsertBoxNode(BoxTree* d, BoxInsertResult* e, NativeBuffer32E** _Keyval) => Tree1EqualRange(d, e, _Keyval, (a, b) => BoxKeyLess(d, (NativeBuffer32E**)a, (NativeBuffer32E**)b));
    internal static long* GetBoxHeaderSizeSlot(BoxTreeBase* d) => Tree1Size(d);
    internal static long* GetBoxTreeSizeSlot(BoxTreeBase* d) => Tree1Size(d);
    internal static sbyte* GetBoxIsNilSlot(Block40Part03* n) => Tree1Nil(n);
    internal static sbyte* GetBoxNilFlag(Block40Part03* n) => Tree1Nil(n);
    internal static sbyte* ReadBoxNilFlag(Block40Part03* n) => Tree1Nil(n);
    internal static NativeBuffer32E** GetBoxNodeValuePointer(Block40Part03* n) => (NativeBuffer32E**)Tree1Value(n);
    internal static Block40Part03** GetBoxParentLink(Block40Part03* n) => (Block40Part03**)Tree1Parent(n);
    internal static Block40Part03** GetBoxParentSlot(Block40Part03* n) => (Block40Part03**)Tree1Parent(n);
    internal static Block40Part03** GetBoxRightLink(Block40Part03* n) => (Block40Part03**)Tree1Right(n);
    internal static Block40Part03** GetBoxRightSlot(Block40Part03* n) => (Block40Part03**)Tree1Right(n);
    internal static void InitBoxTreeData(SixteenByteRecord03* d) => Tree1Clear(d);
    internal static void SetBoxComparatorOnBase(BoxTreeBase* d, BoxComparator* _Parg) => Tree1Construct(d);

    // Module1.3.cs: the style set (StyleSet, nodes Block40Part04). SetRootFromMin stores
    // FindTreeMin's result in the container's head slot, so FindTreeMin makes the head node.
    internal static void EmplaceCore(StyleSet* self, StyleEmplaceResult* e, bool _Leftish, NativeBuffer32F** _Val, NilTag _Pnode) => Tree1InsertUnique(self, e, _Val, (a, b) => IsKeyLess(self, (NativeBuffer32F**)a, (NativeBuffer32F**)b));
    internal static Block40Part04* FindTreeMin(StyleSetValue* self) => (Block40Part04*)Tree1BuyHead();
    internal static sbyte* GetNodeColorRaw(Block40Part04* n) => Tree1Color(n);
    internal static sbyte* GetNodeIsNil(Block40Part04* n) => Tree1Nil(n);
    internal static NativeBuffer32F** GetNodeMyval(Block40Part04* n) => (NativeBuffer32F**)Tree1Value(n);
    internal static Block40Part04** GetNodeParentRaw(Block40Part04* n) => (Block40Part04**)Tree1Parent(n);
    internal static Block40Part04** GetNodeRightRaw(Block40Part04* n) => (Block40Part04**)Tree1Right(n);
    internal static void SetComparer(StyleSetValue* self, StyleLess* comparer) => Tree1Construct(self);

    // Module1.3.cs and Module1.4.cs: the string map (MapBase2/MapHead, nodes Block40Part05).
    // NormalizeTreeLink steps to smaller keys: from the head it takes wgz, the largest node.
    internal static Block40Part05* FindListTreeMin(MapHead* self) => (Block40Part05*)Tree1BuyHead();
    internal static sbyte* GetListNodeColorRaw(Block40Part05* n) => Tree1Color(n);
    internal static sbyte* GetListNodeIsNil(Block40Part05* n) => Tree1Nil(n);
    internal static NativeBuffer32G** GetListNodeMyval(Block40Part05* n) => (NativeBuffer32G**)Tree1Value(n);
    internal static Block40Part05** GetListNodeParentRaw(Block40Part05* n) => (Block40Part05**)Tree1Parent(n);
    internal static Block40Part05** GetListNodeRightRaw(Block40Part05* n) => (Block40Part05**)Tree1Right(n);
    internal static long* GetListSizeRef(MapHead* self) => Tree1Size(self);
    internal static long* GetListSizeSlot(MapHead* self) => Tree1Size(self);
    internal static void InsertListKeyCore(MapBase2* self, ListInsertResult* e, NativeBuffer32G** keyval) => Tree1EqualRange(self, e, keyval, (a, b) => KeyLess(self, (NativeBuffer32G**)a, (NativeBuffer32G**)b));
    internal static void SetListComparer(MapHead* self, PairFirst* comparer) => Tree1Construct(self);
    internal static Block40Part05** wgz(Block40Part05* n) => (Block40Part05**)Tree1Right(n);
    internal static Block40Part05** wha(Block40Part05* n) => (Block40Part05**)Tree1Parent(n);
    internal static sbyte* whb(Block40Part05* n) => Tree1Nil(n);
    internal static void wim(MapBase2* d, InsertResult3* e, bool _Leftish, NativeBuffer32G** _Val, NilTag _Pnode) => Tree1InsertUnique(d, e, _Val, (a, b) => KeyLess(d, (NativeBuffer32G**)a, (NativeBuffer32G**)b));
    internal static void wiw(SixteenByteRecord05* d) => Tree1Clear(d);
    internal static Block40Part05* wjp(MapHead* d, NativeBuffer32G** _Val) => (Block40Part05*)Tree1BuyNode(d, _Val);

    // Module1.4.cs: the camera set (SetBase, nodes Block40Part22).
    internal static long* apkf(WideBlock04* d) => Tree1Size(d);
    internal static long* wkz(WideBlock04* d) => Tree1Size(d);
    internal static void wkr(ValueHandle* d) => Tree1ReleaseSlot(d);
    internal static ValueHandle** wky(Block40Part22* n) => (ValueHandle**)Tree1Value(n);
    internal static Block40Part22** wlt(Block40Part22* n) => (Block40Part22**)Tree1Right(n);
    internal static Block40Part22** wlu(Block40Part22* n) => (Block40Part22**)Tree1Parent(n);
    internal static sbyte* wlv(Block40Part22* n) => Tree1Nil(n);
    internal static sbyte* wmr(Block40Part22* n) => Tree1Color(n);
    internal static void wlz(WideBlock04* d, SetComparer2* _Parg) => Tree1Construct(d);
    internal static Block40Part22* wms(WideBlock04* d) => (Block40Part22*)Tree1BuyHead();
    internal static void wmz(SetBase* d, SetInsertTarget* e, ValueHandle** _Keyval) => Tree1EqualRange(d, e, _Keyval, (a, b) => SetKeyLess(d, (ValueHandle**)a, (ValueHandle**)b));
    internal static void wng(SetBase* d, SetInsertResult* e, bool _Leftish, ValueHandle** _Val, NilTag _Pnode) => Tree1InsertUnique(d, e, _Val, (a, b) => SetKeyLess(d, (ValueHandle**)a, (ValueHandle**)b));
    internal static void wnq(SixteenByteRecord22* d) => Tree1Clear(d);
    internal static Block40Part22* woj(WideBlock04* d, ValueHandle** _Val) => (Block40Part22*)Tree1BuyNode(d, _Val);

    // Module1.4.cs: the command bar map (MapContainer/MapHead2, nodes Block40Part06).
    // DestroyMapSubtree recurses on wqv and loops on wqx; ClearMapTree erases from wqw, the root.
    internal static long* apkp(MapHead2* d) => Tree1Size(d);
    internal static long* wpt(MapHead2* d) => Tree1Size(d);
    internal static Block40Part06** apkq(MapHead2* d) => (Block40Part06**)Tree1HeadSlot(d);
    internal static void wpl(NativeBuffer32H* d) => Tree1ReleaseSlot(d);
    internal static NativeBuffer32H** wps(Block40Part06* n) => (NativeBuffer32H**)Tree1Value(n);
    internal static NativeBuffer32H** wqu(Block40Part06* n) => (NativeBuffer32H**)Tree1Value(n);
    internal static MapComparer* wqk(NativeBlock068* d) => (MapComparer*)d;
    internal static SixteenByteRecord06* wql(NativeRecord06* d) => (SixteenByteRecord06*)d;
    internal static Block40Part06* wqm(Block40Part06* n) => (Block40Part06*)Tree1Min(n);
    internal static Block40Part06** wqn(Block40Part06* n) => (Block40Part06**)Tree1Right(n);
    internal static Block40Part06** wqo(Block40Part06* n) => (Block40Part06**)Tree1Parent(n);
    internal static sbyte* wqp(Block40Part06* n) => Tree1Nil(n);
    internal static sbyte* wqy(Block40Part06* n) => Tree1Nil(n);
    internal static Block40Part06** wqv(Block40Part06* n) => (Block40Part06**)Tree1Right(n);
    internal static Block40Part06** wqw(Block40Part06* n) => (Block40Part06**)Tree1Parent(n);
    internal static Block40Part06** wqx(Block40Part06* n) => (Block40Part06**)Tree1Left(n);
    internal static MapHead2* wqr(MapHead2* d) => d;
    internal static void wqq(MapHead2* _Al, Block40Part06* _Ptr, ulong _Count) => vec(_Ptr, _Count, 40uL);
    internal static void wqs(MapHead2* d, Block40Part06* head) => Tree1EraseHead(head);
    internal static void wqt(MapHead2* d, MapComparer* _Parg) => Tree1Construct(d);
    internal static NativeBuffer32H** wqz(MapContainer* d, NativeBuffer32H** _Val) => _Val;
    internal static NativeBuffer32H** wrr(NativeBuffer32H** _Val) => _Val;
    internal static void wrs(MapHead2* _Al, NativeBuffer32H** _Ptr) { }
    internal static void wrt(MapContainer* d, MapInsertResult* e, NativeBuffer32H** _Keyval) => Tree1EqualRange(d, e, _Keyval, (a, b) => MapKeyLess(GetMapNodeAllocator((MapHead2*)d), (NativeBuffer32H**)a, (NativeBuffer32H**)b));
    internal static Block40Part06* wru(MapContainer* d, NativeBuffer32H** _Keyval) => (Block40Part06*)Tree1Find(d, _Keyval, (a, b) => MapKeyLess(GetMapNodeAllocator((MapHead2*)d), (NativeBuffer32H**)a, (NativeBuffer32H**)b));

    // Module1.5.cs: the drawing set (DrawingTree, nodes Block40Part26).
    internal static Block40Part26* BuyNode(WideBlock08* d, DrawingHandle** _Val) => (Block40Part26*)Tree1BuyNode(d, _Val);
    internal static void EqualRange(DrawingTree* _Myproxy, DrawingRange* _Result, DrawingHandle** _Keyval) => Tree1EqualRange(_Myproxy, _Result, _Keyval, (a, b) => CompareLessKeys(_Myproxy, (DrawingHandle**)a, (DrawingHandle**)b));
    internal static long* GetSizeSlotAlt(WideBlock08* d) => Tree1Size(d);
    internal static sbyte* NodeIsNil(Block40Part26* n) => Tree1Nil(n);
    internal static sbyte* NodeIsNilAlt(Block40Part26* n) => Tree1Nil(n);
    internal static Block40Part26** NodeParentLink(Block40Part26* n) => (Block40Part26**)Tree1Parent(n);
    internal static Block40Part26** NodeRightLink(Block40Part26* n) => (Block40Part26**)Tree1Right(n);
    internal static DrawingHandle** NodeValuePointer(Block40Part26* n) => (DrawingHandle**)Tree1Value(n);
    internal static void SetCompareOnHead(WideBlock08* d, DrawingKeyCompare* _Parg) => Tree1Construct(d);

    // Module1.5.cs and Module1.6.cs: the collection set (PairTree, nodes Block40Part11).
    internal static Block40Part11* BuildHeadNodeTree(TreeHeadBase* _Alloc) => (Block40Part11*)Tree1BuyHead();
    internal static void EqualRangeTree(PairTree* _Myproxy, PairTreeRange* _Result, NativeBuffer32M** _Keyval) => Tree1EqualRange(_Myproxy, _Result, _Keyval, (a, b) => CompareLessKeysTree(_Myproxy, (NativeBuffer32M**)a, (NativeBuffer32M**)b));
    internal static void InsertNodeCoreTree(PairTree* _Myproxy, PairTreeInsertResult* _Result, bool _Leftish, NativeBuffer32M** _Val, NilTag _Pnode) => Tree1InsertUnique(_Myproxy, _Result, _Val, (a, b) => CompareLessKeysTree(_Myproxy, (NativeBuffer32M**)a, (NativeBuffer32M**)b));
    internal static long* GetSizeSlotAltTree(TreeHeadBase* d) => Tree1Size(d);
    internal static long* GetSizeSlotTree(TreeHeadBase* d) => Tree1Size(d);
    internal static sbyte* GetIsNilTree(Block40Part11* n) => Tree1Nil(n);
    internal static sbyte* NodeIsNilTree(Block40Part11* n) => Tree1Nil(n);
    internal static sbyte* NodeIsNilAltTree(Block40Part11* n) => Tree1Nil(n);
    internal static Block40Part11** GetParentSlotTree(Block40Part11* n) => (Block40Part11**)Tree1Parent(n);
    internal static Block40Part11** NodeParentLinkTree(Block40Part11* n) => (Block40Part11**)Tree1Parent(n);
    internal static Block40Part11** GetRightSlotTree(Block40Part11* n) => (Block40Part11**)Tree1Right(n);
    internal static Block40Part11** NodeRightLinkTree(Block40Part11* n) => (Block40Part11**)Tree1Right(n);
    internal static NativeBuffer32M** NodeValuePointerTree(Block40Part11* n) => (NativeBuffer32M**)Tree1Value(n);
    internal static void InitSentinelTree(SixteenByteRecord11* d) => Tree1Clear(d);
    internal static void SetCompareOnHeadTree(TreeHeadBase* d, HeadNodeRef* _Parg) => Tree1Construct(d);

    // Module1.5.cs: freeing one node (Block40Part09); its three links need no destruction.
    internal static NodeAllocator09* GetNodeAllocator09(NodeAllocator09* _Al) => _Al;
    internal static Block40Part09** IdentitySlot09(Block40Part09** _Ptr) => _Ptr;
    internal static Block40Part09** GetLeftChildLink09(Block40Part09* n) => (Block40Part09**)Tree1Left(n);
    internal static Block40Part09** GetParentLink09(Block40Part09* n) => (Block40Part09**)Tree1Parent(n);
    internal static Block40Part09** GetRightChildLink09(Block40Part09* n) => (Block40Part09**)Tree1Right(n);
    internal static void DeallocateSlot09(NodeAllocator09* _Al, Block40Part09** _Ptr) { }
    internal static void DeallocateNode09(NodeAllocator09* _Al, Block40Part09* _Ptr, ulong _Count) => vec(_Ptr, _Count, 40uL);
    internal static NativeBuffer32K** PassThroughBuffer32K(NativeBuffer32K** _Arg) => _Arg;

    // Module1.6.cs: the filter set (OrderedTree/TreeHeadLinks, nodes Block40Part15).
    internal static long* GetHeadSizeSlot(TreeHeadLinks* d) => Tree1Size(d);
    internal static void InitSentinel(SixteenByteRecord15* d) => Tree1Clear(d);
    internal static void InsertNodeWithHint(OrderedTree* _Left, HintedInsertResult* _Right, FilterSlot** _Keyval) => Tree1EqualRange(_Left, _Right, _Keyval, (a, b) => CompareTreeKeys(_Left, (FilterSlot**)a, (FilterSlot**)b));
    internal static sbyte* NilFlagOfNode(Block40Part15* n) => Tree1Nil(n);
    internal static sbyte* NilFlagSlot(Block40Part15* n) => Tree1Nil(n);
    internal static Block40Part15** ParentNodeSlot(Block40Part15* n) => (Block40Part15**)Tree1Parent(n);
    internal static Block40Part15** RightNodeSlot(Block40Part15* n) => (Block40Part15**)Tree1Right(n);
    internal static void SetHeadComparer(TreeHeadLinks* d, KeyComparer2* _Parg) => Tree1Construct(d);

    // Module1.6.cs and Module1.7.cs: the filters map (MapBase3/MapHeader, nodes Block40Part16).
    internal static Block40Part16* BuyPairNode(MapHeader* self, FiltersSlot** _Val) => (Block40Part16*)Tree1BuyNode(self, _Val);
    internal static Block40Part16* CreatePairHeadNode(MapHeader* self) => (Block40Part16*)Tree1BuyHead();
    internal static long* GetPairHeadSizeSlot(MapHeader* d) => Tree1Size(d);
    internal static long* GetPairSizeSlot(MapHeader* d) => Tree1Size(d);
    internal static FiltersSlot** GetPairNodeValue(Block40Part16* n) => (FiltersSlot**)Tree1Value(n);
    internal static void InitPairSentinel(SixteenByteRecord16* d) => Tree1Clear(d);
    internal static void InsertPairNode(MapBase3* self, MapIterator* result, bool _Leftish, FiltersSlot** _Val, NilTag _Pnode) => Tree1InsertUnique(self, result, _Val, (a, b) => CompareKeys(self, (FiltersSlot**)a, (FiltersSlot**)b));
    internal static void InsertPairNodeWithHint(MapBase3* _Left, PairHintedResult* _Right, FiltersSlot** _Keyval) => Tree1EqualRange(_Left, _Right, _Keyval, (a, b) => CompareKeys(_Left, (FiltersSlot**)a, (FiltersSlot**)b));
    internal static sbyte* PairNilFlagSlot(Block40Part16* n) => Tree1Nil(n);
    internal static sbyte* PairNodeNilFlag(Block40Part16* n) => Tree1Nil(n);
    internal static sbyte* PairNodeNilFlagOf(Block40Part16* n) => Tree1Nil(n);
    internal static Block40Part16** PairNodeParentLink(Block40Part16* n) => (Block40Part16**)Tree1Parent(n);
    internal static Block40Part16** PairParentNodeSlot(Block40Part16* n) => (Block40Part16**)Tree1Parent(n);
    internal static Block40Part16** PairNodeRightLink(Block40Part16* n) => (Block40Part16**)Tree1Right(n);
    internal static Block40Part16** PairRightNodeSlot(Block40Part16* n) => (Block40Part16**)Tree1Right(n);
    internal static void SetPairHeadComparer(MapHeader* d, PairBase* _Parg) => Tree1Construct(d);

    // Module1.7.cs: the graphic handle tree (MapTree, nodes Block40Part31). NormalizeNodePointer
    // steps to larger keys through TreeNodeLeftLink, so that link is the offset-16 one.
    internal static void InitHeaderRecord(SixteenByteRecord31* d) => Tree1Clear(d);
    internal static void StoreComparator(WideBlock13* self, Comparator2* _Parg) => Tree1Construct(self);
    internal static Block40Part31** TreeNodeLeftLink(Block40Part31* n) => (Block40Part31**)Tree1Right(n);
    internal static Block40Part31** TreeNodeParentLink(Block40Part31* n) => (Block40Part31**)Tree1Parent(n);
    internal static sbyte* TreeNodeNilFlag(Block40Part31* n) => Tree1Nil(n);
    internal static sbyte* TreeNodeNilFlagOf(Block40Part31* n) => Tree1Nil(n);
    internal static GraphicHandle** TreeNodeValueSlot(Block40Part31* n) => (GraphicHandle**)Tree1Value(n);

    // Module1.7.cs: the graphics tree (GraphicsTree/WideBlock01, nodes Block40Part19).
    // NormalizeGraphicsNode steps to larger keys through GraphicsNodeLeftLink (offset 16);
    // ClearGraphicsTree erases from GraphicsNodeLeftOf, the root.
    internal static NativeBlock081* AsGraphicsHeaderBase(NativeBlock081* self) => self;
    internal static SixteenByteRecord19* AsGraphicsListPointer(NativeBlock081* self) => (SixteenByteRecord19*)self;
    internal static GraphicsRoot* AsGraphicsRoot(NativeBlock081* self) => (GraphicsRoot*)self;
    internal static void EraseGraphicsSubtree(GraphicsTree* self, Block40Part19* _Rootnode) => Tree1EraseSubtree(_Rootnode);
    internal static void FreeGraphicsNodeTree(WideBlock01* self, Block40Part19* head) => Tree1EraseHead(head);
    internal static Block40Part19* FindGraphicsBoundaryNode(Block40Part19* n) => (Block40Part19*)Tree1Min(n);
    internal static Block40Part19** GraphicsHeadRef(WideBlock01* self) => (Block40Part19**)Tree1HeadSlot(self);
    internal static GraphicHandleSlot** GraphicsKeyRef(GraphicsTree* self, GraphicHandleSlot** _Val) => _Val;
    internal static GraphicHandleSlot** GraphicsNodeKeyOf(Block40Part19* n) => (GraphicHandleSlot**)Tree1Value(n);
    internal static GraphicHandleSlot** GraphicsNodeValueSlot(Block40Part19* n) => (GraphicHandleSlot**)Tree1Value(n);
    internal static Block40Part19** GraphicsNodeLeftLink(Block40Part19* n) => (Block40Part19**)Tree1Right(n);
    internal static Block40Part19** GraphicsNodeLeftOf(Block40Part19* n) => (Block40Part19**)Tree1Parent(n);
    internal static Block40Part19** GraphicsNodeParentLink(Block40Part19* n) => (Block40Part19**)Tree1Parent(n);
    internal static Block40Part19** GraphicsNodeParentOf(Block40Part19* n) => (Block40Part19**)Tree1Left(n);
    internal static Block40Part19** GraphicsNodeRightOf(Block40Part19* n) => (Block40Part19**)Tree1Right(n);
    internal static sbyte* GraphicsNodeNilFlag(Block40Part19* n) => Tree1Nil(n);
    internal static long* GraphicsSizeRef(WideBlock01* self) => Tree1Size(self);
    internal static long* GraphicsSizeSlot(WideBlock01* self) => Tree1Size(self);
    internal static void InitGraphicsNodeIterator(EightByteRecord03* self, Block40Part19* _Pnode, SixteenByteRecord19* _Plist) => *(Block40Part19**)self = _Pnode;

    // Module1.22.cs: the node value set (ValueTree/WideBlock63, nodes Block40Part81).
    internal static Block40Part81* BuyNode(WideBlock63* self, NodeValue2** _Val) => (Block40Part81*)Tree1BuyNode(self, _Val);

    // Module1.8.cs: the value set (TreeBase4/TreeAllocBase, nodes Block40Part18).
    internal static Block40Part18* BuyNode(TreeAllocBase* tree, ValueSlot** value) => (Block40Part18*)Tree1BuyNode(tree, value);
    internal static void EmplaceUnique(TreeBase4* tree, InsertResult4* result, ValueSlot** keyValue) => Tree1EqualRange(tree, result, keyValue, (a, b) => CompareKeys(tree, (ValueSlot**)a, (ValueSlot**)b));
    internal static void InsertNoHint(TreeBase4* tree, TreeInsertPair* result, bool leftish, ValueSlot** value, NilTag tag) => Tree1InsertUnique(tree, result, value, (a, b) => CompareKeys(tree, (ValueSlot**)a, (ValueSlot**)b));
    internal static long* GetConstSizeSlot(TreeAllocBase* tree) => Tree1Size(tree);
    internal static void InitHeaderRecord(SixteenByteRecord18* record) => Tree1Clear(record);
    internal static sbyte* NodeIsNil(Block40Part18* n) => Tree1Nil(n);
    internal static sbyte* NodeIsNilConst(Block40Part18* n) => Tree1Nil(n);
    internal static Block40Part18** NodeParent(Block40Part18* n) => (Block40Part18**)Tree1Parent(n);
    internal static Block40Part18** NodeRight(Block40Part18* n) => (Block40Part18**)Tree1Right(n);

    // Module1.8.cs: the custom table set (SetTreeBase/WideBlock06, nodes Block40Part24).
    internal static Block40Part24* CreateSetHeadNode(WideBlock06* tree) => (Block40Part24*)Tree1BuyHead();
    internal static void DestroySetLinkNoOp(SetAllocatorBase* allocator, Block40Part24** link) { }
    internal static void DestroySetValueNoOp(SetAllocatorBase* allocator, MapValueSlot** slot) { }
    internal static long* GetSetConstSizeSlot(WideBlock06* tree) => Tree1Size(tree);
    internal static MapValueSlot** GetSetNodeValue(Block40Part24* n) => (MapValueSlot**)Tree1Value(n);
    internal static void InitSetHeaderRecord(SixteenByteRecord24* record) => Tree1Clear(record);
    internal static void InitSetTreeValue(WideBlock06* tree, SetNodeComparer* comparer) => Tree1Construct(tree);
    internal static void PlaceSetLink(SetAllocatorBase* allocator, Block40Part24** link, Block40Part24** value) => *link = *value;
    internal static void SetEmplaceUnique(SetTreeBase* tree, SetInsertResult* result, MapValueSlot** keyValue) => Tree1EqualRange(tree, result, keyValue, (a, b) => CompareSetKeys(tree, (MapValueSlot**)a, (MapValueSlot**)b));
    internal static void SetInsertNoHint(SetTreeBase* tree, SetInsertPair* result, bool leftish, MapValueSlot** value, NilTag tag) => Tree1InsertUnique(tree, result, value, (a, b) => CompareSetKeys(tree, (MapValueSlot**)a, (MapValueSlot**)b));
    internal static sbyte* SetNodeIsNil(Block40Part24* n) => Tree1Nil(n);
    internal static sbyte* SetNodeIsNilConst(Block40Part24* n) => Tree1Nil(n);
    internal static Block40Part24** SetNodeParent(Block40Part24* n) => (Block40Part24**)Tree1Parent(n);
    internal static Block40Part24** SetNodeRight(Block40Part24* n) => (Block40Part24**)Tree1Right(n);
}
