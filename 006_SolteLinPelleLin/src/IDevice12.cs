/*
 * Internal hooks for raising a Device's OnRead and OnContinueRead events; the continue hook
 * returns the handler's bool marshaled as one byte.
 */
namespace SolteLin.PelleLin;

using System;
using System.Runtime.InteropServices;

internal interface Device12EventRaiser
{
    void RaiseOnRead(Device_ReadEventArgs pArgs);

    [return: MarshalAs(UnmanagedType.U1)]
    bool RaiseOnContinueRead(EventArgs pArgs);
}

public delegate void Device_ReadEventHandler(object sender, Device_ReadEventArgs e);

public delegate bool Device_ContinueReadEventHandler(object sender, EventArgs e);
