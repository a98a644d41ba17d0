/*
 * Unity asset that holds payment configuration entries as a serialized array.
 */
using ElroRia.RiftWorlds.RiftWorldsClient.Payments.Balancing;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Config
{
    public class PaymentsConfigurationSO : ScriptableObject
    {
        public PaymentConfigurationVO[] PaymentData;
    }
}
