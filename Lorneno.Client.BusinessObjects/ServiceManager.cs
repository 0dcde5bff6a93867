using System;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.Base.WebServiceProxy;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// A machine of the member, registered with the server.
	/// </summary>
	[Serializable]
	public class Device
	{
		private string _sDeviceID;
		private string _sMemberID;
		private string _sName;
		private string _sDescription;
		private string _sOSVersion;
		private string _sSystemName;

		public string DeviceID
		{
			get { return _sDeviceID; }
			set { _sDeviceID = value; }
		}

		public string MemberID
		{
			get { return _sMemberID; }
			set { _sMemberID = value; }
		}

		public string Name
		{
			get { return _sName; }
			set { _sName = value; }
		}

		public string Description
		{
			get { return _sDescription; }
			set { _sDescription = value; }
		}

		public string OSVersion
		{
			get { return _sOSVersion; }
			set { _sOSVersion = value; }
		}

		public string SystemName
		{
			get { return _sSystemName; }
			set { _sSystemName = value; }
		}
	}

	/// <summary>
	/// The member's dealings with the backup service: sign-in, membership, devices, and the
	/// deletion of backed-up files on the server. Login answers through the static OnLogin (a
	/// failure) or OnLoginSuccess; GetMemberShip and the deletions run in the background and
	/// answer through OnGetMemberShipStatus and OnServerFilesDeleted, or OnError.
	/// </summary>
	public class ServiceManager
	{
		public delegate void LoginStatusHandler(LoginStatus enLoginStatus);
		public delegate void MemberHandler(Member objMember);
		public delegate void MemberShipStatusHandler(MemberShipStatus enMemberShipStatus);

		public static event LoginStatusHandler OnLogin;
		public static event MemberHandler OnLoginSuccess;
		public static event MemberShipStatusHandler OnGetMemberShipStatus;
		public static event EventHandler OnServerFilesDeleted;

		public event ErrorHandler OnError;

		/// <summary>
		/// Signs the member in with its login e-mail and password hash. On success the member,
		/// filled with its IDs and name, goes to OnLoginSuccess and the later calls are made for
		/// it; else OnLogin tells why (WrongCredentials, AccountDeactivated, ServerNotRunning, or
		/// Failed for a refused call, which OnError or WebCallManager.OnFaultySoapHeaderError
		/// report).
		/// </summary>
		public void Login(Member objMember)
		{
			LoginResult objResult;
			try
			{
				ArbusWorld objService = WebCallManager.CreateBackupService();
				objResult = WebCallManager.Call(() => objService.Login(objMember.LoginID, objMember.Password));
			}
			catch (WebAccessException)
			{
				RaiseLogin(LoginStatus.ServerNotRunning);
				return;
			}
			catch (InvalidSoapHeaderException)
			{
				RaiseLogin(LoginStatus.Failed);
				return;
			}
			catch (LornenoServerException ex)
			{
				RaiseError(ex);
				RaiseLogin(LoginStatus.Failed);
				return;
			}
			if (objResult.Status == "WrongCredentials")
			{
				RaiseLogin(LoginStatus.WrongCredentials);
				return;
			}
			if (objResult.Status == "AccountDeactivated")
			{
				RaiseLogin(LoginStatus.AccountDeactivated);
				return;
			}
			objMember.MemberID = objResult.MemberID;
			objMember.MemberShipID = objResult.MemberShipID;
			objMember.LoginID = objResult.LoginID;
			objMember.FirstName = objResult.FirstName;
			WebCallManager.SetSignedInMember(objMember);
			MemberHandler objHandler = OnLoginSuccess;
			if (objHandler != null)
				objHandler(objMember);
		}

		/// <summary>
		/// The member's subscription, or null when it has none in force. Throws WebAccessException,
		/// InvalidSoapHeaderException or LornenoServerException.
		/// </summary>
		public MemberShip GetMemberShipSync(Member objMember)
		{
			ArbusWorld objService = WebCallManager.CreateBackupService();
			MemberShipInfo objInfo = WebCallManager.Call(() => objService.GetMemberShip(objMember.MemberID));
			if (objInfo == null)
				return null;
			MemberShip objMemberShip = new MemberShip();
			objMemberShip.SpaceAllocated = objInfo.SpaceAllocated;
			objMemberShip.SpaceOccupied = objInfo.SpaceOccupied;
			objMemberShip.Balance = objInfo.Balance;
			objMemberShip.ExpirationDate = objInfo.ExpirationDate;
			return objMemberShip;
		}

		/// <summary>
		/// Asks for the member's subscription in the background and keeps its figures in the
		/// configuration's membership; OnGetMemberShipStatus tells whether it is in force, OnError
		/// why it could not be read.
		/// </summary>
		public void GetMemberShip(Member objMember)
		{
			WebCallManager.RunInBackground(delegate
			{
				try
				{
					MemberShip objMemberShip = GetMemberShipSync(objMember);
					if (objMemberShip != null)
					{
						ConfigurationManager objConfig = ConfigurationManager.CreateConfiguration();
						ConfigMemberShip objConfigMemberShip = objConfig.GetMemberShipConfiguration();
						objConfigMemberShip.SpaceLeft = objMemberShip.Balance;
						objConfigMemberShip.SpaceOccupied = objMemberShip.SpaceOccupied;
						objConfigMemberShip.SpaceProvided = objMemberShip.SpaceAllocated;
						objConfigMemberShip.ValidUpto = objMemberShip.ExpirationDate;
						objConfig.SetMemberShipConfiguration(objConfigMemberShip);
						objConfig.Save();
					}
					MemberShipStatus enStatus = objMemberShip == null ? MemberShipStatus.Expired : MemberShipStatus.Active;
					MemberShipStatusHandler objHandler = OnGetMemberShipStatus;
					if (objHandler != null)
						objHandler(enStatus);
				}
				catch (Exception ex)
				{
					RaiseError(ex);
				}
			});
		}

		/// <summary>
		/// The devices the member registered.
		/// </summary>
		public Device[] GetDevices(string sMemberID)
		{
			ArbusWorld objService = WebCallManager.CreateBackupService();
			DeviceRecord[] arrRecords = WebCallManager.Call(() => objService.GetDevices(sMemberID));
			Device[] arrDevices = new Device[arrRecords == null ? 0 : arrRecords.Length];
			for (int i = 0; i < arrDevices.Length; i++)
			{
				arrDevices[i] = new Device();
				arrDevices[i].MemberID = sMemberID;
				arrDevices[i].DeviceID = arrRecords[i].DeviceID;
				arrDevices[i].Name = arrRecords[i].Name;
				arrDevices[i].Description = arrRecords[i].Description;
				arrDevices[i].OSVersion = arrRecords[i].OSVersion;
				arrDevices[i].SystemName = arrRecords[i].SystemName;
			}
			return arrDevices;
		}

		/// <summary>
		/// Registers the device for the member.
		/// </summary>
		public void AddDevice(Member objMember, Device objDevice)
		{
			DeviceRecord objRecord = new DeviceRecord();
			objRecord.DeviceID = objDevice.DeviceID;
			objRecord.Name = objDevice.Name;
			objRecord.Description = objDevice.Description;
			objRecord.OSVersion = objDevice.OSVersion;
			objRecord.SystemName = objDevice.SystemName;
			ArbusWorld objService = WebCallManager.CreateBackupService();
			WebCallManager.Call<object>(() => { objService.AddDevice(objMember.MemberID, objRecord); return null; });
		}

		/// <summary>
		/// Deletes the files (by LornenoFileID) on the server, in the background; then
		/// OnServerFilesDeleted, or OnError.
		/// </summary>
		public void DeleteServerFiles(Member objMember, LornenoFile[] arrFiles)
		{
			string[] arrIDs = new string[arrFiles.Length];
			for (int i = 0; i < arrFiles.Length; i++)
				arrIDs[i] = arrFiles[i].LornenoFileID;
			Delete(objService => objService.DeleteFiles(objMember.MemberID, arrIDs));
		}

		/// <summary>
		/// Deletes the member's files of those types (extensions, without the dot) on the server,
		/// in the background; then OnServerFilesDeleted, or OnError.
		/// </summary>
		public void DeleteServerFilesByExtension(Member objMember, string[] arrExtensions)
		{
			Delete(objService => objService.DeleteFilesByExtension(objMember.MemberID, arrExtensions));
		}

		private void Delete(Func<ArbusWorld, int> objCall)
		{
			WebCallManager.RunInBackground(delegate
			{
				try
				{
					ArbusWorld objService = WebCallManager.CreateBackupService();
					WebCallManager.Call(() => objCall(objService));
				}
				catch (Exception ex)
				{
					RaiseError(ex);
					return;
				}
				EventHandler objHandler = OnServerFilesDeleted;
				if (objHandler != null)
					objHandler(this, EventArgs.Empty);
			});
		}

		private static void RaiseLogin(LoginStatus enStatus)
		{
			LoginStatusHandler objHandler = OnLogin;
			if (objHandler != null)
				objHandler(enStatus);
		}

		private void RaiseError(Exception ex)
		{
			ErrorHandler objHandler = OnError;
			if (objHandler != null)
				objHandler(ex);
		}
	}
}
