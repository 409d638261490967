/*
 * Factory that turns a raw BrushStyle interface pointer, passed as an IntPtr, into a managed
 * BrushStyle wrapper by calling Module1.WrapBrushStyle. It holds no native pointer of its own, so
 * its Dispose pattern runs to an empty AggregateDispose.
 */
using System;
using System.Xml.Serialization;


namespace ZENVANIX
{

#pragma warning disable IDE1006 // Naming Styles
public class GXMGDCreatorBrushStyle : IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	public GXMGDCreatorBrushStyle(){}
	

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
	/// bXApp is marshaled as a one-byte value, where zero means false and anything else means true,
	/// and it is passed unchanged to the wrap call.
	/// </summary>
	public unsafe BrushStyle CreateFromDispatch(System.IntPtr intptrDispObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
	{
		BrushStyle retVal = default(BrushStyle);
		void* pDispObj = (void*)intptrDispObj.ToPointer();

		// The cast is not checked: any value, including zero, reaches WrapBrushStyle as a
		// BrushStyle pointer.
		PRILENOR.BrushStyle* pDisp = (PRILENOR.BrushStyle*)pDispObj;
		retVal = Module1.WrapBrushStyle(pDisp, bXApp);

		return retVal;
	}

	#endregion
}

}

// ZENVANIX
