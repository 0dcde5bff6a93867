using System;
using System.ComponentModel;
using System.IO;
using Lorneno.Common;
using Lorneno.Client.Log;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// The archival list: the index of the files the archival job takes, one ArchivalFile row
	/// each in the archival database, with its state (UnArchived until a run archives it, then
	/// Archived; UnArchived again or IsDirty when it changes or goes), and the recycle list of the
	/// archived files deleted from this machine. OnDataChange reports the totals after a change.
	/// </summary>
	public class ArchivalListManager : IDisposable
	{
		/// <summary>
		/// The totals of the list after each change: all archivable data, archived data,
		/// unarchived data, modified data and the number of archivable files.
		/// </summary>
		public static event OnDataChangeHandler OnDataChange;

		private static ArchivalListManager _Instance;
		private static object _SyncRoot = new object();

		private DBManager _DBManager;

		private ArchivalListManager(DBManager objDBManager)
		{
			_DBManager = objDBManager;
		}

		/// <summary>
		/// The list manager of this process; ArchivalListMgrInitException when the archival
		/// database cannot be opened.
		/// </summary>
		public static ArchivalListManager CreateArchivalListManager()
		{
			lock(_SyncRoot)
			{
				if(_Instance == null)
				{
					try
					{
						_Instance = new ArchivalListManager(DBManager.CreateInstance(DBManager.GetPAEConnectionString()));
					}
					catch(Exception ex)
					{
						throw new ArchivalListMgrInitException("The archival database could not be opened.", ex);
					}
				}
				return _Instance;
			}
		}

		/// <summary>
		/// Lets the list go; the next CreateArchivalListManager opens it again.
		/// </summary>
		public void Dispose()
		{
			lock(_SyncRoot)
			{
				if(_Instance == this)
					_Instance = null;
			}
		}

		#region Reading

		public ArchivalFile GetArchiveFile(string sArchivalFileID)
		{
			ArchivalFile[] arrFiles = Run(delegate { return _DBManager.Select<ArchivalFile>("ARCHIVALFILEID = @p0", null, sArchivalFileID); });
			return arrFiles.Length > 0 ? arrFiles[0] : null;
		}

		public ArchivalFiles GetAllArchivalFiles()
		{
			return ToArchivalFiles(Run(delegate { return _DBManager.Select<ArchivalFile>(null, "CLIENTLOCATION"); }));
		}

		/// <summary>
		/// The bytes of the files in the state; Valid takes every file a run can archive (all but
		/// the deleted and the stale ones).
		/// </summary>
		public long GetArchivalFilesData(ArchivalFileState enState)
		{
			return Convert.ToInt64(Aggregate("COALESCE(SUM(FILESIZE), 0)", enState));
		}

		/// <summary>
		/// The number of files in the state, Valid as for GetArchivalFilesData.
		/// </summary>
		public long GetArchivableFilesCount(ArchivalFileState enState)
		{
			return Convert.ToInt64(Aggregate("COUNT(*)", enState));
		}

		private object Aggregate(string sFunction, ArchivalFileState enState)
		{
			string sQuery = "SELECT " + sFunction + " FROM ARCHIVALFILE WHERE ";
			object[] arrValues = enState == ArchivalFileState.Valid
				? new object[] { ArchivalFileState.Deleted, ArchivalFileState.IsDirty }
				: new object[] { enState };
			sQuery += enState == ArchivalFileState.Valid ? "FILESTATE NOT IN (@p0, @p1)" : "FILESTATE = @p0";
			return Run(delegate { return _DBManager.RunQuery(sQuery, arrValues).Rows[0][0]; });
		}

		/// <summary>
		/// The archived files that match every given criterion: under the folder, named so (the
		/// whole name, or a part of it when bExactName is false), of the file types (null for
		/// all), of a size in KB and a date (ARBUSSED is the last archival) compared as asked. The
		/// recycle list is searched too when asked.
		/// </summary>
		public ArchivalFiles Search(string sFilePath, bool bExactName, string sFileName, PAEComparisonType enDateComparison,
			PAEDateType enDateType, DateTime dtFrom, DateTime dtTill, PAEComparisonType enSizeComparison, long lMinSize, long lMaxSize,
			string[] arrFilters, bool bIncludeRecycleList)
		{
			ArchivalFiles objFound = new ArchivalFiles();
			foreach(ArchivalFile objFile in GetAllArchivalFiles())
			{
				if(Matches(objFile, sFilePath, bExactName, sFileName, enDateComparison, enDateType, dtFrom, dtTill, enSizeComparison, lMinSize, lMaxSize, arrFilters))
					objFound.Add(objFile);
			}
			if(bIncludeRecycleList)
			{
				foreach(RecycleArchivalFile objRecycled in Run(delegate { return _DBManager.Select<RecycleArchivalFile>(null, null); }))
				{
					ArchivalFile objFile = new ArchivalFile();
					objFile.SetData(objRecycled.GetData());
					objFile.ArchivalFileID = objRecycled.RecycleArchivalFileID;
					if(objFound[objFile.ArchivalFileID] == null
						&& Matches(objFile, sFilePath, bExactName, sFileName, enDateComparison, enDateType, dtFrom, dtTill, enSizeComparison, lMinSize, lMaxSize, arrFilters))
						objFound.Add(objFile);
				}
			}
			return objFound;
		}

		private static bool Matches(ArchivalFile objFile, string sFilePath, bool bExactName, string sFileName, PAEComparisonType enDateComparison,
			PAEDateType enDateType, DateTime dtFrom, DateTime dtTill, PAEComparisonType enSizeComparison, long lMinSize, long lMaxSize, string[] arrFilters)
		{
			string sName = Path.GetFileName(objFile.ClientLocation);
			if(sFilePath != null && sFilePath != string.Empty && !PathRules.IsUnder(Path.GetDirectoryName(objFile.ClientLocation), sFilePath))
				return false;
			if(sFileName != null && sFileName != string.Empty
				&& (bExactName ? string.Compare(sName, sFileName, true) != 0 : sName.ToLower().IndexOf(sFileName.ToLower()) < 0))
				return false;
			if(!PathRules.MatchesFilters(objFile.ClientLocation, arrFilters))
				return false;
			if(!Compare(enSizeComparison, objFile.FileSize / 1024, lMinSize, lMaxSize))
				return false;
			if(enDateType == PAEDateType.NONE)
				return true;
			DateTime dtDate = GetDate(objFile, enDateType);
			if(enDateComparison == PAEComparisonType.EQUALS)
				return dtDate.Date == dtFrom.Date;
			return Compare(enDateComparison, dtDate.Ticks, dtFrom.Ticks, dtTill.Ticks);
		}

		private static bool Compare(PAEComparisonType enComparison, long lValue, long lLower, long lUpper)
		{
			switch(enComparison)
			{
				case PAEComparisonType.EQUALS:
					return lValue == lLower;
				case PAEComparisonType.GREATERTHAN:
					return lValue > lLower;
				case PAEComparisonType.LESSTHAN:
					return lValue < lUpper;
				case PAEComparisonType.BETWEEN:
					return lValue >= lLower && lValue <= lUpper;
				default:
					return true;
			}
		}

		/// <summary>
		/// The file's date in local time, as the search screen's bounds are.
		/// </summary>
		private static DateTime GetDate(ArchivalFile objFile, PAEDateType enDateType)
		{
			switch(enDateType)
			{
				case PAEDateType.ARBUSSED:
					return objFile.LastArchived;
				case PAEDateType.CREATED:
					return objFile.Created;
				case PAEDateType.ACCESSED:
					return objFile.Accessed;
				default:
					return objFile.Modified;
			}
		}

		#endregion

		#region Writing

		/// <summary>
		/// Adds the files that are new to the list and writes the others over their rows.
		/// </summary>
		public void UpdateArchivalFiles(ArchivalFiles objArchivalFiles)
		{
			Run(delegate
			{
				foreach(ArchivalFile objFile in objArchivalFiles)
				{
					if(_DBManager.Update(objFile) == 0)
						_DBManager.Insert(objFile);
				}
				return 0;
			});
			RaiseDataChange();
		}

		/// <summary>
		/// Removes the file from the list; returns the rows removed (0 when it was not there).
		/// bNotify raises OnDataChange.
		/// </summary>
		public int DeleteArchivalFile(ArchivalFile objArchivalFile, bool bNotify)
		{
			int iDeleted = Run(delegate { return _DBManager.Delete(objArchivalFile); });
			if(bNotify && iDeleted > 0)
				RaiseDataChange();
			return iDeleted;
		}

		/// <summary>
		/// Checks every file of the list against the disk: a changed file is to be archived again,
		/// a missing one is stale (ArchivalFile.Invalidate). The changed rows are written.
		/// </summary>
		public void ChangeProtectionStatus()
		{
			ArchivalFiles objChanged = new ArchivalFiles();
			foreach(ArchivalFile objFile in GetAllArchivalFiles())
			{
				ArchivalFileState enOld = objFile.FileState;
				DateTime dtModified = objFile.Modified;
				if(objFile.Invalidate() && (objFile.FileState != enOld || objFile.Modified != dtModified))
					objChanged.Add(objFile);
			}
			if(objChanged.Count > 0)
				UpdateArchivalFiles(objChanged);
		}

		/// <summary>
		/// Reports the list's totals to the OnDataChange listeners; a listener that is a control
		/// hears them on its own thread.
		/// </summary>
		internal void RaiseDataChange()
		{
			OnDataChangeHandler handler = OnDataChange;
			if(handler == null)
				return;
			object[] arrArgs = new object[] { this, GetArchivalFilesData(ArchivalFileState.Valid), GetArchivalFilesData(ArchivalFileState.Archived),
				GetArchivalFilesData(ArchivalFileState.UnArchived), GetArchivalFilesData(ArchivalFileState.Modified), GetArchivableFilesCount(ArchivalFileState.Valid) };
			foreach(OnDataChangeHandler listener in handler.GetInvocationList())
			{
				ISynchronizeInvoke objTarget = listener.Target as ISynchronizeInvoke;
				if(objTarget != null && objTarget.InvokeRequired)
					objTarget.Invoke(listener, arrArgs);
				else
					listener.DynamicInvoke(arrArgs);
			}
		}

		#endregion

		private static ArchivalFiles ToArchivalFiles(ArchivalFile[] arrFiles)
		{
			ArchivalFiles objFiles = new ArchivalFiles();
			foreach(ArchivalFile objFile in arrFiles)
				objFiles.Add(objFile);
			return objFiles;
		}

		private delegate T Work<T>();

		/// <summary>
		/// Database failures reach the screens as ArchivalListManagerException.
		/// </summary>
		private static T Run<T>(Work<T> work)
		{
			try
			{
				return work();
			}
			catch(Exception ex)
			{
				throw new ArchivalListManagerException("The archival list could not be read or written.", ex);
			}
		}
	}
}
