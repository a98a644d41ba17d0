/*
 * Base class for React components. Awake caches the IReactDataProvider found on the same
 * GameObject, and every helper here reads the hero and the current target through it, so none of
 * them may run before Awake.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using React;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React {
	/// <summary>
	/// The old BattleBehaviour for React components
	/// </summary>
	public class ReactBehaviour : UnityEngine.MonoBehaviour {
		/// <summary>
		/// Universal components
		/// </summary>
		protected Assets.Tools.React.Scripts.IReactDataProvider reactData;

		public HeroAdapter Hero => reactData.Hero;

		public bool HasTarget() {
			// A dead target counts as no target, even though it stays stored until Reset or
			// SetTarget replaces it.
			return CurrentTarget != null && CurrentTarget.IsAlive;
		}

		public void Reset() {
			CurrentTarget = null;
		}

		protected virtual void Awake() {
			reactData = GetComponent<Assets.Tools.React.Scripts.IReactDataProvider>();
		}

		protected bool BelongsToHero(int inGameId) {
			return inGameId == reactData.Hero.InGameId;
		}

		/// <summary>
		/// Turns an id match with the owning hero into Success and anything else into Continue.
		/// </summary>
		protected NodeResult UseEvent(int inGameId) {
			return BelongsToHero(inGameId) ? NodeResult.Success : NodeResult.Continue;
		}

		protected void SetTarget(int inGameId) {
			// Looks the id up through HeroSpawnService and stores the result as reactData.Target.
			reactData.Target = ServiceRegistry.Get<HeroSpawnService>().GetHero<ITarget>(inGameId);
		}
		
		// The old delegate TargetProvider
		protected virtual ITarget CurrentTarget {
			// Subclasses may override this property, and HasTarget and Reset both go through it.
			get => reactData.Target;
			set => reactData.Target = value;
		}
	}
}
