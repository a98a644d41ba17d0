/*
 * Aims and zooms a camera so that a set of tracked targets lands inside a soft rectangle of the
 * viewport. Each Execute call asks CameraComposerTargets to recompute the targets' viewport bounds
 * and centre. It then turns the pivot so that centre meets the soft rectangle's centre, and when
 * zoomToFit is set it eases the field of view so the bounds fill the rectangle. Awake must run
 * before Execute, and Validate must run before it too, because Validate looks up settings and
 * targets and fills the soft rectangle. The static GetRect helper projects a world box into
 * viewport space.
 */
using ElroRia.RiftWorlds.Assets.Tools.Spline;
using UnityEngine;

public static class BoundsExtensions
{
    /// <summary>
    /// Projects all eight corners of the box and returns their 2D viewport bounding rect. depth
    /// receives the smallest viewport z, which is the distance in world units in front of the
    /// camera of the nearest corner; it is negative when that corner lies behind the camera.
    /// </summary>
    public static Rect GetRect(this UnityEngine.Camera camera, Bounds bounds, out float depth)
    {
        Vector3[] points = new Vector3[8];

        Vector3 center = bounds.center;
        Vector3 extents = bounds.extents;

        points[0] = camera.WorldToViewportPoint(center + new Vector3(extents.x, extents.y, extents.z));
        points[1] = camera.WorldToViewportPoint(center + new Vector3(extents.x, -extents.y, extents.z));
        points[2] = camera.WorldToViewportPoint(center + new Vector3(-extents.x, -extents.y, extents.z));
        points[3] = camera.WorldToViewportPoint(center + new Vector3(-extents.x, extents.y, extents.z));
        points[4] = camera.WorldToViewportPoint(center + new Vector3(extents.x, extents.y, -extents.z));
        points[5] = camera.WorldToViewportPoint(center + new Vector3(extents.x, -extents.y, -extents.z));
        points[6] = camera.WorldToViewportPoint(center + new Vector3(-extents.x, -extents.y, -extents.z));
        points[7] = camera.WorldToViewportPoint(center + new Vector3(-extents.x, extents.y, -extents.z));

        Vector2 minPoint = points[0];
        // Starting the max at the first corner keeps the rect tight wherever the box lies in
        // viewport space.
        Vector2 maxPoint = points[0];

        // Starts above any real depth so the first corner always replaces it.
        float shortestDistance = float.MaxValue;

        for (int i = 0; i < 8; ++i)
        {
            Vector3 next = points[i];

            minPoint.x = Mathf.Min(minPoint.x, next.x);
            minPoint.y = Mathf.Min(minPoint.y, next.y);

            maxPoint.x = Mathf.Max(maxPoint.x, next.x);
            maxPoint.y = Mathf.Max(maxPoint.y, next.y);

            shortestDistance = Mathf.Min(next.z, shortestDistance);
        }

        depth = shortestDistance;
        
        // A rect is built from corner and size, so corners spanning x 0.2 to 0.6 give x 0.2 and
        // width 0.4.
        return new Rect(minPoint, maxPoint - minPoint);
    }
}

public class CameraComposer : MonoBehaviour
{
    [HideInInspector]
    public CameraComposerSettings settings;

    [HideInInspector]
    public CameraComposerTargets targets;

#pragma warning disable 649

    public SplineAnimationCurve CameraRollingCurve;

#pragma warning restore 649
    /// <summary>
    /// SmoothDamp state for the field of view, carried from frame to frame.
    /// </summary>
    private float zoomVelocity;
    /// <summary>
    /// Frame step stored by Execute so SmoothDampAngle, which takes no step parameter, can pass it
    /// on.
    /// </summary>
    private float deltaTime;

    /// <summary>
    /// Angles the pivot eases toward. SetRotation and ResetToOrigin keep this in step with the
    /// pivot so that damping does not pull the pivot back.
    /// </summary>
    private Vector3 targetEulerAngles;

    [HideInInspector]
    public Vector3 velocity;

    [HideInInspector]
    public Rect softRect = new Rect(0.3f, 0.3f, 0.3f, 0.3f);

