using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.Helpers;

namespace ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs
{
    /// <summary>
    /// A skill's behaviour: the Resources path of its behaviour tree and its balancing parts by type.
    /// </summary>
    public class ReactVO
    {
        private readonly Dictionary<Type, ISkillBalancing> balancings;

        public ReactVO(string path, Dictionary<Type, ISkillBalancing> balancings)
        {
            AssetPath = path;
            this.balancings = balancings;
        }

        public string AssetPath { get; private set; }

        /// <summary>
        /// Sets every balancing part to the skill's level.
        /// </summary>
        public void SetSkillLevel(int level)
        {
            foreach (ISkillBalancing balancing in balancings.Values)
            {
                balancing.SetLevel(level);
            }
        }

        /// <summary>
        /// The balancing part of a type; null when the skill has none.
        /// </summary>
        public ISkillBalancing GetBalancing(Type type)
        {
            ISkillBalancing balancing;
            balancings.TryGetValue(type, out balancing);
            return balancing;
        }

        public T GetBalancing<T>() where T : class, ISkillBalancing
        {
            return GetBalancing(typeof(T)) as T;
        }
    }
}
