// Stand-in for the game server: the requests of the rune screens.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Equips, unequips, sells and powers up the signed-in player's runes by the game's rune balancing;
    /// the quests count each. It also marks the new runes the player has seen. Each answers with the player's runes and currencies after the change. The
    /// caller holds the store's SyncRoot.
    /// </summary>
    public class RuneRequests
    {
        /// <summary>
        /// A hero's rune slots, one for each rune shape.
        /// </summary>
        private const int RuneShapes = 6;

        private readonly GameBalancing balancing;
        private readonly Random random = new Random();

        public RuneRequests(GameBalancing balancing)
        {
            this.balancing = balancing;
        }

        /// <summary>
        /// Puts a rune no hero wears into the hero's slot of its shape, which must be empty; the quests count
        /// the heroes that wear a rune of every shape.
        /// </summary>
        public object Equip(PlayerRecord player, JsonElement data)
        {
            HeroRecord hero = HeroRequests.FindHero(player, data.GetProperty("heroId").GetInt64());
            RuneRecord rune = FindRune(player, data);
            if (rune.HeroId != -1)
            {
                throw new RequestRefusedException("rune " + rune.RuneId + " is worn by hero " + rune.HeroId);
            }
            if (player.Runes.Exists(r => r.HeroId == hero.Id && r.Type == rune.Type))
            {
                throw new RequestRefusedException("hero " + hero.Id + " wears a rune of shape " + rune.Type + " already");
            }
            rune.HeroId = hero.Id;
            QuestRequests.Count(player, balancing, "EQUIP_HEROES_2_FULL_RUNES", player.Heroes.Count(h => player.Runes.Count(r => r.HeroId == h.Id) == RuneShapes));
            return Answer(player);
        }

        /// <summary>
        /// Takes a rune off the hero that wears it, for the hard currency its star value's unequip cost
        /// says.
        /// </summary>
        public object Unequip(PlayerRecord player, JsonElement data)
        {
            long heroId = data.GetProperty("heroId").GetInt64();
            RuneRecord rune = FindRune(player, data);
            if (rune.HeroId != heroId)
            {
                throw new RequestRefusedException("rune " + rune.RuneId + " is not worn by hero " + heroId);
            }
            player.Charge(balancing.GetRuneUnequipCost(rune.Stars), 0);
            rune.HeroId = -1;
            QuestRequests.Count(player, balancing, "UNEQUIP_RUNE", 1);
            return Answer(player);
        }

        /// <summary>
        /// Removes a rune no hero wears and gives its sell price in soft currency.
        /// </summary>
        public object Sell(PlayerRecord player, JsonElement data)
        {
            RuneRecord rune = FindRune(player, data);
            if (rune.HeroId != -1)
            {
                throw new RequestRefusedException("rune " + rune.RuneId + " is worn by hero " + rune.HeroId);
            }
            int owned;
            player.Currencies.TryGetValue("SoftCurrency", out owned);
            player.Currencies["SoftCurrency"] = owned + balancing.GetRuneSellPrice(rune);
            player.Runes.Remove(rune);
            QuestRequests.Count(player, balancing, "SELL_RUNES_01_BLESSED", 1);
            return Answer(player);
        }

        /// <summary>
        /// Below its maximum level a rune powers up for the upgrade table's soft currency cost and succeeds
        /// by its chance, or for its hard currency cost and always succeeds. A success raises the level and
        /// the primary effect; every third level adds a secondary effect the rune lacks, or raises its
        /// first one.
        /// </summary>
        public object PowerUp(PlayerRecord player, JsonElement data)
        {
            RuneRecord rune = FindRune(player, data);
            int softCurrency;
            if (!balancing.TryGetRunePowerUpCost(rune.Stars, rune.Level, out softCurrency))
            {
                throw new RequestRefusedException("rune " + rune.RuneId + " is at its maximum level");
            }
            bool succeeded;
            if (data.GetProperty("guaranteed").GetBoolean())
            {
                player.Charge(balancing.GetRuneGuaranteedPowerUpCost(rune.Stars, rune.Level), 0);
                succeeded = true;
            }
            else
            {
                player.Charge(0, softCurrency);
                succeeded = random.NextDouble() < balancing.GetRunePowerUpChance(rune.Stars, rune.Level);
            }
            if (succeeded)
            {
                RaiseLevel(rune);
                QuestRequests.Count(player, balancing, "UPGRADE_RUNE_1", 1);
                QuestRequests.Count(player, balancing, "UPGRADE_RUNE_X", 1);
            }
            Dictionary<string, object> answer = Answer(player);
            answer["succeeded"] = succeeded;
            return answer;
        }

        /// <summary>
        /// The runes the player has seen (their ids) are new no more.
        /// </summary>
        public object Seen(PlayerRecord player, JsonElement data)
        {
            foreach (JsonElement runeId in data.GetProperty("runeIds").EnumerateArray())
            {
                RuneRecord rune = player.Runes.Find(r => r.RuneId == runeId.GetInt32());
                if (rune != null)
                {
                    rune.IsNew = false;
                }
            }
            return Answer(player);
        }

        private void RaiseLevel(RuneRecord rune)
        {
            rune.Level++;
            rune.PrimaryEffect.EffectValue += balancing.GetRunePrimaryGrowth(rune.PrimaryEffect.EffectType, rune.Stars);
            if (rune.Level % 3 != 0)
            {
                return;
            }
            List<RuneEffectRecord> secondaries = balancing.GetRuneSecondaryEffects(rune.Stars);
            foreach (RuneEffectRecord secondary in secondaries)
            {
                if (secondary.EffectType != rune.PrimaryEffect.EffectType && !rune.SecondaryEffects.Exists(e => e.EffectType == secondary.EffectType))
                {
                    rune.SecondaryEffects.Add(new RuneEffectRecord { EffectType = secondary.EffectType, EffectValue = secondary.EffectValue });
                    return;
                }
            }
            if (rune.SecondaryEffects.Count > 0)
            {
                RuneEffectRecord raise = secondaries.Find(s => s.EffectType == rune.SecondaryEffects[0].EffectType);
                rune.SecondaryEffects[0].EffectValue += raise != null ? raise.EffectValue : 0f;
            }
        }

        private static Dictionary<string, object> Answer(PlayerRecord player)
        {
            return new Dictionary<string, object> { { "runes", player.Runes }, { "currencies", player.Currencies } };
        }

        private static RuneRecord FindRune(PlayerRecord player, JsonElement data)
        {
            int runeId = data.GetProperty("runeId").GetInt32();
            RuneRecord rune = player.Runes != null ? player.Runes.Find(r => r.RuneId == runeId) : null;
            if (rune == null)
            {
                throw new RequestRefusedException("no rune " + runeId);
            }
            return rune;
        }
    }
}
