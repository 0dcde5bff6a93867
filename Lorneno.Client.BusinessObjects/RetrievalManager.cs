using System;
using System.Collections;
using System.IO;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.Base.WebServiceProxy;
using Lorneno.Differential;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Where a retrieval stands.
	/// </summary>
	public enum RetrievalState
	{
		NotRetrieving = 0,
		Retrieving,
		Completed
	}

	/// <summary>
	/// A retrieval: on a thread of its own it brings the files given back from the server to their
	/// ClientLocation. A file's last version is rebuilt from its last Full version (decrypted and
	/// decompressed, NormalArbussingManager.Restore) and the Delta versions after it (003's
	/// DecodeFile); it is then marked backed up in the list and its copy kept in the reference
	/// pool, so that its next change goes up as a delta. A file the server does not hold any more
	/// is listed by GetServerDeletedFiles; with bOverwrite false a file that exists here is left
	/// alone and listed by FutureOverwritableFiles.
	/// </summary>
	public class RetrievalManager : IDisposable
	{
		public static event RetrieveHandler OnBeginRetrieve;
		public static event RetrieveHandler OnRetrieveProgress;
		public static event RetrieveHandler OnEndRetrieve;
		public static event StaticEventHandler OnCompleteRetrieval;
		public static event StaticEventHandler OnCancelRetrieval;
		public static event StaticEventHandler OnStop;

		public event ErrorHandler OnError;

		private RetrievalState _enState = RetrievalState.NotRetrieving;
		private readonly Stack _stkErrors = new Stack();
		private readonly Stack _stkWarnings = new Stack();
		private readonly LornenoFilesEx _objServerDeletedFiles = new LornenoFilesEx();
		private readonly LornenoFilesEx _objFutureOverwritableFiles = new LornenoFilesEx();
		private int _nTotalFiles;
		private long _lTotalData;
		private int _nRetrievedFiles;
		private long _lRetrievedData;
		private volatile bool _bDisposed;

		public RetrievalState RetrievalOperationState
		{
			get { return _enState; }
			set { _enState = value; }
		}

		public LornenoFilesEx FutureOverwritableFiles
		{
			get { return _objFutureOverwritableFiles; }
		}

		/// <summary>
		/// Retrieves the files; bOverwrite lets a retrieved file replace the one at its place.
		/// </summary>
		public void RetrieveNow(LornenoFilesEx objFiles, bool bOverwrite)
		{
			_enState = RetrievalState.Retrieving;
			WebCallManager.RunInBackground(delegate() { Run(objFiles, bOverwrite); });
		}

		private void Run(LornenoFilesEx objFiles, bool bOverwrite)
		{
			try
			{
				ArrayList objToRetrieve = new ArrayList();
				foreach (LornenoFile objFile in objFiles)
				{
					objToRetrieve.Add(objFile);
					_nTotalFiles++;
					_lTotalData += objFile.Size;
				}
				LornenoListManager objList = LornenoListManager.CreateLornenoListManager();
				ConfigurationManager objConfig = ConfigurationManager.CreateConfiguration();
				int nChunkSize = objConfig.GetArbussingConfiguration().ArbussingChunkSize;
				ArbusWorld objService = WebCallManager.CreateBackupService();
				string sMemberID = WebCallManager.GetMemberID();

				foreach (LornenoFile objFile in objToRetrieve)
				{
					if (_bDisposed)
					{
						Raise(OnCancelRetrieval);
						return;
					}
					Raise(OnBeginRetrieve, objFile);
					try
					{
						Retrieve(objService, sMemberID, objFile, bOverwrite, nChunkSize, objList, objConfig);
					}
					catch (WebAccessException ex)
					{
						_stkErrors.Push(new Error(objFile.ClientLocation, ex.Message, ex));
						Raise(OnStop);
						return;
					}
					catch (InvalidSoapHeaderException ex)
					{
						_stkErrors.Push(new Error(objFile.ClientLocation, ex.Message, ex));
						Raise(OnStop);
						return;
					}
					catch (Exception ex)
					{
						_stkErrors.Push(new Error(objFile.ClientLocation, ex.Message, ex));
					}
					Raise(OnEndRetrieve, objFile);
				}
				Raise(OnCompleteRetrieval);
			}
			catch (Exception ex)
			{
				ErrorHandler objHandler = OnError;
				if (objHandler != null)
					objHandler(ex);
				Raise(OnStop);
			}
		}

		private void Retrieve(ArbusWorld objService, string sMemberID, LornenoFile objFile, bool bOverwrite, int nChunkSize,
			LornenoListManager objList, ConfigurationManager objConfig)
		{
			ServerFile objServerFile = WebCallManager.Call(() => objService.GetServerFile(sMemberID, objFile.LornenoFileID));
			if (objServerFile == null || objServerFile.Versions == null || objServerFile.Versions.Length == 0)
			{
				_objServerDeletedFiles.Add(objFile);
				return;
			}
			if (!bOverwrite && File.Exists(objFile.ClientLocation))
			{
				_objFutureOverwritableFiles.Add(objFile);
				return;
			}

			string sTemp = Path.Combine(Helper.GetApplicationTempDirectory(), Guid.NewGuid().ToString("N"));
			string sRebuilt = sTemp + ".file";
			try
			{
				int nFull = objServerFile.Versions.Length - 1;
				while (nFull > 0 && objServerFile.Versions[nFull].Kind != "Full")
					nFull--;
				Download(objService, sMemberID, objFile, objServerFile.Versions[nFull], sTemp, nChunkSize);
				NormalArbussingManager.Restore(sTemp, sRebuilt);
				for (int i = nFull + 1; i < objServerFile.Versions.Length; i++)
				{
					Download(objService, sMemberID, objFile, objServerFile.Versions[i], sTemp, nChunkSize);
					string sNext = sRebuilt + ".next";
					new DifferentialManager().DecodeFile(sRebuilt, sTemp, sNext);
					File.Delete(sRebuilt);
					File.Move(sNext, sRebuilt);
				}

				string sFolder = Path.GetDirectoryName(objFile.ClientLocation);
				if (sFolder.Length != 0)
					Directory.CreateDirectory(sFolder);
				if (File.Exists(objFile.ClientLocation))
				{
					File.SetAttributes(objFile.ClientLocation, FileAttributes.Normal);
					File.Delete(objFile.ClientLocation);
				}
				File.Move(sRebuilt, objFile.ClientLocation);
				File.SetLastWriteTimeUtc(objFile.ClientLocation, objServerFile.Modified.ToUniversalTime());
			}
			finally
			{
				File.Delete(sTemp);
				File.Delete(sRebuilt);
			}

			// The file is the server's last version: its size and time are those the server keeps
			// (the time read back from the disk may have lost precision).
			objFile.Name = Path.GetFileName(objFile.ClientLocation);
			objFile.Size = new FileInfo(objFile.ClientLocation).Length;
			objFile.Modified = objServerFile.Modified.ToUniversalTime();
			objFile.FileState = LornenoFileState.ARBUSSED;
			objFile.LastArbussed = objServerFile.LastUploaded.ToUniversalTime();
			objList.UpdateAndAddLornenoFile(objFile);
			long lPoolSize = (long)objConfig.GetReferencePoolConfiguration().Size * objList.GetTotalData() / 100;
			ArbussingReferencePool.CreateArbussingReferencePool(Helper.GetReferencePoolDefaultPath(), lPoolSize)
				.AddItem(objFile.LornenoFileID, objFile.Name, objFile.ClientLocation);
			_nRetrievedFiles++;
			_lRetrievedData += objFile.Size;
		}

		private static void Download(ArbusWorld objService, string sMemberID, LornenoFile objFile, FileVersion objVersion, string sTarget, int nChunkSize)
		{
			int nCount = nChunkSize > 0 ? nChunkSize : 64 * 1024;
			using (FileStream objOutput = File.Create(sTarget))
			{
				for (long lOffset = 0; lOffset < objVersion.StoredSize; lOffset += nCount)
				{
					long lAt = lOffset;
					byte[] arrChunk = WebCallManager.Call(() => objService.DownloadChunk(sMemberID, objFile.LornenoFileID, objVersion.Number, lAt, nCount));
					objOutput.Write(arrChunk, 0, arrChunk.Length);
					Raise(OnRetrieveProgress, objFile);
				}
			}
		}

		public int GetTotalFiles()
		{
			return _nTotalFiles;
		}

		public long GetTotalData()
		{
			return _lTotalData;
		}

		public int GetRetrievedFiles()
		{
			return _nRetrievedFiles;
		}

		public long GetRetrievedData()
		{
			return _lRetrievedData;
		}

		public Stack GetErrors()
		{
			return _stkErrors;
		}

		public Stack GetWarnings()
		{
			return _stkWarnings;
		}

		/// <summary>
		/// The files the server did not hold any more.
		/// </summary>
		public LornenoFilesEx GetServerDeletedFiles()
		{
			return _objServerDeletedFiles;
		}

		/// <summary>
		/// Ends the retrieval after the file being brought back (OnCancelRetrieval).
		/// </summary>
		public void Dispose()
		{
			_bDisposed = true;
		}

		private static void Raise(StaticEventHandler objHandler)
		{
			if (objHandler != null)
				objHandler();
		}

		private static void Raise(RetrieveHandler objHandler, LornenoFile objFile)
		{
			if (objHandler != null)
				objHandler(objFile);
		}
	}
}
