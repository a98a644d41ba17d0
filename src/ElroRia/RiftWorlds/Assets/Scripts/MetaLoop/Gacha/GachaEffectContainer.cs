/*
 * Unity component that tags a gacha effect with a rarity and a sound configuration, and lets
 * callers swap the icon texture shown by its particle system through a per-object material copy
 * that it creates on first use and destroys with itself.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Gacha
{
	public class GachaEffectContainer : MonoBehaviour
	{
		[SerializeField]
		private Rarities rarity;

		[SerializeField]
		private GachaEffectConfigurationVO configuration;

		[SerializeField]
		private ParticleSystem iconParticleSystem;

		private Material materialInstance;

		public Rarities Rarity => rarity;

		public GachaEffectConfigurationVO Configuration => configuration;

		public void SetIcon(Texture2D icon)
		{
			// Setup runs only while no copy exists yet; with no particle system assigned, nothing
			// is set and a later call tries again.
			if (materialInstance != null || Setup())
			{
				materialInstance.SetTexture("_MainTex", icon);
			}
		}

		private bool Setup()
		{
			if (iconParticleSystem != null)
			{
				ParticleSystemRenderer component = iconParticleSystem.GetComponent<ParticleSystemRenderer>();
				materialInstance = UnityEngine.Object.Instantiate(component.material);
				component.material = materialInstance;
				return true;
			}
			return false;
		}

		private void OnDestroy()
		{
			if (materialInstance != null)
			{
				UnityEngine.Object.Destroy(materialInstance);
			}
		}
	}
}
