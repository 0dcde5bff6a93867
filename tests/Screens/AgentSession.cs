using System;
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
    /// membership the test wrote), has the stand-in's addresses (on a free port) and watches one
    /// folder for .txt files; the agent's encrypted addresses in the app settings are the same.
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
            string site = "http://127.0.0.1:" + Server.Port + "/LornenoServer/";
            config.SetWebConnectionConfiguration(new[]
            {
                new ConfigWebConnection { Name = "BackupServiceAddress", ServiceAddress = site + "arbusworld.asmx" },
                new ConfigWebConnection { Name = "CollaborationServiceAddress", ServiceAddress = site + "collaboration.asmx" },
                new ConfigWebConnection { Name = "MyLornenoServiceAddress", ServiceAddress = site + "mylorneno.asmx" },
                new ConfigWebConnection { Name = "PublishingServiceAddress", ServiceAddress = site + "publishing.asmx" },
            });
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

            // The backup list starts empty: what earlier tests of this process left in it is not
            // this user's to back up.
            LornenoListManager list = LornenoListManager.CreateLornenoListManager();
            foreach (LornenoFile file in list.GetLornenoFiles())
                list.DeleteLornenoFile(file);

            Agent = new LornenoAgent();
            Agent.Show();
            if (!Driver.WaitFor(() => Driver.Get<object>(Agent, "bIsLoadingDone").Equals(true) && Globals.IsLoggedIn && Globals.IsConnected
                && IsIdle(), 180000))
                throw new TimeoutException("The agent did not load and sign in: loaded " + Driver.Get<object>(Agent, "bIsLoadingDone") + ", signed in " + Globals.IsLoggedIn + ", connected " + Globals.IsConnected + ", running " + string.Join(",", CommandManager.CreateCommandManager().GetCurrentlyRunningCommands().Cast<string>()) + ", forms " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Visible)));
        }

        /// <summary>
        /// The addresses the agent decrypts from its settings, at this stand-in: written into the
        /// test assembly's .config, which the runtime then reads again.
        /// </summary>
        private static void PointSettingsAt(string site)
        {
            CryptoSettings crypto = new CryptoSettingsGenerator().GetGeneralCryptoSettings();
            var map = new System.Configuration.ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(map, System.Configuration.ConfigurationUserLevel.None);
            // StandIn has put the test host's configuration system back after the first proxy.
            object clientSystem = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var settings = config.AppSettings.Settings;
            foreach (string[] setting in new[]
            {
                new[] { "WebServer", RijndaelCryptoHelper.Encrypt(site, crypto) },
                new[] { "BackupServiceAddress", RijndaelCryptoHelper.Encrypt(site + "arbusworld.asmx", crypto) },
                new[] { "CollaborationServiceAddress", RijndaelCryptoHelper.Encrypt(site + "collaboration.asmx", crypto) },
                new[] { "MyLornenoServiceAddress", RijndaelCryptoHelper.Encrypt(site + "mylorneno.asmx", crypto) },
                new[] { "PublishingServiceAddress", RijndaelCryptoHelper.Encrypt(site + "publishing.asmx", crypto) },
                new[] { "ShowSysTrayIcon", "true" },
                new[] { "CheckForUpdate", "false" },
                new[] { "DaysOfNoBackup", "7" },
            })
            {
                settings.Remove(setting[0]);
                settings.Add(setting[0], setting[1]);
            }
            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
            // Mono keeps the file it read first: its configuration system reads it again when
            // that copy is dropped.
            clientSystem.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(clientSystem, null);
        }

        /// <summary>
        /// None of the agent's commands runs but the connection state (WorkOnline or WorkOffline,
        /// which stay on); commands other tests of this process added to the manager don't count.
        /// </summary>
        public static bool IsIdle()
        {
            foreach (string command in CommandManager.CreateCommandManager().GetCurrentlyRunningCommands())
                if (Enum.IsDefined(typeof(ApplicationCommand), command)
                    && command != ApplicationCommand.WorkOnline.ToString() && command != ApplicationCommand.WorkOffline.ToString())
                    return false;
            return true;
        }

        /// <summary>A file written into the watched folder and added to the backup list (a copy of its entry).</summary>
        public LornenoFile NewListFile(string name, string text)
        {
            string path = Path.Combine(Watched, name);
            File.WriteAllText(path, text);
            LornenoListManager list = LornenoListManager.CreateLornenoListManager();
            list.AddLornenoFile(path);
            return (LornenoFile)list.GetLornenoFileByPath(path).Clone();
        }

        /// <summary>The main window, as the tray's double-click opens it, once the agent is idle.</summary>
        public MainPanel OpenMainPanel()
        {
            if (!Driver.WaitFor(IsIdle, 60000))
                throw new TimeoutException("The agent stayed busy.");
            MainPanel panel = Agent.CreateMainPanel();
            // Disposed by the test as the window is when closed: the agent lets go of it.
            panel.Disposed += delegate { typeof(LornenoAgent).GetField("frmMainPanel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Agent, null); };
            panel.Show();
            Application.DoEvents();
            return panel;
        }

        /// <summary>
        /// The agent stops as its exit would (its timers and its connection pinger end, its handlers
        /// go) before the stand-in goes, so that later tests of this process meet none of it.
        /// </summary>
        public void Dispose()
        {
            Driver.Get<System.Timers.Timer>(Agent, "objParkingTimer").Dispose();
            foreach (string method in new[] { "RemoveTimerFromCommand", "RemoveRefreshingTimerFromCommand", "DisposeArbussingTimer", "DisposeParkingTimer" })
                typeof(LornenoAgent).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Agent, null);
            ((IDisposable)Driver.Get<object>(Driver.Get<object>(Agent, "objConnMgr"), "_objTimer")).Dispose();
            // Its handlers leave the business objects' static events (an exit ends the process).
            foreach (Type type in typeof(ArbussingManager).Assembly.GetTypes().Concat(typeof(LornenoAgent).Assembly.GetTypes()))
            {
                if (type.ContainsGenericParameters)
                    continue;
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                {
                    Delegate handlers = typeof(Delegate).IsAssignableFrom(field.FieldType) && !field.IsLiteral ? field.GetValue(null) as Delegate : null;
                    if (handlers == null)
                        continue;
                    Delegate kept = null;
                    foreach (Delegate handler in handlers.GetInvocationList())
                        if (handler.Target != Agent)
                            kept = Delegate.Combine(kept, handler);
                    field.SetValue(null, kept);
                }
            }
            Agent.Dispose();
            Server.Dispose();
            Directory.Delete(Watched, true);
        }
    }
}
