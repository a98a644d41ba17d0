/*
 * Points the generic asset path provider for PopupNames at the popup prefab path collection asset.
 * All lookup logic sits in the base class.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    public class UnityPopupPrefabPathProvider : BaseUnityAssetPathProvider<PopupNames> 
    {
        public UnityPopupPrefabPathProvider()
        {
        }

        public override string CollectionPath { get { return "Configuration/AssetPathCollections/PopupPrefabPathCollection"; } }
    }
}
