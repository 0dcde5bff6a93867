// Stand-in for the Lorneno server's store (continued): the member's devices and backed-up files.
using System;
using System.Collections.Generic;
using System.IO;

namespace Lorneno.Server.Stub
{
	/// <summary>
	/// A machine of the member.
	/// </summary>
	public class DeviceRecord
	{
		public string DeviceID;
		public string Name;
		public string Description;
		public string OSVersion;
		public string SystemName;
	}

	/// <summary>
	/// One upload of a file: the whole file (Full, as the client sent it, compressed and encrypted) or
	/// the difference to the version before it (Delta).
	/// </summary>
	public class FileVersion
	{
		public int Number;
		public string Kind;
		public DateTime Uploaded;
		public long StoredSize;
	}

	/// <summary>
	/// A backed-up file: where it is on the client (Reserved0: the length of its watch location's path
	/// and whether that location takes its subfolders), what the user wrote about it, its versions.
	/// </summary>
	public class ServerFile
	{
		public string FileID;
		public string ClientLocation;
		public string Name;
		public string Keywords;
		public string Description;
		public string Reserved0;
		public long Size;
		public DateTime Modified;
		public List<FileVersion> Versions = new List<FileVersion>();

		/// <summary>
		/// When the last version came.
		/// </summary>
		public DateTime LastUploaded
		{
			get { return Versions.Count == 0 ? DateTime.MinValue : Versions[Versions.Count - 1].Uploaded; }
			set { }
		}
	}

	/// <summary>
	/// Why the store refused an upload: the quota is exceeded, or a delta is not based on the last version.
	/// </summary>
	public class UploadRefusedException : Exception
	{
		public readonly string Reason;

		public UploadRefusedException(string sReason, string sMessage) : base(sMessage)
		{
			Reason = sReason;
		}
	}

	public partial class Storage
	{
		public const string QuotaExceeded = "QuotaExceeded";
		public const string NotLastVersion = "NotLastVersion";

		#region Devices

		public DeviceRecord[] GetDevices(string sMemberID)
		{
			List<DeviceRecord> objDevices = Read<List<DeviceRecord>>(Path.Combine(MemberFolder(sMemberID), "devices.xml"));
			return objDevices == null ? new DeviceRecord[0] : objDevices.ToArray();
		}

		public void AddDevice(string sMemberID, DeviceRecord objDevice)
		{
			lock (_objSync)
			{
				List<DeviceRecord> objDevices = new List<DeviceRecord>(GetDevices(sMemberID));
				objDevices.RemoveAll(delegate(DeviceRecord d) { return d.DeviceID == objDevice.DeviceID; });
				objDevices.Add(objDevice);
				Write(Path.Combine(MemberFolder(sMemberID), "devices.xml"), objDevices);
			}
		}

		#endregion

		#region Files

		private string FileFolder(string sMemberID, string sFileID)
		{
			if (string.IsNullOrEmpty(sFileID) || sFileID.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || sFileID.Contains(".."))
				throw new ArgumentException("Not a file ID: " + sFileID);
			return Path.Combine(MemberFolder(sMemberID), "files", sFileID);
		}

		private static string UploadPath(string sFolder, string sUploadKey)
		{
			if (string.IsNullOrEmpty(sUploadKey) || sUploadKey.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || sUploadKey.Contains(".."))
				throw new ArgumentException("Not an upload key: " + sUploadKey);
			return Path.Combine(sFolder, sUploadKey + ".part");
		}

		/// <summary>
		/// The file of that ID, or null.
		/// </summary>
		public ServerFile GetFile(string sMemberID, string sFileID)
		{
			return Read<ServerFile>(Path.Combine(FileFolder(sMemberID, sFileID), "file.xml"));
		}

		/// <summary>
		/// The member's files whose last version came after dtSince.
		/// </summary>
		public ServerFile[] GetImage(string sMemberID, DateTime dtSince)
		{
			List<ServerFile> objFiles = new List<ServerFile>();
			string sFiles = Path.Combine(MemberFolder(sMemberID), "files");
			if (Directory.Exists(sFiles))
				foreach (string sFolder in Directory.GetDirectories(sFiles))
				{
					ServerFile objFile = Read<ServerFile>(Path.Combine(sFolder, "file.xml"));
					if (objFile != null && objFile.LastUploaded > dtSince)
						objFiles.Add(objFile);
				}
			return objFiles.ToArray();
		}

		/// <summary>
		/// Adds a chunk to an upload under way.
		/// </summary>
		public void AppendChunk(string sMemberID, string sFileID, string sUploadKey, byte[] arrChunk)
		{
			string sFolder = FileFolder(sMemberID, sFileID);
			lock (_objSync)
			{
				Directory.CreateDirectory(sFolder);
				using (FileStream objPart = new FileStream(UploadPath(sFolder, sUploadKey), FileMode.Append))
					objPart.Write(arrChunk, 0, arrChunk.Length);
			}
		}

