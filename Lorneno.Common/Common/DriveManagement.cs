using System;
using System.Collections;
using System.IO;

namespace Lorneno.Common
{
    /// <summary>
    /// The drives of this machine: their kinds and free space.
    /// </summary>
    public sealed class DriveManagement
    {
        private DriveManagement()
        {
        }

        /// <summary>
        /// The kind of the drive that holds the path; a network (UNC) path, a drive that is not
        /// there or one of any other kind is Network or Unknown.
        /// </summary>
        public static DriveType GetDriveType(string sPath)
        {
            if (sPath == null || sPath.Length == 0)
            {
                return DriveType.Unknown;
            }
            if (sPath.StartsWith(@"\\"))
            {
                return DriveType.Network;
            }
            try
            {
                DriveInfo objDrive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(sPath)));
                switch (objDrive.DriveType)
                {
                    case System.IO.DriveType.Fixed:
                        return DriveType.Fixed;
                    case System.IO.DriveType.Removable:
                        return DriveType.Removable;
                    case System.IO.DriveType.Network:
                        return DriveType.Network;
                    case System.IO.DriveType.CDRom:
                        return DriveType.CDRom;
                }
            }
            catch (Exception)
            {
            }
            return DriveType.Unknown;
        }

        /// <summary>
        /// Whether the path lies on a local hard disk, the only drives the client watches and
        /// writes to.
        /// </summary>
        public static bool IsValidDriveType(string sPath)
        {
            return GetDriveType(sPath) == DriveType.Fixed;
        }

        /// <summary>
        /// The root folders (such as "C:\") of the ready drives of that kind.
        /// </summary>
        public static ArrayList GetAllDrives(DriveType enDriveType)
        {
            ArrayList arrDrives = new ArrayList();
            foreach (DriveInfo objDrive in DriveInfo.GetDrives())
            {
                if (objDrive.IsReady && GetDriveType(objDrive.Name) == enDriveType)
                {
                    arrDrives.Add(objDrive.Name);
                }
            }
            return arrDrives;
        }

        /// <summary>
        /// The free space open to the caller, the size and the free space, in bytes, of the drive
        /// that holds the path. Throws IOException when the drive cannot be read.
        /// </summary>
        public static void GetDiskFreeSpaceEx(string sPath, ref long lFreeBytesToCaller, ref long lTotalBytes, ref long lFreeBytes)
        {
            DriveInfo objDrive = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(sPath)));
            lFreeBytesToCaller = objDrive.AvailableFreeSpace;
            lTotalBytes = objDrive.TotalSize;
            lFreeBytes = objDrive.TotalFreeSpace;
        }
    }
}
