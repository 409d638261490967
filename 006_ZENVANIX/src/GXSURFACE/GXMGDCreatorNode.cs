/*
 * Wraps a raw native PRILENOR.INode pointer as a managed Node through Module1.WrapNode, passing
 * bXApp along. The creator holds no state, so disposing it frees nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using PRILENOR;

namespace GXSURFACE
{
	public class GXMGDCreatorNode : IDisposable
	{
		public GXMGDCreatorNode()
		{
		}

		private void DisposeManaged()
		{
			DisposeNative();
		}

		private void DisposeNative()
		{
		}

		public unsafe Node CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Node node;
			// The address is reinterpreted as is, so the caller must pass an INode.
			PRILENOR.INode* iNodePointer = (PRILENOR.INode*)intptrDispObj.ToPointer();
			node = Module1.WrapNode(iNodePointer, bXApp);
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
