/*
 * Exposes simple game-object operations to React behaviour trees: switching the object on or off,
 * destroying it, removing its Reactor and recycling it.
 */
using System;

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Helpers.Pooling;

using React;

using UnityEngine;
using Object = UnityEngine.Object;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect {
    [ReactExpose]
    public class GameObjectHelper : MonoBehaviour {
        public void SetActive(bool active) {
            gameObject.SetActive(active);
        }

        /// <summary>
        /// Strips the Reactor first and hands each BaseBattleComponent back to its own spawner. The
        /// object then returns either through its EffectEntity's ReleaseFromSpawner or, when it has
        /// no EffectEntity, straight to the pool.
        /// </summary>
        public void Recycle() {
            DestroyReactor();
            foreach (var element in gameObject.GetComponents<BaseBattleComponent>()) {
                element.Spawner.Destroy(element);
            }

            EffectEntity entity = gameObject.GetComponent<EffectEntity>();
            if (entity != null) {
                entity.ReleaseFromSpawner();
            } else {
                gameObject.Recycle();
            }
        }

        public void Destroy() {
            Destroy(gameObject);
        }

        public void DestroyReactor() {
            Reactor reactor = gameObject.GetComponent<Reactor>();
            if (reactor) {
                Destroy(reactor);
            }
        }
    }
}
