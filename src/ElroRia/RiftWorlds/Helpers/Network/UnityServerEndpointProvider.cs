/*
 * Reads a text resource on every call, trims it, and splits it at the last colon into a host and a
 * port. The port is parsed as an integer in the invariant culture.
 */
using System.Collections.Generic;
using System.Globalization;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.External;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Network
{
    /// <summary>
    /// The game server's address, "host:port", from the setting at SettingPath.
    /// </summary>
    public class UnityServerEndpointProvider : ExternalService, IServerEndpointProvider
    {
        public const string SettingPath = "Configuration/Network/ServerEndpoint";

        public KeyValuePair<string, int> GetGameAddress()
        {
            string address = ResourceManager.Get<TextAsset>(SettingPath).text.Trim();
            // Splitting at the last colon keeps any earlier colons in the host, so "h:7777" gives
            // ("h", 7777). Text without a colon gives -1 here, and Substring then throws.
            int separator = address.LastIndexOf(':');
            return new KeyValuePair<string, int>(address.Substring(0, separator), int.Parse(address.Substring(separator + 1), CultureInfo.InvariantCulture));
        }
    }
}
