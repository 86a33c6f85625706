/*
 * Holds the SQL Server connection settings behind a lazily created singleton and turns them into
 * connection strings. The values live in an IDatabaseSetting, which is either a
 * RegistryDatabaseSetting or a LocalDatabaseSetting kept in an XML file. A one-character
 * DatabaseLocation file chooses between them: the constructor reads it and Save rewrites it. The
 * public properties forward to that backing object, so changing StoreSettingInRegistry only moves
 * the values when Save copies them into a backing object of the other kind and persists it. Static
 * helpers test a connection, open login dialogs and import values from a VB-style registry key.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.IO;
using System.Configuration;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Data;

namespace Talmevik.Core.Setting
{
    public class DatabaseSetting
    {
        /// <summary>
        /// This is the backing object that every public property reads and writes. The constructor
        /// ends by replacing null with an empty LocalDatabaseSetting, so the properties do not meet
        /// null after construction.
        /// </summary>
        private IDatabaseSetting _setting;
        /// <summary>
        /// Created on the first read of Instance and kept from then on.
        /// </summary>
        private static DatabaseSetting _instance;

        #region "Private  Methods"

            /// <summary>
            /// Get path to Setting file
            /// </summary>
            private string GetFilename(string databaseSettingPath = "")
            {
                // A null or empty path falls back to the application base directory. The
                // constructor therefore always reads CustomSetting.xml beside the executable,
                // while Save can write it under a given folder.
                return Path.Combine(string.IsNullOrEmpty(databaseSettingPath) ? AppDomain.CurrentDomain.BaseDirectory : databaseSettingPath, "CustomSetting.xml");
            }

            /// <summary>
            /// This is a relative name. GetLocation resolves it against the current working
            /// directory, and SaveLocation joins it to databaseSettingPath when one is given.
            /// </summary>
            private readonly string LocationFile = "DatabaseLocation";

            private DatabaseSetting()
            {
                try
                {
                    // This must run first, because it sets StoreSettingInRegistry, which picks the
                    // branch below.
                    GetLocation();
                    if (StoreSettingInRegistry)
                    {
                        _setting = new RegistryDatabaseSetting();
                    }
                    else
                    {
                        string settingFile = GetFilename();
                        if (File.Exists(settingFile))
                        {
                            _setting = LocalDatabaseSetting.ReadFromFile(settingFile);
                        }
                        else
                        {
                            // No XML file exists yet. A local setting is seeded from the registry
                            // values and written out, so the next start takes the file branch.
                            RegistryDatabaseSetting registrySetting = new RegistryDatabaseSetting();
                            _setting = new LocalDatabaseSetting();
                            CopySetting(registrySetting, _setting);
                            LocalDatabaseSetting.SaveToFile(_setting as LocalDatabaseSetting, settingFile);
                        }
                    }
                }
                catch
                {}
                // If a step threw before _setting was assigned, an empty LocalDatabaseSetting is
                // used so the properties still work. An exception after assignment, such as one
                // from SaveToFile, keeps the object already built.
                if (_setting == null)
                {
                    _setting = new LocalDatabaseSetting();
                }
            }

            /// <summary>
            /// Writes the location flag first. Next, if the backing type no longer matches
            /// StoreSettingInRegistry, it copies the values into a backing object of the other
            /// kind. Finally it writes that object either to the XML file (under
            /// databaseSettingPath or the base directory) or to the registry.
            /// </summary>
            public void Save(string databaseSettingPath = "")
            {

                if (_setting == null)
                    throw new InvalidOperationException("Internal setting is null");
                this.SaveLocation(databaseSettingPath);
                // && binds tighter than ||, so this is true exactly when the flag and the backing
                // type disagree. Example: the flag is set to true while _setting is local, so a
                // new RegistryDatabaseSetting receives the copy and the registry branch below
                // saves it.
                if (StoreSettingInRegistry && _setting is LocalDatabaseSetting
                    || !StoreSettingInRegistry && _setting is RegistryDatabaseSetting)
                {
                    IDatabaseSetting newSetting;
                    if (StoreSettingInRegistry)
                    {
                        newSetting = new RegistryDatabaseSetting();
                    }
                    else
                    {
                        newSetting = new LocalDatabaseSetting();
                    }
                    CopySetting(_setting, newSetting);
                    _setting = newSetting;
                }
                if( _setting is LocalDatabaseSetting)
                {
                    string settingFile = GetFilename(databaseSettingPath);
                    LocalDatabaseSetting.SaveToFile(_setting as LocalDatabaseSetting, settingFile);
                }
                else if(_setting is RegistryDatabaseSetting)
                {
                    (_setting as RegistryDatabaseSetting).Save();
                }

            }

        #endregion

        public string MNDataSource
        {
            get { return _setting.MNDataSource; }
            set { _setting.MNDataSource = value; }
        }
        
        /// <summary>
        /// A string view of the backing object's IsServer value.
        /// </summary>
        public string UpdateMode
        {
            get { return _setting.IsServer; }
            set { _setting.IsServer = value; }
        }

        public string MNDemographicCatalog
        {
            get { return _setting.MNDemographicCatalog; }
            set { _setting.MNDemographicCatalog = value; }
        }

        public string MNMedicalCatalog
        {
            get { return _setting.MNMedicalCatalog; }
            set { _setting.MNMedicalCatalog = value; }
        }

        public string DSCatalog
        {
            get { return _setting.DSCatalog; }
            set { _setting.DSCatalog = value; }
        }

        /// <summary>
        /// A fixed catalog name that the backing object does not hold, so neither CopySetting nor
        /// Save carries it.
        /// </summary>
        public string MNMedicalContentCatalog
        {
            get { return "Medinet_Content"; }
        }

        public string MNSqlUsername
        {
            get { return _setting.MNSqlUsername; }
            set { _setting.MNSqlUsername = value; }
        }

        public string MNSqlPassword
        {
            get { return _setting.MNSqlPassword; }
            set { _setting.MNSqlPassword = value; }
        }

        public eAuthenticateMode MNAuthenticateMode
        {
            get { return _setting.MNAuthenticateMode; }
            set { _setting.MNAuthenticateMode = value; }
        }

        public int DbConnectionTimeout
        {
            get { return _setting.DbConnectionTimeout; }
            set { _setting.DbConnectionTimeout = value; }
        }

        /// <summary>
        /// A plain in-memory flag that GetLocation sets during construction. Changing it does not
        /// move stored values until Save runs.
        /// </summary>
        public bool StoreSettingInRegistry
        {
            get;
            set;
        }

        private void GetLocation()
        {
            if (File.Exists(LocationFile))
            {
                using (StreamReader sr = File.OpenText(LocationFile))
                {
                    string firstLine = sr.ReadLine();
                    // Only a first line of exactly "1" selects the registry. "0", any other text,
                    // or an empty file (a null line) all select the XML file.
                    StoreSettingInRegistry = firstLine == "1";
                    sr.Close();
                }
            }
            else
            {
                StoreSettingInRegistry = false;
            }
        }

        private void SaveLocation(string databaseSettingPath = "")
        {
            string settingFile = LocationFile;
            if (!string.IsNullOrEmpty(databaseSettingPath))
            {
                settingFile = System.IO.Path.Combine(databaseSettingPath, LocationFile);
            }
            // CreateText overwrites any existing file, so the file ends up holding just the single
            // character.
            using (StreamWriter sw = File.CreateText(settingFile))
            {
                if (StoreSettingInRegistry)
                {
                    sw.Write("1");
                }
                else
                {
                    sw.Write("0");
                }
                sw.Close();
            }
        }

        #region ----- Static Members -----

        /// <summary>
        /// Builds the singleton on first access, and the constructor performs file and registry I/O
        /// at that point.
        /// </summary>
        public static DatabaseSetting Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DatabaseSetting();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Returns true only if a connection with the given values opens. Any failure, including
        /// one raised while building the string, is shown in a message box and returns false.
        /// </summary>
        public static bool CheckConnection(string dataSource, eAuthenticateMode authenticateMode, string initialCatalog, string userId, string password)
        {
            bool ret = false;
            try
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.InitialCatalog = initialCatalog;
                builder.DataSource = dataSource;
                builder.IntegratedSecurity = false;
                // Trusted mode uses Windows integrated security and blanks the user id and
                // password, so the userId and password arguments are ignored.
                if (authenticateMode == eAuthenticateMode.Trusted)
                {
                    builder.IntegratedSecurity = true;
                    builder.UserID = "";
                    builder.Password = "";
                }
                else
                {
                    builder.IntegratedSecurity = false;
                    builder.UserID = userId;
                    builder.Password = password;
                }
                SqlConnection conn = new SqlConnection(builder.ConnectionString);
                conn.Open();
                ret = true;
                conn.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error logging in. " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return ret;
        }

        /// <summary>
        /// Builds the string from the current settings for one catalog; an enum value outside the
        /// switch leaves InitialCatalog unset. Multiple active result sets are enabled, and the
        /// connect timeout, in seconds, comes from DbConnectionTimeout.
        /// </summary>
        public string ConnectionString(eInitalCatalog catalog)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = this.MNDataSource;
            switch (catalog)
            {
                case eInitalCatalog.Demographic:
                    builder.InitialCatalog = MNDemographicCatalog;
                    break;
                case eInitalCatalog.Medical:
                    builder.InitialCatalog = MNMedicalCatalog;
                    break;
                case eInitalCatalog.MedicalContent:
                    builder.InitialCatalog = MNMedicalContentCatalog;
                    break;
                case eInitalCatalog.DaySurgery:
                    builder.InitialCatalog = DSCatalog;
                    break;
            }
            if (this.MNAuthenticateMode == eAuthenticateMode.Trusted)
            {
                builder.IntegratedSecurity = true;
                builder.UserID = "";
                builder.Password = "";
            }
            else
            {
                builder.IntegratedSecurity = false;
                builder.UserID = MNSqlUsername;
                builder.Password = MNSqlPassword;
            }
            builder.MultipleActiveResultSets = true;
            builder.ConnectTimeout = DbConnectionTimeout;
            return builder.ConnectionString;
        }

        /// <summary>
        /// Shows the login dialog modally and returns true only when it closes with OK.
        /// </summary>
        public static bool ConfigDatabase(bool checkMedinet = true, bool checkMedinetContent = true)
        {
            bool ret = false;
            using (var dlg = new frmLoginDB
            {
                checkConnection = false,
                CheckMedinetDatabase = checkMedinet,
                CheckMedinetContentDatabase = checkMedinetContent,
                StartPosition = FormStartPosition.CenterScreen
            })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ret = true;
                }
            }
            return ret;
        }

        public static bool ConfigDatabaseV2(bool checkMedinet = true, bool checkMedinetContent = true)
        {
            bool ret = false;
            using (ClinicCoreSetting.frmChooseDBLogin frm = new ClinicCoreSetting.frmChooseDBLogin())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    ret = true;
                }
            }
            return ret;
        }

        public static bool ConfigDSDatabase()
        {
            bool ret = false;
            using (var dlg = new frmLoginDBDS
            {
                checkConnection = false,
                StartPosition = FormStartPosition.CenterScreen
            })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    ret = true;
                }
            }
            return ret;
        }
        /// <summary>
        /// Reads DatabasePath from the current user's registry key. When the path has at least two
        /// backslash-separated parts, it stores the server, the catalog and the stored user name
        /// and password into Instance, using Fixed authentication. It returns the data source it
        /// settled on. If the key, the value or enough parts are missing, it returns "(local)" and
        /// leaves Instance untouched.
        /// </summary>
        public static string ReadDBInfoFromP2K()
        {
            string datasource = "(local)";
            string catalog = "Practice";

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\VB and VBA Program Settings\Practice\Practice"))
            {
                if (key == null)
                    return datasource;
                object path = key.GetValue("DatabasePath");
                if (path == null)
                    return datasource;

                // Example: \\SRV\Data\Clinic.mdf is trimmed to SRV\Data\Clinic.mdf and split into
                // SRV, Data and Clinic.mdf. The leading backslash makes SRV the server, and the
                // catalog is the last part without .mdf, giving Clinic. For C:\Data\Clinic.mdf the
                // server is this machine's name and the catalog is the same.
                var parts = path.ToString().Trim(new char[] { '\\' }).Split(new char[] { '\\' });
                if (parts.Length > 1)
                {
                    if (path.ToString().StartsWith(@"\"))
                    {
                        datasource = parts[0];
                    }
                    else
                    {
                        datasource = Environment.MachineName;
                    }
                    catalog = parts[parts.Length - 1];
                    if (catalog.EndsWith(".mdf", StringComparison.OrdinalIgnoreCase))
                    {
                        catalog = catalog.Substring(0, catalog.Length - 4);
                    }
                }
                else
                {
                    return datasource;
                }

                // Missing values default to empty strings.
                string username = key.GetValue("DBUserName", "").ToString();
                string password = key.GetValue("DBPassword", "").ToString();
                var instance = DatabaseSetting.Instance;
                instance.MNDataSource = datasource;
                instance.MNDemographicCatalog = catalog;
                instance.MNSqlUsername = username;
                instance.MNSqlPassword = password;
                instance.MNAuthenticateMode = eAuthenticateMode.Fixed;

                return datasource;
            }
        }

        /// <summary>
        /// Copies the connection values one by one. IsServer, the value behind UpdateMode, is not
        /// among them, so after a store switch in Save it holds what the new backing object starts
        /// with.
        /// </summary>
        private static void CopySetting(IDatabaseSetting src, IDatabaseSetting dest)
        {
            dest.DbConnectionTimeout = src.DbConnectionTimeout;
            dest.MNAuthenticateMode = src.MNAuthenticateMode;
            dest.MNDataSource = src.MNDataSource;
            dest.MNDemographicCatalog = src.MNDemographicCatalog;
            dest.MNMedicalCatalog = src.MNMedicalCatalog;
            dest.MNSqlPassword = src.MNSqlPassword;
            dest.MNSqlUsername = src.MNSqlUsername;
            dest.DSCatalog = src.DSCatalog;
        }
        #endregion ---------------------

        /// <summary>
        /// Selects which catalog ConnectionString places in InitialCatalog.
        /// </summary>
        public enum eInitalCatalog
        {
            Demographic = 0,
            Medical = 1,
            MedicalContent = 2,
            DaySurgery=3
        }
    }
}
