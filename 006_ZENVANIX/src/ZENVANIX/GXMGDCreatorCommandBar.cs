/*
 * Wraps a native CommandBar pointer, received as an IntPtr, into a managed CommandBar through
 * Module1.WrapCommandBar, passing bXApp along. No native state is held here, so disposal is a
 * chain of calls that ends in an empty method.
 */
using System;
using System.Xml.Serialization;


namespace ZENVANIX
{

#pragma warning disable IDE1006 // Naming Styles
public class GXMGDCreatorCommandBar : IDisposable
#pragma warning restore IDE1006 // Naming Styles
{
	public GXMGDCreatorCommandBar(){}
	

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
	/// Nothing to free: the creator stores no pointer.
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
	/// bXApp is marshaled as a single byte (U1), where zero means false, and it is forwarded
	/// unchanged.
	/// </summary>
	public unsafe CommandBar CreateFromDispatch(System.IntPtr intptrDispObj, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bXApp)
	{
		CommandBar retVal = default(CommandBar);
		void* pDispObj = (void*)intptrDispObj.ToPointer();

		// Any IntPtr, even zero, is cast to a CommandBar pointer without checks.
		PRILENOR.CommandBar* pDisp = (PRILENOR.CommandBar*)pDispObj;
		retVal = Module1.WrapCommandBar(pDisp, bXApp);

		return retVal;
	}

	#endregion
}

}

// ZENVANIX
