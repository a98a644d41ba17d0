/*
 * Exposes AreaEffectSpawner.SpawnAtTargetPosition as a serializable React function node. Its six
 * public fields hold the call arguments and are forwarded in a single call when the node executes.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Effect/AreaEffectSpawner/Function/SpawnAtTargetPosition")]
public class Function_AreaEffectSpawner_SpawnAtTargetPosition : Function<AreaEffectSpawner> {
    // VARs
    [EffectReference,ReactVar(false)]
    public string	effectName;
    [ReactVar(false)]
    public string	label;
    [ReactVar(false)]
    public Vector3	offset;
    [ReactVar(false)]
    public bool	stickToTarget;
    [ReactVar(false)]
    public bool	useRelativeRotation;
    [ReactVar(false)]
    public bool	requiresLivingTarget;
	
    public override string ReflectedMethodName {
        get { return "SpawnAtTargetPosition"; }
    }

    /// <summary>
    /// Arguments are passed by position in the target method's parameter order. effectName and
    /// label are both strings, and the last three are bools, so swapping two of the same type still
    /// compiles but sends each value to the wrong parameter.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.SpawnAtTargetPosition(effectName,label,offset,stickToTarget,useRelativeRotation,requiresLivingTarget);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AreaEffectSpawner.SpawnAtTargetPosition]"));
        return sb.ToString();
    }
}
}
