/*
 * Holds the state of a tie-method enumerator: an unmanaged enumeration buffer, a
 * PRILENOR.TieMethod pointer and the bXApp flag returned by IsXApp. Disposal by either path calls
 * ReleaseEnumerator, and Dispose then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Collections;

namespace GXTIES
{
	public partial class TieMethodsEnum : IDisposable, IEnumerator
	{
		/// <summary>
		/// Unmanaged enumeration state, released by ReleaseEnumerator on either disposal path.
		/// </summary>
		private unsafe NativeBuffer32B* m_pUnMngdObject;

		private unsafe PRILENOR.TieMethod* pCurrent;

		private bool m_bXApp;

		private void Destruct()
		{
			ReleaseEnumerator();
		}

		/// <summary>
		/// U1 marshals the returned bool as one byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		internal bool IsXApp()
		{
			bool flag = this.m_bXApp;
			return flag;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			// Both branches call ReleaseEnumerator, the disposing one through Destruct.
			if (!disposing)
			{
				ReleaseEnumerator();
			}
			else
			{
				Destruct();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			System.GC.SuppressFinalize(this);
		}
		
	}
}
