/*
 * Unity asset that holds the gacha ticket configurations as a serialized array.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class GachaConfigurationSO : ScriptableObject
    {
        public GachaTicketConfigurationVO[] GachaTickets;
    }
}
