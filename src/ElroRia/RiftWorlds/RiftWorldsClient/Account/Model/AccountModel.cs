using ElroRia.RiftWorlds.Communication.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Account.Model
{
    /// <summary>
    /// The account the client is signed in with. Before login it is an empty device account (id 0),
    /// so views that show it early read no null.
    /// </summary>
    public class AccountModel : BaseModel
    {
        public AccountVO AccountVO { get; set; }

        public AccountModel()
        {
            AccountVO = new AccountVO();
        }
    }
}
