using System;
using System.Collections.Specialized;
using ConfigurationSettings = System.Configuration.ConfigurationSettings;
using ConfigurationManager = Lorneno.Client.BusinessObjects.ConfigurationManager;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Client.WinUI;
using Lorneno.Common;
using Lorneno.Server.Stub;
using Lorneno.Tests.Online;
using Xunit;

namespace Lorneno.Tests.Screens
{
    /// <summary>One agent per test process: its commands and state are process-wide.</summary>
    [CollectionDefinition("Agent", DisableParallelization = true)]
    public class AgentCollection : ICollectionFixture<AgentSession>
    {
    }

    /// <summary>
    /// The program as Program.Main starts it: the agent (the hidden tray form) on the test user's
    /// profile, whose Config.xml remembers the sign-in of an account of the server stand-in (with a
    /// membership the test wrote) and watches one folder for .txt files. The agent's encrypted
    /// addresses in the app settings are those of the stand-in's free port.
    /// </summary>
    public sealed class AgentSession : IDisposable
    {
        internal readonly StandIn Server;
        public readonly LornenoAgent Agent;
        public readonly string Watched = Path.Combine(Path.GetTempPath(), "lorneno-watched-" + Guid.NewGuid().ToString("N"));

        public AgentSession()
        {
            Directory.CreateDirectory(Watched);
            Server = new StandIn();
            Server.SetMemberShip(1L << 30, DateTime.UtcNow.AddYears(1));
            PointSettingsAt("http://127.0.0.1:" + Server.Port + "/LornenoServer/");

            ConfigurationManager config = ConfigurationManager.CreateConfiguration(Helper.GetConfigXMLPath());
            ConfigMemberShip memberShip = config.GetMemberShipConfiguration();
            memberShip.MemberID = Server.MemberID;
            memberShip.LoginID = Server.Login;
            memberShip.Password = Storage.HashPassword(StandIn.Password);
            config.SetMemberShipConfiguration(memberShip);
            config.GetApplicationConfiguration().AutoLogin = true;
            config.GetApplicationFirstTimeRunInfo().IsPCEFirstTimeRun = false;
            config.GetApplicationFirstTimeRunInfo().IsPAEFirstTimeRun = false;
            config.SetWatchLocationsConfiguration(new[] { new ConfigWatchLocation { Path = Watched, IncludeSubDirectories = true } });
            config.SetFiltersConfiguration(new[] { new ConfigFilter { FiltersName = "txt" } });
            config.Save();

            Agent = new LornenoAgent();
            Agent.Show();
            if (!Driver.WaitFor(() => Driver.Get<object>(Agent, "bIsLoadingDone").Equals(true) && Globals.IsLoggedIn, 60000))
                throw new TimeoutException("The agent did not load and sign in: loaded " + Driver.Get<object>(Agent, "bIsLoadingDone") + ", signed in " + Globals.IsLoggedIn + ", forms " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Visible)));
        }

        /// <summary>The addresses the agent decrypts from its settings, at this stand-in.</summary>
        private static void PointSettingsAt(string site)
        {
            CryptoSettings crypto = new CryptoSettingsGenerator().GetGeneralCryptoSettings();
            foreach (NameValueCollection settings in new[] { ConfigurationSettings.AppSettings, System.Configuration.ConfigurationManager.AppSettings })
            {
                typeof(NameObjectCollectionBase).GetField("_readOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false);
                settings["WebServer"] = RijndaelCryptoHelper.Encrypt(site, crypto);
                settings["BackupServiceAddress"] = RijndaelCryptoHelper.Encrypt(site + "arbusworld.asmx", crypto);
                settings["CollaborationServiceAddress"] = RijndaelCryptoHelper.Encrypt(site + "collaboration.asmx", crypto);
                settings["MyLornenoServiceAddress"] = RijndaelCryptoHelper.Encrypt(site + "mylorneno.asmx", crypto);
                settings["PublishingServiceAddress"] = RijndaelCryptoHelper.Encrypt(site + "publishing.asmx", crypto);
                settings["ShowSysTrayIcon"] = "true";
                settings["CheckForUpdate"] = "false";
                settings["DaysOfNoBackup"] = "7";
            }
        }

        /// <summary>The main window, as the tray's double-click opens it.</summary>
        public MainPanel OpenMainPanel()
        {
            MainPanel panel = Agent.CreateMainPanel();
            panel.Show();
            Application.DoEvents();
            return panel;
        }

        public void Dispose()
        {
            Agent.Dispose();
            Server.Dispose();
            Directory.Delete(Watched, true);
        }
    }
}
