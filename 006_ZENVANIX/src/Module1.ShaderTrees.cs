/*
 * Supports three ordered binary trees that each use a nil head node: one over Block40Part70 nodes
 * holding KeyEntry values, ShaderMapTree over Block40Part36 nodes holding ShaderRef values, and
 * MapBase5 over Block40Part74 nodes holding KeyRef values. It also has three factories that wrap
 * native shader pointers in managed GXLWSHADERS objects. In each tree the comparer, allocator and
 * node list are reached by casting the tree's own address. The head's parent, left and right slots
 * hold the root, leftmost and rightmost nodes. Iterators are one node pointer wide, compare by
 * that pointer, and step in order using each node's nil flag. Node storage comes and goes in
 * 40-byte units, while the per-slot hooks either copy 8 bytes or do nothing.
 */
using System.Runtime.InteropServices;
using NativeInterop;

internal partial class Module1
{
	/// <summary>
	/// Returns the slot pointer unchanged; DetachNodeChildren routes each link slot through it
	/// before passing the slot to InsertNodeHead.
	/// </summary>
	internal unsafe static Block40Part70** PassNodePointer(Block40Part70** _Val)
	{
		Block40Part70** ret = _Val;
		return ret;
	}
	/// <summary>
	/// Forwards to DeallocateNodePointer and on to FreeNodeStorage, which has an empty body, so the
	/// slot and the tree are left exactly as they were.
	/// </summary>
	internal unsafe static void InsertNodeHead(KeyNodeAllocator* self, Block40Part70** _Ptr)
	{
		DeallocateNodePointer((KeyAllocatorCore*)self, _Ptr);
	}
	/// <summary>
	/// The comparer argument only goes through PassValueRef and is not stored, because
	/// CastToValueRef reads the comparer back from this same address. The zero tag is dereferenced
	/// through IdentityZeroTag and handed to InitializeTreeBase.
	/// </summary>
	internal unsafe static NativeBlock132* ConstructValueHandle(NativeBlock132* self, _One_then_variadic_args_t oneTag, KeyComparer* _Val1, _Zero_then_variadic_args_t* zeroTag)
	{
		PassValueRef(_Val1);
		InitializeTreeBase((NativeBlock042*)self, *IdentityZeroTag(zeroTag));
		return self;
	}
	/// <summary>
	/// Copies one node pointer from source into the slot at _Ptr through AllocateNodeCopy and then
	/// AllocateNodeWithValue; the pass-through calls on the way do not alter either pointer.
	/// </summary>
	internal unsafe static void InsertNodeCopy(KeyNodeAllocator* self, Block40Part70** _Ptr, Block40Part70** source)
	{
		AllocateNodeCopy((KeyAllocatorCore*)self, _Ptr, PassNodePointerCopy(source));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompareKeys(KeyTree* self, KeyEntry** _Left, KeyEntry** _Right)
	{
		bool ret = IsKeyEntryLess(GetTreeValueRef((WideBlock52*)self), _Left, _Right);
		return ret;
	}
	internal unsafe static KeyComparer* GetTreeValueRef(WideBlock52* self)
	{
		KeyComparer* ret = CastToValueRef((NativeBlock132*)self);
		return ret;
	}
	/// <summary>
	/// The comparer sits at offset 0 of the tree, so this is a plain cast with no offset.
	/// </summary>
	internal unsafe static KeyComparer* CastToValueRef(NativeBlock132* self)
	{
		KeyComparer* _Ptr = ((KeyComparer*)self);
		return _Ptr;
	}
	internal unsafe static void DeallocateKeyPointer(KeyAllocatorCore* _Al, KeyEntry** _Ptr)
	{
		FreeKeyStorage(_Al, _Ptr);
	}
	/// <summary>
	/// Both deallocate helpers end in empty methods (FreeKeyStorage and FreeNodeStorage), so
	/// neither the slot nor its pointee changes.
	/// </summary>
	internal unsafe static void DeallocateNodePointer(KeyAllocatorCore* _Al, Block40Part70** _Ptr)
	{
		FreeNodeStorage(_Al, _Ptr);
	}
	internal unsafe static KeyComparer* PassValueRef(KeyComparer* _Arg)
	{
		KeyComparer* ret = _Arg;
		return ret;
	}
	/// <summary>
	/// The allocator step runs first, but ResetTreeHandle only passes the allocator through
	/// PassAllocator, so the real setup happens in InitializeKeyTreeValue on the same address. The
	/// tag is not read.
	/// </summary>
	internal unsafe static NativeBlock042* InitializeTreeBase(NativeBlock042* self, _Zero_then_variadic_args_t tag)
	{
		ResetTreeHandle((KeyNodeAllocator*)self);
		InitializeKeyTreeValue((KeyTreeValue*)self);
		return self;
	}
	internal unsafe static Block40Part70** PassNodePointerCopy(Block40Part70** _Arg)
	{
		Block40Part70** ret = _Arg;
		return ret;
	}
	internal unsafe static void AllocateNodeCopy(KeyAllocatorCore* _Al, Block40Part70** _Ptr, Block40Part70** source)
	{
		AllocateNodeWithValue(_Al, _Ptr, PassNodePointerCopy(source));
	}
	/// <summary>
	/// Steps the record with AdvanceCursorToNext and returns the same pointer so the call can be
	/// chained.
	/// </summary>
	internal unsafe static Block8Part08* AdvanceNodeLink(Block8Part08* self)
	{
		AdvanceCursorToNext((EightByteRecord54*)self);
		Block8Part08* ret = self;
		return ret;
	}
	internal unsafe static KeyNodeAllocator* ResetTreeHandle(KeyNodeAllocator* self)
	{
		PassAllocator((KeyAllocatorCore*)self);
		return self;
	}
	/// <summary>
	/// Has an empty body, so the tree is left unchanged whatever tag is passed.
	/// </summary>
	internal unsafe static void InitializeComparer(KeyTree* self, NilTag tag)
	{
	}
	/// <summary>
	/// Follows the same steps as AdvanceIterNodeBackward, for Block40Part70 nodes. From a nil node
	/// it takes that node's right link. If the left subtree is non-nil, it moves to
	/// FindKeyNodeRightmost of that subtree. Otherwise it climbs while the current node is its
	/// parent's left child and then moves to the parent where the climb stopped.
	/// </summary>
	internal unsafe static EightByteRecord54* AdvanceCursorToNext(EightByteRecord54* self)
	{
		Block40Part70* _Pnode;
		if (*GetKeyNodeNilFlag(*(Block40Part70**)self) != 0)
		{
			*(Block40Part70**)self = *GetKeyNodeRightChildPtr(*(Block40Part70**)self);
		}
		else if (*GetKeyNodeNilFlag(*GetKeyNodeLeftChildPtr(*(Block40Part70**)self)) == 0)
		{
			*(Block40Part70**)self = FindKeyNodeRightmost(*GetKeyNodeLeftChildPtr(*(Block40Part70**)self));
		}
		else
		{
			while (true)
			{
				// Each pass reads the parent of the current node. The climb goes on only while
				// that parent is non-nil and the current node is its left child.
				_Pnode = *GetKeyNodeParentPtr(*(Block40Part70**)self);
				if (*GetKeyNodeNilFlag(_Pnode) != 0 || *(Block40Part70**)self != *GetKeyNodeLeftChildPtr(_Pnode))
				{
					break;
				}
				*(Block40Part70**)self = _Pnode;
			}
			if (*GetKeyNodeNilFlag(*(Block40Part70**)self) == 0)
			{
				*(Block40Part70**)self = _Pnode;
			}
		}
		EightByteRecord54* ret = self;
		return ret;
	}
	internal unsafe static KeyAllocatorCore* PassAllocator(KeyAllocatorCore* self)
	{
		return self;
	}
	internal unsafe static KeyEntry** PassKeyPointer(KeyEntry** _Arg)
	{
		KeyEntry** ret = _Arg;
		return ret;
	}
	internal unsafe static void FreeKeyStorage(KeyAllocatorCore* self, KeyEntry** _Ptr)
	{
	}
	internal unsafe static Block8Part08* PassNodeLink(Block8Part08* _Arg)
	{
		Block8Part08* ret = _Arg;
		return ret;
	}
	internal unsafe static void FreeNodeStorage(KeyAllocatorCore* self, Block40Part70** _Ptr)
	{
	}
	internal unsafe static void AllocateNodeWithValue(KeyAllocatorCore* self, Block40Part70** _Ptr, Block40Part70** source)
	{
		// Builds an 8-byte slot at _Ptr through PlacementNew. When the returned address is
		// non-null, it copies the raw node pointer from source into that slot; the node being
		// pointed at is not touched.
		Block40Part70** _Newptr = ((Block40Part70**)PlacementNew((ulong)8, (void*)_Ptr));
		if (_Newptr != null)
		{
			(*((long*)_Newptr)) = (*((long*)PassNodePointerCopy(source)));
		}
	}
	internal unsafe static ulong GetTreeMaxSize(KeyTree* self)
	{
		ulong ret;
		NilTag tag = default(NilTag);
		// A default NilTag is built here, and the allocator handle is found by two casts of the
		// tree's address; the tag is not read further down.
		ret = GetHandleMaxSize(GetWrapperHandle((WideBlock52*)self), tag);
		return ret;
	}
	internal unsafe static ulong GetHandleMaxSize(KeyNodeAllocator* self, NilTag tag)
	{
		ulong ret = GetAllocatorMaxSize((KeyAllocatorCore*)self);
		return ret;
	}
	internal unsafe static KeyNodeAllocator* GetWrapperHandle(WideBlock52* self)
	{
		KeyNodeAllocator* ret = CastToTreeHandle(CastToTreeBase((NativeBlock132*)self));
		return ret;
	}
	internal unsafe static KeyNodeAllocator* CastToTreeHandle(NativeBlock042* self)
	{
		KeyNodeAllocator* _Ptr = ((KeyNodeAllocator*)self);
		return _Ptr;
	}
	internal unsafe static ulong GetAllocatorMaxSize(KeyAllocatorCore* _Al)
	{
		ulong ret = ComputeMaxAllocSize(_Al);
		return ret;
	}
	internal unsafe static ulong ComputeMaxAllocSize(KeyAllocatorCore* self)
	{
		// Returns a fixed constant without reading the allocator, so every KeyTree reports the
		// same maximum.
		ulong ret = 461168601842738790L;
		return ret;
	}
	internal unsafe static Block40Part70* FindKeyNode(KeyTree* self, NilTag tag, KeyEntry** _Val)
	{
		// Hands the key pointer unchanged to BuildKeyNode and returns the node it gives back; the
		// tag is not read.
		Block40Part70* ret = BuildKeyNode((WideBlock52*)self, PassKeyPointer(_Val));
		return ret;
	}
	internal unsafe static Block8Part08* PassNodeLinkAlias(Block8Part08* _Arg)
	{
		Block8Part08* ret = _Arg;
		return ret;
	}
	internal unsafe static void DetachNodeChildren(WideBlock52* self, Block40Part70* _Pnode)
	{
		// Each of the three link slots goes to InsertNodeHead, whose chain ends in the empty
		// FreeNodeStorage, so the links are left as they are. Only FreeKeyNodes, with a count of
		// 1, hands the node's storage back.
		InsertNodeHead(GetTreeAllocator(self), PassNodePointer(GetKeyNodeParentSlot(_Pnode)));
		InsertNodeHead(GetTreeAllocator(self), PassNodePointer(GetKeyNodeRightSlot(_Pnode)));
		InsertNodeHead(GetTreeAllocator(self), PassNodePointer(GetKeyNodeLeftSlot(_Pnode)));
		FreeKeyNodes(GetTreeAllocator(self), _Pnode, (ulong)1);
	}
	internal unsafe static void InsertKeyCopy(KeyNodeAllocator* self, KeyEntry** _Ptr, KeyEntry** source)
	{
		AllocateKeyCopy((KeyAllocatorCore*)self, _Ptr, PassKeyPointer(source));
	}
	internal unsafe static void AllocateKeyCopy(KeyAllocatorCore* _Al, KeyEntry** _Ptr, KeyEntry** source)
	{
		AllocateKeyValue(_Al, _Ptr, PassKeyPointer(source));
	}
	internal unsafe static void AllocateKeyValue(KeyAllocatorCore* self, KeyEntry** _Ptr, KeyEntry** source)
	{
		// Same construct-and-copy step as AllocateNodeWithValue, here for key pointer slots; a
		// null result from PlacementNew leaves _Ptr untouched.
		KeyEntry** _Newptr = ((KeyEntry**)PlacementNew((ulong)8, (void*)_Ptr));
		if (_Newptr != null)
		{
			(*((long*)_Newptr)) = (*((long*)PassKeyPointer(source)));
		}
	}
	/// <summary>
	/// Wraps the native shader pointer and the bXApp flag in a new managed object. Each call
	/// creates a fresh wrapper, so two calls with the same pointer give two distinct objects.
	/// </summary>
	internal unsafe static GXLWSHADERS.Shader CreateShader(PRILENOR.IShader* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		GXLWSHADERS.Shader oRet = null;
		oRet = new GXLWSHADERS.Shader(pObj, bXApp);
		GXLWSHADERS.Shader ret = oRet;
		return ret;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsIteratorNotEqual(NarrowBlock36* self, NarrowBlock36* _Right)
	{
		bool result;
		// Negates AreIteratorsEqual, so two iterators differ exactly when the node pointers in
		// their first 8 bytes differ.
		if (!AreIteratorsEqual(self, _Right))
		{
			result = true;
		}
		else
		{
			result = false;
		}
		bool ret = result;
		return ret;
	}
	internal unsafe static NarrowBlock36* AdvanceIterator(NarrowBlock36* self)
	{
		AdvanceIterNode((EightByteRecord20*)self);
		NarrowBlock36* ret = self;
		return ret;
	}
	internal unsafe static ShaderRef** GetIteratorValueSlot(NarrowBlock36* self)
	{
		// Reads the node pointer at offset 0 of the iterator and returns that node's value slot.
		// On the end iterator the node is the head, so dereferencing end reads from the head node.
		ShaderRef** ret = GetNodeValuePtr(*(Block40Part36**)self);
		return ret;
	}
	internal unsafe static void ResetMapTree(ShaderMapTree* self)
	{
		// Frees every node reachable from the root. The root is read through the head's parent
		// slot, so the head must still be live; the head itself is not freed here.
		DestroySubtree(self, *GetRootNodeSlot(self));
		*GetRootNodeSlot(self) = *GetHeadNodeSlot((WideBlock18*)self);
		*GetLeftmostNodeSlot(self) = *GetHeadNodeSlot((WideBlock18*)self);
		*GetRightmostNodeSlot(self) = *GetHeadNodeSlot((WideBlock18*)self);
		(*((long*)GetMapSizeSlot((WideBlock18*)self))) = 0L;
	}
	internal unsafe static ulong GetMapSize(ShaderMapTree* self)
	{
		// The count is stored as a signed 64-bit value and returned reinterpreted as unsigned,
		// with no range check.
		ulong ret = ((ulong)(*((long*)GetMapSizeRef((WideBlock18*)self))));
		return ret;
	}
	/// <summary>
	/// Begin is built from the node in the head's left link. End is built from the head node,
	/// stored at offset 0 of the tree.
	/// </summary>
	internal unsafe static NarrowBlock36* GetBeginIterator(ShaderMapTree* self, NarrowBlock36* iterator)
	{
		InitializeIterator(iterator, *GetLeftmostNodeSlot(self), GetNodeListFromBase((WideBlock18*)self));
		NarrowBlock36* ret = iterator;
		return ret;
	}
	internal unsafe static NarrowBlock36* GetEndIterator(ShaderMapTree* self, NarrowBlock36* iterator)
	{
		// AreIteratorsEqual reads only the node pointer, so comparing an iterator to this one
		// checks whether it sits on the head.
		InitializeIterator(iterator, *GetHeadNodeSlot((WideBlock18*)self), GetNodeListFromBase((WideBlock18*)self));
		NarrowBlock36* ret = iterator;
		return ret;
	}
	internal unsafe static PRILENOR.IShader* GetShaderPointer(ShaderRef* self)
	{
		// Reads the IShader pointer held in the first 8 bytes of the ShaderRef. It only reads, and
		// leaves the slot as is; GetShaderPointerAlias does the same.
		PRILENOR.IShader* ret = *(PRILENOR.IShader**)self;
		return ret;
	}
	internal unsafe static PRILENOR.IShader* GetShaderPointerAlias(ShaderRef* self)
	{
		PRILENOR.IShader* _Ptr = *(PRILENOR.IShader**)self;
		return _Ptr;
	}
	internal unsafe static void ReleaseShaderSlot(ShaderRef* self)
	{
		// ReleaseShaderInterface runs while the slot still holds the pointer. The slot is zeroed
		// only afterwards, so later reads of it see a null pointer.
		ReleaseShaderInterface(self);
		(*((long*)self)) = 0L;
	}
	internal unsafe static void AssignShaderSlot(ShaderRef* self, PRILENOR.IShader* IP)
	{
		// A null IP leaves the previous pointer in the slot in place rather than clearing it.
		if (IP != null)
		{
			*(PRILENOR.IShader**)self = IP;
		}
	}
	internal unsafe static void NoOpShaderSlot(ShaderRef* self)
	{
	}
	internal unsafe static Block40Part36* GetIterNodePointer(EightByteRecord20* self)
	{
		Block40Part36* _Ptr = *(Block40Part36**)self;
		return _Ptr;
	}
	/// <summary>
	/// Moves to the in-order successor. Take a tree with root 10, left child 5 and right child 15.
	/// From 5 the right link is nil; the climb stops at once because 5 is 10's left child, and the
	/// iterator lands on 10. From 10 it goes to the minimum of 15's subtree, which is 15. From 15
	/// it climbs to 10, meets a nil parent above 10, and lands on that nil node, which is the end.
	/// </summary>
	internal unsafe static EightByteRecord20* AdvanceIterNode(EightByteRecord20* self)
	{
		Block40Part36* _Pnode;
		// A nil current node (the head, used as end) is left where it is, so advancing end stays
		// at end.
		if (*GetNodeNilFlagPtr(*(Block40Part36**)self) == 0)
		{
			// With a non-nil right subtree, the next node is that subtree's minimum, which
			// FindMinimumNode finds by following left links at offset 0.
			if (*GetNodeNilFlagPtr(*GetRightChildPtr(*(Block40Part36**)self)) == 0)
			{
				*(Block40Part36**)self = FindMinimumNode(*GetRightChildPtr(*(Block40Part36**)self));
			}
			else
			{
				while (true)
				{
					// The climb continues only while the current node is its parent's right child.
					// It stops at the first parent reached from a left child, or at a nil parent.
					_Pnode = *GetParentPtr(*(Block40Part36**)self);
					if (*GetNodeNilFlagPtr(_Pnode) != 0 || *(Block40Part36**)self != *GetRightChildPtr(_Pnode))
					{
						break;
					}
					*(Block40Part36**)self = _Pnode;
				}
				*(Block40Part36**)self = _Pnode;
			}
		}
		EightByteRecord20* ret = self;
		return ret;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreIteratorsEqual(NarrowBlock36* self, NarrowBlock36* _Right)
	{
		bool result;
		// Only the node pointer in the first 8 bytes is compared; the list pointer given to
		// InitializeIterator plays no part.
		if ((*((long*)self)) == (*((long*)_Right)))
		{
			result = true;
		}
		else
		{
			result = false;
		}
		bool ret = result;
		return ret;
	}
	internal unsafe static NarrowBlock36* InitializeIterator(NarrowBlock36* self, Block40Part36* _Pnode, SixteenByteRecord36* _Plist)
	{
		InitializeIterNode((EightByteRecord20*)self, _Pnode, _Plist);
		return self;
	}
	/// <summary>
	/// GetHeadNodeSlot and GetHeadNodeSlotPointer both reach the tree pointer itself through casts
	/// alone. So the first 8 bytes of the tree hold the node whose slots serve as head, leftmost
	/// and rightmost.
	/// </summary>
	internal unsafe static Block40Part36** GetHeadNodeSlot(WideBlock18* self)
	{
		Block40Part36** ret = ((Block40Part36**)GetNodeListFromBase(self));
		return ret;
	}
	internal unsafe static SixteenByteRecord36* GetNodeListFromBase(WideBlock18* self)
	{
		SixteenByteRecord36* ret = GetNodeListBase(GetMapListBase((NativeBlock098*)self));
		return ret;
	}
	internal unsafe static ShaderKeyComparer* GetComparerFromBase(WideBlock18* self)
	{
		ShaderKeyComparer* ret = GetComparerBase((NativeBlock098*)self);
		return ret;
	}
	internal unsafe static void ClearMapBase(WideBlock18* self)
	{
		// Frees only the head node. Its three link slots go through empty destroy hooks, and its
		// 40 bytes go back through ReleaseNodeStorage. ResetMapTree reaches the root through the
		// head, so it has to run while the head still exists.
		DestroyNodeLinks(self, *GetHeadNodeSlot(self));
	}
	internal unsafe static ShaderRef** GetNodeValueSlot(ShaderMapTree* self, Block40Part36* _Pnode)
	{
		// GetValueHandle passes the slot through unchanged, so this is the node's own value slot
		// as GetNodeValuePtr locates it.
		ShaderRef** ret = GetValueHandle(self, GetNodeValueHandle(_Pnode));
		return ret;
	}
	internal unsafe static Block40Part36** GetRootNodeSlot(ShaderMapTree* self)
	{
		// The root is stored in the head's parent slot. GetRightmostNodeSlot and
		// GetLeftmostNodeSlot read the head's right slot and its left slot at offset 0.
		Block40Part36** ret = GetParentSlot(*GetHeadNodeSlotPointer((WideBlock18*)self));
		return ret;
	}
	internal unsafe static Block40Part36** GetRightmostNodeSlot(ShaderMapTree* self)
	{
		Block40Part36** ret = GetRightChildSlot(*GetHeadNodeSlotPointer((WideBlock18*)self));
		return ret;
	}
	internal unsafe static Block40Part36** GetLeftmostNodeSlot(ShaderMapTree* self)
	{
		Block40Part36** ret = GetLeftSlot(*GetHeadNodeSlotPointer((WideBlock18*)self));
		return ret;
	}
	/// <summary>
	/// Frees a subtree with recursion on one side and a loop on the other, so stack depth grows
	/// only with the links followed through GetRightChildSlot. The walk stops at the first nil node,
	/// and a nil root frees nothing.
	/// </summary>
	internal unsafe static void DestroySubtree(ShaderMapTree* self, Block40Part36* _Rootnode)
	{
		Block40Part36* node = _Rootnode;
		while (*GetNodeIsNil(node) == 0)
		{
			// The right subtree is freed by recursion before anything of this node is released.
			DestroySubtree(self, *GetRightChildSlot(node));
			// The left link is read before ReleaseNodeStorage returns the node's storage, because
			// the node's fields cannot be read after that.
			node = *GetLeftSlot(node);
			// The value destroy chain ends in NoOpValueDeallocate, an empty method, so this walk
			// does not release the ShaderRef held in each node; only the 40 bytes of node storage
			// are returned.
			DestroyValueSlot(GetAllocatorHandle((WideBlock18*)self), PassValueSlotHandle(GetNodeValueHandle(_Rootnode)));
			ReleaseNodeStorage(GetAllocatorHandle((WideBlock18*)self), _Rootnode, (ulong)1);
			_Rootnode = node;
		}
	}
	internal unsafe static MapInsertResult* InsertIntoMap(ShaderMapTree* self, MapInsertResult* result, ShaderRef** _Keyval)
	{
		// InsertUniqueValue fills the caller's result record, and this wrapper returns that same
		// pointer.
		InsertUniqueValue(self, result, _Keyval);
		MapInsertResult* ret = result;
		return ret;
	}
	internal unsafe static NarrowBlock36* FindIterator(ShaderMapTree* self, NarrowBlock36* iterator, ShaderRef** _Keyval)
	{
		// Uses LowerBoundNode, so a key that is absent lands the iterator on the first larger key,
		// or on the head (end) when no key is larger. Callers compare the key themselves to tell a
		// hit from a miss.
		InitializeIterator(iterator, LowerBoundNode(self, _Keyval), GetNodeListFromBase((WideBlock18*)self));
		NarrowBlock36* ret = iterator;
		return ret;
	}
	internal unsafe static ShaderMapTree* InitializeMapTree(ShaderMapTree* self, ShaderKeyComparer* _Parg)
	{
		InitializeMapBase((WideBlock18*)self, _Parg);
		return self;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsKeyLessThan(ShaderKeyComparer* self, ShaderRef** _Left, ShaderRef** _Right)
	{
		bool result;
		// Orders keys by the unsigned 64-bit value of the pointer held in each slot, so the order
		// follows memory addresses; the comparer itself is not read. Slots holding 0x1000 and
		// 0x2000 give true one way and false the other, and equal pointers give false both ways.
		if (((ulong)(*((long*)_Left))) < ((ulong)(*((long*)_Right))))
		{
			result = true;
		}
		else
		{
			result = false;
		}
		bool ret = result;
		return ret;
	}
	internal unsafe static EightByteRecord20* InitializeIterNode(EightByteRecord20* self, Block40Part36* _Pnode, SixteenByteRecord36* _Plist)
	{
		*(Block40Part36**)self = _Pnode;
		InitIteratorBase((_Iterator_base0*)self, (void*)_Plist);
		return self;
	}
	/// <summary>
	/// The map base, comparer and node list all start at the tree's own address, so these helpers
	/// are casts with no offset.
	/// </summary>
	internal unsafe static NativeBlock008* GetMapListBase(NativeBlock098* self)
	{
		NativeBlock008* ret = ((NativeBlock008*)self);
		return ret;
	}
	internal unsafe static ShaderKeyComparer* GetComparerBase(NativeBlock098* self)
	{
		ShaderKeyComparer* ret = ((ShaderKeyComparer*)self);
		return ret;
	}
	internal unsafe static SixteenByteRecord36* GetNodeListBase(NativeBlock008* self)
	{
		SixteenByteRecord36* ret = ((SixteenByteRecord36*)self);
		return ret;
	}
	internal unsafe static Block40Part36* FindMinimumNode(Block40Part36* _Pnode)
	{
		// Follows left links at offset 0 until the next one is nil; a node whose left link is
		// already nil is returned unchanged.
		while (*GetNodeNilFlagPtr(*GetLeftPointer(_Pnode)) == 0)
		{
			_Pnode = *GetLeftPointer(_Pnode);
		}
		Block40Part36* ret = _Pnode;
		return ret;
	}
	internal unsafe static void ReleaseNodeStorage(NodeAllocator* self, Block40Part36* _Ptr, ulong _Count)
	{
		DeallocateNodes(((NodeAllocatorCore*)self), _Ptr, _Count);
	}
	internal unsafe static Block40Part36** GetHeadNodeSlotPointer(WideBlock18* self)
	{
		Block40Part36** ret = ((Block40Part36**)GetNodeListHandle(self));
		return ret;
	}
	internal unsafe static SixteenByteRecord36* GetNodeListHandle(WideBlock18* self)
	{
		SixteenByteRecord36* ret = CastToNodeList(CastToMapBase((NativeBlock098*)self));
		return ret;
	}
	internal unsafe static NodeAllocator* GetAllocatorHandle(WideBlock18* self)
	{
		NodeAllocator* ret = CastToAllocatorBase(GetMapListBase((NativeBlock098*)self));
		return ret;
	}
	internal unsafe static void DestroyNodeLinks(WideBlock18* self, Block40Part36* _Pnode)
	{
		DestroyNodeSlot(GetAllocatorHandle(self), PassNodeSlot(GetLeftSlot(_Pnode)));
		DestroyNodeSlot(GetAllocatorHandle(self), PassNodeSlot(GetParentSlot(_Pnode)));
		DestroyNodeSlot(GetAllocatorHandle(self), PassNodeSlot(GetRightChildSlot(_Pnode)));
		ReleaseNodeStorage(GetAllocatorHandle(self), _Pnode, (ulong)1);
	}
	internal unsafe static ShaderRef** GetNodeValueHandle(Block40Part36* _Pnode)
	{
		ShaderRef** ret = GetNodeValuePtr(_Pnode);
		return ret;
	}
	internal unsafe static Block40Part36** GetRightChildSlot(Block40Part36* _Pnode)
	{
		Block40Part36** ret = GetRightChildPtr(_Pnode);
		return ret;
	}
	internal unsafe static Block40Part36** GetParentSlot(Block40Part36* _Pnode)
	{
		Block40Part36** ret = GetParentPtr(_Pnode);
		return ret;
	}
	internal unsafe static Block40Part36** GetLeftSlot(Block40Part36* _Pnode)
	{
		Block40Part36** ret = GetLeftPointer(_Pnode);
		return ret;
	}
	internal unsafe static sbyte* GetNodeIsNil(Block40Part36* _Pnode)
	{
		sbyte* ret = GetNodeNilFlagPtr(_Pnode);
		return ret;
	}
	internal unsafe static ShaderRef** GetValueHandle(ShaderMapTree* self, ShaderRef** _Val)
	{
		ShaderRef** ret = PassValueSlotPointer(_Val);
		return ret;
	}
	internal unsafe static NativeBlock008* CastToMapBase(NativeBlock098* self)
	{
		NativeBlock008* ret = ((NativeBlock008*)self);
		return ret;
	}
	internal unsafe static SixteenByteRecord36* CastToNodeList(NativeBlock008* self)
	{
		SixteenByteRecord36* ret = ((SixteenByteRecord36*)self);
		return ret;
	}
	internal unsafe static NodeAllocator* CastToAllocatorBase(NativeBlock008* self)
	{
		NodeAllocator* ret = ((NodeAllocator*)self);
		return ret;
	}
	internal unsafe static Block40Part36** GetLeftPointer(Block40Part36* _Pnode)
	{
		Block40Part36** ret = ((Block40Part36**)_Pnode);
		return ret;
	}
	internal unsafe static void DeallocateNodes(NodeAllocatorCore* self, Block40Part36* _Ptr, ulong _Count)
	{
		// Returns _Count nodes of 40 bytes each through DeallocateRaw, so a count of 1 frees 40
		// bytes.
		DeallocateRaw(((void*)_Ptr), _Count, (ulong)40);
	}
	/// <summary>
	/// Stores the node that BuildHeadNode returns into the tree's first 8 bytes, making it the head
	/// that every slot accessor here reads from.
	/// </summary>
	internal unsafe static void SetRootToHead(WideBlock18* self)
	{
		*GetHeadNodeSlot(self) = BuildHeadNode(self);
	}
	internal unsafe static Block40Part36* FindNodeMinimum(Block40Part36* _Pnode)
	{
		Block40Part36* ret = FindMinimumNode(_Pnode);
		return ret;
	}
	internal unsafe static Block40Part36* FindNodeMaximum(Block40Part36* _Pnode)
	{
		Block40Part36* ret = FindRightmostNode(_Pnode);
		return ret;
	}
	internal unsafe static sbyte* GetNodeColorPointer(Block40Part36* _Pnode)
	{
		sbyte* ret = GetNodeColorFlagAlias(_Pnode);
		return ret;
	}
	internal unsafe static ShaderRef** PassValueSlotPointer(ShaderRef** _Val)
	{
		ShaderRef** ret = _Val;
		return ret;
	}
	internal unsafe static Block40Part36* FindRightmostNode(Block40Part36* _Pnode)
	{
		// Mirrors FindMinimumNode, following right links through GetRightChildPtr until the next
		// one is nil.
		while (*GetNodeNilFlagPtr(*GetRightChildPtr(_Pnode)) == 0)
		{
			_Pnode = *GetRightChildPtr(_Pnode);
		}
		Block40Part36* ret = _Pnode;
		return ret;
	}
	internal unsafe static Block40Part36* AllocateNodes(NodeAllocator* self, ulong _Count)
	{
		Block40Part36* ret = AllocateNodeBlock(((NodeAllocatorCore*)self), _Count);
		return ret;
	}
	internal unsafe static Block40Part36* AllocateNodeBlock(NodeAllocatorCore* self, ulong _Count)
	{
		// Asks AllocateRaw for _Count elements of 40 bytes and casts the returned pointer to the
		// node type as is.
		Block40Part36* _Ptr = ((Block40Part36*)AllocateRaw(_Count, (ulong)40, true));
		return _Ptr;
	}
	internal unsafe static MapRange* EqualRangeMap(ShaderMapTree* self, MapRange* range, ShaderRef** _Val)
	{
		NilTag tag = default(NilTag);
		// Passes false and a default tag to EqualRangeCore, which fills the caller's range record.
		EqualRangeCore(self, range, false, _Val, tag);
		MapRange* ret = range;
		return ret;
	}
	internal unsafe static ShaderRef** PassValueSlotHandle(ShaderRef** _Val)
	{
		ShaderRef** _Ptr = ((ShaderRef**)_Val);
		return _Ptr;
	}
	internal unsafe static void DestroyValueSlot(NodeAllocator* _Al, ShaderRef** _Ptr)
	{
		DestroyValueSlotAlias(((NodeAllocatorCore*)_Al), _Ptr);
	}
	/// <summary>
	/// Starts at the root, with the head as the provisional bound. Take root 10, left 5 and right
	/// 15. For key 12, 10 is less, so the walk moves right to 15; 15 is not less, so 15 becomes the
	/// bound and the walk goes left into nil, giving 15. For key 20 every step goes right and the
	/// result stays the head.
	/// </summary>
	internal unsafe static Block40Part36* LowerBoundNode(ShaderMapTree* self, ShaderRef** _Keyval)
	{
		Block40Part36* _Pnode = *GetRootNodeSlot(self);
		Block40Part36* _Pbound = *GetHeadNodeSlotPointer((WideBlock18*)self);
		while (*GetNodeIsNil(_Pnode) == 0)
		{
			// The node's key is the left operand, so a node whose key equals the search key takes
			// the else branch and becomes the bound. This is why the result is the first node not
			// less than the key.
			if (IsMapKeyLess(self, GetNodeValueSlot(self, _Pnode), _Keyval))
			{
				_Pnode = *GetRightChildSlot(_Pnode);
			}
			else
			{
				_Pbound = _Pnode;
				_Pnode = *GetLeftSlot(_Pnode);
			}
		}
		Block40Part36* ret = _Pbound;
		return ret;
	}
	internal unsafe static Block40Part36** PassNodeSlot(Block40Part36** _Val)
	{
		Block40Part36** _Ptr = ((Block40Part36**)_Val);
		return _Ptr;
	}
	internal unsafe static void DestroyNodeSlot(NodeAllocator* _Al, Block40Part36** _Ptr)
	{
		DestroyNodeSlotAlias(((NodeAllocatorCore*)_Al), _Ptr);
	}
	internal unsafe static NativeBlock098* ConstructMapBase(NativeBlock098* self, _One_then_variadic_args_t oneTag, ShaderKeyComparer* _Val1, _Zero_then_variadic_args_t* zeroTag)
	{
		// The comparer is passed through and not stored, because GetComparerHandle later reads it
		// as a cast of this same address.
		PassComparer(_Val1);
		InitializeNodeList((NativeBlock008*)self, *IdentityZeroTag(zeroTag));
		return self;
	}
	internal unsafe static void InsertNodeSlotCopy(NodeAllocator* self, Block40Part36** _Ptr, Block40Part36** source)
	{
		AllocateNodeSlotCopy(((NodeAllocatorCore*)self), _Ptr, PassNodeSlotCopy(source));
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsMapKeyLess(ShaderMapTree* self, ShaderRef** _Left, ShaderRef** _Right)
	{
		bool ret = IsKeyLessThan(GetComparerHandle((WideBlock18*)self), _Left, _Right);
		return ret;
	}
	internal unsafe static ShaderKeyComparer* GetComparerHandle(WideBlock18* self)
	{
		ShaderKeyComparer* ret = CastToComparer((NativeBlock098*)self);
		return ret;
	}
	internal unsafe static ShaderKeyComparer* CastToComparer(NativeBlock098* self)
	{
		ShaderKeyComparer* _Ptr = ((ShaderKeyComparer*)self);
		return _Ptr;
	}
	/// <summary>
	/// This hook and DestroyNodeSlotAlias below both end in empty methods, so destroying a value or
	/// link slot leaves its contents untouched.
	/// </summary>
	internal unsafe static void DestroyValueSlotAlias(NodeAllocatorCore* _Al, ShaderRef** _Ptr)
	{
		NoOpValueDeallocate(_Al, _Ptr);
	}
	internal unsafe static void DestroyNodeSlotAlias(NodeAllocatorCore* _Al, Block40Part36** _Ptr)
	{
		NoOpNodeDeallocate(_Al, _Ptr);
	}
	internal unsafe static ShaderKeyComparer* PassComparer(ShaderKeyComparer* _Arg)
	{
		ShaderKeyComparer* ret = _Arg;
		return ret;
	}
	internal unsafe static NativeBlock008* InitializeNodeList(NativeBlock008* self, _Zero_then_variadic_args_t tag)
	{
		// The allocator step only passes the address through PassNodeAllocator; the node list is
		// then set up by InitializeNodeListCore on the same address.
		InitializeAllocatorBase((NodeAllocator*)self);
		InitializeNodeListCore((SixteenByteRecord36*)self);
		return self;
	}
	internal unsafe static Block40Part36** PassNodeSlotCopy(Block40Part36** _Arg)
	{
		Block40Part36** ret = _Arg;
		return ret;
	}
	internal unsafe static void AllocateNodeSlotCopy(NodeAllocatorCore* _Al, Block40Part36** _Ptr, Block40Part36** source)
	{
		AllocateNodeSlot(_Al, _Ptr, PassNodeSlotCopy(source));
	}
	/// <summary>
	/// Moves the iterator one node back through AdvanceIterNodeBackward, and returns it for
	/// chaining.
	/// </summary>
	internal unsafe static NarrowBlock36* ResetIterator(NarrowBlock36* self)
	{
		AdvanceIterNodeBackward((EightByteRecord20*)self);
		NarrowBlock36* ret = self;
		return ret;
	}
	internal unsafe static NodeAllocator* InitializeAllocatorBase(NodeAllocator* self)
	{
		PassNodeAllocator((NodeAllocatorCore*)self);
		return self;
	}
	internal unsafe static void NoOpMapTree(ShaderMapTree* self, NilTag tag)
	{
	}
	/// <summary>
	/// Moves to the in-order predecessor. In the tree 10, 5, 15, stepping back from end (the head)
	/// takes the head's right link, the rightmost node 15. From 15 the left link is nil, and the
	/// climb stops at once because 15 is 10's right child, landing on 10. From 10 it goes to the
	/// rightmost node of 5's subtree, which is 5.
	/// </summary>
	internal unsafe static EightByteRecord20* AdvanceIterNodeBackward(EightByteRecord20* self)
	{
		Block40Part36* _Pnode;
		// The head's right slot is the rightmost slot (see GetRightmostNodeSlot), so stepping back
		// from end reaches the last element.
		if (*GetNodeNilFlagPtr(*(Block40Part36**)self) != 0)
		{
			*(Block40Part36**)self = *GetRightChildPtr(*(Block40Part36**)self);
		}
		else if (*GetNodeNilFlagPtr(*GetLeftPointer(*(Block40Part36**)self)) == 0)
		{
			*(Block40Part36**)self = FindRightmostNode(*GetLeftPointer(*(Block40Part36**)self));
		}
		else
		{
			while (true)
			{
				// Climbs while the current node is its parent's left child, and stops at a nil
				// parent.
				_Pnode = *GetParentPtr(*(Block40Part36**)self);
				if (*GetNodeNilFlagPtr(_Pnode) != 0 || *(Block40Part36**)self != *GetLeftPointer(_Pnode))
				{
					break;
				}
				*(Block40Part36**)self = _Pnode;
			}
			if (*GetNodeNilFlagPtr(*(Block40Part36**)self) == 0)
			{
				*(Block40Part36**)self = _Pnode;
			}
		}
		EightByteRecord20* ret = self;
		return ret;
	}
	internal unsafe static NodeAllocatorCore* PassNodeAllocator(NodeAllocatorCore* self)
	{
		return self;
	}
	internal unsafe static ShaderRef** PassValueSlotCopy(ShaderRef** _Arg)
	{
		ShaderRef** ret = _Arg;
		return ret;
	}
	internal unsafe static void NoOpValueDeallocate(NodeAllocatorCore* self, ShaderRef** _Ptr)
	{
	}
	internal unsafe static NarrowBlock36* PassIterator(NarrowBlock36* _Arg)
	{
		NarrowBlock36* ret = _Arg;
		return ret;
	}
	internal unsafe static void NoOpNodeDeallocate(NodeAllocatorCore* self, Block40Part36** _Ptr)
	{
	}
	internal unsafe static void AllocateNodeSlot(NodeAllocatorCore* self, Block40Part36** _Ptr, Block40Part36** source)
	{
		// Same 8-byte construct-and-copy step as AllocateNodeWithValue, here for Block40Part36
		// link slots.
		Block40Part36** _Newptr = ((Block40Part36**)PlacementNew((ulong)8, (void*)_Ptr));
		if (_Newptr != null)
		{
			(*((long*)_Newptr)) = (*((long*)PassNodeSlotCopy(source)));
		}
	}
	internal unsafe static ulong GetMapMaxSize(ShaderMapTree* self)
	{
		ulong ret;
		NilTag tag = default(NilTag);
		// The allocator is found by casting the tree's address, and the tag is a default NilTag
		// that is not read.
		ret = GetAllocatorHandleMaxSize(GetAllocatorBaseHandle((WideBlock18*)self), tag);
		return ret;
	}
	internal unsafe static ulong GetAllocatorHandleMaxSize(NodeAllocator* self, NilTag tag)
	{
		ulong ret = GetNodeAllocatorMaxSize(((NodeAllocatorCore*)self));
		return ret;
	}
	internal unsafe static NodeAllocator* GetAllocatorBaseHandle(WideBlock18* self)
	{
		NodeAllocator* ret = CastToAllocatorHandle(CastToMapBase((NativeBlock098*)self));
		return ret;
	}
	internal unsafe static NodeAllocator* CastToAllocatorHandle(NativeBlock008* self)
	{
		NodeAllocator* _Ptr = ((NodeAllocator*)self);
		return _Ptr;
	}
	internal unsafe static ulong GetNodeAllocatorMaxSize(NodeAllocatorCore* _Al)
	{
		ulong ret = ComputeNodeMaxSize(_Al);
		return ret;
	}
	internal unsafe static ulong ComputeNodeMaxSize(NodeAllocatorCore* self)
	{
		// Returns a fixed constant without reading the allocator, so every ShaderMapTree reports
		// the same maximum.
		ulong ret = 461168601842738790L;
		return ret;
	}
	internal unsafe static Block40Part36* FindValueNode(ShaderMapTree* self, NilTag tag, ShaderRef** _Val)
	{
		// Passes the value slot unchanged to BuildValueNode and returns its node; the tag is not
		// read.
		Block40Part36* ret = BuildValueNode((WideBlock18*)self, PassValueSlotCopy(_Val));
		return ret;
	}
	internal unsafe static NarrowBlock36* PassIteratorCopy(NarrowBlock36* _Arg)
	{
		NarrowBlock36* ret = _Arg;
		return ret;
	}
	/// <summary>
	/// Takes the same steps as DestroyNodeLinks: three link slots go through the empty
	/// NoOpNodeDeallocate hook, then the 40-byte node is released.
	/// </summary>
	internal unsafe static void DestroyNodeLinksAlias(WideBlock18* self, Block40Part36* _Pnode)
	{
		DestroyNodeSlot(GetAllocatorHandle(self), PassNodeSlot(GetLeftSlot(_Pnode)));
		DestroyNodeSlot(GetAllocatorHandle(self), PassNodeSlot(GetParentSlot(_Pnode)));
		DestroyNodeSlot(GetAllocatorHandle(self), PassNodeSlot(GetRightChildSlot(_Pnode)));
		ReleaseNodeStorage(GetAllocatorHandle(self), _Pnode, (ulong)1);
	}
	internal unsafe static void InsertValueCopy(NodeAllocator* self, ShaderRef** _Ptr, ShaderRef** source)
	{
		AllocateValueCopy(((NodeAllocatorCore*)self), _Ptr, PassValueSlotCopy(source));
	}
	internal unsafe static void AllocateValueCopy(NodeAllocatorCore* _Al, ShaderRef** _Ptr, ShaderRef** source)
	{
		AllocateValueSlot(_Al, _Ptr, PassValueSlotCopy(source));
	}
	internal unsafe static void AllocateValueSlot(NodeAllocatorCore* self, ShaderRef** _Ptr, ShaderRef** source)
	{
		// Copies the raw 8-byte ShaderRef pointer into the newly constructed slot only when
		// PlacementNew returns non-null.
		ShaderRef** _Newptr = ((ShaderRef**)PlacementNew((ulong)8, (void*)_Ptr));
		if (_Newptr != null)
		{
			(*((long*)_Newptr)) = (*((long*)PassValueSlotCopy(source)));
		}
	}
	internal unsafe static GXLWSHADERS.ShaderSetEnum CreateShaderSetEnum(IEnumVARIANT* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		// Wraps the native enumerator and bXApp in a new managed object on each call.
		GXLWSHADERS.ShaderSetEnum oRet = new GXLWSHADERS.ShaderSetEnum(pObj, bXApp);
		return oRet;
	}
	internal unsafe static GXLWSHADERS.ShaderSet CreateShaderSet(PRILENOR.ShaderSet* pObj, [MarshalAs(UnmanagedType.U1)] bool bXApp)
	{
		GXLWSHADERS.ShaderSet oRet = null;
		// Each call creates a new managed wrapper around the native ShaderSet pointer, even for a
		// pointer already wrapped.
		oRet = new GXLWSHADERS.ShaderSet(pObj, bXApp);
		GXLWSHADERS.ShaderSet ret = oRet;
		return ret;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSetIteratorNotEqual(Block8Part12* self, Block8Part12* _Right)
	{
		bool result;
		// Negates AreSetIteratorsEqual, so two set iterators differ exactly when their node
		// pointers differ.
		if (!AreSetIteratorsEqual(self, _Right))
		{
			result = true;
		}
		else
		{
			result = false;
		}
		bool ret = result;
		return ret;
	}
	internal unsafe static Block8Part12* AdvanceSetIterator(Block8Part12* self)
	{
		AdvanceSetIterNode((EightByteRecord58*)self);
		Block8Part12* ret = self;
		return ret;
	}
	internal unsafe static KeyRef** GetSetIterValueSlot(Block8Part12* self)
	{
		// Reads the node pointer at offset 0 of the iterator; on the end iterator this is the head
		// node's value slot.
		KeyRef** ret = GetSetNodeValuePtr(*(Block40Part74**)self);
		return ret;
	}
	internal unsafe static void ResetSetTree(MapBase5* self)
	{
		// Set counterpart of ResetMapTree. The subtree is freed first, while the head is still
		// reachable, then the head's three links point back at the head, and finally the size is
		// zeroed.
		DestroySetSubtree(self, *GetSetRootNodeSlot(self));
		*GetSetRootNodeSlot(self) = *GetSetHeadNodeSlot((WideBlock56*)self);
		*GetSetLeftmostNodeSlot(self) = *GetSetHeadNodeSlot((WideBlock56*)self);
		*GetSetRightmostNodeSlot(self) = *GetSetHeadNodeSlot((WideBlock56*)self);
		(*((long*)GetSetSizeSlot((WideBlock56*)self))) = 0L;
	}
	internal unsafe static ulong GetSetSize(MapBase5* self)
	{
		// The size is read as a signed 64-bit value and returned reinterpreted as unsigned.
		ulong ret = ((ulong)(*((long*)GetSetSizeRef((WideBlock56*)self))));
		return ret;
	}
	internal unsafe static Block8Part12* GetSetBeginIterator(MapBase5* self, Block8Part12* iterator)
	{
		// Begin is the node in the head's left slot; on an empty set that slot holds the head, so
		// begin equals end.
		InitializeSetIterator(iterator, *GetSetLeftmostNodeSlot(self), GetSetNodeListFromBase((WideBlock56*)self));
		Block8Part12* ret = iterator;
		return ret;
	}
	internal unsafe static Block8Part12* GetSetEndIterator(MapBase5* self, Block8Part12* iterator)
	{
		// End is built from the head node, so equality with it means the iterator sits on the
		// head.
		InitializeSetIterator(iterator, *GetSetHeadNodeSlot((WideBlock56*)self), GetSetNodeListFromBase((WideBlock56*)self));
		Block8Part12* ret = iterator;
		return ret;
	}
	/// <summary>
	/// Reads the ShaderSet pointer held in the KeyRef's first 8 bytes, without changing the slot;
	/// GetSetShaderPointerAlias does the same.
	/// </summary>
	internal unsafe static PRILENOR.ShaderSet* GetSetShaderPointer(KeyRef* self)
	{
		PRILENOR.ShaderSet* ret = *(PRILENOR.ShaderSet**)self;
		return ret;
	}
	internal unsafe static PRILENOR.ShaderSet* GetSetShaderPointerAlias(KeyRef* self)
	{
		PRILENOR.ShaderSet* _Ptr = *(PRILENOR.ShaderSet**)self;
		return _Ptr;
	}
	internal unsafe static void ReleaseSetShaderSlot(KeyRef* self)
	{
		// Releases the interface first and only then zeroes the slot, so the pointer is still
		// there when ReleaseShaderSetInterface runs.
		ReleaseShaderSetInterface(self);
		(*((long*)self)) = 0L;
	}
	internal unsafe static void AssignSetShaderSlot(KeyRef* self, PRILENOR.ShaderSet* IP)
	{
		// A null IP keeps whatever pointer the slot already held.
		if (IP != null)
		{
			*(PRILENOR.ShaderSet**)self = IP;
		}
	}
	internal unsafe static void NoOpSetShaderSlot(KeyRef* self)
	{
	}
	internal unsafe static Block40Part74* GetSetIterNodePointer(EightByteRecord58* self)
	{
		Block40Part74* _Ptr = *(Block40Part74**)self;
		return _Ptr;
	}
	/// <summary>
	/// Set counterpart of AdvanceIterNode. A non-nil right subtree leads to its FindLeftmost node;
	/// otherwise the iterator climbs while it is a right child and lands on the parent where the
	/// climb stopped. A nil current node stays put.
	/// </summary>
	internal unsafe static EightByteRecord58* AdvanceSetIterNode(EightByteRecord58* self)
	{
		Block40Part74* _Pnode;
		if (*GetSetNodeNilFlagPtr(*(Block40Part74**)self) == 0)
		{
			if (*GetSetNodeNilFlagPtr(*GetSetRightChildPtr(*(Block40Part74**)self)) == 0)
			{
				*(Block40Part74**)self = FindLeftmost(*GetSetRightChildPtr(*(Block40Part74**)self));
			}
			else
			{
				while (true)
				{
					_Pnode = *GetSetParentPtr(*(Block40Part74**)self);
					if (*GetSetNodeNilFlagPtr(_Pnode) != 0 || *(Block40Part74**)self != *GetSetRightChildPtr(_Pnode))
					{
						break;
					}
					*(Block40Part74**)self = _Pnode;
				}
				*(Block40Part74**)self = _Pnode;
			}
		}
		EightByteRecord58* ret = self;
		return ret;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool AreSetIteratorsEqual(Block8Part12* self, Block8Part12* _Right)
	{
		bool result;
		// Only the node pointers in the first 8 bytes are compared.
		if ((*((long*)self)) == (*((long*)_Right)))
		{
			result = true;
		}
		else
		{
			result = false;
		}
		bool ret = result;
		return ret;
	}
	internal unsafe static Block8Part12* InitializeSetIterator(Block8Part12* self, Block40Part74* _Pnode, NodeBase* _Plist)
	{
		InitializeSetIterNode((EightByteRecord58*)self, _Pnode, _Plist);
		return self;
	}
	internal unsafe static Block40Part74** GetSetHeadNodeSlot(WideBlock56* self)
	{
		// The set's head pointer sits at the start of its node list, which itself starts at the
		// set's address, so only casts are involved.
		Block40Part74** ret = ((Block40Part74**)GetSetNodeListFromBase(self));
		return ret;
	}
	internal unsafe static NodeBase* GetSetNodeListFromBase(WideBlock56* self)
	{
		NodeBase* ret = GetSetNodeListBase(GetSetBaseComparer((TreeBaseHolder*)self));
		return ret;
	}
	internal unsafe static KeyComparer5* GetSetComparerFromBase(WideBlock56* self)
	{
		KeyComparer5* ret = GetSetComparerBase((TreeBaseHolder*)self);
		return ret;
	}
	internal unsafe static void ClearSetBase(WideBlock56* self)
	{
		// Frees only the set's head node; ResetSetTree reads the root through the head, so it has
		// to run first.
		DestroyNodeLinks(self, *GetSetHeadNodeSlot(self));
	}
	internal unsafe static KeyRef** GetSetNodeValueSlot(MapBase5* self, Block40Part74* _Pnode)
	{
		KeyRef** ret = GetKeyRef(self, GetNodeValue(_Pnode));
		return ret;
	}
	internal unsafe static Block40Part74** GetSetRootNodeSlot(MapBase5* self)
	{
		// The root is the head's parent link, the rightmost is its right link, and the leftmost is
		// its left link.
		Block40Part74** ret = GetParentLink(*GetHeadLink((WideBlock56*)self));
		return ret;
	}
	internal unsafe static Block40Part74** GetSetRightmostNodeSlot(MapBase5* self)
	{
		Block40Part74** ret = GetRightLink(*GetHeadLink((WideBlock56*)self));
		return ret;
	}
	internal unsafe static Block40Part74** GetSetLeftmostNodeSlot(MapBase5* self)
	{
		Block40Part74** ret = GetLeftLink(*GetHeadLink((WideBlock56*)self));
		return ret;
	}
	/// <summary>
	/// Frees right subtrees by recursion and walks left in the loop. Each node's left link is read
	/// before ReleaseNodes returns its storage, and a nil starting node frees nothing.
	/// </summary>
	internal unsafe static void DestroySetSubtree(MapBase5* self, Block40Part74* _Rootnode)
	{
		Block40Part74* node = _Rootnode;
		while (*GetNilFlagPtr(node) == 0)
		{
			DestroySetSubtree(self, *GetRightLink(node));
			node = *GetLeftLink(node);
			// The key slot goes to ReleaseKeySlot through CopyKeyRef before the node's own storage
			// is released on the next line.
			ReleaseKeySlot(GetAllocator((WideBlock56*)self), CopyKeyRef(GetNodeValue(_Rootnode)));
			ReleaseNodes(GetAllocator((WideBlock56*)self), _Rootnode, (ulong)1);
			_Rootnode = node;
		}
	}
	/// <summary>
	/// InsertUniqueKey fills the caller's result record, and this wrapper returns that pointer.
	/// </summary>
	internal unsafe static RecordBlock057* InsertIntoSet(MapBase5* self, RecordBlock057* result, KeyRef** _Keyval)
	{
		InsertUniqueKey(self, result, _Keyval);
		RecordBlock057* ret = result;
		return ret;
	}
	internal unsafe static Block8Part12* FindSetIterator(MapBase5* self, Block8Part12* iterator, KeyRef** _Keyval)
	{
		// The node comes from FindLowerBound, and the list pointer from the set base found by
		// casting the set's address.
		InitializeSetIterator(iterator, FindLowerBound(self, _Keyval), GetSetNodeListFromBase((WideBlock56*)self));
		Block8Part12* ret = iterator;
		return ret;
	}
	internal unsafe static MapBase5* InitializeSetTree(MapBase5* self, KeyComparer5* _Parg)
	{
		InitializeSetBase((WideBlock56*)self, _Parg);
		return self;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsSetKeyLessThan(KeyComparer5* self, KeyRef** _Left, KeyRef** _Right)
	{
		bool result;
		// Same ordering as IsKeyLessThan: the slots' pointer values compared as unsigned 64-bit
		// numbers, and equal pointers give false.
		if (((ulong)(*((long*)_Left))) < ((ulong)(*((long*)_Right))))
		{
			result = true;
		}
		else
		{
			result = false;
		}
		bool ret = result;
		return ret;
	}
	internal unsafe static EightByteRecord58* InitializeSetIterNode(EightByteRecord58* self, Block40Part74* _Pnode, NodeBase* _Plist)
	{
		*(Block40Part74**)self = _Pnode;
		InitIteratorBase((_Iterator_base0*)self, (void*)_Plist);
		return self;
	}
	/// <summary>
	/// The set base, comparer and node list all start at the set's own address, so these helpers
	/// are casts with no offset.
	/// </summary>
	internal unsafe static NativeBlock046* GetSetBaseComparer(TreeBaseHolder* self)
	{
		NativeBlock046* ret = ((NativeBlock046*)self);
		return ret;
	}
	internal unsafe static KeyComparer5* GetSetComparerBase(TreeBaseHolder* self)
	{
		KeyComparer5* ret = ((KeyComparer5*)self);
		return ret;
	}
	internal unsafe static NodeBase* GetSetNodeListBase(NativeBlock046* self)
	{
		NodeBase* ret = ((NodeBase*)self);
		return ret;
	}
}
