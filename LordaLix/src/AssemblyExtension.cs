using System;
using System.IO;
using System.Reflection;

namespace LordaLix
{
    /// <summary>
    /// Provides build date retrieval from PE (Portable Executable) headers
    /// </summary>
    public static class AssemblyExtension
    {
        /// <summary>
        /// Gets the build date from an assembly's PE header.
        /// Returns the link time converted to local time zone.
        /// </summary>
        /// <param name="currentAssembly">The assembly to extract build date from</param>
        /// <returns>Build date/time in local time zone</returns>
        internal static DateTime GetBuildDate(this Assembly currentAssembly)
        {
            // Get the file location
            string filePath = currentAssembly.Location;

            // Read PE header fields
            byte[] headerBytes = new byte[2048];
            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                fileStream.Read(headerBytes, 0, 2048);
            }

            // Extract the PE header offset (60) and the linker timestamp offset (8 bytes after PE header)
            int peHeaderOffset = BitConverter.ToInt32(headerBytes, 60);
            int linkTime = BitConverter.ToInt32(headerBytes, peHeaderOffset + 8);

            // Convert Unix timestamp to DateTime (UTC)
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            DateTime linkTimeUtc = epoch.AddSeconds(linkTime);

            // Convert to local time zone
            TimeZoneInfo localTimeZone = TimeZoneInfo.Local;
            DateTime localTime = TimeZoneInfo.ConvertTimeFromUtc(linkTimeUtc, localTimeZone);

            return localTime;
        }
    }
}
