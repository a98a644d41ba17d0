/*
 * Empty component; its attributes make Unity add a MeshFilter and MeshRenderer.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public class TerrainDecal : MonoBehaviour {

}
