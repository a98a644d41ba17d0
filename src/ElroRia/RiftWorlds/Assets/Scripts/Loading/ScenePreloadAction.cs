/*
 * Defines the preload action tree: each action is started with Load and reports back through its
 * completion callback. The composite starts all its children at once, counts their callbacks and
 * completes when the count reaches the number of children; its progress is the plain average of
 * theirs. The factory picks the root action for a scene.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.Assets.Scripts.Loading.Actions.Battle;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.Loading
{
	public abstract class ScenePreloadAction
	{
		private Action onCompleteAction;

		public abstract float LoadPercentage { get; }

		protected abstract void DoLoad();

		protected ScenePreloadAction()
		{
		}

		public void Load(Action onComplete)
		{
			// The callback is stored before DoLoad because an action can finish during DoLoad, as
			// an empty composite does.
			onCompleteAction = onComplete;
			DoLoad();
		}

		protected void LoadComplete()
		{
			onCompleteAction.Invoke();
		}
	}

	public class ScenePreloadActionComposite : ScenePreloadAction
	{
		private readonly List<ScenePreloadAction> actionsToPerform;
		private int completedActions;

		public ScenePreloadActionComposite()
		{
			actionsToPerform = new List<ScenePreloadAction>();
		}

		public void AddAction(ScenePreloadAction action)
		{
			actionsToPerform.Add(action);
		}

		public override float LoadPercentage
		{
			get
			{
				// An empty composite counts as fully loaded.
				if (actionsToPerform.Count <= 0)
				{
					return 1f;
				}
				
				float averageProgress = 0;
				for (int i = 0; i < actionsToPerform.Count; i++)
				{
					averageProgress += actionsToPerform[i].LoadPercentage;
				}

				// Unweighted: children at 1, 0.5 and 0 give 0.5, however many leaves each child
				// holds.
				return averageProgress / actionsToPerform.Count;
			}
		}

		/// <summary>
		/// Subclasses add their children first and then call this; children are started in list
		/// order without waiting for each other.
		/// </summary>
		protected override void DoLoad()
		{
			completedActions = 0;
			if (actionsToPerform.Count <= 0)
			{
				LoadComplete();
			}
			else
			{
				for (int i = 0; i < actionsToPerform.Count; i++)
				{
					actionsToPerform[i].Load(OnChildLoaded);
				}
			}
		}

		private void OnChildLoaded()
		{
			completedActions++;
			// The last child to report, whichever it is, completes this composite.
			if (completedActions == actionsToPerform.Count)
			{
				LoadComplete();
			}
		}
	}

	public static class ScenePreloadActionFactory
	{
		public static ScenePreloadAction CreatePreloadForScene(SceneNames state)
		{
			ScenePreloadAction action = null;
			switch (state)
			{
				case SceneNames.DEV_battle_scene:
				case SceneNames.DEV_battle_scene_empty_grid:
				case SceneNames.DEV_battle_scene_leader_group:
				case SceneNames.DEV_battle_scene_retreat:
				case SceneNames.DEV_battle_scene_helpers:
				case SceneNames.DEV_battle_scene_controlled_leader:
				case SceneNames.DEV_battle_scene_auto_leader:
				case SceneNames.DEV_battle_group:
				case SceneNames.DEV_battle_scene_for_battle_tutorials:
				case SceneNames.DEV_battle_scene_for_battle_tutorials_1:
				case SceneNames.DEV_battle_scene_cutscene:
				case SceneNames.DEV_battle_scene_final_test:
				case SceneNames.DEV_battle_scene_v2:
				case SceneNames.DEV_battle_scene_ai:
				case SceneNames.DEV_battle_player_vs_player:
				case SceneNames.DEV_battle_daily_challenge:
				case SceneNames.DEV_battle_arcane_trials:
				case SceneNames.DEV_battle_catch_boss:
				case SceneNames.DEV_battle_rune_tutorial:
					action = new BattleScenePreloadAction();
					break;
				default:
					break;
			}

			// Scenes not listed yield null, which ScenePreloader treats as nothing to preload.
			return action;
		}
	}
}
