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
		/// "name|version|algorithm" of a compression header. A header whose name is not configured
		/// is served by a provider configured with the same version and algorithm.
		/// </summary>
		public CompressionProvider CreateCompressionProvider(string strKey)
		{
			string strName = strKey;
			if (strKey == "$Default$")
			{
				strName = _objView.GetCompressionSettings().DefaultCompressionProvider;
			}
			CompressionProviderData objData = null;
			string[] arrParts = strName == null ? new string[0] : strName.Split('|');
			if (arrParts.Length == 3)
			{
				strName = arrParts[0];
				objData = _objView.GetCompressionSettings().CompressionProvider[strName];
				for (int i = 0; objData == null && i < _objView.GetCompressionSettings().CompressionProvider.Count; i++)
				{
					CompressionProviderData objCandidate = _objView.GetCompressionSettings().CompressionProvider[i];
					if (objCandidate.VersionNumber == arrParts[1] && objCandidate.AlgorithmNumber == arrParts[2])
					{
						objData = objCandidate;
					}
				}
			}
			if (objData == null)
			{
				objData = _objView.GetCompressionProviderData(strName);
			}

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
