/*
 * Abstract base for the balancing assets that ReactConfigurationSO collects. Until a subclass
 * overrides them, SetLevel does nothing, GetValue returns 0 and GetModifiableType reports
 * BasePercentOfMax.
 */
using ElroRia.RiftWorlds.GeneralUtilities;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Config
{
    public abstract class ReactBalancingSO : ScriptableObject, ISkillBalancing
    {
        [HideInInspector]
        public int Id;

        public virtual void SetLevel(int level)
        {

        }
        
        public virtual float GetValue()
        {
            return 0;
        }

        public virtual ModifiableValueTypes GetModifiableType()
        {
            return ModifiableValueTypes.BasePercentOfMax;
        }
    }
}
