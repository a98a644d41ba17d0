/*
 * Each frame after Update, moves this object to the average position of its remaining targets, and
 * leaves it where it is when none remain.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Model.Interfaces
{
    /// <summary>
    /// Keeps its object in the middle of its targets.
    /// </summary>
    public class TargetCenteralizer : MonoBehaviour
    {
        public readonly List<Transform> Targets = new List<Transform>();

        private void LateUpdate()
        {
            // Unity's == reports destroyed objects as null, so targets destroyed since the last
            // frame are dropped from the list here.
            Targets.RemoveAll(target => target == null);
            if (Targets.Count == 0)
            {
                return;
            }
            Vector3 sum = Vector3.zero;
            foreach (Transform target in Targets)
            {
                sum += target.position;
            }
            transform.position = sum / Targets.Count;
        }
    }
}
