/*
 * Samples frame rate and allocated memory about once per TrackDelay second into a shared Snapshot,
 * which StatisticOnScreen reads. Update decides when to sample by comparing against Time.time.
 */
using System.Linq.Expressions;
using System.Timers;
using ElroRia.RiftWorlds.MetaLoop.Common;

using UnityEngine;

public class GrafanaMetrics : MonoBehaviour
{
    private const int TrackDelay = 1;
    private const string FPS_METRICS = "RiftWorlds.FPS";
    private const string DRAW_CALLS_METRICS = "RiftWorlds.DrawCalls";
    private const string POLY_COUNT_METRICS = "RiftWorlds.PolyCount";
    private const string TOTAL_ALLOCATED_MEMORY_METRICS = "RiftWorlds.TotalAllocatedMemory";

    public SnapshotData Snapshot { get; set; }

    private float delay;
    private float accum;
    private int frames;

    public GrafanaMetrics()
    {
        Snapshot = new SnapshotData();
    }

    private void Start()
    {

    }

    private void Update()
    {
        if (delay < Time.time)
        {
            // delay starts at 0, so sampling begins on the first frame once Time.time has advanced
            // past it.
            delay = Time.time + TrackDelay;
            FPSMetrics();
            MemoryMetrics();
        }

    }

    private void FPSMetrics()
    {
        // Each sample is the rate of the current frame alone, scaled by timeScale, and Fps is the
        // mean of all samples so far, so samples of 60 and then 30 give 45. frames counts samples,
        // not rendered frames.
        accum += Time.timeScale / Time.deltaTime;
        frames++;

        Snapshot.Fps = accum / frames;
    }

    private void MemoryMetrics()
    {
        Snapshot.Memory = UnityEngine.Profiler.GetTotalAllocatedMemory() / SnapshotData.Megabyte;
    }

    public class SnapshotData
    {
        public float Fps;
        public float Memory;
        public int DrawCalls;
        public int PolyCount;

        public static float Megabyte = 1000000f; //10^6
    }
}
