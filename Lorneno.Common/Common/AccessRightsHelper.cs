using System;
using System.IO;
using System.Security.Principal;
using Lorneno.Common.Win32Interop;

namespace Lorneno.Common
{
    /// <summary>
    /// Whether a user may read or write a file or folder, found out by trying: reading lists the
    /// folder or opens the file for reading, writing creates and deletes a file in the folder or
    /// opens the file for writing (without changing it).
    /// </summary>
    public sealed class AccessRightsHelper
    {
        private AccessRightsHelper()
        {
        }

        /// <summary>
        /// With bAllRights, whether the identity holds every right of uRights (RIGHTS values);
        /// otherwise whether it holds one of them. The identity must be the one the program runs
        /// as, the only one whose rights can be tried. A path that is not there has no rights.
        /// </summary>
        public static bool HasRights(string sPath, WindowsIdentity objIdentity, uint uRights, bool bAllRights)
        {
            if (objIdentity == null || objIdentity.Name != WindowsIdentity.GetCurrent().Name)
            {
                throw new ArgumentException("Only the rights of the current user can be checked", "objIdentity");
            }
            bool bAll = true;
            bool bAny = false;
            if ((uRights & RIGHTS.GENERIC_READ) != 0)
            {
                bool bRead = CanRead(sPath);
                bAll &= bRead;
                bAny |= bRead;
            }
            if ((uRights & RIGHTS.GENERIC_WRITE) != 0)
            {
                bool bWrite = CanWrite(sPath);
                bAll &= bWrite;
                bAny |= bWrite;
            }
            return bAllRights ? bAll : bAny;
        }

        private static bool CanRead(string sPath)
        {
            try
            {
                if (Directory.Exists(sPath))
                {
                    Directory.GetFileSystemEntries(sPath);
                    return true;
                }
                using (new FileStream(sPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool CanWrite(string sPath)
        {
            try
            {
                if (Directory.Exists(sPath))
                {
                    string sProbe = Path.Combine(sPath, Guid.NewGuid().ToString() + ".tmp");
                    using (new FileStream(sProbe, FileMode.CreateNew, FileAccess.Write))
                    {
                    }
                    File.Delete(sProbe);
                    return true;
                }
                using (new FileStream(sPath, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
