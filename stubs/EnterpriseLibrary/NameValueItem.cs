// Stand-in for Enterprise Library 1.x Microsoft.Practices.EnterpriseLibrary.Configuration.NameValueItem
// and NameValueItemCollection: the name/value extensions of a custom provider's configuration.
using System;
using System.Collections;
using System.Xml.Serialization;

namespace Microsoft.Practices.EnterpriseLibrary.Configuration
{
	/// <summary>
	/// One named setting, read from an element with name and value attributes.
	/// </summary>
	[Serializable]
	public class NameValueItem
	{
		private string name;
		private string value;

		public NameValueItem()
		{
		}

		[XmlAttribute("name")]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[XmlAttribute("value")]
		public string Value
		{
			get { return value; }
			set { this.value = value; }
		}
	}

	/// <summary>
	/// The settings in configuration order; a value is looked up by its name.
	/// </summary>
	[Serializable]
	public class NameValueItemCollection : CollectionBase
	{
		public NameValueItem this[int index]
		{
			get { return (NameValueItem)List[index]; }
		}

		/// <summary>
		/// The value of the setting with this name, or null when there is none.
		/// </summary>
		public string this[string name]
		{
			get
			{
				foreach (NameValueItem item in List)
				{
					if (item.Name == name)
					{
						return item.Value;
					}
				}
				return null;
			}
		}

		public void Add(NameValueItem item)
		{
			List.Add(item);
		}
	}
}
