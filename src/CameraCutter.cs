/*
 * Switches the camera pivot between an overview pose under the camera rig and a close view
 * parented to a character bone. While in the close view it fades other heroes that stand between
 * the camera and the targeted hero. AttachToBone starts a timed cut. Execute counts it down,
 * returns to the overview when it ends, and fires CutCooldownFinished once the cooldown that
 * follows runs out. Opacity is written to each hero renderer's material as the _Opacity float,
 * with heroes looked up through the hero spawn service and the hero GameObject manager.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Providers;
using ElroRia.RiftWorlds.Assets.Tools.React.Scripts;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.CoreLoop.Camera;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using UnityEngine;

public class CameraCutter : MonoBehaviour
{
    /// <summary>
    /// Field of view applied whenever the pivot is attached to a bone.
    /// </summary>
    public float AttachedFieldOfView = 41.0f;

    /// <summary>
    /// While the cooldown is above zero, non-forced AttachToBone calls are ignored.
    /// </summary>
    float remainingCutCooldown;
    float remainingCutDuration;    

    /// <summary>
    /// Used both as the distance in world units inside which heroes become fully transparent and as
    /// the cooldown in seconds after returning to the overview.
    /// </summary>
    const float TransparencyCutoff = 2.0f;
    const float minimumTransparency = 0.1f;
    const float maxTransparency = 1.0f;

    public GenericAction CutCooldownFinished;

    public bool IsCameraAttachedToBone
    {
        get
        {
            // True whenever the pivot has been reparented away from the camera's own transform, as
            // AttachToBone does.
            return SubordinateCamera.Pivot.parent != SubordinateCamera.transform;
        }
    }

    [HideInInspector]
    public SubordinateCamera SubordinateCamera { get; set; }

    public void Validate()
    {
        SubordinateCamera = GetComponent<SubordinateCamera>();
    }

    void Awake()
    {
        SubordinateCamera = GetComponent<SubordinateCamera>();
        SubordinateCamera.EnsureInitialize();
    }

    public void CutToOverview()
    {
        SubordinateCamera.Pivot.SetParent(SubordinateCamera.transform);
        // Places the pivot at the transposer's shake offset plus the current noise offset.
        SubordinateCamera.Pivot.localPosition = SubordinateCamera.CameraTransposer.PivotOffset + SubordinateCamera.CameraNoise.additiveNoise;
        // Snapping the composer makes the overview aim at the targets at once instead of turning
        // from the bone's orientation.
        SubordinateCamera.CameraComposer.SnapRotation();
        
        remainingCutCooldown = TransparencyCutoff;
        remainingCutDuration = 0.0f;

        ResetTransparency();
    }

    public void AttachToBone(Transform boneTransform, float duration, bool force)
    {
        // A missing bone is ignored. During a cooldown the call only goes through when force is
        // set.
        if (boneTransform == null || (remainingCutCooldown > 0.0f && force == false))
        {
            return;
        }

        SubordinateCamera.Pivot.SetParent(boneTransform);
        SubordinateCamera.Pivot.localPosition = Vector3.zero;
        SubordinateCamera.Pivot.localRotation = Quaternion.identity;
        // After the pivot takes the bone's orientation it is turned 90 degrees about its local y
        // axis.
        SubordinateCamera.Pivot.Rotate(0, -90, 0);

        SubordinateCamera.Camera.fieldOfView = AttachedFieldOfView;
                
        remainingCutCooldown = duration;
        // Both timers start equal. Execute ends the cut when the duration runs out, and that cut
        // resets the cooldown to TransparencyCutoff.
        remainingCutDuration = duration;

        // A forced cut restores full opacity instead of fading the heroes near the camera.
        if (force)
        {
            ResetTransparency();
        }
        else
        {
            SetTransparency();
        }
    }

    public void Execute(float deltaTime)
    {
        // Worked case: with duration 3 and a 0.5 step, the sixth call cuts back to the overview
        // and resets the cooldown to 2. Four calls later the cooldown reaches zero and
        // CutCooldownFinished fires.
        if (remainingCutDuration > 0.0f)
        {
            remainingCutDuration -= deltaTime;

            if (remainingCutDuration <= 0.0f)
            {
                CutToOverview();
            }
        }

        if (remainingCutCooldown > 0.0f)
        {
            remainingCutCooldown -= deltaTime;

            if (remainingCutCooldown <= 0.0f)
            {
                GenericEventHandlerHelper.Fire(CutCooldownFinished);
            }
        }
    }

    private void ResetTransparency()
    {
        // Every spawned hero goes back to full opacity. Heroes without a GameObject are only
        // logged.
        var heros = ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<IBattleHeroEntity>();

        for (int i = 0; i < heros.Count; i++)
        {
            var heroGameObject = HeroGameObjectManager.Instance.GetHeroGameObject(heros[i].InGameId);
            if (heroGameObject != null)
            {
                CharacterConfigurator characterConfigurator = heroGameObject.GetComponent<CharacterConfigurator>();

                characterConfigurator.HeroRenderer.material.SetFloat("_Opacity", 1.0f);
            }
            else
            {
                Log.Warning(LogCategory.CoreLoop, 2, "Null GO while getting SpawnedHeros, ingameId " + heros[i].InGameId);
            }            
        }
    }

    private void SetTransparency()
    {
        // Requires a current camera target; its distance to the camera sets the radius for the
        // fade.
        var currentTargetId = CameraTargetingComponent.Instance.CurrentTargetId;
        
        IAttacker currentTargetHero = ServiceRegistry.Get<HeroSpawnService>().GetHero<IAttacker>(currentTargetId);

        var cameraPosition = SubordinateCamera.Pivot.transform.position;

        var distanceToCamera = Vector3.Distance(currentTargetHero.Position.ToVector3(), cameraPosition);

        // The circle is centred on the camera with the target's distance as radius, so only heroes
        // at most that far from the camera are faded.
        var allHeroesInCircle = ServiceRegistry.Get<TargetService>()
            .GetTargetsInCircle(currentTargetHero, cameraPosition.ToRVector3(), distanceToCamera, true, true, true);

        for (int i = 0; i < allHeroesInCircle.Count; i++)
        {
            var hero = allHeroesInCircle[i];
            // Is -1 when the target has no current target, so no hero matches it.
            var currentEnemyTargetId = currentTargetHero.CurrentTarget != null ? currentTargetHero.CurrentTarget.InGameId : -1;

            if (hero.InGameId == currentTargetId || hero.InGameId == currentEnemyTargetId)
            {
                continue;
            }

            float distanceToHero = Vector3.Distance(hero.Position.ToVector3(), cameraPosition);

            // Worked case: with the target 10 units away, a hero 4 units away gives 0.4, and Lerp
            // gives 0.1 + 0.9 × 0.4 = 0.46 opacity.
            float heroDistanceDelta = distanceToHero / distanceToCamera;

            float transparency = Mathf.Lerp(minimumTransparency, maxTransparency, heroDistanceDelta);

            // Heroes closer than 2 units are hidden entirely, overriding the lerp.
            if (distanceToHero < TransparencyCutoff)
            {
                transparency = 0.0f;
            }

            var heroGameObject = HeroGameObjectManager.Instance.GetHeroGameObject(hero.InGameId);
            if (heroGameObject != null)
            {
                CharacterConfigurator characterConfigurator = heroGameObject.GetComponent<CharacterConfigurator>();

                characterConfigurator.HeroRenderer.material.SetFloat("_Opacity", transparency);
            }
            else
            {
                Log.Warning(LogCategory.CoreLoop, 2, "Null GO while getting SpawnedHeros, ingameId " + hero.InGameId);
            }  
        }
    }

    private void ChangeCameraFocus()
    {
        // Aims the pivot at the midpoint between the current target hero and that hero's own
        // target.
        var heroGameObject = HeroGameObjectManager.Instance.GetHeroGameObject(CameraTargetingComponent.Instance.CurrentTargetId);

        var heroPosition = heroGameObject.transform.position;

        var reactDataProvider = heroGameObject.GetComponent<IReactDataProvider>();
        var target = (IBattleHeroEntity)reactDataProvider.Target;

        var targetPosition = target.Position.ToVector3();

        var centerPosition = (heroPosition + targetPosition) / 2;
        
        // Flattening the point to the pivot's height makes LookAt turn the pivot level, with no
        // tilt up or down.
        centerPosition.y = SubordinateCamera.Pivot.transform.position.y;

        SubordinateCamera.Pivot.LookAt(centerPosition);
    }
}
