/*
 * Debug keyboard shortcuts for the battle camera, read every frame. Each Update fills teamHeroes
 * with team one's spawned heroes. B cuts the active camera to the overview, and keys 1 to 6 send a
 * forced cut-to-actor signal for the hero at that list index using the currently chosen bone. Keys
 * 7, 8, 9 and U choose which bone later cuts use, and H toggles a fixed set of scene overlay
 * objects. The cut signals use the same CutCameraToActorSignal that CameraAIComponent listens to.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Camera.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using System.Collections.Generic;
using UnityEngine;
using ElroRia.RiftWorlds.Communication;

namespace ElroRia.RiftWorlds.CoreLoop.Camera
{
    public class CameraDebugComponent : MonoBehaviour
    {
        private GameObject fpsDebugGO;
        private GameObject statisticOnScreenGO;
        private GameObject testingInformationGO;
        private GameObject healthBarsMediatorGO;
        private GameObject combatTextMediatorGO;

        /// <summary>
        /// Bone name sent with each debug cut; keys 7, 8, 9 and U change it.
        /// </summary>
        private string cuttingCameraBone = "CameraBone01";

        /// <summary>
        /// Reused list that the spawn service fills each frame; a capacity of 9 holds up to nine
        /// heroes without growing.
        /// </summary>
        private readonly List<IBattleHeroEntity> teamHeroes = new List<IBattleHeroEntity>(9);

        private void Update()
        {
            ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<IBattleHeroEntity>(Teams.One, teamHeroes);

            var cameraSignal = SignalRegistry<int, string, bool>.Get<CutCameraToActorSignal>();

            // Cut to overview
            if (Input.GetKeyDown(KeyCode.B))
            {
                CameraGameObjectProvider.Instance.ActiveCamera.CameraCutter.CutToOverview();
            }

            // Cut to Hero
            if (Input.GetKeyDown(KeyCode.Alpha1) && teamHeroes.Count > 0)
            {
				// The Count check on each key keeps the index in range. For example, with three
				// heroes, keys 4 to 6 do nothing.
				int heroId = teamHeroes[0].InGameId;
                // Force is true, so CameraAIComponent builds a trigger with duration 0.
                cameraSignal.Dispatch(heroId, cuttingCameraBone, true);
            }

            if (Input.GetKeyDown(KeyCode.Alpha2) && teamHeroes.Count > 1)
            {
				int heroId = teamHeroes[1].InGameId;

                cameraSignal.Dispatch(heroId, cuttingCameraBone, true);
            }

            if (Input.GetKeyDown(KeyCode.Alpha3) && teamHeroes.Count > 2)
            {
				int heroId = teamHeroes[2].InGameId;

                cameraSignal.Dispatch(heroId, cuttingCameraBone, true);
            }

            if (Input.GetKeyDown(KeyCode.Alpha4) && teamHeroes.Count > 3)
            {
				int heroId = teamHeroes[3].InGameId;

                cameraSignal.Dispatch(heroId, cuttingCameraBone, true);
            }

            if (Input.GetKeyDown(KeyCode.Alpha5) && teamHeroes.Count > 4)
            {
				int heroId = teamHeroes[4].InGameId;

                cameraSignal.Dispatch(heroId, cuttingCameraBone, true);
            }

            if (Input.GetKeyDown(KeyCode.Alpha6) && teamHeroes.Count > 5)
            {
				int heroId = teamHeroes[5].InGameId;

                cameraSignal.Dispatch(heroId, cuttingCameraBone, true);
            }

            // Cut bones
            if (Input.GetKeyDown(KeyCode.Alpha7))
            {
                cuttingCameraBone = "CameraBone01";
                Log.Info(Tags.Camera, 5, "Using bone = " + cuttingCameraBone);
            }

            if (Input.GetKeyDown(KeyCode.Alpha8))
            {
                cuttingCameraBone = "CameraBone02";
                Log.Info(Tags.Camera, 5, "Using bone = " + cuttingCameraBone);
            }

            if (Input.GetKeyDown(KeyCode.Alpha9))
            {
                cuttingCameraBone = "CameraBone03";
                Log.Info(Tags.Camera, 5, "Using bone = " + cuttingCameraBone);
            }

            if (Input.GetKeyDown(KeyCode.U))
            {
                cuttingCameraBone = "CameraUltimateBone";
                Log.Info(Tags.Camera, 5, "Using bone = " + cuttingCameraBone);
            }


            //  toggle some gameObjects in the scene using the "h" hotkey
            if (Input.GetKeyDown(KeyCode.H))
            {
                // Each object is searched by name only while its cached reference is null.
                // GameObject.Find returns only active objects, so keeping the reference is what
                // lets a later H press switch a hidden object back on.
                fpsDebugGO = fpsDebugGO == null ? GameObject.Find("FpsDebug") : fpsDebugGO;
                statisticOnScreenGO = statisticOnScreenGO == null ? GameObject.Find("StatisticOnScreen") : statisticOnScreenGO;
                testingInformationGO = testingInformationGO == null ? GameObject.Find("TestingInformation") : testingInformationGO;
                healthBarsMediatorGO = healthBarsMediatorGO == null ? GameObject.Find("HealthBarsMediator") : healthBarsMediatorGO;
                combatTextMediatorGO = combatTextMediatorGO == null ? GameObject.Find("CombatTextMediator") : combatTextMediatorGO;

                ToggleGameObjectActive(fpsDebugGO);
                ToggleGameObjectActive(statisticOnScreenGO);
                ToggleGameObjectActive(testingInformationGO);
                ToggleGameObjectActive(healthBarsMediatorGO);
                ToggleGameObjectActive(combatTextMediatorGO);
            }
        }

        private void ToggleGameObjectActive(GameObject gameObject)
        {
            // Objects that were not found stay null and are skipped.
            if (gameObject != null)
            {
                gameObject.SetActive(!gameObject.activeSelf);
            }
        }
    }
}
