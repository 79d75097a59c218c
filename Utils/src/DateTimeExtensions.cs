using System;

namespace Utils
{
    public static class DateTimeExtensions
    {
        /// <summary>Whole seconds since 1970-01-01 UTC.</summary>
        public static ulong ToUnixTimestamp(this DateTime dateTime)
        {
            // A date before 1970 gives a negative value, which this cast to ulong cannot
            // represent.
            return (ulong)Utilities.DateTimeToUnixTimestamp(dateTime);
        }
    }
}
