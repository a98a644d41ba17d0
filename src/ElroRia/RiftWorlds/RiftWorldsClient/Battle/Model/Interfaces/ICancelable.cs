namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces
{
    /// <summary>
    /// A skill's behaviour part that can be stopped midway, when the skill is reset or cancelled.
    /// </summary>
    public interface ICancelable
    {
        void Cancel();
    }
}
