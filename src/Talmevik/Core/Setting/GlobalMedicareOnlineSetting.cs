/*
 * Exposes user-scoped Medicare Online values (server, recipient and an in-use flag) as a lazily
 * created singleton, persisted through ClinicCoreSqlSettingProvider. The first read of Instance
 * runs under a lock with a second null check. It registers AutoMapper maps in both directions
 * before creating the instance, so FromDto and ToDto rely on Instance having been read. Before
 * each save, the server and recipient are copied into GlobalInfo.
 */
using System.Configuration;
using AutoMapper;
using System.ComponentModel;
using Talmevik.Core.Dal;

namespace Talmevik.Core.Setting
{
    [SettingsProvider(typeof(ClinicCoreSqlSettingProvider))]
    public class GlobalMedicareOnlineSetting : ApplicationSettingsBase
    {
        private static GlobalMedicareOnlineSetting _instance;
        public static GlobalMedicareOnlineSetting Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockObj)
                    {
                        if (_instance == null)
                        {
                            // AutoMapper maps are registered once, together with the instance, so
                            // FromDto and ToDto only work after Instance has been read at least
                            // once. They are registered first, so no thread sees the instance
                            // before its maps.
                            Mapper.Initialize(cfg =>
                            {
                                cfg.CreateMap<GlobalMedicareOnlineSetting, MedicareOnlineSettingDTO>();
                                cfg.CreateMap<MedicareOnlineSettingDTO, GlobalMedicareOnlineSetting>();
                            });
                            _instance = new GlobalMedicareOnlineSetting();
                        }
                    }
                }
                return _instance;
            }
        }

        private GlobalMedicareOnlineSetting()
        {
            // Every Save first raises SettingsSaving, which pushes Server and Recipient to
            // GlobalInfo. The handler never sets Cancel, so the save always goes ahead.
            SettingsSaving += new SettingsSavingEventHandler(MedicareOnlineSetting_SettingsSaving);
        }

        void MedicareOnlineSetting_SettingsSaving(object sender, CancelEventArgs e)
        {
            GlobalInfo.MedicareOnlineServer = this.Server;
            GlobalInfo.MedicareOnlineRecipient  = this.Recipient;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        [Browsable(false)]
        public string Recipient
        {
            get
            {
                return (string)this["Recipient"];
            }
            set
            {
                this["Recipient"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        [Browsable(false)]
        public string Server
        {
            get
            {
                return (string)this["Server"];
            }
            set
            {
                this["Server"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("true")]
        [Browsable(false)]
        public bool MedicareOnlineUsed
        {
            get
            {
                // When nothing is stored, the default string "true" is converted to the bool value
                // true.
                return (bool)this["MedicareOnlineUsed"];
            }
            set
            {
                this["MedicareOnlineUsed"] = value;
            }
        }

        public void FromDto(MedicareOnlineSettingDTO dto)
        {
            // Copies the DTO onto the singleton, not onto this, using the maps registered in
            // Instance. The values are persisted only when Save is called.
            Mapper.Map(dto, _instance);
        }

        public MedicareOnlineSettingDTO ToDto()
        {
            return Mapper.Map<MedicareOnlineSettingDTO>(_instance);
        }
        /// <summary>
        /// A static readonly field, so it is initialized before Instance first locks on it.
        /// </summary>
        private static readonly object _lockObj = new object();
    }
}
