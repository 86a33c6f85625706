namespace Talmevik.Core.Setting
{
    /// <summary>
    /// The stored connection details, whichever store keeps them, so DatabaseSetting can read and
    /// copy them without knowing the store.
    /// </summary>
    public interface IDatabaseSetting
    {
        string MNDataSource { get; set; }

        string IsServer { get; set; }

        string MNDemographicCatalog { get; set; }

        string MNMedicalCatalog { get; set; }

        string DSCatalog { get; set; }

        string MNSqlUsername { get; set; }

        string MNSqlPassword { get; set; }

        eAuthenticateMode MNAuthenticateMode { get; set; }

        int DbConnectionTimeout { get; set; }
    }
}
