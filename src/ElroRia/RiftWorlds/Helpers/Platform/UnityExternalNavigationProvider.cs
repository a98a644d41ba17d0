/*
 * Opens a URL for the navigation provider by handing it to the engine's Application.OpenURL.
 */
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Platform.External;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Platform
{
    public class UnityExternalNavigationProvider : ExternalService, IExternalNavigationProvider
    {
        public void OpenUrl(string url)
        {
            Application.OpenURL(url);
        }
    }
}
