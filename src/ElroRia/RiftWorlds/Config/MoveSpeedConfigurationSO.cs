/*
 * Unity asset that holds move speed configuration entries as a serialized public array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Config
{
    public class MoveSpeedConfigurationSO : ScriptableObject
    {
        [Tooltip("This data comes from the google spreadsheet.")]
        [SerializeField]
        public MoveSpeedConfigurationVO[] VOs;
    }
}
