using React;
using System;
using UnityEngine.Scripting;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers
{
    /// <summary>
    /// <para>Defines a variable on the node that allows assigning a Effects as reference. Use PercentualVar within the Effect to create balanced values.</para>
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
    public class EffectReferenceAttribute : ReactParameterAttribute
    {
        /// <summary>
        /// Marks a field or parameter as an effect reference, adding nothing to the base React
        /// parameter attribute.
        /// </summary>
        public EffectReferenceAttribute() : base()
        {
            
        }
    }
}
