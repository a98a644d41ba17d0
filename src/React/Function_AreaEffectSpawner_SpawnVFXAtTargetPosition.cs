/*
 * Wraps AreaEffectSpawner.SpawnVFXAtTargetPosition as a serializable React function node whose
 * vfxName, offset and useRelativeRotation fields are forwarded to that method each time the node
 * executes.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Effect/AreaEffectSpawner/Function/SpawnVFXAtTargetPosition")]
public class Function_AreaEffectSpawner_SpawnVFXAtTargetPosition : Function<AreaEffectSpawner> {
    // VARs
    [EffectReference,ReactVar(false)]
    public string	vfxName;
    [ReactVar(false)]
    public Vector3	offset;
    [ReactVar(false)]
    public bool	useRelativeRotation;
	
    public override string ReflectedMethodName {
        get { return "SpawnVFXAtTargetPosition"; }
    }

    /// <summary>
    /// Forwards the three fields in declared order. The single bool has no other parameter of its
    /// type to be confused with, but the order must still follow the target method's signature.
    /// </summary>
    protected override void ExecuteFunction() {
        ReflectedObject.SpawnVFXAtTargetPosition(vfxName,offset,useRelativeRotation);
    }

    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AreaEffectSpawner.SpawnVFXAtTargetPosition]"));
        return sb.ToString();
    }
}
}
