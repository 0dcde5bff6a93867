using System;
using System.Collections;
using System.IO;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.Base.WebServiceProxy;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Whether a backup run is under way.
	/// </summary>
	public enum ArbussingState
	{
		NotArbussing = 0,
		Arbussing
	}

	/// <summary>
	/// A backup run ("Lorneno now"): on a thread of its own it sends the files of the backup list
	/// that are not backed up or changed since (or the files given) to the server, a changed file
	/// whose last upload the reference pool holds as a delta (DiffArbussingManager), any other
	/// whole (NormalArbussingManager); each sent file is marked backed up in the list and its copy
	/// kept in the reference pool. The static events tell the run's course; the totals, errors and
	/// warnings are read afterwards.
	/// </summary>
	public class ArbussingManager : IDisposable
	{
		internal const string QuotaExceeded = "QuotaExceeded";
		internal const string NotLastVersion = "NotLastVersion";

		public static event StaticEventHandler OnBeginArbussing;
		public static event LornenoHandler OnBeginLorneno;
		public static event LornenoHandler OnLornenoProgress;
		public static event LornenoHandler OnEndLorneno;
		public static event StaticEventHandler OnCompleteArbussing;
		public static event StaticEventHandler OnCancelArbussing;
		public static event StaticEventHandler OnStop;
		public static event StaticEventHandler OnSpaceExcceded;
		public static event StaticEventHandler onNoArbussableFiles;
		public static event UpSellAlertHandler OnShowUpSellAlert;

		public event ErrorHandler OnError;

		private ArbussingState _enState = ArbussingState.NotArbussing;
		private readonly Stack _stkErrors = new Stack();
		private readonly Stack _stkWarnings = new Stack();
		private int _nTotalFiles;
		private long _lTotalData;
		private int _nArbussedFiles;
		private long _lArbussedData;
		private volatile bool _bDisposed;

		public ArbussingState ArbussingOperationState
		{
			get { return _enState; }
			set { _enState = value; }
		}

		/// <summary>
		/// Backs up the files of the list that are not backed up or changed since.
		/// </summary>
		public void LornenoNow(ArbussingMgrUserInputHandler objUserInput)
		{
			LornenoNow(null, objUserInput);
		}

		/// <summary>
		/// Backs up the files given (null: those of the list not backed up or changed since).
		/// objUserInput is asked before each file whether the run goes on.
		/// </summary>
		public void LornenoNow(LornenoFilesEx objFiles, ArbussingMgrUserInputHandler objUserInput)
		{
			_enState = ArbussingState.Arbussing;
			WebCallManager.RunInBackground(delegate() { Run(objFiles, objUserInput); });
		}

		private void Run(LornenoFilesEx objFiles, ArbussingMgrUserInputHandler objUserInput)
		{
			Raise(OnBeginArbussing);
			try
			{
				LornenoListManager objList = LornenoListManager.CreateLornenoListManager();
				ArrayList objToSend = new ArrayList();
				foreach (LornenoFile objFile in objFiles != null ? objFiles : ArbussableFiles(objList))
				{
					if (File.Exists(objFile.ClientLocation))
						objToSend.Add(objFile);
					else
						_stkWarnings.Push(new Warning(objFile.ClientLocation, "The file is not on this machine any more.", null));
				}
				if (objToSend.Count == 0)
				{
					_enState = ArbussingState.NotArbussing;
					Raise(onNoArbussableFiles);
					Raise(OnCompleteArbussing);
					return;
				}
				foreach (LornenoFile objFile in objToSend)
				{
					objFile.Invalidate();
					_nTotalFiles++;
					_lTotalData += objFile.Size;
				}

				ConfigurationManager objConfig = ConfigurationManager.CreateConfiguration();
				int nChunkSize = objConfig.GetArbussingConfiguration().ArbussingChunkSize;
				long lPoolSize = (long)objConfig.GetReferencePoolConfiguration().Size * objList.GetTotalData() / 100;
				ArbussingReferencePool objPool = ArbussingReferencePool.CreateArbussingReferencePool(Helper.GetReferencePoolDefaultPath(), lPoolSize);
				ArbusWorld objService = WebCallManager.CreateBackupService();
				string sMemberID = WebCallManager.GetMemberID();

				foreach (LornenoFile objFile in objToSend)
				{
					if (_bDisposed || (objUserInput != null && !objUserInput(this, EventArgs.Empty)))
					{
						_enState = ArbussingState.NotArbussing;
						Raise(OnCancelArbussing);
						return;
					}
					Raise(OnBeginLorneno, objFile);
					try
					{
						ServerFile objSent = SendWithUpsell(objService, sMemberID, objFile, objPool, nChunkSize);
						objFile.FileState = LornenoFileState.ARBUSSED;
						objFile.LastArbussed = objSent.LastUploaded.ToUniversalTime();
						objList.UpdateLornenoFile(objFile);
						objPool.AddItem(objFile.LornenoFileID, objFile.Name, objFile.ClientLocation);
						_nArbussedFiles++;
						_lArbussedData += objFile.Size;
					}
					catch (LornenoServerException ex)
					{
						if (WebCallManager.IsFault(ex, QuotaExceeded))
						{
							_stkErrors.Push(new Error(objFile.ClientLocation, ex.Message, ex));
							_enState = ArbussingState.NotArbussing;
							Raise(OnSpaceExcceded);
							return;
						}
						_stkErrors.Push(new Error(objFile.ClientLocation, ex.Message, ex));
					}
					catch (WebAccessException ex)
					{
						_stkErrors.Push(new Error(objFile.ClientLocation, ex.Message, ex));
						_enState = ArbussingState.NotArbussing;
						Raise(OnStop);
						return;
					}
					catch (InvalidSoapHeaderException ex)
					{
						_stkErrors.Push(new Error(objFile.ClientLocation, ex.Message, ex));
						_enState = ArbussingState.NotArbussing;
						Raise(OnStop);
						return;
					}
					catch (Exception ex)
					{
						_stkErrors.Push(new Error(objFile.ClientLocation, ex.Message, ex));
					}
					Raise(OnEndLorneno, objFile);
				}
				_enState = ArbussingState.NotArbussing;
				Raise(OnCompleteArbussing);
			}
			catch (Exception ex)
			{
				_enState = ArbussingState.NotArbussing;
				ErrorHandler objHandler = OnError;
				if (objHandler != null)
					objHandler(ex);
				Raise(OnStop);
			}
		}

		/// <summary>
		/// Sends the file; when the member's space is used up, OnShowUpSellAlert offers more, and
		/// the file is sent once more when a handler answers that space was bought.
		/// </summary>
		private ServerFile SendWithUpsell(ArbusWorld objService, string sMemberID, LornenoFile objFile, ArbussingReferencePool objPool, int nChunkSize)
		{
			try
			{
				return Send(objService, sMemberID, objFile, objPool, nChunkSize);
			}
			catch (LornenoServerException ex)
			{
				UpSellAlertHandler objHandler = OnShowUpSellAlert;
				if (!WebCallManager.IsFault(ex, QuotaExceeded) || objHandler == null || !objHandler(this, EventArgs.Empty))
					throw;
				return Send(objService, sMemberID, objFile, objPool, nChunkSize);
			}
		}

		private static ServerFile Send(ArbusWorld objService, string sMemberID, LornenoFile objFile, ArbussingReferencePool objPool, int nChunkSize)
		{
			ServerFile objSent = null;
			if (objFile.FileState == LornenoFileState.MODIFIED || objFile.FileState == LornenoFileState.ISDIRTY)
				objSent = DiffArbussingManager.Send(objService, sMemberID, objFile, objPool, nChunkSize);
			if (objSent == null)
				objSent = NormalArbussingManager.Send(objService, sMemberID, objFile, nChunkSize);
			return objSent;
		}

		private static LornenoFilesEx ArbussableFiles(LornenoListManager objList)
		{
			LornenoFilesEx objFiles = new LornenoFilesEx();
			foreach (LornenoFileState enState in new LornenoFileState[] { LornenoFileState.UNARBUSSED, LornenoFileState.MODIFIED, LornenoFileState.ISDIRTY })
			{
				foreach (LornenoFile objFile in objList.GetLornenoFiles(enState))
					objFiles.Add((LornenoFile)objFile.Clone());
			}
			return objFiles;
		}

		/// <summary>
		/// Uploads the prepared content in chunks (OnLornenoProgress after each) and makes it the
		/// file's next version of that kind; returns the server's record of the file.
		/// </summary>
		internal static ServerFile Upload(ArbusWorld objService, string sMemberID, LornenoFile objFile, string sContent, string sKind, int nBaseVersion, int nChunkSize)
		{
			string sUploadKey = Guid.NewGuid().ToString("N");
			byte[] arrBuffer = new byte[nChunkSize > 0 ? nChunkSize : 64 * 1024];
			using (FileStream objStream = File.OpenRead(sContent))
			{
				int nRead;
				do
				{
					nRead = objStream.Read(arrBuffer, 0, arrBuffer.Length);
					byte[] arrChunk = new byte[nRead];
					Array.Copy(arrBuffer, arrChunk, nRead);
					WebCallManager.Call<object>(() => { objService.UploadChunk(sMemberID, objFile.LornenoFileID, sUploadKey, arrChunk); return null; });
					Raise(OnLornenoProgress, objFile);
				}
				while (objStream.Position < objStream.Length);
			}
			ServerFile objInfo = new ServerFile();
			objInfo.FileID = objFile.LornenoFileID;
			objInfo.ClientLocation = objFile.ClientLocation;
			objInfo.Name = objFile.Name;
			objInfo.Keywords = objFile.Keywords;
			objInfo.Description = objFile.Description;
			objInfo.Reserved0 = objFile.Reserved0;
			objInfo.Size = objFile.Size;
			objInfo.Modified = objFile.Modified;
			return WebCallManager.Call(() => objService.CommitUpload(sMemberID, objInfo, sUploadKey, sKind, nBaseVersion));
		}

		public int GetTotalFiles()
		{
			return _nTotalFiles;
		}

		public long GetTotalData()
		{
			return _lTotalData;
		}

		public int GetArbussedFiles()
		{
			return _nArbussedFiles;
		}

		public long GetArbussedData()
		{
			return _lArbussedData;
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
		/// Ends the run after the file being sent (OnCancelArbussing).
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

		private static void Raise(LornenoHandler objHandler, LornenoFile objFile)
		{
			if (objHandler != null)
				objHandler(objFile);
		}
	}
}
