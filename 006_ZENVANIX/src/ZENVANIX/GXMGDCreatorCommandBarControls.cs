/*
 * Takes a native CommandBarControls pointer as an IntPtr and returns the managed
 * CommandBarControls wrapper built by Module1.WrapCommandBarControls, with bXApp passed through.
 * Because the creator keeps no unmanaged state, both of its disposal paths end in an empty method.
 */
using System;
using System.Xml.Serialization;


namespace ZENVANIX
{

#pragma warning disable IDE1006 // Naming Styles
public class GXMGDCreatorCommandBarControls : IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	public GXMGDCreatorCommandBarControls(){}
	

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
	/// bXApp travels as one byte under U1 marshaling, with zero read as false.
	/// </summary>
	public unsafe CommandBarControls CreateFromDispatch(System.IntPtr intptrDispObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
	{
		CommandBarControls retVal = default(CommandBarControls);
		void* pDispObj = (void*)intptrDispObj.ToPointer();

		// No check guards this cast; a zero IntPtr becomes a null CommandBarControls pointer given
		// to the wrap call.
		PRILENOR.CommandBarControls* pDisp = (PRILENOR.CommandBarControls*)pDispObj;
		retVal = Module1.WrapCommandBarControls(pDisp, bXApp);

		return retVal;
	}

	#endregion
}

}

// ZENVANIX
