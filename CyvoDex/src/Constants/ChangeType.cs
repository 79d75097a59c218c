/*
 * Two-member enum telling a deletion from a modification, valued 0 and 1.
 */
namespace CyvoDex.Constants
{
    public enum ChangeType
    {
        DELETED,
        MODIFIED
    }
}
