/*
 * Wraps a native RenderStyles pointer as a managed RenderStyles: CreateFromDispatch reinterprets
 * the IntPtr and forwards it, with bXApp, to Module1.CreateRenderStyles. No state is kept, and
 * both disposal paths end in the empty Cleanup.
 */
using System;
using System.Runtime.ExceptionServices;

namespace GXLWSHADERS
{
	
	public class GXMGDCreatorRenderStyles : IDisposable
	{
		public GXMGDCreatorRenderStyles()
		{
		}

		private void Destruct()
		{
			Cleanup();
		}

		private void Cleanup()
		{
		}

		public unsafe RenderStyles CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			RenderStyles renderStyle = null;
			PRILENOR.RenderStyles* intPtr = (PRILENOR.RenderStyles*)(void*)intptrDispObj;
			renderStyle = Module1.CreateRenderStyles(intPtr,bXApp);
			return renderStyle;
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
			// SuppressFinalize runs only after Dispose(true) returns, so a throw there leaves
			// finalization enabled.
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}
	}
}
