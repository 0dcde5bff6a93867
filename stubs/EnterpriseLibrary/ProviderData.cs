// Stand-in for Enterprise Library 1.x Microsoft.Practices.EnterpriseLibrary.Configuration.ProviderData
// and ProviderDataCollection: the base of part 004's XmlSerializer configuration classes.
using System;
using System.Collections.Specialized;
using System.Xml.Serialization;

namespace Microsoft.Practices.EnterpriseLibrary.Configuration
{
	/// <summary>
	/// The configured data of one provider: its name and the type that implements it.
	/// </summary>
	public abstract class ProviderData
	{
		private string name;

		protected ProviderData()
		{
		}

		protected ProviderData(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// The name the provider is configured and asked for under.
		/// </summary>
		[XmlAttribute("name")]
		public virtual string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// The assembly-qualified name of the type that implements the provider.
		/// </summary>
		[XmlAttribute("type")]
		public abstract string TypeName { get; set; }
	}

	/// <summary>
	/// Providers kept by name, in the order they were added.
	/// </summary>
	[Serializable]
	public abstract class ProviderDataCollection : NameObjectCollectionBase
	{
		protected internal ProviderData GetProvider(int index)
		{
			return (ProviderData)BaseGet(index);
		}

		protected internal ProviderData GetProvider(string name)
		{
			return (ProviderData)BaseGet(name);
		}

		protected internal void SetProvider(int index, ProviderData providerData)
		{
			BaseSet(index, providerData);
		}

		protected internal void SetProvider(string name, ProviderData providerData)
		{
			BaseSet(name, providerData);
		}

		/// <summary>
		/// Adds the provider under its name; a name already held is refused.
		/// </summary>
		protected internal void AddProvider(ProviderData providerData)
		{
			if (providerData == null)
			{
				throw new ArgumentNullException("providerData");
			}
			if (BaseGet(providerData.Name) != null)
			{
				throw new InvalidOperationException("A provider named " + providerData.Name + " is already configured.");
			}
			BaseAdd(providerData.Name, providerData);
		}
	}
}
