/*
 * Runs the preload for one scene and exposes its progress and a completion flag for polling. A
 * scene without a preload action is marked complete at once.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;

namespace ElroRia.RiftWorlds.Assets.Scripts.Loading
{
	public class ScenePreloader
	{
		private bool isComplete;
		private ScenePreloadAction currentAction;

		public ScenePreloader()
		{
			isComplete = false;
		}

		public float LoadProgress
		{
			get
			{
				return currentAction != null ? currentAction.LoadPercentage : 0;
			}
		}

		public bool IsComplete
		{
			get
			{
				return isComplete;
			}
		}

		public void PreloadScene(SceneNames state)
		{
			isComplete = false;
			currentAction = ScenePreloadActionFactory.CreatePreloadForScene(state);
			if (currentAction != null)
			{
				currentAction.Load(OnPreloadComplete);
			}
			else
			{
				OnPreloadComplete();
			}
		}

		private void OnPreloadComplete()
		{
			// Dropping the action makes LoadProgress read 0 after completion, so IsComplete is the
			// value to check for the finished state.
			currentAction = null;
			isComplete = true;
		}
	}
}
