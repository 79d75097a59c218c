/*
 * Match with the same optional time, date, day and month fields as Whitelist, minus
 * AlternativeWeeks and RepeatingTimes.
 */
namespace Zenbeto.HappyHome20.ObjModel
{
    using System;

    public class TimeConstraint : Match
    {
        public int? StartTime { get; set; }
        public int? EndTime { get; set; }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        public int[] DaysOfWeek { get; set; }
        public int[] DaysOfMonth { get; set; }
        public int[] Months { get; set; }
    }
}
