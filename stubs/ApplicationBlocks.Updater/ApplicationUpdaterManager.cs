// Stand-in for the Updater Application Block (Microsoft.ApplicationBlocks.Updater), which no
// package registry serves: the members the client's update check calls, written from that caller.
// It reads the manifest at the manifestUri of UpdaterConfiguration.config (beside the program),
// downloads the files the manifest lists into the updates folder, and on Activate copies them into
// the application folder.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Xml;
using Microsoft.ApplicationBlocks.Updater.Downloaders;

namespace Microsoft.ApplicationBlocks.Updater
{
	/// <summary>
	/// Checks the manifest server for updates of the application, downloads and activates them.
	/// </summary>
	public class ApplicationUpdaterManager
	{
		/// <summary>Name of the file, in the application folder, that lists the activated manifests.</summary>
		private const string AppliedManifestsFile = "AppliedManifests.txt";

		private static ApplicationUpdaterManager updater;
		private string applicationPath = AppDomain.CurrentDomain.BaseDirectory;

		/// <summary>Raised when the files of a manifest are downloaded.</summary>
		public event DownloadCompletedEventHandler DownloadCompleted;

		/// <summary>Raised when the files of a manifest could not be put in place.</summary>
		public event ActivationInitializationAbortedEventHandler ActivationInitializationAborted;

		/// <summary>
		/// Gives the updater of this application.
		/// </summary>
		public static ApplicationUpdaterManager GetUpdater()
		{
			if (updater == null)
				updater = new ApplicationUpdaterManager();
			return updater;
		}

		/// <summary>
		/// The folder of the application: where UpdaterConfiguration.config is read and the
		/// activated files go.
		/// </summary>
		public string ApplicationPath
		{
			get { return applicationPath; }
			set { applicationPath = value; }
		}

		private XmlElement GetUpdaterSettings()
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(Path.Combine(applicationPath, "UpdaterConfiguration.config"));
			return (XmlElement)doc.SelectSingleNode("UpdaterConfiguration/xmlSerializerSection").FirstChild;
		}

		private string GetUpdatesFolder()
		{
			XmlElement downloader = (XmlElement)GetUpdaterSettings().SelectSingleNode("downloaders/downloader");
			string folder = downloader == null ? string.Empty : downloader.GetAttribute("updatesDestinationFolder");
			// A folder that is no path of its own (a patch is ".") is kept under the application folder.
			if (folder.Length == 0 || folder == ".")
				folder = "Updates";
			return Path.Combine(applicationPath, folder);
		}

		/// <summary>
		/// Reads the manifest at the configured address and gives its updates that are not
		/// activated yet.
		/// </summary>
		/// <exception cref="WebException">The manifest could not be read.</exception>
		/// <exception cref="InvalidManifestException">The manifest is not one.</exception>
		public Manifest[] CheckForUpdates()
		{
			Uri manifestUri = new Uri(GetUpdaterSettings().GetAttribute("manifestUri"));
			XmlDocument doc = new XmlDocument();
			using (WebClient client = new WebClient())
			{
				try
				{
					doc.LoadXml(client.DownloadString(manifestUri));
				}
				catch (XmlException ex)
				{
					throw new InvalidManifestException(manifestUri.ToString(), ex);
				}
			}
			string applied = Path.Combine(applicationPath, AppliedManifestsFile);
			ArrayList appliedIds = new ArrayList(File.Exists(applied) ? File.ReadAllLines(applied) : new string[0]);
			ArrayList manifests = new ArrayList();
			foreach (XmlElement element in doc.SelectNodes("//manifest"))
			{
				Manifest manifest = new Manifest(element, manifestUri);
				if (!appliedIds.Contains(manifest.ManifestId))
					manifests.Add(manifest);
			}
			return (Manifest[])manifests.ToArray(typeof(Manifest));
		}

		/// <summary>
		/// Downloads the files of the manifests to apply into the updates folder.
		/// </summary>
		public void Download(Manifest[] manifests, TimeSpan maxWait)
		{
			foreach (Manifest manifest in manifests)
			{
				if (!manifest.Apply)
					continue;
				string folder = Path.Combine(GetUpdatesFolder(), manifest.ManifestId);
				Directory.CreateDirectory(folder);
				using (WebClient client = new WebClient())
				{
					foreach (string file in manifest.Files)
						client.DownloadFile(new Uri(manifest.FilesBase, file), Path.Combine(folder, file));
				}
				if (DownloadCompleted != null)
					DownloadCompleted(this, new ManifestEventArgs(manifest));
			}
		}

