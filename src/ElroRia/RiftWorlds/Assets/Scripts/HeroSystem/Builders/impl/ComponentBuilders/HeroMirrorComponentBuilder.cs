/*
 * Mirrors a hero when the construction parameters ask for it, by turning it 180 degrees about its
 * up axis and negating its x scale.
 */
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.api;
using ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.VOs;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.HeroSystem.Builders.impl.ComponentBuilders
{
    public class HeroMirrorComponentBuilder : IHeroEntityComponentBuilder
    {
       public void BuildComponent(HeroEntityConstructionVO constructionVo)
        {
            if (constructionVo.Parameters.Mirror)
            {
                Transform heroTransform = constructionVo.HeroGameObject.transform;

                //rotate
                Quaternion rotation = heroTransform.rotation;
                // Multiplying on the right applies the turn around the hero's own up axis, not the
                // world up axis.
                rotation *= Quaternion.AngleAxis(180f, Vector3.up);
                heroTransform.rotation = rotation;

                //mirror
                Vector3 scale = heroTransform.localScale;
                // Negating x flips the model left to right, so the turned hero appears as its
                // mirror image; a scale of (1,1,1) becomes (-1,1,1).
                scale.x = scale.x * -1f;
                heroTransform.localScale = scale;
            }
        }
    }
}
