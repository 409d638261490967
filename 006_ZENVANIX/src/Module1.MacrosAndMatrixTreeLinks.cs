using System.Runtime.InteropServices;

// Module1.MacrosAndMatrixTrees.cs trees: Block40Part49 (TreeMap, walked backwards: offset 0 descended, RightLink to the
// extreme), Block40Part50 (Macros map: RightLink right, ParentLink parent) and Block40Part33 (matrix set:
// RightLink right, ParentLink parent; head links ParentLink root, LeftLink leftmost, RightLink rightmost).
internal partial class Module1
{
	internal static unsafe long* HeadSlotAsLong(WideBlock31* self) => (long*)RbHeadOf<byte>(self);
	internal static unsafe KeyType** NodeValueSlot(TreeMap* self, Block40Part49* _Pnode) => RbValue<KeyType>(_Pnode);
	internal static unsafe Block40Part49** HeadParentLink(TreeMap* self) => RbHeadLink<Block40Part49>(self, RbParentOff);
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsKeyLess(ValuePair* self, KeyType** _Left, KeyType** _Right) => RbIsLess(null, _Left, _Right);
	internal static unsafe Block40Part49* MinNode(Block40Part49* _Pnode) => (Block40Part49*)RbMin((byte*)_Pnode);
	internal static unsafe Block40Part49** RightLink(Block40Part49* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part49** ParentLink(Block40Part49* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* IsNilFlag(Block40Part49* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe void FreeNodes(AllocatorBase6* self, Block40Part49* _Ptr, ulong _Count) => RbFree(_Ptr, _Count);
	internal static unsafe AllocatorBase6* AsAllocatorBase6(WideBlock31* self) => (AllocatorBase6*)self;
	internal static unsafe Block40Part49** LeftLink(Block40Part49* _Pnode) => RbSlot(_Pnode, RbLeftOff);
	internal static unsafe sbyte* ColorFlag(Block40Part49* _Pnode) => RbFlag(_Pnode, RbColorOff);
	internal static unsafe Block40Part49* BuyHeadNode(WideBlock31* self) => (Block40Part49*)RbBuyHead();
	internal static unsafe void InsertNodeAt(TreeMap* self, RecordBlock006* target, [MarshalAs(UnmanagedType.U1)] bool _Leftish, KeyType** _Val, NilTag nil) => RbInsert(self, target, false, _Val, null);
	internal static unsafe void InitTreeData(SixteenByteRecord49* self) => RbZero(self);
	internal static unsafe Block40Part49* BuyNode(WideBlock31* self, KeyType** _Val) => (Block40Part49*)RbBuyNode(self, _Val);
	internal static unsafe Block40Part49** HeadSlot(WideBlock31* self) => RbHeadOf<Block40Part49>(self);
	internal static unsafe NativeBlock021* AsNativeBlock021(NativeBlock111* self) => (NativeBlock021*)self;

	internal static unsafe void ReleaseComSlot(MapKeyType* self) => RbReleaseSlot(self);
	internal static unsafe MapKeyType** NodeValueSlot(Block40Part50* _Pnode) => RbValue<MapKeyType>(_Pnode);
	internal static unsafe long* SizeSlot(WideBlock32* self) => RbSize(self);
	internal static unsafe Block40Part50** RightLink(Block40Part50* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part50** ParentLink(Block40Part50* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* IsNilFlag(Block40Part50* _Pnode) => RbFlag(_Pnode, RbNilOff);
	internal static unsafe void InitTree(WideBlock32* self, NodeKeyCompare* _Parg) => RbInitTree(self);
	internal static unsafe sbyte* ColorFlag(Block40Part50* _Pnode) => RbFlag(_Pnode, RbColorOff);
	internal static unsafe Block40Part50* BuyHeadNode(WideBlock32* self) => (Block40Part50*)RbBuyHead();
	internal static unsafe void InsertKeyCore(MapStorage* self, RecordBlock009* target, MapKeyType** _Keyval) => RbInsert(self, target, false, _Keyval, null);
	internal static unsafe void InsertNodeAt(MapStorage* self, RecordBlock008* target, [MarshalAs(UnmanagedType.U1)] bool _Leftish, MapKeyType** _Val, NilTag nil) => RbInsert(self, target, false, _Val, null);
	internal static unsafe void InitTreeData(SixteenByteRecord50* self) => RbZero(self);
	internal static unsafe Block40Part50* BuyNode(WideBlock32* self, MapKeyType** _Val) => (Block40Part50*)RbBuyNode(self, _Val);

	internal static unsafe void ReleaseComSlot(SetKeyType* self) => RbReleaseSlot(self);
	internal static unsafe SetKeyType** NodeValueSlot(Block40Part33* _Pnode) => RbValue<SetKeyType>(_Pnode);
	internal static unsafe long* SizeSlot(WideBlock15* self) => RbSize(self);
	internal static unsafe void EraseSubtree(SetStorage* self, Block40Part33* _Rootnode) => RbEraseTree((byte*)_Rootnode);
	internal static unsafe void InitIterator(EightByteRecord17* self, Block40Part33* _Pnode, SixteenByteRecord33* _Plist)
	{
		*(Block40Part33**)self = _Pnode;
		InitIteratorBase((_Iterator_base0*)self, _Plist);
	}
	internal static unsafe void* AsVoidPointer(NativeBlock095* self) => self;
	internal static unsafe SetComparer* AsSetComparer(NativeBlock095* self) => (SetComparer*)self;
	internal static unsafe SixteenByteRecord33* AsSixteenByteRecord33(void* self) => (SixteenByteRecord33*)self;
	internal static unsafe Block40Part33* MinNode(Block40Part33* _Pnode) => (Block40Part33*)RbMin((byte*)_Pnode);
	internal static unsafe Block40Part33** RightLink(Block40Part33* _Pnode) => RbSlot(_Pnode, RbRightOff);
	internal static unsafe Block40Part33** ParentLink(Block40Part33* _Pnode) => RbSlot(_Pnode, RbParentOff);
	internal static unsafe sbyte* IsNilFlag(Block40Part33* _Pnode) => RbFlag(_Pnode, RbNilOff);
	/// <summary>Frees one node (the head when the set is destroyed); its links are plain pointers.</summary>
	internal static unsafe void FreeNode(WideBlock15* self, Block40Part33* _Pnode) => RbFree(_Pnode, 1UL);
	internal static unsafe Block40Part33** LeftLink(Block40Part33* _Pnode) => RbSlot(_Pnode, RbLeftOff);
	internal static unsafe SetKeyType** PassValue(SetStorage* self, SetKeyType** _Val) => _Val;
	internal static unsafe Block40Part33** HeadSlot(WideBlock15* self) => RbHeadOf<Block40Part33>(self);
}
