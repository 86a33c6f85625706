/*
 * A user control that edits the health identifier, MediSecure and My Health Record options by
 * binding its controls to RecallGlobalSetting.Instance on load. The bindings push each edit
 * straight into that setting object, while EnableHI and EnablePCEHR keep the dependent controls in
 * step with the two check boxes. The HPI-O search button caches its last result.
 * ValidateBeforeSave skips the remote check when the typed HPI-O and organisation name still match
 * that result. Otherwise it checks the certificates and the HPI-O, and turns HI off if either
 * fails.
 */
using System;
using PCEHR.Adaptor;
using Talmevik.Core.Dal;
using Netha.HI.Adapter;
using System.Windows.Forms;

namespace Talmevik.Core.Setting
{
    public partial class HIMedisecureSettingCtrl : UserControl
    {
        /// <summary>
        /// The last successful lookup from btValidateHPIO_Click, which lets ValidateBeforeSave skip
        /// a second remote check while the fields still match it.
        /// </summary>
        private HPIOSearchResult _searchResult;

        public HIMedisecureSettingCtrl()
        {
            InitializeComponent();
        }

        public void ValidateBeforeSave()
        {
            RecallGlobalSetting settings = RecallGlobalSetting.Instance;

            // The HI check box is bound to this flag with OnPropertyChanged, so the flag reflects
            // the current tick.
            if  (RecallGlobalSetting.Instance.HIService_Enable)
            {
                // txHPIO.Text returns digits only, because TextMaskFormat excludes literals. A
                // case-insensitive match on both fields means nothing changed since the lookup. A
                // difference, or no lookup yet, falls through to the full check.
                if (_searchResult != null && _searchResult.HPIONumber.Equals(txHPIO.Text, StringComparison.InvariantCultureIgnoreCase)
                     && _searchResult.OrganisationName.Equals(txtOrgName.Text, StringComparison.InvariantCultureIgnoreCase)
                   )
                {
                    return;
                }
                // Moving focus away from the HPI-O box raises its Validating event, and DoEvents
                // lets queued UI messages run before the blocking calls below.
                btValidateHPIO.Focus();
                Application.DoEvents();
                HIHelper helper = GlobalInfo.GetIHIHelper();
                // A certificate failure turns HI off in the setting, and the binding then unticks
                // the check box.
                if (!helper.ValidationCerts())
                {
                    settings.HIService_Enable = false;
                    MessageBox.Show("HI is disabled", "HI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                HPIOSearchResult searchResult = helper.ValidateHPIO_ClinicBeforeSave(txHPIO.Text, txtOrgName.Text, txtOrgDetail.Text, txtAddress.Text);
                if (searchResult == null)
                {
                    MessageBox.Show("Medinet detected that HPI-O is not right. HI is disabled", "HI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    settings.HIService_Enable = false;
                    return;
                }

                // When the result is not marked validated, the returned HPI-O and organisation
                // values overwrite the settings and HI stays on. A validated result leaves the
                // settings as typed.
                if (!searchResult.IsValidated)
                {
                    settings.HIService_Enable = true;
                    settings.HIService_HPIO = searchResult.HPIONumber;
                    settings.HIService_OrgName = searchResult.OrganisationName;
                    settings.HIService_OrgDetail = searchResult.OrganisationDetail;
                    settings.HIService_Addr = searchResult.Address;
                }
            }
        }

        private void btValidateHPIO_Click(object sender, EventArgs e)
        {
            // The address is passed as empty. On a hit, the result replaces all four fields, the
            // bindings push them into the setting, and HI is ticked. A null result changes
            // nothing.
            HPIOSearchResult searchResult = GlobalInfo.GetIHIHelper().ValidateHPIO_Clinic(txHPIO.Text, txtOrgName.Text, txtOrgDetail.Text, "");
            if (searchResult != null)
            {
                _searchResult = searchResult;
                txHPIO.Text = searchResult.HPIONumber;
                txtOrgName.Text = searchResult.OrganisationName;
                txtOrgDetail.Text = searchResult.OrganisationDetail;
                txtAddress.Text = searchResult.Address;
                // Check the value anyway
                chkEnableHI.Checked = true;
            }
        }

        private void btHISetting_Click(object sender, EventArgs e)
        {
            GlobalInfo.GetIHIHelper().ShowHISetting(this);
        }

        private void btnMediSecureSetting_Click(object sender, EventArgs e)
        {
            var dlg = new MediSecureProxy.frmSetting();
            dlg.ShowDialog();
        }

        /// <summary>
        /// Called only on load and when the HI check box changes, so the button text does not
        /// follow typing in txHPIO.
        /// </summary>
        private void EnableHI()
        {
            txHPIO.Enabled = this.chkEnableHI.Checked;
            txtOrgName.Enabled = this.chkEnableHI.Checked;
            txtOrgDetail.Enabled = this.chkEnableHI.Checked;
            chkShowHIHyphen.Enabled = this.chkEnableHI.Checked;
            txtAddress.Enabled = this.chkEnableHI.Checked;
            if (this.txHPIO.Text.Length > 0)
            {
                btValidateHPIO.Text = "Validate HPI-O";
            }
            else
            {
                btValidateHPIO.Text = "Search HPI-O";
            }
        }

        private void HIMedisecureSettingCtrl_Load(object sender, EventArgs e)
        {
            // Both checks stop the designer from touching RecallGlobalSetting.Instance or the HI
            // helper.
            if (DesignMode)
                return;
            if (Application.ExecutablePath.EndsWith("devenv.exe"))
                return;

            var setting = RecallGlobalSetting.Instance;
            chkEnableHI.DataBindings.Add("Checked", setting, "HIService_Enable", false, DataSourceUpdateMode.OnPropertyChanged);
            txHPIO.DataBindings.Add("Text", setting, "HIService_HPIO", false, DataSourceUpdateMode.OnPropertyChanged);
            txtOrgName.DataBindings.Add("Text", setting, "HIService_OrgName", false, DataSourceUpdateMode.OnPropertyChanged);
            txtOrgDetail.DataBindings.Add("Text", setting, "HIService_OrgDetail", false, DataSourceUpdateMode.OnPropertyChanged);
            txtAddress.DataBindings.Add("Text", setting, "HIService_Addr", false, DataSourceUpdateMode.OnPropertyChanged);
            chkShowHIHyphen.DataBindings.Add("Checked", setting, "HIService_ShowHyphen", false, DataSourceUpdateMode.OnPropertyChanged);

            EnableHI();

            GlobalInfo.GetIHIHelper().SetHyphen(txHPIO);
            chkUseMediSecure.DataBindings.Add("Checked", setting, "ClinicUseMediSecure", false, DataSourceUpdateMode.OnPropertyChanged);
            chkUsePCEHR.DataBindings.Add("Checked", setting, "PCEHRUsePCEHR", false, DataSourceUpdateMode.OnPropertyChanged);
            EnablePCEHR();
        }

        private void chkEnableHI_CheckedChanged(object sender, EventArgs e)
        {
            EnableHI();
            EnablePCEHR();
        }

        private void txHPIO_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string hpio = txHPIO.Text;
            if (!string.IsNullOrEmpty(hpio))
            {
                // Only a non-empty value is format-checked. A failure warns and refocuses, but
                // e.Cancel is not set.
                if (!GlobalInfo.GetIHIHelper().ValidateHINumber(hpio))
                {
                    MessageBox.Show("This HPI-O's format is not valid ", "HI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    txHPIO.Focus();
                }
            }
        }

        private void btnPCEHRSetting_Click(object sender, EventArgs e)
        {
            var dlg = new PCEHR.Adaptor.frmSetting() { Text = "My Health Record Setting" };
            dlg.ShowDialog(); 
        }

        private void chkUsePCEHR_CheckedChanged(object sender, EventArgs e)
        {
            EnablePCEHR();
        }

        /// <summary>
        /// My Health Record depends on HI. Its check box is enabled only while HI is ticked, and
        /// its settings button only while both are ticked.
        /// </summary>
        private void EnablePCEHR()
        {
            chkUsePCEHR.Enabled = chkEnableHI.Checked;
            btnPCEHRSetting.Enabled = chkUsePCEHR.Checked && chkEnableHI.Checked;
        }
    }
}
