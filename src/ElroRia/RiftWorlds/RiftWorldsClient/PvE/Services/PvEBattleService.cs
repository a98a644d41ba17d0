/*
 * Wires the PvE flow to signals in its constructor, so each entry point runs as a listener rather
 * than being called directly. PvEBattleModel is the state these steps share: the battle set from
 * the map, which the start, next-level and restart paths reuse, and the team id, which is stored
 * only once the server accepts a start and which restart reads back. At a battle's end and on
 * quitting, the battle comes from BattleModel instead, and IsPvEBattle screens both, since those
 * signals fire for every kind of battle. Every way back to the menus goes through OpenOnHome,
 * which opens its dialog only after the Home scene has loaded.
 */
using System.Collections.Generic;
using System.Text.Json;
using Com.Elroria.Riftworlds.Protobuf.Data.Pve;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.Collections.Extensions;
using ElroRia.RiftWorlds.GeneralUtilities.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Balancing.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.BattleResults.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Gacha.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Player.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Playground.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Balancing;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Entities.api;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Model;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.PvE.Signals.Flow;
using ElroRia.RiftWorlds.RiftWorldsClient.Quest.Helpers.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Reward.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Time.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.UICommunication.WindowManager;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Context;
using ElroRia.RiftWorlds.RiftWorldsClient.WindowManager.Signals;

namespace ElroRia.RiftWorlds.RiftWorldsClient.PvE.Services
{
    /// <summary>
    /// A PvE battle's way from the map to its result. The level chosen on the map (SetPvEBattleSignal)
    /// is the one the battle setup starts (StartPvEBattleSignal): with the energy it costs, the server
    /// starts it, the battle is set up for the team and its scene loaded, whose drop screen opens again
    /// before each further wave. At the battle's end the server gets its result (won, and the stars: three
    /// when no hero of the player fell, two when at least half stand, one otherwise) and the result screen
    /// opens on the Home scene with what the server granted. From there the next level, the same level
    /// again or the map follow; quitting a battle leads back to the map. A PvP battle's end and quitting are
    /// PvPService's, a playground battle's the playground's.
    /// </summary>
    public class PvEBattleService
    {
        /// <summary>
        /// Each construction adds its own set of listeners, so a second instance would make every
        /// step below run twice.
        /// </summary>
        public PvEBattleService()
        {
            // The chosen battle is only stored here; nothing is checked or sent until
            // StartPvEBattleSignal arrives with a team id.
            SignalRegistry<IPvEBattleEntity>.Get<SetPvEBattleSignal>().AddListener(battle => ModelRegistry.Get<PvEBattleModel>().CurrentBattle = battle);
            SignalRegistry<int>.Get<StartPvEBattleSignal>().AddListener(StartBattle);
            // Restart reuses the team id stored by the last accepted start; before any start, that
            // is the property's default of 0.
            SignalRegistry.Get<RestartPvEBattleSignal>().AddListener(() => StartBattle(ModelRegistry.Get<PvEBattleModel>().TeamId));
            SignalRegistry.Get<StartNextPvEBattleSignal>().AddListener(OpenNextBattle);
            SignalRegistry.Get<QuitBattleSignal>().AddListener(QuitBattle);
            SignalRegistry.Get<StartNextWaveSignal>().AddListener(OnStartNextWave);
            // QuitBattleSignal and BattleEndSuccessSignal reach this service for PvP and
            // playground battles too; both handlers return early unless IsPvEBattle holds.
            SignalRegistry<Teams>.Get<BattleEndSuccessSignal>().AddListener(OnBattleEnded);
        }

        private void StartBattle(int teamId)
        {
            // The battle comes from the map's choice, not BattleModel, because nothing is set up
            // yet; SetPvEBattleSignal or OpenNextBattle must have set it, or reading
            // RequiredEnergy throws on null.
            IBattleEntity battle = ModelRegistry.Get<PvEBattleModel>().CurrentBattle;
            // The energy is checked on the client before any request. With 5 energy and a battle
            // that needs 6, the shop's not-enough-currency prompt opens and nothing is sent; 6
            // against 6 passes.
            if (ServiceRegistry.Get<ResourceService>().GetResourceByType(ResourceTypes.PvE_ENERGY).Amount < battle.RequiredEnergy)
            {
                SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>().Dispatch(ResourceTypes.PvE_ENERGY, ShopSources.BattleSetup);
                return;
            }

            // Input stays blocked from here until the battle's scene is in, or the server refuses.
            Signal<bool, BlockingSources> setInteractive = SignalRegistry<bool, BlockingSources>.Get<SetInteractiveSignal>();
            setInteractive.Dispatch(false, BlockingSources.Dialog);
            RiftWorldsClientService client = ServiceRegistry.Get<RiftWorldsClientService>();
            Dictionary<string, object> request = new Dictionary<string, object> { { "battleId", battle.Id }, { "teamId", teamId } };
            // The team id is kept only in the success callback, so a refused start leaves restart
            // on the team of the previous accepted start.
            client.Request("startPvEBattle", request, answer =>
            {
                // The currency balances in the answer are taken in before the battle is set up and
                // its scene is requested.
                client.ReadCurrencies(answer.GetProperty("currencies"));
                ModelRegistry.Get<PvEBattleModel>().TeamId = teamId;
                ServiceRegistry.Get<TeamService>().SetCurrentActiveTeam(teamId);
                // Team and battle are set up in their services before the scene is asked for, so
                // both are in place when the load begins.
                ServiceRegistry.Get<BattleService>().SetUpPvEBattle(battle, teamId);
                SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().Dispatch(battle.Location.Scene, new TransitionContext(true));
            }, error => setInteractive.Dispatch(true, BlockingSources.Dialog));
        }

