using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using DiscBurning;
using Lorneno.Common;
using Lorneno.Utility.Compression;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.PersonalArchivalEngine.Base;

namespace Lorneno.Client.PersonalArchivalEngine.BusinessObjects
{
	/// <summary>
	/// Runs the default archival job and restores what it archived. A full run takes every file
	/// the job's source locations select (all the files of a deep location, those directly in a
	/// shallow one, or the file a location names), less the exclusion locations, of the job's
	/// file types (every type when it has none); an incremental run takes those of them not
	/// archived yet or changed since. The files go into one zip archive (through the compression
	/// agent's "Zip" provider, or "ZipStore" when the job asks for no compression), encrypted
	/// when the job asks for it (the archive then ends in ".enc"), written to the job's
	/// destination: a folder or network share path, or the disc of a CD/DVD writer, within the
	/// room left on the disc. Each file's ArchivalFile row, the job's history and the log are
	/// kept.
	/// </summary>
	public class ArchivalEngine
	{
		public const string CompressingProvider = "Zip";
		public const string StoringProvider = "ZipStore";
		public const string EncryptedExtension = ".enc";

		/// <summary>
		/// Bytes kept free on a disc for the archive's directory.
		/// </summary>
		private const long DirectoryReserve = 65536;

		private ArchivalJobManager _JobManager;
		private ArchivalListManager _ListManager;
		private ArchivalConfigurationManager _LogManager;

		/// <summary>
		/// Opens the archival database; the managers' Init exceptions when it cannot.
		/// </summary>
		/// <summary>
		/// The folder the archive is put together in before it is written (the agent's choice
		/// when the temporary folder's drive lacks room); the temporary folder when null.
		/// </summary>
		public string StagingFolder;

		public ArchivalEngine()
		{
			_JobManager = new ArchivalJobManager();
			_ListManager = ArchivalListManager.CreateArchivalListManager();
			_LogManager = new ArchivalConfigurationManager();
		}

		#region Archive

		/// <summary>
		/// Runs the default job, full or incremental. bOverwriteMedia erases a rewritable disc
		/// first (the choice of the overwrite confirmation); else the archive is added beside the
		/// disc's earlier ones. Returns the run's history record (its set name, the archive's path
		/// and write time), or null when the run found nothing to archive. Files that did not fit
		/// on the disc stay UnArchived.
		/// </summary>
		public ArchivalJobHistory Archive(ArchivalType enType, bool bOverwriteMedia)
		{
			ArchivalJob objJob = _JobManager.GetArchivalJob();
			if(objJob == null)
				throw new ArchivalJobManagerException("There is no archival job.");
			ArchivalMedia objMedia = objJob.ArchivalMediaID == null ? null : _JobManager.GetArchivalMedia(objJob.ArchivalMediaID);
			if(objMedia == null)
				throw new ArchivalJobManagerException("The archival job has no destination.");
			string sEvent = enType == ArchivalType.Incremental ? "Incremental archival" : "Full archival";
			try
			{
				ArchivalJobHistory objHistory = Archive(objJob, objMedia, enType, bOverwriteMedia);
				if(objHistory == null)
					_LogManager.AddLogEntry("Information", sEvent, "No file needed archiving.");
				return objHistory;
			}
			catch(Exception ex)
			{
				_LogManager.AddLogEntry("Error", sEvent, ex.Message);
				throw;
			}
		}

