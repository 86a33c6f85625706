/*
 * Lets the user pick a saved database login profile, enter one by hand, or make one the default.
 * The constructor loads the profiles and binds them to the list box, which shows each profile's
 * Name. Select tests the chosen profile's connection; only if the test passes does it copy the
 * profile's fields into the shared DatabaseSetting instance and close with OK. Manual hands off to
 * frmLoginDB and closes with OK only when that dialog returns OK. Set Default copies the same
 * fields and saves them, with no connection test, and leaves this form open.
 */
using Talmevik.Core.Setting;
using System;
using System.Windows.Forms;

namespace ClinicCoreSetting
{
    public partial class frmChooseDBLogin : Form
    {
        public frmChooseDBLogin()
        {
            InitializeComponent();
            dbProfiles = new DatabaseSettingProfiles();
            dbProfiles.Load();
            listBox_DB.DataSource = dbProfiles.lstProfiles;
            listBox_DB.DisplayMember = "Name";
            DialogResult = System.Windows.Forms.DialogResult.Cancel;

        }

        public DatabaseSettingProfiles dbProfiles { get; set; }
        public ProfileDB setting { get; set; }

        private void button_select_Click(object sender, EventArgs e)
        {
            // setting is assigned before the connection test, so after a failed test it still
            // holds the profile that failed. SelectedItem is null when the list is empty, and then
            // the click does nothing.
            setting = listBox_DB.SelectedItem as ProfileDB;
            if (setting != null)
            {
                //checkconnect 
                if (!DatabaseSetting.CheckConnection(setting.MNDataSource, setting.MNAuthenticateMode, setting.MNDemographicCatalog,
                    setting.MNSqlUsername, setting.MNSqlPassword))
                    return;


                // Fields are copied one by one, so a field added to ProfileDB is only carried over
                // if a line is added here and also in button_default_Click.
                DatabaseSetting settingdb = DatabaseSetting.Instance;

                settingdb.MNDataSource = setting.MNDataSource;
                settingdb.MNDemographicCatalog = setting.MNDemographicCatalog;
                settingdb.MNMedicalCatalog = setting.MNMedicalCatalog;
                settingdb.MNAuthenticateMode = setting.MNAuthenticateMode;
                settingdb.MNSqlUsername = setting.MNSqlUsername;
                settingdb.MNSqlPassword = setting.MNSqlPassword;
                settingdb.DbConnectionTimeout = setting.DbConnectionTimeout;

                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }

        }

        private void button_manual_Click(object sender, EventArgs e)
        {
            using (frmLoginDB f = new frmLoginDB())
            {
                // Any result other than OK leaves this form open, so the user can still choose
                // from the list.
                if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                }
            }
        }

        private void button_default_Click(object sender, EventArgs e)
        {
            // This local hides the setting property, so making a profile the default never changes
            // what the Select path reports.
            ProfileDB setting = listBox_DB.SelectedItem as ProfileDB;
            if (setting != null)
            {
                DatabaseSetting settingdb = DatabaseSetting.Instance;
                settingdb.MNDataSource = setting.MNDataSource;
                settingdb.MNMedicalCatalog = setting.MNMedicalCatalog;
                settingdb.MNDemographicCatalog = setting.MNDemographicCatalog;
                settingdb.MNAuthenticateMode = setting.MNAuthenticateMode;
                settingdb.MNSqlUsername = setting.MNSqlUsername;
                settingdb.MNSqlPassword = setting.MNSqlPassword;
                settingdb.DbConnectionTimeout = setting.DbConnectionTimeout;
                settingdb.Save(""); //save default database file
                MessageBox.Show(setting.Name + " has been set to default.", "Set Default", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

    }
}
