/*
 * Builds a runnable copy of the client for one test in its constructor. It makes three fresh temp
 * folders, copies the program, compiles AgentRunner.cs beside it and writes an exe .config whose
 * addresses point at the StandIn. It also writes a profile Config.xml that is already signed in.
 * Because all of this happens before Start, a test can still change Config and Save it first.
 * Start launches the runner under mono with XDG_CONFIG_HOME set to the profile. Ask then exchanges
 * lines over the process's stdin and stdout, Until polls conditions, and Dispose kills the process
 * and deletes the folders.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Lorneno.Client.Base;
using Lorneno.Client.BusinessObjects;
using Lorneno.Common;
using Lorneno.Tests.Online;

namespace Lorneno.Tests.Agent
{
    /// <summary>
    /// The client started as its Program.Main starts it, in a process of its own (it ends itself with
    /// Environment.Exit), from a copy of the program whose .config points at the server stand-in, on a
    /// profile (XDG_CONFIG_HOME) the test prepares: Config.xml with the sign-in remembered.
    /// AgentRunner.cs hosts it and answers the test's questions.
    /// </summary>
    sealed class AgentProcess : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so all three folders exist before
        /// CopyProgram and ConfigPath use them; the GUID in each name keeps tests apart.
        /// </summary>
        public readonly string Folder = NewFolder("lorneno-agent-bin-");
        public readonly string Profile = NewFolder("lorneno-agent-profile-");
        public readonly string Watched = NewFolder("lorneno-agent-watched-");
        private readonly StandIn server;
        private Process process;

        public AgentProcess(StandIn server)
        {
            this.server = server;
            // The Lorneno folder inside the profile must exist before ConfigPath writes Config.xml
            // into it.
            Directory.CreateDirectory(AppData);
            // CopyProgram reads server.Url, which is why server is assigned first.
            CopyProgram();
            // ConfigPath writes and saves the prepared file, then this manager loads it for the
            // test to change.
            Config = ConfigurationManager.CreateConfiguration(ConfigPath());
        }

        /// <summary>The client's application-data folder in the profile.</summary>
        public string AppData
        {
            get { return Path.Combine(Profile, "Lorneno"); }
        }

        /// <summary>The profile's Config.xml: signed in, the watched folder, the stand-in's address.</summary>
        public ConfigurationManager Config { get; private set; }

        private string ConfigPath()
        {
            string path = Path.Combine(AppData, "Config.xml");
            // Defaults are written first so every section read below exists before it is changed.
            ConfigurationManager.CreateDefaultConfiguration(path);
            var config = ConfigurationManager.CreateConfiguration(path);
            ConfigApplication application = config.GetApplicationConfiguration();
            // AutoLogin with the remembered member lets the agent sign in by itself; the
            // first-time-run flags are cleared as well.
            application.AutoLogin = true;
            application.PingerInterval = 1000;
            config.SetApplicationConfiguration(application);
            config.SetApplicationFirstTimeRunInfo(new ConfigFirstTimeRunInfo { IsPCEFirstTimeRun = false, IsPAEFirstTimeRun = false });
            ConfigMemberShip member = config.GetMemberShipConfiguration();
            member.MemberID = server.MemberID;
            member.LoginID = server.Login;
            // The stored password is StandIn.Password put through the stub storage's own
            // HashPassword.
            member.Password = Lorneno.Server.Stub.Storage.HashPassword(StandIn.Password);
            config.SetMemberShipConfiguration(member);
            ConfigWebConnection[] connections = config.GetWebConnectionConfiguration();
            // Every default web connection is pointed at the same server Url.
            foreach (ConfigWebConnection connection in connections)
                connection.ServiceAddress = server.Url;
            config.SetWebConnectionConfiguration(connections);
            // The watched folder includes its subfolders, and the "txt" filter covers the .txt
            // files the tests write.
            config.SetWatchLocationsConfiguration(new[] { new ConfigWatchLocation { Path = Watched, IncludeSubDirectories = true } });
            config.SetFiltersConfiguration(new[] { new ConfigFilter { FiltersName = "txt" } });
            ConfigScheduler scheduler = config.GetSchedulerConfiguration();
            // 60 * 60 * 1000 is 3,600,000 ms (one hour), so neither job fires during a test unless
            // the test lowers its interval and saves again.
            scheduler.ArbussingInterval = 60 * 60 * 1000;
            scheduler.ParkingRefreshInterval = 60 * 60 * 1000;
            config.SetSchedulerConfiguration(scheduler);
            config.Save();
            return path;
        }

        /// <summary>
        /// The program's files, the runner compiled beside them, and the .config with the stand-in's
        /// addresses, encrypted as the program reads them.
        /// </summary>
        private void CopyProgram()
        {
            // Only top-level files and the DefaultStore folder are copied from the test's base
            // directory; other subfolders are not.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(bin))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            Directory.CreateDirectory(Path.Combine(Folder, "DefaultStore"));
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "DefaultStore")))
                File.Copy(file, Path.Combine(Folder, "DefaultStore", Path.GetFileName(file)));

            // The runner references the copied client exe and DLLs and is written into the same
            // folder, so they are found next to it when it runs.
            var compiler = CodeDomProvider.CreateProvider("CSharp");
            var options = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll", "System.Drawing.dll",
                Path.Combine(Folder, "LornenoClient.exe"), Path.Combine(Folder, "Lorneno.Common.dll"), Path.Combine(Folder, "Lorneno.Client.BusinessObjects.dll") },
                Path.Combine(Folder, "AgentRunner.exe"));
            options.GenerateExecutable = true;
            CompilerResults results = compiler.CompileAssemblyFromFile(options, Path.Combine(bin, "Agent", "AgentRunner.cs"));
            // Compilation failure stops the test here, reporting only the first compiler error.
            if (results.Errors.HasErrors)
                throw new InvalidOperationException("AgentRunner.cs: " + results.Errors[0]);

            var config = new XmlDocument();
            config.Load(Path.Combine(Folder, "LornenoClient.exe.config"));
            CryptoSettings crypto = new CryptoSettingsGenerator().GetGeneralCryptoSettings();
            // Keeps the Url up to and including its last '/', so a Url ending in "/svc/x.asmx"
            // gives a site ending in "/svc/".
            string site = server.Url.Substring(0, server.Url.LastIndexOf('/') + 1);
            foreach (XmlElement setting in config.SelectNodes("/configuration/appSettings/add"))
            {
                string key = setting.GetAttribute("key");
                // Address values are stored encrypted with the general crypto settings because the
                // program decrypts them with those settings.
                if (key == "WebServer")
                    setting.SetAttribute("value", RijndaelCryptoHelper.Encrypt(site, crypto));
                else if (key.EndsWith("ServiceAddress"))
                    setting.SetAttribute("value", RijndaelCryptoHelper.Encrypt(site + key.Replace("ServiceAddress", string.Empty).ToLower() + ".asmx", crypto));
                else if (key == "CheckForUpdate")
                    setting.SetAttribute("value", "false");
                else if (key == "DaysOfNoBackup")
                    setting.SetAttribute("value", "1");
            }
            // Saved under the runner's exe name because a .NET program reads the .config named
            // after the executable that runs; the client's own .config is left as copied.
            config.Save(Path.Combine(Folder, "AgentRunner.exe.config"));
        }

        public void Start()
        {
            // The path is quoted so a temp folder with spaces still parses as one argument.
            var info = new ProcessStartInfo("mono", "--debug \"" + Path.Combine(Folder, "AgentRunner.exe") + "\"");
            info.UseShellExecute = false;
            info.WorkingDirectory = Folder;
            // stdin and stdout carry Ask's questions and answers; stderr is redirected and drained
            // by an empty handler so the child cannot block on a full pipe.
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            // The profile path becomes the config home, which is where the client's application
            // data folder (AppData) sits; MONO_IOMAP=all makes Mono match file paths without
            // regard to case.
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Profile;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            process = Process.Start(info);
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
        }

        /// <summary>The runner's answer to a question (AgentRunner.Do).</summary>
        public string Ask(string question)
        {
            // The runner answers each line with "> " plus its answer; other stdout lines from the
            // program are skipped.
            process.StandardInput.WriteLine(question);
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 20000)
            {
                Task<string> line = process.StandardOutput.ReadLineAsync();
                // Each read waits up to 20 s; a timed-out read or end of output (null) stops the
                // loop, and so does 20 s in total, both ending in a TimeoutException.
                if (!line.Wait(20000) || line.Result == null)
                    break;
                if (line.Result.StartsWith("> "))
                    return line.Result.Substring(2);
            }
            throw new TimeoutException("The agent did not answer " + question);
        }

        public bool HasExited(int milliseconds)
        {
            // True only when the process ended within the given time.
            return process.WaitForExit(milliseconds);
        }

        public int ExitCode
        {
            // Valid only after the process has exited, as in the exit test after HasExited.
            get { return process.ExitCode; }
        }

        /// <summary>Waits up to the time for the condition; false when it never held.</summary>
        public static bool Until(Func<bool> condition, int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                try
                {
                    // A throwing condition counts as not yet true, so Ask timeouts or queries made
                    // before the agent is ready just cause another poll.
                    if (condition())
                        return true;
                }
                catch (Exception)
                {
                }
                // Polls every 500 ms; with 0 ms the condition is never evaluated and the result is
                // false.
                Thread.Sleep(500);
            }
            return false;
        }

        /// <summary>The agent is up: it answers QuaveRen's status and has finished loading.</summary>
        public bool IsUp()
        {
            // Up means the status no longer starts with the loading message; up to 90 s are
            // allowed.
            return Until(() => !new QuaveRen.AppController().GetStatus().StartsWith(Lorneno.Client.Resources.UserMessages.ARBUSAGENT_LOADING), 90000);
        }

        public void Dispose()
        {
            // Waiting after Kill lets the process release files in the folders before they are
            // deleted.
            if (process != null && !process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
            foreach (string folder in new[] { Folder, Profile, Watched })
            {
                try
                {
                    // IOException is ignored so a file still in use leaves a folder behind instead
                    // of failing the test; other exceptions still propagate.
                    Directory.Delete(folder, true);
                }
                catch (IOException)
                {
                }
            }
        }

        private static string NewFolder(string prefix)
        {
            // The "N" format gives 32 hex digits without hyphens.
            string folder = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
