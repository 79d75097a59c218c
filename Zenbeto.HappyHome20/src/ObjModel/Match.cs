/*
 * Abstract empty base for the condition types Or, ReadProperty and TimeConstraint.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    public abstract class Match
    { }
}
