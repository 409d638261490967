/*
 * Ties a managed Normal to a native NormalNative pointer. GetInternalObject and toObject expose
 * its INormal interface, and Detach passes the pointer to Module1.DetachNormal. Disposal calls
 * Module1's release and then delete only when Module1.IsNormalOwned is true. Once disposed the
 * pointer is null, so GetInternalObject returns null and Detach does nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using PRILENOR;

namespace GXSURFACE
{
	public partial class Normal : IDisposable
	{
		private unsafe NormalNative* m_pUnMngdObject;

		private bool m_bXApp;

		private ulong m_nMyID;

		/// <summary>
		/// Static, so one counter starting at 1 is shared by every Normal instance.
		/// </summary>
		private static ulong sm_nNextID = 1ul;

		internal unsafe void Detach()
		{
			if (this.m_pUnMngdObject != null)
			{
				Module1.DetachNormal(this.m_pUnMngdObject);
			}
		}

		internal unsafe INormal* GetInternalObject()
		{
			INormal* normalPointer;
			if (this.m_pUnMngdObject != null)
			{
				normalPointer = Module1.GetNormalInterface(this.m_pUnMngdObject);
			}
			else
			{
				normalPointer = null;
			}
			return normalPointer;
		}

		internal bool IsXApp()
		{
			bool flag = this.m_bXApp;
			return flag;
		}

		private void DisposeManaged()
		{
			this.DisposeNative();
		}

		private unsafe void DisposeNative()
		{
			if (this.m_pUnMngdObject != null)
			{
				if (Module1.IsNormalOwned(this.m_pUnMngdObject))
				{
					Module1.ReleaseNormalNative(this.m_pUnMngdObject);
					NormalNative* pmUnMngdObjectPointer = this.m_pUnMngdObject;
					void* voidPointer = (pmUnMngdObjectPointer != null ? Module1.DeleteNormalNative(pmUnMngdObjectPointer, 1) : null);
				}
				// Cleared whether or not the object was owned, so a second Dispose finds null and
				// does nothing.
				this.m_pUnMngdObject = null;
			}
		}

		public unsafe object toObject()
		{
			object objectForIUnknown;
			INormal* internalObjectPointer = this.GetInternalObject();
			objectForIUnknown = Marshal.GetObjectForIUnknown((IntPtr)internalObjectPointer);
			return objectForIUnknown;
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
