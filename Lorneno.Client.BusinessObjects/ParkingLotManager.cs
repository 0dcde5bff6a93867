using System;
using System.Collections;
using System.IO;
using Lorneno.Client.Base;
using Lorneno.Client.Base.WebServiceProxy;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// The server image (the "parking lot"): reads, on a thread of its own, the member's files on the
	/// server and sorts them against the backup list into new files (on the server, not on this
	/// machine: FileState New) and modified files (here too, but the server's last version is later
	/// than this machine's last upload: FileState Modified). The first read of a member in this
	/// program reads the whole image (OnServerImageDS); later reads only the files uploaded since
	/// the last upload the previous read saw (OnServerImageDSByTimeStamp), to be merged by the caller
	/// and sorted again with ResolveParkingFiles and ResolveModifiedFiles.
	/// </summary>
	public class ParkingLotManager
	{
		public static event OnServerImageDSHandler OnServerImageDS;
		public static event OnServerImageDSHandler OnServerImageDSByTimeStamp;

		public event ErrorHandler OnError;

		// member ID -> the last upload time the previous image held
		private static readonly Hashtable _htLastUploads = new Hashtable();

		private LornenoFilesEx _objNewFiles = new LornenoFilesEx();
		private LornenoFilesEx _objModifiedFiles = new LornenoFilesEx();
		private DateTime _dtRefreshTime;

		/// <summary>
		/// Reads the server image in the background.
		/// </summary>
		public void GetServerImageDS()
		{
			WebCallManager.RunInBackground(delegate
			{
				bool bByTimeStamp;
				try
				{
					ArbusWorld objService = WebCallManager.CreateBackupService();
					string sMemberID = WebCallManager.GetMemberID();
					DateTime dtSince;
					lock (_htLastUploads)
						dtSince = _htLastUploads.ContainsKey(sMemberID) ? (DateTime)_htLastUploads[sMemberID] : DateTime.MinValue;
					bByTimeStamp = dtSince != DateTime.MinValue;
					ServerFile[] arrImage = WebCallManager.Call(() => objService.GetServerImage(sMemberID, dtSince));

					LornenoListManager objList = LornenoListManager.CreateLornenoListManager();
					LornenoFilesEx objNew = new LornenoFilesEx();
					LornenoFilesEx objModified = new LornenoFilesEx();
					DateTime dtLast = dtSince;
					foreach (ServerFile objServerFile in arrImage)
					{
						LornenoFile objFile = ToLornenoFile(objServerFile, objList);
						if (objFile.FileState == LornenoFileState.New)
							objNew.Add(objFile);
						else if (objFile.FileState == LornenoFileState.Modified)
							objModified.Add(objFile);
						if (objServerFile.LastUploaded > dtLast)
							dtLast = objServerFile.LastUploaded;
					}
					lock (_htLastUploads)
						_htLastUploads[sMemberID] = dtLast;
					_objNewFiles = objNew;
					_objModifiedFiles = objModified;
					_dtRefreshTime = DateTime.Now;
				}
				catch (Exception ex)
				{
					ErrorHandler objHandler = OnError;
					if (objHandler != null)
						objHandler(ex);
					return;
				}
				OnServerImageDSHandler objImageHandler = bByTimeStamp ? OnServerImageDSByTimeStamp : OnServerImageDS;
				if (objImageHandler != null)
					objImageHandler(_dtRefreshTime.ToString());
			});
		}

		/// <summary>
		/// The file as the server holds it, its FileState New when it is not on this machine,
		/// Modified when the server's last version came after this machine's last upload of it,
		/// else None.
		/// </summary>
		private static LornenoFile ToLornenoFile(ServerFile objServerFile, LornenoListManager objList)
		{
			LornenoFile objLocal = objList.GetLornenoFile(objServerFile.FileID);
			LornenoFile objFile = new LornenoFile();
			objFile.LornenoFileID = objServerFile.FileID;
			objFile.ClientLocation = objLocal != null ? objLocal.ClientLocation : objServerFile.ClientLocation;
			objFile.Name = objServerFile.Name;
			objFile.Keywords = objServerFile.Keywords;
			objFile.Description = objServerFile.Description;
			objFile.Reserved0 = objLocal != null ? objLocal.Reserved0 : objServerFile.Reserved0;
			objFile.Size = objServerFile.Size;
			objFile.Modified = objServerFile.Modified;
			objFile.LastArbussed = objServerFile.LastUploaded.ToUniversalTime();
			if (objLocal == null || !File.Exists(objLocal.ClientLocation))
				objFile.FileState = LornenoFileState.New;
			else if ((objFile.LastArbussed - objLocal.LastArbussed.ToUniversalTime()).TotalSeconds > 1)
				objFile.FileState = LornenoFileState.Modified;
			else
				objFile.FileState = LornenoFileState.None;
			return objFile;
		}

		public LornenoFilesEx GetNewFiles()
		{
			return _objNewFiles;
		}

		public LornenoFilesEx GetModifiedFiles()
		{
			return _objModifiedFiles;
		}

		/// <summary>
		/// When the image was read (this machine's time).
		/// </summary>
		public DateTime GetParkingRefreshTime()
		{
			return _dtRefreshTime;
		}

		/// <summary>
		/// Keeps, of the files given, those still not on this machine as the new files.
		/// </summary>
		public void ResolveParkingFiles(LornenoFilesEx objFiles)
		{
			_objNewFiles = Resolve(objFiles, LornenoFileState.New);
		}

		/// <summary>
		/// Keeps, of the files given, those whose server version is still later than this machine's
		/// as the modified files.
		/// </summary>
		public void ResolveModifiedFiles(LornenoFilesEx objFiles)
		{
			_objModifiedFiles = Resolve(objFiles, LornenoFileState.Modified);
		}

		private static LornenoFilesEx Resolve(LornenoFilesEx objFiles, LornenoFileState enState)
		{
			LornenoFilesEx objKept = new LornenoFilesEx();
			if (objFiles == null)
				return objKept;
			LornenoListManager objList = LornenoListManager.CreateLornenoListManager();
			foreach (LornenoFile objFile in objFiles)
			{
				LornenoFile objLocal = objList.GetLornenoFile(objFile.LornenoFileID);
				bool bKeep = enState == LornenoFileState.New
					? objLocal == null || !File.Exists(objLocal.ClientLocation)
					: objLocal != null && File.Exists(objLocal.ClientLocation)
						&& (objFile.LastArbussed.ToUniversalTime() - objLocal.LastArbussed.ToUniversalTime()).TotalSeconds > 1;
				if (bKeep)
					objKept.Add(objFile);
			}
			return objKept;
		}
	}
}
