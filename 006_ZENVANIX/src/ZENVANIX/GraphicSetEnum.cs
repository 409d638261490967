/*
 * Enumerator wrapper over a NativeEnumHandle pointer, with pCurrent typed to the IGraphic element
 * interface. Dispose(true) forwards through OriginateDispose to AggregateDispose, Dispose(false)
 * calls AggregateDispose directly, and the public Dispose then suppresses finalization.
 */
using System;
using System.Collections;
using System.Xml.Serialization;


namespace ZENVANIX
{

#pragma warning disable IDE1006 // Naming Styles
public partial class GraphicSetEnum : IDisposable, IEnumerator
#pragma warning restore IDE1006 // Naming Styles
{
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

	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}

	#endregion
	
	#region XApp features


	internal unsafe bool IsXApp()
	{
		return m_bXApp;
	}
	#endregion

	private unsafe NativeEnumHandle* m_pUnMngdObject;

	/// <summary>
	/// Typed as IGraphic, the element interface yielded while enumerating.
	/// </summary>
	private unsafe PRILENOR.IGraphic* pCurrent;
	private bool m_bXApp;
}

}

// ZENVANIX
