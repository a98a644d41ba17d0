/*
 * Points the generic asset-path provider base at the scene path collection asset, with entries
 * keyed by SceneNames.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityScenePathProvider : BaseUnityAssetPathProvider<SceneNames>
    {
        #region API methods

        public override string CollectionPath {
            get { return "Configuration/AssetPathCollections/ScenePathCollection"; }
        }

        #endregion
    }
}
