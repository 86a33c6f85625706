/*
 * Hosts the recall settings pages on a form and checks binding both ways: stored
 * RecallGlobalSetting values appear in the controls, and control changes are written back on save
 * and read again after Reload. The HI tests go through HiPage, which writes a one-entry directory,
 * an HISetting.xml and an optional certificate under Base. They then check what searching or
 * validating before save fills in, switches off or reports in the message boxes that Modal
 * collects.
 */
namespace ClinicCoreSetting.Tests
{
    using System.ComponentModel;
    using System.IO;
    using System.Windows.Forms;
    using Talmevik.Core.Setting;
    using Xunit;

    public class SettingPagesTests : ClinicTest
    {
        private const string Hpio = "8003620000001235";
        private const string Address = "1 Main Street, Sydney NSW 2000";
        private readonly RecallGlobalSetting _setting = RecallGlobalSetting.Instance;

        [Fact]
        public void LifeCardPageShowsTheStoredChoicesAndSavesNewOnes()
        {
            _setting.UseLifeCard = true;
            _setting.UseLCProductionEnvironment = false;
            _setting.UseOptOutLCRegistration = true;
            // Saving and then reloading makes the page start from the stored values.
            _setting.Save();
            _setting.Reload();

            var page = Hosted(new LifeCardConfigCtrl());
            var optOut = Field<CheckBox>(page, "chkOptOutLCRegistration");
            Assert.True(Field<Control>(page, "gbEnvironment").Enabled);
            Assert.True(Field<RadioButton>(page, "raStaging").Checked);
            Assert.True(optOut.Enabled && optOut.Checked);

            // Choosing production disables the opt-out box, and clearing the LifeCard box disables
            // the environment group. The save is then checked in the table, where the flag is
            // stored as the text False, and again through a reload.
            Field<RadioButton>(page, "raProduction").Checked = true;
            Assert.False(optOut.Enabled);
            Field<CheckBox>(page, "chkUseLifeCard").Checked = false;
            Assert.False(Field<Control>(page, "gbEnvironment").Enabled);
            page.ValidateBeforeSave();
            _setting.Save();

            Assert.Equal("False", Sql("SELECT SettingValue FROM ClinicCoreSetting WHERE SettingName = 'UseLifeCard'"));
            _setting.Reload();
            Assert.True(_setting.UseLCProductionEnvironment);
        }

        [Fact]
        public void HiSearchFillsTheFieldsFromTheDirectoryAndTheyAreSaved()
        {
            // An empty HPI-O turns the button into a search by name, and the lower-case name still
            // finds the directory entry.
            var page = HiPage(true, "", "talmevik clinic");
            Assert.Equal("Search HPI-O", Field<Button>(page, "btValidateHPIO").Text);

            Field<Button>(page, "btValidateHPIO").PerformClick();
            // Mono's binding hands the setting the box's text with the mask's hyphens.
            Assert.Equal(Hpio, Field<MaskedTextBox>(page, "txHPIO").Text.Replace("-", ""));
            Assert.Equal("General practice", Field<TextBox>(page, "txtOrgDetail").Text);
            Assert.Empty(Modal(page.ValidateBeforeSave));
            _setting.Save();
            _setting.Reload();

            Assert.Equal(Hpio, _setting.HIService_HPIO.Replace("-", ""));
            Assert.Equal(Address, _setting.HIService_Addr);
        }

        [Theory]
        [InlineData(false, Hpio, "HI is disabled")]
        [InlineData(true, "8003620000009998", "Medinet detected that HPI-O is not right. HI is disabled")]
        public void HiIsSwitchedOffWhenTheCertificateOrTheHpioFails(bool certificate, string hpio, string message)
        {
            // Without a certificate file the short message is shown. With a certificate but an
            // HPI-O other than the directory's, the longer one is shown. Either way
            // HIService_Enable ends false.
            var page = HiPage(certificate, hpio, "Talmevik Clinic");

            Assert.Equal(new[] { message }, Modal(page.ValidateBeforeSave));
            Assert.False(_setting.HIService_Enable);
        }

        [Fact]
        public void HiValidationBeforeSaveWritesTheLookedUpValues()
        {
            // A non-empty HPI-O makes the button validate instead of search. Validating replaces
            // the old name and fills in the address from the directory.
            var page = HiPage(true, Hpio, "Old name");
            Assert.Equal("Validate HPI-O", Field<Button>(page, "btValidateHPIO").Text);

            Assert.Empty(Modal(page.ValidateBeforeSave));
            Assert.True(_setting.HIService_Enable);
            Assert.Equal("Talmevik Clinic", _setting.HIService_OrgName);
            Assert.Equal(Address, _setting.HIService_Addr);
        }

        [Fact]
        public void HiNumberOfBadFormatIsReported()
        {
            var page = HiPage(true, "8003620000001234", "");
            var box = Field<MaskedTextBox>(page, "txHPIO");

            var shown = Modal(() => Call(page, "txHPIO_Validating", box, new CancelEventArgs()));
            Assert.Equal(new[] { "This HPI-O's format is not valid " }, shown);
        }

        [Fact]
        public void MyHealthRecordFollowsHiAndTheSettingButtonsOpenTheirDialogs()
        {
            _setting.PCEHRUsePCEHR = true;
            var page = HiPage(true, "", "");
            var hi = Field<CheckBox>(page, "chkEnableHI");
            Assert.True(Field<Button>(page, "btnPCEHRSetting").Enabled);

            var opened = Modal(() =>
            {
                Field<Button>(page, "btHISetting").PerformClick();
                Field<Button>(page, "btnMediSecureSetting").PerformClick();
                Field<Button>(page, "btnPCEHRSetting").PerformClick();
            });
            // No answer is passed to Modal, so each settings dialog is closed with Cancel and
            // recorded by its type name.
            Assert.Equal(new[] { "Netha.HI.Adapter.frmHISetting", "MediSecureProxy.frmSetting", "PCEHR.Adaptor.frmSetting" }, opened);

            // Clearing HI disables both the record check box and its settings button, even though
            // PCEHRUsePCEHR stays true.
            hi.Checked = false;
            Assert.False(Field<CheckBox>(page, "chkUsePCEHR").Enabled);
            Assert.False(Field<Button>(page, "btnPCEHRSetting").Enabled);
        }

        /// <summary>
        /// The HI page over an enabled HI setting, with the HI stand-in's directory holding the
        /// clinic and its certificate present or not.
        /// </summary>
        private HIMedisecureSettingCtrl HiPage(bool certificate, string hpio, string name)
        {
            // The directory line holds the HPI-O, name, detail and address, split by '|'.
            // HISetting.xml names both files by bare names, which resolve against Base, the
            // current directory.
            File.WriteAllText(Path.Combine(Base, "hi-directory.txt"), Hpio + "|Talmevik Clinic|General practice|" + Address + "\n");
            File.WriteAllText(Path.Combine(Base, "HISetting.xml"), "<HISetting><CertificateFile>clinic.p12</CertificateFile><DirectoryFile>hi-directory.txt</DirectoryFile></HISetting>");
            // Deleted first so a certificate from an earlier case is not left behind.
            File.Delete(Path.Combine(Base, "clinic.p12"));
            if (certificate)
            {
                File.WriteAllText(Path.Combine(Base, "clinic.p12"), "certificate");
            }
            // Set on the shared instance without saving, before the page is hosted and reads them.
            _setting.HIService_Enable = true;
            _setting.HIService_HPIO = hpio;
            _setting.HIService_OrgName = name;
            return Hosted(new HIMedisecureSettingCtrl());
        }
    }
}
