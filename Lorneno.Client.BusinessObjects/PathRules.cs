using System;
using System.IO;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// The path rules the backup list, the watchers and the scanner share: paths compare without
	/// regard to case and to the kind or number of trailing separators, as on Windows.
	/// </summary>
	internal sealed class PathRules
	{
		private PathRules()
		{
		}

		/// <summary>
		/// Both separators become the platform's, the trailing one is dropped, and the text is
		/// lower-cased, so "C:/Docs/" and "c:\docs" give the same key.
		/// </summary>
		public static string Key(string path)
		{
			if(path == null)
				return string.Empty;
			string key = path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
			if(key.Length > 1)
				key = key.TrimEnd(Path.DirectorySeparatorChar);
			return key.ToLower();
		}

		public static bool IsSame(string path1, string path2)
		{
			return Key(path1) == Key(path2);
		}

		/// <summary>
		/// True when path is the folder itself or lies anywhere below it.
		/// </summary>
		public static bool IsUnder(string path, string folder)
		{
			string p = Key(path);
			string f = Key(folder);
			return p == f || p.StartsWith(f + Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// True when path lies directly in the folder, not in one of its subfolders.
		/// </summary>
		public static bool IsDirectChild(string path, string folder)
		{
			string p = Key(path);
			int index = p.LastIndexOf(Path.DirectorySeparatorChar);
			return index >= 0 && p.Substring(0, index) == Key(folder);
		}

		/// <summary>
		/// True when the location covers the path: a deep location every file below it, a shallow
		/// one the files directly in it, or the path itself when the location names a file.
		/// </summary>
		public static bool IsCovered(string path, string location, bool includeSubDirectories)
		{
			if(IsSame(path, location))
				return true;
			return includeSubDirectories ? IsUnder(path, location) : IsDirectChild(path, location);
		}

		/// <summary>
		/// Filters are extensions without the dot ("doc"); "*" and "*.*" take every file. A null
		/// list takes every file, an empty one none.
		/// </summary>
		public static bool MatchesFilters(string path, string[] filters)
		{
			if(filters == null)
				return true;
			string ext = Path.GetExtension(path).TrimStart('.').ToLower();
			foreach(string filter in filters)
			{
				if(filter == null)
					continue;
				string f = filter.Trim().TrimStart('*').TrimStart('.').ToLower();
				if(f == string.Empty || f == "*" || f == ext)
					return true;
			}
			return false;
		}

		public static bool IsExcluded(string path, string[] excludedLocations)
		{
			if(excludedLocations != null)
			{
				foreach(string excluded in excludedLocations)
				{
					if(excluded != null && IsUnder(path, excluded))
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The callers hand over the attributes a file may carry and still be backed up
		/// (ReadOnly, Archive, Compressed...). A file carrying any other one (Hidden, System,
		/// Temporary) is skipped.
		/// </summary>
		public static bool HasSkippedAttributes(string path, FileAttributes allowed)
		{
			FileAttributes attributes;
			try
			{
				attributes = File.GetAttributes(path);
			}
			catch(IOException)
			{
				return true;
			}
			catch(UnauthorizedAccessException)
			{
				return true;
			}
			FileAttributes others = attributes & ~(allowed | FileAttributes.Normal | FileAttributes.Directory);
			return others != 0;
		}
	}
}
