using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.Balancing
{
    /// <summary>
    /// Dialog prefab paths from the DialogPrefabPathCollection asset, by dialog name.
    /// </summary>
    public class UnityDialogPrefabPathProvider : BaseUnityAssetPathProvider<DialogNames>
    {
        public override string CollectionPath { get { return "Configuration/AssetPathCollections/DialogPrefabPathCollection"; } }
    }
}
