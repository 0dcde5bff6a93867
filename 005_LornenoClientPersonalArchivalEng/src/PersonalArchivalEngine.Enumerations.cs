#region  NAMESPACES


#endregion

namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	#region interface Enumerations Class

    /// <summary>
    /// Represents the type of incremental pattern running archival
    /// </summary>
    public enum IncrementalRecurrencePatternType
    {
        /// <summary>
        /// Running archival in hourly basis
        /// </summary>
        Hourly = 0,
        /// <summary>
        /// Running archival in daily basis
        /// </summary>
        Daily = 1,
        /// <summary>
        /// The names the archive settings screen saves and reads the same patterns under.
        /// </summary>
        HoursAfterFull = Hourly,
        DaysAfterFull = Daily,
        Day = Daily
    }

    /// <summary>
    /// Represents the recurrence pattern type of archival
    /// </summary>
    public enum RecurrencPatternType
    {
        /// <summary>
        /// Running archival once and after that it will not run
        /// </summary>
        Once = 0,
        /// <summary>
        /// Running archival in daily basis
        /// </summary>
        Daily = 1,
        /// <summary>
        /// Running archival in weekly basis
        /// </summary>
        Weekly = 2,
        /// <summary>
        /// Running archival in Monthly basis
        /// </summary>
        Monthly = 3,
        /// <summary>
        /// Running archival in Time basis
        /// </summary>
        TimeBased = 4,
        /// <summary>
        /// Running archival manually
        /// </summary>
        Manual = 5,
        /// <summary>
        /// The names the archive settings screen reads the saved Daily, Weekly and Monthly
        /// patterns under.
        /// </summary>
        Day = Daily,
        DaysOfWeek = Weekly,
        DayOfMonth = Monthly
    }
    /// <summary>
    /// Represents the full backup and incremental backup
    /// </summary>
    public enum ReminderType
    {

        /// <summary>
        /// Full is 0 and Incremental is 1; keep these numbers stable because they are assigned
        /// explicitly.
        /// </summary>
        Full = 0,
  
   
        Incremental = 1,
        /// <summary>
        /// The names the reminder screen uses for the same two reminders.
        /// </summary>
        FullArchivalReminder = Full,
        IncrementalArchivalReminder = Incremental
    }

	#endregion

  

  

}
