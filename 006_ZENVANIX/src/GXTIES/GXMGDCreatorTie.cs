/*
 * Wraps a native Tie pointer as a managed Tie: CreateFromDispatch reinterprets the IntPtr and
 * passes it, with bXApp, to Module1.WrapTie. No state is kept, and both disposal paths reach the
 * empty Cleanup.
 */
using System;
using System.Runtime.ExceptionServices;

namespace GXTIES
{

	public class GXMGDCreatorTie : IDisposable
	{
		public GXMGDCreatorTie()
		{
		}

		private void Destruct()
		{
			Cleanup();
		}

		private void Cleanup()
		{
		}

		public unsafe Tie CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Tie tie = null;
			// The cast checks nothing, so the IntPtr must address a PRILENOR.Tie.
			PRILENOR.Tie* intPtr = (PRILENOR.Tie*)(void*)intptrDispObj;
			tie = Module1.WrapTie(intPtr, bXApp);
			return tie;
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
