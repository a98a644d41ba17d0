// Stand-in for the game server: grants rewards of the game's reward configuration to a player.
using System;
using System.Collections.Generic;

namespace RiftWorldsServer
{
    /// <summary>
    /// Grants a reward's parts, each with an amount rolled from its range: currencies and energy to the
    /// player's currencies, tickets to the player's tickets. Parts of other types are refused, before
    /// anything is granted. The caller holds the store's SyncRoot.
    /// </summary>
    public static class PlayerRewards
    {
        /// <summary>
        /// The currency each currency reward type adds to, by the client's ResourceTypes name.
        /// </summary>
        private static readonly Dictionary<string, string> Currencies = new Dictionary<string, string>
        {
            { "SoftCurrency", "SoftCurrency" },
            { "HARD_CURRENCY", "HardCurrency" },
            { "ENERGY", "PvE_ENERGY" },
            { "PVP_ENERGY", "PvP_ENERGY" }
        };

        private const string Tickets = "PremiumTickets";

        /// <summary>
        /// Grants the parts; answers what was granted, each part as {type, itemId, amount}.
        /// </summary>
        public static List<Dictionary<string, object>> Grant(PlayerRecord player, List<GameBalancing.RewardPart> parts, Random random)
        {
            foreach (GameBalancing.RewardPart part in parts)
            {
                if (!Currencies.ContainsKey(part.Type) && part.Type != Tickets)
                {
                    throw new RequestRefusedException("rewards of type " + part.Type + " can't be granted");
                }
            }

            List<Dictionary<string, object>> granted = new List<Dictionary<string, object>>();
            foreach (GameBalancing.RewardPart part in parts)
            {
                int amount = random.Next(part.Min, part.Max + 1);
                string currency;
                if (Currencies.TryGetValue(part.Type, out currency))
                {
                    int owned;
                    player.Currencies.TryGetValue(currency, out owned);
                    player.Currencies[currency] = owned + amount;
                }
                else
                {
                    AddTickets(player, part.ItemId, amount);
                }
                granted.Add(Part(part.Type, part.ItemId, amount));
            }
            return granted;
        }

        /// <summary>
        /// A reward's parts as they are offered: each at the most it gives.
        /// </summary>
        public static List<Dictionary<string, object>> Offered(List<GameBalancing.RewardPart> parts)
        {
            return parts.ConvertAll(part => Part(part.Type, part.ItemId, part.Max));
        }

        public static void AddTickets(PlayerRecord player, int configId, int amount)
        {
            if (player.Tickets == null)
            {
                player.Tickets = new List<TicketRecord>();
            }
            TicketRecord tickets = player.Tickets.Find(t => t.ConfigId == configId);
            if (tickets == null)
            {
                tickets = new TicketRecord { ConfigId = configId };
                player.Tickets.Add(tickets);
            }
            tickets.Amount += amount;
        }

        private static Dictionary<string, object> Part(string type, int itemId, int amount)
        {
            return new Dictionary<string, object> { { "type", type }, { "itemId", itemId }, { "amount", amount } };
        }
    }
}
