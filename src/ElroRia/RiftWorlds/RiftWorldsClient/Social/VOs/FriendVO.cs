namespace ElroRia.RiftWorlds.RiftWorldsClient.Social.VOs
{
    /// <summary>
    /// A friend of the player, a row of FriendListController's list (which nothing opens yet).
    /// </summary>
    public class FriendVO
    {
    }
}
