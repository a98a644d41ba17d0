/*
 * Base class for clickable 3D islands on the world map. At Awake it caches each child renderer's
 * material; locking swaps these for a shared locked material, and pointer clicks are forwarded as
 * a game mode and world pair through OnWorldPressed. Subclasses supply GameMode and World, fill
 * the name plate through SetupWorldName and decide the lock state in InitializeViewFromCore.
 * RegisterCore and UnRegisterCore are empty hooks for subclasses that listen to signals.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.UI;
using ElroRia.RiftWorlds.RiftWorldsClient.GameModes.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ElroRia.RiftWorlds.MetaLoop.WorldMap.Islands
{
    public abstract class WorldIsland : BaseUI, IPointerClickHandler
    {
        public GenericAction<GameModeTypes, Worlds> OnWorldPressed;
        private BaseLabel worldNameText;

        private Material lockedMaterial;
        private Material[] originalMaterials;
        private Renderer[] renderers;

        private BoxCollider worldCollider;
        private bool isWorldLocked;

        public abstract GameModeTypes GameMode { get; }

        public abstract Worlds World { get; }

        protected bool IsWorldLocked => isWorldLocked;
        
        protected override void Awake()
        {
            base.Awake();

            worldNameText = GetUIComponent<BaseLabel>("NamePlateCanvas/NamePlateImage/NameText");

            renderers = GetComponentsInChildren<Renderer>();
            // The array is index-aligned with renderers, so SetWorldLocked can restore each
            // renderer's own material by the same index.
            originalMaterials = new Material[renderers.Length];

            for (var i = 0; i < renderers.Length; i++)
            {
                originalMaterials[i] = renderers[i].material;
            }

            worldCollider = GetComponentInChildren<BoxCollider>();
        }

        public abstract void InitializeViewFromCore();

        public virtual void RegisterCore() { }

        public virtual void UnRegisterCore() { }

        public void SetWorldEnabled(bool isEnabled)
        {
            // The collider stays off for a locked island even when the caller asks to enable it.
            // For example, SetWorldEnabled(true) on a locked island still leaves it disabled.
            worldCollider.enabled = isEnabled && !isWorldLocked;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            OnWorldPressed?.Invoke(GameMode, World);
        }

        protected void SetupWorldName(string locaTag)
        {
            worldNameText.SetLabel(locaTag);
        }

        protected void SetWorldLocked(bool isLocked)
        {
            isWorldLocked = isLocked;

            // The locked material is loaded once per island, on the first call, and then reused.
            if (lockedMaterial == null)
            {
                lockedMaterial = ResourceCache.Instance.Get<Material>("Materials/WorldMap/LockedState");
            }

            // This must follow the isWorldLocked assignment, because SetWorldEnabled reads that
            // field to decide the collider state.
            SetWorldEnabled(!isLocked);

            for (var i = 0; i < renderers.Length; i++)
            {
                var renderer = renderers[i];

                // Particle renderers are hidden or shown by toggling their GameObject instead of
                // swapping materials.
                if (renderer.GetComponent<ParticleSystem>() != null)
                {
                    renderer.gameObject.SetActive(!isLocked);
                    continue;
                }

                renderers[i].material = isLocked ? lockedMaterial : originalMaterials[i];
            }
        }
    }
}
