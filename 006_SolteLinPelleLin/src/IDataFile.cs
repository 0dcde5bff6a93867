/*
 * Declares a tree node: IsDirectory marks a folder whose children are reached through Count, the
 * int indexer, AddItem and RemoveItem, while a file is described by FilePath, FileSize and a
 * DataSourceType, with SetDataStream attaching a stream and its context.
 */
namespace SolteLin.PelleLin;

using System;
using System.Runtime.InteropServices;

public interface DataFile : IDisposable
{
    bool IsDirectory
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get;
        [param: MarshalAs(UnmanagedType.U1)]
        set;
    }

    DataSourceType DataSource
    {
        get;
        set;
    }

    string FilePath
    {
        get;
        set;
    }

    long FileSize
    {
        get;
        set;
    }

    DateTime FileTime
    {
        get;
        set;
    }

    string LongFilename
    {
        get;
        set;
    }

    string ShortFilename
    {
        get;
        set;
    }

    int DiscAddress
    {
        get;
        set;
    }

    void AddItem(DataFile file);

    int Count
    {
        get;
    }

    DataFile this[int index]
    {
        get;
        set;
    }

    void RemoveItem(int index);

    void SetDataStream(DataStream stream, object context);

    /// <summary>
    /// Hidden and excluded settings are given per ImageType, so one node can differ between image
    /// types.
    /// </summary>
    void SetHiddenAttribute(ImageType dataImageType, [MarshalAs(UnmanagedType.U1)] bool hidden);

    void SetExcludeFromLayout(ImageType dataImageType, [MarshalAs(UnmanagedType.U1)] bool exclude);
}

public enum DataSourceType
{
    Zero = 3,
    Stream = 1,
    File = 0,
    Disc = 2
}
