/*
 * Scroll list of friends that uses the generic list behaviour unchanged.
 */
using ElroRia.RiftWorlds.MetaLoop.Common;
using ElroRia.RiftWorlds.RiftWorldsClient.Social.VOs;

public class FriendListController : ScrollListController<FriendVO>
{
}
