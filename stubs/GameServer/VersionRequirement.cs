// Stand-in for the game server: the client versions the server accepts, and its balancing version.
namespace RiftWorldsServer
{
    public class VersionRequirement
    {
        /// <summary>
        /// The oldest client version name accepted, such as "1.0.0".
        /// </summary>
        public string MinimumVersion { get; set; }

        /// <summary>
        /// The network (branch) id a client must send.
        /// </summary>
        public int NetworkId { get; set; }

        /// <summary>
        /// The version of the balancing data the server runs with.
        /// </summary>
        public int BalancingVersion { get; set; }
    }
}
