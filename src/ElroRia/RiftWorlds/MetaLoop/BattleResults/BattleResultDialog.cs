/*
 * Builds the battle result dialog from its context: a PvE or PvP builder is chosen by battle type,
 * its components are instantiated under the canvas, and those that are linear states are chained
 * into a sequence that starts right away. Components that can register are registered and
 * unregistered together with the view.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities.StateMachine.Linear;
using ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder;
using ElroRia.RiftWorlds.MetaLoop.BattleResults.Builder.Builders;
using ElroRia.RiftWorlds.MetaLoop.BattleResults.Components;
using ElroRia.RiftWorlds.MetaLoop.Common.DialogComponents;
using ElroRia.RiftWorlds.MetaLoop.WM;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;

namespace ElroRia.RiftWorlds.MetaLoop.BattleResults
{
	public class BattleResultDialog : BaseDialog
	{
		private List<IBattleResultComponent> components;
		private bool useHomeButton;

		public BattleResultDialog()
		{
			//Intentionally Blank
		}

		protected override void ConfigureSharedComponents()
		{
			base.ConfigureSharedComponents();

			// useHomeButton is false until OnContextChanged sets it, which it does for AI battles
			// only.
			if (useHomeButton)
			{
				AddSharedComponent(DialogComponentTypes.HomeButton, true);
			}
		}

		protected override void OnContextChanged()
		{
			base.OnContextChanged();
			
			ResultScreenContext context = GetContext<ResultScreenContext>();
			ABattleResultDialogBuilder builder;

			switch (context.BattleType)
			{
				case BattleNatures.AgainstAI:
					builder = new PvEBattleResultDialogBuilder();
					break;
				case BattleNatures.AgainstPlayer:
					builder = new PvPBattleResultDialogBuilder();
					break;
				default:
					// Any other battle type throws, so the dialog cannot be built for it.
					throw new ArgumentException("Case not handled: " + context.BattleType);
			}

			components = builder.BuildDialog(context, UICanvas.transform);
			LinearStateMachine sequence = new LinearStateMachine();
			for (int i = 0; i < components.Count; i++)
			{
				IBattleResultComponent comp = components[i];
				ILinearState state = comp as ILinearState;
				// Components that are not linear states are shown but not sequenced; the rest run
				// in the order the builder returned them.
				if (state != null)
				{
					sequence.AddState(state);
				}
			}
			sequence.StartSequence();

			useHomeButton = (context.BattleType == BattleNatures.AgainstAI);
		}

		protected override void RegisterView()
		{
			base.RegisterView();
			// Needs components, which exist only after OnContextChanged has run.
			for (int i = 0; i < components.Count; i++)
			{
				IBattleResultRegisterable comp = components[i] as IBattleResultRegisterable;
				if (comp != null)
				{
					comp.Register();
				}
			}
		}

		protected override void UnRegisterView()
		{
			base.UnRegisterView();
			for (int i = 0; i < components.Count; i++)
			{
				IBattleResultRegisterable comp = components[i] as IBattleResultRegisterable;
				if (comp != null)
				{
					comp.UnRegister();
				}
			}
		}
	}
}
