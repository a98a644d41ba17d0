// Stand-in for the game server: grants rewards of the game's reward configuration to a player.
using System;
using System.Collections.Generic;
using System.Linq;

namespace RiftWorldsServer
{
    /// <summary>
    /// Gives a player reward parts: currencies and energy to the player's currencies, tickets to the
    /// player's tickets, heroes (level 1, of the part's stars) to the heroes, runes to the runes and chests
    /// to the first empty chest slots (a chest finding none is not given). A configured reward is granted
    /// with each part's amount rolled from its range and its runes rolled from their rune drops. Parts of
    /// other types are refused, before anything is given. The caller holds the store's SyncRoot.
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
        private const string Hero = "HERO";
        private const string Rune = "Rune";
        private const string Chest = "Chest";

        /// <summary>
        /// Grants a configured reward's parts; answers what was given. A hero or rune part gives one part
        /// for each hero or rune.
        /// </summary>
        public static List<RewardPartRecord> Grant(PlayerRecord player, List<GameBalancing.RewardPart> parts, GameBalancing balancing, Random random)
        {
            List<RewardPartRecord> rolled = new List<RewardPartRecord>();
            foreach (GameBalancing.RewardPart part in parts)
            {
                int amount = random.Next(part.Min, part.Max + 1);
                int each = part.Type == Hero || part.Type == Rune ? 1 : amount;
                for (int given = 0; given < amount; given += each)
                {
                    RewardPartRecord record = new RewardPartRecord { Type = part.Type, ItemId = part.ItemId, Amount = each };
                    if (part.Type == Rune)
                    {
                        record.Rune = RollRune(balancing.GetRuneDrop(part.ItemId), balancing, random);
                    }
                    rolled.Add(record);
                }
            }
            return Give(player, rolled, balancing, random);
        }

        /// <summary>
        /// Gives the parts as they are (a rune part without its rune gets one rolled from its rune drop);
        /// answers what was given, heroes with their stars and runes with their ids. The quests count the
        /// player's heroes after it.
        /// </summary>
        public static List<RewardPartRecord> Give(PlayerRecord player, List<RewardPartRecord> parts, GameBalancing balancing, Random random)
        {
            foreach (RewardPartRecord part in parts)
            {
                if (!Currencies.ContainsKey(part.Type) && part.Type != Tickets && part.Type != Hero && part.Type != Rune && part.Type != Chest)
                {
                    throw new RequestRefusedException("rewards of type " + part.Type + " can't be granted");
                }
            }

            List<RewardPartRecord> given = new List<RewardPartRecord>();
            foreach (RewardPartRecord part in parts)
            {
                string currency;
                if (Currencies.TryGetValue(part.Type, out currency))
                {
                    int owned;
                    player.Currencies.TryGetValue(currency, out owned);
                    player.Currencies[currency] = owned + part.Amount;
                }
                else if (part.Type == Tickets)
                {
                    AddTickets(player, part.ItemId, part.Amount);
                }
                else if (part.Type == Hero)
                {
                    part.Stars = Math.Max(part.Stars, 1);
                    for (int i = 0; i < part.Amount; i++)
                    {
                        long id = player.Heroes.Count == 0 ? 1 : player.Heroes.Max(hero => hero.Id) + 1;
                        player.Heroes.Add(new HeroRecord { Id = id, ConfigId = part.ItemId, Level = 1, StarValue = part.Stars });
                    }
                }
                else if (part.Type == Rune)
                {
                    if (part.Rune == null)
                    {
                        part.Rune = RollRune(balancing.GetRuneDrop(part.ItemId), balancing, random);
                    }
                    if (player.Runes == null)
                    {
                        player.Runes = new List<RuneRecord>();
                    }
                    part.Rune.RuneId = player.Runes.Count == 0 ? 1 : player.Runes.Max(rune => rune.RuneId) + 1;
                    part.Rune.HeroId = -1;
                    part.Rune.IsNew = true;
                    player.Runes.Add(part.Rune);
                }
                else
                {
                    int added = 0;
                    while (added < part.Amount && ChestRequests.AddChest(player, balancing, part.ItemId) != null)
                    {
                        added++;
                    }
                    if (added == 0)
                    {
                        continue;
                    }
                    part.Amount = added;
                }
                given.Add(part);
            }
            QuestRequests.Count(player, balancing, "HEROES_COUNT", player.Heroes.Count);
            return given;
        }

        /// <summary>
        /// A reward's parts as they are offered: each at the most it gives.
        /// </summary>
        public static List<Dictionary<string, object>> Offered(List<GameBalancing.RewardPart> parts)
        {
            return parts.ConvertAll(part => new Dictionary<string, object> { { "type", part.Type }, { "itemId", part.ItemId }, { "amount", part.Max } });
        }

        /// <summary>
        /// What the player was given and the player's state after it: currencies, heroes, runes and
        /// tickets.
        /// </summary>
        public static Dictionary<string, object> Answer(PlayerRecord player, List<RewardPartRecord> given)
        {
            return new Dictionary<string, object>
            {
                { "reward", given },
                { "currencies", player.Currencies },
                { "heroes", player.Heroes },
                { "runes", player.Runes ?? new List<RuneRecord>() },
                { "tickets", ShopRequests.Tickets(player) }
            };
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

        /// <summary>
        /// A new rune of the drop's set and shape, at level 0 with stars in the drop's range and one of the
        /// primary effects a rune of those stars can have, worth what a level adds to it.
        /// </summary>
        private static RuneRecord RollRune(GameBalancing.RuneDrop drop, GameBalancing balancing, Random random)
        {
            int stars = random.Next(drop.MinStars, drop.MaxStars + 1);
            List<RuneEffectRecord> effects = balancing.GetRunePrimaryEffects(stars);
            if (effects.Count == 0)
            {
                throw new RequestRefusedException("no primary effect for runes of " + stars + " stars");
            }
            return new RuneRecord { Type = drop.RuneTypeId, SetId = drop.RuneSetId, Stars = stars, PrimaryEffect = effects[random.Next(effects.Count)] };
        }
    }
}
