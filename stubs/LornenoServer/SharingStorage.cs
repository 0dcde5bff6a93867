// Stand-in for the Lorneno server's store of publications and shares, beside the accounts of Storage:
// accounts/<member id>/publications.xml holds what the member published, accounts/<member id>/sharing.xml
// the shares the member made (with their members and contents), the member's address book (the
// addresses the member shared with, in order) and the files the member shared (in order).
using System;
using System.Collections.Generic;
using System.IO;

namespace Lorneno.Server.Stub
{
	/// <summary>
	/// A published file: the backed-up file's ID, name, keywords, description and its author.
	/// </summary>
	public class Publication
	{
		public string LornenoFileID;
		public string FileName;
		public string Keywords;
		public string Description;
		public string AuthorID;
	}

	/// <summary>
	/// The kind of a share; LornenoAll stands for every kind in a query.
	/// </summary>
	public enum ShareType
	{
		LornenoAll,
		Public,
		SendFile
	}

	public class LornenoShare
	{
		public string LornenoShareID;
		public string Name;
		public string Description;
		public string ModeratorID;
		public int ValidityPeriod;
		public DateTime CreationDate;
		public string Password;
		public bool IsActive;
		public string SecurityDescriptor;
		public bool Spy;
		public ShareType Type;
		public bool IsDeliveryNotifiable;
	}

	public class LornenoShareMember
	{
		public string LornenoShareMemberID;
		public string LornenoShareID;
		public string EmailID;
		public string Name;
		public string SecurityDescriptor;
	}

	public class LornenoShareContent
	{
		public enum Level
		{
			File,
			Access
		}

		public string LornenoShareContentID;
		public string LornenoShareID;
		public string LornenoShareMemberID;
		public string SecurityDescriptor;
		public Level ShareLevel;
	}

	/// <summary>
	/// A share with its members and contents.
	/// </summary>
	public class ShareRecord
	{
		public LornenoShare Share;
		public List<LornenoShareMember> Members = new List<LornenoShareMember>();
		public List<LornenoShareContent> Contents = new List<LornenoShareContent>();
	}

	/// <summary>
	/// An address the member shared with, or a file the member shared, in a share of a type.
	/// </summary>
	public class SharedItem
	{
		public ShareType Type;
		public string ID;
		public string EmailID;
		public string Name;
	}

	/// <summary>
	/// What a member keeps on the collaboration service.
	/// </summary>
	public class SharingRecord
	{
		public List<ShareRecord> Shares = new List<ShareRecord>();
		public List<SharedItem> AddressBook = new List<SharedItem>();
		public List<SharedItem> SharedFiles = new List<SharedItem>();
	}

	public partial class Storage
	{
		#region Publications and shares

		public List<Publication> GetPublications(string sMemberID)
		{
			Publication[] arrPublications = Read<Publication[]>(Path.Combine(MemberFolder(sMemberID), "publications.xml"));
			return new List<Publication>(arrPublications == null ? new Publication[0] : arrPublications);
		}

		public void SetPublications(string sMemberID, List<Publication> objPublications)
		{
			Write(Path.Combine(MemberFolder(sMemberID), "publications.xml"), objPublications.ToArray());
		}

		public SharingRecord GetSharing(string sMemberID)
		{
			SharingRecord objRecord = Read<SharingRecord>(Path.Combine(MemberFolder(sMemberID), "sharing.xml"));
			return objRecord == null ? new SharingRecord() : objRecord;
		}

		public void SetSharing(string sMemberID, SharingRecord objRecord)
		{
			Write(Path.Combine(MemberFolder(sMemberID), "sharing.xml"), objRecord);
		}

		#endregion
	}
}
