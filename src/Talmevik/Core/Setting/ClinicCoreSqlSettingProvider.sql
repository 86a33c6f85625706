-- The table ClinicCoreSqlSettingProvider keeps clinic-wide settings in, in the Demographic catalog:
-- one row per setting, keyed by the settings class and the setting's name.
CREATE TABLE ClinicCoreSetting (
    SettingsClass NVARCHAR(128) NOT NULL,
    SettingName NVARCHAR(128) NOT NULL,
    SettingValue NVARCHAR(4000) NULL,
    PRIMARY KEY (SettingsClass, SettingName)
);
