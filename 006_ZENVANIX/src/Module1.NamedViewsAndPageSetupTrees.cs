/*
 * Manages sorted binary-tree containers through raw pointers: a map keyed by KeyLink pointers over
 * Block40Part57 nodes, a matching set over SetLink pointers and Block40Part60 nodes, and a smaller
 * tree of Block40Part56 nodes reached through wrapper helpers. Each container starts with a head
 * node whose nil flag is set. The head's parent link holds the root, and its left and right links
 * hold the leftmost and rightmost nodes. The tree, list, allocator and comparator views are all
 * the same base address reinterpreted, so they share one object. Iterators hold a single node
 * pointer that the step routines move in order, and lookup, erase and reset walk the links from
 * the head. The file also builds managed NamedViews, NamedViewsEnum and PageSetup wrappers and
 * runs ninety numbered finalize steps in a fixed order.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Returns the same Block40Part56 node pointer it receives.
	/// </summary>
	internal static unsafe NativeInterop.NarrowBlock56* PassNodePtr(NativeInterop.NarrowBlock56* _Arg)
	{
		NativeInterop.NarrowBlock56* d = _Arg;
		return d;
	}

	/// <summary>
	/// Has an empty body, so the slot at _Ptr and its memory are left as they were.
	/// </summary>
	internal static unsafe void ReleaseNodeHead(NativeInterop.TreeBase* d, NativeInterop.Block40Part56** _Ptr)
	{
	}

	/// <summary>
	/// Builds a node pointer in place at _Ptr. PlacementNew is asked for an 8-byte slot at that
	/// address, and a non-null slot gets the pointer read through e. When PlacementNew gives null,
	/// nothing is written.
	/// </summary>
	internal static unsafe void AllocateNodeLink(NativeInterop.TreeBase* d, NativeInterop.Block40Part56** _Ptr, NativeInterop.Block40Part56** e)
	{
		NativeInterop.Block40Part56** i = (NativeInterop.Block40Part56**)(PlacementNew(8UL, (void*)_Ptr));
		NativeInterop.Block40Part56** j;
		if (i != null)
		{
			i[0UL] = ForwardBlockLink(e)[0UL];
			j = i;
		}
		else
		{
			j = (NativeInterop.Block40Part56**)(0L);
		}
	}

	/// <summary>
	/// Reinterprets the handle as its head and then its base to get a size limit. The value comes
	/// from ComputeMaxSize, so every handle gives the same constant.
	/// </summary>
	internal static unsafe ulong GetTreeSize(NativeInterop.TreeHandle* d)
	{
		ulong e;
		NativeInterop.NilTag i;
		e = GetHeadSize(GetWrapperHead((NativeInterop.WideBlock38*)(d)), i);
		return e;
	}

	/// <summary>
	/// The NilTag argument only picks this overload and is not read; the limit comes from the base
	/// view.
	/// </summary>
	internal static unsafe ulong GetHeadSize(NativeInterop.TreeHead* d, NativeInterop.NilTag A_0)
	{
		ulong e = GetBaseMaxSize((NativeInterop.TreeBase*)(d));
		return e;
	}

	/// <summary>
	/// Two reinterpretations in a row; the address that comes out is the wrapper's own.
	/// </summary>
	internal static unsafe NativeInterop.TreeHead* GetWrapperHead(NativeInterop.WideBlock38* d)
	{
		NativeInterop.TreeHead* e = CastToHead(CastToHeadBase((NativeInterop.NativeBlock118*)(d)));
		return e;
	}

	internal static unsafe NativeInterop.TreeHead* CastToHead(NativeInterop.NativeBlock028* d)
	{
		NativeInterop.TreeHead* e = (NativeInterop.TreeHead*)(d);
		return e;
	}

	internal static unsafe ulong GetBaseMaxSize(NativeInterop.TreeBase* _Al)
	{
		ulong d = ComputeMaxSize(_Al);
		return d;
	}

	/// <summary>
	/// Returns a fixed constant without reading the tree, so GetBaseMaxSize, GetHeadSize and
	/// GetTreeSize all report the same limit.
	/// </summary>
	internal static unsafe ulong ComputeMaxSize(NativeInterop.TreeBase* d)
	{
		ulong e = 461168601842738790UL;
		return e;
	}

	/// <summary>
	/// Hands the wrapper and the forwarded value slot to BuyWrapperNode, which makes the node; the
	/// NilTag is not used.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part56* CreateNodeFromValue(NativeInterop.TreeHandle* d, NativeInterop.NilTag __unnamed000, NodeLink** _Val)
	{
		NativeInterop.Block40Part56* e = BuyWrapperNode((NativeInterop.WideBlock38*)(d), ForwardLinkArg(_Val));
		return e;
	}

	internal static unsafe NativeInterop.NarrowBlock56* ForwardNodePtr(NativeInterop.NarrowBlock56* _Arg)
	{
		NativeInterop.NarrowBlock56* d = _Arg;
		return d;
	}

	/// <summary>
	/// Releases the node's parent, right and left link slots through the wrapper allocator, and
	/// only then frees the node itself as a single element, so the slots are never read from freed
	/// memory.
	/// </summary>
	internal static unsafe void EraseNodeTree(NativeInterop.WideBlock38* d, NativeInterop.Block40Part56* _Pnode)
	{
		FreeWrapperNodeLink(GetWrapperAlloc(d), PassWrapperNodeLink(GetWrapperNodeParentLink(_Pnode)));
		FreeWrapperNodeLink(GetWrapperAlloc(d), PassWrapperNodeLink(GetWrapperNodeRightLink(_Pnode)));
		FreeWrapperNodeLink(GetWrapperAlloc(d), PassWrapperNodeLink(GetWrapperNodeLeftLink(_Pnode)));
		FreeWrapperNodes(GetWrapperAlloc(d), _Pnode, 1UL);
	}

	/// <summary>
	/// Chains from the head view to the base view to AssignLinkAlloc, which copies *e into the slot
	/// at _Ptr.
	/// </summary>
	internal static unsafe void AssignLinkFromHead(NativeInterop.TreeHead* d, NodeLink** _Ptr, NodeLink** e)
	{
		AssignLinkFromBase((NativeInterop.TreeBase*)(d), _Ptr, ForwardLinkArg(e));
	}

	internal static unsafe void AssignLinkFromBase(NativeInterop.TreeBase* _Al, NodeLink** _Ptr, NodeLink** d)
	{
		AssignLinkAlloc(_Al, _Ptr, ForwardLinkArg(d));
	}

	/// <summary>
	/// Does the same guarded in-place copy as AllocateNodeLink, for NodeLink slots: the 8-byte slot
	/// at _Ptr gets *e unless PlacementNew gives null.
	/// </summary>
	internal static unsafe void AssignLinkAlloc(NativeInterop.TreeBase* d, NodeLink** _Ptr, NodeLink** e)
	{
		NodeLink** i = (NodeLink**)(PlacementNew(8UL, (void*)_Ptr));
		NodeLink** j;
		if (i != null)
		{
			i[0UL] = ForwardLinkArg(e)[0UL];
			j = i;
		}
		else
		{
			j = (NodeLink**)(0L);
		}
	}

	/// <summary>
	/// Wraps a native IEnumVARIANT in a managed NamedViewsEnum; bXApp is marshalled as a one-byte
	/// boolean and passed on unchanged.
	/// </summary>
	internal static unsafe ZENVANIX.NamedViewsEnum CreateNamedViewsEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		ZENVANIX.NamedViewsEnum d = new ZENVANIX.NamedViewsEnum(pObj, bXApp);
		return d;
	}

	/// <summary>
	/// Makes a new managed NamedViews on every call, so two calls with the same native pointer give
	/// two distinct wrapper objects.
	/// </summary>
	internal static unsafe ZENVANIX.NamedViews CreateNamedViews(PRILENOR.NamedViews* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		ZENVANIX.NamedViews d = null;
		d = new ZENVANIX.NamedViews(pObj, bXApp);
		ZENVANIX.NamedViews e = d;
		return e;
	}

	/// <summary>
	/// Returns true when the two map iterators hold different node pointers, the negation of
	/// IsIterEqual.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsIterNotEqual(NativeInterop.NarrowBlock57* d, NativeInterop.NarrowBlock57* _Right)
	{
		int i;
		if (!IsIterEqual(d, _Right))
		{
			i = 1;
		}
		else
		{
			i = 0;
		}
		bool e = i != 0;
		return e;
	}

	/// <summary>
	/// Moves the map iterator in place to its in-order successor through NormalizeIterBase and
	/// returns the same iterator.
	/// </summary>
	internal static unsafe NativeInterop.NarrowBlock57* NormalizeIter(NativeInterop.NarrowBlock57* d)
	{
		NormalizeIterBase((NativeInterop.EightByteRecord41*)(d));
		NativeInterop.NarrowBlock57* e = d;
		return e;
	}

	/// <summary>
	/// Returns the address of the value field of the iterator's current node, so a caller can read
	/// or replace the stored KeyLink pointer.
	/// </summary>
	internal static unsafe KeyLink** GetIterLinkRoot(NativeInterop.NarrowBlock57* d)
	{
		KeyLink** e = GetNodeValuePtr(((NativeInterop.Block40Part57**)(d))[0UL]);
		return e;
	}

	/// <summary>
	/// Empties the map. Nodes are erased from the root before the root link is overwritten, because
	/// once that link points at the head the old nodes can no longer be reached. Afterwards the
	/// root, leftmost and rightmost links all point at the head and the count is zero, which is the
	/// empty state FindLowerBoundNode and the iterators expect.
	/// </summary>
	internal static unsafe void ResetMapTree(NativeInterop.SortedMap* d)
	{
		EraseSubtree(d, GetMapRootLink(d)[0UL]);
		GetMapRootLink(d)[0UL] = GetTreeHeadLink((NativeInterop.WideBlock39*)(d))[0UL];
		GetMapLeftLink(d)[0UL] = GetTreeHeadLink((NativeInterop.WideBlock39*)(d))[0UL];
		GetMapRightLink(d)[0UL] = GetTreeHeadLink((NativeInterop.WideBlock39*)(d))[0UL];
		GetTreeCountLink((NativeInterop.WideBlock39*)(d))[0UL] = 0L;
	}

	/// <summary>
	/// Reads the stored element count and reinterprets it as unsigned; ResetMapTree sets it back to
	/// 0.
	/// </summary>
	internal static unsafe ulong GetMapSize(NativeInterop.SortedMap* d)
	{
		ulong e = (ulong)(GetTreeCountPtr((NativeInterop.WideBlock39*)(d))[0UL]);
		return e;
	}

	/// <summary>
	/// Points the iterator at the head node itself, the position the step routines treat as past
	/// the last element. Example: in a map with keys 5, 10 and 20, stepping back from here with
	/// StepIterForward lands on 20.
	/// </summary>
	internal static unsafe NativeInterop.NarrowBlock57* LowerBoundIter(NativeInterop.SortedMap* d, NativeInterop.NarrowBlock57* e)
	{
		InitIterFromNode(e, GetTreeHeadLink((NativeInterop.WideBlock39*)(d))[0UL], GetTreeList((NativeInterop.WideBlock39*)(d)));
		NativeInterop.NarrowBlock57* i = e;
		return i;
	}

	/// <summary>
	/// Points the iterator at the head's left link, the leftmost and smallest node. For an empty
	/// map that link is the head, so the result matches LowerBoundIter.
	/// </summary>
	internal static unsafe NativeInterop.NarrowBlock57* UpperBoundIter(NativeInterop.SortedMap* d, NativeInterop.NarrowBlock57* e)
	{
		InitIterFromNode(e, GetMapLeftLink(d)[0UL], GetTreeList((NativeInterop.WideBlock39*)(d)));
		NativeInterop.NarrowBlock57* i = e;
		return i;
	}

	/// <summary>
	/// Reads the first word of a KeyLink as a native NamedViews pointer; GetKeyViewsBase does
	/// exactly the same read.
	/// </summary>
	internal static unsafe PRILENOR.NamedViews* GetKeyViewsPtr(KeyLink* d)
	{
		PRILENOR.NamedViews* e = ((PRILENOR.NamedViews**)(d))[0UL];
		return e;
	}

	internal static unsafe PRILENOR.NamedViews* GetKeyViewsBase(KeyLink* d)
	{
		PRILENOR.NamedViews* e = ((PRILENOR.NamedViews**)(d))[0UL];
		return e;
	}

	/// <summary>
	/// Calls ReleaseKeyViewsTarget while the slot still holds the pointer, and only then clears the
	/// slot.
	/// </summary>
	internal static unsafe void ReleaseKeyViews(KeyLink* d)
	{
		ReleaseKeyViewsTarget(d);
		((PRILENOR.NamedViews**)(d))[0UL] = null;
	}

	/// <summary>
	/// Stores IP only when it is non-null; passing null leaves the earlier pointer in place rather
	/// than clearing it.
	/// </summary>
	internal static unsafe void AssignKeyViews(KeyLink* d, PRILENOR.NamedViews* IP)
	{
		if (IP != null)
		{
			((PRILENOR.NamedViews**)(d))[0UL] = IP;
		}
	}

	/// <summary>
	/// Has an empty body; the slot keeps its value.
	/// </summary>
	internal static unsafe void ClearKeyViews(KeyLink* d)
	{
	}

	/// <summary>
	/// The node pointer sits in the first word of the iterator record.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57* GetIterNode(NativeInterop.EightByteRecord41* d)
	{
		NativeInterop.Block40Part57* e = ((NativeInterop.Block40Part57**)(d))[0UL];
		return e;
	}

	/// <summary>
	/// Moves the iterator to its in-order successor. On the head it stays put. If the node has a
	/// right subtree, it moves to that subtree's smallest node. Otherwise it climbs while it is its
	/// parent's right child and stops at the first ancestor reached from a left child, so climbing
	/// from the largest node ends on the head. Example with root 10, left 5 and right 20: from 5 it
	/// moves to 10, and from 20 it climbs past 10 to the head.
	/// </summary>
	internal static unsafe NativeInterop.EightByteRecord41* NormalizeIterBase(NativeInterop.EightByteRecord41* d)
	{
		NativeInterop.Block40Part57* e;
		if (GetNodeNilFlagRaw(((NativeInterop.Block40Part57**)(d))[0UL])[0UL] != 0)
		{
		}
		else if (GetNodeNilFlagRaw(GetNodeRightLinkRaw(((NativeInterop.Block40Part57**)(d))[0UL])[0UL])[0UL] == 0)
		{
			((NativeInterop.Block40Part57**)(d))[0UL] = FindMinNode(GetNodeRightLinkRaw(((NativeInterop.Block40Part57**)(d))[0UL])[0UL]);
		}
		else
		{
			while (true)
			{
				// e has to be set on every pass because the assignment after the loop uses it.
				e = GetNodeParentLinkRaw(((NativeInterop.Block40Part57**)(d))[0UL])[0UL];
				// Stops at the head (nil flag set) or when the current node is not its parent's
				// right child; in both cases the parent e is the successor.
				if (GetNodeNilFlagRaw(e)[0UL] != 0 || ((NativeInterop.Block40Part57**)(d))[0UL] != GetNodeRightLinkRaw(e)[0UL])
				{
					break;
				}
				((NativeInterop.Block40Part57**)(d))[0UL] = e;
			}
			((NativeInterop.Block40Part57**)(d))[0UL] = e;
		}
		NativeInterop.EightByteRecord41* i = d;
		return i;
	}

	/// <summary>
	/// Equality compares only the node pointers; the container pointer stored by InitIteratorBase
	/// is not checked.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsIterEqual(NativeInterop.NarrowBlock57* d, NativeInterop.NarrowBlock57* _Right)
	{
		int i;
		if (((NativeInterop.Block40Part57**)(d))[0UL] == ((NativeInterop.Block40Part57**)(_Right))[0UL])
		{
			i = 1;
		}
		else
		{
			i = 0;
		}
		bool e = i != 0;
		return e;
	}

	/// <summary>
	/// Sets the iterator's node and container together and returns the same iterator so calls can
	/// be chained.
	/// </summary>
	internal static unsafe NativeInterop.NarrowBlock57* InitIterFromNode(NativeInterop.NarrowBlock57* d, NativeInterop.Block40Part57* _Pnode, NativeInterop.SixteenByteRecord57* _Plist)
	{
		SetIterNodeList((NativeInterop.EightByteRecord41*)(d), _Pnode, _Plist);
		return d;
	}

	internal static unsafe NativeInterop.Block40Part57** GetTreeHeadLink(NativeInterop.WideBlock39* d)
	{
		// The head node pointer is the first word of the tree object. This cast and
		// GetTreeHeadNodeLink both read that same word.
		NativeInterop.Block40Part57** e = (NativeInterop.Block40Part57**)(GetTreeList(d));
		return e;
	}

	/// <summary>
	/// Reinterprets the tree through its implementation view as the list view without moving the
	/// address, which is why GetTreeHeadLink can read the head pointer through it.
	/// </summary>
	internal static unsafe NativeInterop.SixteenByteRecord57* GetTreeList(NativeInterop.WideBlock39* d)
	{
		NativeInterop.SixteenByteRecord57* e = CastToList(CastToTreeImpl((NativeInterop.NativeBlock119*)(d)));
		return e;
	}

	/// <summary>
	/// The comparator view is the tree's own base address reinterpreted.
	/// </summary>
	internal static unsafe NativeInterop.KeyCompare* GetTreeCompare(NativeInterop.WideBlock39* d)
	{
		NativeInterop.KeyCompare* e = CastToCompare((NativeInterop.NativeBlock119*)(d));
		return e;
	}

	/// <summary>
	/// Frees only the head node and its link slots through EraseNodeRecursive, not the elements
	/// below it.
	/// </summary>
	internal static unsafe void ClearTreeHead(NativeInterop.WideBlock39* d)
	{
		EraseNodeRecursive(d, GetTreeHeadLink(d)[0UL]);
	}

	/// <summary>
	/// GetKeyPtr returns its slot unchanged, so the result is the address of the node's value
	/// field.
	/// </summary>
	internal static unsafe KeyLink** GetNodeKeyLink(NativeInterop.SortedMap* d, NativeInterop.Block40Part57* _Pnode)
	{
		KeyLink** e = GetKeyPtr(d, GetNodeKeyPtr(_Pnode));
		return e;
	}

	/// <summary>
	/// Returns the slot holding the root (the head's parent link), not the root pointer itself, so
	/// ResetMapTree can overwrite it.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57** GetMapRootLink(NativeInterop.SortedMap* d)
	{
		NativeInterop.Block40Part57** e = GetNodeParentLink(GetTreeHeadNodeLink((NativeInterop.WideBlock39*)(d))[0UL]);
		return e;
	}

	/// <summary>
	/// The head's right link holds the rightmost node, which StepIterForward follows when stepping
	/// back from the head.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57** GetMapRightLink(NativeInterop.SortedMap* d)
	{
		NativeInterop.Block40Part57** e = GetNodeRightLink(GetTreeHeadNodeLink((NativeInterop.WideBlock39*)(d))[0UL]);
		return e;
	}

	/// <summary>
	/// The head's left link holds the leftmost node, where UpperBoundIter starts an in-order walk.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57** GetMapLeftLink(NativeInterop.SortedMap* d)
	{
		NativeInterop.Block40Part57** e = GetNodeLeftLink(GetTreeHeadNodeLink((NativeInterop.WideBlock39*)(d))[0UL]);
		return e;
	}

	/// <summary>
	/// Frees every node under _Rootnode by recursing into each right subtree and looping down the
	/// left spine, so recursion depth stays within the tree height. The loop ends when it meets a
	/// node whose nil flag is set, so passing the head frees nothing.
	/// </summary>
	internal static unsafe void EraseSubtree(NativeInterop.SortedMap* d, NativeInterop.Block40Part57* _Rootnode)
	{
		NativeInterop.Block40Part57* e = _Rootnode;
		while (GetNodeNilFlag(e)[0UL] == 0)
		{
			EraseSubtree(d, GetNodeRightLink(e)[0UL]);
			// The left child has to be read before the node is freed, because once FreeNodes runs
			// the node's links can no longer be read.
			e = GetNodeLeftLink(e)[0UL];
			// The key slot is released before the node that holds it; _Rootnode is the current
			// node until it is moved to e below.
			FreeKeyLink(GetTreeAlloc((NativeInterop.WideBlock39*)(d)), PassKeyLink(GetNodeKeyPtr(_Rootnode)));
			FreeNodes(GetTreeAlloc((NativeInterop.WideBlock39*)(d)), _Rootnode, 1UL);
			_Rootnode = e;
		}
	}

	/// <summary>
	/// InsertKeyCore fills the result record e, and that same record is returned.
	/// </summary>
	internal static unsafe NativeInterop.RecordBlock023* InsertSetKey(NativeInterop.SortedMap* d, NativeInterop.RecordBlock023* e, KeyLink** _Keyval)
	{
		InsertKeyCore(d, e, _Keyval);
		NativeInterop.RecordBlock023* i = e;
		return i;
	}

	/// <summary>
	/// Puts the iterator on the first node whose key is not less than _Keyval, or on the head when
	/// every key is smaller.
	/// </summary>
	internal static unsafe NativeInterop.NarrowBlock57* FindIterByKey(NativeInterop.SortedMap* d, NativeInterop.NarrowBlock57* e, KeyLink** _Keyval)
	{
		InitIterFromNode(e, FindLowerBoundNode(d, _Keyval), GetTreeList((NativeInterop.WideBlock39*)(d)));
		NativeInterop.NarrowBlock57* i = e;
		return i;
	}

	/// <summary>
	/// Initializes the tree with the given comparator and returns the same map pointer.
	/// </summary>
	internal static unsafe NativeInterop.SortedMap* SetMapCompare(NativeInterop.SortedMap* d, NativeInterop.KeyCompare* _Parg)
	{
		InitTreeWithCompare((NativeInterop.WideBlock39*)(d), _Parg);
		return d;
	}

	/// <summary>
	/// Orders keys by the numeric values of the pointers stored in the two KeyLink slots, so the
	/// map is sorted by address. Example: slots holding 4096 and 8192 give true in that order and
	/// false the other way, and equal pointers give false both ways.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKeyLess(NativeInterop.KeyCompare* d, KeyLink** _Left, KeyLink** _Right)
	{
		int i;
		if (((ulong)(((KeyLink**)(_Left))[0UL])) < ((ulong)(((KeyLink**)(_Right))[0UL])))
		{
			i = 1;
		}
		else
		{
			i = 0;
		}
		bool e = i != 0;
		return e;
	}

	/// <summary>
	/// Writes the node pointer into the first word, then passes the container pointer to
	/// InitIteratorBase, which sets up the iterator-base part of the same record.
	/// </summary>
	internal static unsafe NativeInterop.EightByteRecord41* SetIterNodeList(NativeInterop.EightByteRecord41* d, NativeInterop.Block40Part57* _Pnode, NativeInterop.SixteenByteRecord57* _Plist)
	{
		((NativeInterop.Block40Part57**)(d))[0UL] = _Pnode;
		InitIteratorBase((NativeInterop._Iterator_base0*)(d), (void*)(_Plist));
		return d;
	}

	/// <summary>
	/// A pure reinterpretation; the implementation, list, allocator and comparator views all start
	/// at the tree's base address.
	/// </summary>
	internal static unsafe NativeInterop.NativeBlock029* CastToTreeImpl(NativeInterop.NativeBlock119* d)
	{
		NativeInterop.NativeBlock029* e = (NativeInterop.NativeBlock029*)(d);
		return e;
	}

	internal static unsafe NativeInterop.KeyCompare* CastToCompare(NativeInterop.NativeBlock119* d)
	{
		NativeInterop.KeyCompare* e = (NativeInterop.KeyCompare*)(d);
		return e;
	}

	internal static unsafe NativeInterop.SixteenByteRecord57* CastToList(NativeInterop.NativeBlock029* d)
	{
		NativeInterop.SixteenByteRecord57* e = (NativeInterop.SixteenByteRecord57*)(d);
		return e;
	}

	/// <summary>
	/// Follows left links while the left child is a real node and returns the smallest node of the
	/// subtree. Example: from 10, whose left child is 5, with 5's left being nil, it returns 5.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57* FindMinNode(NativeInterop.Block40Part57* _Pnode)
	{
		while (GetNodeNilFlagRaw(GetNodeLinkPtr(_Pnode)[0UL])[0UL] == 0)
		{
			_Pnode = GetNodeLinkPtr(_Pnode)[0UL];
		}
		NativeInterop.Block40Part57* d = _Pnode;
		return d;
	}

	/// <summary>
	/// Gives _Count nodes back through DeallocateNodes, which frees them at 40 bytes each.
	/// </summary>
	internal static unsafe void FreeNodes(NativeInterop.NodeAlloc* d, NativeInterop.Block40Part57* _Ptr, ulong _Count)
	{
		DeallocateNodes((NativeInterop.AllocBase*)(d), _Ptr, _Count);
	}

	/// <summary>
	/// The root, leftmost and rightmost accessors reach the head node through this slot.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57** GetTreeHeadNodeLink(NativeInterop.WideBlock39* d)
	{
		NativeInterop.Block40Part57** e = (NativeInterop.Block40Part57**)(GetTreeListPtr(d));
		return e;
	}

	internal static unsafe NativeInterop.SixteenByteRecord57* GetTreeListPtr(NativeInterop.WideBlock39* d)
	{
		NativeInterop.SixteenByteRecord57* e = CastToListBase(CastToTreeList((NativeInterop.NativeBlock119*)(d)));
		return e;
	}

	/// <summary>
	/// The node allocator is the tree's base address reinterpreted, reached through the
	/// implementation view.
	/// </summary>
	internal static unsafe NativeInterop.NodeAlloc* GetTreeAlloc(NativeInterop.WideBlock39* d)
	{
		NativeInterop.NodeAlloc* e = CastToAlloc(CastToTreeImpl((NativeInterop.NativeBlock119*)(d)));
		return e;
	}

	/// <summary>
	/// Releases the left, parent and right link slots and then the node. The slot releases end in
	/// ReleaseNodeLinkNoop, which has an empty body, so only the 40-byte node is actually returned.
	/// </summary>
	internal static unsafe void EraseNodeRecursive(NativeInterop.WideBlock39* d, NativeInterop.Block40Part57* _Pnode)
	{
		FreeNodeLink(GetTreeAlloc(d), PassNodeLink(GetNodeLeftLink(_Pnode)));
		FreeNodeLink(GetTreeAlloc(d), PassNodeLink(GetNodeParentLink(_Pnode)));
		FreeNodeLink(GetTreeAlloc(d), PassNodeLink(GetNodeRightLink(_Pnode)));
		FreeNodes(GetTreeAlloc(d), _Pnode, 1UL);
	}

	internal static unsafe KeyLink** GetNodeKeyPtr(NativeInterop.Block40Part57* _Pnode)
	{
		KeyLink** d = GetNodeValuePtr(_Pnode);
		return d;
	}

	internal static unsafe NativeInterop.Block40Part57** GetNodeRightLink(NativeInterop.Block40Part57* _Pnode)
	{
		NativeInterop.Block40Part57** d = GetNodeRightLinkRaw(_Pnode);
		return d;
	}

	internal static unsafe NativeInterop.Block40Part57** GetNodeParentLink(NativeInterop.Block40Part57* _Pnode)
	{
		NativeInterop.Block40Part57** d = GetNodeParentLinkRaw(_Pnode);
		return d;
	}

	/// <summary>
	/// The left link is the node's first word, read by casting the node pointer directly in
	/// GetNodeLinkPtr.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57** GetNodeLeftLink(NativeInterop.Block40Part57* _Pnode)
	{
		NativeInterop.Block40Part57** d = GetNodeLinkPtr(_Pnode);
		return d;
	}

	/// <summary>
	/// Every traversal loop in this file stops when this byte is non-zero, which is how the head
	/// node is told apart from real nodes.
	/// </summary>
	internal static unsafe sbyte* GetNodeNilFlag(NativeInterop.Block40Part57* _Pnode)
	{
		sbyte* d = GetNodeNilFlagRaw(_Pnode);
		return d;
	}

	/// <summary>
	/// Ignores the map and returns _Val unchanged.
	/// </summary>
	internal static unsafe KeyLink** GetKeyPtr(NativeInterop.SortedMap* d, KeyLink** _Val)
	{
		KeyLink** e = PassKeyPtr(_Val);
		return e;
	}

	internal static unsafe NativeInterop.NativeBlock029* CastToTreeList(NativeInterop.NativeBlock119* d)
	{
		NativeInterop.NativeBlock029* e = (NativeInterop.NativeBlock029*)(d);
		return e;
	}

	internal static unsafe NativeInterop.SixteenByteRecord57* CastToListBase(NativeInterop.NativeBlock029* d)
	{
		NativeInterop.SixteenByteRecord57* e = (NativeInterop.SixteenByteRecord57*)(d);
		return e;
	}

	internal static unsafe NativeInterop.NodeAlloc* CastToAlloc(NativeInterop.NativeBlock029* d)
	{
		NativeInterop.NodeAlloc* e = (NativeInterop.NodeAlloc*)(d);
		return e;
	}

	internal static unsafe NativeInterop.Block40Part57** GetNodeLinkPtr(NativeInterop.Block40Part57* _Pnode)
	{
		NativeInterop.Block40Part57** d = (NativeInterop.Block40Part57**)(_Pnode);
		return d;
	}

	/// <summary>
	/// Passes 40 bytes as the node size to DeallocateArray, the same size AllocateRawNodes uses
	/// when asking for nodes.
	/// </summary>
	internal static unsafe void DeallocateNodes(NativeInterop.AllocBase* d, NativeInterop.Block40Part57* _Ptr, ulong _Count)
	{
		DeallocateArray((void*)(_Ptr), _Count, 40UL);
	}

	/// <summary>
	/// Puts a newly bought head node into the tree's first word.
	/// </summary>
	internal static unsafe void AssignTreeRoot(NativeInterop.WideBlock39* d)
	{
		GetTreeHeadLink(d)[0UL] = BuyHeadNode(d);
	}

	internal static unsafe NativeInterop.Block40Part57* FindMinFromNode(NativeInterop.Block40Part57* _Pnode)
	{
		NativeInterop.Block40Part57* d = FindMinNode(_Pnode);
		return d;
	}

	/// <summary>
	/// Returns the largest node of the subtree; StepIterForward uses the same walk to find a
	/// predecessor.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57* FindRightmostNode(NativeInterop.Block40Part57* _Pnode)
	{
		NativeInterop.Block40Part57* d = FindRightmostFromNode(_Pnode);
		return d;
	}

	internal static unsafe sbyte* GetNodeColorFlagAlt(NativeInterop.Block40Part57* _Pnode)
	{
		sbyte* d = GetNodeColorFlagAltRaw(_Pnode);
		return d;
	}

	internal static unsafe KeyLink** PassKeyPtr(KeyLink** _Val)
	{
		KeyLink** d = _Val;
		return d;
	}

	/// <summary>
	/// Stops when the right child has its nil flag set. Example: with 5 on the left, root 10 and 20
	/// on the right, starting from 10 gives 20.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57* FindRightmostFromNode(NativeInterop.Block40Part57* _Pnode)
	{
		while (GetNodeNilFlagRaw(GetNodeRightLinkRaw(_Pnode)[0UL])[0UL] == 0)
		{
			_Pnode = GetNodeRightLinkRaw(_Pnode)[0UL];
		}
		NativeInterop.Block40Part57* d = _Pnode;
		return d;
	}

	/// <summary>
	/// Routes through the base allocator view to AllocateRawNodes.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57* AllocateNodes(NativeInterop.NodeAlloc* d, ulong _Count)
	{
		NativeInterop.Block40Part57* e = AllocateRawNodes((NativeInterop.AllocBase*)(d), _Count);
		return e;
	}

	/// <summary>
	/// Requests _Count elements of 40 bytes each from AllocateArray and passes the true flag
	/// through unchanged.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57* AllocateRawNodes(NativeInterop.AllocBase* d, ulong _Count)
	{
		NativeInterop.Block40Part57* e = (NativeInterop.Block40Part57*)(AllocateArray(_Count, 40UL, true));
		return e;
	}

	/// <summary>
	/// Inserts the key through EmplaceUniqueKey with the false flag and returns e, which holds the
	/// outcome.
	/// </summary>
	internal static unsafe NativeInterop.RecordBlock022* InsertUniqueKey(NativeInterop.SortedMap* d, NativeInterop.RecordBlock022* e, KeyLink** _Val)
	{
		NativeInterop.RecordBlock022* i;
		NativeInterop.NilTag j;
		EmplaceUniqueKey(d, e, false, _Val, j);
		i = e;
		return i;
	}

	internal static unsafe KeyLink** PassKeyLink(KeyLink** _Val)
	{
		KeyLink** d = _Val;
		return d;
	}

	/// <summary>
	/// Goes through DeallocateKeyLink to ReleaseKeyLinkNoop, whose body is empty, so nothing is
	/// called on the stored pointer.
	/// </summary>
	internal static unsafe void FreeKeyLink(NativeInterop.NodeAlloc* d, KeyLink** _Ptr)
	{
		DeallocateKeyLink((NativeInterop.AllocBase*)(d), _Ptr);
	}

	/// <summary>
	/// Walks down from the root. When a node's key is less than the search key it goes right;
	/// otherwise it records that node as the best candidate and goes left. The head is the first
	/// candidate, so no match gives the head. Example with keys 10, 20 and 30 and root 20,
	/// searching 15: 20 is not less, so 20 becomes the candidate and the walk goes left to 10; 10
	/// is less, so it goes right to nil, and the result is 20.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57* FindLowerBoundNode(NativeInterop.SortedMap* d, KeyLink** _Keyval)
	{
		NativeInterop.Block40Part57* e = GetMapRootLink(d)[0UL];
		NativeInterop.Block40Part57* i = GetTreeHeadNodeLink((NativeInterop.WideBlock39*)(d))[0UL];
		while (GetNodeNilFlag(e)[0UL] == 0)
		{
			if (IsLessKey(d, GetNodeKeyLink(d, e), _Keyval))
			{
				e = GetNodeRightLink(e)[0UL];
			}
			else
			{
				i = e;
				e = GetNodeLeftLink(e)[0UL];
			}
		}
		NativeInterop.Block40Part57* j = i;
		return j;
	}

	internal static unsafe NativeInterop.Block40Part57** PassNodeLink(NativeInterop.Block40Part57** _Val)
	{
		NativeInterop.Block40Part57** d = _Val;
		return d;
	}

	internal static unsafe void FreeNodeLink(NativeInterop.NodeAlloc* d, NativeInterop.Block40Part57** _Ptr)
	{
		DeallocateNodeLink((NativeInterop.AllocBase*)(d), _Ptr);
	}

	/// <summary>
	/// Initializes the allocator and list views at d through InitTreeImpl and returns d.
	/// </summary>
	internal static unsafe NativeInterop.NativeBlock119* ConstructTreeImpl(NativeInterop.NativeBlock119* d, NativeInterop._One_then_variadic_args_t __unnamed000, NativeInterop.KeyCompare* _Val1, NativeInterop._Zero_then_variadic_args_t* e)
	{
		PassCompare(_Val1);
		InitTreeImpl((NativeInterop.NativeBlock029*)(d), IdentityZeroTag(e)[0UL]);
		return d;
	}

	/// <summary>
	/// Copies the node pointer *e into the slot at _Ptr through CopyNodeLink and
	/// AllocateNodeLinkCopy.
	/// </summary>
	internal static unsafe void AssignNodeLink(NativeInterop.NodeAlloc* d, NativeInterop.Block40Part57** _Ptr, NativeInterop.Block40Part57** e)
	{
		CopyNodeLink((NativeInterop.AllocBase*)(d), _Ptr, ForwardNodeLink(e));
	}

	/// <summary>
	/// Takes the map's comparator view and orders the two keys by pointer value through IsKeyLess.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsLessKey(NativeInterop.SortedMap* d, KeyLink** _Left, KeyLink** _Right)
	{
		bool e = IsKeyLess(CastToCompareBase((NativeInterop.WideBlock39*)(d)), _Left, _Right);
		return e;
	}

	internal static unsafe NativeInterop.KeyCompare* CastToCompareBase(NativeInterop.WideBlock39* d)
	{
		NativeInterop.KeyCompare* e = CastToCompareImpl((NativeInterop.NativeBlock119*)(d));
		return e;
	}

	internal static unsafe NativeInterop.KeyCompare* CastToCompareImpl(NativeInterop.NativeBlock119* d)
	{
		NativeInterop.KeyCompare* e = (NativeInterop.KeyCompare*)(d);
		return e;
	}

	internal static unsafe void DeallocateKeyLink(NativeInterop.AllocBase* _Al, KeyLink** _Ptr)
	{
		ReleaseKeyLinkNoop(_Al, _Ptr);
	}

	internal static unsafe void DeallocateNodeLink(NativeInterop.AllocBase* _Al, NativeInterop.Block40Part57** _Ptr)
	{
		ReleaseNodeLinkNoop(_Al, _Ptr);
	}

	internal static unsafe NativeInterop.KeyCompare* PassCompare(NativeInterop.KeyCompare* _Arg)
	{
		NativeInterop.KeyCompare* d = _Arg;
		return d;
	}

	/// <summary>
	/// Sets up the allocator first and then the list; both views share the address d.
	/// </summary>
	internal static unsafe NativeInterop.NativeBlock029* InitTreeImpl(NativeInterop.NativeBlock029* d, NativeInterop._Zero_then_variadic_args_t A_0)
	{
		InitNodeAlloc((NativeInterop.NodeAlloc*)(d));
		InitTreeList((NativeInterop.SixteenByteRecord57*)(d));
		return d;
	}

	internal static unsafe NativeInterop.Block40Part57** ForwardNodeLink(NativeInterop.Block40Part57** _Arg)
	{
		NativeInterop.Block40Part57** d = _Arg;
		return d;
	}

	internal static unsafe void CopyNodeLink(NativeInterop.AllocBase* _Al, NativeInterop.Block40Part57** _Ptr, NativeInterop.Block40Part57** d)
	{
		AllocateNodeLinkCopy(_Al, _Ptr, ForwardNodeLink(d));
	}

	/// <summary>
	/// Moves the iterator in place to its in-order predecessor through StepIterForward and returns
	/// it.
	/// </summary>
	internal static unsafe NativeInterop.NarrowBlock57* NormalizeIterForward(NativeInterop.NarrowBlock57* d)
	{
		StepIterForward((NativeInterop.EightByteRecord41*)(d));
		NativeInterop.NarrowBlock57* e = d;
		return e;
	}

	internal static unsafe NativeInterop.NodeAlloc* InitNodeAlloc(NativeInterop.NodeAlloc* d)
	{
		PassAllocBase((NativeInterop.AllocBase*)(d));
		return d;
	}

	/// <summary>
	/// Has an empty body, so the map is left as it was.
	/// </summary>
	internal static unsafe void ResetMapHead(NativeInterop.SortedMap* d, NativeInterop.NilTag A_0)
	{
	}

	/// <summary>
	/// Moves the iterator to its in-order predecessor. From the head it jumps to the head's right
	/// link, the rightmost node. If the node has a left subtree, it moves to that subtree's largest
	/// node. Otherwise it climbs while it is its parent's left child and takes the ancestor reached
	/// from a right child. Example with root 10, left 5 and right 20: from 20 it moves to 10, and
	/// from the head it moves to 20.
	/// </summary>
	internal static unsafe NativeInterop.EightByteRecord41* StepIterForward(NativeInterop.EightByteRecord41* d)
	{
		NativeInterop.Block40Part57* e;
		if (GetNodeNilFlagRaw(((NativeInterop.Block40Part57**)(d))[0UL])[0UL] != 0)
		{
			((NativeInterop.Block40Part57**)(d))[0UL] = GetNodeRightLinkRaw(((NativeInterop.Block40Part57**)(d))[0UL])[0UL];
		}
		else if (GetNodeNilFlagRaw(GetNodeLinkPtr(((NativeInterop.Block40Part57**)(d))[0UL])[0UL])[0UL] == 0)
		{
			((NativeInterop.Block40Part57**)(d))[0UL] = FindRightmostFromNode(GetNodeLinkPtr(((NativeInterop.Block40Part57**)(d))[0UL])[0UL]);
		}
		else
		{
			while (true)
			{
				// e is this pass's parent, which becomes the predecessor when the loop breaks.
				e = GetNodeParentLinkRaw(((NativeInterop.Block40Part57**)(d))[0UL])[0UL];
				if (GetNodeNilFlagRaw(e)[0UL] != 0 || ((NativeInterop.Block40Part57**)(d))[0UL] != GetNodeLinkPtr(e)[0UL])
				{
					break;
				}
				((NativeInterop.Block40Part57**)(d))[0UL] = e;
			}
			// Moves to e only when the climb ended on a real node. Tracing from 5 in the example:
			// 5 is 10's left child, so the iterator moves to 10. Then 10's parent is the head, so
			// the loop breaks with e as the head. The iterator sits on 10, whose flag is zero, so
			// it becomes the head.
			if (GetNodeNilFlagRaw(((NativeInterop.Block40Part57**)(d))[0UL])[0UL] == 0)
			{
				((NativeInterop.Block40Part57**)(d))[0UL] = e;
			}
		}
		NativeInterop.EightByteRecord41* i = d;
		return i;
	}

	internal static unsafe NativeInterop.AllocBase* PassAllocBase(NativeInterop.AllocBase* d)
	{
		return d;
	}

	internal static unsafe KeyLink** ForwardKeyPtr(KeyLink** _Arg)
	{
		KeyLink** d = _Arg;
		return d;
	}

	/// <summary>
	/// Has an empty body.
	/// </summary>
	internal static unsafe void ReleaseKeyLinkNoop(NativeInterop.AllocBase* d, KeyLink** _Ptr)
	{
	}

	internal static unsafe NativeInterop.NarrowBlock57* PassIter(NativeInterop.NarrowBlock57* _Arg)
	{
		NativeInterop.NarrowBlock57* d = _Arg;
		return d;
	}

	/// <summary>
	/// Has an empty body.
	/// </summary>
	internal static unsafe void ReleaseNodeLinkNoop(NativeInterop.AllocBase* d, NativeInterop.Block40Part57** _Ptr)
	{
	}

	/// <summary>
	/// Does the same guarded in-place copy as the other link-copy routines, for map node links.
	/// </summary>
	internal static unsafe void AllocateNodeLinkCopy(NativeInterop.AllocBase* d, NativeInterop.Block40Part57** _Ptr, NativeInterop.Block40Part57** e)
	{
		NativeInterop.Block40Part57** i = (NativeInterop.Block40Part57**)(PlacementNew(8UL, (void*)_Ptr));
		NativeInterop.Block40Part57** j;
		if (i != null)
		{
			i[0UL] = ForwardNodeLink(e)[0UL];
			j = i;
		}
		else
		{
			j = (NativeInterop.Block40Part57**)(0L);
		}
	}

	/// <summary>
	/// Gets the map's size limit through its allocator view. The value comes from
	/// ComputeAllocMaxSize, which returns the same constant as ComputeMaxSize.
	/// </summary>
	internal static unsafe ulong GetMapMaxSize(NativeInterop.SortedMap* d)
	{
		ulong e;
		NativeInterop.NilTag i;
		e = GetNodeMaxSize(GetNodeAllocFromMap((NativeInterop.WideBlock39*)(d)), i);
		return e;
	}

	internal static unsafe ulong GetNodeMaxSize(NativeInterop.NodeAlloc* d, NativeInterop.NilTag A_0)
	{
		ulong e = GetAllocMaxSize((NativeInterop.AllocBase*)(d));
		return e;
	}

	internal static unsafe NativeInterop.NodeAlloc* GetNodeAllocFromMap(NativeInterop.WideBlock39* d)
	{
		NativeInterop.NodeAlloc* e = CastToNodeAlloc(CastToTreeList((NativeInterop.NativeBlock119*)(d)));
		return e;
	}

	internal static unsafe NativeInterop.NodeAlloc* CastToNodeAlloc(NativeInterop.NativeBlock029* d)
	{
		NativeInterop.NodeAlloc* e = (NativeInterop.NodeAlloc*)(d);
		return e;
	}

	internal static unsafe ulong GetAllocMaxSize(NativeInterop.AllocBase* _Al)
	{
		ulong d = ComputeAllocMaxSize(_Al);
		return d;
	}

	internal static unsafe ulong ComputeAllocMaxSize(NativeInterop.AllocBase* d)
	{
		ulong e = 461168601842738790UL;
		return e;
	}

	/// <summary>
	/// Forwards the map and the key slot to BuyNodeFromKey, which makes the node; the NilTag is not
	/// used.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part57* CreateNodeFromKey(NativeInterop.SortedMap* d, NativeInterop.NilTag __unnamed000, KeyLink** _Val)
	{
		NativeInterop.Block40Part57* e = BuyNodeFromKey((NativeInterop.WideBlock39*)(d), ForwardKeyPtr(_Val));
		return e;
	}

	internal static unsafe NativeInterop.NarrowBlock57* ForwardIter(NativeInterop.NarrowBlock57* _Arg)
	{
		NativeInterop.NarrowBlock57* d = _Arg;
		return d;
	}

	/// <summary>
	/// Follows the same order as EraseNodeRecursive: the three link slots first, then the single
	/// 40-byte node.
	/// </summary>
	internal static unsafe void EraseNodeSimple(NativeInterop.WideBlock39* d, NativeInterop.Block40Part57* _Pnode)
	{
		FreeNodeLink(GetTreeAlloc(d), PassNodeLink(GetNodeLeftLink(_Pnode)));
		FreeNodeLink(GetTreeAlloc(d), PassNodeLink(GetNodeParentLink(_Pnode)));
		FreeNodeLink(GetTreeAlloc(d), PassNodeLink(GetNodeRightLink(_Pnode)));
		FreeNodes(GetTreeAlloc(d), _Pnode, 1UL);
	}

	/// <summary>
	/// Copies the key pointer *e into the slot at _Ptr through two forwarding layers and
	/// CopyKeyLink.
	/// </summary>
	internal static unsafe void AssignKeyLink(NativeInterop.NodeAlloc* d, KeyLink** _Ptr, KeyLink** e)
	{
		AssignKeyLinkAlloc((NativeInterop.AllocBase*)(d), _Ptr, ForwardKeyPtr(e));
	}

	internal static unsafe void AssignKeyLinkAlloc(NativeInterop.AllocBase* _Al, KeyLink** _Ptr, KeyLink** d)
	{
		CopyKeyLink(_Al, _Ptr, ForwardKeyPtr(d));
	}

	/// <summary>
	/// PlacementNew gives the 8-byte slot at _Ptr; a non-null slot gets the key pointer read
	/// through e, and a null one gets nothing.
	/// </summary>
	internal static unsafe void CopyKeyLink(NativeInterop.AllocBase* d, KeyLink** _Ptr, KeyLink** e)
	{
		KeyLink** i = (KeyLink**)(PlacementNew(8UL, (void*)_Ptr));
		KeyLink** j;
		if (i != null)
		{
			i[0UL] = ForwardKeyPtr(e)[0UL];
			j = i;
		}
		else
		{
			j = (KeyLink**)(0L);
		}
	}

	/// <summary>
	/// Runs finalize steps 1 to 3 in order, each with the caller's flag.
	/// </summary>
	internal static void RunFinalizeGroupA([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly)
	{
		RunFinalizeStep01(bPendingFinalizeOnly);
		RunFinalizeStep02(bPendingFinalizeOnly);
		RunFinalizeStep03(bPendingFinalizeOnly);
	}

	/// <summary>
	/// Runs steps 4 to 9 in order with the same flag.
	/// </summary>
	internal static void RunFinalizeGroupB([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly)
	{
		RunFinalizeStep04(bPendingFinalizeOnly);
		RunFinalizeStep05(bPendingFinalizeOnly);
		RunFinalizeStep06(bPendingFinalizeOnly);
		RunFinalizeStep07(bPendingFinalizeOnly);
		RunFinalizeStep08(bPendingFinalizeOnly);
		RunFinalizeStep09(bPendingFinalizeOnly);
	}

	/// <summary>
	/// Runs steps 10 and 11.
	/// </summary>
	internal static void RunFinalizeGroupC([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly)
	{
		RunFinalizeStep10(bPendingFinalizeOnly);
		RunFinalizeStep11(bPendingFinalizeOnly);
	}

	/// <summary>
	/// Runs steps 12 and 13.
	/// </summary>
	internal static void RunFinalizeGroupD([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly)
	{
		RunFinalizeStep12(bPendingFinalizeOnly);
		RunFinalizeStep13(bPendingFinalizeOnly);
	}

	/// <summary>
	/// Runs steps 14 to 16.
	/// </summary>
	internal static void RunFinalizeGroupE([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly)
	{
		RunFinalizeStep14(bPendingFinalizeOnly);
		RunFinalizeStep15(bPendingFinalizeOnly);
		RunFinalizeStep16(bPendingFinalizeOnly);
	}

	/// <summary>
	/// Runs steps 17 to 27 in order.
	/// </summary>
	internal static void RunFinalizeGroupF([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly)
	{
		RunFinalizeStep17(bPendingFinalizeOnly);
		RunFinalizeStep18(bPendingFinalizeOnly);
		RunFinalizeStep19(bPendingFinalizeOnly);
		RunFinalizeStep20(bPendingFinalizeOnly);
		RunFinalizeStep21(bPendingFinalizeOnly);
		RunFinalizeStep22(bPendingFinalizeOnly);
		RunFinalizeStep23(bPendingFinalizeOnly);
		RunFinalizeStep24(bPendingFinalizeOnly);
		RunFinalizeStep25(bPendingFinalizeOnly);
		RunFinalizeStep26(bPendingFinalizeOnly);
		RunFinalizeStep27(bPendingFinalizeOnly);
	}

	/// <summary>
	/// Runs steps 28 to 32.
	/// </summary>
	internal static void RunFinalizeGroupG([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly)
	{
		RunFinalizeStep28(bPendingFinalizeOnly);
		RunFinalizeStep29(bPendingFinalizeOnly);
		RunFinalizeStep30(bPendingFinalizeOnly);
		RunFinalizeStep31(bPendingFinalizeOnly);
		RunFinalizeStep32(bPendingFinalizeOnly);
	}

	/// <summary>
	/// Runs groups A to G, which cover steps 1 to 32, and then steps 33 to 90 directly, so each of
	/// the ninety steps runs once in ascending order with the same flag.
	/// </summary>
	internal static void RunAllFinalizeGroups([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly)
	{
		RunFinalizeGroupA(bPendingFinalizeOnly);
		RunFinalizeGroupB(bPendingFinalizeOnly);
		RunFinalizeGroupC(bPendingFinalizeOnly);
		RunFinalizeGroupD(bPendingFinalizeOnly);
		RunFinalizeGroupE(bPendingFinalizeOnly);
		RunFinalizeGroupF(bPendingFinalizeOnly);
		RunFinalizeGroupG(bPendingFinalizeOnly);
		RunFinalizeStep33(bPendingFinalizeOnly);
		RunFinalizeStep34(bPendingFinalizeOnly);
		RunFinalizeStep35(bPendingFinalizeOnly);
		RunFinalizeStep36(bPendingFinalizeOnly);
		RunFinalizeStep37(bPendingFinalizeOnly);
		RunFinalizeStep38(bPendingFinalizeOnly);
		RunFinalizeStep39(bPendingFinalizeOnly);
		RunFinalizeStep40(bPendingFinalizeOnly);
		RunFinalizeStep41(bPendingFinalizeOnly);
		RunFinalizeStep42(bPendingFinalizeOnly);
		RunFinalizeStep43(bPendingFinalizeOnly);
		RunFinalizeStep44(bPendingFinalizeOnly);
		RunFinalizeStep45(bPendingFinalizeOnly);
		RunFinalizeStep46(bPendingFinalizeOnly);
		RunFinalizeStep47(bPendingFinalizeOnly);
		RunFinalizeStep48(bPendingFinalizeOnly);
		RunFinalizeStep49(bPendingFinalizeOnly);
		RunFinalizeStep50(bPendingFinalizeOnly);
		RunFinalizeStep51(bPendingFinalizeOnly);
		RunFinalizeStep52(bPendingFinalizeOnly);
		RunFinalizeStep53(bPendingFinalizeOnly);
		RunFinalizeStep54(bPendingFinalizeOnly);
		RunFinalizeStep55(bPendingFinalizeOnly);
		RunFinalizeStep56(bPendingFinalizeOnly);
		RunFinalizeStep57(bPendingFinalizeOnly);
		RunFinalizeStep58(bPendingFinalizeOnly);
		RunFinalizeStep59(bPendingFinalizeOnly);
		RunFinalizeStep60(bPendingFinalizeOnly);
		RunFinalizeStep61(bPendingFinalizeOnly);
		RunFinalizeStep62(bPendingFinalizeOnly);
		RunFinalizeStep63(bPendingFinalizeOnly);
		RunFinalizeStep64(bPendingFinalizeOnly);
		RunFinalizeStep65(bPendingFinalizeOnly);
		RunFinalizeStep66(bPendingFinalizeOnly);
		RunFinalizeStep67(bPendingFinalizeOnly);
		RunFinalizeStep68(bPendingFinalizeOnly);
		RunFinalizeStep69(bPendingFinalizeOnly);
		RunFinalizeStep70(bPendingFinalizeOnly);
		RunFinalizeStep71(bPendingFinalizeOnly);
		RunFinalizeStep72(bPendingFinalizeOnly);
		RunFinalizeStep73(bPendingFinalizeOnly);
		RunFinalizeStep74(bPendingFinalizeOnly);
		RunFinalizeStep75(bPendingFinalizeOnly);
		RunFinalizeStep76(bPendingFinalizeOnly);
		RunFinalizeStep77(bPendingFinalizeOnly);
		RunFinalizeStep78(bPendingFinalizeOnly);
		RunFinalizeStep79(bPendingFinalizeOnly);
		RunFinalizeStep80(bPendingFinalizeOnly);
		RunFinalizeStep81(bPendingFinalizeOnly);
		RunFinalizeStep82(bPendingFinalizeOnly);
		RunFinalizeStep83(bPendingFinalizeOnly);
		RunFinalizeStep84(bPendingFinalizeOnly);
		RunFinalizeStep85(bPendingFinalizeOnly);
		RunFinalizeStep86(bPendingFinalizeOnly);
		RunFinalizeStep87(bPendingFinalizeOnly);
		RunFinalizeStep88(bPendingFinalizeOnly);
		RunFinalizeStep89(bPendingFinalizeOnly);
		RunFinalizeStep90(bPendingFinalizeOnly);
	}

	/// <summary>
	/// Makes a new managed PageSetup on every call around the native pointer and the one-byte bXApp
	/// flag.
	/// </summary>
	internal static unsafe ZENVANIX.PageSetup CreatePageSetup(PRILENOR.PageSetup* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		ZENVANIX.PageSetup d = null;
		d = new ZENVANIX.PageSetup(pObj, bXApp);
		ZENVANIX.PageSetup e = d;
		return e;
	}

	/// <summary>
	/// Returns true when the two set iterators hold different Block40Part60 node pointers.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSetIterNotEqual(NativeInterop.NarrowBlock60* d, NativeInterop.NarrowBlock60* _Right)
	{
		int i;
		if (!IsSetIterEqual(d, _Right))
		{
			i = 1;
		}
		else
		{
			i = 0;
		}
		bool e = i != 0;
		return e;
	}

	/// <summary>
	/// Moves the set iterator in place to its in-order successor through NormalizeSetIterBase.
	/// </summary>
	internal static unsafe NativeInterop.NarrowBlock60* NormalizeSetIter(NativeInterop.NarrowBlock60* d)
	{
		NormalizeSetIterBase((NativeInterop.EightByteRecord44*)(d));
		NativeInterop.NarrowBlock60* e = d;
		return e;
	}

	/// <summary>
	/// Returns the address of the value field of the set iterator's current node.
	/// </summary>
	internal static unsafe SetLink** GetSetIterLinkRoot(NativeInterop.NarrowBlock60* d)
	{
		SetLink** e = GetSetNodeValuePtr(((NativeInterop.Block40Part60**)(d))[0UL]);
		return e;
	}

	/// <summary>
	/// Resets the set the same way ResetMapTree resets the map: erase from the root first, then
	/// point the root, leftmost and rightmost links at the head and set the count to zero.
	/// </summary>
	internal static unsafe void ResetSetTree(NativeInterop.SetTree* d)
	{
		EraseSetSubtree(d, GetSetRootLink(d)[0UL]);
		GetSetRootLink(d)[0UL] = GetSetTreeHeadLink((NativeInterop.WideBlock42*)(d))[0UL];
		GetSetLeftLink(d)[0UL] = GetSetTreeHeadLink((NativeInterop.WideBlock42*)(d))[0UL];
		GetSetRightLink(d)[0UL] = GetSetTreeHeadLink((NativeInterop.WideBlock42*)(d))[0UL];
		GetSetTreeCountLink((NativeInterop.WideBlock42*)(d))[0UL] = 0L;
	}

	/// <summary>
	/// Reads the set's element count and reinterprets it as unsigned.
	/// </summary>
	internal static unsafe ulong GetSetSize(NativeInterop.SetTree* d)
	{
		ulong e = (ulong)(GetSetTreeCountPtr((NativeInterop.WideBlock42*)(d))[0UL]);
		return e;
	}

	/// <summary>
	/// Points the set iterator at the head node, the past-the-end position for the step routines.
	/// </summary>
	internal static unsafe NativeInterop.NarrowBlock60* SetLowerBoundIter(NativeInterop.SetTree* d, NativeInterop.NarrowBlock60* e)
	{
		InitSetIterFromNode(e, GetSetTreeHeadLink((NativeInterop.WideBlock42*)(d))[0UL], GetSetTreeList((NativeInterop.WideBlock42*)(d)));
		NativeInterop.NarrowBlock60* i = e;
		return i;
	}

	/// <summary>
	/// Points the set iterator at the leftmost node, or at the head when the set is empty.
	/// </summary>
	internal static unsafe NativeInterop.NarrowBlock60* SetUpperBoundIter(NativeInterop.SetTree* d, NativeInterop.NarrowBlock60* e)
	{
		InitSetIterFromNode(e, GetSetLeftLink(d)[0UL], GetSetTreeList((NativeInterop.WideBlock42*)(d)));
		NativeInterop.NarrowBlock60* i = e;
		return i;
	}

	/// <summary>
	/// This method and GetPageSetupViewsBase both read the first word of a SetLink as a native
	/// PageSetup pointer.
	/// </summary>
	internal static unsafe PRILENOR.PageSetup* GetPageSetupViewsPtr(SetLink* d)
	{
		PRILENOR.PageSetup* e = ((PRILENOR.PageSetup**)(d))[0UL];
		return e;
	}

	internal static unsafe PRILENOR.PageSetup* GetPageSetupViewsBase(SetLink* d)
	{
		PRILENOR.PageSetup* e = ((PRILENOR.PageSetup**)(d))[0UL];
		return e;
	}

	/// <summary>
	/// Calls ReleasePageSetupTarget while the slot still holds the pointer, and only then clears
	/// the slot.
	/// </summary>
	internal static unsafe void ReleasePageSetup(SetLink* d)
	{
		ReleasePageSetupTarget(d);
		((PRILENOR.PageSetup**)(d))[0UL] = null;
	}

	/// <summary>
	/// A null IP is ignored, so the old pointer stays in the slot.
	/// </summary>
	internal static unsafe void AssignPageSetup(SetLink* d, PRILENOR.PageSetup* IP)
	{
		if (IP != null)
		{
			((PRILENOR.PageSetup**)(d))[0UL] = IP;
		}
	}

	/// <summary>
	/// Has an empty body.
	/// </summary>
	internal static unsafe void ClearPageSetup(SetLink* d)
	{
	}

	internal static unsafe NativeInterop.Block40Part60* GetSetIterNode(NativeInterop.EightByteRecord44* d)
	{
		NativeInterop.Block40Part60* e = ((NativeInterop.Block40Part60**)(d))[0UL];
		return e;
	}

	/// <summary>
	/// Steps a set iterator to its successor using the same three cases as NormalizeIterBase: stay
	/// on the head, go to the smallest node of the right subtree, or climb past right-child links.
	/// Climbing from the largest node ends on the head.
	/// </summary>
	internal static unsafe NativeInterop.EightByteRecord44* NormalizeSetIterBase(NativeInterop.EightByteRecord44* d)
	{
		NativeInterop.Block40Part60* e;
		if (GetSetNodeNilFlagRaw(((NativeInterop.Block40Part60**)(d))[0UL])[0UL] != 0)
		{
		}
		else if (GetSetNodeNilFlagRaw(GetSetNodeRightLinkRaw(((NativeInterop.Block40Part60**)(d))[0UL])[0UL])[0UL] == 0)
		{
			((NativeInterop.Block40Part60**)(d))[0UL] = FindSetMinNode(GetSetNodeRightLinkRaw(((NativeInterop.Block40Part60**)(d))[0UL])[0UL]);
		}
		else
		{
			while (true)
			{
				e = GetSetNodeParentLinkRaw(((NativeInterop.Block40Part60**)(d))[0UL])[0UL];
				// Breaks on the head or on a left-child link; at that point e is the successor.
				if (GetSetNodeNilFlagRaw(e)[0UL] != 0 || ((NativeInterop.Block40Part60**)(d))[0UL] != GetSetNodeRightLinkRaw(e)[0UL])
				{
					break;
				}
				((NativeInterop.Block40Part60**)(d))[0UL] = e;
			}
			((NativeInterop.Block40Part60**)(d))[0UL] = e;
		}
		NativeInterop.EightByteRecord44* i = d;
		return i;
	}

	/// <summary>
	/// Set iterators are equal exactly when they hold the same node pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsSetIterEqual(NativeInterop.NarrowBlock60* d, NativeInterop.NarrowBlock60* _Right)
	{
		int i;
		if (((NativeInterop.Block40Part60**)(d))[0UL] == ((NativeInterop.Block40Part60**)(_Right))[0UL])
		{
			i = 1;
		}
		else
		{
			i = 0;
		}
		bool e = i != 0;
		return e;
	}

	/// <summary>
	/// Stores the node and the container in the set iterator and returns it.
	/// </summary>
	internal static unsafe NativeInterop.NarrowBlock60* InitSetIterFromNode(NativeInterop.NarrowBlock60* d, NativeInterop.Block40Part60* _Pnode, NativeInterop.SixteenByteRecord60* _Plist)
	{
		SetSetIterNodeList((NativeInterop.EightByteRecord44*)(d), _Pnode, _Plist);
		return d;
	}

	/// <summary>
	/// The set's head node pointer is the first word of the set object, read through the list view.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part60** GetSetTreeHeadLink(NativeInterop.WideBlock42* d)
	{
		NativeInterop.Block40Part60** e = (NativeInterop.Block40Part60**)(GetSetTreeList(d));
		return e;
	}

	internal static unsafe NativeInterop.SixteenByteRecord60* GetSetTreeList(NativeInterop.WideBlock42* d)
	{
		NativeInterop.SixteenByteRecord60* e = CastToSetList(CastToSetTreeImpl((NativeInterop.NativeBlock122*)(d)));
		return e;
	}

	/// <summary>
	/// The set's comparator view is its base address reinterpreted, typed here as SetNodeRaw.
	/// </summary>
	internal static unsafe NativeInterop.SetNodeRaw* GetSetTreeCompare(NativeInterop.WideBlock42* d)
	{
		NativeInterop.SetNodeRaw* e = CastToSetCompare((NativeInterop.NativeBlock122*)(d));
		return e;
	}

	/// <summary>
	/// Frees only the set's head node and its link slots.
	/// </summary>
	internal static unsafe void ClearSetTreeHead(NativeInterop.WideBlock42* d)
	{
		EraseSetNodeRecursive(d, GetSetTreeHeadLink(d)[0UL]);
	}

	/// <summary>
	/// Returns the address of a set node's key, passed unchanged through GetSetKeyPtr.
	/// </summary>
	internal static unsafe SetLink** GetSetNodeKeyLink(NativeInterop.SetTree* d, NativeInterop.Block40Part60* _Pnode)
	{
		SetLink** e = GetSetKeyPtr(d, GetSetNodeKeyPtr(_Pnode));
		return e;
	}

	/// <summary>
	/// Returns the slot holding the set's root, kept in the head's parent link.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part60** GetSetRootLink(NativeInterop.SetTree* d)
	{
		NativeInterop.Block40Part60** e = GetSetNodeParentLink(GetSetTreeHeadNodeLink((NativeInterop.WideBlock42*)(d))[0UL]);
		return e;
	}

	/// <summary>
	/// Returns the slot for the set's rightmost node, the head's right link.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part60** GetSetRightLink(NativeInterop.SetTree* d)
	{
		NativeInterop.Block40Part60** e = GetSetNodeRightLink(GetSetTreeHeadNodeLink((NativeInterop.WideBlock42*)(d))[0UL]);
		return e;
	}

	/// <summary>
	/// Returns the slot for the set's leftmost node, the head's left link.
	/// </summary>
	internal static unsafe NativeInterop.Block40Part60** GetSetLeftLink(NativeInterop.SetTree* d)
	{
		NativeInterop.Block40Part60** e = GetSetNodeLeftLink(GetSetTreeHeadNodeLink((NativeInterop.WideBlock42*)(d))[0UL]);
		return e;
	}

	/// <summary>
	/// Erases the set the same way EraseSubtree erases the map: recurse right, loop left, read the
	/// left child before freeing the node, and release the key slot before the node; a node with
	/// its nil flag set ends the walk.
	/// </summary>
	internal static unsafe void EraseSetSubtree(NativeInterop.SetTree* d, NativeInterop.Block40Part60* _Rootnode)
	{
		NativeInterop.Block40Part60* e = _Rootnode;
		while (GetSetNodeNilFlag(e)[0UL] == 0)
		{
			EraseSetSubtree(d, GetSetNodeRightLink(e)[0UL]);
			e = GetSetNodeLeftLink(e)[0UL];
			FreeSetKeyLink(GetSetTreeAlloc((NativeInterop.WideBlock42*)(d)), PassSetKeyLink(GetSetNodeKeyPtr(_Rootnode)));
			FreeSetNodes(GetSetTreeAlloc((NativeInterop.WideBlock42*)(d)), _Rootnode, 1UL);
			_Rootnode = e;
		}
	}
}
