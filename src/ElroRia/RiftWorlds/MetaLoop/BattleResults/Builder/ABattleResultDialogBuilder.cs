/*
 * Base for dialog builders: a subclass fills the builder list, and BuildDialog asks each builder
 * in list order whether it applies to the context and collects the components of those that do.
 */
using System.Collections.Generic;
using ElroRia.RiftWorlds.MetaLoop.BattleResults.Components;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder
{
	public abstract class ABattleResultDialogBuilder
	{
		protected readonly List<IBattleResultComponentBuilder> builders;

		protected abstract void PopulateBuilders();
		
		protected ABattleResultDialogBuilder()
		{
			builders = new List<IBattleResultComponentBuilder>();
			// Runs from the base constructor, before any subclass constructor body, so overrides
			// can rely only on field initializers.
			PopulateBuilders();
		}

		public List<IBattleResultComponent> BuildDialog(ResultScreenContext context, Transform componentParent)
		{
			List<IBattleResultComponent> componentsToReturn = new List<IBattleResultComponent>();
			for (int i = 0; i < builders.Count; i++)
			{
				IBattleResultComponentBuilder builder = builders[i];
				if (builder.CanUseContext(context))
				{
					IBattleResultComponent component = builder.CreateComponent(context, componentParent);
					componentsToReturn.Add(component);
				}
			}
			return componentsToReturn;
		}
	}
}
