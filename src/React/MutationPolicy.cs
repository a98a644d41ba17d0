/*
 * Two choices, MoveToTop and MoveToBottom, for where a mutation moves an item.
 */
namespace React
{
    public enum MutationPolicy
    {
        MoveToTop,
        MoveToBottom
    }
}
