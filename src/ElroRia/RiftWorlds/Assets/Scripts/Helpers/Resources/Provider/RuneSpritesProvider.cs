/*
 * Serves rune artwork from one rune sprite collection asset: icon sets per rune shape id and per
 * rune set id, icons per rune effect, and a color array indexed by rune status. Every getter calls
 * the inherited Load before reading. This way the collection is parsed into these four fields on
 * first use and again after Unload.
 */
using Com.Elroria.Riftworlds.Protobuf.Data.Gamedata;
 using Com.Elroria.Riftworlds.Protobuf.Data.Runeeffectdata;
 using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.SOs;
 using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
 using JetBrains.Annotations;
 using UnityEngine;
 
 namespace ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider
 {
     public class RuneSpritesProvider : BaseComplexAssetProvider<RunesSpriteCollectionSO>
     {
         AssetCollection<int, RuneIconsVO> runeSprites;
         AssetCollection<int, RuneSetIconsVO> runeSetSprites;
         SpriteCollection<RuneEffects> runeEffectIcons;
         /// <summary>
         /// Holds the same array object as the loaded collection's StatusColors, not a copy; null
         /// until a collection is parsed, and again after Unload.
         /// </summary>
         Color[] runeStatusColors;
 
         public RuneSpritesProvider(string collectionPath) : base(collectionPath)
         {
             runeSprites = new AssetCollection<int, RuneIconsVO> ();
             runeSprites.DefaultValue = RuneIconsVO.Empty;
             runeSetSprites = new AssetCollection<int, RuneSetIconsVO> ();
             runeSetSprites.DefaultValue = RuneSetIconsVO.Empty;
             runeEffectIcons = new SpriteCollection<RuneEffects> ();
         }
 
         public RuneIconsVO GetRuneSprites(int shapeId)
         {
             Load();
             return runeSprites.GetAsset(shapeId);
         }
         
         public RuneIconsVO GetRuneSprites(RuneTypes runeShapeType)
         {
             // The enum is cast to its int value, so RuneTypes values must equal the shape ids
             // used as keys in the collection.
             return GetRuneSprites((int)runeShapeType);
         }
         
         public RuneSetIconsVO GetRuneSetSprites(int runeSetId)
         {
             Load();
             return runeSetSprites.GetAsset(runeSetId);
         }
         
         public Sprite GetRuneEffectIcon(RuneEffects effect)
         {
             Load();
             return runeEffectIcons.GetAsset(effect);
         }
 
         /// <summary>
         /// Reads the same runeEffectIcons collection as GetRuneEffectIcon, so both return the same
         /// sprite for a given effect.
         /// </summary>
         public Sprite GetRunePrimaryEffectIcon(RuneEffects effect)
         {
             Load();
             return runeEffectIcons.GetAsset(effect);
         }

         public Color GetRuneStatusColor(int status)
         {
             Load();
             // status is used directly as an array index and must lie between 0 and Length minus
             // 1; with four colors, status 2 returns StatusColors[2]. Black is returned only while
             // the color array is null.
             if (runeStatusColors != null)
             {
                 return runeStatusColors[status];
             }
             
             return Color.black;
         }
 
         protected override void ParseCollection(RunesSpriteCollectionSO collection)
         {
             runeSprites.SetAssets(collection.Runes);
             runeSetSprites.SetAssets(collection.RuneSets);
             runeEffectIcons.SetAssets(collection.RuneEffectIcons);
             runeStatusColors = collection.StatusColors;
         }
         
         /// <summary>
         /// Replaces the collections with empty ones and clears the colors, so a Load after Unload
         /// fills fresh collections.
         /// </summary>
         protected override void UnloadAssets()
         {
             runeSprites = new AssetCollection<int, RuneIconsVO> ();
             runeSprites.DefaultValue = RuneIconsVO.Empty;
             runeSetSprites = new AssetCollection<int, RuneSetIconsVO> ();
             runeSetSprites.DefaultValue = RuneSetIconsVO.Empty;
             runeEffectIcons = new SpriteCollection<RuneEffects> ();
             runeStatusColors = null;
         }
     }
 }
