/*
 * Wraps a native TieMethod pointer as a managed TieMethod: CreateFromDispatch reinterprets the
 * IntPtr and hands it, with bXApp, to Module1.WrapTieMethod. The class holds no fields, and
 * disposal ends in the empty Cleanup.
 */
using System;
using System.Runtime.ExceptionServices;

namespace GXTIES
{

	public class GXMGDCreatorTieMethod : IDisposable
	{
		
		public GXMGDCreatorTieMethod()
		{
		}

		private void Destruct()
		{
			Cleanup();
		}

		private void Cleanup()
		{
		}

		public unsafe TieMethod CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			TieMethod tieMethod = null;
			PRILENOR.TieMethod* intPtr = (PRILENOR.TieMethod*)(void*)intptrDispObj;
			tieMethod = Module1.WrapTieMethod(intPtr,bXApp);
			return tieMethod;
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
			// Dispose(true) runs first, so SuppressFinalize is skipped if it throws.
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
