using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// A file to restore names no place on this machine.
	/// </summary>
	[Serializable]
	public class InvalidLornenoFileException : Exception
	{
		public InvalidLornenoFileException(string message) : base(message)
		{
		}

		public InvalidLornenoFileException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected InvalidLornenoFileException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>
	/// The files to restore could not be sorted (the backup settings could not be read).
	/// </summary>
	[Serializable]
	public class ParkingResolverException : Exception
	{
		public ParkingResolverException(string message) : base(message)
		{
		}

		public ParkingResolverException(string message, Exception innerException) : base(message, innerException)
		{
		}

		protected ParkingResolverException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>
	/// Sorts the files chosen for restore by where they go. A file's watch location is the start of
	/// its ClientLocation that Reserved0 ("length;include subfolders") names, else its folder. The
	/// watch locations of all the files (path -> include subfolders) are to be watched again after
	/// the restore; those missing on this machine are invalid, and their files non-writable until
	/// the user maps them elsewhere. Of the others, a file whose place is taken is overwritable,
	/// else writable. The file types outside the backup filters are listed apart. Made with the
	/// files the user confirmed for overwriting, it sorts those into overwritable files and files
	/// whose present copy is read-only.
	/// </summary>
	public class ParkingResolver
	{
		private Hashtable _htInValidLocations = new Hashtable();
		private Hashtable _htWatchLocationsToCreate = new Hashtable();
		private LornenoFilesEx _objNonWritableFiles = new LornenoFilesEx();
		private LornenoFilesEx _objWritableFiles = new LornenoFilesEx();
		private LornenoFilesEx _objOverwritableFiles = new LornenoFilesEx();
		private LornenoFilesEx _objReadOnlyAttributeFiles = new LornenoFilesEx();
		private ArrayList _arrNonAllowedFilters = new ArrayList();

		public ParkingResolver()
		{
		}

		/// <summary>
		/// Sorts files confirmed for overwriting into overwritable ones and those whose present copy
		/// is read-only.
		/// </summary>
		public ParkingResolver(LornenoFilesEx objOverWriteFiles)
		{
			foreach (LornenoFile objFile in objOverWriteFiles)
			{
				if (File.Exists(objFile.ClientLocation) && (File.GetAttributes(objFile.ClientLocation) & FileAttributes.ReadOnly) != 0)
					_objReadOnlyAttributeFiles.Add(objFile);
				else
					_objOverwritableFiles.Add(objFile);
			}
		}

		public void ResolveParkingList(LornenoFile[] arrFiles)
		{
			LornenoFilesEx objFiles = new LornenoFilesEx();
			foreach (LornenoFile objFile in arrFiles)
				objFiles.Add(objFile);
			ResolveParkingList(objFiles);
		}

		/// <summary>
		/// Sorts the files; throws InvalidLornenoFileException for a file without a location.
		/// </summary>
		public void ResolveParkingList(LornenoFilesEx objFiles)
		{
			ArrayList arrFilters = new ArrayList();
			try
			{
				ConfigFilter[] arrConfigFilters = ConfigurationManager.CreateConfiguration().GetFiltersConfiguration();
				foreach (ConfigFilter objFilter in arrConfigFilters)
					if (objFilter.FiltersName != null)
						arrFilters.Add(objFilter.FiltersName.TrimStart('.').ToLower());
			}
			catch (Exception ex)
			{
				throw new ParkingResolverException("The backup filters could not be read.", ex);
			}

			foreach (LornenoFile objFile in objFiles)
			{
				if (objFile.ClientLocation == null || objFile.ClientLocation.Length == 0)
					throw new InvalidLornenoFileException("The file " + objFile.LornenoFileID + " has no location.");

				string sExtension = Path.GetExtension(objFile.ClientLocation).TrimStart('.').ToLower();
				if (sExtension.Length != 0 && !arrFilters.Contains(sExtension) && !_arrNonAllowedFilters.Contains(sExtension))
					_arrNonAllowedFilters.Add(sExtension);

				string sWatchLocation = Path.GetDirectoryName(objFile.ClientLocation);
				bool bIncludeSubDirectories = false;
				string[] arrReserved = objFile.Reserved0 == null ? new string[0] : objFile.Reserved0.Split(';');
				int nLength;
				if (arrReserved.Length == 2 && int.TryParse(arrReserved[0], out nLength) && nLength > 0 && nLength <= objFile.ClientLocation.Length)
				{
					sWatchLocation = objFile.ClientLocation.Substring(0, nLength);
					bool.TryParse(arrReserved[1], out bIncludeSubDirectories);
				}
				_htWatchLocationsToCreate[sWatchLocation] = bIncludeSubDirectories;

				if (!Directory.Exists(sWatchLocation) && !File.Exists(sWatchLocation))
				{
					_htInValidLocations[sWatchLocation] = bIncludeSubDirectories;
					_objNonWritableFiles.Add(objFile);
				}
				else if (File.Exists(objFile.ClientLocation))
					_objOverwritableFiles.Add(objFile);
				else
					_objWritableFiles.Add(objFile);
			}
		}

		/// <summary>
		/// The watch locations missing on this machine: path -> include subfolders.
		/// </summary>
		public Hashtable GetInValidLocations()
		{
			return _htInValidLocations;
		}

		/// <summary>
		/// The watch locations of the files: path -> include subfolders.
		/// </summary>
		public Hashtable GetWatchLocationsToCreate()
		{
			return _htWatchLocationsToCreate;
		}

		public LornenoFilesEx GetNonWritableFiles()
		{
			return _objNonWritableFiles;
		}

		public LornenoFilesEx GetWritableFiles()
		{
			return _objWritableFiles;
		}

		public LornenoFilesEx GetOverwitableFiles()
		{
			return _objOverwritableFiles;
		}

		public LornenoFilesEx GetReadOnlyAttributeFiles()
		{
			return _objReadOnlyAttributeFiles;
		}

		/// <summary>
		/// The file types (extensions without the dot) outside the backup filters.
		/// </summary>
		public ArrayList GetNonAllowedFilters()
		{
			return _arrNonAllowedFilters;
		}

		/// <summary>
		/// Lets go of the sorted lists.
		/// </summary>
		public void UnInitalize()
		{
			_htInValidLocations = new Hashtable();
			_htWatchLocationsToCreate = new Hashtable();
			_objNonWritableFiles = new LornenoFilesEx();
			_objWritableFiles = new LornenoFilesEx();
			_objOverwritableFiles = new LornenoFilesEx();
			_objReadOnlyAttributeFiles = new LornenoFilesEx();
			_arrNonAllowedFilters = new ArrayList();
		}
	}
}
