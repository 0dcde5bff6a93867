using System;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// When the archival job runs next, in local time, from its recurrence patterns: a full run
	/// at the pattern's hour and minute every day, on the chosen days of the week (DaysOfWeek
	/// holds their numbers, Sunday 0) or on a date of the month (the month's last day when it is
	/// shorter), the first such time after the last full run (before the first, after the time
	/// the schedule was saved); an incremental run HoursAfterFull hours or DaysAfterFull days
	/// after the last run, once a full run was made. A time already past is due.
	/// DateTime.MinValue when no run is due by the patterns.
	/// </summary>
	public class Scheduler
	{
		private static Scheduler _Instance;
		private static object _SyncRoot = new object();

		private Scheduler()
		{
		}

		/// <summary>
		/// The scheduler of this process.
		/// </summary>
		public static Scheduler CreateScheduler()
		{
			lock(_SyncRoot)
			{
				if(_Instance == null)
					_Instance = new Scheduler();
				return _Instance;
			}
		}

		public DateTime GetNextFullArchivalTime(string sArchivalJobID)
		{
			ArchivalJobManager objManager = new ArchivalJobManager();
			ArchivalJob objJob = GetJob(objManager, sArchivalJobID);
			if(objJob == null || objJob.RecurrencePatternID == null)
				return DateTime.MinValue;
			FullRecurrencePattern objPattern = objManager.GetRecurrencePattern(objJob.RecurrencePatternID);
			if(objPattern == null)
				return DateTime.MinValue;
			DateTime dtLastFull = objManager.GetLastFullArchivalTime(sArchivalJobID);
			DateTime dtSaved;
			if(!DateTime.TryParse(objPattern.Misc1, null, System.Globalization.DateTimeStyles.RoundtripKind, out dtSaved))
				dtSaved = DateTime.Now;
			return GetNextFullTime(objPattern, dtLastFull != DateTime.MinValue ? dtLastFull.ToLocalTime() : dtSaved.ToLocalTime());
		}

		public DateTime GetNextIncrementalArchivalTime(string sArchivalJobID)
		{
			ArchivalJobManager objManager = new ArchivalJobManager();
			ArchivalJob objJob = GetJob(objManager, sArchivalJobID);
			DateTime dtLastFull = objManager.GetLastFullArchivalTime(sArchivalJobID);
			if(objJob == null || objJob.RecurrencePatternID == null || dtLastFull == DateTime.MinValue)
				return DateTime.MinValue;
			IncrementalRecurrencePattern objPattern = objManager.GetIncrementalRecurrencePattern(objJob.RecurrencePatternID);
			if(objPattern == null)
				return DateTime.MinValue;
			TimeSpan tsInterval = objPattern.IncrementalRecurrencePatternType == IncrementalRecurrencePatternType.Hourly
				? TimeSpan.FromHours(objPattern.HoursAfterFull) : TimeSpan.FromDays(objPattern.DaysAfterFull);
			if(tsInterval <= TimeSpan.Zero)
				return DateTime.MinValue;
			return objManager.GetLastArchivalTime(sArchivalJobID).ToLocalTime() + tsInterval;
		}

		private static ArchivalJob GetJob(ArchivalJobManager objManager, string sArchivalJobID)
		{
			ArchivalJob objJob = objManager.GetArchivalJob();
			return objJob != null && objJob.ArchivalJobID == sArchivalJobID ? objJob : null;
		}

		/// <summary>
		/// The first time of the pattern after dtNow; MinValue for the patterns without a time of
		/// their own (once, manual, time based).
		/// </summary>
		private static DateTime GetNextFullTime(FullRecurrencePattern objPattern, DateTime dtNow)
		{
			switch(objPattern.RecurrencePatternType)
			{
				case RecurrencPatternType.Daily:
				case RecurrencPatternType.Weekly:
					for(int iDay = 0; iDay <= 7; iDay++)
					{
						DateTime dtDay = dtNow.Date.AddDays(iDay);
						DateTime dtRun = dtDay.AddHours(objPattern.Hours).AddMinutes(objPattern.Minutes);
						bool bDayChosen = objPattern.RecurrencePatternType == RecurrencPatternType.Daily
							|| (objPattern.DaysOfWeek != null && objPattern.DaysOfWeek.IndexOf(((int)dtDay.DayOfWeek).ToString()) >= 0);
						if(bDayChosen && dtRun > dtNow)
							return dtRun;
					}
					return DateTime.MinValue;
				case RecurrencPatternType.Monthly:
					for(int iMonth = 0; iMonth <= 1; iMonth++)
					{
						DateTime dtMonth = new DateTime(dtNow.Year, dtNow.Month, 1).AddMonths(iMonth);
						int iDate = Math.Min(Math.Max(objPattern.DateOfMonth, 1), DateTime.DaysInMonth(dtMonth.Year, dtMonth.Month));
						DateTime dtRun = dtMonth.AddDays(iDate - 1).AddHours(objPattern.Hours).AddMinutes(objPattern.Minutes);
						if(dtRun > dtNow)
							return dtRun;
					}
					return DateTime.MinValue;
				default:
					return DateTime.MinValue;
			}
		}
	}
}
