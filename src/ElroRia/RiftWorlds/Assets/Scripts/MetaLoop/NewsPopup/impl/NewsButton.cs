using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.News.Balancing.Services.External.api;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.NewsPopup.impl
{
    /// <summary>
    /// The home screen's news button, shown while the news configuration holds news.
    /// </summary>
    public class NewsButton : BaseButton
    {
        public void Register()
        {
            SetVisible(ExternalDependenciesRegistry.Get<INewsConfigurationProvider>().GetNewsConfigurations().Count > 0);
        }

        public void UnRegister()
        {
        }
    }
}
