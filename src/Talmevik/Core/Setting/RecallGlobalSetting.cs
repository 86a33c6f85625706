/*
 * Exposes typed clinic settings through the ApplicationSettingsBase indexer. The indexer asks the
 * provider for every property when one is first read, and Save passes the changed values back. The
 * single instance is made lazily. Each property name is both the indexer key and the stored
 * setting name, so renaming a property strands the value already saved. When the provider has no
 * value, DefaultSettingValue supplies it.
 */
using System.Configuration;

namespace Talmevik.Core.Setting
{
    /// <summary>
    /// Clinic-wide LifeCard, HI, MediSecure and My Health Record settings. They are kept in the
    /// clinic database by ClinicCoreSqlSettingProvider, so every workstation shares them.
    /// </summary>
    [SettingsProvider(typeof(ClinicCoreSqlSettingProvider))]
    public class RecallGlobalSetting : ApplicationSettingsBase
    {
        /// <summary>
        /// Made on the first use of Instance and kept for the life of the process.
        /// </summary>
        private static RecallGlobalSetting _instance;

        /// <summary>
        /// One instance, so the pages bound to it and the host that saves it see the same values.
        /// </summary>
        public static RecallGlobalSetting Instance
        {
            get
            {
                // Creating the object reads nothing. Values load from the database only when a
                // property is first read.
                if (_instance == null)
                {
                    _instance = new RecallGlobalSetting();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Private, so no second object holding its own unsaved values can be made.
        /// </summary>
        private RecallGlobalSetting()
        {
        }

        /// <summary>
        /// UserScopedSetting makes the property writable and included in Save. An
        /// application-scoped setting would be read-only.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("false")]
        public bool UseLifeCard
        {
            get
            {
                // The stored string is deserialized by the property's type, so "false" becomes the
                // bool false.
                return (bool)this["UseLifeCard"];
            }
            set
            {
                // Assigning through the indexer marks the value dirty, so the provider writes it
                // on the next Save.
                this["UseLifeCard"] = value;
            }
        }

        /// <summary>
        /// Production is the default, as the LifeCard page starts on it.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("true")]
        public bool UseLCProductionEnvironment
        {
            get
            {
                // Only this LifeCard flag and HIService_ShowHyphen default to true. The other
                // flags default to false and the strings to empty.
                return (bool)this["UseLCProductionEnvironment"];
            }
            set
            {
                this["UseLCProductionEnvironment"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("false")]
        public bool UseOptOutLCRegistration
        {
            get
            {
                return (bool)this["UseOptOutLCRegistration"];
            }
            set
            {
                this["UseOptOutLCRegistration"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("false")]
        public bool HIService_Enable
        {
            get
            {
                return (bool)this["HIService_Enable"];
            }
            set
            {
                this["HIService_Enable"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string HIService_HPIO
        {
            get
            {
                // With no stored value, this reads as the empty string from DefaultSettingValue.
                return (string)this["HIService_HPIO"];
            }
            set
            {
                this["HIService_HPIO"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string HIService_OrgName
        {
            get
            {
                return (string)this["HIService_OrgName"];
            }
            set
            {
                this["HIService_OrgName"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string HIService_OrgDetail
        {
            get
            {
                return (string)this["HIService_OrgDetail"];
            }
            set
            {
                this["HIService_OrgDetail"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string HIService_Addr
        {
            get
            {
                return (string)this["HIService_Addr"];
            }
            set
            {
                this["HIService_Addr"] = value;
            }
        }

        /// <summary>
        /// HI numbers are shown with hyphens unless the clinic turns them off, as the HPI-O box's mask has them.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("true")]
        public bool HIService_ShowHyphen
        {
            get
            {
                // GlobalInfo.GetIHIHelper reads this each time it builds a helper, so a change
                // reaches the next helper without a restart.
                return (bool)this["HIService_ShowHyphen"];
            }
            set
            {
                this["HIService_ShowHyphen"] = value;
            }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("false")]
        public bool ClinicUseMediSecure
        {
            get
            {
                return (bool)this["ClinicUseMediSecure"];
            }
            set
            {
                this["ClinicUseMediSecure"] = value;
            }
        }

        /// <summary>
        /// The indexer string must equal the property name, because ApplicationSettingsBase looks
        /// the value up by that name.
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("false")]
        public bool PCEHRUsePCEHR
        {
            get
            {
                return (bool)this["PCEHRUsePCEHR"];
            }
            set
            {
                this["PCEHRUsePCEHR"] = value;
            }
        }
    }
}
