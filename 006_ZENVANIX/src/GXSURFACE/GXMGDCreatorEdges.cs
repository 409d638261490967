/*
 * Wraps a raw native PRILENOR.Edges pointer as a managed Edges through Module1.WrapEdges, passing
 * bXApp along. The creator holds no state, so disposing it frees nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using PRILENOR;

namespace GXSURFACE
{
	public class GXMGDCreatorEdges : IDisposable
	{
		public GXMGDCreatorEdges()
		{
		}

		private void DisposeManaged()
		{
			DisposeNative();
		}

		private void DisposeNative()
		{
		}

		public unsafe Edges CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Edges edge;
			// The address is reinterpreted as is, so it must point to a PRILENOR.Edges.
			PRILENOR.Edges* edgesPointer = (PRILENOR.Edges*)intptrDispObj.ToPointer();
			edge = Module1.WrapEdges(edgesPointer, bXApp);
			return edge;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool A_0)
		{
			if (A_0)
			{
				DisposeManaged();
			}
			else
			{
				DisposeNative();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
