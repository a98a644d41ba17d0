/*
 * Answers the platform provider's bundle identifier with the engine's
 * Application.bundleIdentifier, read on every call.
 */
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Platform.External;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Platform
{
    public class UnityPlatformProvider : ExternalService, IPlatformProvider
    {
        public string GetBundleIdentifier()
        {
            return Application.bundleIdentifier;
        }
    }
}
