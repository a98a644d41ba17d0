// Stand-in for the game server: summoning heroes with gacha tickets.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Summons a hero with one of the player's tickets, for the ticket's soft currency price: a rarity is
    /// rolled by the ticket's weights (among the rarities that have heroes), then one of the hero
    /// configurations of that rarity and a star value within the ticket's range, and the new hero joins
    /// the player's heroes at level 1, which the quests count. A player still in the initial tutorial, whose
    /// summons bring the different heroes its team of three is built from, gets one of that rarity it lacks
    /// where there is one. The caller holds the store's SyncRoot.
    /// </summary>
    public class GachaRequests
    {
        private readonly GameBalancing balancing;
        private readonly Random random;

        public GachaRequests(GameBalancing balancing, Random random)
        {
            this.balancing = balancing;
            this.random = random;
        }

        public object RedeemTicket(PlayerRecord player, JsonElement data)
        {
            GameBalancing.GachaTicket ticket = balancing.GetGachaTicket(data.GetProperty("ticketConfigId").GetInt32());
            TicketRecord owned = player.Tickets != null ? player.Tickets.Find(t => t.ConfigId == ticket.Id) : null;
            if (owned == null || owned.Amount <= 0)
            {
                throw new RequestRefusedException("no ticket " + ticket.Id + " to summon with");
            }

            List<int> heroes = RollRarity(ticket);
            List<int> lacking = heroes.FindAll(configId => !player.Heroes.Exists(had => had.ConfigId == configId));
            if (!player.Profile.TutorialFinished && lacking.Count > 0)
            {
                heroes = lacking;
            }
            player.Charge(0, ticket.SoftCurrencyCost);
            owned.Amount--;

            long id = 0;
            foreach (HeroRecord other in player.Heroes)
            {
                id = Math.Max(id, other.Id);
            }
            HeroRecord hero = new HeroRecord
            {
                Id = id + 1,
                ConfigId = heroes[random.Next(heroes.Count)],
                Level = 1,
                StarValue = random.Next(ticket.MinStars, Math.Min(ticket.MaxStars, balancing.MaxStarLevel) + 1)
            };
            player.Heroes.Add(hero);
            QuestRequests.Count(player, balancing, "BUY_HEROES_X", 1);
            QuestRequests.Count(player, balancing, "HEROES_COUNT", player.Heroes.Count);
            return new Dictionary<string, object>
            {
                { "hero", hero },
                { "tickets", player.Tickets },
                { "currencies", player.Currencies }
            };
        }

        /// <summary>
        /// The hero configurations of a rarity rolled by the ticket's weights.
        /// </summary>
        private List<int> RollRarity(GameBalancing.GachaTicket ticket)
        {
            List<KeyValuePair<List<int>, int>> candidates = new List<KeyValuePair<List<int>, int>>();
            int total = 0;
            foreach (KeyValuePair<string, int> weight in ticket.HeroRarityWeights)
            {
                List<int> heroes = balancing.GetHeroesOfRarity(weight.Key);
                if (heroes.Count > 0 && weight.Value > 0)
                {
                    candidates.Add(new KeyValuePair<List<int>, int>(heroes, weight.Value));
                    total += weight.Value;
                }
            }
            if (total == 0)
            {
                throw new RequestRefusedException("ticket " + ticket.Id + " has no heroes to summon");
            }

            int roll = random.Next(total);
            foreach (KeyValuePair<List<int>, int> candidate in candidates)
            {
                if (roll < candidate.Value)
                {
                    return candidate.Key;
                }
                roll -= candidate.Value;
            }
            return candidates[candidates.Count - 1].Key;
        }
    }
}