		/// <summary>
		/// Makes the upload the file's next version and takes the file's description from objInfo. A
		/// delta must be based on the last version; the member's space must hold the upload.
		/// </summary>
		public ServerFile CommitUpload(string sMemberID, ServerFile objInfo, string sUploadKey, string sKind, int nBaseVersion)
		{
			string sFolder = FileFolder(sMemberID, objInfo.FileID);
			lock (_objSync)
			{
				string sPart = UploadPath(sFolder, sUploadKey);
				if (!File.Exists(sPart))
					throw new ArgumentException("No upload " + sUploadKey + " for the file " + objInfo.FileID);
				long lStored = new FileInfo(sPart).Length;
				ServerFile objFile = GetFile(sMemberID, objInfo.FileID);
				int nLast = objFile == null || objFile.Versions.Count == 0 ? 0 : objFile.Versions[objFile.Versions.Count - 1].Number;
				MemberShipRecord objMemberShip = GetMemberShip(sMemberID);
				long lAllocated = objMemberShip == null || objMemberShip.ExpirationDate < DateTime.UtcNow ? 0 : objMemberShip.SpaceAllocated;
				if (SpaceOccupied(sMemberID) + lStored > lAllocated)
				{
					File.Delete(sPart);
					throw new UploadRefusedException(QuotaExceeded, "The member's space is used up.");
				}
				if (sKind == "Delta" && nBaseVersion != nLast)
				{
					File.Delete(sPart);
					throw new UploadRefusedException(NotLastVersion, "The delta is not based on the last version.");
				}
				if (objFile == null)
					objFile = new ServerFile();
				FileVersion objVersion = new FileVersion();
				objVersion.Number = nLast + 1;
				objVersion.Kind = sKind;
				objVersion.Uploaded = DateTime.UtcNow;
				objVersion.StoredSize = lStored;
				File.Move(sPart, Path.Combine(sFolder, objVersion.Number + ".bin"));
				objFile.FileID = objInfo.FileID;
				objFile.ClientLocation = objInfo.ClientLocation;
				objFile.Name = objInfo.Name;
				objFile.Keywords = objInfo.Keywords;
				objFile.Description = objInfo.Description;
				objFile.Reserved0 = objInfo.Reserved0;
				objFile.Size = objInfo.Size;
				objFile.Modified = objInfo.Modified;
				objFile.Versions.Add(objVersion);
				Write(Path.Combine(sFolder, "file.xml"), objFile);
				return objFile;
			}
		}

		/// <summary>
		/// Up to nCount bytes of a version, from lOffset on.
		/// </summary>
		public byte[] ReadChunk(string sMemberID, string sFileID, int nVersion, long lOffset, int nCount)
		{
			using (FileStream objStream = File.OpenRead(Path.Combine(FileFolder(sMemberID, sFileID), nVersion + ".bin")))
			{
				objStream.Seek(lOffset, SeekOrigin.Begin);
				byte[] arrBuffer = new byte[Math.Max(0, Math.Min(nCount, objStream.Length - lOffset))];
				int nRead = 0;
				while (nRead < arrBuffer.Length)
					nRead += objStream.Read(arrBuffer, nRead, arrBuffer.Length - nRead);
				return arrBuffer;
			}
		}

		/// <summary>
		/// Removes the files of those IDs with all their versions; returns how many there were.
		/// </summary>
		public int DeleteFiles(string sMemberID, string[] arrFileIDs)
		{
			int nDeleted = 0;
			lock (_objSync)
				foreach (string sFileID in arrFileIDs)
				{
					string sFolder = FileFolder(sMemberID, sFileID);
					if (Directory.Exists(sFolder))
					{
						Directory.Delete(sFolder, true);
						nDeleted++;
					}
				}
			return nDeleted;
		}

		/// <summary>
		/// Removes the files whose names end in one of the extensions ("doc", ".doc" or "*.doc"; case aside).
		/// </summary>
		public int DeleteFilesByExtension(string sMemberID, string[] arrExtensions)
		{
			List<string> objIDs = new List<string>();
			foreach (ServerFile objFile in GetImage(sMemberID, DateTime.MinValue))
				foreach (string sExtension in arrExtensions)
					if (objFile.Name != null && objFile.Name.EndsWith("." + sExtension.TrimStart('*', '.'), StringComparison.OrdinalIgnoreCase))
						objIDs.Add(objFile.FileID);
			return DeleteFiles(sMemberID, objIDs.ToArray());
		}

		/// <summary>
		/// Takes the new location, name, keywords and description of files the member renamed, moved or
		/// described; IDs the store does not hold are passed over. Returns how many were changed.
		/// </summary>
		public int UpdateFiles(string sMemberID, ServerFile[] arrChanges)
		{
			int nChanged = 0;
			lock (_objSync)
				foreach (ServerFile objChange in arrChanges)
				{
					ServerFile objFile = GetFile(sMemberID, objChange.FileID);
					if (objFile == null)
						continue;
					objFile.ClientLocation = objChange.ClientLocation;
					objFile.Name = objChange.Name;
					objFile.Keywords = objChange.Keywords;
					objFile.Description = objChange.Description;
					objFile.Reserved0 = objChange.Reserved0;
					Write(Path.Combine(FileFolder(sMemberID, objChange.FileID), "file.xml"), objFile);
					nChanged++;
				}
			return nChanged;
		}

		#endregion
	}
}
