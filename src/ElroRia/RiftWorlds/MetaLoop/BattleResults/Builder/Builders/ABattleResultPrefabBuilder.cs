/*
 * Builds a result component from a prefab: the subclass gives the path, the prefab is instantiated
 * under the given parent, optionally moved among its siblings, and its result component is
 * configured with the context.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.MetaLoop.BattleResults.Components;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder.Builders
{
	public abstract class ABattleResultPrefabBuilder : IBattleResultComponentBuilder
	{
		protected int RenderOffset = 0;
		public abstract bool CanUseContext(ResultScreenContext context);
		protected abstract string PrefabPath(ResultScreenContext context);
		
		public IBattleResultComponent CreateComponent(ResultScreenContext context, Transform componentParent)
		{
			GameObject resource = ResourceManager.Get<GameObject>(PrefabPath(context));
			GameObject go = Object.Instantiate(resource, componentParent, false) as GameObject;
			if (RenderOffset != 0)
			{
				// E.g. sibling index 4 with RenderOffset -2 moves the instance to index 2.
				go.transform.SetSiblingIndex(go.transform.GetSiblingIndex() + RenderOffset);
			}
			
			IBattleResultComponent component = go.GetComponent<IBattleResultComponent>();
			if (component == null)
			{
				// Prefabs lacking a result component get an empty one, so Configure always has a
				// target.
				component = go.AddComponent<EmptyBattleResultComponent>();
			}
			component.Configure(context);

			return component;
		}
	}
}
