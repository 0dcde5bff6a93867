using System;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// The archival job and its settings, kept in the archival database: the source and exclusion
	/// locations, the file types (filters), the destination media, the full and incremental
	/// recurrence patterns (the incremental pattern shares the full pattern's ID), the
	/// application configuration, and the history of the runs, from which the last archival
	/// times come (in UTC). The database ships with one job, the default one GetArchivalJob
	/// returns.
	/// </summary>
	public class ArchivalJobManager
	{
		private static ArchivalJob _CachedJob;
		private static object _SyncRoot = new object();

		private DBManager _DBManager;

		/// <summary>
		/// Opens the user's archival database; ArchivalJobManagerInitException when it cannot.
		/// </summary>
		public ArchivalJobManager()
		{
			try
			{
				_DBManager = DBManager.CreateInstance(DBManager.GetPAEConnectionString());
			}
			catch(Exception ex)
			{
				throw new ArchivalJobManagerInitException("The archival database could not be opened.", ex);
			}
		}

		/// <summary>
		/// Forgets the job read before, so the next GetArchivalJob reads it again.
		/// </summary>
		public static void ResetCache()
		{
			lock(_SyncRoot)
			{
				_CachedJob = null;
			}
		}

		#region Job

		/// <summary>
		/// The default archival job; null when the database holds none.
		/// </summary>
		public ArchivalJob GetArchivalJob()
		{
			lock(_SyncRoot)
			{
				if(_CachedJob == null)
				{
					ArchivalJob[] arrJobs = Run(delegate { return _DBManager.Select<ArchivalJob>(null, "NAME"); });
					_CachedJob = arrJobs.Length > 0 ? arrJobs[0] : null;
				}
				return _CachedJob == null ? null : Copy(_CachedJob);
			}
		}

		public void UpdateArchivalJob(ArchivalJob objArchivalJob)
		{
			Run(delegate { return _DBManager.Update(objArchivalJob); });
			ResetCache();
		}

		#endregion

		#region Source and exclusion locations

		/// <summary>
		/// The source locations of every job.
		/// </summary>
		public Location[] GetSourceLocations()
		{
			return Run(delegate { return _DBManager.Select<SourceLocation>(null, "PATH"); });
		}

		/// <summary>
		/// The job's source locations; the array is a SourceLocation[].
		/// </summary>
		public Location[] GetSourceLocations(string sArchivalJobID)
		{
			return Run(delegate { return _DBManager.Select<SourceLocation>("ARCHIVALJOBID = @p0", "PATH", sArchivalJobID); });
		}

		public void AddSourceLocation(SourceLocation objSourceLocation)
		{
			if(objSourceLocation.SourceLocationID == null)
				objSourceLocation.SourceLocationID = Guid.NewGuid().ToString();
			Run(delegate { _DBManager.Insert(objSourceLocation); return 0; });
		}

		public void AddSourceLocations(SourceLocations objSourceLocations)
		{
			foreach(SourceLocation objSourceLocation in objSourceLocations)
				AddSourceLocation(objSourceLocation);
		}

		/// <summary>
		/// Removes the source location by its ID; a location without one removes the locations
		/// with its path (of its job, when it names one).
		/// </summary>
		public void DeleteSourceLocation(Location objLocation)
		{
			SourceLocation objSourceLocation = objLocation as SourceLocation;
			if(objSourceLocation != null && objSourceLocation.SourceLocationID != null)
				Run(delegate { return _DBManager.Delete(objSourceLocation); });
			else if(objSourceLocation != null && objSourceLocation.ArchivalJobID != null)
				Run(delegate { return _DBManager.Execute("DELETE FROM SOURCELOCATION WHERE PATH = @p0 AND ARCHIVALJOBID = @p1",
					objLocation.Path, objSourceLocation.ArchivalJobID); });
			else
				Run(delegate { return _DBManager.Execute("DELETE FROM SOURCELOCATION WHERE PATH = @p0", objLocation.Path); });
		}

		public void DeleteSourceLocations(SourceLocations objSourceLocations)
		{
			foreach(SourceLocation objSourceLocation in objSourceLocations)
				DeleteSourceLocation(objSourceLocation);
		}

		/// <summary>
		/// The job's source location with this path (compared as the file system does); null when
		/// there is none.
		/// </summary>
		public SourceLocation GetSourceLocationByPath(string sPath, string sArchivalJobID)
		{
			foreach(SourceLocation objLocation in GetSourceLocations(sArchivalJobID))
			{
				if(PathRules.IsSame(objLocation.Path, sPath))
					return objLocation;
			}
			return null;
		}

		/// <summary>
		/// The job's source location that takes in the path: the path itself, a deep location
		/// above it, or a shallow one directly above it; null when none does.
		/// </summary>
		public SourceLocation ContainsSourceLocations(string sPath, string sArchivalJobID)
		{
			foreach(SourceLocation objLocation in GetSourceLocations(sArchivalJobID))
			{
				if(PathRules.IsCovered(sPath, objLocation.Path, objLocation.IncludeSubDirectories))
					return objLocation;
			}
			return null;
		}

		/// <summary>
		/// The job's exclusion locations; the array is an ExclusionLocation[].
		/// </summary>
		public Location[] GetExclusionLocations(string sArchivalJobID)
		{
			return Run(delegate { return _DBManager.Select<ExclusionLocation>("ARCHIVALJOBID = @p0", "PATH", sArchivalJobID); });
		}

		public void AddExclusionLocations(ExclusionLocations objExclusionLocations)
		{
			foreach(ExclusionLocation objExclusionLocation in objExclusionLocations)
			{
				if(objExclusionLocation.ExclusionLocationID == null)
					objExclusionLocation.ExclusionLocationID = Guid.NewGuid().ToString();
				Run(delegate { _DBManager.Insert(objExclusionLocation); return 0; });
			}
		}

		public void DeleteExclusionLocations(ExclusionLocations objExclusionLocations)
		{
			foreach(ExclusionLocation objExclusionLocation in objExclusionLocations)
			{
				if(objExclusionLocation.ExclusionLocationID != null)
					Run(delegate { return _DBManager.Delete(objExclusionLocation); });
				else
					Run(delegate { return _DBManager.Execute("DELETE FROM EXCLUSIONLOCATION WHERE PATH = @p0 AND ARCHIVALJOBID = @p1",
						objExclusionLocation.Path, objExclusionLocation.ArchivalJobID); });
			}
		}

		/// <summary>
		/// The job's exclusion location with this path; null when there is none.
		/// </summary>
		public ExclusionLocation GetExclusionLocationByPath(string sPath, string sArchivalJobID)
		{
			foreach(ExclusionLocation objLocation in GetExclusionLocations(sArchivalJobID))
			{
				if(PathRules.IsSame(objLocation.Path, sPath))
					return objLocation;
			}
			return null;
		}

		/// <summary>
		/// The job's exclusion location that the path is, or lies below; null when none.
		/// </summary>
		public ExclusionLocation ContainsExclusionLocation(string sPath, string sArchivalJobID)
		{
			foreach(ExclusionLocation objLocation in GetExclusionLocations(sArchivalJobID))
			{
				if(PathRules.IsUnder(sPath, objLocation.Path))
					return objLocation;
			}
			return null;
		}

		#endregion

		#region Filters

		/// <summary>
		/// The file types the job archives.
		/// </summary>
		public Filter[] GetFilters(string sArchivalJobID)
		{
			return Run(delegate { return _DBManager.Select<Filter>("ARCHIVALJOBID = @p0", "FILTERNAME", sArchivalJobID); });
		}

		public void AddFilters(Filters objFilters)
		{
			foreach(Filter objFilter in objFilters)
			{
				if(objFilter.FilterID == null)
					objFilter.FilterID = Guid.NewGuid().ToString();
				Run(delegate { _DBManager.Insert(objFilter); return 0; });
			}
		}

		/// <summary>
		/// Removes each filter by its ID, or, when it has none, the job's filters of its name.
		/// </summary>
		public void DeleteFilters(Filters objFilters)
		{
			foreach(Filter objFilter in objFilters)
			{
				if(objFilter.FilterID != null)
					Run(delegate { return _DBManager.Delete(objFilter); });
				else
					Run(delegate { return _DBManager.Execute("DELETE FROM FILTER WHERE FILTERNAME = @p0 AND ARCHIVALJOBID = @p1",
						objFilter.FilterName, objFilter.ArchivalJobID); });
			}
		}

		#endregion

		#region Media

		/// <summary>
		/// The destination media with this ID; null when there is none.
		/// </summary>
		public ArchivalMedia GetArchivalMedia(string sArchivalMediaID)
		{
			ArchivalMedia[] arrMedia = Run(delegate { return _DBManager.Select<ArchivalMedia>("ARCHIVALMEDIAID = @p0", null, sArchivalMediaID); });
			return arrMedia.Length > 0 ? arrMedia[0] : null;
		}

		public void AddArchivalMedia(ArchivalMedia objArchivalMedia)
		{
			Run(delegate { _DBManager.Insert(objArchivalMedia); return 0; });
		}

		#endregion

		#region Recurrence patterns

		/// <summary>
		/// The full recurrence pattern with this ID; null when there is none.
		/// </summary>
		public FullRecurrencePattern GetRecurrencePattern(string sFullRecurrencePatternID)
		{
			FullRecurrencePattern[] arrPatterns = Run(delegate { return _DBManager.Select<FullRecurrencePattern>("FULLRECURRENCEPATTERNID = @p0", null, sFullRecurrencePatternID); });
			return arrPatterns.Length > 0 ? arrPatterns[0] : null;
		}

		/// <summary>
		/// Saves a new pattern; its Misc1 keeps the time it was saved (UTC, round-trip form), from
		/// which the Scheduler counts before the job's first full run.
		/// </summary>
		public void AddRecurrencePattern(FullRecurrencePattern objFullRecurrencePattern)
		{
			objFullRecurrencePattern.Misc1 = DateTime.UtcNow.ToString("o");
			Run(delegate { _DBManager.Insert(objFullRecurrencePattern); return 0; });
		}

		public void UpdateRecurrencePattern(FullRecurrencePattern objFullRecurrencePattern)
		{
			objFullRecurrencePattern.Misc1 = DateTime.UtcNow.ToString("o");
			Run(delegate { return _DBManager.Update(objFullRecurrencePattern); });
		}

		/// <summary>
		/// The incremental recurrence pattern with this ID; null when there is none.
		/// </summary>
		public IncrementalRecurrencePattern GetIncrementalRecurrencePattern(string sIncrementalRecurrencePatternID)
		{
			IncrementalRecurrencePattern[] arrPatterns = Run(delegate { return _DBManager.Select<IncrementalRecurrencePattern>("INCREMENTALRECURRENCEPATTERNID = @p0", null, sIncrementalRecurrencePatternID); });
			return arrPatterns.Length > 0 ? arrPatterns[0] : null;
		}

		public void AddIncrementalRecurrencePattern(IncrementalRecurrencePattern objIncrementalRecurrencePattern)
		{
			Run(delegate { _DBManager.Insert(objIncrementalRecurrencePattern); return 0; });
		}

		public void UpdateIncrementalRecurrencePattern(IncrementalRecurrencePattern objIncrementalRecurrencePattern)
		{
			Run(delegate { return _DBManager.Update(objIncrementalRecurrencePattern); });
		}

		#endregion

		#region Application configuration

		/// <summary>
		/// The application configuration; null when none was stored yet.
		/// </summary>
		public ApplicationConfiguration GetApplicationConfiguration()
		{
			ApplicationConfiguration[] arrConfigurations = Run(delegate { return _DBManager.Select<ApplicationConfiguration>(null, null); });
			return arrConfigurations.Length > 0 ? arrConfigurations[0] : null;
		}

		public void AddApplicationConfiguration(ApplicationConfiguration objApplicationConfiguration)
		{
			Run(delegate { _DBManager.Insert(objApplicationConfiguration); return 0; });
		}

		public void UpdateApplicationConfiguration(ApplicationConfiguration objApplicationConfiguration)
		{
			Run(delegate { return _DBManager.Update(objApplicationConfiguration); });
		}

		#endregion

		#region Archival times

		/// <summary>
		/// When the job's last full run wrote its archive (UTC); DateTime.MinValue when it had none.
		/// </summary>
		public DateTime GetLastFullArchivalTime(string sArchivalJobID)
		{
			return GetLastTime(sArchivalJobID, ArchivalType.Full);
		}

		/// <summary>
		/// When the job's last incremental run wrote its archive (UTC); DateTime.MinValue when it
		/// had none.
		/// </summary>
		public DateTime GetLastIncrementalArchivalTime(string sArchivalJobID)
		{
			return GetLastTime(sArchivalJobID, ArchivalType.Incremental);
		}

		/// <summary>
		/// When the job's last run of either kind wrote its archive (UTC); DateTime.MinValue when it
		/// had none.
		/// </summary>
		public DateTime GetLastArchivalTime(string sArchivalJobID)
		{
			return GetLastTime(sArchivalJobID, ArchivalType.None);
		}

		private DateTime GetLastTime(string sArchivalJobID, ArchivalType enType)
		{
			ArchivalJobHistory[] arrHistory = enType == ArchivalType.None
				? Run(delegate { return _DBManager.Select<ArchivalJobHistory>("ARCHIVALJOBID = @p0", "ARCHIVALSETWRITETIME DESC", sArchivalJobID); })
				: Run(delegate { return _DBManager.Select<ArchivalJobHistory>("ARCHIVALJOBID = @p0 AND ARCHIVALOPERATIONTYPE = @p1", "ARCHIVALSETWRITETIME DESC", sArchivalJobID, enType); });
			return arrHistory.Length > 0 ? DateTime.SpecifyKind(arrHistory[0].ArchivalSetWriteTime, DateTimeKind.Utc) : DateTime.MinValue;
		}

		/// <summary>
		/// Records a run of the job.
		/// </summary>
		internal void AddArchivalJobHistory(ArchivalJobHistory objHistory)
		{
			Run(delegate { _DBManager.Insert(objHistory); return 0; });
		}

		#endregion

		private static ArchivalJob Copy(ArchivalJob objJob)
		{
			ArchivalJob objCopy = new ArchivalJob();
			objCopy.SetData(objJob.GetData());
			return objCopy;
		}

		private delegate T Work<T>();

		/// <summary>
		/// Database failures reach the screens as ArchivalJobManagerException.
		/// </summary>
		private static T Run<T>(Work<T> work)
		{
			try
			{
				return work();
			}
			catch(ArchivalJobManagerException)
			{
				throw;
			}
			catch(Exception ex)
			{
				throw new ArchivalJobManagerException("The archival settings could not be read or written.", ex);
			}
		}
	}
}
