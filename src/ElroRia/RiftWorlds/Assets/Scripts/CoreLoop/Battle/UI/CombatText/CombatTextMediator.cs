/*
 * Turns battle signals into floating combat text. While enabled it listens for hero health
 * changes, skill activations, added modifiers, and pause and unpause. Each event spawns a pooled
 * CombatTextController through SpawnCombatText, which parents it under the CombatTextView and
 * anchors it to the hero. The handler then sets the text, color and Animator trigger. Pausing
 * hides every current text through the view, and unpausing shows them again.
 */
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.Communication.Signals;
using ElroRia.RiftWorlds.GeneralUtilities.MathHelper;
using ElroRia.RiftWorlds.Helpers.Pooling;
using ElroRia.RiftWorlds.RiftWorldsClient;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Model.Interfaces;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Signals;
using ElroRia.RiftWorlds.RiftWorldsClient.Battlefield.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;
using UnityEngine;
using Core.Localization;

namespace ElroRia.RiftWorlds.Assets.Scripts.CoreLoop.Battle.UI.CombatText
{
    public class CombatTextMediator : MonoBehaviour
    {
        /// <summary>
        /// Physical hit color
        /// </summary>
        public Color PhysicalHitColor;

        /// <summary>
        /// Magical hit color
        /// </summary>
        public Color MagicalHitColor;

        /// <summary>
        /// Critical hit color
        /// </summary>
        public Color CritColor;

        /// <summary>
        /// Heal color
        /// </summary>
        public Color HealColor;

        /// <summary>
        /// Buff color
        /// </summary>
        public Color BuffColor;

        /// <summary>
        /// Debuff color
        /// </summary>
        public Color DebuffColor;

        /// <summary>
        /// Active skill color
        /// </summary>
        public Color ActiveSkillColor;

        /// <summary>
        /// Reference to the combatText view
        /// </summary>
        private CombatTextView combatTextView;

        /// <summary>
        /// Prefab of CombatText
        /// </summary>
        [SerializeField]
        private CombatTextController CombatTextPrefab;

        /// <summary>
        /// Each AddListener here has a matching RemoveListener in OnDisable with the same handler,
        /// so adding a signal means editing both methods.
        /// </summary>
        public void OnEnable()
        {
            SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().AddListener(OnHeroGetHit);
            SignalRegistry<IReactSkillEntity>.Get<SkillActivatedSignal>().AddListener(OnSkillActivated);
            SignalRegistry<int, bool, HeroModifierTypes>.Get<HeroModifierAddedSignal>().AddListener(OnModifierAdded);

            SignalRegistry.Get<BattlePausedSignal>().AddListener(HideCombatText);
            SignalRegistry.Get<BattleUnpausedSignal>().AddListener(ShowCombatText);
        }

	    /// <summary>
	    /// Awake runs before OnEnable, so combatTextView is set before any signal handler can spawn
	    /// text into it.
	    /// </summary>
	    private void Awake()
	    {
            combatTextView = gameObject.GetComponentInChildren<CombatTextView>();
	    }

	    public void OnDisable()
        {
            SignalRegistry<HeroHealthChangedVO>.Get<HeroHealthChangedSignal>().RemoveListener(OnHeroGetHit);
            SignalRegistry<IReactSkillEntity>.Get<SkillActivatedSignal>().RemoveListener(OnSkillActivated);
            SignalRegistry<int, bool, HeroModifierTypes>.Get<HeroModifierAddedSignal>().RemoveListener(OnModifierAdded);

            SignalRegistry.Get<BattlePausedSignal>().RemoveListener(HideCombatText);
            SignalRegistry.Get<BattleUnpausedSignal>().RemoveListener(ShowCombatText);
        }

        /// <summary>
        /// Receive informations of the amount and type of damage, if the damage was a critical hit
        /// </summary>
        /// <param name="vo">Information package: target, amount, type, critical</param>
        private void OnHeroGetHit(HeroHealthChangedVO vo)
        {
            // Avoid 0 damage text
            if (vo.Amount == 0)
            {
                // Only exactly zero is skipped. SetValue shows the absolute value with the
                // fraction dropped, so an amount of -12.7 displays as 12.
                return;
            }

            // Null means the target id has no health bar data, and no text is shown.
            CombatTextController controller = SpawnCombatText(vo.TargetIngameId);
            if (controller == null)
            {
                return;
            }

            controller.SetValue(vo.Amount);

            CustomRules(controller, vo);
        }

