/*
 * Unity asset that holds a single tutorial configuration as its only field.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class TutorialConfigurationSO : ScriptableObject
    {
        public TutorialConfigurationVO Configuration;
    }
}
