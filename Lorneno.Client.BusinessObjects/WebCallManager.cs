using System;
using System.Net;
using System.Threading;
using System.Web.Services.Protocols;
using Lorneno.Common;
using Lorneno.Client.Base;
using Lorneno.Client.Base.WebServiceProxy;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Makes the calls to the backup web service: the proxy's address is the configured web
	/// connection BackupServiceAddress, the configured proxy server applies, and the SOAP header
	/// carries the member signed in (the last sign-in of this program, else the member of
	/// Config.xml). A call's failure comes out as WebAccessException (the server could not be
	/// reached), InvalidSoapHeaderException (the server refused the header; OnFaultySoapHeaderError
	/// is raised first) or LornenoServerException (any other answer of the server, as inner
	/// exception).
	/// </summary>
	public sealed class WebCallManager
	{
		public const string BackupServiceName = "BackupServiceAddress";

		/// <summary>
		/// The server refused the SOAP header of a call.
		/// </summary>
		public static event ErrorHandler OnFaultySoapHeaderError;

		private static readonly object _objSync = new object();
		private static Member _objSignedIn;

		private WebCallManager()
		{
		}

		/// <summary>
		/// The member the calls are made for, kept at a sign-in.
		/// </summary>
		internal static void SetSignedInMember(Member objMember)
		{
			lock (_objSync)
				_objSignedIn = objMember;
		}

		/// <summary>
		/// The member ID the calls are made for.
		/// </summary>
		internal static string GetMemberID()
		{
			lock (_objSync)
			{
				if (_objSignedIn != null)
					return _objSignedIn.MemberID;
			}
			return ConfigurationManager.CreateConfiguration().GetMemberShipConfiguration().MemberID;
		}

		/// <summary>
		/// The proxy of the backup service, its header filled with the member's credentials.
		/// </summary>
		internal static ArbusWorld CreateBackupService()
		{
			ConfigurationManager objConfig = ConfigurationManager.CreateConfiguration();
			ArbusWorld objService = new ArbusWorld(GetServiceAddress(objConfig, BackupServiceName));
			objService.Proxy = GetProxy(objConfig);
			objService.AuthenticationHeaderValue = CreateHeader(objConfig);
			return objService;
		}

		/// <summary>
		/// The address of the configured web connection of that name; WebAccessException when none
		/// is set.
		/// </summary>
		internal static string GetServiceAddress(ConfigurationManager objConfig, string sConnectionName)
		{
			ConfigWebConnection[] arrConnections = objConfig.GetWebConnectionConfiguration();
			if (arrConnections != null)
			{
				foreach (ConfigWebConnection objConnection in arrConnections)
				{
					if (objConnection != null && objConnection.Name == sConnectionName
						&& objConnection.ServiceAddress != null && objConnection.ServiceAddress.Length != 0)
						return objConnection.ServiceAddress;
				}
			}
			throw new WebAccessException("The address of the web service " + sConnectionName + " is not configured.");
		}

		/// <summary>
		/// The SOAP header naming the member the calls are made for.
		/// </summary>
		internal static AuthenticationHeader CreateHeader(ConfigurationManager objConfig)
		{
			AuthenticationHeader objHeader = new AuthenticationHeader();
			lock (_objSync)
			{
				if (_objSignedIn != null)
				{
					objHeader.LoginID = _objSignedIn.LoginID;
					objHeader.Password = _objSignedIn.Password;
					return objHeader;
				}
			}
			ConfigMemberShip objMemberShip = objConfig.GetMemberShipConfiguration();
			objHeader.LoginID = objMemberShip.LoginID;
			objHeader.Password = objMemberShip.Password;
			return objHeader;
		}

		/// <summary>
		/// The proxy server of Config.xml, or null when none is set.
		/// </summary>
		internal static IWebProxy GetProxy(ConfigurationManager objConfig)
		{
			ConfigProxyInformation objProxy = objConfig.GetProxyInformation();
			if (objProxy == null || !objProxy.ProxyMode || objProxy.ProxyServerName == null || objProxy.ProxyServerName.Length == 0)
				return null;
			WebProxy objWebProxy = objProxy.ServerPort == null || objProxy.ServerPort.Length == 0
				? new WebProxy(objProxy.ProxyServerName)
				: new WebProxy(objProxy.ProxyServerName, int.Parse(objProxy.ServerPort));
			if (objProxy.ProxyUserName != null && objProxy.ProxyUserName.Length != 0)
				objWebProxy.Credentials = new NetworkCredential(objProxy.ProxyUserName, objProxy.ProxyPassword, objProxy.DomainName);
			return objWebProxy;
		}

		/// <summary>
		/// Runs a call of the service, turning its failures into the product's exceptions.
		/// </summary>
		internal static T Call<T>(Func<T> objCall)
		{
			try
			{
				return objCall();
			}
			catch (WebException ex)
			{
				throw new WebAccessException(ex.Message, ex);
			}
			catch (SoapException ex)
			{
				if (ex is SoapHeaderException || IsFault(ex, "InvalidHeader"))
				{
					ErrorHandler objHandler = OnFaultySoapHeaderError;
					if (objHandler != null)
						objHandler(ex);
					throw new InvalidSoapHeaderException(ex.Message, ex);
				}
				throw new LornenoServerException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Whether the exception (or the one it wraps) is the server's fault of that code.
		/// </summary>
		internal static bool IsFault(Exception ex, string sCode)
		{
			SoapException objFault = ex as SoapException;
			if (objFault == null && ex != null)
				objFault = ex.InnerException as SoapException;
			return objFault != null && objFault.Code != null && objFault.Code.Name == sCode;
		}
	
		/// <summary>
		/// Runs a manager's work on a thread of its own (its web calls block, and would hold a pool
		/// thread).
		/// </summary>
		internal static void RunInBackground(ThreadStart objWork)
		{
			Thread objThread = new Thread(objWork);
			objThread.IsBackground = true;
			objThread.Start();
		}
	}
}
