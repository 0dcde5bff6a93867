using System;
using Microsoft.Practices.EnterpriseLibrary.Configuration;
using System.Xml.Serialization;


namespace Lorneno.Utility.Compression.Configuration
{
	/// <summary>
	/// This class abstracts Compression provider settings configuration data
	/// </summary>
	[Serializable]
	[XmlRoot(Namespace="http://www.microsoft.com/practices/enterpriselibrary/09-09-2005/compression",
	ElementName="enterpriselibrary.compressionSettings")]
	public	class	CompressionSettings
	{
		//Section name in the configuration file
		public	const string SectionName="compressionConfiguration";				

		//configuration namespace for the Compression Application Block
		public	const string		ConfigurationNamespace="http://www.microsoft.com/practices/enterpriselibrary/09-09-2005/compression";

		/// <summary>
		/// This collection stores list of Compression Providers
		/// </summary>
		private	CompressionProviderDataCollection	_objCompressionProviderDataCollection = null;

		/// <summary>
		/// This strings stores name of default Compression Provider
		/// </summary>
		private	string 			_strDefaultProviderName	= null;

		/// <summary>
		/// The collection is created up front so deserialization can fill it, because the property
		/// has no setter.
		/// </summary>
		public	CompressionSettings()
		{
			_objCompressionProviderDataCollection = new CompressionProviderDataCollection();
		}

		/// <summary>
		/// This variable gets the Compression Provider Data collection
		/// </summary>
		[XmlArray("compressionProviders",Namespace="http://www.microsoft.com/practices/enterpriselibrary/09-09-2005/compression"),
		XmlArrayItem("compressionProvider", typeof(CompressionProviderData), Namespace="http://www.microsoft.com/practices/enterpriselibrary/09-09-2005/compression")]
		public	CompressionProviderDataCollection CompressionProvider
		{
			get	{	return _objCompressionProviderDataCollection;	}
		}
					
		/// <summary>
		/// This string value read from  default Compression Provider from the configuration file
		/// sets the application to use the specified provider as default Compression Provider
		/// </summary>
		[XmlAttribute("defaultCompressionProvider")]
		public	string	DefaultCompressionProvider
		{
			// Stays null when the attribute is absent, since the setter is never called in that
			// case.
			get { return _strDefaultProviderName; }
			set
			{ 
				// An empty string is accepted here; only null is rejected, and the error code
				// carries the full message text rather than a number.
				if( value != null )
				{
					_strDefaultProviderName = value;
				}
				else
				{
					throw new CompressionException(
						Helper.ExceptionFormatter("Application Error:","An Unknown Error Occured",string.Empty,"Cannot find Default Compression provider"),
						"Cannot find Default Compression provider");
				}
			}
		}
	}
}
