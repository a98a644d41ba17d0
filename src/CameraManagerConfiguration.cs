/*
 * Holds the SubordinateCamera components that make up a camera setup, filled in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraManagerConfiguration : MonoBehaviour
{
    public List<SubordinateCamera> cameras = new List<SubordinateCamera>();
}
