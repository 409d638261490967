/*
 * Wraps a native ShaderSet pointer as a managed ShaderSet: CreateFromDispatch reinterprets the
 * IntPtr and hands it, with bXApp, to Module1.WrapShaderSet. No state is kept, and both disposal
 * paths end in the empty Cleanup.
 */
using System;
using System.Runtime.ExceptionServices;

namespace GXLWSHADERS
{
	
	public class GXMGDCreatorShaderSet: IDisposable
	{
		public GXMGDCreatorShaderSet()
		{
		}

		private void Destruct()
		{
			Cleanup();
		}

		private void Cleanup()
		{
		}

		public unsafe ShaderSet CreateFromDispatch(IntPtr intptrDispObj, bool bXApp)
		{
			ShaderSet shaderSet = null;
			PRILENOR.ShaderSet* intPtr = (PRILENOR.ShaderSet*)(void*)intptrDispObj;
			// bXApp passes through unchanged; this class does not read it.
			shaderSet = Module1.WrapShaderSet(intPtr, bXApp);
			return shaderSet;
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
