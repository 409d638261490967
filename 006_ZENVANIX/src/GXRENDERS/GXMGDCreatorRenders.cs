/*
 * Wraps a native Renders pointer as a managed Renders: CreateFromDispatch reinterprets the IntPtr
 * and forwards it, with bXApp, to Module1.WrapRenders. No fields are held, and disposal ends in
 * the empty Cleanup.
 */
using System;
using System.Runtime.ExceptionServices;

namespace GXRENDERS
{

	public class GXMGDCreatorRenders : IDisposable
	{
		public GXMGDCreatorRenders()
		{
		}


		private void Destruct()
		{
			Cleanup();
		}

		private void Cleanup()
		{
		}

		public unsafe Renders CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Renders renders = null;
			PRILENOR.Renders* intPtr = (PRILENOR.Renders*)(void*)intptrDispObj;
			// The factory's result is returned as is, replacing the null set above.
			renders = Module1.WrapRenders(intPtr, bXApp);
			return renders;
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
