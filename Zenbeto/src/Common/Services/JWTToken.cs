/*
 * Pairs a JWT string with the moment it expires.
 */
using System;

namespace Zenbeto.Common.Services
{
    public class JWTTOken
    {
        public string jwt { get; set; }
        public DateTimeOffset exp { get; set; }
    }
}
