namespace Talmevik.Core.Setting
{
    /// <summary>
    /// frmLoginDB for the day-surgery catalog: the same server and login, with DSCatalog in the
    /// first catalog box and no other catalog to test.
    /// </summary>
    public partial class frmLoginDBDS : frmLoginDB
    {
        public frmLoginDBDS()
        {
            this.InitializeComponent();
        }

        protected override void LoadCatalogs(DatabaseSetting setting)
        {
            this.txtDemographicCatalog.Text = setting.DSCatalog;
        }

        protected override bool CheckCatalogs()
        {
            return this.CheckCatalog(this.txtDemographicCatalog.Text);
        }

        protected override void SaveCatalogs(DatabaseSetting setting)
        {
            setting.DSCatalog = this.txtDemographicCatalog.Text;
        }
    }
}
