/*
 * Converts a raw ICamera interface pointer, given as an IntPtr, into a managed Camera by way of
 * Module1.WrapCamera, forwarding the bXApp flag. It owns nothing native, so its Dispose methods
 * end in an empty AggregateDispose.
 */
using System;
using System.Xml.Serialization;


namespace ZENVANIX
{

#pragma warning disable IDE1006 // Naming Styles
public class GXMGDCreatorCamera : IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	public GXMGDCreatorCamera(){}
	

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
	/// The bool crosses the native boundary as one byte because of MarshalAs U1.
	/// </summary>
	public unsafe Camera CreateFromDispatch(System.IntPtr intptrDispObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
	{
		Camera retVal = default(Camera);
		void* pDispObj = (void*)intptrDispObj.ToPointer();

		// The IntPtr is reinterpreted as an ICamera pointer with no type or null check before it
		// is wrapped.
		PRILENOR.ICamera* pDisp = (PRILENOR.ICamera*)pDispObj;
		retVal = Module1.WrapCamera(pDisp, bXApp);

		return retVal;
	}

	#endregion
}

}

// ZENVANIX
