using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using Lorneno.Server.Stub;

namespace Lorneno.Tests.Online
{
    /// <summary>
    /// The LornenoServer stand-in, started as its own process on a free port of 127.0.0.1 with a
    /// data folder of its own, and the client's Config.xml pointed at it.
    /// </summary>
    sealed class StandIn : IDisposable
    {
        public const string Password = "secret";
        public readonly string Data = Path.Combine(Path.GetTempPath(), "lorneno-server-" + Guid.NewGuid().ToString("N"));
        public readonly int Port = FreePort();
        public readonly Storage Storage;
        public readonly string MemberID;
        public readonly string Login;
        private Process process;

        /// <summary>
        /// Under Mono the first web-service proxy a process makes puts System.Web's configuration
        /// system in place of the program's; in the test host (a domain without an entry assembly)
        /// that one no longer finds the test assembly's .config, and appSettings read afterwards come
        /// back empty. The test host's configuration system is put back after that first proxy.
        /// </summary>
        static StandIn()
        {
            FieldInfo field = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object system = field == null ? null : field.GetValue(null);
            new Lorneno.Client.Base.WebServiceProxy.ArbusWorld("http://127.0.0.1/LornenoServer/arbusworld.asmx").Dispose();
            if (system != null)
                field.SetValue(null, system);
        }

        public StandIn()
        {
            Storage = new Storage(Data);
            Login = "member-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.com";
            MemberID = Storage.AddAccount(Login, Password);
            Start();
            Configure(Url);
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + Port + "/LornenoServer/arbusworld.asmx"; }
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Start()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LornenoServer.exe");
            process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + Port + " \"" + Data + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            string line = process.StandardOutput.ReadLine();
            if (line == null || !line.StartsWith("LornenoServer listening"))
                throw new InvalidOperationException("The stand-in did not start: " + process.StandardError.ReadToEnd());
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
        }

        public void Stop()
        {
            if (process != null && !process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
            process = null;
        }

        public void Dispose()
        {
            Stop();
            Directory.Delete(Data, true);
        }

        /// <summary>
        /// The member's subscription, as a sale would write it.
        /// </summary>
        public void SetMemberShip(long space, DateTime expires)
        {
            Storage.SetMemberShip(MemberID, new MemberShipRecord { SpaceAllocated = space, ExpirationDate = expires });
        }

        /// <summary>
        /// Config.xml of the test user, with the backup service at that address.
        /// </summary>
        public static ConfigurationManager Configure(string url)
        {
            ConfigurationManager.CreateDefaultConfiguration(Helper.GetConfigXMLPath());
            var config = ConfigurationManager.CreateConfiguration(Helper.GetConfigXMLPath());
            ConfigWebConnection[] connections = config.GetWebConnectionConfiguration();
            foreach (ConfigWebConnection connection in connections)
                if (connection.Name == WebCallManager.BackupServiceName)
                    connection.ServiceAddress = url;
            config.SetWebConnectionConfiguration(connections);
            ConfigRefPool pool = config.GetReferencePoolConfiguration();
            pool.Size = 100;
            config.SetReferencePoolConfiguration(pool);
            config.SetFiltersConfiguration(new[] { new ConfigFilter { FiltersName = "doc" }, new ConfigFilter { FiltersName = "txt" } });
            config.Save();
            return config;
        }

        /// <summary>
        /// Signs the account in, as LoginPanel does; returns the member.
        /// </summary>
        public Member SignIn()
        {
            Member member = null;
            ServiceManager.MemberHandler success = m => member = m;
            ServiceManager.OnLoginSuccess += success;
            try
            {
                new ServiceManager().Login(new Member { LoginID = Login, Password = Storage.HashPassword(Password) });
            }
            finally
            {
                ServiceManager.OnLoginSuccess -= success;
            }
            if (member == null)
                throw new InvalidOperationException("The sign-in failed.");
            return member;
        }

        /// <summary>
        /// A new file of the backup list.
        /// </summary>
        public static LornenoFile NewListFile(string folder, string name, byte[] content)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllBytes(path, content);
            var list = LornenoListManager.CreateLornenoListManager();
            list.AddLornenoFile(path);
            return (LornenoFile)list.GetLornenoFileByPath(path).Clone();
        }

        /// <summary>
        /// Runs a backup of the files and waits for its end; returns the manager.
        /// </summary>
        public static ArbussingManager BackUp(params LornenoFile[] files)
        {
            var filesEx = new LornenoFilesEx();
            foreach (LornenoFile file in files)
                filesEx.Add(file);
            var manager = new ArbussingManager();
            var done = new ManualResetEvent(false);
            StaticEventHandler complete = () => done.Set();
            ArbussingManager.OnCompleteArbussing += complete;
            try
            {
                manager.LornenoNow(filesEx, (s, e) => true);
                Await(done);
            }
            finally
            {
                ArbussingManager.OnCompleteArbussing -= complete;
            }
            return manager;
        }

        /// <summary>
        /// Waits up to 30 s for a background run to set the event.
        /// </summary>
        public static void Await(WaitHandle raised)
        {
            if (!raised.WaitOne(30000))
                throw new TimeoutException("The manager did not answer.");
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lorneno-online-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static byte[] Content(int size, int seed)
        {
            var bytes = new byte[size];
            new Random(seed).NextBytes(bytes);
            return bytes;
        }
    }
}