		private ArchivalJobHistory Archive(ArchivalJob objJob, ArchivalMedia objMedia, ArchivalType enType, bool bOverwriteMedia)
		{
			Hashtable htRows = new Hashtable();
			foreach(ArchivalFile objRow in _ListManager.GetAllArchivalFiles())
			{
				if(objRow.ArchivalJobID == objJob.ArchivalJobID)
					htRows[PathRules.Key(objRow.ClientLocation)] = objRow;
			}
			// The files to archive: path -> ID, the rows they get, and the IDs of those changed since
			// they were archived last.
			Hashtable htFiles = new Hashtable();
			ArchivalFiles objRows = new ArchivalFiles();
			Hashtable htChanged = new Hashtable();
			foreach(string sPath in SelectFiles(objJob.ArchivalJobID))
			{
				ArchivalFile objRow = (ArchivalFile)htRows[PathRules.Key(sPath)];
				FileInfo objInfo = new FileInfo(sPath);
				bool bChanged = objRow == null || objRow.FileState != ArchivalFileState.Archived
					|| objRow.FileSize != objInfo.Length || objRow.Modified != UptoSeconds(objInfo.LastWriteTime);
				if(enType == ArchivalType.Incremental && !bChanged)
					continue;
				if(objRow == null)
				{
					objRow = new ArchivalFile();
					objRow.ArchivalFileID = Guid.NewGuid().ToString();
					objRow.ArchivalJobID = objJob.ArchivalJobID;
					objRow.ContentType = ArchivalEntityType.File;
					objRow.FileState = ArchivalFileState.UnArchived;
				}
				objRow.Name = objInfo.Name;
				objRow.ClientLocation = sPath;
				objRow.FileSize = objInfo.Length;
				objRow.Created = UptoSeconds(objInfo.CreationTime);
				objRow.Modified = UptoSeconds(objInfo.LastWriteTime);
				objRow.Accessed = UptoSeconds(objInfo.LastAccessTime);
				htFiles[sPath] = objRow.ArchivalFileID;
				objRows.Add(objRow);
				if(bChanged)
					htChanged[objRow.ArchivalFileID] = objRow;
			}
			if(htFiles.Count == 0)
				return null;

			DateTime dtWrite = DateTime.UtcNow;
			string sSetName = (enType == ArchivalType.Incremental ? "Incremental_" : "Full_") + dtWrite.ToLocalTime().ToString("yyyyMMdd_HHmmss");
			string sProvider = objJob.IsCompressionRequired ? CompressingProvider : StoringProvider;
			string sStaging = Path.Combine(StagingFolder == null ? Helper.GetApplicationTempDirectory() : StagingFolder, Guid.NewGuid().ToString());
			Directory.CreateDirectory(sStaging);
			try
			{
				DiscWriter objWriter = null;
				long lRoom = long.MaxValue;
				if(objMedia.ArchivalMediaType == MediaType.CD || objMedia.ArchivalMediaType == MediaType.DVD)
				{
					objWriter = MediaManager.GetWriter(objMedia);
					if(bOverwriteMedia)
						objWriter.Erase();
					lRoom = objWriter.Capacity - objWriter.UsedSpace - DirectoryReserve - 128L * htFiles.Count;
				}

				string sArchive = Path.Combine(sStaging, sSetName + ".zip");
				ICompressionArchive objZip = CompressionAgent.GetArchiveProvider(sProvider);
				objZip.IsSyncEvents = true;
				objZip.CreateArchive(sArchive, lRoom);
				Hashtable htNotArchived = objZip.CompressFiles(htFiles);
				objZip.CloseArchive();
				Hashtable htCompressedSizes = GetCompressedSizes(sArchive);
				if(objJob.IsEncryptionRequired)
				{
					Crypt(sArchive, sArchive + EncryptedExtension, true);
					File.Delete(sArchive);
					sArchive += EncryptedExtension;
				}

				string sLocation;
				if(objWriter != null)
				{
					objWriter.Burn(new string[] { sArchive });
					sLocation = Path.Combine(objWriter.DiscFolder, Path.GetFileName(sArchive));
				}
				else
				{
					Directory.CreateDirectory(objMedia.MediaPath);
					sLocation = Path.Combine(objMedia.MediaPath, Path.GetFileName(sArchive));
					File.Copy(sArchive, sLocation, true);
				}

				int iArchived = 0;
				foreach(ArchivalFile objRow in objRows)
				{
					if(htNotArchived.ContainsKey(objRow.ClientLocation))
					{
						// A changed file that could not be archived is still to be archived.
						if(htChanged.ContainsKey(objRow.ArchivalFileID))
							objRow.FileState = ArchivalFileState.UnArchived;
						continue;
					}
					objRow.FileState = ArchivalFileState.Archived;
					objRow.CompressedSize = htCompressedSizes.ContainsKey(objRow.ArchivalFileID) ? (long)htCompressedSizes[objRow.ArchivalFileID] : 0;
					objRow.CompressionVersion = sProvider;
					objRow.LastArchivedLocation = sLocation;
					objRow.ArchivalSetWriteTime = dtWrite;
					if(enType != ArchivalType.Incremental)
						objRow.FullArchivalSetWriteTime = dtWrite;
					iArchived++;
				}
				_ListManager.UpdateArchivalFiles(objRows);

				ArchivalJobHistory objHistory = new ArchivalJobHistory();
				objHistory.ArchivalJobID = objJob.ArchivalJobID;
				objHistory.ArchivalSetWriteTime = dtWrite;
				objHistory.ArchivalLocation = sLocation;
				objHistory.ArchivalOperationType = enType == ArchivalType.Incremental ? ArchivalType.Incremental : ArchivalType.Full;
				objHistory.ArchivalSetName = sSetName;
				objHistory.ArchivalMediaID = objMedia.ArchivalMediaID;
				_JobManager.AddArchivalJobHistory(objHistory);
				_LogManager.AddLogEntry("Information", objHistory.ArchivalOperationType == ArchivalType.Full ? "Full archival" : "Incremental archival",
					iArchived + " file(s) archived to " + sLocation + (htNotArchived.Count > 0 ? "; " + htNotArchived.Count + " file(s) could not be archived." : "."));
				return objHistory;
			}
			finally
			{
				Directory.Delete(sStaging, true);
			}
		}

