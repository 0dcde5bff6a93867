namespace Lorneno.Client.Base
{
    /// <summary>
    /// The outcome of a sign-in that did not succeed.
    /// </summary>
    public enum LoginStatus
    {
        Failed = 0,
        WrongCredentials,
        InvalidLoginCredentials,
        InvalidWebServicePassword,
        AccountDeactivated,
        AccountDeActivated,
        ServerNotRunning,
        UnknownError
    }
}
