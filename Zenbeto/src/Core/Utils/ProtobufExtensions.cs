/*
 * Adds a non-throwing parse to protobuf message parsers: any exception or null result returns
 * false, with result set to default.
 */
using Google.Protobuf;
using System.Buffers;

namespace Zenbeto.Core.Utils;

public static class ProtobufExtensions
{
    public static bool TryParse< T >(this MessageParser<T> mp, byte[] data, out T result ) where T : IMessage< T >
    {
        try
        {
            result = mp.ParseFrom(data);
            return result != null;
        }
        catch
        {
            result = default(T);
            return false;
        }
    }
}
