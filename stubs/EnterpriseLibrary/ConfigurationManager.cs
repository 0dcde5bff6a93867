// Stand-in for Enterprise Library 1.x Microsoft.Practices.EnterpriseLibrary.Configuration.ConfigurationManager
// and ConfigurationContext: reads a section kept in the running program's .config file (the
// AppDomain's configuration file) in the xmlSerializerSection form, deserialized with XmlSerializer
// into the type the section names:
//   <sectionName><xmlSerializerSection type="Type, Assembly"> <root element of Type/> </xmlSerializerSection></sectionName>
// The section is declared in configSections with System.Configuration.IgnoreSectionHandler.
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace Microsoft.Practices.EnterpriseLibrary.Configuration
{
	/// <summary>
	/// Hands out the configuration context of the running program.
	/// </summary>
	public sealed class ConfigurationManager
	{
		private ConfigurationManager()
		{
		}

		/// <summary>
		/// A context over the AppDomain's configuration file.
		/// </summary>
		public static ConfigurationContext GetCurrentContext()
		{
			return new ConfigurationContext(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
		}
	}

	/// <summary>
	/// Reads sections of one configuration file; the file is loaded once and each section is
	/// deserialized once per context.
	/// </summary>
	public class ConfigurationContext : IDisposable
	{
		private string configurationFile;
		private XmlDocument document;
		private Hashtable sections = new Hashtable();
		private bool disposed;

		public ConfigurationContext(string configurationFile)
		{
			this.configurationFile = configurationFile;
		}

		/// <summary>
		/// The object held in the named section, or null when there is no such section or no file.
		/// </summary>
		public object GetConfiguration(string sectionName)
		{
			if (disposed)
			{
				throw new ObjectDisposedException("ConfigurationContext");
			}
			if (sections.Contains(sectionName))
			{
				return sections[sectionName];
			}
			if (document == null)
			{
				document = new XmlDocument();
				if (configurationFile != null && System.IO.File.Exists(configurationFile))
				{
					document.Load(configurationFile);
				}
			}
			object section = null;
			XmlElement serializerSection = document.SelectSingleNode("/configuration/" + sectionName + "/xmlSerializerSection") as XmlElement;
			if (serializerSection != null)
			{
				string typeName = serializerSection.GetAttribute("type");
				Type type = Type.GetType(typeName, false);
				if (type == null)
				{
					throw new InvalidOperationException("The type " + typeName + " of the configuration section " + sectionName + " could not be loaded.");
				}
				XmlElement root = null;
				foreach (XmlNode node in serializerSection.ChildNodes)
				{
					if (node is XmlElement)
					{
						root = (XmlElement)node;
						break;
					}
				}
				if (root == null)
				{
					throw new InvalidOperationException("The configuration section " + sectionName + " holds no data.");
				}
				section = new XmlSerializer(type).Deserialize(new XmlNodeReader(root));
			}
			sections[sectionName] = section;
			return section;
		}

		/// <summary>
		/// Lets go of the loaded file and sections; the context can't be read afterwards.
		/// </summary>
		public void Dispose()
		{
			disposed = true;
			document = null;
			sections.Clear();
		}
	}
}
