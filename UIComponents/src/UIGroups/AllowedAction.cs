/*
 * None is -1, so default(AllowedAction) is Add, not None.
 */
namespace UIComponents.UIGroups
{

public enum AllowedAction
{
    None = -1,
    Add = 0,
    Remove = 1,
    Ungroup = 2,
}

}
