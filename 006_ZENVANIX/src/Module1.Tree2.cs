using System.Runtime.InteropServices;

// The STL tree internals that Module1.9.cs to Module1.15.cs call. Every tree here has the MSVC
// _Tree layout: the container holds the head node and the size; a node holds _Left (0),
// _Parent (8), _Right (16), _Color (24, 0 red, 1 black), _Isnil (25) and its 8-byte value (32).
// The named accessors of each tree forward to the shared implementation below; the role of each
// one follows from how that tree's walks use it.
internal partial class Module1
{
	private const ulong T2NodeSize = 40UL;

	private static unsafe byte** T2Left(void* n) => (byte**)n;
	private static unsafe byte** T2Parent(void* n) => (byte**)((byte*)n + 8);
	private static unsafe byte** T2Right(void* n) => (byte**)((byte*)n + 16);
	private static unsafe sbyte* T2Color(void* n) => (sbyte*)n + 24;
	private static unsafe sbyte* T2Nil(void* n) => (sbyte*)n + 25;
	private static unsafe void* T2Value(void* n) => (byte*)n + 32;
	private static unsafe byte** T2Head(void* tree) => (byte**)tree;
	private static unsafe long* T2Size(void* tree) => (long*)((byte*)tree + 8);
	private static unsafe byte* T2Root(void* tree) => *T2Parent(*T2Head(tree));

	/// <summary>Keys are the stored pointers, ordered as unsigned values (std::less).</summary>
	private static unsafe bool T2Less(void* left, void* right) => (ulong)*(long*)left < (ulong)*(long*)right;

	/// <summary>The empty container: no head node yet and size 0.</summary>
	private static unsafe void T2ClearPair(void* tree)
	{
		*(long*)tree = 0L;
		*T2Size(tree) = 0L;
	}

	/// <summary>The sentinel: its three links point at itself, black, flagged nil.</summary>
	private static unsafe byte* T2BuyHead(void* tree)
	{
		byte* head = (byte*)veb(1UL, T2NodeSize, true);
		*T2Left(head) = head;
		*T2Parent(head) = head;
		*T2Right(head) = head;
		*T2Color(head) = 1;
		*T2Nil(head) = 1;
		return head;
	}

	/// <summary>A new red node whose links point at the head, holding a copy of the 8-byte value.</summary>
	private static unsafe byte* T2BuyNode(void* tree, void* value)
	{
		byte* head = *T2Head(tree);
		byte* node = (byte*)veb(1UL, T2NodeSize, true);
		*T2Left(node) = head;
		*T2Parent(node) = head;
		*T2Right(node) = head;
		*T2Color(node) = 0;
		*T2Nil(node) = 0;
		*(long*)T2Value(node) = *(long*)value;
		return node;
	}

	private static unsafe void T2FreeNode(void* node, ulong count) => vec(node, count, T2NodeSize);

	/// <summary>Builds an empty tree: head node allocated, size 0.</summary>
	private static unsafe void T2Construct(void* tree)
	{
		T2ClearPair(tree);
		*T2Head(tree) = T2BuyHead(tree);
	}

	private static unsafe byte* T2Min(void* n)
	{
		byte* p = (byte*)n;
		while (*T2Nil(*T2Left(p)) == 0)
			p = *T2Left(p);
		return p;
	}
	private static unsafe byte* T2Max(void* n)
	{
		byte* p = (byte*)n;
		while (*T2Nil(*T2Right(p)) == 0)
			p = *T2Right(p);
		return p;
	}

	/// <summary>In-order predecessor; from the head it gives the rightmost node.</summary>
	private static unsafe byte* T2Prev(byte* n)
	{
		if (*T2Nil(n) != 0)
			return *T2Right(n);
		if (*T2Nil(*T2Left(n)) == 0)
			return T2Max(*T2Left(n));
		byte* p;
		while (*T2Nil(p = *T2Parent(n)) == 0 && n == *T2Left(p))
			n = p;
		return *T2Nil(n) != 0 ? n : p;
	}

	/// <summary>In-order successor; the head (end) stays where it is.</summary>
	private static unsafe byte* T2Next(byte* n)
	{
		if (*T2Nil(n) != 0)
			return n;
		if (*T2Nil(*T2Right(n)) == 0)
			return T2Min(*T2Right(n));
		byte* p;
		while (*T2Nil(p = *T2Parent(n)) == 0 && n == *T2Right(p))
			n = p;
		return p;
	}

	/// <summary>Frees a subtree: right side by recursion, left side by the loop.</summary>
	private static unsafe void T2Erase(void* tree, void* root)
	{
		byte* node = (byte*)root;
		while (*T2Nil(node) == 0)
		{
			T2Erase(tree, *T2Right(node));
			byte* next = *T2Left(node);
			T2FreeNode(node, 1UL);
			node = next;
		}
	}

	/// <summary>First node whose key is not less than key, or the head.</summary>
	private static unsafe byte* T2LowerBound(void* tree, void* key)
	{
		byte* head = *T2Head(tree);
		byte* x = *T2Parent(head);
		byte* y = head;
		while (*T2Nil(x) == 0)
		{
			if (T2Less(T2Value(x), key))
				x = *T2Right(x);
			else
			{
				y = x;
				x = *T2Left(x);
			}
		}
		return y;
	}

	/// <summary>The node holding key, or the head.</summary>
	private static unsafe byte* T2Find(void* tree, void* key)
	{
		byte* where = T2LowerBound(tree, key);
		return *T2Nil(where) != 0 || T2Less(key, T2Value(where)) ? *T2Head(tree) : where;
	}

