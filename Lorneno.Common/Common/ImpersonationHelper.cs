using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace Lorneno.Common
{
    /// <summary>
    /// Runs the calling thread as another Windows user (such as the account of a network share)
    /// until UndoImpersonation. Windows only: elsewhere ImpersonateUser throws, as advapi32 is not
    /// there.
    /// </summary>
    public sealed class ImpersonationHelper
    {
        private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
        private const int LOGON32_PROVIDER_WINNT50 = 3;

        [ThreadStatic]
        private static WindowsImpersonationContext _objContext;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr hObject);

        private ImpersonationHelper()
        {
        }

        /// <summary>
        /// Takes on the user of that machine (or domain), whose credentials are then used for
        /// the network; throws Win32Exception when they are refused.
        /// </summary>
        public static void ImpersonateUser(string sDomain, string sUserName, string sPassword)
        {
            UndoImpersonation();
            IntPtr hToken;
            if (!LogonUser(sUserName, sDomain, sPassword, LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_WINNT50, out hToken))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
            try
            {
                _objContext = WindowsIdentity.Impersonate(hToken);
            }
            finally
            {
                CloseHandle(hToken);
            }
        }

        /// <summary>
        /// Returns the thread to its own user; nothing happens when it is not impersonating.
        /// </summary>
        public static void UndoImpersonation()
        {
            if (_objContext != null)
            {
                _objContext.Undo();
                _objContext = null;
            }
        }
    }
}
