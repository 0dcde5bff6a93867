using System;
using System.IO;
using System.Xml;
using System.Net;
using Lorneno.Common;

namespace Lorneno.Client.WinUI
{
	#region AppStartConfiguration
	/// <summary>
	/// This class holds the infomation about the current version and last known update versions 
	/// of the applicaion being executed by the updater application.
	/// </summary>
	public class AppStartConfiguration
	{
		private bool	_default;
		private bool	_mostRecent;
		private Uri		_manifest;
		private string	_folderName;
		private string  _currentAppVersionFolder;
		private string	_appExeName;
		private	string	_appID;
		private string	_applicationDescription;
		/// <summary>
		/// The application description
		/// </summary>
		public string ApplicationDescription
		{
			get { return _applicationDescription; }
			set { _applicationDescription = value; }
		}

		public string ApplicationID
		{
			get{ return _appID; }
			set{ _appID = value; }
		}

		/// <summary>
		/// The application folder name.
		/// </summary>
		public string FolderName
		{
			get{ return _folderName; }
			set{ _folderName = value ; }
		}

		/// <summary>
		/// The current version folder name.
		/// </summary>
		public string CurrentVersionFolder
		{
			get{ return _currentAppVersionFolder; }
			set{ _currentAppVersionFolder = value ; }
		}

		/// <summary>
		/// The executable name for the application being updated. 
		/// </summary>
		public string ExecutableName
		{
			get{ return _appExeName ; }
			set{ _appExeName = value ; }
		}

		/// <summary>
		/// The ClientApplicationInfoID whose default is true
		/// </summary>
		string _clientApplicationInfoID;
		public string ClientApplicationInfoID
		{
			get { return _clientApplicationInfoID; }
			set { _clientApplicationInfoID = value; }
		}

		/// <summary>
		/// Specifies whether the current version information is for the default application.
		/// </summary>
		public bool Default
		{
			get{ return _default ; }
			set{ _default = value ; }
		}

		/// <summary>
		/// Specifies whether the current version information is the most recent version.
		/// </summary>
		public bool MostRecent
		{
			get{ return _mostRecent ; }
			set{ _mostRecent = value ; }
		}

		/// <summary>
		/// The uri to get the manifest ini for an application 
		/// </summary>
		public Uri ManifestUri
		{  
			get{ return _manifest; } 
			set{ _manifest = value; }
		}
	}
	#endregion AppStartConfiguration

	/// <summary>
	/// Holds one XmlDocument for one file path. LoadConfiguration must succeed first, because until
	/// then DocumentElement is null. Setters change only the in-memory document until
	/// SaveConfiguration runs.
	/// </summary>
	public class ConfigManager
	{
		private string				_configFilePath = string.Empty;
		private XmlDocument			doc = null;

		/// <summary>
		/// Constructor to instantiate the XmlDocument and load the configuration files for running Updater on the client pc
		/// </summary>
		/// <param name="strConfigFilePath">This specifies the UpdaterConfiguration.config file's path</param>
		public ConfigManager(string strConfigFilePath)
		{
			_configFilePath = strConfigFilePath;
			doc = new XmlDocument();
			// Setting XmlResolver to null stops Load from fetching any external DTD or entity that
			// the file refers to.
			doc.XmlResolver = null;
		}

