using System;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// What the program and the service record about their last run (MonitorInfo.xml in the
	/// application data folder): whether the backup list must be verified at the next start, the
	/// start and end times and why the session ended.
	/// </summary>
	[Serializable]
	public class MBackMonitorInfo
	{
		/// <summary>Whether the next start validates the backup list against the disk.</summary>
		public bool ShouldVerify;
		/// <summary>When the program last started.</summary>
		public DateTime ApplicationStartTime;
		/// <summary>When the program last ended.</summary>
		public DateTime ApplicationEndTime;
		/// <summary>When the service last ended.</summary>
		public DateTime ServiceEndTime;
		/// <summary>Why the last session ended.</summary>
		public SessionEndReason SessionEndReason;
	}
}
