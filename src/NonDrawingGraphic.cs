/*
 * An invisible UI Graphic: it never rebuilds its material or mesh and emits no vertices, yet it
 * remains a target for UI raycasts.
 */
using UnityEngine.UI;

public class NonDrawingGraphic : Graphic,ElroRia.RiftWorlds.Assets.Scripts.UI.IRaycastTarget{

    public override void SetMaterialDirty(){}

    public override void SetVerticesDirty(){}

    protected override void OnPopulateMesh(VertexHelper vh){ vh.Clear(); }

    bool ElroRia.RiftWorlds.Assets.Scripts.UI.IRaycastTarget.enabled { get { return base.enabled; } set { base.enabled = value; } }

}
