/*
 * Grid cell for one hero. UpdateView fills the portrait and a centred row of star icons. It sets
 * the type icon, the level and the base mana cost from the hero's balancing configuration. It also
 * shows or hides the leader and favourite markers. SetSelected toggles the selection highlight.
 */
using UnityEngine;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.Services;
using ElroRia.RiftWorlds.Communication;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Balancing.VOs;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ElroRia.RiftWorlds.Communication.Manage;
using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
using static ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider.AssetsDatabase;
using ElroRia.RiftWorlds.Audio.Managers;
using ElroRia.RiftWorlds.Audio;
using ElroRia.RiftWorlds.UI;

public class ScrollGridHeroView : MonoBehaviour, ISelectable, IPointerClickHandler
{
    public Image HeroImage;
    public Image[] Stars;
    public Image HeroType;
    public BaseLabel HeroLevel;
    public BaseLabel ManaCostLabel;
    public Image LeaderImage;
    public Image LeaderBackground;
    public Image SelectedImage;
    [SerializeField]
    public Image favoriteImage;

    public event System.Action<long> Select;

    public long Id { get; set; }

    /// <summary>
    /// Updates the view with the data from the given hero.
    /// </summary>
    /// <param name="hero"></param>
    public void UpdateView(HeroVO hero, bool leader)
    {
        HeroImage.sprite = HeroIconProvider.GetAsset(hero.ConfigId);

        // hide all stars
        for (var i = 0; i < Stars.Length; i++)
        {
            var star = Stars[i];
            star.gameObject.SetActive(false);
        }

        // Stars overlap by 15% of the first star's width, so Stars must not be empty.
        var starWidth = Stars[0].gameObject.GetComponent<RectTransform>().sizeDelta.x;
        var starSpacing = starWidth * -0.15f;

        // Centres the visible stars on x = 0. With a width of 40 the step is 34; for 3 stars
        // totalStarSpace is 68, so the stars sit at -34, 0 and 34. StarValue must not exceed the
        // number of star images.
        var totalStarSpace = (hero.StarValue - 1) * starWidth + (hero.StarValue - 1) * starSpacing;
        var starXPosition = -totalStarSpace * 0.5f;

        // show the correct amount of stars
        for (var i = 0; i < hero.StarValue; i++)
        {
            var rect = Stars[i].gameObject.GetComponent<RectTransform>();
            rect.anchoredPosition = new Vector2(starXPosition, rect.anchoredPosition.y);
            Stars[i].gameObject.SetActive(true);
            starXPosition += starWidth + starSpacing;
        }

        // The type icon and mana cost come from the configuration's balancing data, not from the
        // hero instance.
        var heroBalancing = ServiceRegistry.Get<HeroConfigurationService>().GetHeroConfiguration(hero.ConfigId).Balancing;

        HeroType.sprite = HeroTypesIconProvider.GetAsset(heroBalancing.Type);

        HeroLevel.SetLabel(hero.Level.ToString());
        
        ManaCostLabel.SetLabel(heroBalancing.BaseManaValue.ToString());

        // The leader marker and its background are shown or hidden together.
        LeaderImage.gameObject.SetActive(leader);
        LeaderBackground.gameObject.SetActive(leader);
        favoriteImage.gameObject.SetActive(hero.Favorite);
    }

    public void SetSelected(bool selected)
    {
        // Only the Image's rendering is toggled; the GameObject stays active.
        SelectedImage.enabled = selected;
    }

    /// <summary>
    /// Detects mouse click.
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerClick(PointerEventData eventData)
    {
    }
}
