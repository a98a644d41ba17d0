/*
 * Holds the resource path of the character name collection as a compile-time constant.
 */
namespace ElroRia.RiftWorlds.Helpers.Resources.Helpers
{
    public static class LocaCollectionConstants
    {
        public const string CharacterNameCollectionPath = "Configuration/LocaCollections/CharacterNameCollection";
    }
}
