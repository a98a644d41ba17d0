namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers
{
    /// <summary>
    /// What a state of a hero's animator reports to its AnimatorEventDispatcher.
    /// </summary>
    public enum AnimatorEventTypes
    {
        StateEntered,
        StateLeft,
        AnimationStarted,
        AnimationFinished
    }
}
