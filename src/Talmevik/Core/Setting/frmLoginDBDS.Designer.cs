namespace Talmevik.Core.Setting
{
    partial class frmLoginDBDS
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // lblDemographicCatalog
            // 
            this.lblDemographicCatalog.Text = "Day surgery catalog:";
            // 
            // lblMedicalCatalog
            // 
            this.lblMedicalCatalog.Visible = false;
            // 
            // txtMedicalCatalog
            // 
            this.txtMedicalCatalog.Visible = false;
            // 
            // frmLoginDBDS
            // 
            this.Name = "frmLoginDBDS";
            this.Text = "Day Surgery Database Login";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
