using System.Runtime.InteropServices;

// Module1.13.cs and Module1.14.cs trees: Block40Part67 (addm right, adcz parent), Block40Part68
// (RegenMethods: adht right, adhu parent), Block40Part73 (Selection: admo right, admp parent),
// Block40Part75 (style values: adri right, adrj parent) and Block40Part76 (Styles holders).
internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool adcs(ValueHandle* self, KeyHandle** _Left, KeyHandle** _Right) => T2Less(_Left, _Right);
	internal static unsafe Block40Part67** adcy(Block40Part67* _Pnode) => (Block40Part67**)T2Left(_Pnode);
	internal static unsafe Block40Part67** adcz(Block40Part67* _Pnode) => (Block40Part67**)T2Parent(_Pnode);
	internal static unsafe sbyte* adda(Block40Part67* _Pnode) => T2Nil(_Pnode);
	internal static unsafe void addb(Allocator* _Al, Block40Part67* _Ptr, ulong _Count) => T2FreeNode(_Ptr, _Count);
	internal static unsafe Allocator* addc(WideBlock49* self) => (Allocator*)self;
	internal static unsafe Block40Part67** addg(Block40Part67* _Pnode) => (Block40Part67**)T2Right(_Pnode);
	internal static unsafe Block40Part67** addh(Block40Part67* _Pnode) => (Block40Part67**)T2Parent(_Pnode);
	internal static unsafe Block40Part67** addi(Block40Part67* _Pnode) => (Block40Part67**)T2Left(_Pnode);
	internal static unsafe Block40Part67** addm(Block40Part67* _Pnode) => (Block40Part67**)T2Right(_Pnode);
	internal static unsafe Block40Part67* addv(Block40Part67* _Pnode) => (Block40Part67*)T2Min(_Pnode);
	internal static unsafe Block40Part67** adeg(Block40Part67** _Val) => _Val;
	/// <summary>A link slot holds a plain pointer: nothing to destroy.</summary>
	internal static unsafe void adeh(Allocator* _Al, Block40Part67** _Ptr) { }
	internal static unsafe void adev(agv* self) => T2ClearPair(self);
	internal static unsafe Block40Part67* adfo(WideBlock49* self, KeyHandle** _Val) => (Block40Part67*)T2BuyNode(self, _Val);
	internal static unsafe NativeBlock039* apyf(NativeBlock129* self) => (NativeBlock039*)self;

	internal static unsafe void adgr(KeyValueHandle2* self) => T2ReleaseSlot(self);
	internal static unsafe KeyValueHandle2** adgy(Block40Part68* _Pnode) => (KeyValueHandle2**)T2Value(_Pnode);
	internal static unsafe long* adgz(WideBlock50* self) => T2Size(self);
	internal static unsafe Block40Part68** adht(Block40Part68* _Pnode) => (Block40Part68**)T2Right(_Pnode);
	internal static unsafe Block40Part68** adhu(Block40Part68* _Pnode) => (Block40Part68**)T2Parent(_Pnode);
	internal static unsafe sbyte* adhv(Block40Part68* _Pnode) => T2Nil(_Pnode);
	internal static unsafe void adhz(WideBlock50* self, Comparator* _Parg) => T2Construct(self);
	internal static unsafe sbyte* adir(Block40Part68* _Pnode) => T2Color(_Pnode);
	internal static unsafe Block40Part68* adis(WideBlock50* self) => (Block40Part68*)T2BuyHead(self);
	internal static unsafe void adiz(TreeHandle2* self, RecordBlock045* result, KeyValueHandle2** _Keyval) => T2InsertUnique(self, result, _Keyval, null);
	internal static unsafe void adjg(TreeHandle2* self, RecordBlock044* result, [MarshalAs(UnmanagedType.U1)] bool _Leftish, KeyValueHandle2** _Val, NilTag tag) => T2Emplace(self, result, _Val);
	internal static unsafe void adjq(NodeList* self) => T2ClearPair(self);
	internal static unsafe Block40Part68* adkj(WideBlock50* self, KeyValueHandle2** _Val) => (Block40Part68*)T2BuyNode(self, _Val);
	internal static unsafe long* apyl(WideBlock50* self) => T2Size(self);

	internal static unsafe void adlm(SelectionHandle* self) => T2ReleaseSlot(self);
	internal static unsafe SelectionHandle** adlt(Block40Part73* _Pnode) => (SelectionHandle**)T2Value(_Pnode);
	internal static unsafe long* adlu(WideBlock55* self) => T2Size(self);
	internal static unsafe Block40Part73** admo(Block40Part73* _Pnode) => (Block40Part73**)T2Right(_Pnode);
	internal static unsafe Block40Part73** admp(Block40Part73* _Pnode) => (Block40Part73**)T2Parent(_Pnode);
	internal static unsafe sbyte* admq(Block40Part73* _Pnode) => T2Nil(_Pnode);
	internal static unsafe void admu(WideBlock55* self, KeyComparator* _Parg) => T2Construct(self);
	internal static unsafe sbyte* adnm(Block40Part73* _Pnode) => T2Color(_Pnode);
	internal static unsafe Block40Part73* adnn(WideBlock55* self) => (Block40Part73*)T2BuyHead(self);
	internal static unsafe void adnu(MapBase* self, RecordBlock055* result, SelectionHandle** _Keyval) => T2InsertUnique(self, result, _Keyval, null);
	internal static unsafe void adob(MapBase* self, RecordBlock054* result, [MarshalAs(UnmanagedType.U1)] bool _Leftish, SelectionHandle** _Val, NilTag nil) => T2Emplace(self, result, _Val);
	internal static unsafe void adol(SetNodeList* self) => T2ClearPair(self);
	internal static unsafe Block40Part73* adpe(WideBlock55* self, SelectionHandle** _Val) => (Block40Part73*)T2BuyNode(self, _Val);
	internal static unsafe long* apyv(WideBlock55* self) => T2Size(self);

	internal static unsafe void adqg(NodeValue* self) => T2ReleaseSlot(self);
	internal static unsafe NodeValue** adqn(Block40Part75* _Pnode) => (NodeValue**)T2Value(_Pnode);
	internal static unsafe long* adqo(WideBlock57* self) => T2Size(self);
	internal static unsafe Block40Part75** adri(Block40Part75* _Pnode) => (Block40Part75**)T2Right(_Pnode);
	internal static unsafe Block40Part75** adrj(Block40Part75* _Pnode) => (Block40Part75**)T2Parent(_Pnode);
	internal static unsafe sbyte* adrk(Block40Part75* _Pnode) => T2Nil(_Pnode);
	internal static unsafe void adro(WideBlock57* self, KeyComparatorBase* _Parg) => T2Construct(self);
	internal static unsafe sbyte* adsg(Block40Part75* _Pnode) => T2Color(_Pnode);
	internal static unsafe Block40Part75* adsh(WideBlock57* self) => (Block40Part75*)T2BuyHead(self);
	internal static unsafe void adso(StyleTree* self, RecordBlock059* result, NodeValue** _Keyval) => T2InsertUnique(self, result, _Keyval, null);
	internal static unsafe void adsv(StyleTree* self, RecordBlock058* result, [MarshalAs(UnmanagedType.U1)] bool _Leftish, NodeValue** _Val, NilTag nil) => T2Emplace(self, result, _Val);
	internal static unsafe void adtf(TreeListBase* self) => T2ClearPair(self);
	internal static unsafe Block40Part75* adty(WideBlock57* self, NodeValue** _Val) => (Block40Part75*)T2BuyNode(self, _Val);
	internal static unsafe long* apzf(WideBlock57* self) => T2Size(self);

	// Styles tree: head links advq root, advs leftmost, advr rightmost.
	internal static unsafe void advb(StylesHolder* self) => T2ReleaseSlot(self);
	/// <summary>Steps the iterator to the next node in key order; the head (end) stays put.</summary>
	internal static unsafe void advf(EightByteRecord60* self) => *(byte**)self = T2Next(*(byte**)self);
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool advg(Block8Part14* self, Block8Part14* _Right) => *(long*)self == *(long*)_Right;
	internal static unsafe void advh(Block8Part14* self, Block40Part76* _Pnode, void* _Plist)
	{
		*(Block40Part76**)self = _Pnode;
		InitIteratorBase((_Iterator_base0*)self, _Plist);
	}
	internal static unsafe StylesHolder** advi(Block40Part76* _Pnode) => (StylesHolder**)T2Value(_Pnode);
	internal static unsafe long* advj(WideBlock58* self) => T2Size(self);
	internal static unsafe Block40Part76** advk(WideBlock58* self) => (Block40Part76**)T2Head(self);
	internal static unsafe void* advl(WideBlock58* self) => self;
	internal static unsafe Block40Part76** advq(StylesContainer* self) => (Block40Part76**)T2Parent(*T2Head(self));
	internal static unsafe Block40Part76** advr(StylesContainer* self) => (Block40Part76**)T2Right(*T2Head(self));
	internal static unsafe Block40Part76** advs(StylesContainer* self) => (Block40Part76**)T2Left(*T2Head(self));
	internal static unsafe void advt(StylesContainer* self, Block40Part76* _Rootnode) => T2Erase(self, _Rootnode);
	internal static unsafe long* apzp(WideBlock58* self) => T2Size(self);
}
