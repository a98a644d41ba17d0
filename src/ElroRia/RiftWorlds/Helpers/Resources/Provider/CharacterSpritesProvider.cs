/*
 * Serves the sprite set for a character, keyed by the Characters enum, from one character sprite
 * collection asset. GetCharacterSprites calls the inherited Load first, so the collection is
 * parsed on first use. It is parsed again after Unload has replaced it with an empty one.
 */
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.Provider;
using ElroRia.RiftWorlds.Assets.Scripts.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.Helpers.Resources.SOs;
using ElroRia.RiftWorlds.Helpers.Resources.VOs;
using ElroRia.RiftWorlds.RiftWorldsClient.Tutorial.Enums;
using JetBrains.Annotations;
using UnityEngine;

namespace ElroRia.RiftWorlds.Helpers.Resources.Provider
{
    public class CharacterSpritesProvider : BaseComplexAssetProvider<CharacterSpritesCollectionSO>
    {
        AssetCollection<Characters, CharacterSpritesVO> characterSprites;

        public CharacterSpritesProvider(string collectionPath) : base(collectionPath)
        {
            characterSprites = new AssetCollection<Characters, CharacterSpritesVO> ();
            // CharacterSpritesVO.Empty is set as the default here and again in UnloadAssets, so a
            // rebuilt collection matches a new one.
            characterSprites.DefaultValue = CharacterSpritesVO.Empty;
        }

        public CharacterSpritesVO GetCharacterSprites(Characters characterImage)
        {
            Load();
            return characterSprites.GetAsset(characterImage);
        }

        protected override void ParseCollection(CharacterSpritesCollectionSO collection)
        {
            characterSprites.SetAssets(collection.Sprites);
        }

        protected override void UnloadAssets()
        {
            // A fresh, empty collection is kept so that a later Load can parse into it again.
            characterSprites = new AssetCollection<Characters, CharacterSpritesVO> ();
            characterSprites.DefaultValue = CharacterSpritesVO.Empty;
        }
    }
}
