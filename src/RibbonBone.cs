/*
 * Makes a bone chain trail behind its animation. On every batched late update, each bone's stored
 * rotation and position ease toward the animated pose, and the eased values are written back to
 * the bones.
 */
using System.Collections.Generic;
using UnityEngine;

public class RibbonBone : BoneBehaviour {

	public bool enableRotation = true;
	public bool enableTranslate = true;
	[Tooltip("Damping factor for lagging rotations.")]
	public float rotationDamping = 10;
	[Tooltip("Damping factor for lagging translations.")]
	public float translateDamping = 20;
	[Tooltip("Multiplying factor applied to the damp factor, down the chain for rotations.")]
	public float rotationChainExponent = 0.9f;
	[Tooltip("Multiplying factor applied to the damp factor, down the chain for translations.")]
	public float translateChainExponent = 0.9f;

	public bool boneIsNotAnimated;
	
	List<Transform> chain = new List<Transform>();
	Transform tipTransform;
    List<Quaternion> rotations = new List<Quaternion>();
    List<Vector3> positions = new List<Vector3>();
    List<Vector3> origins = new List<Vector3>();

    /// <summary>
    /// Follows each first child from root down to a bone with no children, so only that branch
    /// becomes the chain. The stored pose starts from the bones' pose at Start.
    /// </summary>
    void Start() {
		Transform parentTransform = root;
		while(tipTransform == null) {
			chain.Add(parentTransform);
			rotations.Add(parentTransform.rotation);
			positions.Add(parentTransform.position);
			origins.Add(parentTransform.localPosition);
			if(parentTransform.childCount == 0)
				tipTransform = parentTransform;
			else 
				parentTransform = parentTransform.GetChild(0);
		}
	}

	public override void BatchLateUpdate () {
	
		if(root == null)
			return;
	
		if(boneIsNotAnimated) {
			for (var i = 0; i < chain.Count; i++) 
			{
				Transform boneTransform = chain[i];
				if(boneIsNotAnimated)
					boneTransform.localPosition = origins[i];
			}
		}
		
		// The damping shrinks down the chain: with a damping of 10 and an exponent of 0.9, the
		// bones get 10, 9 and 8.1, so lower bones lag more. Lerp and Slerp clamp the factor at 1.
		float rDamping = rotationDamping;
		float tDamping = translateDamping;
		// Going from root to tip means each bone's animated target already includes its parent's
		// lagged position.
		for (int i = 0; i < chain.Count; ++i) {
			Transform t = chain[i];
            rotations[i] = Quaternion.Slerp(rotations[i], t.rotation, Time.deltaTime * rDamping);
            positions[i] = Vector3.Lerp(positions[i], t.position, Time.deltaTime * tDamping);
            if(enableRotation)
				t.rotation = rotations[i];
            if(enableTranslate)
				t.position = positions[i];
            rDamping *= rotationChainExponent;
			tDamping *= translateChainExponent;
		}
	}
}
