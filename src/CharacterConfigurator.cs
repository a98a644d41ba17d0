/*
 * Sets up a character's animation components on Awake. It finds the child Animator and the skinned
 * mesh under it, fetches the state, event and speed controllers from the Animator's object, and
 * initializes the state and speed controllers with that Animator. It also locates an optional drop
 * shadow for SetShadowVisibility, and deactivates any UltimateCamera found under the character.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.AnimationSystem.Components;
using ElroRia.RiftWorlds.Assets.Tools.RWCam.Scripts;
using ElroRia.RiftWorlds.GeneralUtilities.Logging;
using UnityEngine;

public class CharacterConfigurator : MonoBehaviour
{
    public SkinnedMeshRenderer HeroRenderer { get; private set; }

    public AnimatorEventDispatcher AnimatorEventDispatcher { get; private set; }
    public AnimatorStateController AnimatorStateController { get; private set; }
    public HeroAnimatorController HeroAnimator { get; private set; }
    public AnimatorSpeedController AnimatorSpeedController { get; private set; }

    private GameObject shadow;

    private Animator animator;

    private void Awake()
    {
        this.animator = this.GetComponentInChildren<Animator>();
        this.HeroRenderer = this.animator.GetComponentInChildren<SkinnedMeshRenderer>();
        this.HeroAnimator = this.GetComponentInChildren<HeroAnimatorController>();
        // These controllers are obtained from the Animator's own game object, not from the
        // character root.
        this.AnimatorStateController = this.animator.gameObject.RequireComponent<AnimatorStateController>();
        this.AnimatorEventDispatcher = this.animator.gameObject.RequireComponent<AnimatorEventDispatcher>();
        this.AnimatorSpeedController = this.animator.gameObject.RequireComponent<AnimatorSpeedController>();
        this.AnimatorStateController.Initialize(this.animator);
        this.AnimatorSpeedController.Initialize(this.animator);

        // A missing DropShadow child only logs a warning; shadow stays null and
        // SetShadowVisibility then does nothing.
        Transform shadowTransform = transform.FindChild("DropShadow");
        if (shadowTransform != null)
        {
            this.shadow = shadowTransform.gameObject;
        }
        else
        {
            Log.Warning(LogCategory.HERO, 2, "Character is missing drop shadow: " + this.name);
        }

        UltimateCamera cameraComponent = this.transform.GetComponentInChildren<UltimateCamera>();
        if (cameraComponent != null)
        {
            Log.Warning(LogCategory.HERO, 2, "Character has an UltimateCamera attached. It should not be there normally: " + this.name);
            cameraComponent.gameObject.SetActive(false);
        }
    }

    public void SetShadowVisibility(bool visible)
    {
        if (this.shadow != null)
        {
            this.shadow.SetActive(visible);
        }
    }
}
