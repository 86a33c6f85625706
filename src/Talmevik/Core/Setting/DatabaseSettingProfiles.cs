using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Talmevik.Core.Setting
{
    /// <summary>
    /// The connection profiles saved in DatabaseProfiles.xml beside CustomSetting.xml: a
    /// DatabaseProfiles element holding one ProfileDB element per profile.
    /// </summary>
    public class DatabaseSettingProfiles
    {
        public DatabaseSettingProfiles()
        {
            lstProfiles = new List<ProfileDB>();
        }

        public List<ProfileDB> lstProfiles { get; set; }

        /// <summary>
        /// Without the file there are no profiles.
        /// </summary>
        public void Load()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DatabaseProfiles.xml");
            if (!File.Exists(file))
            {
                lstProfiles = new List<ProfileDB>();
                return;
            }
            using (FileStream stream = File.OpenRead(file))
            {
                lstProfiles = (List<ProfileDB>)new XmlSerializer(typeof(List<ProfileDB>), new XmlRootAttribute("DatabaseProfiles")).Deserialize(stream);
            }
        }
    }
}
