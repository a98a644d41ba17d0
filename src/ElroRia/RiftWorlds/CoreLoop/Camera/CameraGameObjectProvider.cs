/*
 * A lazily created singleton that keeps one SubordinateCamera per CameraSet value, in an array
 * indexed by the enum's integer value. CreateCamera registers a camera for a set once, and later
 * calls return the stored one. GetCamera and the named properties read the slots, and ActiveCamera
 * chooses the slot given by the CameraModel's ActiveSet. SetActiveSet enables only the chosen
 * set's object and points the audio listener at the active camera. ExecuteCameras calls Execute on
 * every slot.
 */
using System;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Model;
using UnityEngine;

namespace ElroRia.RiftWorlds.CoreLoop.Camera
{
    public class CameraGameObjectProvider
    {
        private SubordinateCamera[] cameraGameObjects;
        
        public CameraGameObjectProvider()
        {
            // Slots are indexed by (int)CameraSet, so this covers every set only if the enum
            // values run from 0 upward without gaps.
            cameraGameObjects = new SubordinateCamera[Enum.GetValues(typeof(CameraSet)).Length];
        }
        
        private static CameraGameObjectProvider _instance;

        public static CameraGameObjectProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CameraGameObjectProvider();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The model is read on every access, so a change of ActiveSet takes effect without telling
        /// the provider.
        /// </summary>
        public SubordinateCamera ActiveCamera
        {
            get
            {
                var cameraModel = ModelRegistry.Get<RiftWorldsClient.Camera.Model.CameraModel>();
                return Instance.GetCamera(cameraModel.ActiveSet); 
            }
        }

        public SubordinateCamera DropCamera
        {
            get
            {
                return Instance.GetCamera(CameraSet.Drop);
            }
        }

        public SubordinateCamera CinematicCamera
        {
            get
            {
                return Instance.GetCamera(CameraSet.Cinematic);
            }
        }

        public SubordinateCamera StrategicCamera
        {
            get
            {
                return Instance.GetCamera(CameraSet.Battle);
            }
        }

        public SubordinateCamera CreateCamera(GameObject cameraObject, CameraSet cameraSet)
        {
            // A later call for the same set with a different object returns the first camera and
            // ignores the new object.
            if (cameraGameObjects[(int)cameraSet] != null)
            {
                return this.cameraGameObjects[(int)cameraSet];
            }
            
            var subordinateCamera = cameraObject.RequireComponent<SubordinateCamera>();
            // The camera is initialized before it is stored, so any camera read from a slot is
            // already initialized.
            subordinateCamera.EnsureInitialize();
            this.cameraGameObjects[(int)cameraSet] = subordinateCamera;
            return subordinateCamera;
        }
        
        public SubordinateCamera GetCamera(CameraSet cameraSet)
        {
            return this.cameraGameObjects[(int)cameraSet];
        }

        public void SetActiveCameraEnabled(bool isActive)
        {
            ActiveCamera.Camera.gameObject.SetActive(isActive);
            
            // The audio listener is moved only when enabling; disabling leaves it where it is.
            if (isActive)
            {
                RiftworldsAudioListener.Instance.FollowTarget(ActiveCamera.Camera.transform);
            }
        }
        
        public void SetActiveSet(CameraSet cameraSet)
        {
            for (int i = 0; i < cameraGameObjects.Length; i++)
            {
                // Example: with set index 1, only slot 1's object is enabled and all others are
                // disabled. Every slot is dereferenced, so each set needs a camera registered
                // before this runs.
                cameraGameObjects[i].gameObject.SetActive((int)cameraSet == i);
            }
            
            RiftworldsAudioListener.Instance.FollowTarget(ActiveCamera.Camera.transform);
        }

        public void ExecuteCameras()
        {
            for (int i = 0; i < cameraGameObjects.Length; i++)
            {
                // Runs every registered camera in set order, not just the active one.
                this.cameraGameObjects[i].Execute();
            }
        }
    }
}
