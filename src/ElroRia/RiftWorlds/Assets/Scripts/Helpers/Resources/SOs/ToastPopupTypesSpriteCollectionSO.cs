/*
 * Maps each ToastPopupTypes value to a ToastPopupIconsVO pair of background and icon sprites;
 * GetSerialiedAssets returns the stored map.
 */
using Assets;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.Enums;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs
{
    /// <summary>
    /// Implements no collection interface; callers use GetSerialiedAssets or the public field
    /// directly.
    /// </summary>
    public class ToastPopupTypesSpriteCollectionSO : ScriptableObject
    {
        [System.Serializable]
        public class ToastPopupVoAtlas : SerializableDictionary<ToastPopupTypes, ToastPopupIconsVO> { }

        public ToastPopupVoAtlas PopupVoAtlas = new ToastPopupVoAtlas();

        public SerializableDictionary<ToastPopupTypes, ToastPopupIconsVO> GetSerialiedAssets()
        {
            return PopupVoAtlas;
        }
    }
}
