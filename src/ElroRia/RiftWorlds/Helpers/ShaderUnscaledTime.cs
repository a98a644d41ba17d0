using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.RiftWorlds.Helpers
{
	/// <summary>
	/// Scales the shader's _Speed by the inverse of timeScale so the effect keeps a steady pace
	/// when game time slows down.
	/// </summary>
	[RequireComponent(typeof(Image))]
    public class ShaderUnscaledTime : MonoBehaviour
    {
		private float originalSpeed;
		private Image image;

		private void Awake()
		{
			image = gameObject.GetComponent<Image>();
			// Read before the copy is made so the base speed comes from the shared material.
			originalSpeed = image.material.GetFloat("_Speed");

			// Copies the material so that changing _Speed does not affect other Images that share
			// it.
			Material newMaterial = new Material(image.material);
			image.material = newMaterial;
		}

		private void Update()
		{
			// At timeScale 0.5 a base speed of 2 becomes 4. At timeScale 0 the last speed is
			// kept.
			if (Time.timeScale == 0f)
				return;
			image.material.SetFloat("_Speed", originalSpeed * (1f / Time.timeScale));
		}
	}
}
