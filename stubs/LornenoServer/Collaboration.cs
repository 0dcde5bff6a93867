// Stand-in for the Lorneno collaboration web service (collaboration.asmx): the shares a member makes
// (rich shares and couriered files), their members and contents, the member's address book and the
// files the member shared, kept in the data folder by Storage. Every call carries the member's login and
// password hash in the AuthenticationHeader; a missing or wrong header is refused with a
// SoapHeaderException, a share the member does not moderate with a SoapException.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lorneno.Server.Stub
{
	/// <summary>
	/// The collaboration web service.
	/// </summary>
	[WebService(Namespace = CollaborationService.Namespace)]
	public class CollaborationService : WebService
	{
		public const string Namespace = "urn:lorneno-server:collaboration";

		public AuthenticationHeader Authentication;

		private delegate object Change(SharingRecord objRecord, Account objAccount);

		/// <summary>
		/// Runs objChange on the signed-in member's record (the member sMemberID names, when not
		/// null) and keeps what it changed.
		/// </summary>
		private object Update(string sMemberID, Change objChange)
		{
			return Use(sMemberID, objChange, true);
		}

		/// <summary>
		/// Runs objRead on the signed-in member's record (the member sMemberID names, when not null).
		/// </summary>
		private object Read(string sMemberID, Change objRead)
		{
			return Use(sMemberID, objRead, false);
		}

		private object Use(string sMemberID, Change objChange, bool bKeep)
		{
			Account objAccount = SharingSignIn.Authenticate(Authentication, sMemberID);
			lock (Storage.Sync)
			{
				SharingRecord objRecord = Storage.Current.GetSharing(objAccount.MemberID);
				object objResult = objChange(objRecord, objAccount);
				if (bKeep)
					Storage.Current.SetSharing(objAccount.MemberID, objRecord);
				return objResult;
			}
		}

		/// <summary>
		/// The member's share of this ID; a fault when the member moderates no such share.
		/// </summary>
		private static ShareRecord Find(SharingRecord objRecord, LornenoShare objShare)
		{
			ShareRecord objFound = objShare == null ? null : objRecord.Shares.Find(delegate(ShareRecord s) { return s.Share.LornenoShareID == objShare.LornenoShareID; });
			if (objFound == null)
				throw new SoapException("The member moderates no such share.", SoapException.ClientFaultCode);
			return objFound;
		}

		/// <summary>
		/// Puts the members into the share (a member without an ID gets one) and their addresses
		/// into the address book.
		/// </summary>
		private static void AddMembers(SharingRecord objRecord, ShareRecord objShare, LornenoShareMember[] arrMembers)
		{
			foreach (LornenoShareMember objMember in arrMembers ?? new LornenoShareMember[0])
			{
				if (string.IsNullOrEmpty(objMember.LornenoShareMemberID))
					objMember.LornenoShareMemberID = Guid.NewGuid().ToString();
				objMember.LornenoShareID = objShare.Share.LornenoShareID;
				objShare.Members.Add(objMember);
				SharedItem objAddress = new SharedItem();
				objAddress.Type = objShare.Share.Type;
				objAddress.ID = objMember.LornenoShareMemberID;
				objAddress.EmailID = objMember.EmailID;
				objAddress.Name = objMember.Name;
				objRecord.AddressBook.Add(objAddress);
			}
		}

		/// <summary>
		/// Puts the contents into the share and into the shared files.
		/// </summary>
		private static void AddContents(SharingRecord objRecord, ShareRecord objShare, LornenoShareContent[] arrContents)
		{
			foreach (LornenoShareContent objContent in arrContents ?? new LornenoShareContent[0])
			{
				objContent.LornenoShareID = objShare.Share.LornenoShareID;
				objShare.Contents.RemoveAll(delegate(LornenoShareContent c) { return c.LornenoShareContentID == objContent.LornenoShareContentID; });
				objShare.Contents.Add(objContent);
				SharedItem objFile = new SharedItem();
				objFile.Type = objShare.Share.Type;
				objFile.ID = objContent.LornenoShareContentID;
				objRecord.SharedFiles.Add(objFile);
			}
		}

		private static bool Listed<T>(T[] arrItems, Predicate<T> objMatch)
		{
			return Array.Exists(arrItems ?? new T[0], objMatch);
		}

		#region Shares

		[WebMethod]
		[SoapHeader("Authentication")]
		public void AddShare(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareMember[] arrMembers, LornenoShareContent[] arrContents)
		{
			Update(objInitiator.LornenoShareMemberID, delegate(SharingRecord objRecord, Account objAccount)
			{
				if (objRecord.Shares.Exists(delegate(ShareRecord s) { return s.Share.LornenoShareID == objShare.LornenoShareID; }))
					throw new SoapException("A share with this ID exists already.", SoapException.ClientFaultCode);
				ShareRecord objNew = new ShareRecord();
				objNew.Share = objShare;
				objShare.ModeratorID = objAccount.MemberID;
				objRecord.Shares.Add(objNew);
				AddMembers(objRecord, objNew, arrMembers);
				AddContents(objRecord, objNew, arrContents);
				return null;
			});
		}

		/// <summary>
		/// Deletes the share; answers the IDs of its contents that no other share of the member holds.
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public string[] DeleteShare(LornenoShare objShare, LornenoShareMember objInitiator)
		{
			return (string[])Update(objInitiator.LornenoShareMemberID, delegate(SharingRecord objRecord, Account objAccount)
			{
				ShareRecord objDeleted = Find(objRecord, objShare);
				objRecord.Shares.Remove(objDeleted);
				List<string> objUnshared = new List<string>();
				foreach (LornenoShareContent objContent in objDeleted.Contents)
				{
					if (!objRecord.Shares.Exists(delegate(ShareRecord s) { return s.Contents.Exists(delegate(LornenoShareContent c) { return c.LornenoShareContentID == objContent.LornenoShareContentID; }); }))
						objUnshared.Add(objContent.LornenoShareContentID);
				}
				return objUnshared.ToArray();
			});
		}

		/// <summary>
		/// Writes what the moderator may change: name, description, validity, password and settings.
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public void UpdateShare(LornenoShare objShare, LornenoShareMember objInitiator)
		{
			Update(objInitiator.LornenoShareMemberID, delegate(SharingRecord objRecord, Account objAccount)
			{
				LornenoShare objStored = Find(objRecord, objShare).Share;
				objStored.Name = objShare.Name;
				objStored.Description = objShare.Description;
				objStored.ValidityPeriod = objShare.ValidityPeriod;
				objStored.Password = objShare.Password;
				objStored.IsActive = objShare.IsActive;
				objStored.SecurityDescriptor = objShare.SecurityDescriptor;
				objStored.Spy = objShare.Spy;
				objStored.IsDeliveryNotifiable = objShare.IsDeliveryNotifiable;
				return null;
			});
		}

		/// <summary>
		/// The shares the member moderates, of the type (LornenoAll: every type).
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public LornenoShare[] GetShares(LornenoShareMember objMember, ShareType enType)
		{
			return (LornenoShare[])Read(objMember.LornenoShareMemberID, delegate(SharingRecord objRecord, Account objAccount)
			{
				List<LornenoShare> objShares = new List<LornenoShare>();
				foreach (ShareRecord objShare in objRecord.Shares)
					if (enType == ShareType.LornenoAll || objShare.Share.Type == enType)
						objShares.Add(objShare.Share);
				return objShares.ToArray();
			});
		}

		#endregion

		#region Members

		[WebMethod]
		[SoapHeader("Authentication")]
		public void AddMembers(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareMember[] arrMembers)
		{
			Update(objInitiator.LornenoShareMemberID, delegate(SharingRecord objRecord, Account objAccount)
			{
				AddMembers(objRecord, Find(objRecord, objShare), arrMembers);
				return null;
			});
		}

		[WebMethod]
		[SoapHeader("Authentication")]
		public void DeleteMembers(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareMember[] arrMembers)
		{
			Update(objInitiator.LornenoShareMemberID, delegate(SharingRecord objRecord, Account objAccount)
			{
				Find(objRecord, objShare).Members.RemoveAll(delegate(LornenoShareMember m)
				{
					return Listed(arrMembers, delegate(LornenoShareMember d) { return d.LornenoShareMemberID == m.LornenoShareMemberID; });
				});
				return null;
			});
		}

		/// <summary>
		/// Writes the e-mail addresses, names and rights of the share's members with these IDs.
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public void UpdateMembers(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareMember[] arrMembers)
		{
			Update(objInitiator.LornenoShareMemberID, delegate(SharingRecord objRecord, Account objAccount)
			{
				ShareRecord objStored = Find(objRecord, objShare);
				foreach (LornenoShareMember objMember in arrMembers ?? new LornenoShareMember[0])
				{
					LornenoShareMember objOld = objStored.Members.Find(delegate(LornenoShareMember m) { return m.LornenoShareMemberID == objMember.LornenoShareMemberID; });
					if (objOld == null)
						continue;
					objOld.EmailID = objMember.EmailID;
					objOld.Name = objMember.Name;
					objOld.SecurityDescriptor = objMember.SecurityDescriptor;
				}
				return null;
			});
		}

		[WebMethod]
		[SoapHeader("Authentication")]
		public LornenoShareMember[] GetMembers(LornenoShare objShare)
		{
			return (LornenoShareMember[])Read(null, delegate(SharingRecord objRecord, Account objAccount)
			{
				return Find(objRecord, objShare).Members.ToArray();
			});
		}

		#endregion

		#region Contents

		[WebMethod]
		[SoapHeader("Authentication")]
		public void AddContents(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareContent[] arrContents)
		{
			Update(objInitiator.LornenoShareMemberID, delegate(SharingRecord objRecord, Account objAccount)
			{
				AddContents(objRecord, Find(objRecord, objShare), arrContents);
				return null;
			});
		}

		[WebMethod]
		[SoapHeader("Authentication")]
		public void DeleteContents(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareContent[] arrContents)
		{
			Update(objInitiator.LornenoShareMemberID, delegate(SharingRecord objRecord, Account objAccount)
			{
				Find(objRecord, objShare).Contents.RemoveAll(delegate(LornenoShareContent c)
				{
					return Listed(arrContents, delegate(LornenoShareContent d) { return d.LornenoShareContentID == c.LornenoShareContentID; });
				});
				return null;
			});
		}

		[WebMethod]
		[SoapHeader("Authentication")]
		public LornenoShareContent[] GetContents(LornenoShare objShare)
		{
			return (LornenoShareContent[])Read(null, delegate(SharingRecord objRecord, Account objAccount)
			{
				return Find(objRecord, objShare).Contents.ToArray();
			});
		}

		#endregion

		#region Address book and shared files

		/// <summary>
		/// The addresses the member shared with in shares of the type, each once, the latest first,
		/// at most nCount.
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public LornenoShareMember[] RetrieveAddresses(LornenoShareMember objMember, ShareType enType, int nCount)
		{
			return (LornenoShareMember[])Read(objMember.LornenoShareMemberID, delegate(SharingRecord objRecord, Account objAccount)
			{
				List<LornenoShareMember> objAddresses = new List<LornenoShareMember>();
				foreach (SharedItem objItem in Latest(objRecord.AddressBook, enType, nCount, delegate(SharedItem i) { return (i.EmailID ?? "").ToLowerInvariant(); }))
				{
					LornenoShareMember objAddress = new LornenoShareMember();
					objAddress.LornenoShareMemberID = objItem.ID;
					objAddress.EmailID = objItem.EmailID;
					objAddress.Name = objItem.Name;
					objAddresses.Add(objAddress);
				}
				return objAddresses.ToArray();
			});
		}

		/// <summary>
		/// The IDs of the files the member shared in shares of the type, each once, the latest first,
		/// at most nCount.
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public string[] RetrieveRecentShareFiles(LornenoShareMember objMember, ShareType enType, int nCount)
		{
			return (string[])Read(objMember.LornenoShareMemberID, delegate(SharingRecord objRecord, Account objAccount)
			{
				return Latest(objRecord.SharedFiles, enType, nCount, delegate(SharedItem i) { return i.ID; }).ConvertAll(delegate(SharedItem i) { return i.ID; }).ToArray();
			});
		}

		/// <summary>
		/// The items of the type (LornenoAll: every type), the one added last first, one for each key,
		/// at most nCount.
		/// </summary>
		private static List<SharedItem> Latest(List<SharedItem> objItems, ShareType enType, int nCount, Converter<SharedItem, string> objKey)
		{
			List<SharedItem> objLatest = new List<SharedItem>();
			List<string> objKeys = new List<string>();
			for (int i = objItems.Count - 1; i >= 0 && objLatest.Count < nCount; i--)
			{
				if ((enType != ShareType.LornenoAll && objItems[i].Type != enType) || objKeys.Contains(objKey(objItems[i])))
					continue;
				objKeys.Add(objKey(objItems[i]));
				objLatest.Add(objItems[i]);
			}
			return objLatest;
		}

		#endregion
	}
}
