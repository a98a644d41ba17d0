using System.Collections.Generic;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Network.External
{
    /// <summary>
    /// Where the game server is: the start binds the implementation, which reads it from the settings.
    /// </summary>
    public interface IServerEndpointProvider
    {
        /// <summary>
        /// The game server's host name or address (key) and TCP port (value).
        /// </summary>
        KeyValuePair<string, int> GetGameAddress();
    }
}
