using System;
using Lorneno.Client.Base;

// The agent (namespace Lorneno.Client.WinUI) calls BusinessObjects.Convert, which finds this
// namespace first; in Lorneno.Client.BusinessObjects the class would make the plain
// Convert.ToInt32 of the many files importing that namespace ambiguous with System.Convert.
namespace Lorneno.Client.WinUI.BusinessObjects
{
	/// <summary>
	/// Turns the agent's watch locations and filters into the configuration sections Config.xml
	/// keeps.
	/// </summary>
	public sealed class Convert
	{
		private Convert()
		{
		}

		/// <summary>
		/// One section per location, path and subfolder setting kept; null gives null.
		/// </summary>
		public static ConfigWatchLocation[] ToConfigwatchLocations(WatchLocations watchLocations)
		{
			if(watchLocations == null)
				return null;
			ConfigWatchLocation[] configWatchLocations = new ConfigWatchLocation[watchLocations.Count];
			for(int i = 0; i < watchLocations.Count; i++)
			{
				configWatchLocations[i] = new ConfigWatchLocation();
				configWatchLocations[i].Path = watchLocations[i].Path;
				configWatchLocations[i].IncludeSubDirectories = watchLocations[i].IncludeSubDirectories;
			}
			return configWatchLocations;
		}

		/// <summary>
		/// One section per filter name; null gives an empty array.
		/// </summary>
		public static ConfigFilter[] ToConfigFilters(string[] filters)
		{
			if(filters == null)
				return new ConfigFilter[0];
			ConfigFilter[] configFilters = new ConfigFilter[filters.Length];
			for(int i = 0; i < filters.Length; i++)
			{
				configFilters[i] = new ConfigFilter();
				configFilters[i].FiltersName = filters[i];
			}
			return configFilters;
		}
	}
}