	private static unsafe void T2RotateLeft(void* tree, byte* where)
	{
		byte* head = *T2Head(tree);
		byte* pnode = *T2Right(where);
		*T2Right(where) = *T2Left(pnode);
		if (*T2Nil(*T2Left(pnode)) == 0)
			*T2Parent(*T2Left(pnode)) = where;
		*T2Parent(pnode) = *T2Parent(where);
		if (where == *T2Parent(head))
			*T2Parent(head) = pnode;
		else if (where == *T2Left(*T2Parent(where)))
			*T2Left(*T2Parent(where)) = pnode;
		else
			*T2Right(*T2Parent(where)) = pnode;
		*T2Left(pnode) = where;
		*T2Parent(where) = pnode;
	}

	private static unsafe void T2RotateRight(void* tree, byte* where)
	{
		byte* head = *T2Head(tree);
		byte* pnode = *T2Left(where);
		*T2Left(where) = *T2Right(pnode);
		if (*T2Nil(*T2Right(pnode)) == 0)
			*T2Parent(*T2Right(pnode)) = where;
		*T2Parent(pnode) = *T2Parent(where);
		if (where == *T2Parent(head))
			*T2Parent(head) = pnode;
		else if (where == *T2Right(*T2Parent(where)))
			*T2Right(*T2Parent(where)) = pnode;
		else
			*T2Left(*T2Parent(where)) = pnode;
		*T2Right(pnode) = where;
		*T2Parent(where) = pnode;
	}

	/// <summary>Links newNode below parent (as its left child when addLeft) and rebalances.</summary>
	private static unsafe byte* T2InsertAt(void* tree, bool addLeft, byte* parent, byte* newNode)
	{
		byte* head = *T2Head(tree);
		++*T2Size(tree);
		*T2Parent(newNode) = parent;
		if (parent == head)
		{
			*T2Parent(head) = newNode;
			*T2Left(head) = newNode;
			*T2Right(head) = newNode;
		}
		else if (addLeft)
		{
			*T2Left(parent) = newNode;
			if (parent == *T2Left(head))
				*T2Left(head) = newNode;
		}
		else
		{
			*T2Right(parent) = newNode;
			if (parent == *T2Right(head))
				*T2Right(head) = newNode;
		}
		for (byte* pnode = newNode; *T2Color(*T2Parent(pnode)) == 0;)
		{
			byte* p = *T2Parent(pnode);
			byte* g = *T2Parent(p);
			if (p == *T2Left(g))
			{
				byte* uncle = *T2Right(g);
				if (*T2Color(uncle) == 0)
				{
					*T2Color(p) = 1;
					*T2Color(uncle) = 1;
					*T2Color(g) = 0;
					pnode = g;
				}
				else
				{
					if (pnode == *T2Right(p))
					{
						pnode = p;
						T2RotateLeft(tree, pnode);
					}
					*T2Color(*T2Parent(pnode)) = 1;
					*T2Color(*T2Parent(*T2Parent(pnode))) = 0;
					T2RotateRight(tree, *T2Parent(*T2Parent(pnode)));
				}
			}
			else
			{
				byte* uncle = *T2Left(g);
				if (*T2Color(uncle) == 0)
				{
					*T2Color(p) = 1;
					*T2Color(uncle) = 1;
					*T2Color(g) = 0;
					pnode = g;
				}
				else
				{
					if (pnode == *T2Left(p))
					{
						pnode = p;
						T2RotateRight(tree, pnode);
					}
					*T2Color(*T2Parent(pnode)) = 1;
					*T2Color(*T2Parent(*T2Parent(pnode))) = 0;
					T2RotateLeft(tree, *T2Parent(*T2Parent(pnode)));
				}
			}
		}
		*T2Color(*T2Parent(head)) = 1;
		return newNode;
	}

	/// <summary>
	/// Inserts a unique key: writes the iterator (the node) and the inserted flag into result
	/// (pair&lt;iterator, bool&gt;). With a prepared node (emplace) a duplicate frees it;
	/// otherwise a node is bought for the key only when it is new.
	/// </summary>
	private static unsafe void T2InsertUnique(void* tree, void* result, void* key, byte* prepared)
	{
		byte* head = *T2Head(tree);
		byte* y = head;
		byte* x = *T2Parent(head);
		bool addLeft = true;
		while (*T2Nil(x) == 0)
		{
			y = x;
			addLeft = T2Less(key, T2Value(x));
			x = addLeft ? *T2Left(x) : *T2Right(x);
		}
		byte* where = y;
		if (addLeft)
			where = where == *T2Left(head) ? null : T2Prev(where);
		if (where != null && !T2Less(T2Value(where), key))
		{
			if (prepared != null)
				T2FreeNode(prepared, 1UL);
			*(byte**)result = where;
			*((byte*)result + 8) = 0;
			return;
		}
		byte* node = prepared != null ? prepared : T2BuyNode(tree, key);
		*(byte**)result = T2InsertAt(tree, addLeft, y, node);
		*((byte*)result + 8) = 1;
	}

	private static unsafe void T2Emplace(void* tree, void* result, void* value) =>
		T2InsertUnique(tree, result, value, T2BuyNode(tree, value));

	/// <summary>Drops the interface reference a COM pointer slot holds (its first 8 bytes).</summary>
	private static unsafe void T2ReleaseSlot(void* slot)
	{
		void* p = *(void**)slot;
		if (p != null)
			Marshal.Release((System.IntPtr)p);
	}

	/// <summary>std::list sentinel: _Next and _Prev point at itself.</summary>
	private static unsafe byte* T2BuyListHead()
	{
		byte* head = (byte*)veb(1UL, 24UL, true);
		*(byte**)head = head;
		*(byte**)(head + 8) = head;
		return head;
	}
}
