using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Conditions;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials;
using ElroRia.RiftWorlds.MetaLoop.HomeScreen;
using ElroRia.RiftWorlds.MetaLoop.Tutorial.Actions;
using ElroRia.RiftWorlds.RiftWorldsClient.Account.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;

namespace ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Tutorial.Tutorials.Teachings
{
    /// <summary>
    /// Introduces the player to Facebook
    /// </summary>
    public class FacebookConnectTutorial : ATutorial
    {
        public FacebookConnectTutorial() : base(TutorialGroups.FacebookConnect)
        {
        }

        protected override void CreateTutorial()
        {
            // Tutorials will proceed step-wise
            var firstStep = CreateStep();
            // This first step should not be triggered if the player is linked with Facebook
            firstStep.DisableConditions.Add(new AuthServiceCondition(AuthServiceTypes.Facebook));
            // No need to check for popups (which would include started battles), since the player can't do anything in a battle
            firstStep.ActivateConditions.Add(new DialogCondition<HomeScreenDialog>());
            // Waits until player level 6 on the home screen before offering the link.
            firstStep.ActivateConditions.Add(new PlayerLevelCondition(6));
            // We won't check if we are unlinked with other services, since we don't have Apple/Google
            firstStep.ActivateConditions.Add(new AuthServiceCondition(AuthServiceTypes.Facebook, false));
            firstStep.AddMessage("tutorial_facebookconnect_message");


            // Separate closing step so the flow lock is applied only after the message step
            // completes.
            var lastStep = CreateStep();
            lastStep.CompletedActions.Add(new SetTutorialFlowLockAction());
        }
    }
}
