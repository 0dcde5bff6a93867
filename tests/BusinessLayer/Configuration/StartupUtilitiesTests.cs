/*
 * Tests three pieces of startup plumbing: a client pipe connection writing to a named-pipe server
 * on a background thread, the XML profile reader, and the access-rights check on a folder. xUnit
 * builds a new instance for each test. The constructor creates a unique temporary folder and
 * Dispose deletes it, so no test sees another's files. Each pipe test uses a fresh GUID-based pipe
 * name, so it cannot reach a server left over from another run.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;
using System.Threading;
using Lorneno.Common;
using Lorneno.Common.NamedPipe;
using Lorneno.Common.Profile;
using Lorneno.Common.Win32Interop;
using Xunit;

namespace Lorneno.Tests.BusinessLayer.Configuration
{
    public class StartupUtilitiesTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix gives each test instance its own folder under the temp path.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lorneno-startup-" + Guid.NewGuid());

        public StartupUtilitiesTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The recursive delete also removes files that tests wrote, such as Check.xml.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheAgentsStartMessagesReachTheServicePipeInOrder()
        {
            string pipeName = "lorneno-" + Guid.NewGuid().ToString("N");
            string received = null;
            // The server runs on its own thread because WaitForConnection blocks until the client
            // below connects. received is read only after Join, so the value set on that thread is
            // seen.
            Thread service = new Thread(() =>
            {
                using (NamedPipeServerStream server = new NamedPipeServerStream(pipeName, PipeDirection.In))
                {
                    server.WaitForConnection();
                    // ReadToEnd returns only when the client closes its end, so every write
                    // arrives in one string.
                    received = new StreamReader(server).ReadToEnd();
                }
            });
            service.Start();

            // As LornenoAgent.WaitForServiceToReleaseResources writes them.
            ClientPipeConnection connection = new ClientPipeConnection(pipeName);
            connection.Connect();
            connection.Write("Start-LoggedIn");
            connection.Write("Application-Started");
            connection.Write("Stop-LoggedOff");
            // Without Close the server's ReadToEnd would not return, and the Join below would time
            // out.
            connection.Close();

            // The 5000 ms bound makes a stuck pipe fail the test instead of hanging it.
            Assert.True(service.Join(5000));
            // This holds only if Write keeps call order and adds no separator or prefix between
            // messages.
            Assert.Equal("Start-LoggedInApplication-StartedStop-LoggedOff", received);
        }

        [Fact]
        public void WithNoServiceListeningConnectFailsAndWriteIsRefused()
        {
            ClientPipeConnection connection = new ClientPipeConnection("lorneno-" + Guid.NewGuid().ToString("N"));

            // No server listens on this fresh name, so Connect times out. Write after a failed
            // Connect is refused with InvalidOperationException rather than held.
            Assert.Throws<TimeoutException>(() => connection.Connect());
            Assert.Throws<InvalidOperationException>(() => connection.Write("Start-LoggedIn"));
        }

        [Fact]
        public void CheckXmlSectionsEntriesAndValuesAreRead()
        {
            string checkFile = Path.Combine(folder, "Check.xml");
            // Sections carry a name attribute, and each entry's value is its element text.
            File.WriteAllText(checkFile, "<profile><section name=\"Files\"><entry name=\"Config.xml\">true</entry>"
                + "<entry name=\"MonitorInfo.xml\">false</entry></section><section name=\"Config\"><entry name=\"ShowSysTrayIcon\">true</entry></section></profile>");

            Profile profile = new Xml(checkFile);
            profile.ReadOnly = true;

            Assert.True(profile.HasSection("Files"));
            Assert.False(profile.HasSection("ReadOnlyFiles"));
            Assert.Equal(new[] { "Config.xml", "MonitorInfo.xml" }, profile.GetEntryNames("Files"));
            Assert.Equal("false", profile.GetValue("Files", "MonitorInfo.xml"));
            // A section that does not exist yields an empty name list, while a missing entry in an
            // existing section yields null.
            Assert.Empty(profile.GetEntryNames("ReadOnlyFiles"));
            Assert.Null(profile.GetValue("Config", "CheckForUpdate"));
            // A profile file that does not exist reads as having no sections rather than throwing.
            Assert.False(new Xml(Path.Combine(folder, "none.xml")).HasSection("Files"));
        }

        [Fact]
        public void AccessRightsAreThoseTheCurrentUserCanUse()
        {
            WindowsIdentity user = WindowsIdentity.GetCurrent();

            // The current user created this folder, so read and write are expected to be granted.
            Assert.True(AccessRightsHelper.HasRights(folder, user, RIGHTS.GENERIC_READ | RIGHTS.GENERIC_WRITE, true));
            // The rights check must leave nothing behind in the folder it tests.
            Assert.Empty(Directory.GetFileSystemEntries(folder));
            // A path that does not exist reports no rights.
            Assert.False(AccessRightsHelper.HasRights(Path.Combine(folder, "missing"), user, RIGHTS.GENERIC_READ, true));
        }
    }
}
