/*
 * Shows a hero's header: name, role icon, star icon, mana cost, a team label and a favorite button
 * with a lock indicator. SetHero stores the hero and fills each element from its configuration and
 * from HeroService. Pressing the button only dispatches a request signal with the flipped flag.
 * The button's look changes when HeroSetFavoriteReceivedSignal fires and UpdateFavoriteButton
 * rereads Favorite from the stored hero. Both listeners are added in OnEnable and removed in
 * OnDisable, so the header reacts only while it is enabled. SetHero must run before the button is
 * pressed or the signal arrives, because both read the stored hero.
 */
using ElroRia.RiftWorlds.Assets.Scripts.MetaLoop.HeroDetails.Components;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.MetaLoop.HeroDetails.Runes.api;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Service;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Signals.Server;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using ElroRia.RiftWorlds.UI;
using UnityEngine.UI;

public class HeroOverviewController : BaseUI, IHeroProcessor
{

    Image roleImage;
    BaseLabel heroNameText;
    BaseLabel manaCostText;
    Image starsImage;
    LockComponent lockComponent;
    BaseButton favoriteButton;
    Image favoriteButtonImage;
    BaseLabel favoriteButtonLabel;
    BaseLabel teamLabel;

    /// <summary>
    /// Kept after SetHero so the button handler and the signal handler can read the hero's Id and
    /// Favorite later.
    /// </summary>
    HeroVO hero;

    protected override void Awake()
    {
        base.Awake();

        this.roleImage = this.GetUIComponent<Image>("HeroInfo/RoleImage");
        this.heroNameText = this.GetUIComponent<BaseLabel>("HeroInfo/HeroName");
        this.manaCostText = this.GetUIComponent<BaseLabel>("BkgManaCost/ManaCostText");
        this.starsImage = this.GetUIComponent<Image>("StarImage");
        this.lockComponent = GetUIComponent<LockComponent>("FavoriteContainer/Lock");
        this.favoriteButton = GetUIComponent<BaseButton>("FavoriteContainer/FavoriteButton");
        // This is the same path as the button; it fetches the Image on that object so SetFavorite
        // can tint it.
        this.favoriteButtonImage = GetUIComponent<Image>("FavoriteContainer/FavoriteButton");
        this.favoriteButtonLabel = GetUIComponent<BaseLabel>("FavoriteContainer/FavoriteButton/Text");
        this.teamLabel = GetUIComponent<BaseLabel>("TeamLabel");
    }

    private void OnEnable()
    {
        // HeroSetFavoriteReceivedSignal refreshes the button from the stored hero rather than from
        // any data in the signal.
        SignalRegistry.Get<HeroSetFavoriteReceivedSignal>().AddListener(UpdateFavoriteButton);
        this.favoriteButton.AddPressedListener(OnFavoritePressed);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        SignalRegistry.Get<HeroSetFavoriteReceivedSignal>().RemoveListener(UpdateFavoriteButton);
        this.favoriteButton.RemovePressedListener(OnFavoritePressed);
    }

    public void SetHero(HeroVO hero)
    {
        this.hero = hero;

        var service = ServiceRegistry.Get<HeroConfigurationService>();
        var heroConfiguration = service.GetHeroConfiguration(hero.ConfigId);
        var configurationVO = heroConfiguration.Balancing;

        this.SetHeroName(heroConfiguration.NameLocaTag);
        this.SetRolePicture(configurationVO.Type);
        this.SetStars(hero.StarValue);
        this.SetManacost(configurationVO.BaseManaValue);
        this.SetTeamLabel(hero);

        // Brings the favorite button and lock in line with the newly set hero without waiting for
        // a signal.
        UpdateFavoriteButton();
    }

    private void SetRolePicture(ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums.HeroTypes heroType)
    {
        this.roleImage.sprite = ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase.HeroTypesIconProvider.GetAsset(heroType);
    }

    private void SetHeroName(string nameTag)
    {
        this.heroNameText.SetLabel(nameTag);
    }

    private void SetManacost(int manacost)
    {
        this.manaCostText.SetLabel(manacost.ToString());
    }

    private void SetStars(int starCount)
    {
        this.starsImage.sprite = ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase.StarValueIconProvider.GetAsset(starCount);
    }

    private void SetTeamLabel(HeroVO hero)
    {
        var service = ServiceRegistry.Get<HeroService>();

        var teamId = service.GetHeroTeamId(hero.Id);
        // A team id of -1 means the hero is in no team, so the label is visible only for other
        // ids.
        var isHeroInTeam = teamId != -1;

        this.teamLabel.SetVisible(isHeroInTeam);
    }

    private void SetFavorite(bool favorite)
    {
        // A favorite shows the unlock text key, a half-transparent button and the closed lock. A
        // non-favorite shows the plain key, full opacity and the open lock.
        if (favorite)
        {
            this.favoriteButtonLabel.SetLabel("button_favorite_unlock");
            this.favoriteButtonImage.color = new UnityEngine.Color(1f, 1f, 1f, 0.5f);
        }
        else
        {
            this.favoriteButtonLabel.SetLabel("button_favorite");
            this.favoriteButtonImage.color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        }

        // The lock follows the favorite flag, and the LockComponent setter ignores values that
        // have not changed.
        this.lockComponent.IsLocked = favorite;
    }

    private void UpdateFavoriteButton()
    {
        this.SetFavorite(hero.Favorite);
    }

    private void OnFavoritePressed()
    {
        // Sends the hero id with the negated flag. For example, Favorite true sends false. The
        // stored hero is not changed here.
        SignalRegistry<long, bool>.Get<HeroSetFavoriteRequestSignal>().Dispatch(hero.Id, !hero.Favorite);
    }
}
