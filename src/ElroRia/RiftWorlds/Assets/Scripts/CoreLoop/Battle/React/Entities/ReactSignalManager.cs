/*
 * Bridges battle and wave signals into React events and keeps two flags that React code can read
 * through BattleStarted and BattleEnded. Awake subscribes one handler per signal and OnDisable
 * removes the same handlers. A successful battle start sets the started flag, and either wave
 * signal clears it again. Stopping the battle sends an event, resets the time scale and sets the
 * ended flag, which nothing here clears.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Events;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.General.ReactAssets.Events;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Balancing.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services.External;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Waves.Signals;
using React;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Entities
{
    [ReactExpose("", false, "", singleton = true)]
    public class ReactSignalManager : MonoBehaviour
    {
	    /// <summary>
	    /// True from a successful battle start until the next wave transition or wave start.
	    /// </summary>
	    private bool battleStarted;
	    /// <summary>
	    /// Set when StopBattleSignal fires; no method in this class resets it.
	    /// </summary>
	    private bool battleEnded;

        private void Awake()
        {
            SignalRegistry.Get<BattleStartSuccessSignal>().AddListener(OnBattleStarted);
            SignalRegistry.Get<StopBattleSignal>().AddListener(OnBattleEnded);
	        SignalRegistry.Get<TransitToNextWaveSignal>().AddListener(OnTransitToNextWave);
	        SignalRegistry.Get<StartNextWaveSignal>().AddListener(OnNextWave);
	        SignalRegistry<AttackVO>.Get<HeroReceivedAttackSignal>().AddListener(OnHeroAttacked);
	        SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().AddListener(OnHeroReceivedDamage);
	        SignalRegistry<HeroHealthChangedVO>.Get<HeroDiedSignal>().AddListener(OnHeroDiedSignal);
        }

	    public bool BattleStarted()
	    {
		    return battleStarted;
	    }

	    public bool BattleEnded()
	    {
		    return battleEnded;
	    }

        private void OnBattleStarted()
        {
	        ReactEvent.Send(new BattleStartedEvent());
	        this.battleStarted = true;
        }

        private void OnBattleEnded()
        {
	        ReactEvent.Send(new BattleEndedEvent());
	        // Resetting here means any time-scale change made during the battle does not carry
	        // past its stop.
	        ExternalDependenciesRegistry.Get<ITimeScaleProvider>().ResetTimeScale();
	        this.battleEnded = true;
        }

		private void OnTransitToNextWave()
		{
			ReactEvent.Send(new TransitToNextWaveEvent());
			// Both wave signals clear the started flag, so BattleStarted() reports false until the
			// next BattleStartSuccessSignal.
			this.battleStarted = false;
		}

		private void OnNextWave()
		{
		    ReactEvent.Send(new StartNextWaveEvent());
			this.battleStarted = false;
		}

	    private void OnHeroAttacked(AttackVO attackVo)
	    {
		    ReactEvent.Send(new HeroReceivedAttackEvent() { AttackVo = attackVo });
	    }

        private void OnHeroReceivedDamage(HeroHealthChangedVO vo)
	    {
		    // Poison damage is not forwarded as a damage event; every other attack type is.
		    if (vo.AttackType != AttackTypes.Poison)
		    {
			    ReactEvent.Send(new HeroReceivedDamageEvent() { HeroHealthVO = vo });
		    }
	    }

	    private void OnHeroDiedSignal(HeroHealthChangedVO vo)
	    {
		    // Only the dead hero's in-game id goes to React, not the whole health VO.
		    ReactEvent.Send(new HeroDiedEvent() { Id = vo.TargetIngameId });
	    }

        private void OnDisable()
        {
            // Removes each of the seven listeners Awake added; the order of removal does not
            // matter.
            SignalRegistry.Get<BattleStartSuccessSignal>().RemoveListener(OnBattleStarted);
            SignalRegistry.Get<StopBattleSignal>().RemoveListener(OnBattleEnded);
            SignalRegistry.Get<StartNextWaveSignal>().RemoveListener(OnNextWave);
            SignalRegistry.Get<TransitToNextWaveSignal>().RemoveListener(OnTransitToNextWave);
            SignalRegistry<AttackVO>.Get<HeroReceivedAttackSignal>().RemoveListener(OnHeroAttacked);
            SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().RemoveListener(OnHeroReceivedDamage);
            SignalRegistry<HeroHealthChangedVO>.Get<HeroDiedSignal>().RemoveListener(OnHeroDiedSignal);
        }
    }
}
