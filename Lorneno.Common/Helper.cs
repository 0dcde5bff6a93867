using System;
using System.IO;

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
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ApplicationFolder);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }
}
