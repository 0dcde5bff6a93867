using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    /// <summary>The compiler's module-initializer marker, which net48 does not carry.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Lorneno.Tests
{
    /// <summary>
    /// Mono's web services, at their first proxy, put ASP.NET's configuration system in place of the
    /// client's; in the test host that one finds no app settings (a program, an exe of its own, keeps
    /// them). The swap is made once, before any test, and undone.
    /// </summary>
    internal static class TestHostConfiguration
    {
        [ModuleInitializer]
        internal static void KeepClientConfiguration()
        {
            object settings = System.Configuration.ConfigurationManager.AppSettings;
            FieldInfo configSystem = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object clientSystem = configSystem.GetValue(null);
            new FirstProxy().Dispose();
            configSystem.SetValue(null, clientSystem);
        }

        /// <summary>
        /// The profile holds the default store before any test opens the archival database, as the
        /// program's first start leaves it (LornenoAgent.CheckAndCopyDefaultConfiguration): an agent
        /// started later in the process then copies nothing over the database.
        /// </summary>
        [ModuleInitializer]
        internal static void SeedProfile()
        {
            string profile = Lorneno.Common.Helper.GetApplicationDataDirectory();
            foreach (string file in Directory.GetFiles(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "DefaultStore")))
                if (!File.Exists(Path.Combine(profile, Path.GetFileName(file))))
                    File.Copy(file, Path.Combine(profile, Path.GetFileName(file)));
        }

        [System.Web.Services.WebServiceBinding(Name = "FirstProxy", Namespace = "urn:lorneno-tests")]
        private class FirstProxy : System.Web.Services.Protocols.SoapHttpClientProtocol
        {
        }
    }
}
