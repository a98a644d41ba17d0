/*
 * When the component is added or reset, moves its children so the pivot sits at their center, then
 * sizes a carving capsule obstacle from the object's size.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Extensions;
using UnityEngine;

[RequireComponent(typeof(NavMeshObstacle))]
[SelectionBase, ExecuteInEditMode]
public class BattleFieldObstacle : MonoBehaviour    
{
	void Reset()
	{
		GetComponent<NavMeshObstacle>().carving = true;

        // move pivot to center
        Vector3 offsetCenter = gameObject.CenterOfChildren();
        
        foreach (Transform child in transform)
        {
            Vector3 p = child.localPosition;
            child.localPosition = p - offsetCenter;
        }
        
        Vector3 size = gameObject.GetSize();

		NavMeshObstacle obstacle = GetComponent<NavMeshObstacle>();
        obstacle.shape = NavMeshObstacleShape.Capsule;
        // Radius covers the wider horizontal extent; for a size of 4 x 2 x 6 this gives radius 3,
        // height 2 and center height 2/3.
        obstacle.radius = Mathf.Max(size.x, size.z) / 2f;
        obstacle.height = size.y;
        obstacle.center = new Vector3(0, size.y / 3f, 0);
    }
}
