using DG.Tweening;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap
{
    /// <summary>
    /// The map camera's zoom: a tween of the camera to a position, after which the action runs.
    /// </summary>
    public partial class WorldMapContainer
    {
        private const float cameraMoveDuration = 0.5f;

        private void DoCameraMove(Vector3 targetPosition, GenericAction onComplete)
        {
            worldMapCamera.transform.DOKill();
            worldMapCamera.transform.DOMove(targetPosition, cameraMoveDuration).SetEase(Ease.InOutSine).OnComplete(() => onComplete());
        }
    }
}
