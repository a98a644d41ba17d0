using System;

namespace ElroRia.RiftWorlds.GeneralUtilities.Helpers
{
    /// <summary>
    /// The range a balancing number must stay in: at least Minimum and, when given, at most Maximum.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class NumberValidatorAttribute : Attribute
    {
        public NumberValidatorAttribute(float minimum, float maximum = float.MaxValue)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public float Minimum { get; private set; }

        public float Maximum { get; private set; }
    }
}
