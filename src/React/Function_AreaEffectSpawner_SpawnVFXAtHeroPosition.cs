/*
 * Wraps AreaEffectSpawner.SpawnVFXAtHeroPosition as a serializable React function node that passes
 * its vfxName and offset fields to that method on execution.
 */
using System;
using System.Text;
using React;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using UnityEngine;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Effect;

namespace React {
// React Function
[Serializable, ReactNode(true, null, path = "Effect/AreaEffectSpawner/Function/SpawnVFXAtHeroPosition")]
public class Function_AreaEffectSpawner_SpawnVFXAtHeroPosition : Function<AreaEffectSpawner> {
    // VARs
    [EffectReference,ReactVar(false)]
    public string	vfxName;
    [ReactVar(false)]
    public Vector3	offset;
	
    public override string ReflectedMethodName {
        get { return "SpawnVFXAtHeroPosition"; }
    }

    protected override void ExecuteFunction() {
        ReflectedObject.SpawnVFXAtHeroPosition(vfxName,offset);
    }

    /// <summary>
    /// Produces the base description followed by a fixed tag. For example, base text "Node" becomes
    /// "Node [AreaEffectSpawner.SpawnVFXAtHeroPosition]". The string.Format call has no
    /// placeholders, so the literal passes through as is.
    /// </summary>
    public override string ToString() {
        var sb = new StringBuilder();
        sb.Append(base.ToString());
        sb.Append(" " + string.Format("[AreaEffectSpawner.SpawnVFXAtHeroPosition]"));
        return sb.ToString();
    }
}
}
