using UnityEngine;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Helpers
{
    /// <summary>
    /// Marks a string field of serialized data as the path of an asset of the given type, so editors can
    /// offer a picker for it. The game loads such paths through ResourceManager.
    /// </summary>
    public class AssetPathAttribute : PropertyAttribute
    {
        /// <param name="assetType">The kind of asset the path points at.</param>
        /// <param name="isResourcesPath">True when the path is relative to a Resources folder and has
        /// no file extension, the form ResourceManager.Get takes.</param>
        public AssetPathAttribute(AssetTypes assetType, bool isResourcesPath)
        {
            AssetType = assetType;
            IsResourcesPath = isResourcesPath;
        }

        public AssetTypes AssetType { get; private set; }

        public bool IsResourcesPath { get; private set; }
    }
}
