using System;
using System.Collections;
using Lorneno.Client.Base;
using Lorneno.Server.CollaborationService;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Shares on the collaboration web service: rich shares and couriered files (quick share),
	/// their members and contents, the addresses the member shared with before and the files
	/// the member shared last. Each Begin method returns at once; the matching event tells the
	/// result, OnCollaborationServiceError a failed call (written to the exception log too).
	/// </summary>
	public class CollaborationServiceManager
	{
		#region Delegates

		public delegate void CollaborationServiceErrorHandler(CollSvcErrorEventArgs e);
		public delegate void ShareOperationHandler(ShareOperationEventArgs e);
		public delegate void MemberOperationHandler(MemberOperationEventArgs e);
		public delegate void ContentOperationHandler(ContentOperationEventArgs e);
		public delegate void RetrieveAddressesHandler(LornenoShareMember[] arrMembers);
		public delegate void RetrieveRecentShareFilesHandler(LornenoFile[] arrLornenoFiles);

		#endregion

		#region Events

		public event CollaborationServiceErrorHandler OnCollaborationServiceError;
		public event ShareOperationHandler ShareOperationCompleted;
		public event MemberOperationHandler MemberOperationCompleted;
		public event ContentOperationHandler ContentOperationCompleted;
		public event RetrieveAddressesHandler AddressesRetrievalSuccess;
		public event RetrieveRecentShareFilesHandler ShareFilesRetrievalSuccess;

		/// <summary>
		/// A share was deleted on the service but this machine's privacy status of its files
		/// could not be written.
		/// </summary>
		public event ErrorHandler OnError;

		#endregion

		#region Shares

		/// <summary>
		/// Makes the share with its members and contents: ShareOperationCompleted with Add.
		/// </summary>
		public void BeginAddShare(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareMember[] arrMembers, LornenoShareContent[] arrContents)
		{
			Begin(delegate(CollaborationService objService)
			{
				objService.AddShare(objShare, objInitiator, arrMembers, arrContents);
				return null;
			}, delegate(object objResult)
			{
				RaiseShareOperation(CollSvcOpType.Add, null);
			});
		}

		/// <summary>
		/// Deletes the share; its files that no other share holds are marked unshared on this
		/// machine: ShareOperationCompleted with BeginDeleteShare.
		/// </summary>
		public void BeginDeleteShare(LornenoShare objShare, LornenoShareMember objInitiator)
		{
			Begin(delegate(CollaborationService objService)
			{
				return objService.DeleteShare(objShare, objInitiator);
			}, delegate(object objResult)
			{
				try
				{
					if(objResult != null)
						FilePrivacyStatusProvider.CreateFilePrivacyStatusProvider().SetStatusUnShared((string[])objResult);
				}
				catch(FilePrivacyStatusProviderException ex)
				{
					Lorneno.Common.ExceptionPublisher.Publish(ex);
					ErrorHandler objHandler = OnError;
					if(objHandler != null)
						objHandler(ex);
				}
				RaiseShareOperation(CollSvcOpType.BeginDeleteShare, null);
			});
		}

		/// <summary>
		/// Writes the share's details: ShareOperationCompleted with Update.
		/// </summary>
		public void BeginUpdateShare(LornenoShare objShare, LornenoShareMember objInitiator)
		{
			Begin(delegate(CollaborationService objService)
			{
				objService.UpdateShare(objShare, objInitiator);
				return null;
			}, delegate(object objResult)
			{
				RaiseShareOperation(CollSvcOpType.Update, null);
			});
		}

		/// <summary>
		/// Reads the shares the member moderates, of the type: ShareOperationCompleted with
		/// BeginGetShares and the shares.
		/// </summary>
		public void BeginGetShares(LornenoShareMember objMember, ShareType enType)
		{
			Begin(delegate(CollaborationService objService)
			{
				return objService.GetShares(objMember, enType);
			}, delegate(object objResult)
			{
				RaiseShareOperation(CollSvcOpType.BeginGetShares, (LornenoShare[])objResult);
			});
		}

		#endregion

		#region Members

		public void BeginAddMember(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareMember[] arrMembers)
		{
			Begin(delegate(CollaborationService objService)
			{
				objService.AddMembers(objShare, objInitiator, arrMembers);
				return null;
			}, delegate(object objResult)
			{
				RaiseMemberOperation(CollSvcOpType.Add, null);
			});
		}

		public void BeginDeleteMember(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareMember[] arrMembers)
		{
			Begin(delegate(CollaborationService objService)
			{
				objService.DeleteMembers(objShare, objInitiator, arrMembers);
				return null;
			}, delegate(object objResult)
			{
				RaiseMemberOperation(CollSvcOpType.Delete, null);
			});
		}

		public void BeginUpdateShareMember(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareMember[] arrMembers)
		{
			Begin(delegate(CollaborationService objService)
			{
				objService.UpdateMembers(objShare, objInitiator, arrMembers);
				return null;
			}, delegate(object objResult)
			{
				RaiseMemberOperation(CollSvcOpType.Update, null);
			});
		}

		/// <summary>
		/// Reads the share's members: MemberOperationCompleted with Retrieve and the members.
		/// </summary>
		public void BeginGetMembers(LornenoShare objShare)
		{
			Begin(delegate(CollaborationService objService)
			{
				return objService.GetMembers(objShare);
			}, delegate(object objResult)
			{
				RaiseMemberOperation(CollSvcOpType.Retrieve, (LornenoShareMember[])objResult);
			});
		}

		#endregion

		#region Contents

		public void BeginAddContent(LornenoShare objShare, LornenoShareContent[] arrContents, LornenoShareMember objInitiator)
		{
			Begin(delegate(CollaborationService objService)
			{
				objService.AddContents(objShare, objInitiator, arrContents);
				return null;
			}, delegate(object objResult)
			{
				RaiseContentOperation(CollSvcOpType.Add, null);
			});
		}

		public void BeginDeleteContent(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareContent[] arrContents)
		{
			Begin(delegate(CollaborationService objService)
			{
				objService.DeleteContents(objShare, objInitiator, arrContents);
				return null;
			}, delegate(object objResult)
			{
				RaiseContentOperation(CollSvcOpType.Delete, null);
			});
		}

		/// <summary>
		/// Reads the share's contents: ContentOperationCompleted with Retrieve and the contents.
		/// </summary>
		public void BeginGetContents(LornenoShare objShare)
		{
			Begin(delegate(CollaborationService objService)
			{
				return objService.GetContents(objShare);
			}, delegate(object objResult)
			{
				RaiseContentOperation(CollSvcOpType.Retrieve, (LornenoShareContent[])objResult);
			});
		}

		#endregion

		#region Address book and recent files

		/// <summary>
		/// Reads the addresses the member shared with before in shares of the type, the latest
		/// first, at most nCount: AddressesRetrievalSuccess.
		/// </summary>
		public void BeginRetrieveAddresses(LornenoShareMember objMember, ShareType enType, int nCount)
		{
			Begin(delegate(CollaborationService objService)
			{
				return objService.RetrieveAddresses(objMember, enType, nCount);
			}, delegate(object objResult)
			{
				RetrieveAddressesHandler objHandler = AddressesRetrievalSuccess;
				if(objHandler != null)
					objHandler((LornenoShareMember[])objResult);
			});
		}

		/// <summary>
		/// Reads the files the member shared last in shares of the type, at most nCount, as the
		/// backup list of this machine holds them (files no longer in it are left out):
		/// ShareFilesRetrievalSuccess.
		/// </summary>
		public void BeginRetrieveRecentShareFiles(LornenoShareMember objMember, ShareType enType, int nCount)
		{
			Begin(delegate(CollaborationService objService)
			{
				string[] arrLornenoFileIDs = objService.RetrieveRecentShareFiles(objMember, enType, nCount);
				LornenoListManager objListMgr = LornenoListManager.CreateLornenoListManager();
				ArrayList objFiles = new ArrayList();
				if(arrLornenoFileIDs != null)
				{
					foreach(string sLornenoFileID in arrLornenoFileIDs)
					{
						LornenoFile objFile = objListMgr.GetLornenoFile(sLornenoFileID);
						if(objFile != null)
							objFiles.Add(objFile);
					}
				}
				return (LornenoFile[])objFiles.ToArray(typeof(LornenoFile));
			}, delegate(object objResult)
			{
				RetrieveRecentShareFilesHandler objHandler = ShareFilesRetrievalSuccess;
				if(objHandler != null)
					objHandler((LornenoFile[])objResult);
			});
		}

		#endregion

		#region Calls and events

		private delegate object CollaborationCall(CollaborationService objService);
		private delegate void CollaborationResult(object objResult);

		/// <summary>
		/// Runs objCall against the service in the background, then objDone with its result, or
		/// OnCollaborationServiceError when it failed.
		/// </summary>
		private void Begin(CollaborationCall objCall, CollaborationResult objDone)
		{
			ServiceCall.Begin(delegate
			{
				using(CollaborationService objService = new CollaborationService(ConfigurationManager.CreateConfiguration()))
					return objCall(objService);
			}, delegate(object objResult, Exception objError)
			{
				if(objError == null)
				{
					objDone(objResult);
					return;
				}
				CollaborationServiceErrorHandler objHandler = OnCollaborationServiceError;
				if(objHandler != null)
					objHandler(new CollSvcErrorEventArgs(objError));
			});
		}

		private void RaiseShareOperation(CollSvcOpType enOperationType, LornenoShare[] arrShares)
		{
			ShareOperationHandler objHandler = ShareOperationCompleted;
			if(objHandler != null)
				objHandler(new ShareOperationEventArgs(enOperationType, arrShares));
		}

		private void RaiseMemberOperation(CollSvcOpType enOperationType, LornenoShareMember[] arrMembers)
		{
			MemberOperationHandler objHandler = MemberOperationCompleted;
			if(objHandler != null)
				objHandler(new MemberOperationEventArgs(enOperationType, arrMembers));
		}

		private void RaiseContentOperation(CollSvcOpType enOperationType, LornenoShareContent[] arrContents)
		{
			ContentOperationHandler objHandler = ContentOperationCompleted;
			if(objHandler != null)
				objHandler(new ContentOperationEventArgs(enOperationType, arrContents));
		}

		#endregion
	}
}