		/// <summary>
		/// The files the job's locations, exclusions and file types select.
		/// </summary>
		public ArrayList SelectFiles(string sArchivalJobID)
		{
			Location[] arrSources = _JobManager.GetSourceLocations(sArchivalJobID);
			if(arrSources.Length == 0)
				throw new SourceLocationNotFoundException();
			ArrayList arrExcluded = new ArrayList();
			foreach(Location objExclusion in _JobManager.GetExclusionLocations(sArchivalJobID))
				arrExcluded.Add(objExclusion.Path);
			Lorneno.Client.Base.Filter[] arrFilters = _JobManager.GetFilters(sArchivalJobID);
			string[] arrTypes = null;
			if(arrFilters.Length > 0)
			{
				arrTypes = new string[arrFilters.Length];
				for(int i = 0; i < arrFilters.Length; i++)
					arrTypes[i] = arrFilters[i].FilterName;
			}

			ArrayList arrFiles = new ArrayList();
			Hashtable htSeen = new Hashtable();
			foreach(Location objSource in arrSources)
			{
				string[] arrCandidates;
				if(File.Exists(objSource.Path))
					arrCandidates = new string[] { objSource.Path };
				else if(Directory.Exists(objSource.Path))
					arrCandidates = Directory.GetFiles(objSource.Path, "*", objSource.IncludeSubDirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
				else
					continue;
				foreach(string sFile in arrCandidates)
				{
					string sKey = PathRules.Key(sFile);
					if(htSeen.ContainsKey(sKey) || PathRules.IsExcluded(sFile, (string[])arrExcluded.ToArray(typeof(string)))
						|| !PathRules.MatchesFilters(sFile, arrTypes))
						continue;
					htSeen[sKey] = sFile;
					arrFiles.Add(sFile);
				}
			}
			return arrFiles;
		}

		/// <summary>
		/// The compressed size of each entry of the archive, by entry name (the file's ID).
		/// </summary>
		private static Hashtable GetCompressedSizes(string sArchive)
		{
			Hashtable htSizes = new Hashtable();
			using(ZipArchive objArchive = new ZipArchive(File.OpenRead(sArchive), ZipArchiveMode.Read))
			{
				foreach(ZipArchiveEntry objEntry in objArchive.Entries)
					htSizes[objEntry.FullName] = objEntry.CompressedLength;
			}
			return htSizes;
		}

		#endregion

		#region Restore

		/// <summary>
		/// Extracts the files from the archives their rows name (LastArchivedLocation): back to
		/// their place when sTargetFolder is null, else into that folder under their names. An
		/// existing file is overwritten and a restored file gets its archived write time. Files
		/// whose archive cannot be reached (a disc not in its writer) are left; returns how many
		/// were restored.
		/// </summary>
		public int Restore(ArchivalFile[] arrFiles, string sTargetFolder)
		{
			Hashtable htByArchive = new Hashtable();
			foreach(ArchivalFile objFile in arrFiles)
			{
				if(objFile.LastArchivedLocation == null)
					continue;
				if(htByArchive[objFile.LastArchivedLocation] == null)
					htByArchive[objFile.LastArchivedLocation] = new ArrayList();
				((ArrayList)htByArchive[objFile.LastArchivedLocation]).Add(objFile);
			}

			int iRestored = 0;
			string sStaging = Path.Combine(Helper.GetApplicationTempDirectory(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(sStaging);
			try
			{
				foreach(string sArchive in htByArchive.Keys)
				{
					if(!File.Exists(sArchive))
						continue;
					string sZip = sArchive;
					if(sArchive.EndsWith(EncryptedExtension))
					{
						sZip = Path.Combine(sStaging, Path.GetFileNameWithoutExtension(sArchive));
						Crypt(sArchive, sZip, false);
					}
					Hashtable htIDs = new Hashtable();
					foreach(ArchivalFile objFile in (ArrayList)htByArchive[sArchive])
						htIDs[objFile.ArchivalFileID] = null;
					string sExtracted = Path.Combine(sStaging, Guid.NewGuid().ToString());
					Directory.CreateDirectory(sExtracted);
					ICompressionArchive objZip = CompressionAgent.GetArchiveProvider(CompressingProvider);
					objZip.IsSyncEvents = true;
					objZip.DeCompressSelectedFiles(sZip, sExtracted, htIDs);
					foreach(ArchivalFile objFile in (ArrayList)htByArchive[sArchive])
					{
						string sSource = Path.Combine(sExtracted, objFile.ArchivalFileID);
						if(!File.Exists(sSource))
							continue;
						string sDestination = sTargetFolder == null ? objFile.ClientLocation
							: Path.Combine(sTargetFolder, Path.GetFileName(objFile.ClientLocation));
						Directory.CreateDirectory(Path.GetDirectoryName(sDestination));
						File.Copy(sSource, sDestination, true);
						File.SetLastWriteTime(sDestination, objFile.Modified);
						iRestored++;
					}
				}
			}
			finally
			{
				Directory.Delete(sStaging, true);
			}
			_LogManager.AddLogEntry("Information", "Restore", iRestored + " of " + arrFiles.Length + " file(s) restored"
				+ (sTargetFolder == null ? " to their places." : " to " + sTargetFolder + "."));
			return iRestored;
		}

		#endregion

		/// <summary>
		/// Encrypts or decrypts a file (Rijndael with the product's own key).
		/// </summary>
		private static void Crypt(string sSource, string sDestination, bool bEncrypt)
		{
			CryptoSettings objSettings = new CryptoSettingsGenerator().GetGeneralCryptoSettings();
			using(RijndaelManaged objRijndael = new RijndaelManaged())
			using(ICryptoTransform objTransform = bEncrypt ? objRijndael.CreateEncryptor(objSettings.Key, objSettings.IV) : objRijndael.CreateDecryptor(objSettings.Key, objSettings.IV))
			using(FileStream objInput = File.OpenRead(sSource))
			using(FileStream objOutput = File.Create(sDestination))
			using(CryptoStream objCrypto = new CryptoStream(objOutput, objTransform, CryptoStreamMode.Write))
			{
				objInput.CopyTo(objCrypto);
			}
		}

		private static DateTime UptoSeconds(DateTime dtTime)
		{
			return new DateTime(dtTime.Year, dtTime.Month, dtTime.Day, dtTime.Hour, dtTime.Minute, dtTime.Second);
		}
	}
}
