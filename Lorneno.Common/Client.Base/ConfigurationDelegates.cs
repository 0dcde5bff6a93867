namespace Lorneno.Client.Base
{
    /// <summary>
    /// Handles new watch locations (or excluded ones) set in the configuration.
    /// </summary>
    public delegate void OnWatchLocationsChangeHandler(ConfigWatchLocation[] arrWatchLocations);

    /// <summary>
    /// Handles a new membership section set in the configuration.
    /// </summary>
    public delegate void OnMemberShipChangeHandler(ConfigMemberShip objConfigMemberShip);

    /// <summary>
    /// Handles a new scheduler section set in the configuration.
    /// </summary>
    public delegate void OnSchedulerChangeHandler(ConfigScheduler objConfigScheduler);

    /// <summary>
    /// Handles new filters set in the configuration.
    /// </summary>
    public delegate void OnFiltersChangeHandler(ConfigFilter[] arrFilters);
}
