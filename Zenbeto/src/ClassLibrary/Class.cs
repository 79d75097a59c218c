/*
 * Record wrapping a string, plus an int that only code in the same assembly can set, and only at
 * initialization.
 */
namespace ClassLibrary
{
    public record Class(string Str)
    {
        internal int Int { get; init; }
    }
}
