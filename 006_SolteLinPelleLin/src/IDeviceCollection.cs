/*
 * Declares an indexed, disposable list of Device objects with its own LastError and
 * LastSystemError.
 */
namespace SolteLin.PelleLin;

using System;
using System.Runtime.InteropServices;

public interface DeviceCollection : IDisposable
{
    int Count
    {
        get;
    }

    Device this[int index]
    {
        get;
    }

    /// <summary>
    /// The second indexer adds an exclusive flag to the lookup.
    /// </summary>
    Device this[int index, [MarshalAs(UnmanagedType.U1)] bool exclusive]
    {
        get;
    }

    DeviceCollectionError LastError
    {
        get;
    }

    int LastSystemError
    {
        get;
    }
}

public enum DeviceCollectionError
{
    SharingViolation = 2,
    SystemError = 1,
    Success = 0
}
