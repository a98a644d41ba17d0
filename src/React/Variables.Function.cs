/*
 * Defines six action nodes over Variables that write values by name: AddNumber, MulNumber,
 * SetFlag, SetNumber, SetPosition and SetString. Each stores a v_name key and a value field, and
 * ExecuteFunction passes them to the matching method in that order, returning nothing. The fields
 * are read when the node runs, so a change takes effect on the next execution. ReflectedMethodName
 * repeats each method name as a literal, and ToString appends a fixed bracketed tag.
 */
namespace React
{
    /// <summary>
    /// Calls AddNumber(v_name, value); a node built with this constructor and never configured
    /// passes null and 0f.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Variables/Function/AddNumber")]
    public class Function_Variables_AddNumber : Function<Variables> {

        /// <summary>
        /// The key is passed first to each Variables method in this file.
        /// </summary>
        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public float value;

        /// <summary>
        /// Assigns no fields; defaults hold until the node is configured.
        /// </summary>
        public Function_Variables_AddNumber() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "AddNumber";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.AddNumber(v_name, value);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Variables.AddNumber]");
        }
    }
    /// <summary>
    /// Same field pair as AddNumber, only the method differs; with value left at its default,
    /// MulNumber receives 0f.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Variables/Function/MulNumber")]
    public class Function_Variables_MulNumber : Function<Variables> {

        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public float value;

        public Function_Variables_MulNumber() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "MulNumber";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.MulNumber(v_name, value);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Variables.MulNumber]");
        }
    }
    /// <summary>
    /// The only writer here whose value is a bool; a new node from this constructor passes false.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Variables/Function/SetFlag")]
    public class Function_Variables_SetFlag : Function<Variables> {

        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public bool value;

        public Function_Variables_SetFlag() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "SetFlag";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.SetFlag(v_name, value);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Variables.SetFlag]");
        }
    }
    /// <summary>
    /// Float value like AddNumber and MulNumber, but passed to SetNumber.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Variables/Function/SetNumber")]
    public class Function_Variables_SetNumber : Function<Variables> {

        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public float value;

        public Function_Variables_SetNumber() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "SetNumber";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.SetNumber(v_name, value);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Variables.SetNumber]");
        }
    }
    /// <summary>
    /// value is a UnityEngine.Vector3 passed as is. Vector3 is a struct, so the call gets a copy,
    /// and later edits to the field do not reach values already passed.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Variables/Function/SetPosition")]
    public class Function_Variables_SetPosition : Function<Variables> {

        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public UnityEngine.Vector3 value;

        public Function_Variables_SetPosition() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "SetPosition";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.SetPosition(v_name, value);
        }
        
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Variables.SetPosition]");
        }
    }
    /// <summary>
    /// Both fields are strings, so swapping v_name and value in the call would compile; the key
    /// must stay first.
    /// </summary>
    [System.Serializable]
    [ReactNode(
            true, null,
            path = "Memory/Variables/Function/SetString")]
    public class Function_Variables_SetString : Function<Variables> {

        [ReactVar(false)]
        public string v_name;
        [ReactVar(false)]
        public string value;

        public Function_Variables_SetString() : base() {
        }
        
        public override string ReflectedMethodName {
            get {
                return "SetString";
            }
        }
        
        protected override void ExecuteFunction() {
            ReflectedObject.SetString(v_name, value);
        }
        
        /// <summary>
        /// Format with no arguments returns the literal unchanged, so for base text "N" the result
        /// is "N [Variables.SetString]".
        /// </summary>
        public override string ToString () {
            return base.ToString() + " " +
            string.Format(
                    @"[Variables.SetString]");
        }
    }
}
