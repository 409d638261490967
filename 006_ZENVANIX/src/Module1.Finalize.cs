using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// CObjsMngr.RemoveAll's steps, one per creator type in namespace order (GXEXT 01-03, GXLWSHADERS
	/// 04-09, GXMPS 10-11, GXNAMEDUCS 12-13, GXRENDERS 14-16, GXSURFACE 17-27, GXTIES 28-32, ZENVANIX
	/// 33-90). The wrappers free their native slots in their finalizers, so a step runs them: it waits
	/// for the finalizers already queued, and first collects unreachable wrappers unless
	/// bPendingFinalizeOnly asks for the pending ones alone.
	/// </summary>
	private static void RunFinalizePass([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly)
	{
		// With the flag true no collection runs. Only wrappers that an earlier collection already
		// found unreachable get finalized. A wrapper dropped since then keeps its native slot
		// until some later step passes false.
		if (!bPendingFinalizeOnly)
		{
			// Runs a blocking collection of every generation. It only moves unreachable wrappers
			// onto the finalization queue and runs none of their finalizers, which is why the wait
			// below always follows. A wrapper still referenced from a live root is not found, so
			// its slot stays held however many steps run. The memory of wrappers finalized here is
			// reclaimed only at a later collection.
			GC.Collect();
		}
		// Blocks until the finalizer thread has run every finalizer queued before this call, so
		// those wrappers' native slots are freed when the step returns. Finalizers run in no set
		// order, even within one creator type, so one wrapper's finalizer cannot count on another
		// from the same pass having run or not. This call must never be made from a finalizer: the
		// finalizer thread would wait on itself and the removal would hang. A finalizer that
		// blocks also holds up the whole step.
		GC.WaitForPendingFinalizers();
	}

	/// <summary>
	/// Every step has the same body and makes a pass over the whole heap. A step therefore frees
	/// every unreachable wrapper of any creator type, not only its own. Which types a step reaches
	/// depends only on what has become unreachable by the time it runs, so the order of the calls
	/// is the only thing that separates one type from another. The U1 attribute marshals the flag
	/// as a one-byte bool when the method is reached through marshalling, rather than as the
	/// four-byte default.
	/// </summary>
	internal static void RunFinalizeStep01([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep02([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep03([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep04([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep05([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep06([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep07([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep08([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep09([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep10([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep11([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep12([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep13([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep14([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep15([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep16([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep17([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep18([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep19([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep20([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep21([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep22([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep23([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep24([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep25([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep26([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep27([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep28([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep29([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep30([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep31([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep32([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep33([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep34([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep35([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep36([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep37([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep38([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep39([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep40([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep41([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep42([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep43([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep44([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep45([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep46([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep47([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep48([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep49([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep50([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep51([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep52([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep53([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep54([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep55([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep56([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep57([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep58([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep59([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep60([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep61([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep62([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep63([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep64([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep65([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep66([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep67([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep68([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep69([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep70([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep71([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep72([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep73([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep74([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep75([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep76([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep77([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep78([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep79([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep80([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep81([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep82([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep83([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep84([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep85([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep86([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep87([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep88([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	internal static void RunFinalizeStep89([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
	/// <summary>
	/// Running all ninety steps with the flag false costs ninety blocking full collections and
	/// ninety waits. With the flag true it costs ninety waits and no collection. Keep one step per
	/// creator type, in namespace order, so the numbering stays in line with the ranges listed in
	/// the summary.
	/// </summary>
	internal static void RunFinalizeStep90([MarshalAs(UnmanagedType.U1)] bool bPendingFinalizeOnly) => RunFinalizePass(bPendingFinalizeOnly);
}
