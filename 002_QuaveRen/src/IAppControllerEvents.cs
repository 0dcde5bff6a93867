namespace QuaveRen
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The COM source interface AppController names for its script events; it declares none yet.
    /// </summary>
    [Guid("B6C3E0A2-5D1F-4C8E-9A7B-2E4F6D8C1A35"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAppControllerEvents
    {
    }
}
