/*
 * Drives the database login dialogs: the profile list opened by ConfigDatabaseV2, frmLoginDB
 * opened by ConfigDatabase, and the day surgery variant opened by ConfigDSDatabase. Each call runs
 * inside Modal. Its callback receives the open form and works the form's private controls by name
 * through Field. The list Modal returns holds the messages that were shown. A value is kept only
 * once its connection test passes, which the tests confirm by reading the settings file or the
 * shared instance afterwards.
 */
namespace ClinicCoreSetting.Tests
{
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Talmevik.Core.Setting;
    using Xunit;

    public class LoginDialogTests : ClinicTest
    {
        [Fact]
        public void ProfilesAreListedAndSelectAppliesOnlyOneThatConnects()
        {
            // Profile 0 connects. Profile 1 carries the wrong password old-pw.
            WriteProfiles();
            string[] listed = null;
            var chosen = false;

            var shown = Modal(() => chosen = DatabaseSetting.ConfigDatabaseV2(), form =>
            {
                var list = Field<ListBox>(form, "listBox_DB");
                listed = list.Items.Cast<ProfileDB>().Select(p => p.Name).ToArray();
                // The failing profile is tried first. It shows one login error and must not be
                // applied. The working profile then connects and brings in its Medical2 catalog.
                list.SelectedIndex = 1;
                Field<Button>(form, "button_select").PerformClick();
                list.SelectedIndex = 0;
                Field<Button>(form, "button_select").PerformClick();
            });

            Assert.True(chosen);
            Assert.Equal(new[] { "Clinic", "Old server" }, listed);
            Assert.StartsWith("There was an error logging in.", Assert.Single(shown));
            Assert.Equal("Medical2", DatabaseSetting.Instance.MNMedicalCatalog);
        }

        [Fact]
        public void SetDefaultSavesTheProfileAndManualOpensTheLoginDialog()
        {
            WriteProfiles();

            var shown = Modal(() => DatabaseSetting.ConfigDatabaseV2(), form =>
            {
                // The manual button opens frmLoginDB, which reaches this same callback. Closing it
                // at once leaves the stored values unchanged.
                if (form is frmLoginDB)
                {
                    form.Close();
                    return;
                }
                Field<ListBox>(form, "listBox_DB").SelectedIndex = 1;
                // Setting a default saves the selected profile even though its password fails, and
                // reports it by name. The file then holds old-pw.
                Field<Button>(form, "button_default").PerformClick();
                Field<Button>(form, "button_manual").PerformClick();
                form.Close();
            });

            Assert.Equal(new[] { "Old server has been set to default." }, shown);
            Assert.Equal("old-pw", LocalDatabaseSetting.ReadFromFile(Path.Combine(Base, "CustomSetting.xml")).MNSqlPassword);
        }

        [Fact]
        public void LoginDialogSavesOnlyValuesThatConnectToEveryCatalogAsked()
        {
            // The stored password is wrong, so the dialog stays open for input instead of closing
            // at once.
            SaveCustomSetting("wrong");
            var saved = false;

            var shown = Modal(() => saved = DatabaseSetting.ConfigDatabase(), form =>
            {
                var user = Field<TextBox>(form, "txtUser");
                // Index 1 is a mode that disables the user box, and index 0 enables it again.
                Field<ComboBox>(form, "cboAuthentication").SelectedIndex = 1;
                Assert.False(user.Enabled);
                Field<ComboBox>(form, "cboAuthentication").SelectedIndex = 0;
                Assert.True(user.Enabled);
                // The first OK still has the wrong password, giving message one. The second fails
                // on the unknown medical catalog, giving message two. The third connects to every
                // catalog and saves.
                Field<Button>(form, "btnOK").PerformClick();
                Field<TextBox>(form, "txtPassword").Text = Password;
                Field<TextBox>(form, "txtMedicalCatalog").Text = "Nowhere";
                Field<Button>(form, "btnOK").PerformClick();
                Field<TextBox>(form, "txtMedicalCatalog").Text = "Medical";
                Field<Button>(form, "btnOK").PerformClick();
            });

            Assert.True(saved);
            Assert.Equal(2, shown.Count);
            Assert.Contains("Cannot open database \"Nowhere\"", shown[1]);
            // After Restart the password comes from what was saved, so the third OK must have
            // stored it.
            Restart();
            Assert.Equal(Password, DatabaseSetting.Instance.MNSqlPassword);
        }

        [Fact]
        public void LoginDialogClosesAtOnceWhenTheStoredValuesConnect()
        {
            var result = DialogResult.None;
            // Because the stored values connect, ShowDialog returns OK without any input.
            Modal(() => result = new frmLoginDB { checkConnection = true, CheckMedinetDatabase = true }.ShowDialog());
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void DaySurgeryLoginDialogTestsAndSavesTheDaySurgeryCatalog()
        {
            var saved = false;
            string label = null;

            var shown = Modal(() => saved = DatabaseSetting.ConfigDSDatabase(), form =>
            {
                // In this variant the demographic label and box are reused for the day surgery
                // catalog.
                label = Field<Label>(form, "lblDemographicCatalog").Text;
                var catalog = Field<TextBox>(form, "txtDemographicCatalog");
                Assert.Equal("DaySurgery", catalog.Text);
                catalog.Text = "Nowhere";
                Field<Button>(form, "btnOK").PerformClick();
                catalog.Text = "DaySurgery";
                // The medical catalog is wrong, yet this OK succeeds with one message in all,
                // because only the day surgery catalog is tested. The file keeps Medical.
                Field<TextBox>(form, "txtMedicalCatalog").Text = "Nowhere";
                Field<Button>(form, "btnOK").PerformClick();
            });

            Assert.True(saved);
            Assert.Equal("Day surgery catalog:", label);
            Assert.Single(shown);
            Assert.Equal("Medical", LocalDatabaseSetting.ReadFromFile(Path.Combine(Base, "CustomSetting.xml")).MNMedicalCatalog);
        }

        /// <summary>
        /// One profile that connects and one whose password is wrong.
        /// </summary>
        private static void WriteProfiles()
        {
            // Only the first profile names a medical catalog, Medical2, which the select test
            // expects after applying it.
            File.WriteAllText(Path.Combine(Base, "DatabaseProfiles.xml"), "<DatabaseProfiles>"
                + "<ProfileDB><Name>Clinic</Name><MNDataSource>" + DataSource + "</MNDataSource><MNDemographicCatalog>Clinic</MNDemographicCatalog>"
                + "<MNMedicalCatalog>Medical2</MNMedicalCatalog><MNSqlPassword>" + Password + "</MNSqlPassword></ProfileDB>"
                + "<ProfileDB><Name>Old server</Name><MNDataSource>" + DataSource + "</MNDataSource><MNDemographicCatalog>Clinic</MNDemographicCatalog>"
                + "<MNSqlPassword>old-pw</MNSqlPassword></ProfileDB></DatabaseProfiles>");
        }
    }
}
