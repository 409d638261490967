/*
 * Wraps a raw native PRILENOR.IFacet pointer as a managed Facet through Module1.CreateFacet,
 * passing bXApp along. The creator keeps no fields, so both Dispose paths end in an empty
 * DisposeNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using PRILENOR;

namespace GXSURFACE
{
	public class GXMGDCreatorFacet : IDisposable
	{
		public GXMGDCreatorFacet()
		{
		}

		private void DisposeManaged()
		{
			DisposeNative();
		}

		private void DisposeNative()
		{
		}

		public unsafe Facet CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Facet facet;
			// The address is reinterpreted as is, so the caller must pass an IFacet.
			PRILENOR.IFacet* facetPointer = (PRILENOR.IFacet*)intptrDispObj.ToPointer();
			facet = Module1.CreateFacet(facetPointer, bXApp);
			return facet;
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
