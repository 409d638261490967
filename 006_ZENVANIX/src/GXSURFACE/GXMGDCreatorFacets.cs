/*
 * Wraps a raw native PRILENOR.Facets pointer as a managed Facets through Module1.WrapFacets,
 * passing bXApp along. The creator keeps no fields, so both Dispose paths end in an empty
 * DisposeNative.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using PRILENOR;

namespace GXSURFACE
{
	public class GXMGDCreatorFacets : IDisposable
	{
		public GXMGDCreatorFacets()
		{
		}

		private void DisposeManaged()
		{
			DisposeNative();
		}

		private void DisposeNative()
		{
		}

		public unsafe Facets CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Facets facet;
			// The address is reinterpreted as is, so the caller must pass a PRILENOR.Facets.
			PRILENOR.Facets* facetsPointer = (PRILENOR.Facets*)intptrDispObj.ToPointer();
			facet = Module1.WrapFacets(facetsPointer, bXApp);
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
