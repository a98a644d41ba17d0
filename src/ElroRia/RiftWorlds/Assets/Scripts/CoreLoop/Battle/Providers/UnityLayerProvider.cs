/*
 * Implements ILayerProvider through Unity's LayerMask.NameToLayer, which returns -1 when no layer
 * has that name.
 */
using ElroRia.RiftWorlds.Communication.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers
{
    public class UnityLayerProvider : ExternalService, ILayerProvider
    {
        public int GetLayerByName(string layerName)
        {
            return LayerMask.NameToLayer(layerName);
        }
    }
}
