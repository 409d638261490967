/*
 * Wraps a native Materials pointer as a managed Materials: CreateFromDispatch reinterprets the
 * IntPtr and passes it, with bXApp, to Module1.CreateMaterials. The class is stateless, and
 * disposal only reaches the empty Cleanup.
 */
using System;
using System.Runtime.ExceptionServices;

namespace GXLWSHADERS
{

	public class GXMGDCreatorMaterials : IDisposable
	{
		public GXMGDCreatorMaterials()
		{
		}

		private void Destruct()
		{
			Cleanup();
		}

		private void Cleanup()
		{
		}

		public unsafe Materials CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Materials material = null;
			PRILENOR.Materials* intPtr = (PRILENOR.Materials*)(void*)intptrDispObj;
			material = Module1.CreateMaterials(intPtr, bXApp);
			return material;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// Both branches end in Cleanup, the disposing branch by way of Destruct.
			if (!disposing)
			{
				Cleanup();
			}
			else
			{
				Destruct();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
