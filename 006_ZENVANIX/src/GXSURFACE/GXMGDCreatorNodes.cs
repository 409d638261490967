/*
 * Wraps a raw native PRILENOR.Nodes pointer as a managed Nodes through Module1.WrapNodes, passing
 * bXApp along. The creator holds no state, so disposing it frees nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using PRILENOR;

namespace GXSURFACE
{
	public class GXMGDCreatorNodes : IDisposable
	{
		public GXMGDCreatorNodes()
		{
		}

		private void DisposeManaged()
		{
			DisposeNative();
		}

		private void DisposeNative()
		{
		}

		public unsafe Nodes CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Nodes node;
			// The address is reinterpreted as is, so the caller must pass a PRILENOR.Nodes.
			PRILENOR.Nodes* nodesPointer = (PRILENOR.Nodes*)intptrDispObj.ToPointer();
			node = Module1.WrapNodes(nodesPointer, bXApp);
			return node;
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
