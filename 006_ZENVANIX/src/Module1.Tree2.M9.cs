using System.Runtime.InteropServices;

// Module1.9.cs trees: Block40Part30 (tv/tn), Block40Part38 (su values) and Block40Part40 (uu values).
internal partial class Module1
{
	// Block40Part30: the walk descends zgh (right), takes zgq (leftmost), climbs zfu (parent).
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool zfn(tv* _this, tn** _Left, tn** _Right) => T2Less(_Left, _Right);
	internal static unsafe Block40Part30** zft(Block40Part30* _Pnode) => (Block40Part30**)T2Left(_Pnode);
	internal static unsafe Block40Part30** zfu(Block40Part30* _Pnode) => (Block40Part30**)T2Parent(_Pnode);
	internal static unsafe sbyte* zfv(Block40Part30* _Pnode) => T2Nil(_Pnode);
	internal static unsafe void zfw(tz* _Al, Block40Part30* _Ptr, ulong _Count) => T2FreeNode(_Ptr, _Count);
	internal static unsafe tz* zfx(WideBlock12* _this) => (tz*)_this;
	internal static unsafe Block40Part30** zgb(Block40Part30* _Pnode) => (Block40Part30**)T2Right(_Pnode);
	internal static unsafe Block40Part30** zgc(Block40Part30* _Pnode) => (Block40Part30**)T2Parent(_Pnode);
	internal static unsafe Block40Part30** zgd(Block40Part30* _Pnode) => (Block40Part30**)T2Left(_Pnode);
	internal static unsafe Block40Part30** zgh(Block40Part30* _Pnode) => (Block40Part30**)T2Right(_Pnode);
	internal static unsafe Block40Part30* zgq(Block40Part30* _Pnode) => (Block40Part30*)T2Min(_Pnode);
	internal static unsafe void zhq(SixteenByteRecord30* _this) => T2ClearPair(_this);
	internal static unsafe Block40Part30* zij(WideBlock12* _this, tn** _Val) => (Block40Part30*)T2BuyNode(_this, _Val);

	// Block40Part38: zkn is the right link, zko the parent, offset 0 the left.
	internal static unsafe void zjl(su* _this) => T2ReleaseSlot(_this);
	internal static unsafe su** zjs(Block40Part38* _Pnode) => (su**)T2Value(_Pnode);
	internal static unsafe long* zjt(WideBlock20* _this) => T2Size(_this);
	internal static unsafe Block40Part38** zkn(Block40Part38* _Pnode) => (Block40Part38**)T2Right(_Pnode);
	internal static unsafe Block40Part38** zko(Block40Part38* _Pnode) => (Block40Part38**)T2Parent(_Pnode);
	internal static unsafe sbyte* zkp(Block40Part38* _Pnode) => T2Nil(_Pnode);
	internal static unsafe void zkt(WideBlock20* _this, ul* _Parg) => T2Construct(_this);
	internal static unsafe sbyte* zll(Block40Part38* _Pnode) => T2Color(_Pnode);
	internal static unsafe Block40Part38* zlm(WideBlock20* _this) => (Block40Part38*)T2BuyHead(_this);
	internal static unsafe void zlt(ug* _this, um* _S, su** _Keyval) => T2InsertUnique(_this, _S, _Keyval, null);
	internal static unsafe void zma(ug* _this, us* _S, [MarshalAs(UnmanagedType.U1)] bool _Leftish, su** _Val, NilTag _Tag) => T2Emplace(_this, _S, _Val);
	internal static unsafe void zmk(SixteenByteRecord38* _this) => T2ClearPair(_this);
	internal static unsafe Block40Part38* znd(WideBlock20* _this, su** _Val) => (Block40Part38*)T2BuyNode(_this, _Val);
	internal static unsafe NativeBlock002* apqd(NativeBlock092* _this) => (NativeBlock002*)_this;
	internal static unsafe long* apqj(WideBlock20* _this) => T2Size(_this);

	// Block40Part40 (undo sinks): zph right, zpi parent, zpv/zpr left, zpp right, zpq parent.
	internal static unsafe void zof(uu* _this) => T2ReleaseSlot(_this);
	internal static unsafe uu** zom(Block40Part40* _Pnode) => (uu**)T2Value(_Pnode);
	internal static unsafe long* zon(WideBlock22* _this) => T2Size(_this);
	internal static unsafe Block40Part40** zph(Block40Part40* _Pnode) => (Block40Part40**)T2Right(_Pnode);
	internal static unsafe Block40Part40** zpi(Block40Part40* _Pnode) => (Block40Part40**)T2Parent(_Pnode);
	internal static unsafe sbyte* zpj(Block40Part40* _Pnode) => T2Nil(_Pnode);
	internal static unsafe void zpn(WideBlock22* _this, vd* _Parg) => T2Construct(_this);
	internal static unsafe uu** zpo(Block40Part40* _Pnode) => (uu**)T2Value(_Pnode);
	internal static unsafe Block40Part40** zpp(Block40Part40* _Pnode) => (Block40Part40**)T2Right(_Pnode);
	internal static unsafe Block40Part40** zpq(Block40Part40* _Pnode) => (Block40Part40**)T2Parent(_Pnode);
	internal static unsafe Block40Part40** zpr(Block40Part40* _Pnode) => (Block40Part40**)T2Left(_Pnode);
	internal static unsafe sbyte* zps(Block40Part40* _Pnode) => T2Nil(_Pnode);
	internal static unsafe uu** zpt(uy* _this, uu** _Val) => _Val;
	internal static unsafe vh* zpu(NativeBlock012* _this) => (vh*)_this;
	internal static unsafe Block40Part40** zpv(Block40Part40* _Pnode) => (Block40Part40**)T2Left(_Pnode);
	internal static unsafe void zpw(vi* _Al, Block40Part40* _Ptr, ulong _Count) => T2FreeNode(_Ptr, _Count);
	internal static unsafe uu** zql(uu** _Val) => _Val;
	/// <summary>The stored sink pointer is a raw copy, so destroying it releases nothing.</summary>
	internal static unsafe void zqm(vh* _Al, uu** _Ptr) { }
	internal static unsafe void zqn(uy* _this, ve* _S, uu** _Keyval) => T2InsertUnique(_this, _S, _Keyval, null);
	internal static unsafe Block40Part40* zqo(uy* _this, uu** _Keyval) => (Block40Part40*)T2Find(_this, _Keyval);
	internal static unsafe Block40Part40** zqp(Block40Part40** _Val) => _Val;
	/// <summary>A link slot holds a plain pointer: nothing to destroy.</summary>
	internal static unsafe void zqq(vh* _Al, Block40Part40** _Ptr) { }
	internal static unsafe long* apqt(WideBlock22* _this) => T2Size(_this);
	internal static unsafe NativeBlock012* apqx(NativeBlock102* _this) => (NativeBlock012*)_this;
	internal static unsafe SixteenByteRecord40* apqz(NativeBlock012* _this) => (SixteenByteRecord40*)_this;
}
