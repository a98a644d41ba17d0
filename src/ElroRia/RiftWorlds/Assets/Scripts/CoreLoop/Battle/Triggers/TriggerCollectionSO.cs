/*
 * Wraps one TriggerCollection in a ScriptableObject asset, starting as an empty collection rather
 * than null.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers.Data;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Triggers
{
    public class TriggerCollectionSO : ScriptableObject
    {
        public TriggerCollection Triggers = new TriggerCollection();
    }
}
