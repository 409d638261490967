/*
 * Wraps a raw native PRILENOR.Normals pointer as a managed Normals through Module1.WrapNormals,
 * passing bXApp along. The creator keeps no fields, so both Dispose paths end in an empty
 * DisposeNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using PRILENOR;

namespace GXSURFACE
{
	public class GXMGDCreatorNormals : IDisposable
	{
		public GXMGDCreatorNormals()
		{
		}

		private void DisposeManaged()
		{
			DisposeNative();
		}

		private void DisposeNative()
		{
		}

		public unsafe Normals CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Normals normal;
			// The address is reinterpreted as is, so the caller must pass a PRILENOR.Normals.
			PRILENOR.Normals* normalsPointer = (PRILENOR.Normals*)intptrDispObj.ToPointer();
			normal = Module1.WrapNormals(normalsPointer, bXApp);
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
