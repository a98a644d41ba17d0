using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helper;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.HeroDrop;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Waves;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services
{
    /// <summary>
    /// The mana a team places heroes with: the player's team has the battle's mana, and each hero on the
    /// field takes its configuration's mana from it. The enemy's waves come without mana. Whenever the
    /// placing of a wave begins or a hero comes or goes, UpdateDropManaSignal tells the drop screen.
    /// </summary>
    public class ManaService
    {
        public ManaService()
        {
            SignalRegistry.Get<PrepareForWaveSignal>().AddListener(OnManaChanged);
            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().AddListener(zones => OnManaChanged());
            SignalRegistry<HeroIdVO>.Get<HeroRemovedSignal>().AddListener(hero => OnManaChanged());
        }

        public int GetInitialMana(Teams team)
        {
            return team == Teams.Player ? ModelRegistry.Get<BattleModel>().Battle.Mana : 0;
        }

        public int GetRemainingMana(Teams team)
        {
            int remaining = GetInitialMana(team);
            foreach (HeroAdapter hero in ServiceRegistry.Get<HeroSpawnService>().GetSpawnedHeroes<HeroAdapter>(team))
            {
                remaining -= hero.Configuration.Balancing.BaseManaValue;
            }
            return remaining;
        }

        /// <summary>
        /// Whether the team has the mana left for a hero of the configuration.
        /// </summary>
        public bool CanSpawnHero(Teams team, int configId)
        {
            return GetRemainingMana(team) >= ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(configId).Balancing.BaseManaValue;
        }

        private void OnManaChanged()
        {
            SignalRegistry.Get<UpdateDropManaSignal>().Dispatch();
        }
    }
}
