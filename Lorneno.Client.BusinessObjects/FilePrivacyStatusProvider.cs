/*
 * Keeps, for each LornenoFileID, whether a file is shared or published, in two in-memory tables
 * loaded from an XML file in the application-data folder. After every change the whole file is
 * rewritten. One instance per process is created on first request under a static lock, and reads
 * and writes lock on that instance. SetStatus saves while still holding the instance lock, so two
 * changes never write the file at once.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Lorneno.Common;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// Knows which backed-up files are shared and which published, by LornenoFileID. The status
	/// is kept on this machine in the file FilePrivacyStatus.xml of the application-data folder;
	/// a file neither shared nor published is private.
	/// </summary>
	public class FilePrivacyStatusProvider
	{
		public const string StatusFileName = "FilePrivacyStatus.xml";

		/// <summary>
		/// The constructor loads the file, so a read failure throws from the first
		/// CreateFilePrivacyStatusProvider call and leaves this null, and the next call tries
		/// again.
		/// </summary>
		private static FilePrivacyStatusProvider _Instance;
		private static object _SyncRoot = new object();

		private string _FilePath;
		/// <summary>
		/// The ID is both key and value; only whether the key is present matters.
		/// </summary>
		private Hashtable _Shared = new Hashtable();
		private Hashtable _Published = new Hashtable();

		private FilePrivacyStatusProvider(string filePath)
		{
			_FilePath = filePath;
			ReloadFilePrivacyStatus();
		}

		public static FilePrivacyStatusProvider CreateFilePrivacyStatusProvider()
		{
			lock(_SyncRoot)
			{
				if(_Instance == null)
					_Instance = new FilePrivacyStatusProvider(Path.Combine(Helper.GetApplicationDataDirectory(), StatusFileName));
				return _Instance;
			}
		}

		public bool IsShared(string lornenoFileID)
		{
			lock(this)
			{
				return _Shared.ContainsKey(lornenoFileID);
			}
		}

		public bool IsPublished(string lornenoFileID)
		{
			lock(this)
			{
				return _Published.ContainsKey(lornenoFileID);
			}
		}

		public bool IsPrivate(string lornenoFileID)
		{
			return !IsShared(lornenoFileID) && !IsPublished(lornenoFileID);
		}

		public void SetStatusShared(string[] lornenoFileIDs)
		{
			SetStatus(_Shared, lornenoFileIDs, true);
		}

		public void SetStatusUnShared(string[] lornenoFileIDs)
		{
			SetStatus(_Shared, lornenoFileIDs, false);
		}

		public void SetStatusPublished(string[] lornenoFileIDs)
		{
			SetStatus(_Published, lornenoFileIDs, true);
		}

		public void SetStatusUnpublished(string[] lornenoFileIDs)
		{
			SetStatus(_Published, lornenoFileIDs, false);
		}

		private void SetStatus(Hashtable status, string[] lornenoFileIDs, bool isOn)
		{
			// IDs that are null are skipped. Repeating an ID is harmless, because setting a key
			// twice or removing a missing one changes nothing.
			if(lornenoFileIDs == null)
				throw new ArgumentNullException("lornenoFileIDs");
			lock(this)
			{
				foreach(string id in lornenoFileIDs)
				{
					if(id == null)
						continue;
					if(isOn)
						status[id] = id;
					else
						status.Remove(id);
				}
				// Runs even when nothing changed, so an empty array still rewrites the file.
				Save();
			}
		}

		/// <summary>
		/// Reads the status file again; a missing file means every file is private.
		/// </summary>
		public void ReloadFilePrivacyStatus()
		{
			lock(this)
			{
				// The tables are cleared before the existence check, so a deleted status file
				// makes every file private.
				_Shared.Clear();
				_Published.Clear();
				if(!File.Exists(_FilePath))
					return;
				try
				{
					XmlDocument document = new XmlDocument();
					document.Load(_FilePath);
					foreach(XmlElement element in document.DocumentElement.SelectNodes("File"))
					{
						string id = element.GetAttribute("LornenoFileID");
						// Save writes bool.ToString(), which is "True"; the comparison is
						// case-sensitive, so "true" counts as not set.
						if(element.GetAttribute("Shared") == bool.TrueString)
							_Shared[id] = id;
						if(element.GetAttribute("Published") == bool.TrueString)
							_Published[id] = id;
					}
				}
				catch(Exception e)
				{
					// The tables may keep the entries read before the error.
					throw new FilePrivacyStatusProviderException("The file privacy status " + _FilePath + " could not be read.", e);
				}
			}
		}

		private void Save()
		{
			try
			{
				// Both tables are merged so each ID gets one element; an ID both shared and
				// published is written once with both attributes "True".
				Hashtable ids = new Hashtable(_Shared);
				foreach(string id in _Published.Keys)
					ids[id] = id;
				XmlDocument document = new XmlDocument();
				XmlElement root = document.CreateElement("FilePrivacyStatus");
				document.AppendChild(root);
				foreach(string id in ids.Keys)
				{
					XmlElement element = document.CreateElement("File");
					element.SetAttribute("LornenoFileID", id);
					element.SetAttribute("Shared", _Shared.ContainsKey(id).ToString());
					element.SetAttribute("Published", _Published.ContainsKey(id).ToString());
					root.AppendChild(element);
				}
				document.Save(_FilePath);
			}
			catch(Exception e)
			{
				// The tables already hold the change even though writing failed.
				throw new FilePrivacyStatusProviderException("The file privacy status " + _FilePath + " could not be written.", e);
			}
		}
	}
}
