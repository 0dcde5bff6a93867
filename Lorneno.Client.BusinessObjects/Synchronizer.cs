using System;
using Lorneno.Client.Base;
using Lorneno.Client.Base.WebServiceProxy;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Tells the server what changed about backed-up files without their content changing: a new
	/// place (renamed or moved) and new keywords or description. The server takes them for the
	/// files it holds by LornenoFileID and passes over the others. A failed call throws
	/// WebAccessException, InvalidSoapHeaderException or LornenoServerException.
	/// </summary>
	public class Synchronizer
	{
		private static readonly Synchronizer _objInstance = new Synchronizer();

		private Synchronizer()
		{
		}

		public static Synchronizer CreateSynchronizer()
		{
			return _objInstance;
		}

		public void Synchronize(LornenoFile objFile)
		{
			LornenoFilesEx objFiles = new LornenoFilesEx();
			objFiles.Add(objFile);
			Synchronize(objFiles);
		}

		public void Synchronize(LornenoFilesEx objFiles)
		{
			ServerFile[] arrChanges = new ServerFile[objFiles.Count];
			int i = 0;
			foreach (LornenoFile objFile in objFiles)
			{
				ServerFile objChange = new ServerFile();
				objChange.FileID = objFile.LornenoFileID;
				objChange.ClientLocation = objFile.ClientLocation;
				objChange.Name = System.IO.Path.GetFileName(objFile.ClientLocation);
				objChange.Keywords = objFile.Keywords;
				objChange.Description = objFile.Description;
				objChange.Reserved0 = objFile.Reserved0;
				arrChanges[i++] = objChange;
			}
			ArbusWorld objService = WebCallManager.CreateBackupService();
			string sMemberID = WebCallManager.GetMemberID();
			WebCallManager.Call(() => objService.SynchronizeFiles(sMemberID, arrChanges));
		}
	}
}