    [HideInInspector]
    public SubordinateCamera SubordinateCamera;

    /// <summary>
    /// Captured once in Awake and restored by ResetToOrigin.
    /// </summary>
    Quaternion originRotation;
    Vector3 originPosition;
    float originFOV;

    /// <summary>
    /// Eased field of view. It is fed back into the zoom formula on the next frame.
    /// </summary>
    float targetFieldOfView;
    
    /// <summary>
    /// Roll angle in degrees for the pivot's z axis. It is zero when no curve is assigned, so the
    /// view then stays level.
    /// </summary>
    private float RollRotation
    {
        get
        {
            if (CameraRollingCurve == null)
            {
                return 0.0f;
            }

            return CameraRollingCurve.GetValue();
        }
    }

    /// <summary>
    /// Converts the settings' min/max pairs into x and width: softHorizontal (0.15, 0.5) gives x
    /// 0.15 and width 0.35, and the vertical pair is handled the same way.
    /// </summary>
    public void Validate()
    {
        SubordinateCamera = GetComponent<SubordinateCamera>();
        settings = gameObject.RequireComponent<CameraComposerSettings>();
        targets = gameObject.RequireComponent<CameraComposerTargets>();

        softRect.x = settings.softHorizontal.x;
        softRect.width = settings.softHorizontal.y - settings.softHorizontal.x;
        softRect.y = settings.softVertical.x;
        softRect.height = settings.softVertical.y - settings.softVertical.x;
    }

    void Awake()
    {
        SubordinateCamera = GetComponent<SubordinateCamera>();
        // The SubordinateCamera must be initialised before its Camera and Pivot are read below.
        SubordinateCamera.EnsureInitialize();

        originFOV = SubordinateCamera.Camera.fieldOfView;
        originPosition = transform.position;
        originRotation = SubordinateCamera.Pivot.rotation;

        targetFieldOfView = originFOV;            
    }

    public void ResetToOrigin()
    {
        SubordinateCamera.Camera.fieldOfView = originFOV;
        transform.position = originPosition;
        SubordinateCamera.Pivot.rotation = originRotation;
        // Re-reads the angles from the pivot so the next smoothing step does not turn away from
        // the restored pose.
        targetEulerAngles = SubordinateCamera.Pivot.eulerAngles;
        velocity = Vector3.zero;
    }

    void RotateToKeepBoundsAndSoftRectAligned()
    {
        UpdateTargetEulerAngles();

        Transform pivot = SubordinateCamera.Pivot;

        // A smoothing time of zero or less jumps straight to the aim; roll still comes from the
        // curve.
        if (settings.rotateSmoothTime <= 0.0f)
        {
            SetRotation(Quaternion.Euler(new Vector3(targetEulerAngles.x, targetEulerAngles.y, RollRotation)));
        }
        else
        {
            // Eulers are written every frame, and the z angle is replaced by the roll curve rather
            // than damped.
            pivot.eulerAngles = SmoothDampAngle(pivot.eulerAngles, targetEulerAngles, ref velocity, settings.rotateSmoothTime);
        }
    }

    private float snapRotationDuration;

    [ContextMenu("Snap")]
    public void SnapRotation()
    {
        // Makes Execute snap the rotation on every call for roughly the next 0.1 seconds, about
        // six calls at a 0.02 s step, so the aim settles after a cut.
        snapRotationDuration = 0.1f;
    }

    void DoSnapRotation()
    {
        // Recomputes the targets first so the jump uses current positions; velocity is then
        // cleared so no leftover turn follows the snap.
        targets.CalculateTargets();
        UpdateTargetEulerAngles();
        SetRotation(Quaternion.Euler(new Vector3(targetEulerAngles.x, targetEulerAngles.y, RollRotation)));
        velocity = Vector3.zero;
    }
    public void SetRotation(Quaternion q)
    {
        SubordinateCamera.Pivot.rotation = q;
        // Keeps the easing target equal to the new rotation so the next smoothed frame holds it.
        targetEulerAngles = q.eulerAngles;
    }
    public void SetFOV(float fov)
    {
        SubordinateCamera.Camera.fieldOfView = fov;
    }

