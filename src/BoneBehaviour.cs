/*
 * Keeps a reference to a root transform that can be rebuilt from a saved child path. While
 * enabled, it joins the batched late-update registry so that subclasses can override
 * BatchLateUpdate.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Utils;
using ElroRia.RiftWorlds.Helpers.Helpers;
using UnityEngine;

public class BoneBehaviour : MonoBehaviour, IModelIndependentComponent

{
    public Transform root;

    /// <summary>
    /// SaveVolatileState writes this path, and RestoreVolatileState reads it back when the root
    /// reference is null.
    /// </summary>
    [HideInInspector, SerializeField] private string rootPath;

    private void OnEnable()
    {
        VisualSettings.RegisterForLateUpdate(this, BatchLateUpdate);
    }

    private void OnDisable()
    {
        VisualSettings.UnregisterForLateUpdate(this, BatchLateUpdate);
    }

    public virtual void BatchLateUpdate()
    {
    }

    public virtual void Awake()
    {
        if (!this.VolatileStateIsValid())
        {
            this.RestoreVolatileState();
        }
    }

    public bool VolatileStateIsValid()
    {
        return this.root != null;
    }

    public void SaveVolatileState()
    {
        this.rootPath = this.transform.GetChildRelativePath(this.root);
    }

    [ContextMenu("Restore Root")]
    public void RestoreVolatileState()
    {
        var configurator = GetComponent<CharacterConfigurator>();

        // Without a CharacterConfigurator on the same object, the component turns itself off
        // instead of resolving the path.
        if (configurator == null)
        {
            this.enabled = false;
            {
                return;
            }
        }

        this.root = this.transform.GetChildFromPath(this.rootPath);
    }
}
