// Stand-in for the Healthcare Identifiers service client (Netha.HI.Adapter), which is not served by
// any registry: its settings, kept in HISetting.xml beside the program.
namespace Netha.HI.Adapter
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    public class HISetting
    {
        /// <summary>
        /// The organisation's certificate for the HI service.
        /// </summary>
        public string CertificateFile { get; set; }

        /// <summary>
        /// The local file that stands in for the HI service's organisation directory: one line per
        /// organisation, "HPI-O|name|detail|address".
        /// </summary>
        public string DirectoryFile { get; set; }

        public static string FileName
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HISetting.xml"); }
        }

        public static HISetting Load()
        {
            if (!File.Exists(FileName))
            {
                return new HISetting();
            }
            using (var stream = File.OpenRead(FileName))
            {
                return (HISetting)new XmlSerializer(typeof(HISetting)).Deserialize(stream);
            }
        }

        public void Save()
        {
            using (var stream = File.Create(FileName))
            {
                new XmlSerializer(typeof(HISetting)).Serialize(stream, this);
            }
        }

        /// <summary>
        /// A relative path is taken from the program's folder, where HISetting.xml is.
        /// </summary>
        public static string FullPath(string path)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path ?? "");
        }
    }
}
