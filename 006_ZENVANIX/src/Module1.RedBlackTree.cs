using System.Runtime.InteropServices;
using NativeInterop;

// The STL tree internals every map and set of Module1 shares (MSVC _Tree_node layout: _Left 0, _Parent 8,
// _Right 16, _Color 24 (0 red, 1 black), _Isnil 25, value 32; the container holds the head node and the size).
// Each accessor's offset follows how the algorithms beside it use it, not its name.
internal unsafe partial class Module1
{
    internal unsafe delegate bool RbLess(void* left, void* right);

    const int RbLeftOff = 0, RbParentOff = 8, RbRightOff = 16, RbColorOff = 24, RbNilOff = 25, RbValueOff = 32;

    static T** RbSlot<T>(T* node, int offset) where T : unmanaged => (T**)((byte*)node + offset);
    static sbyte* RbFlag(void* node, int offset) => (sbyte*)node + offset;
    static T** RbValue<T>(void* node) where T : unmanaged => (T**)((byte*)node + RbValueOff);
    static T** RbHeadOf<T>(void* tree) where T : unmanaged => (T**)tree;
    static T** RbHeadLink<T>(void* tree, int offset) where T : unmanaged => (T**)(*(byte**)tree + offset);
    static long* RbSize(void* tree) => (long*)((byte*)tree + 8);

    static byte* RbL(byte* n) => *(byte**)(n + RbLeftOff);
    static byte* RbP(byte* n) => *(byte**)(n + RbParentOff);
    static byte* RbR(byte* n) => *(byte**)(n + RbRightOff);
    static bool RbNil(byte* n) => n[RbNilOff] != 0;
    static bool RbRed(byte* n) => n[RbColorOff] == 0;

    static bool RbIsLess(RbLess less, void* left, void* right) =>
        less != null ? less(left, right) : (ulong)*(long*)left < (ulong)*(long*)right;

    /// <summary>Allocates the head node: all three links point at itself, black, _Isnil set.</summary>
    static byte* RbBuyHead()
    {
        byte* n = (byte*)AllocateCounted(1ul, 40ul, true);
        *(byte**)(n + RbLeftOff) = n;
        *(byte**)(n + RbParentOff) = n;
        *(byte**)(n + RbRightOff) = n;
        n[RbColorOff] = 1;
        n[RbNilOff] = 1;
        return n;
    }

    /// <summary>Allocates a red node whose links point at the tree's head, holding a copy of the 8-byte value.</summary>
    static byte* RbBuyNode(void* tree, void* value)
    {
        byte* head = *(byte**)tree;
        byte* n = (byte*)AllocateCounted(1ul, 40ul, true);
        *(byte**)(n + RbLeftOff) = head;
        *(byte**)(n + RbParentOff) = head;
        *(byte**)(n + RbRightOff) = head;
        *(long*)(n + RbValueOff) = *(long*)value;
        n[RbColorOff] = 0;
        n[RbNilOff] = 0;
        return n;
    }

    static void RbFree(void* node, ulong count) => DeallocateCounted(node, count, 40ul);

    /// <summary>The _Tree_val part: no head yet, size zero.</summary>
    static void RbZero(void* tree)
    {
        *(byte**)tree = null;
        *RbSize(tree) = 0;
    }

    /// <summary>The tree constructor: a fresh head node and size zero.</summary>
    static void RbInitTree(void* tree)
    {
        *(byte**)tree = RbBuyHead();
        *RbSize(tree) = 0;
    }

    static byte* RbMin(byte* n)
    {
        while (!RbNil(RbL(n)))
            n = RbL(n);
        return n;
    }

    static byte* RbMax(byte* n)
    {
        while (!RbNil(RbR(n)))
            n = RbR(n);
        return n;
    }

    /// <summary>In-order successor; the head node (end) stays where it is.</summary>
    static byte* RbNext(byte* n)
    {
        if (RbNil(n))
            return n;
        if (!RbNil(RbR(n)))
            return RbMin(RbR(n));
        byte* p;
        while (!RbNil(p = RbP(n)) && n == RbR(p))
            n = p;
        return p;
    }

