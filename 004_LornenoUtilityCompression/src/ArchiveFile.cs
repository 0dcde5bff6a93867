/*
 * Event data holding one file name, passed with per-file compressed and decompressed archive
 * notifications.
 */
using System;

namespace Lorneno.Utility.Compression
{
	public class ArchiveFile :EventArgs 
	{	
		#region Private Variable Declaration		
		string _strFileName;
		#endregion
		#region Public Properties		
		public string FileName
		{
			get
			{ return _strFileName; }
			set
			{ _strFileName = value; }
		}
		#endregion
	}
}
