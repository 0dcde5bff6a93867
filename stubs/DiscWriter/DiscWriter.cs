// Stand-in for the CD/DVD writers of this machine: a CD-RW and a DVD-RW drive with the burning engine
// that drove them (the commercial engine 006_SolteLinPelleLin wraps, which cannot be had here). Each
// writer's disc is a folder, named in the program's .config appSettings "CDRWDiscFolder" and
// "DVDRWDiscFolder"; a writer whose key is not set is not attached. The disc holds "CDSize" or
// "DVDSize" megabytes (the keys the archive confirmation reads; 650 and 4480 when not set). Burning
// writes the files into the disc's folder; erasing empties it.
using System;
using System.Collections;
using System.Configuration;
using System.IO;

namespace DiscBurning
{
	/// <summary>
	/// The kind of disc a writer burns.
	/// </summary>
	public enum DiscType
	{
		CD,
		DVD
	}

	/// <summary>
	/// A rewritable-disc writer and the disc in it.
	/// </summary>
	public class DiscWriter
	{
		private string _Name;
		private DiscType _DiscType;
		private string _DiscFolder;
		private long _Capacity;

		private DiscWriter(string sName, DiscType enDiscType, string sDiscFolder, long lCapacity)
		{
			_Name = sName;
			_DiscType = enDiscType;
			_DiscFolder = sDiscFolder;
			_Capacity = lCapacity;
		}

		/// <summary>
		/// The writers attached: those whose disc folder the .config names.
		/// </summary>
		public static DiscWriter[] GetWriters()
		{
			ArrayList arrWriters = new ArrayList();
			AddWriter(arrWriters, "CD-RW writer", DiscType.CD, "CDRWDiscFolder", "CDSize", 650);
			AddWriter(arrWriters, "DVD-RW writer", DiscType.DVD, "DVDRWDiscFolder", "DVDSize", 4480);
			return (DiscWriter[])arrWriters.ToArray(typeof(DiscWriter));
		}

		private static void AddWriter(ArrayList arrWriters, string sName, DiscType enDiscType, string sFolderKey, string sSizeKey, long lDefaultMegabytes)
		{
			string sFolder = ConfigurationManager.AppSettings[sFolderKey];
			if(sFolder == null || sFolder.Trim().Length == 0)
				return;
			string sSize = ConfigurationManager.AppSettings[sSizeKey];
			long lMegabytes = sSize == null ? lDefaultMegabytes : Convert.ToInt64(sSize);
			arrWriters.Add(new DiscWriter(sName, enDiscType, sFolder, lMegabytes * 1024 * 1024));
		}

		public string Name
		{
			get { return _Name; }
		}

		public DiscType DiscType
		{
			get { return _DiscType; }
		}

		/// <summary>
		/// Where the disc's files are read once burnt.
		/// </summary>
		public string DiscFolder
		{
			get { return _DiscFolder; }
		}

		/// <summary>
		/// The disc's size in bytes.
		/// </summary>
		public long Capacity
		{
			get { return _Capacity; }
		}

		/// <summary>
		/// The bytes the disc's files take.
		/// </summary>
		public long UsedSpace
		{
			get
			{
				long lUsed = 0;
				if(Directory.Exists(_DiscFolder))
				{
					foreach(string sFile in Directory.GetFiles(_DiscFolder))
						lUsed += new FileInfo(sFile).Length;
				}
				return lUsed;
			}
		}

		public bool IsBlank
		{
			get { return !Directory.Exists(_DiscFolder) || Directory.GetFiles(_DiscFolder).Length == 0; }
		}

		/// <summary>
		/// Empties the rewritable disc.
		/// </summary>
		public void Erase()
		{
			if(Directory.Exists(_DiscFolder))
			{
				foreach(string sFile in Directory.GetFiles(_DiscFolder))
					File.Delete(sFile);
			}
		}

		/// <summary>
		/// Burns the files onto the disc, beside what it holds; an IOException when they do not
		/// fit, before anything is written.
		/// </summary>
		public void Burn(string[] arrFiles)
		{
			long lNeeded = 0;
			foreach(string sFile in arrFiles)
				lNeeded += new FileInfo(sFile).Length;
			if(UsedSpace + lNeeded > _Capacity)
				throw new IOException("The disc in the " + _Name + " has no room for " + lNeeded + " bytes.");
			Directory.CreateDirectory(_DiscFolder);
			foreach(string sFile in arrFiles)
				File.Copy(sFile, Path.Combine(_DiscFolder, Path.GetFileName(sFile)), true);
		}
	}
}
