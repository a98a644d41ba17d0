using System.Collections.Generic;
using Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Helpers;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Network.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.NotificationTags.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.Services.External.api;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Shop.VOs;

namespace ElroRia.RiftWorlds.RiftWorldsClient.RuneSystem.Service
{
    /// <summary>
    /// The player's runes as the server last sent them: those no hero wears are the player's inventory,
    /// and each hero's EquippedRunes holds its six slots by shape. From its creation on it sends the
    /// equips, unequips, sales and power-ups the rune signals ask for and raises their response signals
    /// with what the server answered; an unequip the player can't pay raises ShowNotEnoughCurrencySignal
    /// instead. The runes of a set or shape the player opens (the ResetRuneNotificationCount signals) are
    /// sent to the server as seen; the rune badge (Tags.BattleLoop_EquipRune) counts the new runes.
    /// </summary>
    public class RuneService
    {
        private readonly Dictionary<int, RuneVO> runes = new Dictionary<int, RuneVO>();

        public RuneService()
        {
            SignalRegistry<long, int>.Get<RuneEquipSignal>().AddListener((heroId, runeId) => Send("runeEquip", heroId, runeId, false, answer =>
                SignalRegistry<RuneVO>.Get<RuneEquipResponseSignal>().Dispatch(answer)));
            SignalRegistry<long, int>.Get<RuneUnequipSignal>().AddListener(Unequip);
            SignalRegistry<int, int>.Get<RuneSellSignal>().AddListener((runeId, battleId) => Send("runeSell", -1, runeId, false, answer =>
                SignalRegistry<int>.Get<RuneSellResponseSignal>().Dispatch(runeId)));
            SignalRegistry<int, long, bool>.Get<RunePowerupRequestSignal>().AddListener(PowerUp);
            SignalRegistry<int, IList<RuneVO>>.Get<ResetRuneNotificationCountForSetSignal>().AddListener(MarkSeen);
            SignalRegistry<int, IList<RuneVO>>.Get<ResetRuneNotificationCountForTypeSignal>().AddListener(MarkSeen);
        }

        /// <summary>
        /// Keeps the runes the server sent, hands each hero its equipped ones and counts the new ones on the
        /// rune badge.
        /// </summary>
        public void SetRunes(IList<RuneVO> newRunes)
        {
            runes.Clear();
            int newCount = 0;
            foreach (RuneVO rune in newRunes)
            {
                runes[rune.RuneId] = rune;
                newCount += rune.IsNew ? 1 : 0;
            }
            RefreshEquippedRunes();
            ServiceRegistry.Get<NotificationTagService>().SetValueForTag(Tags.BattleLoop_EquipRune, newCount);
        }

        /// <summary>
        /// Fills the list anew with the runes no hero wears; a filtered list keeps those its filter lets
        /// through.
        /// </summary>
        public void GetRunes(IList<RuneVO> result)
        {
            result.Clear();
            List<int> ids = new List<int>(runes.Keys);
            ids.Sort();
            foreach (int id in ids)
            {
                if (runes[id].HeroId == -1)
                {
                    result.Add(runes[id]);
                }
            }
        }

        /// <summary>
        /// The player's rune of an id; null for an id the player has no rune of.
        /// </summary>
        public RuneVO GetRuneFromId(int runeId)
        {
            RuneVO rune;
            runes.TryGetValue(runeId, out rune);
            return rune;
        }

        /// <summary>
        /// The sets the hero wears enough runes of for their bonus, by set id.
        /// </summary>
        public InternalList<int> GetActiveEquipedRunesSets(HeroVO hero)
        {
            InternalList<int> active = new InternalList<int>();
            foreach (RuneSetVO set in ServiceRegistry.Get<RuneSetConfigurationService>().GetRuneSetVOs())
            {
                int worn = hero.EquippedRunes.FindAll(rune => rune != null && rune.SetId == set.Id).Count;
                if (worn >= set.RequiredRunes)
                {
                    active.Add(set.Id);
                }
            }
            return active;
        }

