/*
 * Requires a CameraTriggerAI on the same GameObject; Register and UnRegister have empty bodies.
 */
using ElroRia.RiftWorlds.CoreLoop.Battle.AI;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Mediators
{
    [RequireComponent(typeof(CameraTriggerAI))]
    public class CameraManagerMediator : MonoBehaviour
    {
        public void Register()
        {
        }

        public void UnRegister()
        {
        }
    }
}
