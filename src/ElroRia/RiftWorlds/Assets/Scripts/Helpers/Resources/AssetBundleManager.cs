using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources
{
    /// <summary>
    /// The asset bundles ResourceManager falls back to when Resources has no asset. The game ships
    /// every asset in Resources, so there are no bundles: no asset has one.
    /// </summary>
    public static class AssetBundleManager
    {
        /// <summary>
        /// The loaded bundle that holds an asset, or null when none does.
        /// </summary>
        public static AssetBundle GetBundleForAsset(string resourcePath)
        {
            return null;
        }

        /// <summary>
        /// The name of an asset inside its bundle: its Resources path.
        /// </summary>
        public static string GetAssetBundleResourcePath(string resourcePath)
        {
            return resourcePath;
        }
    }
}
