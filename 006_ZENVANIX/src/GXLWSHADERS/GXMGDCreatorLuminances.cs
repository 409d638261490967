/*
 * Wraps a native Luminances pointer as a managed Luminances: CreateFromDispatch reinterprets the
 * IntPtr and hands it, with bXApp, to Module1.CreateLuminances. No fields are held, and both
 * disposal paths reach the empty Cleanup.
 */
using System;
using System.Runtime.ExceptionServices;

namespace GXLWSHADERS
{
   
	public class GXMGDCreatorLuminances : IDisposable
	{
		public GXMGDCreatorLuminances()
		{
		}

		private void Destruct()
		{
			Cleanup();
		}

		private void Cleanup()
		{
		}

		public unsafe Luminances CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Luminances luminance = null;
			PRILENOR.Luminances* intPtr = (PRILENOR.Luminances*)(void*)intptrDispObj;
			// The result is whatever the factory returns; the null set above is always
			// overwritten.
			luminance = Module1.CreateLuminances(intPtr, bXApp);
			return luminance;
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
