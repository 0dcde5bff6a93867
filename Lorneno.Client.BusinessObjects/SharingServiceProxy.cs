using System;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// The SOAP header every publishing and collaboration call carries: the signed-in member's
	/// login (e-mail) and password hash (the services read it as their AuthenticationHeader).
	/// </summary>
	[XmlRoot("AuthenticationHeader")]
	public class SharingAuthenticationHeader : SoapHeader
	{
		public string LoginID;
		public string Password;
	}

	/// <summary>
	/// What the publishing and collaboration proxies share: as for the backup service
	/// (WebCallManager), the address is that of the web connection of Config.xml named after the
	/// service, the configured proxy server is used, and the member signed in signs every call.
	/// </summary>
	public abstract class SharingServiceProxy : SoapHttpClientProtocol
	{
		public SharingAuthenticationHeader Authentication;

		protected SharingServiceProxy(ConfigurationManager objConfigurationMgr, string sConnectionName)
		{
			this.Url = WebCallManager.GetServiceAddress(objConfigurationMgr, sConnectionName);
			this.Proxy = WebCallManager.GetProxy(objConfigurationMgr);
			Lorneno.Client.Base.WebServiceProxy.AuthenticationHeader objHeader = WebCallManager.CreateHeader(objConfigurationMgr);
			this.Authentication = new SharingAuthenticationHeader();
			this.Authentication.LoginID = objHeader.LoginID;
			this.Authentication.Password = objHeader.Password;
		}
	}
}
