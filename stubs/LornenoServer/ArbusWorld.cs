// Stand-in for the Lorneno backup web service (arbusworld.asmx): sign-in, membership, devices, the
// member's backed-up files with their versions, the server image, deletions and renames, kept in the
// data folder by Storage. Every call but Login and Ping carries the member's login and password hash in
// the AuthenticationHeader; a missing or wrong one is refused with a SoapHeaderException.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lorneno.Server.Stub
{
	/// <summary>
	/// The SOAP header of a call: the member's login e-mail and password hash.
	/// </summary>
	public class AuthenticationHeader : SoapHeader
	{
		public string LoginID;
		public string Password;
	}

	/// <summary>
	/// The answer to a sign-in: Status is Success, WrongCredentials or AccountDeactivated.
	/// </summary>
	public class LoginResult
	{
		public string Status;
		public string MemberID;
		public string MemberShipID;
		public string LoginID;
		public string FirstName;
	}

	/// <summary>
	/// A member's subscription as the service reports it, in bytes.
	/// </summary>
	public class MemberShipInfo
	{
		public long SpaceAllocated;
		public long SpaceOccupied;
		public long Balance;
		public DateTime ExpirationDate;
	}

	/// <summary>
	/// The backup web service.
	/// </summary>
	[WebService(Namespace = ArbusWorld.Namespace)]
	public class ArbusWorld : WebService
	{
		public const string Namespace = "urn:lorneno-server:arbusworld";

		public AuthenticationHeader Authentication;

		/// <summary>
		/// The member the header names, when its password hash is right; else the call is refused.
		/// </summary>
		private Account Authenticate(string sMemberID)
		{
			Account objAccount = Authentication == null ? null : Storage.Current.SignIn(Authentication.LoginID, Authentication.Password);
			if (objAccount == null || objAccount.Deactivated || (sMemberID != null && objAccount.MemberID != sMemberID))
				throw new SoapHeaderException("The SOAP header does not name a member of this service.", SoapException.ClientFaultCode);
			return objAccount;
		}

		[WebMethod]
		public bool Ping()
		{
			return true;
		}

		[WebMethod]
		public LoginResult Login(string sLoginID, string sPassword)
		{
			LoginResult objResult = new LoginResult();
			Account objAccount = Storage.Current.SignIn(sLoginID, sPassword);
			if (objAccount == null)
			{
				objResult.Status = "WrongCredentials";
				return objResult;
			}
			objResult.Status = objAccount.Deactivated ? "AccountDeactivated" : "Success";
			objResult.MemberID = objAccount.MemberID;
			objResult.MemberShipID = objAccount.MemberShipID;
			objResult.LoginID = objAccount.LoginID;
			objResult.FirstName = objAccount.FirstName;
			return objResult;
		}

		/// <summary>
		/// The member's subscription, or null when the member has none.
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public MemberShipInfo GetMemberShip(string sMemberID)
		{
			Account objAccount = Authenticate(sMemberID);
			MemberShipRecord objRecord = Storage.Current.GetMemberShip(objAccount.MemberID);
			if (objRecord == null)
				return null;
			MemberShipInfo objInfo = new MemberShipInfo();
			objInfo.SpaceAllocated = objRecord.SpaceAllocated;
			objInfo.SpaceOccupied = Storage.Current.SpaceOccupied(objAccount.MemberID);
			objInfo.Balance = objInfo.SpaceAllocated - objInfo.SpaceOccupied;
			objInfo.ExpirationDate = objRecord.ExpirationDate;
			return objInfo;
		}
	}
}
