// Stand-in for UnityEngine.Profiling.Profiler (Unity is not here): memory figures of this process and its
// managed heap, in bytes.
using System;

namespace UnityEngine.Profiling {
	public static class Profiler {
		/// <summary>Memory the process holds from the system.</summary>
		public static long GetTotalReservedMemoryLong() {
			return Environment.WorkingSet;
		}

		/// <summary>Memory in use by live objects.</summary>
		public static long GetTotalAllocatedMemoryLong() {
			return GC.GetTotalMemory(false);
		}

		public static long GetTotalUnusedReservedMemoryLong() {
			return Math.Max(0, GetTotalReservedMemoryLong() - GetTotalAllocatedMemoryLong());
		}

		/// <summary>Size of the managed heap (as of the last collection, and at least what is in use).</summary>
		public static long GetMonoHeapSizeLong() {
			return Math.Max(GC.GetGCMemoryInfo().HeapSizeBytes, GC.GetTotalMemory(false));
		}

		public static long GetMonoUsedSizeLong() {
			return GC.GetTotalMemory(false);
		}
	}
}
