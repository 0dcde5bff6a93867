namespace Lorneno.Interfacing.Library
{
    /// <summary>
    /// What the running client tells its scripting callers (QuaveRen) through remoting.
    /// </summary>
    public interface IApplicationInfoProvider
    {
        string GetStatus();
        string GetAppName();
        string GetAppIcon();
        string GetUpdateInfo();
        string QueryProblem();
        string GetProblem();
        string GetVersion();
        string GetGoodStatus();
    }
}