		/// <summary>
		/// Copies the downloaded files of the manifests to apply into the application folder and
		/// records the manifests as activated.
		/// </summary>
		public void Activate(Manifest[] manifests)
		{
			foreach (Manifest manifest in manifests)
			{
				if (!manifest.Apply)
					continue;
				try
				{
					string folder = Path.Combine(GetUpdatesFolder(), manifest.ManifestId);
					foreach (string file in manifest.Files)
						File.Copy(Path.Combine(folder, file), Path.Combine(applicationPath, file), true);
					File.AppendAllText(Path.Combine(applicationPath, AppliedManifestsFile), manifest.ManifestId + Environment.NewLine);
				}
				catch (IOException)
				{
					if (ActivationInitializationAborted == null)
						throw;
					ActivationInitializationAborted(this, new ManifestEventArgs(manifest));
				}
			}
		}
	}

	/// <summary>
	/// One update as the manifest describes it: its files and whether it must be applied.
	/// </summary>
	public class Manifest
	{
		private string manifestId, description;
		private bool mandatory, apply;
		private ApplicationManifest application;
		private Uri filesBase;
		private string[] files;

		internal Manifest(XmlElement element, Uri manifestUri)
		{
			manifestId = element.GetAttribute("manifestId");
			mandatory = element.GetAttribute("mandatory") == "true";
			XmlNode node = element.SelectSingleNode("description");
			description = node == null ? string.Empty : node.InnerText;
			node = element.SelectSingleNode("application/location");
			application = new ApplicationManifest(node == null ? "." : node.InnerText);
			XmlElement filesElement = (XmlElement)element.SelectSingleNode("files");
			string baseAddress = filesElement == null ? string.Empty : filesElement.GetAttribute("base");
			filesBase = new Uri(manifestUri, baseAddress.Length == 0 ? "./" : baseAddress);
			ArrayList list = new ArrayList();
			foreach (XmlElement file in element.SelectNodes("files/file"))
				list.Add(file.GetAttribute("source"));
			files = (string[])list.ToArray(typeof(string));
		}

		/// <summary>Identifier of the update.</summary>
		public string ManifestId { get { return manifestId; } }

		/// <summary>Text shown when the user is asked about the update.</summary>
		public string Description { get { return description; } }

		/// <summary>Whether the update is applied without asking.</summary>
		public bool Mandatory { get { return mandatory; } }

		/// <summary>Whether the update is downloaded and activated.</summary>
		public bool Apply { get { return apply; } set { apply = value; } }

		/// <summary>The application the update is for.</summary>
		public ApplicationManifest Application { get { return application; } }

		internal Uri FilesBase { get { return filesBase; } }

		internal string[] Files { get { return files; } }
	}

	/// <summary>
	/// The application part of a manifest.
	/// </summary>
	public class ApplicationManifest
	{
		private string location;

		internal ApplicationManifest(string location)
		{
			this.location = location;
		}

		/// <summary>Folder of the update: "." for a patch of the installed version.</summary>
		public string Location { get { return location; } }
	}

	/// <summary>
	/// Data of the events about one manifest.
	/// </summary>
	public class ManifestEventArgs : EventArgs
	{
		private Manifest manifest;

		public ManifestEventArgs(Manifest manifest)
		{
			this.manifest = manifest;
		}

		/// <summary>The manifest the event is about.</summary>
		public Manifest Manifest { get { return manifest; } }
	}

	/// <summary>Handles DownloadCompleted.</summary>
	public delegate void DownloadCompletedEventHandler(object sender, ManifestEventArgs e);

	/// <summary>Handles ActivationInitializationAborted.</summary>
	public delegate void ActivationInitializationAbortedEventHandler(object sender, ManifestEventArgs e);

	/// <summary>
	/// The manifest read from the server is not a manifest.
	/// </summary>
	[Serializable]
	public class InvalidManifestException : ApplicationException
	{
		public InvalidManifestException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}

namespace Microsoft.ApplicationBlocks.Updater.Downloaders
{
	/// <summary>
	/// The downloader could not start.
	/// </summary>
	[Serializable]
	public class BitsInitializationException : ApplicationException
	{
		public BitsInitializationException(string message) : base(message)
		{
		}
	}
}