        /// <summary>
        /// The rune after a successful power-up: one level more and its primary effect raised by the
        /// upgrade table; every third level adds a secondary effect it lacks, or raises its first. The other
        /// levels leave the secondary effects as they are (_NULL).
        /// </summary>
        public RuneUpgradeForecastVO GetRunePowerUpForecast(RuneVO rune)
        {
            RuneUpgradeConfigurationVO upgrade = ExternalDependenciesRegistry.Get<IRuneUpgradeConfigurationProvider>().GetRuneUpgradeConfiguration();
            RuneVO next = new RuneVO
            {
                RuneId = rune.RuneId,
                Type = rune.Type,
                SetId = rune.SetId,
                Stars = rune.Stars,
                Level = rune.Level + 1,
                HeroId = rune.HeroId,
                InnateEffect = rune.InnateEffect,
                PrimaryEffect = new RuneEffectVO { EffectType = rune.PrimaryEffect.EffectType, EffectValue = rune.PrimaryEffect.EffectValue }
            };
            foreach (RuneUpgradePrimaryEffectVO growth in upgrade.RuneUpgradePrimaryEffect)
            {
                if (growth.Effect == rune.PrimaryEffect.EffectType && growth.Stars == rune.Stars)
                {
                    next.PrimaryEffect.EffectValue += growth.IncreasePerLevel;
                }
            }
            foreach (RuneEffectVO effect in rune.SecondaryEffects)
            {
                next.SecondaryEffects.Add(new RuneEffectVO { EffectType = effect.EffectType, EffectValue = effect.EffectValue });
            }

            RuneUpgradeForecastVO forecast = new RuneUpgradeForecastVO { Rune = next, SecondaryEffect = RuneUpgradeForecastSecondaryEffect._NULL };
            if (next.Level % 3 != 0)
            {
                return forecast;
            }
            foreach (RuneUpgradeSecondaryEffectVO secondary in upgrade.RuneUpgradeSecondaryEffect)
            {
                if (secondary.Stars != rune.Stars || secondary.Effect == rune.PrimaryEffect.EffectType)
                {
                    continue;
                }
                RuneEffectVO existing = next.SecondaryEffects.Find(effect => effect.EffectType == secondary.Effect);
                if (existing == null)
                {
                    next.SecondaryEffects.Add(new RuneEffectVO { EffectType = secondary.Effect, EffectValue = secondary.Value });
                    forecast.SecondaryEffect = RuneUpgradeForecastSecondaryEffect.NEW_SECONDARY;
                    return forecast;
                }
            }
            if (next.SecondaryEffects.Count > 0)
            {
                RuneUpgradeSecondaryEffectVO raise = System.Array.Find(upgrade.RuneUpgradeSecondaryEffect, s => s.Effect == next.SecondaryEffects[0].EffectType && s.Stars == rune.Stars);
                next.SecondaryEffects[0].EffectValue += raise != null ? raise.Value : 0f;
                forecast.SecondaryEffect = RuneUpgradeForecastSecondaryEffect.UPDATE_EXISTING;
            }
            return forecast;
        }

        private void Unequip(long heroId, int runeId)
        {
            CostVO cost = ServiceRegistry.Get<RunesConfigurationService>().GetRuneUnequipCost(GetRuneFromId(runeId));
            if (!ServiceRegistry.Get<ShopService>().CanCurrentPlayerAffordPurchase(cost))
            {
                SignalRegistry<ResourceTypes, ShopSources>.Get<ShowNotEnoughCurrencySignal>().Dispatch(ResourceTypes.HardCurrency, ShopSources.PaySpin42);
                return;
            }
            Send("runeUnequip", heroId, runeId, false, answer => SignalRegistry<RuneVO>.Get<RuneUnequipResponseSignal>().Dispatch(answer));
        }

        private void PowerUp(int runeId, long heroId, bool guaranteed)
        {
            Send("runePowerup", heroId, runeId, guaranteed, answer =>
                SignalRegistry<bool, RuneVO>.Get<RunePowerupResponseSignal>().Dispatch(lastPowerupSucceeded, answer));
        }

        /// <summary>
        /// Tells the server the player has seen the runes of the set or shape (its id is not needed).
        /// </summary>
        private void MarkSeen(int setOrShape, IList<RuneVO> seen)
        {
            List<int> runeIds = new List<int>();
            foreach (RuneVO rune in seen)
            {
                runeIds.Add(rune.RuneId);
            }
            Dictionary<string, object> request = new Dictionary<string, object> { { "runeIds", runeIds } };
            ServiceRegistry.Get<RiftWorldsClientService>().Request("runesSeen", request, answer =>
                SetRunes(RiftWorldsClientService.Read<List<RuneVO>>(answer.GetProperty("runes"))));
        }

        private bool lastPowerupSucceeded;

        /// <summary>
        /// Sends a rune request; the answer holds the player's runes and currencies after it, the rune it
        /// was about (absent once sold) and, for a power-up, whether it succeeded.
        /// </summary>
        private void Send(string type, long heroId, int runeId, bool guaranteed, System.Action<RuneVO> onAnswer)
        {
            Dictionary<string, object> request = new Dictionary<string, object> { { "heroId", heroId }, { "runeId", runeId }, { "guaranteed", guaranteed } };
            ServiceRegistry.Get<RiftWorldsClientService>().Request(type, request, answer =>
            {
                SetRunes(RiftWorldsClientService.Read<List<RuneVO>>(answer.GetProperty("runes")));
                ServiceRegistry.Get<RiftWorldsClientService>().ReadCurrencies(answer.GetProperty("currencies"));
                System.Text.Json.JsonElement succeeded;
                lastPowerupSucceeded = answer.TryGetProperty("succeeded", out succeeded) && succeeded.GetBoolean();
                onAnswer(GetRuneFromId(runeId));
                SignalRegistry.Get<RuneInventoryModifiedSignal>().Dispatch();
            });
        }

        private void RefreshEquippedRunes()
        {
            foreach (HeroVO hero in ServiceRegistry.Get<HeroService>().GetCurrentPlayerHeroes())
            {
                for (int slot = 0; slot < hero.EquippedRunes.Count; slot++)
                {
                    hero.EquippedRunes[slot] = null;
                }
                foreach (RuneVO rune in runes.Values)
                {
                    if (rune.HeroId == hero.Id)
                    {
                        hero.EquippedRunes[rune.Type - 1] = rune;
                    }
                }
            }
        }
    }
}
