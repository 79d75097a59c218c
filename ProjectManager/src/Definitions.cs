/*
 * Enums for group box state and for sort field and direction.
 */
namespace ProjectManager

{
    public enum ExpandableGroupBoxState { Expaded, Collapsed }
    public enum OrderBy { Name, Comment, LastUpdate, ServerSerial }
    public enum SortingOrder { Ascending, Descending }
}
