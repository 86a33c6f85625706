using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data.SqlClient;

namespace Talmevik.Core.Setting
{
    /// <summary>
    /// Keeps clinic-wide settings in the clinic's Demographic catalog, so every workstation reads
    /// the same values. The table, one row per setting keyed by settings class and name, is created
    /// by ClinicCoreSqlSettingProvider.sql.
    /// </summary>
    public class ClinicCoreSqlSettingProvider : SettingsProvider
    {
        public override string ApplicationName
        {
            get { return "ClinicCore"; }
            set { }
        }

        /// <summary>
        /// ApplicationSettingsBase passes no name, which ProviderBase refuses.
        /// </summary>
        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name ?? GetType().Name, config);
        }

        /// <summary>
        /// A setting with no row, or a NULL value, is left unset, so it takes its
        /// DefaultSettingValue.
        /// </summary>
        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            Dictionary<string, string> stored = new Dictionary<string, string>();
            using (SqlConnection conn = Open())
            using (SqlCommand cmd = new SqlCommand("SELECT SettingName, SettingValue FROM ClinicCoreSetting WHERE SettingsClass = @class", conn))
            {
                cmd.Parameters.AddWithValue("@class", context["GroupName"]);
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(1))
                        {
                            stored[reader.GetString(0)] = reader.GetString(1);
                        }
                    }
                }
            }
            SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(property);
                string text;
                if (stored.TryGetValue(property.Name, out text))
                {
                    value.SerializedValue = text;
                }
                values.Add(value);
            }
            return values;
        }

        /// <summary>
        /// Writes the changed values only; a setting without a row gets one.
        /// </summary>
        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            using (SqlConnection conn = Open())
            {
                foreach (SettingsPropertyValue value in collection)
                {
                    // IsDirty is read before SerializedValue, because reading SerializedValue clears
                    // it under Mono.
                    if (!value.IsDirty)
                    {
                        continue;
                    }
                    using (SqlCommand cmd = new SqlCommand("UPDATE ClinicCoreSetting SET SettingValue = @value WHERE SettingsClass = @class AND SettingName = @name", conn))
                    {
                        cmd.Parameters.AddWithValue("@class", context["GroupName"]);
                        cmd.Parameters.AddWithValue("@name", value.Name);
                        cmd.Parameters.AddWithValue("@value", (value.SerializedValue as string) ?? (object)DBNull.Value);
                        if (cmd.ExecuteNonQuery() == 0)
                        {
                            cmd.CommandText = "INSERT INTO ClinicCoreSetting (SettingsClass, SettingName, SettingValue) VALUES (@class, @name, @value)";
                            cmd.ExecuteNonQuery();
                        }
                    }
                    value.IsDirty = false;
                }
            }
        }

        private static SqlConnection Open()
        {
            SqlConnection conn = new SqlConnection(DatabaseSetting.Instance.ConnectionString(DatabaseSetting.eInitalCatalog.Demographic));
            conn.Open();
            return conn;
        }
    }
}
