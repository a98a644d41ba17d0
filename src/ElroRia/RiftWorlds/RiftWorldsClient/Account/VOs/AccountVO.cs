using ElroRia.RiftWorlds.RiftWorldsClient.Account.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Account.VOs
{
    /// <summary>
    /// The signed-in account as the server sends it at login.
    /// </summary>
    public class AccountVO
    {
        public long Id;
        public AuthServiceTypes AuthServiceType;
    }
}
