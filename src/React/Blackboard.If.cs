/*
 * Defines eight condition nodes over a Blackboard, one per query method: GetFlag, NumberEquals,
 * four ordered number comparisons, NumberNear and StringEquals. Each node stores its arguments in
 * public fields, starting with the v_name key, and ConditionCheck passes them in declaration order
 * to the matching Blackboard method, returning its bool unchanged. The fields are read at check
 * time, so edits between checks change the next answer. ReflectedMethodName repeats each method
 * name as a literal, and ToString appends a fixed bracketed tag to the base string.
 */
namespace React
{
    /// <summary>
    /// Holds only the key; the answer is whatever GetFlag returns for v_name.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Blackboard/If/GetFlag")]
    public class If_Blackboard_GetFlag : IfBase<Blackboard> {

        [ReactVar(false)]
        public string v_name;

        /// <summary>
        /// Assigns nothing, so a node built here starts with v_name null until it is set.
        /// </summary>
        public If_Blackboard_GetFlag() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "GetFlag";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.GetFlag(v_name);
        }
        
        /// <summary>
        /// string.Format is given no arguments, so the literal comes back as is: for a base string
        /// of "X" the result is "X [Blackboard.GetFlag]". Any brace added to the literal must be
        /// doubled, or Format throws FormatException.
        /// </summary>
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Blackboard.GetFlag]");
        }
    }
    /// <summary>
    /// Sends v_name and value to NumberEquals; value is a float, so a setting such as 3 reaches the
    /// method as 3f.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Blackboard/If/NumberEquals")]
    public class If_Blackboard_NumberEquals : IfBase<Blackboard> {

        /// <summary>
        /// The key is passed first to every number query in this file.
        /// </summary>
        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public float value;

        public If_Blackboard_NumberEquals() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "NumberEquals";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.NumberEquals(v_name, value);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Blackboard.NumberEquals]");
        }
    }
    /// <summary>
    /// Same field pair as the other number nodes; only the called method differs, here
    /// NumberGreaterThan.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Blackboard/If/NumberGreaterThan")]
    public class If_Blackboard_NumberGreaterThan : IfBase<Blackboard> {

        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public float value;

        public If_Blackboard_NumberGreaterThan() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "NumberGreaterThan";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.NumberGreaterThan(v_name, value);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Blackboard.NumberGreaterThan]");
        }
    }
    /// <summary>
    /// Calls NumberGreaterThanOrEqualTo with the same (v_name, value) pair; the literal in
    /// ReflectedMethodName has to be kept in step with this long name.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Blackboard/If/NumberGreaterThanOrEqualTo")]
    public class If_Blackboard_NumberGreaterThanOrEqualTo : IfBase<Blackboard> {

        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public float value;

        public If_Blackboard_NumberGreaterThanOrEqualTo() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "NumberGreaterThanOrEqualTo";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.NumberGreaterThanOrEqualTo(v_name, value);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Blackboard.NumberGreaterThanOrEqualTo]");
        }
    }
    /// <summary>
    /// Forwards (v_name, value) to NumberLessThan and returns its result.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Blackboard/If/NumberLessThan")]
    public class If_Blackboard_NumberLessThan : IfBase<Blackboard> {

        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public float value;

        public If_Blackboard_NumberLessThan() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "NumberLessThan";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.NumberLessThan(v_name, value);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Blackboard.NumberLessThan]");
        }
    }
    /// <summary>
    /// Forwards (v_name, value) to NumberLessThanOrEqualTo and returns its result.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Blackboard/If/NumberLessThanOrEqualTo")]
    public class If_Blackboard_NumberLessThanOrEqualTo : IfBase<Blackboard> {

        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public float value;

        public If_Blackboard_NumberLessThanOrEqualTo() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "NumberLessThanOrEqualTo";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.NumberLessThanOrEqualTo(v_name, value);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Blackboard.NumberLessThanOrEqualTo]");
        }
    }
    /// <summary>
    /// The only node here with three arguments: v_name, value and delta go to NumberNear in that
    /// order. Because value and delta are both float, swapping them in the call would change the
    /// comparison without a compile error.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Blackboard/If/NumberNear")]
    public class If_Blackboard_NumberNear : IfBase<Blackboard> {

        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public float value;
        [ReactVar(false)]
        public float delta;

        public If_Blackboard_NumberNear() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "NumberNear";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.NumberNear(v_name, value, delta);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Blackboard.NumberNear]");
        }
    }
    /// <summary>
    /// Both fields are strings, so v_name and value could be swapped in the call without a compile
    /// error; the key must stay first.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Blackboard/If/StringEquals")]
    public class If_Blackboard_StringEquals : IfBase<Blackboard> {

        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public string value;

        public If_Blackboard_StringEquals() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "StringEquals";
            }
        }
        
        protected override bool ConditionCheck() {
            return ReflectedObject.StringEquals(v_name, value);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Blackboard.StringEquals]");
        }
    }
}
