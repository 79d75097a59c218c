/*
 * Evaluates workflow match trees against stored hub status. The async Evaluate recurses through Or
 * and And sets and, at the leaves, reads a channel property or the hub's timezone info, then hands
 * the comparison to the two synchronous overloads. Unrecognized match types evaluate to false.
 */
using Zenbeto.Common.Interfaces.Provided;
using Zenbeto.Core.Configuration;
using Zenbeto.HappyHome20.ObjModel;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Zenbeto.Core.Utils
{


	public class WorkflowUtils
	{
		public static async Task<bool> Evaluate(IStatusService statusService, string hubIdentifier, Match match)
		{
			switch (match)
			{
				case ReadProperty x:
					var r = await statusService.Get<ChannelStatus>(ChannelStatus.GetPartitionKey(hubIdentifier, x.FunctionChannel), ChannelStatus.GetRowKey(x.PropertyName));
					return Evaluate(r?.Value, x.Operator, x.Value);
				case TimeConstraint x:
					var hubInfo = await statusService.Get<HubInfo>(HubInfo.GetPartitionKey(hubIdentifier), HubInfo.GetRowKey());
					return Evaluate(x, hubInfo);
				// A null Or set is false and a null And set is true; both loops stop at the first
				// child that decides the result.
				case Or o:
					if (o.Set == null)
						return false;
					foreach (var m in o.Set)
						if (await Evaluate(statusService, hubIdentifier, m))
							return true;
					return false;
				case And a:
					if (a.Set == null)
						return true;
					foreach (var m in a.Set)
						if (!await Evaluate(statusService, hubIdentifier, m))
							return false;
					return true;
			}

			return false;
		}

		static bool Evaluate(TimeConstraint timeConstraint, HubInfo hubInfo)
		{
			var timeZone = TimeZoneInfo.FindSystemTimeZoneById(hubInfo.Timezone);
			var now = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);

			// Times are minutes since local midnight, so 13:45 gives 825. Missing bounds default
			// to the whole day, 0 to 1440, and both ends are inclusive.
			int nowMins = now.Hour * 60 + now.Minute;
			// Time
			if (timeConstraint.StartTime.GetValueOrDefault(0) > nowMins)
				return false;
			if (timeConstraint.EndTime.GetValueOrDefault(1440) < nowMins)
				return false;

			// Date
			if (timeConstraint.StartDate.GetValueOrDefault(DateTime.MinValue) > now)
				return false;
			// Date bounds compare against local time including the time of day. Null day, weekday
			// (Sunday is 0) and month lists allow every value.
			if (timeConstraint.EndDate.GetValueOrDefault(DateTime.MaxValue) < now)
				return false;

			// DayOfMonth
			if (!(timeConstraint.DaysOfMonth ?? Enumerable.Range(1, 31)).Contains(now.Day))
				return false;

			// DayOfWeek
			if (!(timeConstraint.DaysOfWeek ?? Enumerable.Range(0, 7)).Contains((int)now.DayOfWeek))
				return false;

			// Month
			if (!(timeConstraint.Months ?? Enumerable.Range(1, 12)).Contains(now.Month))
				return false;

			return true;
		}

		public static bool Evaluate(object statusValue, string op, object value)
		{
			// Ints become doubles so an int status and a numeric target compare as numbers. For
			// example, 20 against 20.03 counts as equal under "=" because the difference is below
			// 0.05.
			statusValue = statusValue is int ? Convert.ToDouble(statusValue) : statusValue;
			value = value is int ? Convert.ToDouble(value) : value;

			switch (statusValue)
			{
				case string x:
					{
						if (value is string y && op == "=")
							return x == y;
						if (value is string z && op == "!=")
							return x != z;
					}
					break;

				case bool x:
					{
						// "!=" tests inequality; any other op tests equality.
						if (value is bool y)
							return op == "!=" ? x != y : x == y;
					}
					break;

				case double x:
					{
						if (value is double y && op == "=")
							return Math.Abs(x - y) < 0.05;
						if (value is double z && op == ">")
							return x > z;
						if (value is double w && op == "<")
							return x < w;
						if (value is double v && op == ">=")
							return x >= v;
						if (value is double u && op == "<=")
							return x <= u;
					}
					break;
			}

			// Mismatched types, unknown operators and null status values all fall through to
			// false.
			return false;
		}
	}
}
