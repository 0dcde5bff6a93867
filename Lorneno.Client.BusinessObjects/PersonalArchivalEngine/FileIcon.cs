using System;
using System.Drawing;
using System.IO;

namespace Lorneno.Client.Log
{
	/// <summary>
	/// The icon the system associates with a file, large or small; none (null) for a file that
	/// is not there or whose icon cannot be read.
	/// </summary>
	public class FileIcon
	{
		/// <summary>
		/// What to ask for: an icon, in its small size.
		/// </summary>
		[Flags]
		public enum SHGetFileInfoConstants
		{
			SHGFI_SMALLICON = 0x1,
			SHGFI_ICON = 0x100
		}

		private Icon _ShellIcon;

		public FileIcon(string sFileName, SHGetFileInfoConstants enFlags)
		{
			if((enFlags & SHGetFileInfoConstants.SHGFI_ICON) == 0 || !File.Exists(sFileName))
				return;
			try
			{
				Icon objIcon = Icon.ExtractAssociatedIcon(sFileName);
				_ShellIcon = (enFlags & SHGetFileInfoConstants.SHGFI_SMALLICON) != 0 ? new Icon(objIcon, 16, 16) : objIcon;
			}
			catch(Exception)
			{
				_ShellIcon = null;
			}
		}

		public Icon ShellIcon
		{
			get { return _ShellIcon; }
		}
	}
}
