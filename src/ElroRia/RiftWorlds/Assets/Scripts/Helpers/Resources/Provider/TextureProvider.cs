/*
 * Holds a shared provider that looks up gacha ticket icons as Texture2D objects, keyed by int,
 * from a texture collection asset.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
 using UnityEngine;
 
 namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider
 {
     public static class TextureProvider
     {
         public static AssetProvider<int, Texture2D> GachaTicketIconTextureProvider = new AssetProvider<int, Texture2D>("Configuration/TextureCollections/GachaTicketIconTextureCollection");
     }
 }
