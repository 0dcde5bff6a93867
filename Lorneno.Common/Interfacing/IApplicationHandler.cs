namespace Lorneno.Interfacing.Library
{
    /// <summary>
    /// Lets a caller open the client's main window for the named user.
    /// </summary>
    public interface IApplicationHandler
    {
        void LaunchUI(string usercontext);
    }
}
