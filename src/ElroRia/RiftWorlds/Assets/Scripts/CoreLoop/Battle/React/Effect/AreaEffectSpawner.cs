/*
 * An EffectSpawner that scales every effect it creates to the area skill's size. It receives an
 * AreaOfEffectBalancing through its IBalancingUser setter, lets the base class create the effect,
 * and then applies the balancing's Size as a uniform scale.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect
{
    /// <summary>
    /// Spawns the effects of an area skill, each scaled to the size of the skill's area.
    /// </summary>
    [global::React.ReactExpose("Effect/", false, "")]
    public class AreaEffectSpawner : EffectSpawner, IBalancingUser<AreaOfEffectBalancing>
    {
        /// <summary>
        /// Must be set before the first effect is created, because CreateEffect reads its Size.
        /// </summary>
        private AreaOfEffectBalancing areaBalancing;

        /// <summary>
        /// Implemented explicitly and write-only, so the balancing can be assigned only through an
        /// IBalancingUser&lt;AreaOfEffectBalancing&gt; reference.
        /// </summary>
        AreaOfEffectBalancing IBalancingUser<AreaOfEffectBalancing>.Balancing
        {
            set { areaBalancing = value; }
        }

        protected override EffectEntity CreateEffect(string effectName, string label, bool requiresLivingTarget, Vector3 position, Quaternion rotation, Transform parent = null)
        {
            EffectEntity effect = base.CreateEffect(effectName, label, requiresLivingTarget, position, rotation, parent);
            // The base may return null; that null is passed on and nothing is scaled.
            if (effect != null)
            {
                // The assignment replaces the prefab's own scale on all three axes. For example, a
                // Size of 3 gives a local scale of (3, 3, 3).
                effect.transform.localScale = Vector3.one * areaBalancing.Size;
            }
            return effect;
        }
    }
}