    /// <summary>In-order predecessor; from the head node (end) it goes to the rightmost node.</summary>
    static byte* RbPrev(byte* n)
    {
        if (RbNil(n))
            return RbR(n);
        if (!RbNil(RbL(n)))
            return RbMax(RbL(n));
        byte* p;
        while (!RbNil(p = RbP(n)) && n == RbL(p))
            n = p;
        return RbNil(n) ? n : p;
    }

    static void RbStep(void* iterator) => *(byte**)iterator = RbNext(*(byte**)iterator);

    /// <summary>First node whose value is not less than the key, or the head node.</summary>
    static byte* RbLowerBound(void* tree, void* key, RbLess less)
    {
        byte* head = *(byte**)tree;
        byte* bound = head;
        byte* n = RbP(head);
        while (!RbNil(n))
        {
            if (RbIsLess(less, n + RbValueOff, key))
                n = RbR(n);
            else
            {
                bound = n;
                n = RbL(n);
            }
        }
        return bound;
    }

    /// <summary>The node holding an equivalent key, or the head node.</summary>
    static byte* RbFind(void* tree, void* key, RbLess less)
    {
        byte* n = RbLowerBound(tree, key, less);
        return RbNil(n) || RbIsLess(less, key, n + RbValueOff) ? *(byte**)tree : n;
    }

    /// <summary>The nodes equivalent to the key: the lower bound at offset 0, the first greater node (or the head) at 8.</summary>
    static void RbEqualRange(void* tree, void* result, void* key, RbLess less)
    {
        byte* lower = RbLowerBound(tree, key, less);
        byte* upper = *(byte**)tree;
        for (byte* n = RbP(upper); !RbNil(n);)
        {
            if (RbIsLess(less, key, n + RbValueOff))
            {
                upper = n;
                n = RbL(n);
            }
            else
                n = RbR(n);
        }
        *(byte**)result = lower;
        ((byte**)result)[1] = upper;
    }

    /// <summary>Drops the interface reference a COM pointer slot holds (its first 8 bytes).</summary>
    static void RbReleaseSlot(void* slot)
    {
        void* p = *(void**)slot;
        if (p != null)
            Marshal.Release((System.IntPtr)p);
    }

    /// <summary>Frees every node under the head, then the head node itself.</summary>
    static void RbEraseHead(byte* head)
    {
        RbEraseTree(RbP(head));
        RbFree(head, 1ul);
    }

    /// <summary>Frees a subtree: recurses right, loops left.</summary>
    static void RbEraseTree(byte* n)
    {
        while (!RbNil(n))
        {
            RbEraseTree(RbR(n));
            byte* next = RbL(n);
            RbFree(n, 1ul);
            n = next;
        }
    }

    static void RbRotateLeft(byte* head, byte* w)
    {
        byte* p = RbR(w);
        *(byte**)(w + RbRightOff) = RbL(p);
        if (!RbNil(RbL(p)))
            *(byte**)(RbL(p) + RbParentOff) = w;
        *(byte**)(p + RbParentOff) = RbP(w);
        if (w == RbP(head))
            *(byte**)(head + RbParentOff) = p;
        else if (w == RbL(RbP(w)))
            *(byte**)(RbP(w) + RbLeftOff) = p;
        else
            *(byte**)(RbP(w) + RbRightOff) = p;
        *(byte**)(p + RbLeftOff) = w;
        *(byte**)(w + RbParentOff) = p;
    }

