/*
 * Makes a bone jiggle around its animated position with a spring. A simulated point is pulled
 * toward the bone by stiffness, pulled down by gravity and integrated on each batched late update.
 * The bone is then moved to that point, but no more than maxStretch from where the animation
 * placed it.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

public class JellyBone : BoneBehaviour {
	public float stiffness = 2f;
	public float mass = 0.8f;
	public float damping = 0.005f;
	public float gravity = 0.27f;
	public float maxStretch = 0.2f;
	public bool boneIsNotAnimated;
	
	Vector3 targetPosition;
	Vector3 simulatedPosition;
	Vector3 originPosition;
	Vector3 force;
	Vector3 accel;
	Vector3 velocity;
	float maxStretch2;
	
	void Start() {
		if(root == null) {
			Log.Error(LogCategory.BATTLE, 2,"Root Transform not set in Hero JellyBone : " + name);
			return;
		}
		targetPosition = root.position;
		simulatedPosition = targetPosition;
		originPosition = root.localPosition;
		maxStretch2 = maxStretch * maxStretch;
	}

	void OnDrawGizmosSelected() {
		Gizmos.DrawSphere(targetPosition, 0.03f);
		
		Gizmos.color = Color.green;
		Gizmos.DrawSphere(simulatedPosition, 0.02f);
	}
	
	public override void BatchLateUpdate () {
		
		if(root == null)
			return;
		
		// Without animation resetting the local position, the offsets added below would pile up
		// from frame to frame, so the rest position is restored first.
		if(boneIsNotAnimated)
			root.localPosition = originPosition;
		
		targetPosition = root.position;
		
		Vector3 targetV = targetPosition - simulatedPosition;
		
		force = targetV * stiffness;
		force.y -= gravity;
		accel = force / mass;
		
		velocity += accel * (1f - damping);
		
		//Euler integration
		simulatedPosition += (velocity + force) * Time.deltaTime;
		
		Vector3 d = simulatedPosition - root.position;
		d = Vector3.ClampMagnitude(d, maxStretch);
		// When the offset reaches the stretch limit, the velocity is zeroed.
		if(Mathf.Approximately(d.sqrMagnitude, maxStretch2))
			velocity *= 0;
		root.position += d;
	}
}
