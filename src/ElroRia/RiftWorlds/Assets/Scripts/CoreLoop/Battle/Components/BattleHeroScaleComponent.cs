/*
 * Switches a hero's uniform scale between a drop-phase size and a fight-phase size in response to
 * battle signals. Setup and each StartNextWaveSignal apply the drop scale.
 * BattleStartSuccessSignal applies the fight scale, and the ultimate skill signals mirror or
 * restore it. Both scales are 1 until Setup runs.
 */
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Team.Enums;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components
{
    public class BattleHeroScaleComponent : UnityEngine.MonoBehaviour
    {
        private int inGameId;

        private float dropPhaseScale = 1f;
        private float fightPhaseScale = 1f;

        public void Setup(int inGameId, float dropPhaseScale, float fightPhaseScale)
        {
            this.inGameId = inGameId;
            
            this.dropPhaseScale = dropPhaseScale;
            this.fightPhaseScale = fightPhaseScale;

            ApplyDropPhaseScale();
        }

        private void OnEnable()
        {
            SignalRegistry.Get<StartNextWaveSignal>().AddListener(ApplyDropPhaseScale);
            SignalRegistry.Get<BattleStartSuccessSignal>().AddListener(ApplyFightPhaseScale);
            // The ultimate signals carry the skill entity, so they come from the typed registry
            // and their handlers take it as a parameter.
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().AddListener(OnUltimateSkillActivated);
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().AddListener(OnUltimateSkillFinished);
        }
        
        private void OnDisable()
        {
            SignalRegistry.Get<StartNextWaveSignal>().RemoveListener(ApplyDropPhaseScale);
            SignalRegistry.Get<BattleStartSuccessSignal>().RemoveListener(ApplyFightPhaseScale);
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillActivatedSignal>().RemoveListener(OnUltimateSkillActivated);
            SignalRegistry<IReactSkillEntity>.Get<UltimateSkillFinishedSignal>().RemoveListener(OnUltimateSkillFinished);
        }

        private void ApplyDropPhaseScale()
        {
            ApplyScale(dropPhaseScale);
        }

        private void ApplyFightPhaseScale()
        {
            ApplyScale(fightPhaseScale);
        }

        private void ApplyScale(float scale)
        {
            this.transform.localScale = new Vector3(scale, scale, scale);
        }

        /// <summary>
        /// Not filtered by hero: any finished ultimate resets this hero to the fight scale, which
        /// also undoes its own mirroring.
        /// </summary>
        private void OnUltimateSkillFinished(IReactSkillEntity skillEntity)
        {
            ApplyFightPhaseScale();
        }

        /// <summary>
        /// Only the hero that owns the skill reacts, and not when its team is Individuals. A
        /// negative X mirrors the hero; for example, a fight scale of 1.2 gives (-1.2, 1.2, 1.2).
        /// </summary>
        private void OnUltimateSkillActivated(IReactSkillEntity skillEntity)
        {
            if (skillEntity.Hero.InGameId == inGameId && skillEntity.Hero.Team != Teams.Individuals)
            {
                // Player Heroes
                this.transform.localScale = new Vector3(-fightPhaseScale, fightPhaseScale, fightPhaseScale);
            }
        }
    }
}