    static void RbRotateRight(byte* head, byte* w)
    {
        byte* p = RbL(w);
        *(byte**)(w + RbLeftOff) = RbR(p);
        if (!RbNil(RbR(p)))
            *(byte**)(RbR(p) + RbParentOff) = w;
        *(byte**)(p + RbParentOff) = RbP(w);
        if (w == RbP(head))
            *(byte**)(head + RbParentOff) = p;
        else if (w == RbR(RbP(w)))
            *(byte**)(RbP(w) + RbRightOff) = p;
        else
            *(byte**)(RbP(w) + RbLeftOff) = p;
        *(byte**)(p + RbRightOff) = w;
        *(byte**)(w + RbParentOff) = p;
    }

    /// <summary>Links a new node for the value under where (left or right), keeps leftmost/rightmost, then rebalances.</summary>
    static byte* RbInsertAt(void* tree, bool addLeft, byte* where, void* value)
    {
        byte* head = *(byte**)tree;
        byte* n = RbBuyNode(tree, value);
        ++*RbSize(tree);
        *(byte**)(n + RbParentOff) = where;
        if (where == head)
        {
            *(byte**)(head + RbParentOff) = n;
            *(byte**)(head + RbLeftOff) = n;
            *(byte**)(head + RbRightOff) = n;
        }
        else if (addLeft)
        {
            *(byte**)(where + RbLeftOff) = n;
            if (where == RbL(head))
                *(byte**)(head + RbLeftOff) = n;
        }
        else
        {
            *(byte**)(where + RbRightOff) = n;
            if (where == RbR(head))
                *(byte**)(head + RbRightOff) = n;
        }
        for (byte* x = n; RbRed(RbP(x));)
        {
            byte* p = RbP(x);
            byte* g = RbP(p);
            if (p == RbL(g))
            {
                byte* y = RbR(g);
                if (RbRed(y))
                {
                    p[RbColorOff] = 1;
                    y[RbColorOff] = 1;
                    g[RbColorOff] = 0;
                    x = g;
                }
                else
                {
                    if (x == RbR(p))
                    {
                        x = p;
                        RbRotateLeft(head, x);
                    }
                    RbP(x)[RbColorOff] = 1;
                    RbP(RbP(x))[RbColorOff] = 0;
                    RbRotateRight(head, RbP(RbP(x)));
                }
            }
            else
            {
                byte* y = RbL(g);
                if (RbRed(y))
                {
                    p[RbColorOff] = 1;
                    y[RbColorOff] = 1;
                    g[RbColorOff] = 0;
                    x = g;
                }
                else
                {
                    if (x == RbL(p))
                    {
                        x = p;
                        RbRotateRight(head, x);
                    }
                    RbP(x)[RbColorOff] = 1;
                    RbP(RbP(x))[RbColorOff] = 0;
                    RbRotateLeft(head, RbP(RbP(x)));
                }
            }
        }
        RbP(head)[RbColorOff] = 1;
        return n;
    }

    /// <summary>
    /// Unique insert without hint: finds the place, and inserts only when no equal key is there. The
    /// result is the pair (node, inserted): the node pointer at offset 0 and the flag at offset 8.
    /// </summary>
    static void RbInsert(void* tree, void* result, bool leftish, void* value, RbLess less)
    {
        byte* head = *(byte**)tree;
        byte* tryNode = RbP(head);
        byte* where = head;
        bool addLeft = true;
        while (!RbNil(tryNode))
        {
            where = tryNode;
            addLeft = leftish ? !RbIsLess(less, tryNode + RbValueOff, value) : RbIsLess(less, value, tryNode + RbValueOff);
            tryNode = addLeft ? RbL(tryNode) : RbR(tryNode);
        }
        byte* found = where;
        byte* node;
        bool inserted = true;
        if (addLeft && where == RbL(head))
            node = RbInsertAt(tree, true, where, value);
        else
        {
            if (addLeft)
                found = RbPrev(found);
            if (RbIsLess(less, found + RbValueOff, value))
                node = RbInsertAt(tree, addLeft, where, value);
            else
            {
                node = found;
                inserted = false;
            }
        }
        *(byte**)result = node;
        *((byte*)result + 8) = inserted ? (byte)1 : (byte)0;
    }
}
