/*
 * Wraps a native IShader pointer as a managed Shader: CreateFromDispatch reinterprets the IntPtr
 * and passes it, with bXApp, to Module1.WrapShader. The class holds no fields, and its disposal
 * reaches only the empty Cleanup.
 */
using System;
using System.Runtime.ExceptionServices;

namespace GXLWSHADERS
{

	public class GXMGDCreatorShader : IDisposable
	{
		public GXMGDCreatorShader()
		{
		}



		private void Destruct()
		{
			Cleanup();
		}

		private void Cleanup()
		{
		}

		public unsafe Shader CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			Shader shader = null;
			// The cast checks nothing, so the IntPtr must address a PRILENOR.IShader.
			PRILENOR.IShader* intPtr = (PRILENOR.IShader*)(void*)intptrDispObj;
			shader = Module1.WrapShader(intPtr, bXApp);
			return shader;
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