		/// <summary>
		/// Maps all node values from the App.config file and returns an AppStartConfiguration type configuration
		/// </summary>
		/// <param name="rootNode">The parent node</param>
		/// <returns></returns>
		private AppStartConfiguration MapConfigNodeValues(XmlNode rootNode)
		{
			AppStartConfiguration objAppStartConfig = null;
			objAppStartConfig		= new AppStartConfiguration();
			XmlNode childNode		= null;

			string strNodeValue = string.Empty;
			// Each ClientApplicationInfo entry is expected to carry the default,
			// clientApplicationInfoID and mostRecent attributes. Convert.ToBoolean accepts "true"
			// or "false" in any case and throws FormatException for anything else.
			if(rootNode.Attributes["default"].Value!=null)
			{
				objAppStartConfig.Default = System.Convert.ToBoolean(rootNode.Attributes["default"].Value);
			}
			if(rootNode.Attributes["clientApplicationInfoID"].Value!=null)
			{
				objAppStartConfig.ClientApplicationInfoID = rootNode.Attributes["clientApplicationInfoID"].Value;
			}

			if(rootNode.Attributes["mostRecent"].Value!=null)
			{
				objAppStartConfig.MostRecent = System.Convert.ToBoolean(rootNode.Attributes["mostRecent"].Value);
			}

            #region Assign AppStartConfiguration Values

			childNode = rootNode.SelectSingleNode("appFolderName");

			if(childNode!=null)
			{
				strNodeValue  = childNode.InnerText;
				objAppStartConfig.FolderName = strNodeValue;

			}

			childNode = rootNode.SelectSingleNode("appCurrentVersionFolder");
			if(childNode!=null)
			{
				objAppStartConfig.CurrentVersionFolder = childNode.InnerText;
			}

			childNode = rootNode.SelectSingleNode("appExeName");
			if(childNode!=null)
			{
				objAppStartConfig.ExecutableName = childNode.InnerText;
			}

			childNode = rootNode.SelectSingleNode("appID");
			if(childNode!=null)
			{
				strNodeValue  = childNode.InnerText;
				objAppStartConfig.ApplicationID = childNode.InnerText;
			}
		
			childNode = rootNode.SelectSingleNode("manifestUri");
			// Empty text leaves ManifestUri null. Non-empty text must be an absolute URI, or the
			// Uri constructor throws.
			if(childNode!=null && childNode.InnerText != string.Empty)
			{
				objAppStartConfig.ManifestUri = new Uri(childNode.InnerText);
			}
            #endregion
			return objAppStartConfig;
		}
		public void SetApplicationPath(string path)
		{

			XmlElement root = doc.DocumentElement;
			// Every ClientApplicationInfo entry gets the same folder, whatever its default flag.
			// Each entry needs an appFolderName child.
			XmlNodeList nodesToChange = root.SelectNodes("//appStart/ClientApplicationInfo");
			for(int counter = 0; counter < nodesToChange.Count; counter ++ )
			{
				XmlNode node = nodesToChange[counter];
				node.SelectSingleNode("appFolderName").InnerText = path;
			}
		}

		/// <summary>
		/// Loads the XMLDocument
		/// </summary>
		/// <returns></returns>
		public bool LoadConfiguration()
		{
			if(File.Exists(_configFilePath))
			{
				try
				{
					doc.Load(_configFilePath);
				}
				catch(XmlException ex)
				{
					ExceptionPublisher.Publish(ex);
					return false;
				}
			}
			else
			{
				ExceptionPublisher.Publish(new FileNotFoundException("The configuration file could not be found at the path " + _configFilePath));
				return false;
			}
			return true;
		}

