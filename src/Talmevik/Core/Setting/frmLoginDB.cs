using System;
using System.Windows.Forms;

namespace Talmevik.Core.Setting
{
    /// <summary>
    /// Asks for the SQL Server, the login and the clinic's catalogs, and keeps them in
    /// DatabaseSetting only once they have been seen to connect.
    /// </summary>
    public partial class frmLoginDB : Form
    {
        public frmLoginDB()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// When set, stored values that already connect close the dialog with OK before the user
        /// has to answer it.
        /// </summary>
        public bool checkConnection { get; set; }

        /// <summary>
        /// OK also tests the Medical catalog.
        /// </summary>
        public bool CheckMedinetDatabase { get; set; }

        /// <summary>
        /// OK also tests the Medinet_Content catalog.
        /// </summary>
        public bool CheckMedinetContentDatabase { get; set; }

        /// <summary>
        /// The list holds the modes in the enum's order.
        /// </summary>
        protected eAuthenticateMode AuthenticateMode
        {
            get { return (eAuthenticateMode)this.cboAuthentication.SelectedIndex; }
        }

        private void frmLoginDB_Load(object sender, EventArgs e)
        {
            DatabaseSetting setting = DatabaseSetting.Instance;
            this.txtServer.Text = setting.MNDataSource;
            this.cboAuthentication.SelectedIndex = (int)setting.MNAuthenticateMode;
            this.txtUser.Text = setting.MNSqlUsername;
            this.txtPassword.Text = setting.MNSqlPassword;
            this.LoadCatalogs(setting);
        }

        /// <summary>
        /// The stored values are tested once the dialog is up: a modal form closed while it loads
        /// stays open under Mono.
        /// </summary>
        private void frmLoginDB_Shown(object sender, EventArgs e)
        {
            if (this.checkConnection && this.CheckCatalogs())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void cboAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A Windows login needs no SQL Server user name or password.
            this.txtUser.Enabled = this.AuthenticateMode == eAuthenticateMode.Fixed;
            this.txtPassword.Enabled = this.AuthenticateMode == eAuthenticateMode.Fixed;
        }

        /// <summary>
        /// A failed test has shown its error and keeps the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!this.CheckCatalogs())
            {
                return;
            }
            DatabaseSetting setting = DatabaseSetting.Instance;
            setting.MNDataSource = this.txtServer.Text;
            setting.MNAuthenticateMode = this.AuthenticateMode;
            setting.MNSqlUsername = this.txtUser.Text;
            setting.MNSqlPassword = this.txtPassword.Text;
            this.SaveCatalogs(setting);
            setting.Save();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected virtual void LoadCatalogs(DatabaseSetting setting)
        {
            this.txtDemographicCatalog.Text = setting.MNDemographicCatalog;
            this.txtMedicalCatalog.Text = setting.MNMedicalCatalog;
        }

        protected virtual bool CheckCatalogs()
        {
            return this.CheckCatalog(this.txtDemographicCatalog.Text)
                && (!this.CheckMedinetDatabase || this.CheckCatalog(this.txtMedicalCatalog.Text))
                && (!this.CheckMedinetContentDatabase || this.CheckCatalog(DatabaseSetting.Instance.MNMedicalContentCatalog));
        }

        protected virtual void SaveCatalogs(DatabaseSetting setting)
        {
            setting.MNDemographicCatalog = this.txtDemographicCatalog.Text;
            setting.MNMedicalCatalog = this.txtMedicalCatalog.Text;
        }

        /// <summary>
        /// Tests the catalog with the server and login as entered.
        /// </summary>
        protected bool CheckCatalog(string catalog)
        {
            return DatabaseSetting.CheckConnection(this.txtServer.Text, this.AuthenticateMode, catalog, this.txtUser.Text, this.txtPassword.Text);
        }
    }
}
