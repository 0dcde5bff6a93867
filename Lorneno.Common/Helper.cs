using System;
using System.IO;
using System.Text.RegularExpressions;

namespace Lorneno.Common
{
    /// <summary>
    /// Paths and small services shared by the client's parts.
    /// </summary>
    public class Helper
    {
        private const string ApplicationFolder = "Lorneno";

        /// <summary>
        /// The product's per-user application-data folder, created when it is absent.
        /// </summary>
        public static string GetApplicationDataDirectory()
        {
            return CreatedDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationFolder));
        }

        /// <summary>
        /// The folder all users of this machine share (the common application data), created
        /// when it is absent.
        /// </summary>
        public static string GetAllUserApplicationDirectory()
        {
            return CreatedDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), ApplicationFolder));
        }

        /// <summary>
        /// The product's folder for temporary files, created when it is absent.
        /// </summary>
        public static string GetApplicationTempDirectory()
        {
            return CreatedDirectory(Path.Combine(Path.GetTempPath(), ApplicationFolder));
        }

        /// <summary>
        /// Config.xml, the client's settings; its encrypted backup is this path + ".Bak".
        /// </summary>
        public static string GetConfigXMLPath()
        {
            return Path.Combine(GetApplicationDataDirectory(), "Config.xml");
        }

        /// <summary>
        /// MonitorInfo.xml, the start and end times of the client and of the backup service.
        /// </summary>
        public static string GetMonitorInformationFilePath()
        {
            return Path.Combine(GetApplicationDataDirectory(), "MonitorInfo.xml");
        }

        /// <summary>
        /// The text file, shared by the users of this machine, that holds the application-data
        /// folder of the user who ran the client last.
        /// </summary>
        public static string GetLoggedOnUserFilePath()
        {
            return Path.Combine(GetAllUserApplicationDirectory(), "LoggedOnUser.txt");
        }

        /// <summary>
        /// The exception log ExceptionPublisher writes.
        /// </summary>
        public static string GetExceptionFilePath()
        {
            return Path.Combine(GetApplicationDataDirectory(), ExceptionPublisher.ExceptionFileName);
        }

        /// <summary>
        /// The folder of the reference pool (the copies of backed-up files kept for differential
        /// backups).
        /// </summary>
        public static string GetReferencePoolDefaultPath()
        {
            return Path.Combine(GetApplicationDataDirectory(), "ReferencePool");
        }

        /// <summary>
        /// PAEFileTypes.xml, the file types the archival engine offers.
        /// </summary>
        public static string GetPAEFileTypesPath()
        {
            return Path.Combine(GetApplicationDataDirectory(), "PAEFileTypes.xml");
        }

        /// <summary>
        /// Check.xml, the list of files and settings the client checks at start.
        /// </summary>
        public static string GetCheckXMLPath()
        {
            return Path.Combine(GetApplicationDataDirectory(), "Check.xml");
        }

        /// <summary>
        /// Whether sEmail has the form name@domain.tld: each address of it, when it is a list
        /// separated by ',' or ';' (as the To field of the share screens is).
        /// </summary>
        public static bool IsvalidEmailFormat(string sEmail)
        {
            if (sEmail == null)
                return false;
            foreach (string sAddress in sEmail.Split(',', ';'))
            {
                if (!Regex.IsMatch(sAddress.Trim(), @"^[\w.%+'-]+@[\w-]+(\.[\w-]+)*\.[A-Za-z]{2,}$"))
                    return false;
            }
            return true;
        }

        private static string CreatedDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }
}
