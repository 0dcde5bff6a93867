// Stand-in for the Lorneno server's store: the data folder of the LornenoServer stand-in. Each account is
// a folder accounts/<member id>/ holding account.xml (login e-mail, password hash, names), devices.xml,
// files/<file id>/ (file.xml: where the file is on the client and its versions; <n>.bin: each version
// as uploaded) and, when a test's own call wrote it, membership.xml (the paid subscription: space and
// expiry; the stand-in writes none by itself).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace Lorneno.Server.Stub
{
	/// <summary>
	/// An account of the service. Password is the hash the client sends (BitConverter text of the MD5 of
	/// the password's UTF-16 bytes).
	/// </summary>
	public class Account
	{
		public string MemberID;
		public string MemberShipID;
		public string LoginID;
		public string Password;
		public string FirstName;
		public bool Deactivated;
	}

	/// <summary>
	/// A member's subscription: the space it gives, in bytes, and when it ends.
	/// </summary>
	public class MemberShipRecord
	{
		public long SpaceAllocated;
		public DateTime ExpirationDate;
	}

	/// <summary>
	/// The data folder: accounts, their memberships, devices and files.
	/// </summary>
	public partial class Storage
	{
		/// <summary>
		/// The store the site's services use (set when the host starts).
		/// </summary>
		public static Storage Current;

		private static readonly object _objSync = new object();
		private readonly string _sRoot;

		public Storage(string sRoot)
		{
			_sRoot = sRoot;
		}

		public string Root
		{
			get { return _sRoot; }
		}

		/// <summary>
		/// The lock every change to the store is made under.
		/// </summary>
		public static object Sync
		{
			get { return _objSync; }
		}

		#region Accounts

		/// <summary>
		/// The password hash the client sends for a password.
		/// </summary>
		public static string HashPassword(string sPassword)
		{
			using (MD5 objMD5 = MD5.Create())
				return BitConverter.ToString(objMD5.ComputeHash(Encoding.Unicode.GetBytes(sPassword)));
		}

		/// <summary>
		/// Adds an account for an e-mail address and password; returns its member ID.
		/// </summary>
		public string AddAccount(string sLoginID, string sPassword)
		{
			lock (_objSync)
			{
				if (FindAccount(sLoginID) != null)
					throw new InvalidOperationException("An account for " + sLoginID + " exists already.");
				Account objAccount = new Account();
				objAccount.MemberID = Guid.NewGuid().ToString("N");
				objAccount.MemberShipID = Guid.NewGuid().ToString("N");
				objAccount.LoginID = sLoginID;
				objAccount.Password = HashPassword(sPassword);
				objAccount.FirstName = sLoginID.Split('@')[0];
				Directory.CreateDirectory(MemberFolder(objAccount.MemberID));
				Write(Path.Combine(MemberFolder(objAccount.MemberID), "account.xml"), objAccount);
				return objAccount.MemberID;
			}
		}

		/// <summary>
		/// The account of a login e-mail (case aside), or null.
		/// </summary>
		public Account FindAccount(string sLoginID)
		{
			string sAccounts = Path.Combine(_sRoot, "accounts");
			if (sLoginID == null || !Directory.Exists(sAccounts))
				return null;
			foreach (string sFolder in Directory.GetDirectories(sAccounts))
			{
				Account objAccount = Read<Account>(Path.Combine(sFolder, "account.xml"));
				if (objAccount != null && string.Equals(objAccount.LoginID, sLoginID, StringComparison.OrdinalIgnoreCase))
					return objAccount;
			}
			return null;
		}

		/// <summary>
		/// The account of a member ID, or null.
		/// </summary>
		public Account GetAccount(string sMemberID)
		{
			if (string.IsNullOrEmpty(sMemberID) || sMemberID.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || sMemberID.Contains(".."))
				return null;
			return Read<Account>(Path.Combine(MemberFolder(sMemberID), "account.xml"));
		}

		/// <summary>
		/// The account whose login and password hash these are, or null.
		/// </summary>
		public Account SignIn(string sLoginID, string sPassword)
		{
			Account objAccount = FindAccount(sLoginID);
			if (objAccount == null || objAccount.Password != sPassword)
				return null;
			return objAccount;
		}

		/// <summary>
		/// The member's subscription, or null when the member has none.
		/// </summary>
		public MemberShipRecord GetMemberShip(string sMemberID)
		{
			return Read<MemberShipRecord>(Path.Combine(MemberFolder(sMemberID), "membership.xml"));
		}

		/// <summary>
		/// Writes a member's subscription (tests only: the stand-in sells none).
		/// </summary>
		public void SetMemberShip(string sMemberID, MemberShipRecord objMemberShip)
		{
			lock (_objSync)
				Write(Path.Combine(MemberFolder(sMemberID), "membership.xml"), objMemberShip);
		}

		/// <summary>
		/// The bytes the member's stored files take.
		/// </summary>
		public long SpaceOccupied(string sMemberID)
		{
			string sFiles = Path.Combine(MemberFolder(sMemberID), "files");
			long lTotal = 0;
			if (Directory.Exists(sFiles))
				foreach (string sFile in Directory.GetFiles(sFiles, "*", SearchOption.AllDirectories))
					if (sFile.EndsWith(".bin"))
						lTotal += new FileInfo(sFile).Length;
			return lTotal;
		}

		public string MemberFolder(string sMemberID)
		{
			return Path.Combine(_sRoot, "accounts", sMemberID);
		}

		#endregion

		#region XML files

		public static T Read<T>(string sPath) where T : class
		{
			if (!File.Exists(sPath))
				return null;
			using (FileStream objStream = File.OpenRead(sPath))
				return (T)new XmlSerializer(typeof(T)).Deserialize(objStream);
		}

		public static void Write<T>(string sPath, T objValue)
		{
			string sTemp = sPath + ".tmp";
			using (FileStream objStream = File.Create(sTemp))
				new XmlSerializer(typeof(T)).Serialize(objStream, objValue);
			if (File.Exists(sPath))
				File.Delete(sPath);
			File.Move(sTemp, sPath);
		}

		#endregion
	}
}