        /// <summary>
        /// The drop screen of the next wave opens once the battle's parts have taken the last wave's
        /// enemies away, a frame later.
        /// </summary>
        private void OnStartNextWave()
        {
            TimedActionHelper.GameActionIn(() =>
            {
                // The check runs when the deferred action fires, so if the battle has ended by
                // then, no drop screen opens.
                if (ModelRegistry.Get<BattleModel>().IsInBattle)
                {
                    SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(DialogNames.PVE_INGAME_UI_DIALOG, new TransitionContext(false));
                }
            }, 0f);
        }

        private void OnBattleEnded(Teams winner)
        {
            if (!IsPvEBattle())
            {
                return;
            }
            // The battle that ended is read from BattleModel, which holds the one set up and
            // fought, not PvEBattleModel's map choice.
            IBattleEntity battle = ModelRegistry.Get<BattleModel>().Battle;
            bool won = winner == Teams.Player;
            // A loss always sends 0 stars; only a win asks BattleService to count them.
            int stars = won ? ServiceRegistry.Get<BattleService>().CountStars() : 0;
            // The leader of the team fought with is looked up now and handed to the result screen
            // along with the other results.
            long leaderId = ServiceRegistry.Get<TeamService>().GetCurrentPlayerTeam(ModelRegistry.Get<BattleModel>().PlayerTeamId).LeaderId;
            HeroVO leader = ServiceRegistry.Get<HeroService>().GetCurrentPlayerHero(leaderId);

            RiftWorldsClientService client = ServiceRegistry.Get<RiftWorldsClientService>();
            Dictionary<string, object> request = new Dictionary<string, object> { { "battleId", battle.Id }, { "won", won }, { "stars", stars } };
            // The whole answer is applied inside this callback before the battle is stopped and
            // Home is loaded.
            client.Request("endPvEBattle", request, answer =>
            {
                RewardVO reward = null;
                JsonElement granted;
                // The reward is optional: without one, the result screen gets null.
                if (answer.TryGetProperty("reward", out granted))
                {
                    reward = RiftWorldsClientService.ReadReward(granted);
                }
                JsonElement levelUpReward;
                // If the key is absent, levelUpReward stays a default JsonElement whose ValueKind
                // is Undefined, so only an array is read and anything else stores null.
                answer.TryGetProperty("levelUpReward", out levelUpReward);
                ServiceRegistry.Get<PlayerService>().SetLastLevelUpReward(levelUpReward.ValueKind == JsonValueKind.Array ? RiftWorldsClientService.ReadReward(levelUpReward) : null);

                PlayerVO player = ServiceRegistry.Get<PlayerService>().GetCurrentPlayer();
                // profile, currencies, tickets, pveProgress and heroes must be present:
                // GetProperty throws KeyNotFoundException for a missing one, and the rest of the
                // callback, result screen included, is skipped.
                JsonElement profile = answer.GetProperty("profile");
                player.Level = profile.GetProperty("level").GetInt32();
                player.Xp = profile.GetProperty("xp").GetInt64();
                client.ReadCurrencies(answer.GetProperty("currencies"));
                ServiceRegistry.Get<GachaService>().SetTickets(RiftWorldsClientService.Read<List<TicketVO>>(answer.GetProperty("tickets")));
                // SetProgress replaces all stored progress, so any battle left out of this answer
                // reads as locked afterwards.
                ServiceRegistry.Get<PvEProgressService>().SetProgress(RiftWorldsClientService.Read<Dictionary<int, PvEBattleProgress>>(answer.GetProperty("pveProgress")));
                // heroXp is read only on a win; on a loss each hero gets a gain of 0 and the key
                // need not be there.
                List<HeroXpGainVO> heroXpGain = UpdateHeroes(RiftWorldsClientService.Read<List<HeroVO>>(answer.GetProperty("heroes")), won ? answer.GetProperty("heroXp").GetInt32() : 0);

                PvEResultScreenContext context = new PvEResultScreenContext(won, stars, reward, leader, heroXpGain.ToReadOnly());
                // The battle is stopped only after the answer has been applied, so the result
                // screen shows updated player, hero and progress data.
                SignalRegistry.Get<StopBattleSignal>().Dispatch();
                OpenOnHome(DialogNames.BattleResult, context);
            });
        }

