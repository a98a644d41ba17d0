/*
 * Defines two condition nodes over Confidence that compare against an int level: one calls
 * GreaterThan, the other LessThan, and each returns that method's bool unchanged. The level field
 * is read on every ConditionCheck. Both nodes declare a field with the same name, but each
 * instance keeps its own threshold.
 */
namespace React
{
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Confidence/If/GreaterThan")]
    public class If_Confidence_GreaterThan : IfBase<Confidence> {

        /// <summary>
        /// An int, unlike the float thresholds of the Blackboard nodes, so fractional levels cannot
        /// be set.
        /// </summary>
        [ReactVar(false)]
        public int level;

        public If_Confidence_GreaterThan() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "GreaterThan";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.GreaterThan(level);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Confidence.GreaterThan]");
        }
    }
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Confidence/If/LessThan")]
    public class If_Confidence_LessThan : IfBase<Confidence> {

        [ReactVar(false)]
        public int level;

        public If_Confidence_LessThan() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "LessThan";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.LessThan(level);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Confidence.LessThan]");
        }
    }
}
