/*
 * Wraps a raw native PRILENOR.INormal pointer as a managed Normal through Module1.WrapNormal,
 * passing bXApp along. The creator keeps no fields, so both Dispose paths end in an empty
 * DisposeNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using PRILENOR;

namespace GXSURFACE
{
	public class GXMGDCreatorNormal : IDisposable
	{
		public GXMGDCreatorNormal()
		{
		}

		private void DisposeManaged()
		{
			DisposeNative();
		}

		private void DisposeNative()
		{
		}

		public unsafe Normal CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Normal normal;
			// The address is reinterpreted as is, so the caller must pass an INormal.
			PRILENOR.INormal* normalPointer = (PRILENOR.INormal*)intptrDispObj.ToPointer();
			normal = Module1.WrapNormal(normalPointer, bXApp);
			return normal;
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
