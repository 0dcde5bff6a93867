using System;
using Lorneno.Client.Base;
using Lorneno.Server.PublishingService;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// How a publishing call ended.
	/// </summary>
	public enum PublishOperationState
	{
		SUCCESS,
		ERROR,
		UNPUBLISH_COMPLETED,
		UNPUBLISH_FAILED,
		GET_PUBLISHED_CONTENT_COMPLETED,
		GET_PUBLISHED_CONTENT_FAILED
	}

	/// <summary>
	/// A publishing call ended; ReceivedContent holds the publications read
	/// (GET_PUBLISHED_CONTENT_COMPLETED).
	/// </summary>
	public class PublishEventArgs : EventArgs
	{
		private PublishOperationState _enOperationState;
		private Publication[] _arrReceivedContent;

		public PublishEventArgs(PublishOperationState enOperationState, Publication[] arrReceivedContent)
		{
			_enOperationState = enOperationState;
			_arrReceivedContent = arrReceivedContent;
		}

		public PublishOperationState OperationState
		{
			get { return _enOperationState; }
		}

		public Publication[] ReceivedContent
		{
			get { return _arrReceivedContent; }
		}
	}

	public delegate void PublishOperationCompletedDelegate(PublishEventArgs args);

	/// <summary>
	/// Publishes backed-up files on the publishing web service, withdraws them and reads what the
	/// member published. Each Begin method returns at once; PublishOperationCompleted tells how
	/// the call ended (the failure is written to the exception log).
	/// </summary>
	public class PublishingServiceManager
	{
		public event PublishOperationCompletedDelegate PublishOperationCompleted;

		/// <summary>
		/// Publishes the files, with their names, keywords and descriptions, as the member's:
		/// SUCCESS or ERROR.
		/// </summary>
		public void BeginPublish(Member objMember, LornenoFile[] arrFiles)
		{
			Begin(delegate
			{
				Publication[] arrPublications = new Publication[arrFiles.Length];
				for(int i = 0; i < arrFiles.Length; i++)
				{
					arrPublications[i] = new Publication();
					arrPublications[i].LornenoFileID = arrFiles[i].LornenoFileID;
					arrPublications[i].FileName = arrFiles[i].Name;
					arrPublications[i].Keywords = arrFiles[i].Keywords;
					arrPublications[i].Description = arrFiles[i].Description;
					arrPublications[i].AuthorID = objMember.MemberID;
				}
				using(PublishingService objService = CreateService())
					objService.Publish(objMember.MemberID, arrPublications);
				return null;
			}, PublishOperationState.SUCCESS, PublishOperationState.ERROR);
		}

		/// <summary>
		/// Withdraws the member's publications of the files: UNPUBLISH_COMPLETED or
		/// UNPUBLISH_FAILED.
		/// </summary>
		public void BeginUnpublish(Member objMember, LornenoFile[] arrFiles)
		{
			Begin(delegate
			{
				string[] arrLornenoFileIDs = new string[arrFiles.Length];
				for(int i = 0; i < arrFiles.Length; i++)
					arrLornenoFileIDs[i] = arrFiles[i].LornenoFileID;
				using(PublishingService objService = CreateService())
					objService.Unpublish(objMember.MemberID, arrLornenoFileIDs);
				return null;
			}, PublishOperationState.UNPUBLISH_COMPLETED, PublishOperationState.UNPUBLISH_FAILED);
		}

		/// <summary>
		/// Reads what the member published: GET_PUBLISHED_CONTENT_COMPLETED with the publications,
		/// or GET_PUBLISHED_CONTENT_FAILED.
		/// </summary>
		public void BeginGetPublishedContent(Member objMember)
		{
			Begin(delegate
			{
				using(PublishingService objService = CreateService())
					return objService.GetPublishedContent(objMember.MemberID);
			}, PublishOperationState.GET_PUBLISHED_CONTENT_COMPLETED, PublishOperationState.GET_PUBLISHED_CONTENT_FAILED);
		}

		private static PublishingService CreateService()
		{
			return new PublishingService(ConfigurationManager.CreateConfiguration());
		}

		private void Begin(ServiceCall.Work objWork, PublishOperationState enSuccess, PublishOperationState enFailure)
		{
			ServiceCall.Begin(objWork, delegate(object objResult, Exception objError)
			{
				PublishOperationCompletedDelegate objHandler = PublishOperationCompleted;
				if(objHandler != null)
					objHandler(new PublishEventArgs(objError == null ? enSuccess : enFailure, objResult as Publication[]));
			});
		}
	}
}
