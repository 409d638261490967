/*
 * Wraps a raw native PRILENOR.ISurface pointer as a managed Surface through Module1.WrapSurface,
 * passing bXApp along. The creator keeps no fields, so both Dispose paths end in an empty
 * DisposeNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using PRILENOR;

namespace GXSURFACE
{
	public class GXMGDCreatorSurface : IDisposable
	{
		public GXMGDCreatorSurface()
		{
		}

		private void DisposeManaged()
		{
			DisposeNative();
		}

		private void DisposeNative()
		{
		}

		public unsafe Surface CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Surface edge;
			// The address is reinterpreted as is, so the caller must pass an ISurface.
			PRILENOR.ISurface* iSurfacePointer = (PRILENOR.ISurface*)intptrDispObj.ToPointer();
			edge = Module1.WrapSurface(iSurfacePointer, bXApp);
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
