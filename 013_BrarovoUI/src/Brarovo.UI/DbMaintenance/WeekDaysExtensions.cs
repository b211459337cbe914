/*
 * Converts between a collection of Brarovo WeekDays values and a single DevExpress scheduler
 * WeekDays flags value, in both directions, through one fixed seven-entry map.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using DevExpress.XtraScheduler;

namespace Brarovo.UI.DbMaintenance {
	internal static class WeekDaysExtensions {
		// Brarovo WeekDays does not match XTraScheduler ones
		private static readonly IDictionary<WeekDays, DevExpress.XtraScheduler.WeekDays> WeekdaysMap = new Dictionary<WeekDays, DevExpress.XtraScheduler.WeekDays> {
			{ WeekDays.MONDAY, DevExpress.XtraScheduler.WeekDays.Monday },
			{ WeekDays.TUESDAY, DevExpress.XtraScheduler.WeekDays.Tuesday },
			{ WeekDays.WEDNESDAY, DevExpress.XtraScheduler.WeekDays.Wednesday },
			{ WeekDays.THURSDAY, DevExpress.XtraScheduler.WeekDays.Thursday },
			{ WeekDays.FRIDAY, DevExpress.XtraScheduler.WeekDays.Friday },
			{ WeekDays.SATURDAY, DevExpress.XtraScheduler.WeekDays.Saturday },
			{ WeekDays.SUNDAY, DevExpress.XtraScheduler.WeekDays.Sunday }
		};

		public static DevExpress.XtraScheduler.WeekDays ToSchedulerWeekDays(this ICollection<WeekDays> weekDays) {
			var result = default(DevExpress.XtraScheduler.WeekDays);
			foreach (var weekDay in weekDays) {
				// Each day's flag is ORed in, so duplicates do nothing and an empty collection
				// returns the default value with no bits set. A value missing from the map throws
				// KeyNotFoundException.
				result |= WeekdaysMap[weekDay];
			}

			return result;
		}

		public static ISet<WeekDays> FromSchedulerWeekDays(this DevExpress.XtraScheduler.WeekDays schedulerWeekDays) {
			// Keeps each map entry whose flag bits are all set in the input. For example,
			// Monday|Friday gives {MONDAY, FRIDAY}, and a combined DevExpress value is split into
			// its single days.
			return new HashSet<WeekDays>(
				WeekdaysMap
					.Where(kv => (schedulerWeekDays & kv.Value) == kv.Value)
					.Select(kv => kv.Key)
			);
		}
	}
}
