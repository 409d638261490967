/*
 * Builds a managed BrushStyles wrapper from a native BrushStyles pointer that arrives as an
 * IntPtr, by casting it and calling Module1.WrapBrushStyles. The creator keeps no state, so
 * disposing it frees nothing.
 */
using System;
using System.Xml.Serialization;


namespace ZENVANIX
{

#pragma warning disable IDE1006 // Naming Styles
public class GXMGDCreatorBrushStyles : IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	public GXMGDCreatorBrushStyles(){}
	

	#region IDisposable Members

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
#pragma warning disable IDE1006 // Naming Styles
	protected virtual void Dispose(bool A_0)
#pragma warning restore IDE1006 // Naming Styles
	{
		if (A_0)
		{
			this.OriginateDispose();
		}
		else
		{
			this.AggregateDispose();
		}
	}

#pragma warning disable IDE1006 // Naming Styles
	private void OriginateDispose()
#pragma warning restore IDE1006 // Naming Styles
	{
		this.AggregateDispose();
	}
#pragma warning disable IDE1006 // Naming Styles
	/// <summary>
	/// Left empty because the creator holds no unmanaged pointer to release.
	/// </summary>
	private unsafe void AggregateDispose()
#pragma warning restore IDE1006 // Naming Styles
	{
	}

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion
	
	#region XApp features


	/// <summary>
	/// Native callers pass the bool as a single byte, because of the U1 marshaling.
	/// </summary>
	public unsafe BrushStyles CreateFromDispatch(System.IntPtr intptrDispObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
	{
		BrushStyles retVal = default(BrushStyles);
		void* pDispObj = (void*)intptrDispObj.ToPointer();

		// No validation occurs between the IntPtr and WrapBrushStyles; a zero IntPtr arrives there
		// as a null pointer.
		PRILENOR.BrushStyles* pDisp = (PRILENOR.BrushStyles*)pDispObj;
		retVal = Module1.WrapBrushStyles(pDisp, bXApp);

		return retVal;
	}

	#endregion
}

}

// ZENVANIX
