using System;
using System.Linq;
using System.Security.Cryptography;

namespace Zenbeto.Common.Utils;

/// <summary>
/// Return an integer using Guid generation
/// </summary>
public static class GuidExtensions
{
    /// <summary>
    /// Return the integer hashing a Guid
    /// </summary>
    /// <param name="src">The Guid.</param>
    /// <returns>Hash value of src Guid.</returns>
    public static int ToInt(this Guid src)
        => Math.Abs(BitConverter.ToInt32(src.ToByteArray().Skip(12).ToArray(), 0));
}
