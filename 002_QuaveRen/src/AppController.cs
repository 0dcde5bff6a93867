/*
 * Exposes a COM-creatable controller that forwards every call over .NET Remoting to an object at
 * one fixed local TCP endpoint. Each method builds its own proxy, makes a single remote call and
 * returns the string result unchanged. The class therefore keeps no state, and its methods can be
 * called in any order.
 */
namespace QuaveRen
{
    using System;
    using System.Runtime.InteropServices;
    using Lorneno.Interfacing.Library;

    /// <summary>
    /// The ProgId lets script clients create the class by name, and AutoDual also exposes the class
    /// members directly. The Guid must stay fixed for clients that are already registered.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual),Guid("686E6C94-3088-49C6-AD72-97A50FB4F1C8"),ProgId("QuaveRen.AppController"),ComSourceInterfaces(typeof(IAppControllerEvents))]
    public class AppController : IAppController
    {
        public AppController()
        {
        }

        public string GetStatus()
        {
            // Activator.GetObject only builds a transparent proxy and does not contact port 9000.
            // A missing server therefore shows up as an exception from the GetStatus call on the
            // next line, not from this one.
            IApplicationInfoProvider ctrl = (IApplicationInfoProvider) Activator.GetObject(typeof(IApplicationInfoProvider), "tcp://localhost:9000/LornenoControllerImpl");
            return ctrl.GetStatus();
        }

        public string GetAppName()
        {
            IApplicationInfoProvider ctrl = (IApplicationInfoProvider) Activator.GetObject(typeof(IApplicationInfoProvider), "tcp://localhost:9000/LornenoControllerImpl");
            return ctrl.GetAppName();
        }

        public string GetAppIcon()
        {
            IApplicationInfoProvider ctrl = (IApplicationInfoProvider) Activator.GetObject(typeof(IApplicationInfoProvider), "tcp://localhost:9000/LornenoControllerImpl");
            return ctrl.GetAppIcon();
        }

        public string GetUpdateInfo()
        {
            IApplicationInfoProvider ctrl = (IApplicationInfoProvider) Activator.GetObject(typeof(IApplicationInfoProvider), "tcp://localhost:9000/LornenoControllerImpl");
            return ctrl.GetUpdateInfo();
        }

        public void LaunchUI()
        {
            // The same endpoint is cast here to a second interface, so the remote object must
            // implement both IApplicationHandler and IApplicationInfoProvider.
            IApplicationHandler ctrl = (IApplicationHandler) Activator.GetObject(typeof(IApplicationHandler), "tcp://localhost:9000/LornenoControllerImpl");
            // Passes the account name of the process hosting this object to the remote call.
            ctrl.LaunchUI(Environment.UserName);
        }

        public string QueryProblem()
        {
            IApplicationInfoProvider ctrl = (IApplicationInfoProvider) Activator.GetObject(typeof(IApplicationInfoProvider), "tcp://localhost:9000/LornenoControllerImpl");
            return ctrl.QueryProblem();
        }

        public string GetProblem()
        {
            IApplicationInfoProvider ctrl = (IApplicationInfoProvider) Activator.GetObject(typeof(IApplicationInfoProvider), "tcp://localhost:9000/LornenoControllerImpl");
            return ctrl.GetProblem();
        }

        public string GetVersion()
        {
            IApplicationInfoProvider ctrl = (IApplicationInfoProvider) Activator.GetObject(typeof(IApplicationInfoProvider), "tcp://localhost:9000/LornenoControllerImpl");
            return ctrl.GetVersion();
        }

        public string GetGoodStatus()
        {
            IApplicationInfoProvider ctrl = (IApplicationInfoProvider) Activator.GetObject(typeof(IApplicationInfoProvider), "tcp://localhost:9000/LornenoControllerImpl");
            return ctrl.GetGoodStatus();
        }

    }
}
