using System;
using Lorneno.Utility.Compression.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Configuration;

namespace Lorneno.Utility.Compression
{
	/// <summary>
	/// Creates the compression provider configured under a name, from the type its configuration
	/// names.
	/// </summary>
	public class CompressionProviderFactory
	{
		private CompressionConfigurationView _objView;

		public CompressionProviderFactory(ConfigurationContext objContext)
		{
			_objView = new CompressionConfigurationView(objContext);
		}

		/// <summary>
		/// The key is "$Default$" for the default provider, a provider name, or the
		/// "name|version|algorithm" of a compression header, served by the provider of that name.
		/// </summary>
		public CompressionProvider CreateCompressionProvider(string strKey)
		{
			string strName = strKey;
			if (strKey == "$Default$")
			{
				strName = _objView.GetCompressionSettings().DefaultCompressionProvider;
			}
			else if (strKey != null && strKey.IndexOf('|') != -1)
			{
				strName = strKey.Substring(0, strKey.IndexOf('|'));
			}
			CompressionProviderData objData = _objView.GetCompressionProviderData(strName);

			Type objType = Type.GetType(objData.TypeName, false);
			if (objType == null || !typeof(CompressionProvider).IsAssignableFrom(objType))
			{
				throw new CompressionException(
					Helper.ExceptionFormatter("Application Error:", "The compression provider type can't be loaded", objData.TypeName, "143"), "143");
			}
			CompressionProvider objProvider = (CompressionProvider)Activator.CreateInstance(objType);
			objProvider.Initialize(objData.Name, _objView);
			return objProvider;
		}
	}
}