    public void Execute(float deltaTime)
    {
        // With no targets nothing moves, so the camera holds its last pose.
        if (targets.HasTargets == false)
        {
            return;
        }

        // The field starts at zero, so the first call that has targets also snaps. The check is
        // >=, so it runs one more call after the countdown reaches exactly zero.
        if (snapRotationDuration >= 0.0f)
        {
            snapRotationDuration -= deltaTime;
            DoSnapRotation();
        }

        // Stored before rotation, because SmoothDampAngle reads it.
        this.deltaTime = deltaTime;
        targets.CalculateTargets();
        RotateToKeepBoundsAndSoftRectAligned();        

        if (settings.zoomToFit)
        {
            // Comparing the two aspects decides which axis limits the fit: wider-than-soft bounds
            // are fitted by width, otherwise by height.
            float softAspect = softRect.width / softRect.height;
            float targetAspect = targets.TargetBounds.width / targets.TargetBounds.height;

            float a = Mathf.Tan(targetFieldOfView * Mathf.Deg2Rad);
            float frustumHalfWidth;
            bool extendByWidth = targetAspect > softAspect;

            if (extendByWidth)
            {
                // The tangent is scaled by how much of the soft rect the targets span. Bounds 0.2
                // wide in a 0.4-wide soft rect halve it.
                frustumHalfWidth = (targets.TargetBounds.width * a) / softRect.width;
            }
            else
            {
                frustumHalfWidth = (targets.TargetBounds.height * a) / softRect.height;
            }

            // Worked case: targetFieldOfView 40 gives tan 0.839, halving gives 0.42, and atan
            // gives about 22.8 degrees. The default range of 18 to 70 leaves that value unchanged.
            float FOV = Mathf.Clamp(Mathf.Atan(frustumHalfWidth) * Mathf.Rad2Deg, settings.fieldOfViewRange.x, settings.fieldOfViewRange.y);

            // Infinite max speed means only zoomSmoothTime limits how fast the zoom eases.
            targetFieldOfView = Mathf.SmoothDamp(targetFieldOfView, FOV, ref zoomVelocity, settings.zoomSmoothTime, float.PositiveInfinity, deltaTime);
            SubordinateCamera.Camera.fieldOfView = targetFieldOfView;
        }
    }

    void UpdateTargetEulerAngles()
    {
        if (targets.HasTargets == false)
        {
            // With no targets the aim is the current pose, so the pivot stays put.
            targetEulerAngles = SubordinateCamera.Pivot.eulerAngles;
        }
        else
        {
            Vector3 d1 = (targets.TargetCenter - SubordinateCamera.Pivot.position).normalized;

            // Ray through the soft rect's centre using the camera's current orientation.
            Ray viewportRay = SubordinateCamera.Camera.ViewportPointToRay(softRect.center);
            Quaternion q = Quaternion.LookRotation(viewportRay.direction);
            Quaternion w = Quaternion.LookRotation(d1);

            // The Euler difference between the target direction and that ray is how far the pivot
            // must turn. Adding it to the current angles moves the target centre onto the soft
            // rect's centre.
            Vector3 v = w.eulerAngles - q.eulerAngles;

            Transform pivot = SubordinateCamera.Pivot;

            Vector3 a1 = pivot.eulerAngles;

            targetEulerAngles = a1 + v;
        }
    }

    Vector3 SmoothDampAngle(Vector3 A, Vector3 B, ref Vector3 V, float smoothTime)
    {
        // Pitch uses a quarter of smoothTime and yaw uses half, so pitch settles faster. Both are
        // capped at maxRotationSpeed degrees per second.
        float x = Mathf.SmoothDampAngle(A.x, B.x, ref V.x, smoothTime / 4f, settings.maxRotationSpeed, deltaTime);
        float y = Mathf.SmoothDampAngle(A.y, B.y, ref V.y, smoothTime / 2f, settings.maxRotationSpeed, deltaTime);
        float z = RollRotation;        

        return new Vector3(x, y, z);
    }
}
