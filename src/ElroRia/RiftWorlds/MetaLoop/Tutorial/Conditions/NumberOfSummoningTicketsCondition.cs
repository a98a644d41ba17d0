/*
 * Met when the player service reports that the current player's total available summoning tickets
 * are at least numberOfTickets, which defaults to one.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;

namespace ElroRia.RiftWorlds.MetaLoop.Tutorial.Conditions
{
    public class NumberOfSummoningTicketsCondition : BaseTutorialCondition
    {
        private readonly int numberOfTickets;

        public NumberOfSummoningTicketsCondition(int numberOfTickets = 1)
        {
            this.numberOfTickets = numberOfTickets;
        }

        public override bool IsConditionFulfilled()
        {
            PlayerService playerService = ServiceRegistry.Get<PlayerService>();
            return playerService.TotalAmountOfTicketsAvailableForCurrentPlayer() >= numberOfTickets;
        }
    }
}
