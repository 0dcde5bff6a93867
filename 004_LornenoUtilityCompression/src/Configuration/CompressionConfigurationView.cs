using System;
using Microsoft.Practices.EnterpriseLibrary.Configuration;

namespace Lorneno.Utility.Compression.Configuration
{
	/// <summary>
	/// The compression settings read from the program's configuration, as a provider sees them.
	/// </summary>
	public class CompressionConfigurationView
	{
		private CompressionSettings _objSettings;

		/// <summary>
		/// Reads the compressionConfiguration section through the context.
		/// </summary>
		public CompressionConfigurationView(ConfigurationContext objContext)
		{
			_objSettings = objContext.GetConfiguration(CompressionSettings.SectionName) as CompressionSettings;
			if (_objSettings == null)
			{
				throw new CompressionException(
					Helper.ExceptionFormatter("Application Error:", "The configuration section is missing", CompressionSettings.SectionName, "145"), "145");
			}
		}

		public CompressionSettings GetCompressionSettings()
		{
			return _objSettings;
		}

		/// <summary>
		/// The data of the provider configured under this name.
		/// </summary>
		public CompressionProviderData GetCompressionProviderData(string strName)
		{
			CompressionProviderData objData = _objSettings.CompressionProvider[strName];
			if (objData == null)
			{
				throw new CompressionException(
					Helper.ExceptionFormatter("Application Error:", "No compression provider is configured under the name", strName, "144"), "144");
			}
			return objData;
		}
	}
}
