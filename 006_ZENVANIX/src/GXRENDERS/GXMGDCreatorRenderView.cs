/*
 * Wraps a native RenderView pointer as a managed RenderView: CreateFromDispatch reinterprets the
 * IntPtr and passes it, with bXApp, to Module1.CreateRenderView. The class is stateless, and both
 * disposal paths reach the empty Cleanup.
 */
using System;
using System.Runtime.ExceptionServices;

namespace GXRENDERS
{
	public class GXMGDCreatorRenderView : IDisposable
	{
		public GXMGDCreatorRenderView()
		{
		}

		private void Destruct()
		{
			Cleanup();
		}

		private void Cleanup()
		{
		}

		public unsafe RenderView CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			RenderView renderView = null;
			// The cast checks nothing, so the caller must supply a PRILENOR.RenderView address.
			PRILENOR.RenderView* intPtr = (PRILENOR.RenderView*)(void*)intptrDispObj;
			renderView = Module1.CreateRenderView(intPtr, bXApp);
			return renderView;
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
