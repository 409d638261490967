/*
 * Produces a managed CommandBarControl from a native CommandBarControl pointer passed as an
 * IntPtr, delegating the wrapping and the bXApp flag to Module1.WrapCommandBarControl. The creator
 * itself has no native resources, so Dispose(true) and Dispose(false) both reach an empty
 * AggregateDispose.
 */
using System;
using System.Xml.Serialization;


namespace ZENVANIX
{

#pragma warning disable IDE1006 // Naming Styles
public class GXMGDCreatorCommandBarControl : IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	public GXMGDCreatorCommandBarControl(){}
	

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
	/// The U1 attribute makes the bool a one-byte value for native callers.
	/// </summary>
	public unsafe CommandBarControl CreateFromDispatch(System.IntPtr intptrDispObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
	{
		CommandBarControl retVal = default(CommandBarControl);
		void* pDispObj = (void*)intptrDispObj.ToPointer();

		// The pointer is cast directly, so the caller must pass a real CommandBarControl interface
		// pointer.
		PRILENOR.CommandBarControl* pDisp = (PRILENOR.CommandBarControl*)pDispObj;
		retVal = Module1.WrapCommandBarControl(pDisp, bXApp);

		return retVal;
	}

	#endregion
}

}

// ZENVANIX
