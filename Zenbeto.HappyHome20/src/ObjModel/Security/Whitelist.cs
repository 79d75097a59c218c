/*
 * Schedule description with optional time-of-day and date bounds, allowed days of week, days of
 * month and months, plus optional alternation and repetition counts.
 */
namespace Zenbeto.HappyHome20.ObjModel.Security
{
    using System;

    public class Whitelist
    {
        public int? StartTime { get; set; }
        public int? EndTime { get; set; }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        public int[] DaysOfWeek { get; set; }
        public int[] DaysOfMonth { get; set; }
        public int[] Months { get; set; }

        public int? AlternativeWeeks { get; set; }
        public int? RepeatingTimes { get; set; }
    }
}
