// Stand-in for the React behaviour-tree package: Blackboard, a component of named values for trees.
using System.Collections.Generic;
using UnityEngine;

namespace React
{
    /// <summary>
    /// Named numbers, strings, flags and positions, in separate tables, that the Blackboard nodes of a tree set
    /// and check. A name never set reads as 0, "", false.
    /// </summary>
    public class Blackboard : MonoBehaviour
    {
        private readonly Dictionary<string, float> numbers = new Dictionary<string, float>();
        private readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        private readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();
        private readonly Dictionary<string, Vector3> positions = new Dictionary<string, Vector3>();

        public void SetNumber(string v_name, float value)
        {
            numbers[v_name] = value;
        }

        public void AddNumber(string v_name, float value)
        {
            numbers[v_name] = Number(v_name) + value;
        }

        public void MulNumber(string v_name, float value)
        {
            numbers[v_name] = Number(v_name) * value;
        }

        public void SetString(string v_name, string value)
        {
            strings[v_name] = value;
        }

        public void SetFlag(string v_name, bool value)
        {
            flags[v_name] = value;
        }

        public void SetPosition(string v_name, Vector3 value)
        {
            positions[v_name] = value;
        }

        public bool GetFlag(string v_name)
        {
            bool value;
            return flags.TryGetValue(v_name, out value) && value;
        }

        /// <summary>
        /// Equal within Mathf.Approximately.
        /// </summary>
        public bool NumberEquals(string v_name, float value)
        {
            return Mathf.Approximately(Number(v_name), value);
        }

        public bool NumberGreaterThan(string v_name, float value)
        {
            return Number(v_name) > value;
        }

        public bool NumberGreaterThanOrEqualTo(string v_name, float value)
        {
            return Number(v_name) >= value;
        }

        public bool NumberLessThan(string v_name, float value)
        {
            return Number(v_name) < value;
        }

        public bool NumberLessThanOrEqualTo(string v_name, float value)
        {
            return Number(v_name) <= value;
        }

        /// <summary>
        /// Within delta of value, both ends included.
        /// </summary>
        public bool NumberNear(string v_name, float value, float delta)
        {
            return Mathf.Abs(Number(v_name) - value) <= delta;
        }

        public bool StringEquals(string v_name, string value)
        {
            string stored;
            return (strings.TryGetValue(v_name, out stored) ? stored : string.Empty) == value;
        }

        private float Number(string v_name)
        {
            float value;
            return numbers.TryGetValue(v_name, out value) ? value : 0f;
        }
    }
}
