/*
 * Bends a bone with a spring. The target is a point at forward in the bone's space, and a
 * simulated point follows it under stiffness, gravity and damping. The bone is then rotated so
 * that forward aims at the simulated point.
 */
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

public class RubberBone : BoneBehaviour {
	public Vector3 forward = Vector3.forward;
	public float stiffness = 2f;
	public float mass = 0.8f;
	public float damping = 0.005f;
	public float gravity = 0.27f;
	
	Vector3 targetPosition;
	Vector3 simulatedPosition;

	Vector3 force;
	Vector3 accel;
	Vector3 velocity;
	
	void Start() {
		targetPosition = root.position + root.TransformDirection(forward);
		simulatedPosition = targetPosition;
	}
	
	void OnDrawGizmosSelected() {
		if (root == null)
			return;
		
		// Outside play mode both points are recomputed so the gizmos follow the bone while
		// editing.
		if(!Application.isPlaying)
		{
			Vector3 newTo = root.TransformDirection(forward);
			targetPosition = root.position + newTo;
			simulatedPosition = targetPosition;
		}
		Gizmos.DrawLine(root.position, targetPosition);
		Gizmos.DrawSphere(targetPosition, 0.01f);
		
		Gizmos.color = Color.green;
		Gizmos.DrawLine(targetPosition, simulatedPosition);
		Gizmos.DrawSphere(simulatedPosition, 0.02f);
	}
	
	public override void BatchLateUpdate () {
		
		if(root == null)
			return;
		
		Vector3 to = root.TransformDirection(forward);
		targetPosition = root.position + to;
		
		force = (targetPosition - simulatedPosition) * stiffness;
		force.y -= gravity;
		accel = force / mass;
		
		// A damping of 0.005 removes half a percent of the velocity each frame, whatever the frame
		// time.
		velocity = (velocity + accel * Time.deltaTime) * (1f - damping);
		
		//Euler integration
		simulatedPosition += (velocity + force) * Time.deltaTime;
		
		// Both directions are taken in root's local space and the rotation is applied on the
		// right, turning the current forward toward the simulated point.
		root.rotation *= Quaternion.FromToRotation(root.InverseTransformDirection(to), root.InverseTransformDirection(simulatedPosition - root.position));
	}
}
