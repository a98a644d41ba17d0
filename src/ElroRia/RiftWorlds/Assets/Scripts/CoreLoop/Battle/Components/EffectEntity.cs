/*
 * Carries caster data for a spawned effect object and returns the object to its spawner.
 * Initialize copies the hero and level from the caster, stores the spawner and target, and sets
 * every child particle system and animator to play at timeScale. When a living target is required,
 * Update hands the effect back to the spawner once the target has died.
 */
#region

using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;
using ElroRia.RiftWorlds.Assets.Tools.React.Scripts;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using UnityEngine;
using React;

#endregion

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components
{
	public class EffectEntity : MonoBehaviour, IReactDataProvider
	{
		public int Level { get; private set; }

		public HeroAdapter Hero { get; private set; }

		public ITarget Target { get; set; }

		public GameObject ModelGameObject
		{
			get
			{
				return gameObject;
			}
		}

		public IEffectSpawner Spawner { get; private set; }

		public string TriggerTag { get; private set; }

		public bool RequiresLivingTarget;

		/// <summary>
		/// Must run before Update, because Update reads Target when RequiresLivingTarget is set.
		/// </summary>
		public virtual void Initialize(IEffectSpawner spawner, IReactDataProvider caster, ITarget target, bool requiresLivingTarget, float timeScale, string triggerTag)
		{
			TriggerTag = triggerTag;
			Spawner = spawner;
			Hero = caster.Hero;
			Target = target;
			Level = caster.Level;
			RequiresLivingTarget = requiresLivingTarget;
			var particles = GetComponentsInChildren<ParticleSystem>();
			foreach (var ps in particles)
			{
				// Hierarchy scaling makes the particles follow the scale of their parent
				// transforms.
				ps.scalingMode = ParticleSystemScalingMode.Hierarchy;
				ps.playbackSpeed = timeScale;
			}

			var animators = GetComponentsInChildren<Animator>();
			for (int i = 0; i < animators.Length; i++)
			{
				animators[i].speed = timeScale;
			}
		}

		protected virtual void Update()
		{
			// Checked every frame, so the release call repeats for as long as the target stays
			// dead and this object keeps updating.
			if (RequiresLivingTarget && !Target.IsAlive)
			{
				ReleaseFromSpawner();
			}
		}

		public virtual void ReleaseFromSpawner()
		{
			Spawner.ReleaseEffect(this);
		}
	}
}
