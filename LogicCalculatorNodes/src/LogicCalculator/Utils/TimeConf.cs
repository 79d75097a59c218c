using System;

namespace LogicCalculator.Utils
{
    /// <summary>
    /// The engine's clock and its conversions to and from Unix time (seconds since 1970, UTC).
    /// </summary>
    public static class TimeConf
    {
        private static readonly DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static DateTime NowExt()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Returns UTC time; callers turn it into local time.
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(double unixTimeStamp)
        {
            return epoch.AddSeconds(unixTimeStamp);
        }

        public static double DateTimeToUnixTimestamp(DateTime dateTime)
        {
            return (dateTime.ToUniversalTime() - epoch).TotalSeconds;
        }
    }
}
