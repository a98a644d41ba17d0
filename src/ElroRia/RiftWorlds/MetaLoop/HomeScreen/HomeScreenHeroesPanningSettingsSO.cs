namespace ElroRia.RiftWorlds.MetaLoop.HomeScreen
{
    using UnityEngine;

    /// <summary>
    /// Home Screen hero panning settings.
    /// </summary>
    public class HomeScreenHeroesPanningSettingsSO : ScriptableObject
    {
        /// <summary>
        /// The ratio between the position of the Panning Point during the Panning gesture and the camera offset movement.
        /// </summary>
        public float PanningCoefficient;

        /// <summary>
        /// Horizontal gap between heroes, in meters
        /// </summary>
        public float GapBetweenHeroes;

        /// <summary>
        /// The camera drag speed.
        /// </summary>
        public float CameraPanSpeed;

        /// <summary>
        /// Delay before the camera goes back to the original position.
        /// </summary>
        public float PanningBackDelay;

        /// <summary>
        /// The intensity which the camera goes back to the original position.
        /// </summary>
        public float FeedbackCoefficient;

        /// <summary>
        /// Information about the camera transition for small heroes
        /// </summary>
        public CameraTransitionPoint CameraMin;

        /// <summary>
        /// Information about the camera transition for large heroes
        /// </summary>
        public CameraTransitionPoint CameraMax;
    }
}
