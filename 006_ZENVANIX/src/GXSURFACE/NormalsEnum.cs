/*
 * Holds an enumerator's native state as a pointer to a 32-byte NativeBuffer32B, plus the current
 * INormal and the bXApp flag. Dispose(true) and Dispose(false) both end in DisposeNative, because
 * DisposeManaged only forwards to it.
 */
using System;
using System.Collections;
using System.Runtime.ExceptionServices;
using System.Runtime.CompilerServices;
using PRILENOR;

namespace GXSURFACE
{
	public partial class NormalsEnum : IDisposable, IEnumerator
	{
		private unsafe NativeBuffer32B* m_pUnMngdObject;

		private unsafe PRILENOR.INormal* pCurrent;

		private bool m_bXApp;

		private void DisposeManaged()
		{
			this.DisposeNative();
		}

		internal bool IsXApp()
		{
			bool flag = this.m_bXApp;
			return flag;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool A_0)
		{
			if (A_0)
			{
				this.DisposeManaged();
			}
			else
			{
				this.DisposeNative();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
