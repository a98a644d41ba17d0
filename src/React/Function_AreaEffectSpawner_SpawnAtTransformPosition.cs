/*
 * Wraps AreaEffectSpawner.SpawnAtTransformPosition in a serializable React function node whose
 * five public fields become the call's arguments when the node executes.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Effect/AreaEffectSpawner/Function/SpawnAtTransformPosition")]
public class Function_AreaEffectSpawner_SpawnAtTransformPosition : Function<AreaEffectSpawner> {
    // VARs
    [ReactVar(false),EffectReference]
    public string	effectName;
    [ReactVar(false)]
    public string	label;
    [ReactVar(false)]
    public Vector3	offset;
    [ReactVar(false)]
    public bool	stickToTransform;
    [ReactVar(false)]
    public bool	requiresLivingTarget;
	
    public override string ReflectedMethodName {
        get { return "SpawnAtTransformPosition"; }
    }

    /// <summary>
    /// Arguments are passed by position. effectName and label share the string type, and
    /// stickToTransform and requiresLivingTarget share bool, so swapping either pair compiles yet
    /// feeds the wrong parameter. Unlike the target-position node, no rotation flag is passed.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.SpawnAtTransformPosition(effectName,label,offset,stickToTransform,requiresLivingTarget);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AreaEffectSpawner.SpawnAtTransformPosition]"));
        return sb.ToString();
    }
}
}
