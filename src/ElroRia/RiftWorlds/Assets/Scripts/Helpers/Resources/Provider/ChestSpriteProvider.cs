 /*
  * Serves chest sprites by rarity, plus the sprite for an empty chest slot, from one chest sprite
  * collection asset. Each getter calls the inherited Load first, so the collection is parsed on
  * first use and after any Unload.
  */
 using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs;
 using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
 using ElroRia.RiftWorlds.RiftWorldsClient.ChestSystem.Helpers;
 using JetBrains.Annotations;
 using UnityEngine;
 
 namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider
 {
     public class ChestSpriteProvider : BaseComplexAssetProvider<ChestSpriteCollectionSO>
     {
         /// <summary>
         /// Readonly, so UnloadAssets clears this collection in place instead of replacing it as
         /// the rune and character providers do.
         /// </summary>
         readonly AssetCollection<ChestRarities, ChestIconsVO> chestIcons;

         Sprite emptySlotIcon;
 
         public ChestSpriteProvider(string collectionPath) : base(collectionPath)
         {
             chestIcons = new AssetCollection<ChestRarities, ChestIconsVO> ();
             chestIcons.DefaultValue = new ChestIconsVO();
         }
 
         public Sprite GetChestIcon(ChestRarities rarity)
         {
             Load();
             return chestIcons.GetAsset(rarity).GetIcon();
         }

         public Sprite GetLargeChestIcon(ChestRarities rarity, ChestStates state)
         {
             Load();
             // The large icon depends on both rarity and the chest's state, chosen inside the
             // rarity's ChestIconsVO.
             return chestIcons.GetAsset(rarity).GetLargeIcon(state);
         }
 
         public Sprite GetEmptySlotIcon()
         {
             Load();
             return emptySlotIcon;
         }
 
         protected override void ParseCollection(ChestSpriteCollectionSO collection)
         {
             chestIcons.SetAssets(collection.Chests);
             emptySlotIcon = collection.EmptyChestSlotIcon;
         }
 
         protected override void UnloadAssets()
         {
             chestIcons.Clear();
         }
     }
 }
