using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;

namespace Lorneno.Server.CollaborationService
{
	/// <summary>
	/// Proxy of the collaboration web service (the web connection "CollaborationServiceAddress"):
	/// shares, their members and contents, the address book and the recent share files.
	/// </summary>
	[WebServiceBinding(Name = "CollaborationServiceSoap", Namespace = CollaborationService.Namespace)]
	public class CollaborationService : SharingServiceProxy
	{
		public const string Namespace = "urn:lorneno-server:collaboration";
		public const string ConnectionName = "CollaborationServiceAddress";

		public CollaborationService(ConfigurationManager objConfigurationMgr) : base(objConfigurationMgr, ConnectionName)
		{
		}

		/// <summary>
		/// Makes the share with its members and contents; each member's address goes into the
		/// initiator's address book and each content into the recent share files.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/AddShare", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void AddShare(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareMember[] arrMembers, LornenoShareContent[] arrContents)
		{
			this.Invoke("AddShare", new object[] { objShare, objInitiator, arrMembers, arrContents });
		}

		/// <summary>
		/// Deletes the share; returns the IDs of its contents that no other share of the initiator holds.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/DeleteShare", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string[] DeleteShare(LornenoShare objShare, LornenoShareMember objInitiator)
		{
			return (string[])this.Invoke("DeleteShare", new object[] { objShare, objInitiator })[0];
		}

		/// <summary>
		/// Writes the share's name, description, validity, password and settings.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/UpdateShare", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void UpdateShare(LornenoShare objShare, LornenoShareMember objInitiator)
		{
			this.Invoke("UpdateShare", new object[] { objShare, objInitiator });
		}

		/// <summary>
		/// The shares the member moderates, of the type (LornenoAll: of every type).
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/GetShares", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public LornenoShare[] GetShares(LornenoShareMember objMember, ShareType enType)
		{
			return (LornenoShare[])this.Invoke("GetShares", new object[] { objMember, enType })[0];
		}

		/// <summary>
		/// Adds members to the share (and their addresses to the initiator's address book).
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/AddMembers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void AddMembers(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareMember[] arrMembers)
		{
			this.Invoke("AddMembers", new object[] { objShare, objInitiator, arrMembers });
		}

		/// <summary>
		/// Removes the members with these IDs from the share.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/DeleteMembers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void DeleteMembers(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareMember[] arrMembers)
		{
			this.Invoke("DeleteMembers", new object[] { objShare, objInitiator, arrMembers });
		}

		/// <summary>
		/// Writes the e-mail addresses and names of the share's members with these IDs.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/UpdateMembers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void UpdateMembers(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareMember[] arrMembers)
		{
			this.Invoke("UpdateMembers", new object[] { objShare, objInitiator, arrMembers });
		}

		/// <summary>
		/// The share's members.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/GetMembers", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public LornenoShareMember[] GetMembers(LornenoShare objShare)
		{
			return (LornenoShareMember[])this.Invoke("GetMembers", new object[] { objShare })[0];
		}

		/// <summary>
		/// Adds contents to the share (and to the initiator's recent share files).
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/AddContents", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void AddContents(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareContent[] arrContents)
		{
			this.Invoke("AddContents", new object[] { objShare, objInitiator, arrContents });
		}

		/// <summary>
		/// Removes the contents with these IDs from the share.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/DeleteContents", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void DeleteContents(LornenoShare objShare, LornenoShareMember objInitiator, LornenoShareContent[] arrContents)
		{
			this.Invoke("DeleteContents", new object[] { objShare, objInitiator, arrContents });
		}

		/// <summary>
		/// The share's contents.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/GetContents", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public LornenoShareContent[] GetContents(LornenoShare objShare)
		{
			return (LornenoShareContent[])this.Invoke("GetContents", new object[] { objShare })[0];
		}

		/// <summary>
		/// The addresses the member shared with in shares of the type, the latest first, at most nCount.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/RetrieveAddresses", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public LornenoShareMember[] RetrieveAddresses(LornenoShareMember objMember, ShareType enType, int nCount)
		{
			return (LornenoShareMember[])this.Invoke("RetrieveAddresses", new object[] { objMember, enType, nCount })[0];
		}

		/// <summary>
		/// The IDs of the files the member shared in shares of the type, the latest first, at most nCount.
		/// </summary>
		[SoapHeader("Authentication")]
		[SoapDocumentMethod(Namespace + "/RetrieveRecentShareFiles", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string[] RetrieveRecentShareFiles(LornenoShareMember objMember, ShareType enType, int nCount)
		{
			return (string[])this.Invoke("RetrieveRecentShareFiles", new object[] { objMember, enType, nCount })[0];
		}
	}
}
