/*
 * Gives graph code a memory of numbers, strings, flags and positions keyed by name, with each type
 * in its own dictionary so that one name can hold a value of every type at once. Setters
 * overwrite, and getters return a default for unset names. The arithmetic and comparison helpers
 * all read through GetNumber, so an unset number behaves as zero.
 */
using System;
using System.Collections.Generic;
using ElroRia.RiftWorlds.GeneralUtilities;
using UnityEngine;

namespace React
{
    [ReactExpose("Memory/")]
    public class Variables : MonoBehaviour
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        Dictionary<string, string> strings = new Dictionary<string, string>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, Vector3> positions = new Dictionary<string, Vector3>();

        public void SetPosition([VarLookUp(VarLookupType.Variable)] string v_name, Vector3 value)
        {
            this.positions[v_name] = value;
        }

        public void SetString([VarLookUp(VarLookupType.Variable)] string v_name, string value)
        {
            this.strings[v_name] = value;
        }

        public void SetNumber([VarLookUp(VarLookupType.Variable)] string v_name, float value)
        {
            this.floats[v_name] = value;
        }

        public void SetFlag([VarLookUp(VarLookupType.Variable)] string v_name, bool value)
        {
            this.bools[v_name] = value;
        }

        /// <summary>
        /// An unset name returns string.Empty rather than null.
        /// </summary>
        public string GetString([VarLookUp(VarLookupType.Variable)] string v_name)
        {
            string value;
            if (this.strings.TryGetValue(v_name, out value))
            {
                return value;
            }

            return string.Empty;
        }

        public float GetNumber([VarLookUp(VarLookupType.Variable)] string v_name)
        {
            float value;
            if (this.floats.TryGetValue(v_name, out value))
            {
                return value;
            }

            return 0;
        }

        /// <summary>
        /// Unset flags read as false, so a flag that was never set cannot be told apart from one
        /// set to false.
        /// </summary>
        public bool GetFlag([VarLookUp(VarLookupType.Variable)] string v_name)
        {
            bool value;
            if (this.bools.TryGetValue(v_name, out value))
            {
                return value;
            }

            return false;
        }

        public void AddNumber([VarLookUp(VarLookupType.Variable)] string v_name, float value)
        {
            // Adding to an unset name starts from zero; for example, AddNumber("hp", 5) on a fresh
            // object stores 5, and a second call stores 10.
            this.floats[v_name] = this.GetNumber(v_name) + value;
        }

        public void MulNumber([VarLookUp(VarLookupType.Variable)] string v_name, float value)
        {
            // Multiplying an unset name stores zero because the starting value is zero; for
            // example, MulNumber on a fresh name with 3 stores 0.
            this.floats[v_name] = this.GetNumber(v_name) * value;
        }

        public bool NumberEquals([VarLookUp(VarLookupType.Variable)] string v_name, float value)
        {
            // Uses Mathf.Approximately, so values that differ only by float rounding compare
            // equal, unlike the strict comparisons below.
            return Mathf.Approximately(this.GetNumber(v_name), value);
        }

        public bool NumberLessThan([VarLookUp(VarLookupType.Variable)] string v_name, float value)
        {
            return this.GetNumber(v_name) < value;
        }

        public bool NumberLessThanOrEqualTo([VarLookUp(VarLookupType.Variable)] string v_name, float value)
        {
            return this.GetNumber(v_name) <= value;
        }

        public bool NumberGreaterThan([VarLookUp(VarLookupType.Variable)] string v_name, float value)
        {
            return this.GetNumber(v_name) > value;
        }

        public bool NumberGreaterThanOrEqualTo([VarLookUp(VarLookupType.Variable)] string v_name, float value)
        {
            return this.GetNumber(v_name) >= value;
        }

        public bool NumberNear([VarLookUp(VarLookupType.Variable)] string v_name, float value, float delta)
        {
            // The tolerance is inclusive: with a stored 4.8, value 5 and delta 0.2 this returns
            // true, while delta 0.1 returns false.
            return Mathf.Abs(this.GetNumber(v_name) - value) <= delta;
        }

        public bool StringEquals([VarLookUp(VarLookupType.Variable)] string v_name, string value)
        {
            return this.GetString(v_name) == value;
        }

    }
}
