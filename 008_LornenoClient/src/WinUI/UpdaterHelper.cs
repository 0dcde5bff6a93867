using System;
using System.IO;

namespace Lorneno.Client.WinUI
{
	/// <summary>
	/// Helper class for the Updater application
	/// </summary>
	public class UpdaterHelper
	{
		public UpdaterHelper()
		{
		}
		System.Collections.ArrayList _objFiles = new System.Collections.ArrayList();
		/// <summary>
		/// Must be set to the copy root, with no trailing separator, before CreatePath is called.
		/// </summary>
		public static string sourcePath;
		/// <summary>
		/// Recursive method to create the directories
		/// </summary>
		/// <param name="source">Source folder</param>
		/// <param name="dest">Destination folder</param>
		public static void CreatePath(string source, string dest)
		{
			string[] mapping = Directory.GetDirectories(source);
			string strData;
			foreach (string dir in mapping)
			{
				// Strips the root and one separator. For example, with sourcePath "C:\src", the
				// folder "C:\src\bin\x86" becomes "bin\x86" and is created as dest\bin\x86.
				strData = dir.Substring (sourcePath.Length+1);
				if(!Directory.Exists(dest + Path.DirectorySeparatorChar + strData))
				{
					Directory.CreateDirectory(dest + Path.DirectorySeparatorChar + strData);
				}
				// Rebuilding from sourcePath gives back dir, so each level is walked under the
				// same root.
				CreatePath(sourcePath + Path.DirectorySeparatorChar +  strData,dest);
			}
		}

		/// <summary>
		/// Gets the updater's configuration file path
		/// </summary>
		/// <param name="configFilePath"></param>
		/// <returns></returns>
		public string GetUpdaterConfigPath(string configFilePath)
		{
			string strConfigPath;
            // Always the file next to the running executable, whatever path is passed in.
            strConfigPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "UpdaterConfiguration.config");
            return strConfigPath;
		}

		/// <summary>
		/// Checks the updaterFolder to determine whether the updates is a full install or patch install
		/// </summary>
		/// <param name="updateFolderPath">The updateFolderPath</param>
		/// <param name="configFilePath">The path to the configuration file</param>
		/// <returns></returns>
		public bool IsUpdatePatch(string updateFolderPath, string configFilePath)
		{
			// A patch only when the folder, once trimmed, is exactly ".".
			if(".".Trim()==updateFolderPath.Trim()) 
			{
				return true;
			}
			else
			{ 
				return false;
			}
		}
		
		/// <summary>
		/// Makes the Path conform to .NET and adds a trailing '\' 
		/// </summary>
		/// <param name="Path">Path of a file</param>
		/// <returns></returns>
		public string MendYourWays(string Path)
		{
			// For example, "C:/Updates/v2" becomes "C:\Updates\v2\". A last segment with a dot,
			// such as "C:\app\v1.2", gets a trailing separator only when it is an existing folder.
			Path = Path.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(),System.IO.Path.DirectorySeparatorChar.ToString());
			if (! System.IO.Path.HasExtension(Path) || System.IO.Directory.Exists(Path)) 
				if(!Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
					Path = Path + System.IO.Path.DirectorySeparatorChar.ToString();
			return Path;
		}
	}
}
