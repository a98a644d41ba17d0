using System;
using System.Collections;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Helpers.Unity;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources
{
    /// <summary>
    /// Loads an asset in the background on a coroutine host as soon as it is made, and hands it to
    /// the callback (null when the path has no asset) unless the loading was discarded first.
    /// </summary>
    public class ASyncAssetLoader<T> where T : UnityEngine.Object
    {
        private readonly ICoroutineHandler coroutineHandler;
        private readonly string path;
        private readonly Action<T> onLoaded;
        private readonly IEnumerator routine;
        private bool discarded;

        public ASyncAssetLoader(ICoroutineHandler coroutineHandler, string path, Action<T> onLoaded)
        {
            this.coroutineHandler = coroutineHandler;
            this.path = path;
            this.onLoaded = onLoaded;
            routine = LoadAsset();
            coroutineHandler.StartCoroutine(routine);
        }

        /// <summary>
        /// Stops the loading; the callback is not called.
        /// </summary>
        public void DiscardLoading()
        {
            discarded = true;
            coroutineHandler.StopCoroutine(routine);
        }

        private IEnumerator LoadAsset()
        {
            AsyncResourceRequest<T> request = ResourceManager.GetAsync<T>(path);
            T asset = null;
            if (request != null)
            {
                yield return request.Load();
                asset = request.LoadedAsset;
            }

            if (asset == null)
            {
                Log.Warning(LogCategory.RESOURCES, WarningCodes.UNABLE_TO_LOAD_RESOURCE, "Nothing to load at " + path);
            }

            if (!discarded && onLoaded != null)
            {
                onLoaded(asset);
            }
        }
    }
}