        /// <summary>
        /// The base color comes from the damage type, with any type other than Physical treated as
        /// magical. A critical hit overrides it with CritColor, and a heal overrides everything.
        /// For example, a critical heal plays the Crit animation but uses HealColor.
        /// </summary>
        private void CustomRules(CombatTextController controller, HeroHealthChangedVO vo)
        {
            Color color;
            if (vo.DamageType == DamageTypes.Physical)
            {
                color = PhysicalHitColor;
            }
            else 
            {
                color = MagicalHitColor; 
            }
            if (vo.CriticalHit)
            {
                controller.setAnimation("Crit");

                color = CritColor;
            }
            else
            {
                controller.setAnimation("Hit");
            }
            if (vo.AttackType == RiftWorldsClient.Balancing.Helpers.AttackTypes.HEAL)
            {
                color = HealColor;
            }
            controller.SetColor(color);
        }

        /// <summary>
        /// Returns null before spawning when the hero has no health bar data, so no pooled object
        /// is taken for an unknown id.
        /// </summary>
        private CombatTextController SpawnCombatText(int InGameId)
        {
            HeroSpawnService heroSpawnService = ServiceRegistry.Get<HeroSpawnService>();

            IHeroHealthBarData healthBarData = heroSpawnService.GetHero<IHeroHealthBarData>(InGameId);
            if (healthBarData == null)
            {
                return null;
            }

            // Spawned from the pool; the controller's OnEndAnimation recycles it when its
            // animation finishes.
            CombatTextController controller = CombatTextPrefab.Spawn();
           
            // The view hides the new controller straight away if the battle is paused.
            combatTextView.AddChild(controller);

            Vector3 healthBarCenterWorldPos = healthBarData.HealthBarPosition.ToVector3();
            // The health bar's world position, lowered by one unit on y, is passed as the offset
            // the controller adds to the hero's position on every Update.
            healthBarCenterWorldPos.y -= 1f;

            IBattleHeroEntity battleEntity = heroSpawnService.GetHero<IBattleHeroEntity>(InGameId);
            controller.AttachToBattleModel(battleEntity, healthBarCenterWorldPos);

            return controller;
        }

        private void HideCombatText()
        {
            combatTextView.Hide();
        }

        private void ShowCombatText()
        {
            combatTextView.Show();
        }

        private void OnSkillActivated(IReactSkillEntity skill)
        {
            // Ultimate skills and timed actions produce no text; every other category shows the
            // skill's localized name.
            if (skill.Configuration.Category == SkillCategory.UltimateSkill ||
                skill.Configuration.Category == SkillCategory.TimedAction)
            {
                return;
            }

            SpawnSkillText(skill);
        }

        private void SpawnSkillText(IReactSkillEntity skill)
        {
            CombatTextController controller = SpawnCombatText(skill.Hero.InGameId);
            if (controller == null)
            {
                return;
            }

            string skillName = Localize.Text(skill.Configuration.NameLocaTag);
            controller.SetText(skillName);
            controller.SetColor(ActiveSkillColor);

            controller.setAnimation("Skill");
        }

        private void OnModifierAdded(int inGameId, bool isBuff, HeroModifierTypes modType)
        {
            CombatTextController controller = SpawnCombatText(inGameId);
            if (controller == null)
            {
                return;
            }

            // Enum ToString yields the member name, so each HeroModifierTypes member needs a
            // localization key built from this prefix plus that name.
            string modStringName = Localize.Text("combat_modifer_" + modType);
            controller.SetText(modStringName);

            // The buff flag picks both the Animator trigger and the color, keeping the two
            // consistent.
            if (isBuff)
            {
                controller.setAnimation("Buff");
                controller.SetColor(BuffColor);
            }
            else
            {
                controller.setAnimation("Debuff");
                controller.SetColor(DebuffColor);
            }
        }
    }
}
