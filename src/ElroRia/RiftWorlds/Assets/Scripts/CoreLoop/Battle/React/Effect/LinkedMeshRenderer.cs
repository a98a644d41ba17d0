/*
 * Points a particle system's skinned-mesh emission shape at a character's SkinnedMeshRenderer so
 * particles emit from that mesh. On Start it uses the enclosing CharacterConfigurator's renderer,
 * and ParticleEffect later calls SetMeshFromGameObject with the target hero.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;

using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect {
    [RequireComponent(typeof(ParticleSystem))]
    public class LinkedMeshRenderer : MonoBehaviour {
        private void Start() {
            CharacterConfigurator heroFx = GetComponentInParent<CharacterConfigurator>();
            if (heroFx != null) {
                SetMeshToTransform(heroFx.HeroRenderer);
            }
        }

        public void SetMeshFromGameObject(GameObject targetGameObject) {
            if (targetGameObject != null) {
                // Uses the first SkinnedMeshRenderer found on the object or its children.
                SetMeshToTransform(targetGameObject.GetComponentInChildren<SkinnedMeshRenderer>());
            }
        }

        private void SetMeshToTransform(SkinnedMeshRenderer renderer) {
            if (renderer != null) {
                ParticleSystem ps = GetComponent<ParticleSystem>();
                // Other shape types are left unchanged. The shape module is a struct that proxies
                // the system, so assigning through the local copy still updates the particle
                // system.
                if (ps.shape.shapeType == ParticleSystemShapeType.SkinnedMeshRenderer) {
                    ParticleSystem.ShapeModule shape = ps.shape;
                    shape.skinnedMeshRenderer = renderer;
                }
            }
        }
    }
}
