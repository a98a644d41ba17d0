/*
 * Spins the transform by axis degrees per second, also in edit mode.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

[ExecuteInEditMode]
public class Rotate : MonoBehaviour {
	public Vector3 axis = Vector3.up;

	void Update () {
		transform.Rotate(axis * Time.deltaTime);
	}
}
