/*
 * Shows a hero model inside a UI rect. On first use it creates a stretched child holder carrying
 * an AsyncHeroModel and spawns a light setup. Each new config id clears and reloads the model.
 * ResizeModel then scales and shifts the holder from the configured bounds so the model fits below
 * the rect's top edge. The rotation helpers act on the holder's transform, not on the spawned
 * model.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Heroes;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.UI;
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.Common.Heroes
{
    [RequireComponent(typeof(RectTransform))]
    public class HeroModelUI : BaseUI, IHeroProcessor
    {
        public ICharacterModel Model
        {
            get
            {
                return asyncModel;
            }
        }

        private AsyncHeroModel asyncModel;

        private RectTransform modelRectTransform;

        public void SetHero(HeroVO hero)
        {
            if (hero != null)
            {
                SetHero(hero.ConfigId);
            }
        }

        public void SetHero(int configId)
        {
            // Lazy setup runs once; later calls reuse the holder and do not spawn a second light
            // setup.
            if (asyncModel == null)
            {
                GameObject asyncModelObject = new GameObject("AsyncModel");
                asyncModelObject.transform.SetParent(transform, false);

                modelRectTransform = asyncModelObject.RequireComponent<RectTransform>();
                // Stretches the holder over the whole parent rect with zero size delta, so it
                // matches the parent's size.
                modelRectTransform.pivot = new Vector2(0.5f, 0.5f);
                modelRectTransform.anchorMin = new Vector2(0f, 0f);
                modelRectTransform.anchorMax = new Vector2(1f, 1f);
                modelRectTransform.anchoredPosition = Vector2.zero;
                modelRectTransform.sizeDelta = Vector2.zero;

                asyncModel = asyncModelObject.RequireComponent<AsyncHeroModel>();
                // Stored by the model and reapplied to every hero it loads, so heroes render on
                // the "UI" layer.
                asyncModel.SetLayer("UI");

                GameObject heroLightSetup = ResourceManager.Get<GameObject>("Prefabs/HeroLightSetupUI");
                heroLightSetup.Spawn(transform);
            }

            // Asking again for the id already shown keeps the current model, its scale and its
            // rotation.
            if (asyncModel.HeroConfigId == configId)
            {
                return;
            }

            // Clearing before StartLoad removes the old character while the new prefab is still
            // loading.
            asyncModel.ClearHero();
            asyncModel.StartLoad(configId);

            // Sizing uses the configured bounds, not the spawned model, so it can run before
            // loading completes.
            ResizeModel(configId);
            ResetRotation();
            // These are stored by the model if nothing is spawned yet and replayed when the hero
            // appears.
            asyncModel.SetShadowVisibility(false);

            asyncModel.ApplyAnimationSet(AnimationSetNames.Menu);
            asyncModel.PlayAnimation(HeroAnimationStates.Idle);
        }

        /*
         * This code is to keep the ui hero always the same size on screen.     
         */
        private void ResetModelTransform()
        {
            Vector3 localCanvasScale = GetComponentInParent<Canvas>().transform.localScale;            
            // Each axis takes the inverse of the canvas scale; a canvas scale of 0.01 gives 100,
            // cancelling the canvas scale.
            Vector3 uiToOrtho = new Vector3(1 / localCanvasScale.x , 1 / localCanvasScale.y, 1 / localCanvasScale.z); // UI to orthographic worldspace

            // Resetting here keeps the later multiplication in ResizeModel from stacking across
            // hero changes.
            modelRectTransform.localScale = uiToOrtho;
            modelRectTransform.anchoredPosition = Vector2.zero;
        }

        private void ResizeModel(int heroConfigId)
        {
            HeroConfigurationService configService = ServiceRegistry.Get<HeroConfigurationService>();
            HeroConfigurationVO config = configService.GetHeroConfiguration(heroConfigId);

            Vector3 boundsSize = config.Externals.BoundsSize.ToVector3();
            Vector3 boundsOffset = config.Externals.BoundsOffset.ToVector3();

            ResetModelTransform();

            // Example: rect y 0, offset y 0, bounds height 4, top corner y 1 gives root 0, half
            // height 2, modelSizeY 2, screenSpaceY 1, ratio 2, percentage 0.5, so the scale halves
            // and the holder moves down by 1.
            float characterRootPositionY = transform.position.y + boundsOffset.y;
            float characterHalfHeightPositionY = characterRootPositionY + boundsSize.y * 0.5f; //50% of the character model height is used to measure against the top screenspace of our frame.

            Vector3[] canvasCorners = new Vector3[4];
            rectTransform.GetWorldCorners(canvasCorners);
            float topCameraPosition = canvasCorners[(int) Corner.UpperLeft].y;
            float modelSizeY = Mathf.Abs(characterHalfHeightPositionY - characterRootPositionY);
            float screenSpaceY = Mathf.Abs(topCameraPosition - characterRootPositionY);

            float characterToTopRatio = modelSizeY / screenSpaceY;
            float percentageModelSize = 1 / characterToTopRatio;

            // Clamping the ratio to at least 0.3 limits the scale factor to about 3.33.
            float maxScaling = Mathf.Max(0.3f, characterToTopRatio);
            float inverseScaling = 1 / maxScaling; //inverse because we do not want to grow bigger than the original model, only smaller if necessary.

            asyncModel.transform.localScale = asyncModel.transform.localScale * inverseScaling;
            asyncModel.transform.Translate(0, boundsSize.y * -0.5f * percentageModelSize, 0,Space.Self);
            // Also moves against the configured offset, scaled by the same percentage.
            asyncModel.transform.Translate(boundsOffset * -1 * percentageModelSize, Space.Self);
        }

        /// <summary>
        /// Sets an absolute rotation, so any drag rotation is lost.
        /// </summary>
        public void ResetRotation()
        {
            //Hero models are created by rotated by 180 degress to be visible in our orthographic camera. Below ensures this rotation is set.
            asyncModel.transform.rotation = Quaternion.AngleAxis(180, Vector3.up);
        }

        /// <summary>
        /// Adds to the current rotation instead of replacing it.
        /// </summary>
        public void RotateHeroAroundY(float degrees)
        {
            //Hero models are created by rotated by 180 degress to be visible in our orthographic camera. This ensures this rotation is counted towards the target rotation.
            asyncModel.transform.Rotate (Vector3.up, degrees);
        }
    }
}
