/*
 * Holds the connection details as plain properties and moves them to and from XML with
 * XmlSerializer. ProfileDB derives from it, so each profile entry carries the same fields and the
 * same starting values.
 */
using System.IO;
using System.Xml.Serialization;

namespace Talmevik.Core.Setting
{
    /// <summary>
    /// The connection details kept in CustomSetting.xml, one element per property. Its defaults are
    /// those of RegistryDatabaseSetting, so either store starts out the same.
    /// </summary>
    public class LocalDatabaseSetting : IDatabaseSetting
    {
        /// <summary>
        /// XmlSerializer calls this constructor before it reads the elements, so any element
        /// missing from the file keeps the value set here.
        /// </summary>
        public LocalDatabaseSetting()
        {
            MNDataSource = "";
            IsServer = "";
            MNDemographicCatalog = "";
            MNMedicalCatalog = "";
            // Only the day surgery catalog and the SQL login name start filled in. The other text
            // fields start empty.
            DSCatalog = "DaySurgery";
            MNSqlUsername = "sa";
            MNSqlPassword = "";
            MNAuthenticateMode = eAuthenticateMode.Fixed;
            DbConnectionTimeout = 30;
        }

        public string MNDataSource { get; set; }

        public string IsServer { get; set; }

        public string MNDemographicCatalog { get; set; }

        public string MNMedicalCatalog { get; set; }

        public string DSCatalog { get; set; }

        public string MNSqlUsername { get; set; }

        public string MNSqlPassword { get; set; }

        public eAuthenticateMode MNAuthenticateMode { get; set; }

        public int DbConnectionTimeout { get; set; }

        public static LocalDatabaseSetting ReadFromFile(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                // A missing file is not handled here, unlike in DatabaseSettingProfiles.Load.
                // File.OpenRead throws, and so does XmlSerializer on a document whose root is not
                // LocalDatabaseSetting.
                return (LocalDatabaseSetting)new XmlSerializer(typeof(LocalDatabaseSetting)).Deserialize(stream);
            }
        }

        public static void SaveToFile(LocalDatabaseSetting setting, string path)
        {
            // File.Create empties any existing file first, so each save rewrites the whole setting
            // rather than merging with the old contents.
            using (FileStream stream = File.Create(path))
            {
                new XmlSerializer(typeof(LocalDatabaseSetting)).Serialize(stream, setting);
            }
        }
    }
}
