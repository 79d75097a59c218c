namespace System.Linq;

/// <summary>
/// Enumerable.Chunk of .NET 6, which net48 lacks: splits a sequence into arrays of at most
/// <c>size</c> elements, the last one shorter when the count is not a multiple.
/// </summary>
internal static class EnumerableChunk
{
    public static IEnumerable<T[]> Chunk<T>(this IEnumerable<T> source, int size)
    {
        if (size < 1)
            throw new ArgumentOutOfRangeException(nameof(size));
        var chunk = new List<T>(size);
        foreach (var item in source)
        {
            chunk.Add(item);
            if (chunk.Count == size)
            {
                yield return chunk.ToArray();
                chunk.Clear();
            }
        }
        if (chunk.Count > 0)
            yield return chunk.ToArray();
    }
}
