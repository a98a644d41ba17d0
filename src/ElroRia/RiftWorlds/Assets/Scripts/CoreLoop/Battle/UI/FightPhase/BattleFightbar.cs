/*
 * Drives the top bar of the fight phase, where one panel shows the player side and one shows the
 * enemy side. UpdateViewData sets names and leader icons according to battle mode, then fills both
 * health bars. The health bars are recomputed in full from BattleService totals whenever a hero is
 * hit, spawned or removed, when the next wave starts, and when the battle start succeeds. Awake
 * must resolve both panels before Start or any signal handler touches them. The spawn, hit,
 * removal and wave listeners follow OnEnable and OnDisable, while the battle-start listener lives
 * from Start to OnDestroy.
 */
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Signals.Spawning;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.PvP.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using ElroRia.RiftWorlds.UI;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.FightPhase
{
    public class BattleFightbar : BaseUI
    {
        /// <summary>
        /// Team A side, resolved by child path in Awake.
        /// </summary>
        private TeamInformationPanel playerPanel;
        /// <summary>
        /// Team B side, resolved by child path in Awake.
        /// </summary>
        private TeamInformationPanel enemyPanel;

        /// <summary>
        /// There are three cases. Playground hides names and only refreshes health, returning
        /// before any icon is set. Team battles show the fixed strings "battle_label_my_team" and
        /// "battle_label_enemy_team". Any other battle nature shows both player names and the enemy
        /// leader icon. Every case except playground also sets the player leader icon.
        /// </summary>
        public void UpdateViewData()
        {
            var currentBattleNature = ModelRegistry.Get<BattleModel>().BattleNature;
            // The playground check takes precedence over the battle nature, so a playground battle
            // never reaches the team or named branches.
            if (ModelRegistry.Get<PlaygroundModel>().IsInPlayground)
            {
                SetPlayerNamesVisibility(false);
                UpdateHealthBars();
                return;
            }

            if (currentBattleNature == BattleNatures.Team)
            {
                SetPlayerNamesVisibility(true);
                playerPanel.SetName("battle_label_my_team");
                enemyPanel.SetName("battle_label_enemy_team");
            }
            else
            {
                SetPlayerNamesVisibility(true);
                playerPanel.SetName(ServiceRegistry.Get<PlayerService>().GetCurrentPlayer().Name);
                enemyPanel.SetName(ServiceRegistry.Get<PvPService>().GetOpponentPlayerName());

                // The enemy icon is only set in this branch; in team battles it is left unchanged.
                var leaderConfigId = ModelRegistry.Get<BattleModel>().EnemyHeroSpawnService.GetEnemyLeaderConfigurationId();
                enemyPanel.SetIcon(HeroIconProvider.GetAsset(leaderConfigId));
            }

            BaseHeroSpawnService enemyHeroSpawnService = ModelRegistry.Get<BattleModel>().EnemyHeroSpawnService;
            // The player's leader config id is also taken from the enemy spawn service held on
            // BattleModel.
            playerPanel.SetIcon(HeroIconProvider.GetAsset(enemyHeroSpawnService.GetPlayerLeaderConfigurationId()));
            
            UpdateHealthBars();
        }

        public void SetPlayerNamesVisibility(bool visible)
        {
            playerPanel.SetNameVisibility(visible);
            enemyPanel.SetNameVisibility(visible);
        }

        /// <summary>
        /// Each call reads the totals again for both teams instead of applying deltas, so any event
        /// can trigger it and the result stays correct. Team A fills the player panel and team B
        /// fills the enemy panel.
        /// </summary>
        public void UpdateHealthBars()
        {
            var totalHeroHp = ServiceRegistry.Get<BattleService>().GetTotalTeamHp(Teams.A);
            var currentHeroHp = ServiceRegistry.Get<BattleService>().GetCurrentTeamHp(Teams.A);
            playerPanel.SetHealth(currentHeroHp, totalHeroHp);
            
            var totalEnemyHeroHp = ServiceRegistry.Get<BattleService>().GetTotalTeamHp(Teams.B);
            var currentEnemyHeroHp = ServiceRegistry.Get<BattleService>().GetCurrentTeamHp(Teams.B);
            enemyPanel.SetHealth(currentEnemyHeroHp, totalEnemyHeroHp);
        }

        protected override void Awake()
        {
            base.Awake();
            // The paths are relative to this UI's root; if either child is renamed, both panels
            // end up unresolved and every later call depends on them.
            playerPanel = GetUIComponent<TeamInformationPanel>("TeamPanelLayouter/PlayerPanel");
            enemyPanel = GetUIComponent<TeamInformationPanel>("TeamPanelLayouter/EnemyPanel");
        }

        protected override void Start()
        {
            base.Start();
            // Start runs after Awake, so both panels exist before the first fill.
            UpdateViewData();

            // This listener is added in Start and removed only in OnDestroy, so it stays attached
            // while the object is disabled.
            SignalRegistry.Get<BattleStartSuccessSignal>().AddListener(UpdateHealthBars);
        }

        private void OnEnable()
        {
            // These four listeners are added on every enable and removed in OnDisable, so the bar
            // does not react to events while hidden.
            SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().AddListener(OnHeroGetHit);
            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().AddListener(OnHeroSpawned);
            SignalRegistry<HeroIdVO>.Get<HeroRemovedSignal>().AddListener(OnHeroRemoved);
            SignalRegistry.Get<StartNextWaveSignal>().AddListener(UpdateHealthBars);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().RemoveListener(OnHeroGetHit);
            SignalRegistry<InternalList<SpawnZoneVO>>.Get<HeroSpawnedSignal>().RemoveListener(OnHeroSpawned);
            SignalRegistry<HeroIdVO>.Get<HeroRemovedSignal>().RemoveListener(OnHeroRemoved);
            SignalRegistry.Get<StartNextWaveSignal>().RemoveListener(UpdateHealthBars);
        }

        private void OnDestroy()
        {
            SignalRegistry.Get<BattleStartSuccessSignal>().RemoveListener(UpdateHealthBars);
        }
        
        /// <summary>
        /// Hit, removal and spawn payloads are ignored; any of these events simply triggers a full
        /// recompute of the health bars.
        /// </summary>
        private void OnHeroGetHit(HeroHealthChangedVO vo)
        {
            UpdateHealthBars();
        }
        
        private void OnHeroRemoved(HeroIdVO removedHero)
        {
            UpdateHealthBars();
        }

        private void OnHeroSpawned(InternalList<SpawnZoneVO> spawnedHeroes)
        {
            UpdateHealthBars();
        }
    }
}
