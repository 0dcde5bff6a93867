/*
 * Each test gets its own temp folder and Config.xml path, and Dispose deletes the folder
 * afterwards. The tests check how ConfigurationManager writes defaults along with a .Bak backup
 * and keeps sections across Save and Load. They also rebuild the file from the encrypted backup
 * and cover the exceptions thrown for missing, broken or unwritable files. Further tests cover
 * files that lack newer sections and the separate change events for watched and excluded
 * locations. Sections are changed through the objects the Get methods return, and Save writes
 * those changes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Lorneno.Client.Base;
using Lorneno.Common;
using Xunit;
using ConfigurationManager = Lorneno.Client.BusinessObjects.ConfigurationManager;

namespace Lorneno.Tests.BusinessLayer.Configuration
{
    public class ConfigurationManagerTests : IDisposable
    {
        /// <summary>
        /// The GUID keeps the folders of separate test instances apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lorneno-config-" + Guid.NewGuid());
        private readonly string configPath;

        public ConfigurationManagerTests()
        {
            Directory.CreateDirectory(folder);
            configPath = Path.Combine(folder, "Config.xml");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void DefaultConfigurationIsWrittenWithItsBackupAndLoaded()
        {
            ConfigurationManager.CreateDefaultConfiguration(configPath);
            ConfigurationManager manager = ConfigurationManager.CreateConfiguration(configPath);

            // The backup is written beside Config.xml with ".Bak" appended to the file name.
            Assert.True(File.Exists(configPath + ".Bak"));
            Assert.True(manager.GetApplicationFirstTimeRunInfo().IsPCEFirstTimeRun);
            Assert.True(manager.GetApplicationFirstTimeRunInfo().IsPAEFirstTimeRun);
            Assert.Equal(new[] { "BackupServiceAddress", "CollaborationServiceAddress", "MyLornenoServiceAddress", "PublishingServiceAddress" },
                manager.GetWebConnectionConfiguration().Select(c => c.Name).ToArray());
            Assert.Equal(20, manager.GetReferencePoolConfiguration().Size);
            Assert.NotNull(manager.GetReservedConfiguration());
            Assert.Equal(0, manager.GetSchedulerConfiguration().ArbussingInterval);
            // One of the intervals the settings screen offers (ConfigureLorneno's backup schedule)
            Assert.Contains(manager.GetSchedulerConfiguration().DefaultSchedulerInterval / 60000, new double[] { 5, 15, 60, 180, 1440 });
            Assert.Empty(manager.GetWatchLocationsConfiguration());
            // DefaultArbussingFilters is one comma-separated string, split before the Filters are
            // built.
            Assert.Contains("doc", new Filters(manager.GetArbussingConfiguration().DefaultArbussingFilters.Split(',')).ToArray());
        }

        [Fact]
        public void SavedSectionsAreReadBackFromConfigXml()
        {
            ConfigurationManager.CreateDefaultConfiguration(configPath);
            ConfigurationManager manager = ConfigurationManager.CreateConfiguration(configPath);
            DateTime next = new DateTime(2026, 12, 13, 18, 30, 0);
            // Changes are made on the returned section objects and no Set call is made for them,
            // so Save must write what those objects hold.
            manager.GetMemberShipConfiguration().LoginID = "member@example.org";
            manager.GetMemberShipConfiguration().SpaceProvided = 1L << 32;
            manager.GetSchedulerConfiguration().NextLorneno = next;
            manager.GetApplicationFirstTimeRunInfo().IsPCEFirstTimeRun = false;
            manager.SetWatchLocationsConfiguration(new[] { Location("/home/u/Documents", true), Location("/home/u/notes.txt", false) });
            manager.SetFiltersConfiguration(new[] { new ConfigFilter { FiltersName = "doc" } });
            manager.Save();

            // Changed after Save, so the Load below must replace them with what the file holds.
            manager.SetWatchLocationsConfiguration(new ConfigWatchLocation[0]);
            manager.GetMemberShipConfiguration().LoginID = "changed";
            manager.Load();

            Assert.Equal("member@example.org", manager.GetMemberShipConfiguration().LoginID);
            Assert.Equal(1L << 32, manager.GetMemberShipConfiguration().SpaceProvided);
            Assert.Equal(next, manager.GetSchedulerConfiguration().NextLorneno);
            Assert.False(manager.GetApplicationFirstTimeRunInfo().IsPCEFirstTimeRun);
            // Never changed, so the default true survives the round trip.
            Assert.True(manager.GetApplicationFirstTimeRunInfo().IsPAEFirstTimeRun);
            ConfigWatchLocation[] locations = manager.GetWatchLocationsConfiguration();
            Assert.Equal(new[] { "/home/u/Documents", "/home/u/notes.txt" }, Array.ConvertAll(locations, l => l.Path));
            Assert.Equal(new[] { true, false }, Array.ConvertAll(locations, l => l.IncludeSubDirectories));
            Assert.Equal("doc", Assert.Single(manager.GetFiltersConfiguration()).FiltersName);
        }

        [Fact]
        public void MissingConfigXmlIsRebuiltFromTheEncryptedBackupAsTheAgentReadsIt()
        {
            ConfigurationManager.CreateDefaultConfiguration(configPath);
            ConfigurationManager manager = ConfigurationManager.CreateConfiguration(configPath);
            manager.GetMemberShipConfiguration().MemberID = "M-17";
            manager.SetExcludedWatchLocationsConfiguration(new[] { Location("/opt", true) });
            manager.Save();
            // With Config.xml gone, only the .Bak file holds the saved values.
            File.Delete(configPath);

            // The agent's first-run steps (LornenoAgent_Load): the backup is ASCII text, decrypted
            // with the configuration crypto settings, then XML-deserialized.
            string encryptedText = Encoding.ASCII.GetString(File.ReadAllBytes(configPath + ".Bak"));
            // The configuration crypto settings are used here, not the general ones AgentProcess
            // uses for the exe .config.
            CryptoSettings settings = new CryptoSettingsGenerator().GetConfigurationCryptoSettings();
            string decryptText = RijndaelCryptoHelper.Decrypt(encryptedText, settings);
            Lorneno.Client.Base.Configuration restored;
            using (MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes(decryptText)))
            {
                restored = (Lorneno.Client.Base.Configuration)XMLSerializationHelper.Deserialize(typeof(Lorneno.Client.Base.Configuration), stream);
            }
            // Writing the restored object as the default makes it the new Config.xml, which a new
            // manager then loads.
            ConfigurationManager.CreateDefaultConfiguration(configPath, restored);
            manager = ConfigurationManager.CreateConfiguration(configPath);
            manager.Load();

            Assert.Equal("M-17", manager.GetMemberShipConfiguration().MemberID);
            Assert.Equal("/opt", Assert.Single(manager.GetExcludedWatchLocationsConfiguration()).Path);
        }

        [Fact]
        public void DefaultsWrittenOverALoadedPathReachItsManager()
        {
            ConfigurationManager.CreateDefaultConfiguration(configPath);
            ConfigurationManager manager = ConfigurationManager.CreateConfiguration(configPath);
            // Changed in memory only, never saved.
            manager.GetReferencePoolConfiguration().Size = 55;

            ConfigurationManager.CreateDefaultConfiguration(configPath);

            // A manager made after the defaults were written again reads the default size of 20,
            // not the unsaved 55.
            Assert.Equal(20, ConfigurationManager.CreateConfiguration(configPath).GetReferencePoolConfiguration().Size);
        }

        [Fact]
        public void UnreadableOrUnwritableConfigurationThrowsTheConfigurationExceptions()
        {
            // No file exists yet, so loading fails with ConfigurationLoadException.
            Assert.Throws<ConfigurationLoadException>(() => ConfigurationManager.CreateConfiguration(configPath));

            // Unclosed XML also gives ConfigurationLoadException rather than an XML parser error.
            File.WriteAllText(configPath, "<Config><Scheduler>");
            Assert.Throws<ConfigurationLoadException>(() => ConfigurationManager.CreateConfiguration(configPath));

            // The "missing" folder is never created, so writing defaults there fails with
            // ConfigurationSaveException.
            Assert.Throws<ConfigurationSaveException>(
                () => ConfigurationManager.CreateDefaultConfiguration(Path.Combine(folder, "missing", "Config.xml")));
        }

        [Fact]
        public void AConfigXmlWithoutTheNewerSectionsNeedsAnUpgrade()
        {
            // A file with only the Application section and its AutoLogin value.
            File.WriteAllText(configPath, "<?xml version=\"1.0\"?><Config><Application><AutoLogin>true</AutoLogin></Application></Config>");

            ConfigurationManager manager = ConfigurationManager.CreateConfiguration(configPath);

            // Reserved stays null when the section is absent, while the list getters below return
            // empty arrays rather than null.
            Assert.Null(manager.GetReservedConfiguration());
            Assert.True(manager.GetApplicationFirstTimeRunInfo().IsPCEFirstTimeRun);
            Assert.True(manager.GetApplicationConfiguration().AutoLogin);
            Assert.Empty(manager.GetWatchLocationsConfiguration());
            Assert.Empty(manager.GetExcludedWatchLocationsConfiguration());
            Assert.Empty(manager.GetFiltersConfiguration());
        }

        [Fact]
        public void WatchedAndExcludedLocationsRaiseTheirOwnChangeEvents()
        {
            ConfigurationManager.CreateDefaultConfiguration(configPath);
            ConfigurationManager manager = ConfigurationManager.CreateConfiguration(configPath);
            ConfigWatchLocation[] watched = null, excluded = null;
            manager.OnWatchLocationsChange += locations => watched = locations;
            manager.OnExWatchLocationChange += locations => excluded = locations;

            ConfigWatchLocation[] newExcluded = new[] { Location("/tmp", true) };
            // Only the excluded event fires, and it receives the same array instance that was
            // passed in.
            manager.SetExcludedWatchLocationsConfiguration(newExcluded);

            Assert.Null(watched);
            Assert.Same(newExcluded, excluded);
        }

        private static ConfigWatchLocation Location(string path, bool deep)
        {
            return new ConfigWatchLocation { Path = path, IncludeSubDirectories = deep };
        }
    }
}
