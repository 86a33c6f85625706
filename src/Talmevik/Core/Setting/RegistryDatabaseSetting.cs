/*
 * Holds the database connection settings (data source, catalog names, SQL login, authentication
 * mode and connection timeout) as user-scoped properties on ApplicationSettingsBase. Loading and
 * persisting are handed to the provider class named in the SettingsProvider attribute. Each stored
 * property reads and writes the base indexer under its own name, so changes stay in memory until
 * the inherited Save is called. Defaults are written as strings and converted to the property's
 * type when no stored value exists.
 */
using System.Configuration;
using System.ComponentModel;

namespace Talmevik.Core.Setting
{
    /// <summary>
    /// Every property of this class is loaded and saved through this provider instead of the
    /// default config-file provider.
    /// </summary>
    [SettingsProvider(typeof(Talmevik.Common.Setting.RegistrySettingsProvider))]
    class RegistryDatabaseSetting : ApplicationSettingsBase, IDatabaseSetting
    {
        #region Ctor
        public RegistryDatabaseSetting()
        {
        }
        #endregion

        #region MNDataSource - IsServer
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string MNDataSource
        {
            get
            {
                // The indexer key must match the property name exactly, or the base class throws
                // because no such setting is defined.
                return (string)this["MNDataSource"];
            }
            set
            {
                this["MNDataSource"] = value;
            }
        }
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string IsServer
        {
            get
            {
                return (string)this["IsServer"];
            }
            set
            {
                this["IsServer"] = value;
            }
        }
        #endregion

        #region Catalog : (Demography , Medical , DaySurgery ,[Medinet_Content])
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string MNDemographicCatalog
        {
            get
            {
                return (string)this["MNDemographicCatalog"];
            }
            set
            {
                this["MNDemographicCatalog"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string MNMedicalCatalog
        {
            get
            {
                return (string)this["MNMedicalCatalog"];
            }
            set
            {
                this["MNMedicalCatalog"] = value;
            }
        }
        [UserScopedSetting()]
        [DefaultSettingValue("DaySurgery")]
        public string DSCatalog
        {
            get
            {
                return (string)this["DSCatalog"];
            }
            set
            {
                this["DSCatalog"] = value;
            }
        }

        /// <summary>
        /// Not a setting: it has no settings attributes and no setter, so it is never stored and
        /// always returns the same catalog name.
        /// </summary>
        public string MNMedicalContentCatalog
        {
            get
            {

                return "Medinet_Content";

            }
        }

        #endregion

        #region User-Password-AuthenticationMode
        [UserScopedSetting()]
        [DefaultSettingValue("sa")]
        public string MNSqlUsername
        {
            get
            {
                return (string)this["MNSqlUsername"];
            }
            set
            {
                this["MNSqlUsername"] = value;
            }
        }
        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string MNSqlPassword
        {
            get
            {
                return (string)this["MNSqlPassword"];
            }
            set
            {
                this["MNSqlPassword"] = value;
            }
        }
        /// <summary>
        /// The default text is converted to eAuthenticateMode by member name, so the enum must keep
        /// a member called Fixed or loading the default fails.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("Fixed")]
        public eAuthenticateMode MNAuthenticateMode
        {
            get
            {
                return (eAuthenticateMode)this["MNAuthenticateMode"];
            }
            set
            {
                this["MNAuthenticateMode"] = value;
            }
        }
        #endregion

        #region Timeout
        /// <summary>
        /// Browsable(false) hides it from property grids, but it is still stored like the other
        /// settings and falls back to 30.
        /// </summary>
        [Browsable(false)]
        [UserScopedSetting()]
        [DefaultSettingValue("30")]
        public int DbConnectionTimeout
        {
            get
            {
                // The unboxing cast relies on the settings base having converted the stored value
                // to int, the property's declared type.
                return (int)this["DbConnectionTimeout"];
            }
            set
            {
                this["DbConnectionTimeout"] = value;
            }
        }
        #endregion
    }
}