		/// <summary>
		/// Saves the XMLDocument
		/// </summary>
		/// <returns></returns>
		public bool SaveConfiguration()
		{
			// Only overwrites an existing file and never creates one. Only XmlException is caught,
			// so I/O errors reach the caller.
			if(File.Exists(_configFilePath))
			{
				try
				{
					doc.Save(_configFilePath);
				}
				catch(XmlException ex)
				{
					ExceptionPublisher.Publish(ex);
					return false;
				}
			}
			else
			{
				ExceptionPublisher.Publish(new FileNotFoundException("The configuration file could not be found at the path " + _configFilePath));
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Gets the Info for the application to be updated from the Config.xml file
		/// </summary>
		/// <returns></returns>
		public AppStartConfiguration GetClientAppCurrentVersionInfo()
		{
			XmlNode configurationNode = null;
			AppStartConfiguration objAppStartConfig = new AppStartConfiguration();
			XmlElement root = doc.DocumentElement;

			XmlNodeList nodesToFind = root.SelectNodes("//appStart/ClientApplicationInfo");
			for(int counter = 0; counter < nodesToFind.Count; counter ++ )
			{
				XmlNode node = nodesToFind[counter];
				// This is an exact string test, so "True" is not matched even though
				// Convert.ToBoolean accepts it. If several entries are default, the last one wins.
				// If none is, an empty configuration with null strings and false flags is
				// returned.
				if(node.Attributes["default"].Value=="true")
				{
					configurationNode = node;
					objAppStartConfig = MapConfigNodeValues(configurationNode);
				}
			}
			return objAppStartConfig;
		}

		/// <summary>
		/// Updates the Config.xml file with info for the currentVersion of the application
		/// </summary>
		/// <param name="objAppStartConfig">This holds the AppStartConfiguration objected for the application</param>
		public void UpdateAppVersionInfo(AppStartConfiguration objAppStartConfig)
		{
			XmlElement root = doc.DocumentElement;
			XmlNodeList elemList = root.SelectNodes("//appStart/ClientApplicationInfo");
			for(int counter = 0; counter < elemList.Count; counter ++ )
			{
				XmlNode node = elemList[counter];
				// Entries are matched by clientApplicationInfoID. An object whose ID matches no
				// entry changes nothing.
				if(node.Attributes["clientApplicationInfoID"].Value == objAppStartConfig.ClientApplicationInfoID)
				{
					// bool.ToString() is never empty, so default and mostRecent are always
					// written.
					if(objAppStartConfig.Default.ToString()!=string.Empty)
					{
						// Lowercasing writes "true" or "false", so the exact "true" test in
						// GetClientAppCurrentVersionInfo still finds this entry.
						node.Attributes["default"].InnerText = objAppStartConfig.Default.ToString().ToLower();
					}

					if(objAppStartConfig.ClientApplicationInfoID!=null)
					{
						node.Attributes["clientApplicationInfoID"].InnerText = objAppStartConfig.ClientApplicationInfoID.ToString();
					}

					if(objAppStartConfig.MostRecent.ToString()!=string.Empty)
					{
						node.Attributes["mostRecent"].InnerText = objAppStartConfig.MostRecent.ToString().ToLower();
					}

					// A null property leaves the stored text as it is. An empty string overwrites
					// it.
					if(objAppStartConfig.FolderName!=null)
					{
						node.SelectSingleNode("appFolderName").InnerText = objAppStartConfig.FolderName;
					}

					if(objAppStartConfig.CurrentVersionFolder!=null)
					{
						node.SelectSingleNode("appCurrentVersionFolder").InnerText = objAppStartConfig.CurrentVersionFolder;
					}

					if(objAppStartConfig.ExecutableName!=null)
					{
						node.SelectSingleNode("appExeName").InnerText = objAppStartConfig.ExecutableName;
					}

					if(objAppStartConfig.ApplicationID!=null)
					{
						node.SelectSingleNode("appID").InnerText = objAppStartConfig.ApplicationID;
					}

					if(objAppStartConfig.ManifestUri!=null)
					{
						node.SelectSingleNode("manifestUri").InnerText = objAppStartConfig.ManifestUri.ToString();
					}
				}
			}
		}

		/// <summary>
		/// Updates the Config.xml file with info for the currentVersion of the application
		/// </summary>
		/// <param name="objAppStartConfig">This holds the AppStartConfiguration objectS for the applications</param>
		public void UpdateAppVersionInfo(AppStartConfiguration[] objAppStartConfig)
		{
			foreach (AppStartConfiguration s in objAppStartConfig)
			{
				UpdateAppVersionInfo(s);
			}
		}

		/// <summary>
		/// Enables or disbales the proxy server in setting in the downloader configuration section
		/// </summary>
		/// <param name="enable">true to enable proxy server authentication type</param>
		public void EnableProxyServer(bool enable)
		{
			XmlNode node = doc.SelectSingleNode("UpdaterConfiguration/xmlSerializerSection");
			// The downloader settings sit three levels below xmlSerializerSection, reached through
			// the first child at each level. A node or comment inserted ahead of them shifts this
			// path to the wrong element.
			XmlNodeList nodeList = node.FirstChild.FirstChild.FirstChild.ChildNodes;
			for(int i =0;i < nodeList.Count;i++)
			{
				if(nodeList[i].Name == "targetServerType")
				{
					if(enable)
					{
						nodeList[i].InnerXml = "BG_AUTH_TARGET_PROXY";
					}
					else
					{
						nodeList[i].InnerXml = "BG_AUTH_TARGET_SERVER";
					}

				}
			}
		}

		/// <summary>
		/// Method to obtain the proxy details setting in teh config.xml file
		/// </summary>
		/// <returns>returns WebProxy if the Proxy is enabled else returns null</returns>
		public WebProxy  GetProxyDetails()
		{
			WebProxy  objWebProxy = new WebProxy();
			// Reads from a Config root, not UpdaterConfiguration, so this only finds the node when
			// the loaded document's root is Config.
			XmlNode node = doc.SelectSingleNode("Config/ProxyInformation");
			bool mode = false;
			mode = System.Convert.ToBoolean(node.Attributes["ProxyMode"].Value);
			if(mode == true)
			{
				// Proxy mode with no server name gives null, the same result as proxy mode off.
				if(node.Attributes["ProxyServerName"].Value.ToString()==string.Empty)
				{
					objWebProxy = null;
				}
				else
				{
					NetworkCredential objNetworkCred = new NetworkCredential ();
					objNetworkCred.UserName = node.Attributes["ProxyUserName"].Value.ToString();
					objNetworkCred.Password = node.Attributes["ProxyPassword"].Value.ToString();
					objWebProxy.Credentials = objNetworkCred;
					string host = node.Attributes["ProxyServerName"].Value.ToString();
					string port = node.Attributes["ServerPort"].Value.ToString();
					string protocol = "http://";
					string ipAddressDialed = protocol + host + ":" + port;
					Uri objUri = new Uri(ipAddressDialed);
					objWebProxy.Address = objUri;
					
				}
			}
			else
			{
				objWebProxy = null;
			}
			return objWebProxy;
		}
		
		/// <summary>
		/// Method to update the proxy details in the configuration file
		/// </summary>
		/// <param name="objProxy">WebProxy object containing proxy information</param>
		public void  UpdateProxyDetails(WebProxy objProxy)
		{
			XmlNode node = doc.SelectSingleNode("UpdaterConfiguration/xmlSerializerSection");
			XmlNodeList nodeList = node.FirstChild.FirstChild.FirstChild.ChildNodes;

			NetworkCredential objCred = new NetworkCredential();
			// Credentials must be a NetworkCredential, or the cast throws InvalidCastException.
			objCred = (NetworkCredential) objProxy.Credentials;

			for(int i =0;i < nodeList.Count;i++)
			{
				switch (nodeList[i].Name)
				{
					case "userName":
						nodeList[i].InnerXml = objCred.UserName;
						break;
					case "password":
						nodeList[i].InnerXml = objCred.Password;
						break;
					case "proxyServerName":
						nodeList[i].InnerXml = objProxy.Address.Host;
						break;
					case "proxyServerPort":
						// When the proxy address names no port, Uri reports the scheme default,
						// such as 80 for http.
						nodeList[i].InnerXml = objProxy.Address.Port.ToString();
						break;
					default :
						break;
				}
			}
		}

		/// <summary>
		/// Sets the download destinaton folder to save the update files.
		/// </summary>
		/// <param name="folderPath"></param>
		public void SetUpdateFolder(string folderPath)
		{
			XmlNode node = doc.SelectSingleNode("UpdaterConfiguration/xmlSerializerSection");
			XmlNode childNode = node.FirstChild.FirstChild.FirstChild;
			// This is the same node that holds targetServerType. The attribute must already exist,
			// because this sets it and does not create it.
			childNode.Attributes["updatesDestinationFolder"].Value = folderPath;
		}

		/// <summary>
		/// Gets the updater's ping interval in seconds
		/// </summary>
		/// <returns></returns>
		public int GetUpdaterPingInterval()
		{
			XmlNode node = doc.SelectSingleNode("UpdaterConfiguration/xmlSerializerSection");
			// pingInterval lives on the sibling after the downloader node, not on the node that
			// SetUpdateFolder and SetUpdateType write to.
			XmlNode childNode = node.FirstChild.FirstChild.NextSibling;
			string strPingInterval = childNode.Attributes["pingInterval"].Value;
			// Stays 10 when the attribute is empty or fails to parse. Parse errors are published
			// and not rethrown.
			int pingInterval=10;
			try
			{
				if(strPingInterval!=string.Empty)
				{
					pingInterval = int.Parse(strPingInterval);
				}
			}
			catch(FormatException ex)
			{
				ExceptionPublisher.Publish(ex);
			}
			catch(OverflowException ex)
			{
				ExceptionPublisher.Publish(ex);
			}
			return pingInterval;
		}

		/// <summary>
		/// Sets the updateType to either silent or nonSilent
		/// </summary>
		/// <param name="strUpdateType">silent or nonSilent</param>
		public void SetUpdateType(string strUpdateType)
		{
			XmlNode node = doc.SelectSingleNode("UpdaterConfiguration/xmlSerializerSection");
			XmlNode childNode = node.FirstChild.FirstChild.FirstChild;
			// The attribute must already exist in the file; this only replaces its value.
			childNode.Attributes["updateType"].Value = strUpdateType;
		}		

		/// <summary>
		/// Sets the manifestUri in the applicationDownloader          in the documentElement
		/// </summary>
		/// <param name="uri"></param>
		public void SetManifestUri(Uri uri)
		{
			XmlElement root = doc.DocumentElement;
			// manifestUri is on the first child of the first xmlSerializerSection, one level above
			// the node that holds updatesDestinationFolder.
			XmlNode node = root.SelectSingleNode("//xmlSerializerSection").FirstChild;
			node.Attributes["manifestUri"].Value = uri.ToString();
		}
	}
}
