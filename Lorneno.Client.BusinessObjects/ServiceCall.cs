using System;
using System.ComponentModel;
using System.Threading;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Runs a web-service call of the publishing and collaboration managers in the background:
	/// the work runs on a pool thread, its completion on the thread that began it when that has
	/// a synchronization context (a screen's UI thread), else on the pool thread. Its failures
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
			ThreadPool.QueueUserWorkItem(delegate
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
