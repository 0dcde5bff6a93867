using Microsoft.Practices.EnterpriseLibrary.Configuration;
using System.Xml.Serialization;

namespace Lorneno.Utility.Compression.Configuration
{
	/// <summary>
	/// Custom Compression provider data
	/// </summary>
	[XmlRoot(Namespace="http://www.microsoft.com/practices/enterpriselibrary/09-09-2005/compression",
	ElementName="compressionProvider")]
	public class CustomCompressionProviderData:CompressionProviderData
	{

		private string typeName;	
		/// <summary>
		/// Created in both constructors, so Extensions is never null after construction.
		/// </summary>
		private NameValueItemCollection extensions = null;		


		/// <summary>
		/// This Property sets/gets type attribute for 
		/// custom Compression provider in the configuration file
		/// </summary>
		[XmlAttribute("type")]
		override public string TypeName
		{
			get { return typeName;	}
			set	
			{ 
				// A null or empty type throws code 143, so TypeName stays null until a valid value
				// is set.
				if(value != null && value != string.Empty)
				{
					this.typeName = value; 
				}
				else
				{
					throw new CompressionException(
						Helper.ExceptionFormatter("Application Error:","An Unknown Error Occured",string.Empty,"143"),
						"143");
				}

			}
		}

		/// <summary>
		/// The properties specified in this collection are 
		/// available to the Compression provider at run time;
		/// </summary>
		[XmlArray("extensions",Namespace="http://www.microsoft.com/practices/enterpriselibrary/09-09-2005/compression"),
		XmlArrayItem("extension",typeof(	NameValueItem), 
		Namespace="http://www.microsoft.com/practices/enterpriselibrary/09-09-2005/compression")]
		public NameValueItemCollection Extensions
		{
			// There is no setter, so the serializer adds extension items to this existing
			// collection.
			get	{	return extensions;	}
		}

		/// <summary>
		/// Default constructor
		/// Creates the instance of Custom Compression provider data
		/// </summary>
		public CustomCompressionProviderData():base(string.Empty)
		{
			//Instantiate Name Value Item Collection
			extensions = new NameValueItemCollection();
		}

		/// <summary>
		/// Overloaded consrtuctor
		/// Creates the instance of Custom Compression provider data
		/// </summary>
		/// <param name="strName">Provider name</param>
		/// <param name="strType">Provider type name</param>
		public CustomCompressionProviderData(string strName,string strType):base(strName)
		{
			this.typeName = strType;
			//Instantiate Name Value Item Collection
			extensions = new NameValueItemCollection();
		}

	}
}
