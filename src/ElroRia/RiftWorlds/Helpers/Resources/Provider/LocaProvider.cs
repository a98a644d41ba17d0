/*
 * Holds a shared provider that maps each Characters value to a string, loaded from the character
 * name collection asset.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
 using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
 
 namespace ElroRia.RiftWorlds.Helpers.Resources.Provider
 {
     public static class LocaProvider
     {
         public static readonly AssetProvider<Characters, string> CharacterNameProvider = new AssetProvider<Characters, string>("Configuration/LocaCollections/CharacterNameCollection");
     }
 }
