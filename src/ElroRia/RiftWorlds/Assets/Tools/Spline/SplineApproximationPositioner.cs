/*
 * After the base time update, sets TargetTime to the spline time on Path nearest to Target's world
 * position. Without a Target, only the base update runs.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.Spline
{
    public class SplineApproximationPositioner : SplinePositioner
    {
        #region Internal

        public Transform Target;

        #endregion

        #region Logic

        protected override void UpdateTime()
        {
            base.UpdateTime();

            if (Target == null)
            {
                return;
            }

            TargetTime = Path.GetNearestTimeOnSpline(Target.position);
        }

        #endregion
    }
}
