/*
 * Gathers, in one static class, the shared asset providers the client uses to look up sprites,
 * prefabs and other assets by key. Each field is built once, when the class is first used, from a
 * fixed Resources path. As a result, all callers share one provider object per collection. Simple
 * lookups use the generic AssetProvider, keyed by an int id or an enum. Collections whose entries
 * hold several sprites or extra data use dedicated provider classes, whose getters load their
 * collection on first access.
 */
using UnityEngine;
 using Com.Elroria.Riftworlds.Protobuf.Data.PvpBattle;
 using ElroRia.RiftWorlds.Helpers.Resources.Provider;
 using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
 using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Enums;
 using ElroRia.RiftWorlds.RiftWorldsClient.Hero.Helpers;
 using ElroRia.RiftWorlds.RiftWorldsClient.Helpers;
 using ElroRia.RiftWorlds.RiftWorldsClient.Resource.Enums;
 
 namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider
 {
     public static class AssetsDatabase
     {
         /// <summary>
         /// These two paths are public, unlike the rest, so code elsewhere can refer to the same
         /// collection paths; the others are reachable only through the provider fields below.
         /// </summary>
         public const string SkillIconCollectionPath = "Configuration/AssetDatabase/SkillIconCollection";
         public const string HeroIconCollectionPath = "Configuration/AssetDatabase/HeroIconCollection";
         private const string HeroTypesIconCollectionPath = "Configuration/AssetDatabase/HeroTypesIconCollection";
         private const string PaymentsIconCollectionPath = "Configuration/AssetDatabase/PaymentsIconCollection";
         private const string ShopPackagesIconCollectionPath = "Configuration/AssetDatabase/ShopPackagesIconCollection";
         private const string ResourcesIconCollectionPath = "Configuration/AssetDatabase/ResourcesIconCollection";
         private const string GachaTicketsIconCollectionPath = "Configuration/AssetDatabase/GachaTicketsIconCollection";
         private const string StarValuesIconCollectionPath = "Configuration/AssetDatabase/StarValuesIconCollection";
         private const string RuneSpritesCollectionPath = "Configuration/AssetDatabase/RuneSpritesCollection";
         private const string PvPLeaguesIconCollectionPath = "Configuration/AssetDatabase/PvPLeaguesIconCollection";
         private const string ToastBackgroundCollectionPath = "Configuration/AssetDatabase/ToastBackgroundCollection";
         private const string ChestSpritesCollectionPath = "Configuration/AssetDatabase/ChestSpritesCollection";
         /// <summary>
         /// Unlike the other collections, the chest icons come from the SpriteCollections folder
         /// rather than AssetDatabase; ChestIconProvider and ChestSpriteProvider are both keyed by
         /// chest rarity but read separate assets.
         /// </summary>
         private const string ChestIconCollectionPath = "Configuration/SpriteCollections/ChestIconCollection";
         private const string CharacterSpritesCollectionPath = "Configuration/AssetDatabase/CharacterSpritesCollection";
         /// <summary>
         /// The skill prefabs are read from a SkillsConfigurationSO asset and come back as
         /// GameObjects, not sprites, keyed by SkillCategory.
         /// </summary>
         private const string SkillsPrefabCollectionPath = "Configuration/MetaLoop/Skills/SkillsConfigurationSO";
         private const string UIAnimationCollectionPath = "Configuration/AssetDatabase/UIAnimationCollection";
 
         public static readonly AssetProvider<int, Sprite> SkillIconProvider = new AssetProvider<int, Sprite>(SkillIconCollectionPath);
         public static readonly AssetProvider<int, Sprite> HeroIconProvider = new AssetProvider<int, Sprite>(HeroIconCollectionPath);
         public static readonly AssetProvider<HeroTypes, Sprite> HeroTypesIconProvider = new AssetProvider<HeroTypes, Sprite>(HeroTypesIconCollectionPath);
         public static readonly AssetProvider<int, Sprite> PaymentsIconProvider = new AssetProvider<int, Sprite>(PaymentsIconCollectionPath);
         public static readonly AssetProvider<int, Sprite> ShopPackagesIconProvider = new AssetProvider<int, Sprite>(ShopPackagesIconCollectionPath);
         public static readonly AssetProvider<ResourceTypes, Sprite> ResourcesIconProvider = new AssetProvider<ResourceTypes, Sprite>(ResourcesIconCollectionPath);
         public static readonly AssetProvider<int, Sprite> GachaTicketsIconProvider = new AssetProvider<int, Sprite>(GachaTicketsIconCollectionPath);
         public static readonly AssetProvider<int, Sprite> StarValueIconProvider = new AssetProvider<int, Sprite>(StarValuesIconCollectionPath);
         /// <summary>
         /// Because every field is static readonly, calling Unload on one of these shared providers
         /// drops its assets for every caller; its getters then load the collection again on next
         /// use.
         /// </summary>
         public static readonly RuneSpritesProvider RuneSpritesProvider = new RuneSpritesProvider(RuneSpritesCollectionPath);
         public static readonly ChestSpriteProvider ChestSpriteProvider = new ChestSpriteProvider(ChestSpritesCollectionPath);
         public static readonly AssetProvider<ChestRarities, Sprite> ChestIconProvider = new AssetProvider<ChestRarities, Sprite>(ChestIconCollectionPath);
         public static readonly AssetProvider<PvPLeagues, Sprite> PvPLeaguesIconProvider = new AssetProvider<PvPLeagues, Sprite>(PvPLeaguesIconCollectionPath);
         public static readonly ToastPopupSpriteProvider ToastPopupSpriteProvider = new ToastPopupSpriteProvider(ToastBackgroundCollectionPath);
         public static readonly CharacterSpritesProvider CharacterSpritesProvider = new CharacterSpritesProvider(CharacterSpritesCollectionPath);
         public static readonly AssetProvider<SkillCategory, GameObject> SkillsPrefabProvider = new AssetProvider<SkillCategory, GameObject>(SkillsPrefabCollectionPath);
 
         /// <summary>
         /// Keyed by AnimationTargetType, this provider returns sprites, not animation clips, from
         /// the UI animation collection.
         /// </summary>
         public static readonly AssetProvider<AnimationTargetType, Sprite> UIAnimationProvider = new AssetProvider<AnimationTargetType, Sprite>(UIAnimationCollectionPath);
     }
 }
