/*
 * Fills the post-upgrade popup with six attribute rows: level, defense, HP, resistance, attack and
 * power. It adds them to the base popup's Controllers list only after the base class has
 * registered its own controllers, and it finds each row by its path under
 * UICanvas/ValuesContainer.
 */
using UnityEngine;

namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
	public class HeroUpgradedPopup : HeroStatsUpdatedPopup
	{
		protected override void SetControllers()
		{
			base.SetControllers();

			Controllers.Add(GetUIComponent<BaseHeroAttributesController>("UICanvas/ValuesContainer/LevelContainer"));
			Controllers.Add(GetUIComponent<BaseHeroAttributesController>("UICanvas/ValuesContainer/DefContainer"));
			Controllers.Add(GetUIComponent<BaseHeroAttributesController>("UICanvas/ValuesContainer/HPContainer"));
			Controllers.Add(GetUIComponent<BaseHeroAttributesController>("UICanvas/ValuesContainer/ResistanceContainer"));
			Controllers.Add(GetUIComponent<BaseHeroAttributesController>("UICanvas/ValuesContainer/AttackContainer"));
			Controllers.Add(GetUIComponent<BaseHeroAttributesController>("UICanvas/ValuesContainer/PowerContainer"));
		}
	}
}
