namespace Lorneno.Client.Base
{
    /// <summary>
    /// The outcome of a sign-in that did not succeed. The first-run wizard and the login panel name
    /// the same outcomes differently; each pair shares one value.
    /// </summary>
    public enum LoginStatus
    {
        Failed = 0,
        WrongCredentials,
        AccountDeactivated,
        ServerNotRunning,
        InvalidLoginCredentials = WrongCredentials,
        InvalidWebServicePassword = Failed,
        AccountDeActivated = AccountDeactivated,
        UnknownError = ServerNotRunning
    }
}
