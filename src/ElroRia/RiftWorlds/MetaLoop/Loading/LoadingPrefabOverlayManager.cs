namespace ElroRia.RiftWorlds.MetaLoop.Loading
{
    using Assets.Scripts.Helpers.Resources;
    using ElroRia.RiftWorlds.Communication;
    using ElroRia.RiftWorlds.Communication.Manage;
    using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
    using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Services.External.api;
    using ElroRia.RiftWorlds.Helpers.Pooling;
    using UnityEngine;

    /// <summary>
    /// Manages the loading prefab overlays.
    /// </summary>
    public class LoadingPrefabOverlayManager : MonoSingleton<LoadingPrefabOverlayManager>
    {
        /// <summary>
        /// Loading prefab game object.
        /// </summary>
        private GameObject loadingPrefabsOverlay;

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            string overlayPath = ExternalDependenciesRegistry.Get<IAssetPathProvider<PopupNames>>().GetAssetPath(PopupNames.LoadingPrefabs);
            GameObject prefab = ResourceManager.Get<GameObject>(overlayPath);
            // Spawned under this manager and hidden at once, so the overlay exists but stays
            // invisible until Show(true) is called. Show throws before Initialize has run.
            this.loadingPrefabsOverlay = prefab.Spawn(this.transform);
            this.Show(false);
        }

        /// <summary>
        /// Show the specified show.
        /// </summary>
        /// <param name="show">If set to <c>true</c> show.</param>
        public void Show(bool show)
        {
            this.loadingPrefabsOverlay.SetActive(show);
        }
    }
}
