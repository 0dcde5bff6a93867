/*
 * Defines the COM-visible dual interface for the controller, callable both through its vtable and
 * through IDispatch, so that scripting and compiled clients share one contract.
 */
namespace QuaveRen
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("5A63E7EF-9181-4B75-B8AA-DEC5006DF82F"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAppController
    {
        /// <summary>
        /// These DispIds are what late-bound clients call by, so changing or reusing a number
        /// breaks existing dispatch callers.
        /// </summary>
        [DispId(1)]
        string GetStatus();
        [DispId(2)]
        string GetAppName();
        [DispId(3)]
        string GetAppIcon();
        [DispId(4)]
        string GetUpdateInfo();
        [DispId(5)]
        void LaunchUI();
        [DispId(6)]
        string QueryProblem();
        [DispId(7)]
        string GetProblem();
        [DispId(8)]
        string GetVersion();
        [DispId(9)]
        string GetGoodStatus();
    }
}
