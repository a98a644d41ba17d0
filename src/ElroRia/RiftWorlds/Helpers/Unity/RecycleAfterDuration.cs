/*
 * Recycles its GameObject through ObjectPool once Setup's duration has passed in scaled time.
 */
using ElroRia.RiftWorlds.Helpers.Pooling;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Unity
{
    public class RecycleAfterDuration : MonoBehaviour
    {
        private float duration;
        private float timeAlive;

        /// <summary>
        /// Call on every reuse: without it duration stays 0 or timeAlive stays past it, recycling
        /// on the next Update.
        /// </summary>
        public void Setup(float duration)
        {
            this.duration = duration;
            timeAlive = 0f;
        }

        public void Update()
        {
            timeAlive += Time.deltaTime;
            if (timeAlive >= duration)
            {
                ObjectPool.Recycle(gameObject);
            }
        }
    }
}
