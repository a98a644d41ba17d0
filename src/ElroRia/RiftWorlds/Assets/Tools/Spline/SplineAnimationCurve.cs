/*
 * Samples AnimationCurve at the positioner's CurrentTime, and returns 0 when no positioner is
 * assigned.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Tools.Spline
{
    public class SplineAnimationCurve : MonoBehaviour
    {
        #region Internal

        public SplinePositioner SplinePositioner;
        public AnimationCurve AnimationCurve;

        #endregion

        #region Logic

        public float GetValue()
        {
            if (SplinePositioner == null)
            {
                return 0;
            }

            return AnimationCurve.Evaluate(SplinePositioner.CurrentTime);
        }

        #endregion
    }
}
