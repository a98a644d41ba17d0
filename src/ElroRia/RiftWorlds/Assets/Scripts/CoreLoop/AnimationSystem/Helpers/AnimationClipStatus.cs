namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers
{
    /// <summary>
    /// Where an animation state's clip is: not begun, playing or done.
    /// </summary>
    public enum AnimationClipStatus
    {
        NotStarted,
        Running,
        Finished
    }
}
