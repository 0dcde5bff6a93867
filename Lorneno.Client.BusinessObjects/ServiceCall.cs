using System;
using System.ComponentModel;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Runs a web-service call of the publishing and collaboration managers in the background:
	/// the work runs on a thread of its own, its completion on the thread that began it when that
	/// has a synchronization context (a screen's UI thread), else on a pool thread. Its failures
	/// come as WebCallManager turns them out (WebAccessException, InvalidSoapHeaderException,
	/// LornenoServerException).
	/// </summary>
	internal class ServiceCall
	{
		internal delegate object Work();
		internal delegate void Completion(object objResult, Exception objError);

		internal static void Begin(Work objWork, Completion objDone)
		{
			AsyncOperation objOperation = AsyncOperationManager.CreateOperation(null);
			WebCallManager.RunInBackground(delegate
			{
				object objResult = null;
				Exception objError = null;
				try
				{
					objResult = WebCallManager.Call(delegate { return objWork(); });
				}
				catch(Exception ex)
				{
					objError = ex;
				}
				objOperation.PostOperationCompleted(delegate
				{
					if(objError != null)
						Lorneno.Common.ExceptionPublisher.Publish(objError);
					objDone(objResult, objError);
				}, null);
			});
		}
	}
}
