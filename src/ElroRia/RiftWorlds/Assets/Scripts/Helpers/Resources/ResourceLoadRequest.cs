/*
 * Base for asset load requests: keeps the requested path, exposes the loaded asset once a subclass
 * sets it, and leaves Progress to subclasses.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources
{
    public abstract class ResourceLoadRequest<T> where T : Object
    {
        protected T loadedAsset;
        protected readonly string assetPath;

        public abstract float Progress { get; }

        public ResourceLoadRequest(string path)
        {
            assetPath = path;
        }
        
        public T LoadedAsset => loadedAsset;
    }
}
