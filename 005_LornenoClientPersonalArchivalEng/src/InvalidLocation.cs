using Lorneno.Common ;


namespace Lorneno.Client.PersonalArchivalEngine.Base
{
	/// <summary>
	/// Summary description for InvalidLocation.
	/// </summary>
	[EntityMapAttribute( "INVALIDLOCATION" )]
	public class InvalidLocation:Location
	{
		/// <summary>
		/// Tag is typed as object, so it can hold any value.
		/// </summary>
		private object _Tag ;
		private string _sSourceLocationID ;
		private string _sArchivalJobID ;
		public InvalidLocation(string strPath):base(strPath)
		{
			
		}
		public InvalidLocation()
		{
			
		}

		/// <summary>
		/// The backing field is named _sSourceLocationID but holds InvalidLocationID.
		/// </summary>
		[PropertyMapAttribute( "INVALIDLOCATIONID" )]
		public string InvalidLocationID
		{ 
			get
			{
				return _sSourceLocationID ;
			}
			set
			{
				_sSourceLocationID = value ;
			}
		}

		[PropertyMapAttribute( "TAG" )]
		public object Tag
		{
			get
			{
				return _Tag ;
			}
			set
			{
				_Tag = value ;
			}
		}
		[PropertyMapAttribute( "ARCHIVALJOBID" )]
		public string ArchivalJobID
		{ 
			get
			{
				return _sArchivalJobID ;
			}
			set
			{
				_sArchivalJobID = value ;
			}
		}

	}
}
