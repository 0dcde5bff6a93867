/*
 * Writes a protection status and its text as string values under one HKLM key. The two writers are
 * independent: each opens or creates the key, sets its own value and closes the key, with no
 * shared state and no required call order.
 */
using System;
using Microsoft.Win32;
using System.Runtime.Remoting;
using System.Data;

namespace Lorneno.Client.WinUI
{
    /// <summary>
    /// Static helpers that store the protection status and its text under
    /// HKLM\Software\ZenleRen\MBK, where other backup components read them.
    /// </summary>
    public class RegHelper
    {
        /// <summary>
        /// Registry value names under the key; anything reading them must use the same spellings.
        /// </summary>
        private const string PROTECTIONSTATUS = "ProtectionStatus";
        private const string PROTECTIONSTATUSSTRING = "ProtectionStatusString";

        public RegHelper()
        {
        }

        public static void WriteQueryStatus (string sStatus)
        {
            RegistryKey rn;
            // CreateSubKey opens the key if it exists or creates it, and it needs write access to
            // HKLM.
            rn = Registry.LocalMachine.CreateSubKey("Software\\ZenleRen\\MBK");
            if (rn != null)
            {
                //check if the value exists 
                object Object = rn.GetValue(PROTECTIONSTATUS);
                if (Object != null)
                {
                    // A string argument is stored as REG_SZ, replacing any existing value of that
                    // name.
                    rn.SetValue(PROTECTIONSTATUS, sStatus);
                }
                else
                {
                    rn.SetValue(PROTECTIONSTATUS, sStatus);
                }
                rn.Close();
            }
        }

        public static void WriteQueryStatusString (string sStatusString)
        {
            RegistryKey rn;
            rn = Registry.LocalMachine.CreateSubKey("Software\\ZenleRen\\MBK");
            if (rn != null)
            {
                //check if the value exists 
                object Object = rn.GetValue(PROTECTIONSTATUSSTRING, sStatusString);
                if (Object != null)
                {
                    rn.SetValue(PROTECTIONSTATUSSTRING, sStatusString);
                }
                else
                {
                    rn.SetValue(PROTECTIONSTATUSSTRING, sStatusString);
                }
                // Closing releases the key handle.
                rn.Close();
            }
        }
    }
}
