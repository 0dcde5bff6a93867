// Stand-in for the Lorneno backup web service (arbusworld.asmx): sign-in, membership, devices, the
// member's backed-up files with their versions, the server image, deletions and renames, kept in the
// data folder by Storage. Every call but Login carries the member's login and password hash in
// the AuthenticationHeader; a missing or wrong one is refused with a SoapHeaderException.
using System;
using System.Xml;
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
		public const string InvalidHeader = "InvalidHeader";

		public AuthenticationHeader Authentication;

		/// <summary>
		/// The member the header names, when its password hash is right; else the call is refused.
		/// </summary>
		private Account Authenticate(string sMemberID)
		{
			Account objAccount = Authentication == null ? null : Storage.Current.SignIn(Authentication.LoginID, Authentication.Password);
			if (objAccount == null || objAccount.Deactivated || (sMemberID != null && objAccount.MemberID != sMemberID))
				throw new SoapHeaderException("The SOAP header does not name a member of this service.", new XmlQualifiedName(InvalidHeader, Namespace));
			return objAccount;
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
		/// The member's subscription, or null when the member has none in force (none bought, or expired).
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public MemberShipInfo GetMemberShip(string sMemberID)
		{
			Account objAccount = Authenticate(sMemberID);
			MemberShipRecord objRecord = Storage.Current.GetMemberShip(objAccount.MemberID);
			if (objRecord == null || objRecord.ExpirationDate < DateTime.UtcNow)
				return null;
			MemberShipInfo objInfo = new MemberShipInfo();
			objInfo.SpaceAllocated = objRecord.SpaceAllocated;
			objInfo.SpaceOccupied = Storage.Current.SpaceOccupied(objAccount.MemberID);
			objInfo.Balance = objInfo.SpaceAllocated - objInfo.SpaceOccupied;
			objInfo.ExpirationDate = objRecord.ExpirationDate;
			return objInfo;
		}
	
		[WebMethod]
		[SoapHeader("Authentication")]
		public DeviceRecord[] GetDevices(string sMemberID)
		{
			return Storage.Current.GetDevices(Authenticate(sMemberID).MemberID);
		}

		[WebMethod]
		[SoapHeader("Authentication")]
		public void AddDevice(string sMemberID, DeviceRecord objDevice)
		{
			Storage.Current.AddDevice(Authenticate(sMemberID).MemberID, objDevice);
		}

		/// <summary>
		/// The member's files whose last version came after dtSince (all of them for DateTime.MinValue).
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public ServerFile[] GetServerImage(string sMemberID, DateTime dtSince)
		{
			return Storage.Current.GetImage(Authenticate(sMemberID).MemberID, dtSince);
		}

		/// <summary>
		/// The file of that ID, or null when the server does not hold it.
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public ServerFile GetServerFile(string sMemberID, string sFileID)
		{
			return Storage.Current.GetFile(Authenticate(sMemberID).MemberID, sFileID);
		}

		[WebMethod]
		[SoapHeader("Authentication")]
		public void UploadChunk(string sMemberID, string sFileID, string sUploadKey, byte[] arrChunk)
		{
			Storage.Current.AppendChunk(Authenticate(sMemberID).MemberID, sFileID, sUploadKey, arrChunk);
		}

		/// <summary>
		/// Makes the chunks sent under sUploadKey the file's next version (sKind Full or Delta; a delta
		/// names the version it is based on). Refused with the fault code QuotaExceeded when the member's
		/// space would not hold it, NotLastVersion when a delta is not based on the last version.
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public ServerFile CommitUpload(string sMemberID, ServerFile objFile, string sUploadKey, string sKind, int nBaseVersion)
		{
			Account objAccount = Authenticate(sMemberID);
			try
			{
				return Storage.Current.CommitUpload(objAccount.MemberID, objFile, sUploadKey, sKind, nBaseVersion);
			}
			catch (UploadRefusedException ex)
			{
				throw new SoapException(ex.Message, new XmlQualifiedName(ex.Reason, Namespace));
			}
		}

		[WebMethod]
		[SoapHeader("Authentication")]
		public byte[] DownloadChunk(string sMemberID, string sFileID, int nVersion, long lOffset, int nCount)
		{
			return Storage.Current.ReadChunk(Authenticate(sMemberID).MemberID, sFileID, nVersion, lOffset, nCount);
		}

		[WebMethod]
		[SoapHeader("Authentication")]
		public int DeleteFiles(string sMemberID, string[] arrFileIDs)
		{
			return Storage.Current.DeleteFiles(Authenticate(sMemberID).MemberID, arrFileIDs);
		}

		[WebMethod]
		[SoapHeader("Authentication")]
		public int DeleteFilesByExtension(string sMemberID, string[] arrExtensions)
		{
			return Storage.Current.DeleteFilesByExtension(Authenticate(sMemberID).MemberID, arrExtensions);
		}

		/// <summary>
		/// Takes the new location, name, keywords and description of the files named by FileID.
		/// </summary>
		[WebMethod]
		[SoapHeader("Authentication")]
		public int SynchronizeFiles(string sMemberID, ServerFile[] arrFiles)
		{
			return Storage.Current.UpdateFiles(Authenticate(sMemberID).MemberID, arrFiles);
		}
	}
}
