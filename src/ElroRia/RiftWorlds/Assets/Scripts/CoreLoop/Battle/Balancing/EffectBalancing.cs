/*
 * Maps effect keys to prefab resource names. Load turns them into a pool of loaded prefabs under
 * the same keys, built only once.
 */
using System;
using System.Collections.Generic;

using ElroRia.RiftWorlds.Config;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using SerializableDictionary = Assets.SerializableDictionary<string, string>;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing
{
	public class EffectBalancing : ReactBalancingSO
	{
		/// <summary>
		/// Concrete, non-generic subclass that gives the string-to-string dictionary a type that
		/// can be serialized and edited as a field.
		/// </summary>
		[Serializable]
		public class EffectLink : SerializableDictionary
		{
			public EffectLink () : base() { }
		}	

		public EffectLink Effects = new EffectLink();
	
		[NonSerialized]
		public Dictionary<string, UnityEngine.GameObject> EffectPool;

		public void Load()
		{
			// The pool is built only once, and later calls do nothing. Entries added to Effects
			// after the first Load never reach EffectPool.
			if (EffectPool == null)
			{
				EffectPool = new Dictionary<string, UnityEngine.GameObject>(Effects.Count);

				foreach (KeyValuePair<string, string> kvp in Effects)
				{
					UnityEngine.GameObject prefab = ResourceCache.Instance.GetPrefabWithComponent<EffectEntity>(kvp.Value);

					// A missing prefab is only logged. The key is still added with a null value,
					// so pool lookups can yield null.
					if (prefab == null)
					{
						Log.Warning(LogCategory.CLIENT, (uint)WarningCodes.UNABLE_TO_LOAD_RESOURCE, $"Unable to load effect entity '{kvp.Key}'");
					}

					EffectPool.Add (kvp.Key, prefab);
				}
            }
		}
	}
}
