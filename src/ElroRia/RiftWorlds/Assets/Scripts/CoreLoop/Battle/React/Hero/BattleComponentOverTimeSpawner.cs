/*
 * A spawner variant whose components expire after a balanced duration. SetupComponent records each
 * component's expiry time in a timed list, and Update removes the components the list returns for
 * the current time. RemoveComponent calls BeforeDestroyComponent, which drops the entry from the
 * timed list. Cancel does nothing here, so components end only when they expire or are destroyed
 * by the base class.
 */
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Balancing;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Components;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Helpers;
using ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.Interfaces;
using UnityEngine;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.React.Hero
{
    public abstract class BattleComponentOverTimeSpawner<TBattleComponentType> : BattleComponentSpawner<TBattleComponentType>, IBalancingUser<DurationBalancing> where TBattleComponentType : BaseBattleComponent
	{
		private readonly TimedList<TBattleComponentType> timeList = new TimedList<TBattleComponentType>();

		protected DurationBalancing DurationBalancing { get; private set; }

		/// <summary>
		/// Explicit implementation, so the duration can be set only through IBalancingUser.
		/// </summary>
		DurationBalancing IBalancingUser<DurationBalancing>.Balancing
		{
			set { this.DurationBalancing = value; }
		}

        public override void Cancel()
        {
            //can't be canceled
        }

        protected override void SetupComponent(TBattleComponentType newComponent)
        {
            base.SetupComponent(newComponent);
            // With Time.time at 10 and a Duration of 5, the component is filed under 15. A refresh
            // through the base class runs this again and files a new time.
            timeList.Add(Time.time + DurationBalancing.Duration, newComponent);
        }

        protected override void BeforeDestroyComponent(TBattleComponentType component)
        {
            base.BeforeDestroyComponent(component);
            timeList.Remove(component);
        }

        private void Update()
        {
            // RemoveComponent ends in BeforeDestroyComponent, which removes the component from
            // timeList as well.
            var components = timeList.GetElements(Time.time);
            foreach (var component in components)
            {
                RemoveComponent(component);
            }
        }
    }
}
