/*
 * Checks where the database settings are stored (the CustomSetting.xml file or a key under the
 * current user's registry), how connection strings are built for each catalog, the connection
 * test, and how server and catalog are read from the Practice registry entries. Every test works
 * through the shared DatabaseSetting.Instance and the base class's Restart and Modal helpers.
 * Modal's returned list holds the message texts the tests check. Registry values that a test
 * writes for the Practice entries are removed in a finally block.
 */
namespace ClinicCoreSetting.Tests
{
    using System;
    using System.Data.SqlClient;
    using System.IO;
    using Microsoft.Win32;
    using Talmevik.Core.Setting;
    using Xunit;

    public class DatabaseSettingTests : ClinicTest
    {
        /// <summary>
        /// Key where the settings are expected once StoreSettingInRegistry is true. The first two
        /// tests read and write it directly.
        /// </summary>
        private const string RegistryStore = @"Software\Talmevik\Talmevik.Core.Setting.RegistryDatabaseSetting";
        /// <summary>
        /// Deleting this file before Restart leaves the registry as the only place the values can
        /// come from.
        /// </summary>
        private static readonly string SettingFile = Path.Combine(Base, "CustomSetting.xml");

        [Fact]
        public void SettingsComeFromTheFileAndMoveToTheRegistryWhenTheStoreIsSwitched()
        {
            Assert.Equal(DataSource, DatabaseSetting.Instance.MNDataSource);

            // The order matters. Save writes the switch while the file still exists, then the file
            // is removed, so after Restart the values must come from the registry.
            DatabaseSetting.Instance.StoreSettingInRegistry = true;
            DatabaseSetting.Instance.Save();
            File.Delete(SettingFile);
            Restart();

            // The DatabaseLocation file in the working folder is expected to hold "1" after the
            // switch to the registry store.
            Assert.Equal("1", File.ReadAllText("DatabaseLocation"));
            Assert.True(DatabaseSetting.Instance.StoreSettingInRegistry);
            Assert.Equal(DataSource, DatabaseSetting.Instance.MNDataSource);
            // Reading the raw registry value shows the password was written there, not just kept
            // in memory.
            Assert.Equal(Password, Registry.CurrentUser.OpenSubKey(RegistryStore).GetValue("MNSqlPassword"));
        }

        [Fact]
        public void AMissingFileIsCreatedFromTheRegistryValues()
        {
            // Only MNDataSource goes into the registry, so every other value must come from
            // defaults. That is why DSCatalog is expected to be DaySurgery.
            Registry.CurrentUser.CreateSubKey(RegistryStore).SetValue("MNDataSource", "REGSRV");
            File.Delete(SettingFile);
            Restart();

            Assert.Equal("REGSRV", DatabaseSetting.Instance.MNDataSource);
            // Reading the file back shows it was rewritten from the registry value plus the
            // defaults.
            var written = LocalDatabaseSetting.ReadFromFile(SettingFile);
            Assert.Equal("REGSRV", written.MNDataSource);
            Assert.Equal("DaySurgery", written.DSCatalog);
        }

        [Fact]
        public void ConnectionStringsNameEachCatalogWithTheLoginOrIntegratedSecurity()
        {
            var setting = DatabaseSetting.Instance;
            setting.DSCatalog = "Surgery";
            // The loop casts 0 to 3 to eInitalCatalog, so it relies on the enum's first four
            // values meeting these catalogs in this order. The last entry is the day surgery
            // catalog, just set to Surgery.
            var catalogs = new[] { "Clinic", "Medical", "Medinet_Content", "Surgery" };
            for (var i = 0; i < catalogs.Length; i++)
            {
                var fixedLogin = new SqlConnectionStringBuilder(setting.ConnectionString((DatabaseSetting.eInitalCatalog)i));
                Assert.Equal(catalogs[i], fixedLogin.InitialCatalog);
                Assert.Equal(User, fixedLogin.UserID);
                Assert.True(fixedLogin.MultipleActiveResultSets);
                Assert.Equal(5, fixedLogin.ConnectTimeout);
            }

            // With trusted authentication the builder reports integrated security and an empty
            // user ID, so no login is put in the string.
            setting.MNAuthenticateMode = eAuthenticateMode.Trusted;
            var trusted = new SqlConnectionStringBuilder(setting.ConnectionString(DatabaseSetting.eInitalCatalog.Demographic));
            Assert.True(trusted.IntegratedSecurity);
            Assert.Equal("", trusted.UserID);
        }

        [Fact]
        public void ConnectionTestPassesOnTheServerAndShowsTheErrorOtherwise()
        {
            // Starts true, so the false asserted later can only come from the second
            // CheckConnection call.
            var passed = true;
            var shown = Modal(() => passed = DatabaseSetting.CheckConnection(DataSource, eAuthenticateMode.Fixed, "Clinic", User, Password));
            Assert.True(passed);
            Assert.Empty(shown);

            shown = Modal(() => passed = DatabaseSetting.CheckConnection(DataSource, eAuthenticateMode.Fixed, "Clinic", User, "wrong"));
            Assert.False(passed);
            // A failed login shows exactly one message, which starts with the generic text
            // followed by the server's own login error.
            Assert.StartsWith("There was an error logging in. Login failed for user 'sa'.", Assert.Single(shown));
        }

        /// <summary>
        /// A UNC path gives its server and file name. A drive path gives this machine's name. A
        /// bare file name keeps (local), the Clinic catalog and the test password. The empty
        /// password row writes no login values at all.
        /// </summary>
        [Theory]
        [InlineData(@"\\SRV\Data\Practice.mdf", "SRV", "Practice", "p2k-pw")]
        [InlineData(@"C:\Data\Clinic.mdf", null, "Clinic", "p2k-pw")]
        [InlineData("Practice.mdf", "(local)", "Clinic", Password)]
        [InlineData(@"\\SRV\Data\Practice.mdf", "SRV", "Practice", "")]
        public void PracticeSystemPathGivesTheServerAndCatalog(string path, string server, string catalog, string password)
        {
            const string practiceKey = @"SOFTWARE\VB and VBA Program Settings\Practice";
            using (var key = Registry.CurrentUser.CreateSubKey(practiceKey + @"\Practice"))
            {
                key.SetValue("DatabasePath", path);
                // An entry for an integrated login holds no user name or password.
                if (password != "")
                {
                    key.SetValue("DBUserName", "p2k");
                    key.SetValue("DBPassword", "p2k-pw");
                }
            }
            // An attribute cannot hold the machine name, so null stands for
            // Environment.MachineName.
            server = server ?? Environment.MachineName;

            try
            {
                // ReadDBInfoFromP2K returns the server and also fills the shared instance's
                // catalog and password, which are checked next.
                Assert.Equal(server, DatabaseSetting.ReadDBInfoFromP2K());
                Assert.Equal(catalog, DatabaseSetting.Instance.MNDemographicCatalog);
                Assert.Equal(password, DatabaseSetting.Instance.MNSqlPassword);
            }
            finally
            {
                // The whole Practice tree is removed even when an assertion fails, so the next
                // data row starts without these values.
                Registry.CurrentUser.DeleteSubKeyTree(practiceKey);
            }
        }
    }
}
