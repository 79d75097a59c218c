/*
 * Abstract action base with no members; Rule.Entry is typed as it.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    public abstract class EntryAction : Action
    { }
}
