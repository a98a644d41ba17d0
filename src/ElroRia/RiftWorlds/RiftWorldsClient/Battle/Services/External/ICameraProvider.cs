namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External
{
    /// <summary>
    /// The battle cameras as the battle's effects use them: the layers they show and their background.
    /// </summary>
    public interface ICameraProvider
    {
        void SetCameraCullingMask(int cullingMask);

        void SetCameraCullingMaskByIndex(int layerIndex);

        void SetVisibleLayers(params string[] layerNames);

        void ResetCameraCullingMask();

        void SetBlackBackground();

        void SetSkyboxBackground();
    }
}
