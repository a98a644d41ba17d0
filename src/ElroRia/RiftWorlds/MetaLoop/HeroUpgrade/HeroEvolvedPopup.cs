/*
 * Stats popup for a hero evolution. It adds the star and level entries found under
 * UICanvas/ValuesContainer to the base controllers and supplies its own hero name start and end
 * positions of 223 and 307.
 */
namespace ElroRia.RiftWorlds.MetaLoop.HeroUpgrade
{
    public class HeroEvolvedPopup : HeroStatsUpdatedPopup
    {
        protected override float HeroNameStartPosition
        {
            get { return 223; }
        }

        protected override float HeroNameEndPosition
        {
            get { return 307; }
        }

        protected override void SetControllers()
        {
            base.SetControllers();
            Controllers.Add(GetUIComponent<BaseHeroStats>("UICanvas/ValuesContainer/HeroStarsContainer"));
            Controllers.Add(GetUIComponent<BaseHeroStats>("UICanvas/ValuesContainer/LevelContainer"));
        }
    }
}
