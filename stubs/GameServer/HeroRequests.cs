// Stand-in for the game server: the requests of the team setup, hero details and hero upgrade screens.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace RiftWorldsServer
{
    /// <summary>
    /// Saves teams, favourite marks and hero upgrades on the signed-in player's state, by the rules of the
    /// game's hero progression balancing. The caller holds the store's SyncRoot.
    /// </summary>
    public class HeroRequests
    {
        /// <summary>
        /// A food hero of the upgraded hero's world gives half as much XP again.
        /// </summary>
        public const float SameWorldXpFactor = 1.5f;

        private readonly GameBalancing balancing;

        public HeroRequests(GameBalancing balancing)
        {
            this.balancing = balancing;
        }

        /// <summary>
        /// Replaces the heroes and leader of each team sent: every hero must be the player's, and a battle
        /// team keeps at least one hero; the quests count the heroes of the fullest battle team. Answers with
        /// all the player's teams.
        /// </summary>
        public object CommitTeams(PlayerRecord player, JsonElement data)
        {
            List<TeamRecord> changes = JsonSerializer.Deserialize<List<TeamRecord>>(data.GetProperty("teams").GetRawText(), SeedData.JsonOptions);
            foreach (TeamRecord change in changes)
            {
                TeamRecord team = player.Teams.Find(t => t.Id == change.Id);
                if (team == null)
                {
                    throw new RequestRefusedException("no team " + change.Id);
                }
                if (change.HeroIds.Count == 0 && team.TeamType == "Battle")
                {
                    throw new RequestRefusedException("team " + change.Id + " needs at least one hero");
                }
                foreach (long heroId in change.HeroIds)
                {
                    FindHero(player, heroId);
                }
            }
            foreach (TeamRecord change in changes)
            {
                TeamRecord team = player.Teams.Find(t => t.Id == change.Id);
                team.HeroIds = change.HeroIds;
                team.LeaderId = change.HeroIds.Contains(change.LeaderId) ? change.LeaderId : -1;
            }
            QuestRequests.Count(player, balancing, "EQUIP_HEROES_COUNT", player.Teams.Where(t => t.TeamType == "Battle").Select(t => t.HeroIds.Count).DefaultIfEmpty(0).Max());
            return new Dictionary<string, object> { { "teams", player.Teams } };
        }

        public object SetFavorite(PlayerRecord player, JsonElement data)
        {
            HeroRecord hero = FindHero(player, data.GetProperty("heroId").GetInt64());
            hero.Favorite = data.GetProperty("favorite").GetBoolean();
            return new Dictionary<string, object> { { "hero", hero } };
        }

        /// <summary>
        /// Below its star value's maximum level the hero takes the food heroes' XP, level by level, for
        /// each food hero's power-up cost; at that level it evolves to the next star value at level 1,
        /// with as many food heroes as it has stars, each of at least its star value, for the evolution
        /// cost. Food heroes are not the hero, favourites or in a team, and are removed; the runes they wore go
        /// back to the player's runes. The quests count a power-up.
        /// </summary>
        public object Upgrade(PlayerRecord player, JsonElement data)
        {
            HeroRecord hero = FindHero(player, data.GetProperty("heroId").GetInt64());
            List<HeroRecord> food = new List<HeroRecord>();
            foreach (JsonElement foodId in data.GetProperty("foodHeroIds").EnumerateArray())
            {
                HeroRecord foodHero = FindHero(player, foodId.GetInt64());
                if (foodHero == hero || food.Contains(foodHero) || foodHero.Favorite || player.Teams.Exists(t => t.HeroIds.Contains(foodHero.Id)))
                {
                    throw new RequestRefusedException("hero " + foodHero.Id + " can't be food");
                }
                food.Add(foodHero);
            }
            if (food.Count == 0)
            {
                throw new RequestRefusedException("an upgrade needs a food hero");
            }

            int maxLevel = balancing.GetMaximumLevel(hero.StarValue);
            if (hero.Level < maxLevel)
            {
                player.Charge(0, food.Count * balancing.GetPowerUpXpCost(hero.StarValue, hero.Level));
                int xp = 0;
                foreach (HeroRecord foodHero in food)
                {
                    int gain = balancing.GetPowerUpXpGain(foodHero.StarValue, foodHero.Level);
                    xp += balancing.AreOfSameWorld(hero.ConfigId, foodHero.ConfigId) ? (int)(gain * SameWorldXpFactor) : gain;
                }
                AddXp(hero, xp);
                QuestRequests.Count(player, balancing, "POWERUP_1", 1);
                QuestRequests.Count(player, balancing, "POWERUP_X", 1);
            }
            else if (hero.StarValue < balancing.MaxStarLevel)
            {
                if (food.Count != hero.StarValue || food.Exists(f => f.StarValue < hero.StarValue))
                {
                    throw new RequestRefusedException("evolving to " + (hero.StarValue + 1) + " stars needs " + hero.StarValue + " food heroes of " + hero.StarValue + " stars or more");
                }
                player.Charge(0, balancing.GetEvolutionCost(hero.StarValue + 1));
                hero.StarValue++;
                hero.Level = 1;
                hero.Xp = 0;
            }
            else
            {
                throw new RequestRefusedException("hero " + hero.Id + " is at its maximum");
            }

            List<long> removed = food.ConvertAll(f => f.Id);
            player.Heroes.RemoveAll(h => removed.Contains(h.Id));
            player.Runes?.FindAll(r => removed.Contains(r.HeroId)).ForEach(r => r.HeroId = -1);
            return new Dictionary<string, object>
            {
                { "hero", hero },
                { "removedHeroIds", removed },
                { "currencies", player.Currencies }
            };
        }

        /// <summary>
        /// Gives a hero XP, level by level up to its star value's maximum level, where it keeps none.
        /// </summary>
        public void AddXp(HeroRecord hero, int xp)
        {
            int maxLevel = balancing.GetMaximumLevel(hero.StarValue);
            hero.Xp += xp;
            while (hero.Level < maxLevel && hero.Xp >= balancing.GetRequiredXp(hero.StarValue, hero.Level))
            {
                hero.Xp -= balancing.GetRequiredXp(hero.StarValue, hero.Level);
                hero.Level++;
            }
            if (hero.Level >= maxLevel)
            {
                hero.Xp = 0;
            }
        }

        internal static HeroRecord FindHero(PlayerRecord player, long heroId)
        {
            HeroRecord hero = player.Heroes.Find(h => h.Id == heroId);
            if (hero == null)
            {
                throw new RequestRefusedException("no hero " + heroId);
            }
            return hero;
        }
    }
}
