/*
 * Turns a CommandBars interface pointer, handed over as an IntPtr, into a managed CommandBars
 * through Module1.WrapCommandBars, forwarding bXApp. It owns no native memory, so its Dispose only
 * suppresses finalization after calling an empty AggregateDispose.
 */
using System;
using System.Xml.Serialization;


namespace ZENVANIX
{

#pragma warning disable IDE1006 // Naming Styles
public class GXMGDCreatorCommandBars : IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	public GXMGDCreatorCommandBars(){}
	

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
	/// The U1 attribute fixes bXApp at one byte for native callers.
	/// </summary>
	public unsafe CommandBars CreateFromDispatch(System.IntPtr intptrDispObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
	{
		CommandBars retVal = default(CommandBars);
		void* pDispObj = (void*)intptrDispObj.ToPointer();

		// The raw value is reinterpreted as a CommandBars pointer with no null or type check.
		PRILENOR.CommandBars* pDisp = (PRILENOR.CommandBars*)pDispObj;
		retVal = Module1.WrapCommandBars(pDisp, bXApp);

		return retVal;
	}

	#endregion
}

}

// ZENVANIX
