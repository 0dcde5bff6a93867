using System;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// The SOAP header every publishing and collaboration call carries: the signed-in member's
	/// login (e-mail) and password hash, as Config.xml keeps them (the services read it as their
	/// AuthenticationHeader).
	/// </summary>
	[XmlRoot("AuthenticationHeader")]
	public class SharingAuthenticationHeader : SoapHeader
	{
		public string LoginID;
		public string Password;
	}

	/// <summary>
	/// What the publishing and collaboration proxies share: the address is that of the web
	/// connection of Config.xml named after the service, the configured proxy server is used, and
	/// the member of Config.xml's membership section signs every call.
	/// </summary>
	public abstract class SharingServiceProxy : SoapHttpClientProtocol
	{
		public SharingAuthenticationHeader Authentication;

		protected SharingServiceProxy(ConfigurationManager objConfigurationMgr, string sConnectionName)
		{
			foreach(ConfigWebConnection objConnection in objConfigurationMgr.GetWebConnectionConfiguration())
			{
				if(objConnection != null && objConnection.Name == sConnectionName)
					this.Url = objConnection.ServiceAddress;
			}
			if(this.Url == null || this.Url == String.Empty)
				throw new InvalidOperationException("Config.xml has no address for the web connection " + sConnectionName + ".");

			ConfigProxyInformation objProxy = objConfigurationMgr.GetProxyInformation();
			if(objProxy != null && objProxy.ProxyMode && objProxy.ProxyServerName != null && objProxy.ProxyServerName != String.Empty)
			{
				WebProxy objWebProxy = new WebProxy(objProxy.ProxyServerName, int.Parse(objProxy.ServerPort));
				if(objProxy.ProxyUserName != null && objProxy.ProxyUserName != String.Empty)
					objWebProxy.Credentials = new NetworkCredential(objProxy.ProxyUserName, objProxy.ProxyPassword, objProxy.DomainName);
				else
					objWebProxy.Credentials = CredentialCache.DefaultCredentials;
				this.Proxy = objWebProxy;
			}

			ConfigMemberShip objMemberShip = objConfigurationMgr.GetMemberShipConfiguration();
			this.Authentication = new SharingAuthenticationHeader();
			this.Authentication.LoginID = objMemberShip.LoginID;
			this.Authentication.Password = objMemberShip.Password;
		}
	}
}
