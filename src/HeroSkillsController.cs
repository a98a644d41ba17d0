/*
 * Fills the skill scroll list for a hero configuration and tracks at most one selected skill.
 * InitializeViewData removes OnSkillPressed from the list's click callback and adds it back, so
 * repeated calls leave one subscription. It then loads the hero's skill configs, sorts them for
 * the UI, and jumps the scroller to the start when it is active. Pressing a skill toggles the
 * selection, and Deselect clears it.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Extensions;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips;
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.Common.Tooltips.Groups;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.MetaLoop.Helpers;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.MetaLoop.Quest;
using ElroRia.RiftWorlds.RiftWorldsClient.Battle.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.RiftWorldsClient.HeroProgression.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.SkillSystem.Balancing.VOs;
using UnityEngine;
using UnityEngine.UI;

public class HeroSkillsController : ElroRia.RiftWorlds.UI.BaseUI
{
    /// <summary>
    /// The currently selected skill, or null when none is selected; it is passed to SelectItem
    /// after each press.
    /// </summary>
    SkillConfigurationVO selectedSkill;

    SkillListController skillListController;

    public void InitializeViewData(HeroConfigurationVO heroConfiguration)
    {
        this.UpdateViewData(heroConfiguration);
    }

    protected override void Awake()
    {
        base.Awake();

        this.skillListController = this.GetUIComponent<SkillListController>("SkillsScroll/ScrollRect/Controller");
    }

    void UpdateViewData(HeroConfigurationVO heroConfiguration)
    {
        // Removing the handler before CreateViewData adds it again keeps one subscription per
        // refresh. Removing a handler that was never added does nothing.
        this.DestroyViewData();
        this.CreateViewData(heroConfiguration);
    }

    void CreateViewData(HeroConfigurationVO heroConfiguration)
    {
        var skillsService = ServiceRegistry.Get<HeroSkillService>();
        var skills = skillsService.GetSkillConfigs(heroConfiguration);
        // The sort happens in place on the list returned by the service, before it reaches the
        // scroller.
        SkillUIHelper.SortSkillListForUI(skills);
        skillListController.ButtonClickCallBack += this.OnSkillPressed;

        this.skillListController.UpdateData(skills);

        // Jumps only when the scroller is active in the hierarchy; otherwise the jump is skipped
        // and the list keeps its previous position.
        if (skillListController.myScroller.gameObject.activeInHierarchy)
        {
            skillListController.myScroller.JumpToStart(EnhancedUI.EnhancedScroller.EnhancedScroller.TweenType.immediate);
        }
    }

    void DestroyViewData()
    {
        this.skillListController.ButtonClickCallBack -= this.OnSkillPressed;
    }

    private void OnSkillPressed(SkillConfigurationVO skill)
    {
        // Pressing the skill that is already selected clears the selection, and null is then
        // passed to SelectItem.
        if (this.selectedSkill == skill)
        {
            this.selectedSkill = null;
        }
        else
        {
            this.selectedSkill = skill;
        }
        HighlightSkill(this.selectedSkill);
    }

    private void HighlightSkill(SkillConfigurationVO skillConfigurationVo)
    {
        skillListController.SelectItem(skillConfigurationVo);
    }

    /// <summary>
    /// Clears the tracked selection and calls the list's UnSelect rather than SelectItem(null).
    /// </summary>
    public void Deselect()
    {
        this.selectedSkill = null;
        skillListController.UnSelect();
    }
}
