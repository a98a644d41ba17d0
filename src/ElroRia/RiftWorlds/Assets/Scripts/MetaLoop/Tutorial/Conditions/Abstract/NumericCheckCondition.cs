using ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions.Abstract
{
    /// <summary>
    /// A tutorial condition on a number: fulfilled while the subclass's current value compares with the
    /// required value as the check type says.
    /// </summary>
    public abstract class NumericCheckCondition : BaseTutorialCondition
    {
        private readonly int requiredValue;
        private readonly NumericCheckTypes checkType;

        protected NumericCheckCondition(int requiredValue, NumericCheckTypes checkType)
        {
            this.requiredValue = requiredValue;
            this.checkType = checkType;
        }

        protected abstract int GetCurrentValue();

        public override bool IsConditionFulfilled()
        {
            int value = GetCurrentValue();
            switch (checkType)
            {
                case NumericCheckTypes.Equal:
                    return value == requiredValue;
                case NumericCheckTypes.GreaterThan:
                    return value > requiredValue;
                case NumericCheckTypes.LessThanOrEqual:
                    return value <= requiredValue;
                default:
                    return value >= requiredValue;
            }
        }
    }
}
