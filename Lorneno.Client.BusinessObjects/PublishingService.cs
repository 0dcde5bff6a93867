using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorneno.Client.BusinessObjects;

namespace Lorneno.Server.PublishingService
{
	/// <summary>
	/// A published file as the publishing service keeps it: the backed-up file's ID, its name,
	/// keywords and description, and the member who published it.
	/// </summary>
	[Serializable]
	public class Publication
	{
		private string _sLornenoFileID;
		private string _sFileName;
		private string _sKeywords;
		private string _sDescription;
		private string _sAuthorID;

		public string LornenoFileID
		{
			get { return _sLornenoFileID; }
			set { _sLornenoFileID = value; }
		}

		public string FileName
		{
			get { return _sFileName; }
			set { _sFileName = value; }
		}

		public string Keywords
		{
			get { return _sKeywords; }
			set { _sKeywords = value; }
		}

		public string Description
		{
			get { return _sDescription; }
			set { _sDescription = value; }
		}

		public string AuthorID
		{
			get { return _sAuthorID; }
			set { _sAuthorID = value; }
		}
	}

	/// <summary>
	/// Proxy of the publishing web service (the web connection "PublishingServiceAddress").
	/// </summary>
	[WebServiceBinding(Name = "PublishingServiceSoap", Namespace = PublishingService.Namespace)]
	public class PublishingService : SharingServiceProxy
	{
		public const string Namespace = "urn:lorneno-server:publishing";
		public const string ConnectionName = "PublishingServiceAddress";

		public PublishingService(ConfigurationManager objConfigurationMgr) : base(objConfigurationMgr, ConnectionName)
		{
		}

		/// <summary>
		/// Publishes the files for the member, replacing earlier publications of the same files.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/Publish", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void Publish(string sMemberID, Publication[] arrPublications)
		{
			this.Invoke("Publish", new object[] { sMemberID, arrPublications });
		}

		/// <summary>
		/// Withdraws the member's publications of the files with these IDs.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/Unpublish", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void Unpublish(string sMemberID, string[] arrLornenoFileIDs)
		{
			this.Invoke("Unpublish", new object[] { sMemberID, arrLornenoFileIDs });
		}

		/// <summary>
		/// What the member has published.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/GetPublishedContent", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public Publication[] GetPublishedContent(string sMemberID)
		{
			return (Publication[])this.Invoke("GetPublishedContent", new object[] { sMemberID })[0];
		}
	}
}
