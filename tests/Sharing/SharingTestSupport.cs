using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;

namespace Lorneno.Tests.Sharing
{
    /// <summary>
    /// The server stand-in (stubs/LornenoServer) on a free port of 127.0.0.1 with a data folder of
    /// its own and one account, and a Config.xml that points the client's publishing and
    /// collaboration connections at it, signed in as that account.
    /// </summary>
    sealed class SharingServer : IDisposable
    {
        public const string Login = "ann@example.org";
        public const string Password = "secret";

        public readonly string Folder = Path.Combine(Path.GetTempPath(), "lorneno-sharing-" + Guid.NewGuid().ToString("N"));
        public readonly string MemberID;
        public readonly int Port;
        private Process _server;

        public SharingServer(bool start = true)
        {
            // The managers complete on the thread that began a call when it has a synchronization
            // context; the tests wait for them on theirs, so they begin calls without one.
            SynchronizationContext.SetSynchronizationContext(null);
            string data = Path.Combine(Folder, "data");
            Run("add-account \"" + data + "\" " + Login + " " + Password).WaitForExit();
            MemberID = Path.GetFileName(Directory.GetDirectories(Path.Combine(data, "accounts"))[0]);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            if (start)
            {
                _server = Run(Port + " \"" + data + "\"");
                _server.StandardOutput.ReadLine();
            }
            SignIn(Login, Password);
        }

        /// <summary>Config.xml as the client keeps it after signing in with this password.</summary>
        public ConfigurationManager SignIn(string login, string password)
        {
            string config = Path.Combine(Folder, "Config.xml");
            ConfigurationManager.CreateDefaultConfiguration(config);
            ConfigurationManager manager = ConfigurationManager.CreateConfiguration(config);
            ConfigMemberShip memberShip = manager.GetMemberShipConfiguration();
            memberShip.MemberID = MemberID;
            memberShip.LoginID = login;
            memberShip.MemberName = "Ann";
            memberShip.Password = BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.Unicode.GetBytes(password)));
            manager.SetMemberShipConfiguration(memberShip);
            string site = "http://127.0.0.1:" + Port + "/LornenoServer/";
            manager.SetWebConnectionConfiguration(new[]
            {
                new ConfigWebConnection { Name = "CollaborationServiceAddress", ServiceAddress = site + "collaboration.asmx" },
                new ConfigWebConnection { Name = "PublishingServiceAddress", ServiceAddress = site + "publishing.asmx" },
            });
            return manager;
        }

        private static Process Run(string arguments)
        {
            // The tests run from tests/bin/<configuration>/net48/, the stand-in from the same
            // configuration's output in stubs/LornenoServer/bin/.
            DirectoryInfo output = new FileInfo(typeof(SharingServer).Assembly.Location).Directory;
            string exe = Path.Combine(output.Parent.Parent.Parent.Parent.FullName, "stubs", "LornenoServer", "bin", output.Parent.Name, output.Name, "LornenoServer.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            return Process.Start(info);
        }

        public void Dispose()
        {
            if (_server != null)
            {
                _server.Kill();
                _server.WaitForExit();
            }
            Directory.Delete(Folder, true);
        }
    }

    static class Await
    {
        /// <summary>Begins a call and waits up to 60 s for the event that ends it.</summary>
        public static T Event<T>(Action<Action<T>> subscribe, Action begin)
        {
            T value = default(T);
            ManualResetEvent done = new ManualResetEvent(false);
            subscribe(v => { value = v; done.Set(); });
            begin();
            if (!done.WaitOne(60000))
                throw new TimeoutException("The manager raised no event.");
            return value;
        }
    }
}
