/*
 * Shows a row of star icons by spawning pooled copies of a prefab, loaded from
 * PathToAnimationContainer, under this transform. Awake loads the prefab, makes sure it has a
 * LayoutElement and writes the preferred size from the overridable properties, so subclasses
 * change the prefab and size by overriding those. ShowStars recycles all current stars before
 * creating the new amount. Subclasses can override InstantiateStars to spawn the stars over time.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Helpers.Pooling;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class BaseStarsController : MonoBehaviour
    {
        protected GameObject StarComponant;

        protected IList<GameObject> Stars;
        protected LayoutElement LayoutElement;

        protected virtual string PathToAnimationContainer
        {
            get { return "Prefabs/MetaLoop/HeroUpgrade/StarComponant"; }
        }

        protected virtual float PreferredWidth
        {
            get { return 23; }
        }

        protected virtual float PreferredHeight
        {
            get { return 21; }
        }
        
        protected virtual void OnEnable()
        {
        }

        protected virtual void Awake()
        {
            StarComponant = ResourceCache.Instance.Get<GameObject>(PathToAnimationContainer);
            Stars = new List<GameObject>();

            // The LayoutElement is added to and sized on the cached prefab itself, so copies
            // spawned from it afterwards carry this size.
            LayoutElement = StarComponant.GetComponent<LayoutElement>();
            if (LayoutElement == null)
            {
                LayoutElement = StarComponant.AddComponent<LayoutElement>();
            }

            LayoutElement.preferredHeight = PreferredHeight;
            LayoutElement.preferredWidth = PreferredWidth;
        }

        public virtual void ShowStars(int amount)
        {
            Reset();
            InstantiateStars(amount);
        }

        protected virtual void InstantiateStars(int amount)
        {
            // A zero or negative amount spawns nothing.
            for (int i = 0; i < amount; i++)
            {
                Stars.Add(StarComponant.Spawn(transform));
            }
        }

        public void Reset()
        {
            for (int i = 0; i < Stars.Count; i++)
            {
                // Each star goes back to the pool, and the list is cleared afterwards so it
                // matches the now-empty row.
                Stars[i].Recycle();
            }

            Stars.Clear();
        }
    }
}
