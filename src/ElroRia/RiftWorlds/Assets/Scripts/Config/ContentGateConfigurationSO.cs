/*
 * Unity asset that holds the content gate entries as a plain serialized array.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.ContentGate.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class ContentGateConfigurationSO : ScriptableObject
    {
        public ContentGateVO[] ConfigEntries;
    }
}
