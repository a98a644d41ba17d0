/*
 * Marks a drop camera placement with its transform plus a viewing angle and size, draws it in the
 * editor, and can place a target or copy itself onto another object.
 */
using System;
using ElroRia.RiftWorlds.Helpers.Pooling;
using UnityEngine;

public class DropCameraConfiguration : MonoBehaviour
{
    private const float Distance = 10f;

    [Range(0, 90)] public float Angle = 50f;
    public float CameraSize = 13.5f;

    public void PositionTarget(Transform target)
    {
        target.transform.rotation = Quaternion.identity;
        // The target is placed 10 units along this transform's forward, then LookAt turns it to
        // face back toward this transform.
        target.transform.position = transform.position + transform.forward * 10f;
        target.transform.LookAt(transform);
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.cyan;

        Gizmos.DrawSphere(transform.position, 2f);
        Gizmos.DrawLine(transform.position, transform.position + transform.forward * Distance);
    }

    public DropCameraConfiguration CopyTo(GameObject gameObject)
    {
        var other = gameObject.AddComponent<DropCameraConfiguration>();
        other.Angle = Angle;
        other.CameraSize = CameraSize;

        // Only Angle and CameraSize are copied as fields; the destination object's transform is
        // also moved and turned to match the source.
        gameObject.transform.position = transform.position;
        gameObject.transform.rotation = transform.rotation;

        return other;
    }
}
