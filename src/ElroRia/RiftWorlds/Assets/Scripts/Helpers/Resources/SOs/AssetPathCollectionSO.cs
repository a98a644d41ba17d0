/*
 * Groups references to the dialog, popup and scene path collection assets so one asset reaches all
 * three.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    public class AssetPathCollectionSO : ScriptableObject
    {
        public DialogPrefabPathCollectionSO DialogPrefabPaths;

        public PopupPrefabPathCollectionSO PopupPrefabPaths;

        public ScenePathCollectionSO ScenePaths;
    }
}
