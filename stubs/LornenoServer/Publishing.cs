// Stand-in for the Lorneno publishing web service (publishing.asmx): the member's published files, kept
// in the data folder by Storage. Every call carries the member's login and password hash in the
// AuthenticationHeader and names the member; a missing or wrong header is refused with a
// SoapHeaderException.
using System;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lorneno.Server.Stub
{
	/// <summary>
	/// The publishing web service.
	/// </summary>
	[WebService(Namespace = PublishingService.Namespace)]
	public class PublishingService : WebService
	{
		public const string Namespace = "urn:lorneno-server:publishing";

		public AuthenticationHeader Authentication;

		/// <summary>
		/// Publishes the files as the member's; a file published before is published again with
		/// what it holds now.
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public void Publish(string sMemberID, Publication[] arrPublications)
		{
			Account objAccount = SharingSignIn.Authenticate(Authentication, sMemberID);
			lock (Storage.Sync)
			{
				List<Publication> objPublications = Storage.Current.GetPublications(objAccount.MemberID);
				foreach (Publication objPublication in arrPublications ?? new Publication[0])
				{
					objPublications.RemoveAll(delegate(Publication p) { return p.LornenoFileID == objPublication.LornenoFileID; });
					objPublication.AuthorID = objAccount.MemberID;
					objPublications.Add(objPublication);
				}
				Storage.Current.SetPublications(objAccount.MemberID, objPublications);
			}
		}

		/// <summary>
		/// Withdraws the member's publications of these files.
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public void Unpublish(string sMemberID, string[] arrLornenoFileIDs)
		{
			Account objAccount = SharingSignIn.Authenticate(Authentication, sMemberID);
			List<string> objIDs = new List<string>(arrLornenoFileIDs ?? new string[0]);
			lock (Storage.Sync)
			{
				List<Publication> objPublications = Storage.Current.GetPublications(objAccount.MemberID);
				objPublications.RemoveAll(delegate(Publication p) { return objIDs.Contains(p.LornenoFileID); });
				Storage.Current.SetPublications(objAccount.MemberID, objPublications);
			}
		}

		[WebMethod]
		[SoapHeader("Authentication")]
		public Publication[] GetPublishedContent(string sMemberID)
		{
			Account objAccount = SharingSignIn.Authenticate(Authentication, sMemberID);
			lock (Storage.Sync)
				return Storage.Current.GetPublications(objAccount.MemberID).ToArray();
		}
	}

	/// <summary>
	/// The sign-in of the publishing and collaboration services.
	/// </summary>
	public class SharingSignIn
	{
		/// <summary>
		/// The member the header names, when its password hash is right and it is the member
		/// sMemberID names (any member when null); else the call is refused.
		/// </summary>
		public static Account Authenticate(AuthenticationHeader objHeader, string sMemberID)
		{
			Account objAccount = objHeader == null ? null : Storage.Current.SignIn(objHeader.LoginID, objHeader.Password);
			if (objAccount == null || objAccount.Deactivated || (sMemberID != null && objAccount.MemberID != sMemberID))
				throw new SoapHeaderException("The SOAP header does not name a member of this service.", SoapException.ClientFaultCode);
			return objAccount;
		}
	}
}
