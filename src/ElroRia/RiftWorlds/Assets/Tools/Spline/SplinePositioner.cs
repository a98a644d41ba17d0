using ElroRia.RiftWorlds.CoreLoop.Camera.CameraStates;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.Spline
{
    /// <summary>
    /// Puts its object on a path at a time from 0 to 1. While it follows, its time moves towards the
    /// target time at its speed (time a second); otherwise it stays. Reset jumps to the target time.
    /// </summary>
    public class SplinePositioner : MonoBehaviour
    {
        public SplineComponent Path;
        public float Speed = 0.2f;
        public float TargetTime;
        public bool follow;

        public float CurrentTime { get; private set; }

        public void Reset()
        {
            CurrentTime = TargetTime;
            Place();
        }

        protected virtual void UpdateTime()
        {
            if (follow)
            {
                float step = Speed * Time.deltaTime;
                CurrentTime = Mathf.Abs(TargetTime - CurrentTime) <= step ? TargetTime : CurrentTime + (TargetTime > CurrentTime ? step : -step);
            }
        }

        private void Update()
        {
            UpdateTime();
            Place();
        }

        private void Place()
        {
            if (Path != null)
            {
                transform.position = Path.GetPoint(CurrentTime);
            }
        }
    }
}
