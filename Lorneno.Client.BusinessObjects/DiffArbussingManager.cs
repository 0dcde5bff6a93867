using System;
using System.IO;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.Base.WebServiceProxy;
using Lorneno.Differential;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Sends a changed file as the difference (003's delta) between the copy the reference pool
	/// kept of its last upload and the file now, as the file's next Delta version. That copy is the
	/// server's last version only when the server's last upload is the one this machine made
	/// (its time is the file's LastArbussed); else the file goes up whole.
	/// </summary>
	public sealed class DiffArbussingManager
	{
		public static event ProcessErrorHandler OnProcessError;

		private DiffArbussingManager()
		{
		}

		/// <summary>
		/// Sends the delta and returns the server's record, or returns null when the file has to go
		/// up whole (no copy in the pool, or the server's last version is not that copy).
		/// </summary>
		internal static ServerFile Send(ArbusWorld objService, string sMemberID, LornenoFile objFile, ArbussingReferencePool objPool, int nChunkSize)
		{
			if (objFile.LornenoFileID == null || !objPool.Contains(objFile.LornenoFileID))
				return null;
			ServerFile objLast = WebCallManager.Call(() => objService.GetServerFile(sMemberID, objFile.LornenoFileID));
			if (objLast == null || objLast.Versions == null || objLast.Versions.Length == 0
				|| Math.Abs((objLast.LastUploaded.ToUniversalTime() - objFile.LastArbussed.ToUniversalTime()).TotalSeconds) > 1)
				return null;

			string sDelta = Path.Combine(Helper.GetApplicationTempDirectory(), Guid.NewGuid().ToString("N") + ".delta");
			try
			{
				new DifferentialManager().EncodeFile(objPool.GetItemPath(objFile.LornenoFileID), objFile.ClientLocation, sDelta);
				return ArbussingManager.Upload(objService, sMemberID, objFile, sDelta, "Delta", objLast.Versions[objLast.Versions.Length - 1].Number, nChunkSize);
			}
			catch (LornenoServerException ex)
			{
				if (WebCallManager.IsFault(ex, ArbussingManager.NotLastVersion))
					return null;
				if (!WebCallManager.IsFault(ex, ArbussingManager.QuotaExceeded))
				{
					ProcessErrorHandler objHandler = OnProcessError;
					if (objHandler != null)
						objHandler(null, new ProcessErrorEventArgs(ex));
				}
				throw;
			}
			finally
			{
				File.Delete(sDelta);
			}
		}
	}
}
