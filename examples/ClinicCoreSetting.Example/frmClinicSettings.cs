namespace ClinicCoreSetting.Example
{
    using System;
    using System.Windows.Forms;
    using Talmevik.Core.Setting;

    /// <summary>
    /// What the clinic program does with this library: hosts the two setting pages, saves them,
    /// and opens each dialog.
    /// </summary>
    public partial class frmClinicSettings : Form
    {
        public frmClinicSettings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Both pages check and copy their values into RecallGlobalSetting before it is saved.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            this.lifeCardConfigCtrl.ValidateBeforeSave();
            this.hiMedisecureSettingCtrl.ValidateBeforeSave();
            RecallGlobalSetting.Instance.Save();
        }

        private void btnAppointmentSetting_Click(object sender, EventArgs e)
        {
            new frmSetting(AppointmentGlobalSetting.Instance).ShowDialog(this);
        }

        private void btnChooseDatabase_Click(object sender, EventArgs e)
        {
            DatabaseSetting.ConfigDatabaseV2();
        }

        private void btnDatabaseLogin_Click(object sender, EventArgs e)
        {
            DatabaseSetting.ConfigDatabase();
        }

        private void btnDaySurgeryLogin_Click(object sender, EventArgs e)
        {
            DatabaseSetting.ConfigDSDatabase();
        }

        private void btnRunSQLScript_Click(object sender, EventArgs e)
        {
            new frmRunSQLScript().ShowDialog(this);
        }

        private void btnImportP2K_Click(object sender, EventArgs e)
        {
            string dataSource = DatabaseSetting.ReadDBInfoFromP2K();
            DatabaseSetting.Instance.Save();
            MessageBox.Show(this, "Data source: " + dataSource, "Import from the practice system");
        }
    }
}
