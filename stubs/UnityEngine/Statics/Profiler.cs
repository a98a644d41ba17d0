// Stand-in for the Unity engine: UnityEngine.Profiler (its namespace before the engine moved it to
// UnityEngine.Profiling). The allocated memory is the managed heap's size.
using System;

namespace UnityEngine
{
    public sealed class Profiler
    {
        public static uint GetTotalAllocatedMemory()
        {
            long bytes = GC.GetTotalMemory(false);
            return bytes > uint.MaxValue ? uint.MaxValue : (uint)bytes;
        }
    }
}
