/*
 * Requires only ToString, which every object already provides.
 */
namespace ProjectManager.Contracts
{
    public interface ICollectionGrouping
    {
        string ToString();
    }
}
