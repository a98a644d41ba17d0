/*
 * Sets how parallel results combine: fail when any one fails, or succeed when any one succeeds.
 */
namespace React
{
    public enum ParallelPolicy
    { 
        FailIfOneFails,
        SucceedIfOneSucceeds
    }
}
