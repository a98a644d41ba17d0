using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    /// <summary>
    /// Asset paths by key from the path collection asset at CollectionPath, loaded on the first
    /// lookup.
    /// </summary>
    public abstract class BaseUnityAssetPathProvider<TKey> : ExternalService, IAssetPathProvider<TKey>
    {
        private AssetProvider<TKey, string> paths;

        public abstract string CollectionPath { get; }

        public string GetAssetPath(TKey key)
        {
            if (paths == null)
            {
                paths = new AssetProvider<TKey, string>(CollectionPath);
            }
            return paths.GetAsset(key);
        }
    }
}
