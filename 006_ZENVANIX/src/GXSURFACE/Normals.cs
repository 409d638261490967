/*
 * Keeps a managed Normals bound to a native NormalsNative pointer. GetInternalObject yields its
 * PRILENOR.Normals interface, which toObject turns into a runtime object. Detach passes the
 * pointer to Module1.DetachNormals but leaves the field set. On disposal, Module1.IsNormalsOwned
 * decides whether ReleaseNormalsNative and then DeleteNormalsNative run.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace GXSURFACE
{
	public partial class Normals : IDisposable
	{
		private unsafe NormalsNative* m_pUnMngdObject;

		private bool m_bXApp;

		private ulong m_nMyID;

		/// <summary>
		/// Static, so a single counter starting at 1 serves all Normals instances.
		/// </summary>
		private static ulong sm_nNextID = 1ul;

		internal unsafe void Detach()
		{
			if (this.m_pUnMngdObject != null)
			{
				Module1.DetachNormals(this.m_pUnMngdObject);
			}
		}

		internal unsafe PRILENOR.Normals* GetInternalObject()
		{
			PRILENOR.Normals* normalsPointer;
			if (this.m_pUnMngdObject != null)
			{
				normalsPointer = Module1.GetNormalsInterface(this.m_pUnMngdObject);
			}
			else
			{
				normalsPointer = null;
			}
			return normalsPointer;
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
				if (Module1.IsNormalsOwned(this.m_pUnMngdObject))
				{
					Module1.ReleaseNormalsNative(this.m_pUnMngdObject);
					NormalsNative* pmUnMngdObjectPointer = this.m_pUnMngdObject;
					void* voidPointer = (pmUnMngdObjectPointer != null ? Module1.DeleteNormalsNative(pmUnMngdObjectPointer, 1) : null);
				}
				// Runs even when the native object is not owned, so the wrapper forgets it without
				// releasing it, and a repeated Dispose is a no-op.
				this.m_pUnMngdObject = null;
			}
		}

		public unsafe object toObject()
		{
			object objectForIUnknown;
			PRILENOR.Normals* internalObjectPointer = this.GetInternalObject();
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
