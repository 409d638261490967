/*
 * Wraps a native Environments pointer as a managed Environments: CreateFromDispatch reinterprets
 * the IntPtr and passes it, with bXApp, to Module1.CreateEnvironments. The class keeps no state,
 * and both disposal paths end in the empty Cleanup.
 */
using System;
using System.Runtime.ExceptionServices;

namespace GXLWSHADERS
{
	public class GXMGDCreatorEnvironments : IDisposable
	{
		public GXMGDCreatorEnvironments()
		{
		}

	

		private void Destruct()
		{
			Cleanup();
		}

		private void Cleanup()
		{
		}

		public unsafe Environments CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Environments environment = null;
			// The cast checks nothing, so the caller must pass the address of a
			// PRILENOR.Environments.
			PRILENOR.Environments* intPtr = (PRILENOR.Environments*)(void*)intptrDispObj;
			environment = Module1.CreateEnvironments(intPtr, bXApp);
			return environment;
		}



		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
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
