using ElroRia.RiftWorlds.Communication.Model;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Version.Model
{
    /// <summary>
    /// The versions the version check sent and received: the client's version name and balancing
    /// (content) version, and the balancing version of the server's data.
    /// </summary>
    public class VersionInfoModel : BaseModel
    {
        public string VersionName { get; set; }

        public int ClientBalancingVersion { get; set; }

        public int ServerBalancingVersion { get; set; }
    }
}