        /// <summary>
        /// Takes the heroes as the server sends them after the battle; the XP each gained, with its XP
        /// bar before and after.
        /// </summary>
        private static List<HeroXpGainVO> UpdateHeroes(List<HeroVO> heroes, int gain)
        {
            HeroService heroService = ServiceRegistry.Get<HeroService>();
            HeroProgressionDataService progression = ServiceRegistry.Get<HeroProgressionDataService>();
            List<HeroXpGainVO> gains = new List<HeroXpGainVO>();
            foreach (HeroVO hero in heroes)
            {
                // The level and bar fill are taken before UpdateHero, and the hero is read again
                // afterwards for the new state.
                HeroVO before = heroService.GetCurrentPlayerHero(hero.Id);
                int oldLevel = before.Level;
                float oldPercentage = XpPercentage(progression, before);
                heroService.UpdateHero(hero);
                HeroVO after = heroService.GetCurrentPlayerHero(hero.Id);
                // Every hero gets the same gain. LevelUp compares the levels before and after;
                // MaxLevel holds once the level reaches the cap for the hero's star value, for
                // example level 30 at a cap of 30.
                gains.Add(new HeroXpGainVO
                {
                    Hero = after,
                    Gain = gain,
                    OldPercentage = oldPercentage,
                    Percentage = XpPercentage(progression, after),
                    LevelUp = after.Level > oldLevel,
                    MaxLevel = after.Level >= progression.GetMaxLevelForStarValue(after.StarValue)
                });
            }
            return gains;
        }

        private static float XpPercentage(HeroProgressionDataService progression, HeroVO hero)
        {
            int required = progression.GetRequiredXP(hero.StarValue, hero.Level);
            // The fill is XP over the XP the level requires, so 150 of 600 gives 0.25. A
            // requirement of 0 or less counts as a full bar of 1, which also avoids dividing by
            // zero.
            return required > 0 ? (float)hero.Xp / required : 1f;
        }

        private void OpenNextBattle()
        {
            // The battle is looked up again by id because CurrentBattle is typed as IBattleEntity,
            // while GetNextBattle takes the PvE entity.
            IPvEBattleEntity current = ServiceRegistry.Get<PvEWorldsService>().GetBattle(ModelRegistry.Get<PvEBattleModel>().CurrentBattle.Id);
            IPvEBattleEntity next = ServiceRegistry.Get<PvEWorldsService>().GetNextBattle(current);
            // When there is no next battle, the map opens and CurrentBattle keeps the battle just
            // played.
            if (next == null)
            {
                OpenOnHome(DialogNames.PVE_DIALOG, new TransitionContext(true));
                return;
            }
            // The next battle becomes the map's choice, so its battle setup and any later restart
            // use it.
            ModelRegistry.Get<PvEBattleModel>().CurrentBattle = next;
            OpenOnHome(DialogNames.BattleSetup, new BattleSetupContext(next));
        }

        private void QuitBattle()
        {
            if (!IsPvEBattle())
            {
                return;
            }
            // The battle is taken before the stop signal, so the map can open at it through
            // WorldMapContext.
            IBattleEntity battle = ModelRegistry.Get<BattleModel>().Battle;
            SignalRegistry.Get<StopBattleSignal>().Dispatch();
            OpenOnHome(DialogNames.PVE_DIALOG, new WorldMapContext(battle));
        }

        /// <summary>
        /// Whether the running battle is this service's: one against the game's waves, outside the playground.
        /// </summary>
        private static bool IsPvEBattle()
        {
            // Both models are read on each call, so the answer follows the battle that is running
            // when the signal fires.
            return ModelRegistry.Get<BattleModel>().BattleNature == BattleNatures.AgainstAI && !ModelRegistry.Get<PlaygroundModel>().IsInPlayground;
        }

        /// <summary>
        /// Loads the Home scene, then opens the dialog there, over the one given beneath it (which back
        /// returns to).
        /// </summary>
        public static void OpenOnHome(DialogNames dialog, TransitionContext context, DialogNames beneath = DialogNames.None)
        {
            // onLoaded is declared before it is assigned so the lambda can remove itself. It runs
            // on the next SceneAsynchronouslyLoadedSignal, whichever scene that signal is for.
            System.Action onLoaded = null;
            onLoaded = () =>
            {
                // The listener is removed first, so later scene loads do not open the dialogs
                // again.
                SignalRegistry.Get<SceneAsynchronouslyLoadedSignal>().RemoveListener(onLoaded);
                if (beneath != DialogNames.None)
                {
                    // The dialog beneath opens first, with a default context, so the requested
                    // dialog stacks over it.
                    SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(beneath, new TransitionContext());
                }
                SignalRegistry<DialogNames, TransitionContext>.Get<OpenDialogSignal>().Dispatch(dialog, context);
            };
            // The listener is added before the scene is requested, so a load that finishes right
            // away is still heard.
            SignalRegistry.Get<SceneAsynchronouslyLoadedSignal>().AddListener(onLoaded);
            SignalRegistry<SceneNames, TransitionContext>.Get<OpenSceneSignal>().Dispatch(SceneNames.Home, new TransitionContext(true));
        }
    }
}
