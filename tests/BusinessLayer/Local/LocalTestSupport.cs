using System;
using System.IO;
using System.Reflection;
using System.Threading;
using Lorneno.Client.BusinessObjects;

namespace Lorneno.Tests.BusinessLayer.Local
{
    static class LocalTestSupport
    {
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lorneno-local-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string Write(string folder, string name, string text)
        {
            string path = Path.Combine(folder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Waits up to 10 s for the watchers' events to bring about the condition.</summary>
        public static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 200 && !condition(); i++)
                Thread.Sleep(50);
            return condition();
        }

        /// <summary>The list as the next start of the program reads it from its file.</summary>
        public static LornenoListManager ReloadList()
        {
            typeof(LornenoListManager).GetField("_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return LornenoListManager.CreateLornenoListManager();
        }
    }
}

namespace Lorneno.Tests.BusinessLayer.Local
{
    /// <summary>
    /// The backup list and the configuration are one per process: their tests run alone.
    /// </summary>
    [Xunit.CollectionDefinition("LornenoList", DisableParallelization = true)]
    public class LornenoListCollection
    {
    }
}
