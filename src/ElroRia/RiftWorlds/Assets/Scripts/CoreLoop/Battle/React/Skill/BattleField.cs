/*
 * Moves hero game objects between two render layers around ultimate skills. The show methods put
 * selected heroes on the layer looked up as "AlwaysVisible": the attacker, the current target, the
 * enemy team or everyone. ResetHeroLayers and Cancel put every spawned hero back on the "Heroes"
 * layer. Every path goes through SetHeroLayer, which finds the hero's game object by in-game id
 * and then walks its whole transform hierarchy. Both layer indices are read once in Start, so the
 * show and reset methods rely on Start having run first.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Skill
{
	/// <summary>
	/// Controls the visuals of the battlefield. Also implements ICancelable, so skill logic can call Cancel when the player skill gets cancelled for any reason.
	/// </summary>
	[ReactExpose("Skill/", false, "")]
	public class BattleField : ReactBehaviour, ICancelable
	{
		#region Fields

		private int layerHeroes;
		private int layerAlwaysVisible;

		#endregion

		#region Methods

		void Start()
		{
			layerAlwaysVisible = ExternalDependenciesRegistry.Get<ILayerProvider>().GetLayerByName("AlwaysVisible");
			layerHeroes = ExternalDependenciesRegistry.Get<ILayerProvider>().GetLayerByName("Heroes");
		}

		/// <summary>
		/// Returns true only when a target exists, after moving that target to the always-visible
		/// layer; with no target no layer changes and it returns false.
		/// </summary>
		public bool SetTargetVisibility(bool isVisible)
		{
			if (HasTarget())
			{
				SetHeroLayer(((IBattleHeroEntity) CurrentTarget).InGameId, true);
				return true;
			}

			return false;
		}

		public void ShowAttackerInUltimate()
		{
			SetHeroLayer(reactData.Hero.InGameId, true);
		}

		public void ShowTargetInUltimate()
		{
			if (HasTarget())
			{
				SetHeroLayer(((IBattleHeroEntity)CurrentTarget).InGameId, true);
			}
		}

		public void ShowEnemiesInUltimate()
		{
			// Only the enemy team is changed; allied heroes keep whatever layer they had.
			InternalList<IBattleHeroEntity> enemieHeroes = ServiceRegistry.Get<HeroSpawnService> ().GetSpawnedHeroes<IBattleHeroEntity> (Teams.EnemyTeam);

			for (var index = 0; index < enemieHeroes.Count; index++)
			{
				SetHeroLayer(enemieHeroes[index].InGameId, true);
			}
		}

		public void ShowAttackerAndTargetInUltimate()
		{
			ShowAttackerInUltimate();
			ShowTargetInUltimate();
		}

		public void ShowAllHeroesInUltimate()
		{
			SetHeroLayers(true);
		}

		public void ResetHeroLayers()
		{
			SetHeroLayers(false);
		}
		
		/// <summary>
		/// Resets every spawned hero, not only those that were shown, so a cancelled skill leaves
		/// no hero on the always-visible layer.
		/// </summary>
		public void Cancel()
		{
			ResetHeroLayers();
		}
		
		private void SetHeroLayers(bool isPartOfUltimateSkill)
		{
			InternalList<IBattleHeroEntity> heroes = ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<IBattleHeroEntity>();

			for (int x = 0; x < heroes.Count; x++)
			{
				SetHeroLayer (heroes [x].InGameId, isPartOfUltimateSkill);
			}
		}

		private void SetHeroLayer(int inGameId, bool isPartOfUltimateSkill)
		{
			// An id with no game object is skipped without logging a warning.
			var heroGameObject = HeroGameObjectManager.Instance.GetHeroGameObject (inGameId);

			if (heroGameObject != null) 
			{
				SetHeroLayerRecursively (heroGameObject, isPartOfUltimateSkill);
			}
		}

		private void SetHeroLayerRecursively(GameObject root, bool isPartOfUltimateSkill)
		{
			if (root != null)
			{
				root.layer = isPartOfUltimateSkill ? layerAlwaysVisible : layerHeroes;

				for (int x = 0; x < root.transform.childCount; x++)
				{
					Transform child = root.transform.GetChild(x);
					SetHeroLayerRecursively (child.gameObject, isPartOfUltimateSkill);
				}

				// The overrider is asked after the children have been set, so any layer it assigns
				// on this object or below is not overwritten by the recursion.
				IHeroLayerOverrider overrider = root.GetComponent<IHeroLayerOverrider> ();

				if (overrider != null) 
				{
					overrider.UpdateLayer (isPartOfUltimateSkill);
				}
			}
			else
			{
				Log.Warning(LogCategory.Battle, 1, "Setting the gameobject layer failed because the passed game object is null!");
			}
		}

		#endregion
	}
}
