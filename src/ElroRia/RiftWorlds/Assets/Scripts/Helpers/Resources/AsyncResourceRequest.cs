using System.Collections;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources
{
    /// <summary>
    /// Loads one asset in the background: a coroutine yields Load(), after which LoadedAsset holds
    /// the asset, or null when there is none. Like ResourceManager.Get it looks in Resources first,
    /// then in the asset bundles.
    /// </summary>
    public class AsyncResourceRequest<T> : ResourceLoadRequest<T> where T : Object
    {
        private ResourceRequest request;
        private bool done;

        public AsyncResourceRequest(string path)
            : base(path)
        {
        }

        /// <summary>
        /// 0 before Load has started, 1 once it has finished.
        /// </summary>
        public override float Progress
        {
            get
            {
                if (done)
                {
                    return 1f;
                }
                return request != null ? request.progress : 0f;
            }
        }

        public IEnumerator Load()
        {
            request = UnityEngine.Resources.LoadAsync<T>(assetPath);
            yield return request;

            loadedAsset = request.asset as T;
            if (loadedAsset == null)
            {
                AssetBundle bundle = AssetBundleManager.GetBundleForAsset(assetPath);
                if (bundle != null)
                {
                    loadedAsset = bundle.LoadAsset<T>(AssetBundleManager.GetAssetBundleResourcePath(assetPath));
                }
            }
            done = true;
        }
    }
}
