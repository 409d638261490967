using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
	private static readonly ConcurrentQueue<IntPtr> deferredReleases = new ConcurrentQueue<IntPtr>();

	/// <summary>
	/// Releases a COM pointer. On Mono, releasing a host object's pointer on the finalizer thread
	/// aborts the runtime, so a wrapper finalized without Dispose leaves its pointer here, and the
	/// next release on another thread lets go of it.
	/// </summary>
	internal static void ReleaseOrDefer(IntPtr p)
	{
		if (Thread.CurrentThread.Name == "Finalizer")
		{
			deferredReleases.Enqueue(p);
			return;
		}
		Marshal.Release(p);
		IntPtr q;
		while (deferredReleases.TryDequeue(out q))
		{
			Marshal.Release(q);
		}
	}
}
