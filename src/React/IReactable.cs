/*
 * Implementers build their node tree and return its Root.
 */
namespace React
{
    public interface IReactable
    {
        Root BuildTree();
    }
}
