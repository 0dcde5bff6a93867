using System;
using System.IO;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// The file chores of the agent and of the application checker: attributes, empty marker
	/// files and deletion.
	/// </summary>
	public sealed class FileHelper
	{
		private FileHelper()
		{
		}

		/// <summary>
		/// Clears the read-only attribute, keeping the others. A missing file is left alone.
		/// </summary>
		public static void ChangeFileAttributesToWritable(string path)
		{
			if(!File.Exists(path))
				return;
			FileAttributes attributes = File.GetAttributes(path);
			if((attributes & FileAttributes.ReadOnly) != 0)
				File.SetAttributes(path, attributes & ~FileAttributes.ReadOnly);
		}

		public static void MakeFileReadOnly(string path)
		{
			File.SetAttributes(path, File.GetAttributes(path) | FileAttributes.ReadOnly);
		}

		/// <summary>
		/// Creates the file empty, with its folder; an existing file is truncated to zero bytes.
		/// </summary>
		public static void CreateZeroByteFile(string path)
		{
			string folder = Path.GetDirectoryName(Path.GetFullPath(path));
			if(!Directory.Exists(folder))
				Directory.CreateDirectory(folder);
			using(FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
			}
		}

		/// <summary>
		/// Deletes the file even when it is read-only; a missing file is no error.
		/// </summary>
		public static void DeleteFile(string path)
		{
			if(!File.Exists(path))
				return;
			ChangeFileAttributesToWritable(path);
			File.Delete(path);
		}
	}
}
