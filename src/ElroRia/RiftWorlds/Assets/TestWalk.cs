/*
 * Moves the object along world X at Speed units per second while every listed animator plays its
 * run state, and each frame snaps the object's height to whatever collider lies below it.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets
{
    public class TestWalk : MonoBehaviour
    {
        public Animator[] Animators;

        public float Speed = 1.5f;

        void Awake()
        {
            // Animators must be assigned in the inspector; each entry gets both flags once, at
            // start.
            for (int i = 0; i < Animators.Length; i++)
            {
                Animators[i].SetBool("CombatIdle", true);
                Animators[i].SetBool("Run", true);
            }
        }

        void Update()
        {
            transform.position += new Vector3(Speed, 0f, 0f) * Time.deltaTime;

            // Starting the ray 5 units above the current position lets it find ground that has
            // risen by up to that much since the last frame; the hit's y becomes the new height
            // while x and z are kept.
            Ray ray = new Ray(transform.position + Vector3.up * 5f, Vector3.down);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, float.MaxValue))
            {
                transform.position = new Vector3(transform.position.x, hit.point.y, transform.position.z);
            }
        }
    }
}
