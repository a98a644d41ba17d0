/*
 * An attribute for fields or parameters that stores the name string passed to its constructor in
 * Name.
 */
using System;
using UnityEngine.Scripting;

namespace React
{
    [System.AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter )]
    public class PercentualVarAttribute : Attribute
    {
        public PercentualVarAttribute(string name)
        {
            Name = name;
        }

        public string Name;
    }
}
