using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Configuration;
using System.Xml.Serialization;

namespace Lorneno.Utility.Compression.Configuration
{
	/// <summary>
	/// This Class abstracts data for Compression Provider configuration
	/// </summary>
	[XmlRoot(Namespace="http://www.microsoft.com/practices/enterpriselibrary/09-09-2005/compression",
	ElementName="compressionProvider")]
	[XmlInclude(typeof(CustomCompressionProviderData))]
	public	abstract class	CompressionProviderData	:	ProviderData
	{
		
		//private variables
		private string					_strAlgorithmNo;
		/// <summary>
		/// Both strings stay null until the serializer or a caller sets them, because the setters
		/// reject null and empty values.
		/// </summary>
		private string					_strVersionNumber;

		//Variable holds settings for the Compression Provider
		private	CompressionProviderSettings	_objCompressionProviderSettings = null;


		/// <summary>
		/// This sets/gets Algorithm no in configuration file for the Compression provider
		/// </summary>
		[XmlAttribute("algorithmNumber")]
		public string AlgorithmNumber
		{
			get	{	return _strAlgorithmNo;	}
			set	{
				// A null or empty algorithm number throws error code 153 instead of clearing the
				// stored value.
				if( value != null && value != string.Empty )
				{
					_strAlgorithmNo = value;
				}
				else
				{
					throw new CompressionException("Algorithm No is Null or empty","153");
				}
			}
		}

		/// <summary>
		/// This sets/gets VersionNumber in configuration file for the Compression provider
		/// </summary>
		[XmlAttribute("versionNumber")]
		public string VersionNumber
		{
			get	{	return _strVersionNumber;	}
			set	{
				if( value != null && value != string.Empty )
				{
					_strVersionNumber = value;
				}
				else
				{
					// A null or empty version number throws error code 152, so a value once set
					// can never be cleared.
					throw new CompressionException("Version No is null or empty","152");
				}

			}
		}

		/// <summary>
		/// Settings for Compression Provider
		/// </summary>
		[XmlElement("compressionProviderSettings", typeof(CompressionProviderSettings))]
		public CompressionProviderSettings ProviderSettings
		{
			get	{	return _objCompressionProviderSettings;	}
			set	{
				// A null assignment is ignored, so the settings object set earlier stays in place.
				if( value != null )
				{
					_objCompressionProviderSettings = value;
				}
			}
		}

		/// <summary>
		/// This sets/gets the Compression Provider name in configuration file 
		/// for the Compression provider
		/// </summary>
		[XmlAttribute("name")]
		public override string Name
		{
			get{ return base.Name; }
			set	{
				// "$Default$" and any name containing "|" are refused with code 146; a null name
				// throws on the Equals call before that check runs.
				if( value.Equals("$Default$") || value.IndexOf("|") != -1 )
				{
					throw new CompressionException(
						Helper.ExceptionFormatter("Application Error:","An Unknown Error Occured",string.Empty,"146"),
						"146");
				}
				base.Name = value;
			}
		}

		/// <summary>
		/// Only this constructor creates the settings object; the named constructor leaves
		/// ProviderSettings null.
		/// </summary>
		protected CompressionProviderData(){
		
			//Instantiate Settings for Compression Provider
			_objCompressionProviderSettings = new CompressionProviderSettings();
		
		}

		/// <summary>
		/// ProviderSettings stays null here until it is assigned.
		/// </summary>
		protected CompressionProviderData(string strName):base(strName)
		{

		}
	}

	/// <summary>
	/// This class is helper class for serialization
	/// </summary>
	[Serializable]
	public  class CompressionProviderDataCollection : ProviderDataCollection
	{
		/// <summary>
		/// This subroutine is overloaded property for this class
		/// </summary>
		public CompressionProviderData this[int index]
		{
			get{
				  // The cast throws if the stored entry is not a CompressionProviderData.
				  return (CompressionProviderData)GetProvider(index);
			   }

			set{
			         SetProvider(index,value);
			   }
		}

		/// <summary>
		/// This subroutine is overloaded property for this class
		/// </summary>
		public CompressionProviderData this[string index]
		{
			get{
				 return (CompressionProviderData)GetProvider(index);
			   }
			set{
				 SetProvider( index, value);
			   }
		}

		/// <summary>
		/// This method add the CompressionProviderData to the collection
		/// </summary>
		public void Add(CompressionProviderData providerData)
		{
			AddProvider( providerData);
		}
	}
	
	/// <summary>
	/// This class abstracts specific configurations settings for Compression provider
	/// </summary>
	[Serializable]
	public	class	CompressionProviderSettings
	{
			
		/// <summary>
		/// Buffered IO is the default when the attribute is absent.
		/// </summary>
		private	bool				_IsUnbufferedIO		=	false;

		public	CompressionProviderSettings(){}

		/// <summary>
		/// Get or sets UNBUFFERED_IO values in configuration file
		/// for file access the Compression provider
		/// UNBUFFERED_IO values permits write through data until it is re-read from disk.
		/// </summary>
		[XmlAttribute("isUnbufferedIO")]
		public	bool	UnbufferedIO
		{
			get { return _IsUnbufferedIO; }
			set { _IsUnbufferedIO = value;	}
		}

	}
}
